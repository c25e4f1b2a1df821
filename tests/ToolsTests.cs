/*
 * Tests the stopwatch and the text encryption form through their handlers. The stopwatch must
 * count only while running, keep its total across runs and return to zero on reset; the timer's
 * tick handler is called directly instead of waiting. Encryption must round-trip through the
 * buttons and the helpers, produce a different result each time, and return null from mDecrypt for
 * a wrong password or input it did not produce.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using GMM_SUB;
using Xunit;

public class ToolsTests
{
    static TimeSpan Shown(FormStopWatch f)
    {
        // The label is parsed with the invariant culture, e.g. "0:00:00.3" becomes 300 ms.
        return TimeSpan.Parse(Priv.Get<Label>(f, "lblTime").Text, CultureInfo.InvariantCulture);
    }

    [Fact]
    public void StopWatch_CountsWhileRunning_AddsUp_AndResets()
    {
        using (FormStopWatch f = new FormStopWatch())
        {
            Button btnStart = Priv.Get<Button>(f, "btnStart");

            Priv.Call(f, "btnStart_Click", btnStart, EventArgs.Empty);
            // The start button switches its text to show the next action.
            Assert.Equal("ストップ", btnStart.Text);
            Thread.Sleep(300);
            Priv.Call(f, "btnStart_Click", btnStart, EventArgs.Empty);
            Assert.Equal("スタート", btnStart.Text);

            TimeSpan first = Shown(f);
            // 300 ms of sleep is checked against a 200 ms floor, leaving room for timer
            // granularity.
            Assert.True(first >= TimeSpan.FromMilliseconds(200), "first run: " + first);

            // stopped: a later tick shows the same time
            string stopped = Priv.Get<Label>(f, "lblTime").Text;
            Thread.Sleep(250);
            // A tick while stopped must not change the shown time.
            Priv.Call(f, "tmrDisp_Tick", null, EventArgs.Empty);
            Assert.Equal(stopped, Priv.Get<Label>(f, "lblTime").Text);

            // a second run continues from the first
            Priv.Call(f, "btnStart_Click", btnStart, EventArgs.Empty);
            Thread.Sleep(300);
            // A tick during the second run refreshes the label before it is stopped.
            Priv.Call(f, "tmrDisp_Tick", null, EventArgs.Empty);
            Priv.Call(f, "btnStart_Click", btnStart, EventArgs.Empty);
            TimeSpan second = Shown(f);
            // The second reading includes the first run, so the time adds up across runs.
            Assert.True(second >= first + TimeSpan.FromMilliseconds(200), first + " then " + second);

            Priv.Call(f, "btnReset_Click", null, EventArgs.Empty);
            // Reset zeroes the label and puts the button back to its start text.
            Assert.Equal("0:00:00.0", Priv.Get<Label>(f, "lblTime").Text);
            Assert.Equal("スタート", btnStart.Text);
        }
    }

    [Fact]
    public void TextEnc_Handlers_EncryptThenDecrypt_GiveTheTextBack()
    {
        using (FormTextEnc f = new FormTextEnc())
        {
            TextBox txtText = Priv.Get<TextBox>(f, "txtText");
            string plain = "秘密のメモ\r\nline 2 abc";
            Priv.Get<TextBox>(f, "txtPass").Text = "p@ss";
            txtText.Text = plain;

            // The handlers encrypt and decrypt the text box in place using the password box.
            Priv.Call(f, "btnEnc_Click", null, EventArgs.Empty);
            Assert.NotEqual(plain, txtText.Text);
            Assert.DoesNotContain("秘密", txtText.Text);

            Priv.Call(f, "btnDec_Click", null, EventArgs.Empty);
            Assert.Equal(plain, txtText.Text);
        }
    }

    [Fact]
    public void TextEnc_EachEncryptionDiffers_AndOnlyTheRightPasswordDecrypts()
    {
        using (FormTextEnc f = new FormTextEnc())
        {
            string plain = "テキスト暗号のテスト";
            string a = (string)Priv.Call(f, "mEncrypt", plain, "key1");
            string b = (string)Priv.Call(f, "mEncrypt", plain, "key1");

            Assert.NotEqual(plain, a);
            // Encrypting the same text with the same key twice must give different results.
            Assert.NotEqual(a, b);
            // salt + IV + at least one block
            Assert.True(Convert.FromBase64String(a).Length >= 48);

            Assert.Equal(plain, (string)Priv.Call(f, "mDecrypt", a, "key1"));
            Assert.Equal(plain, (string)Priv.Call(f, "mDecrypt", b, "key1"));
            // A wrong password gives null instead of throwing.
            Assert.Null(Priv.Call(f, "mDecrypt", a, "key2"));
        }
    }

    [Fact]
    public void TextEnc_Decrypt_RejectsTextThatIsNotEncrypted()
    {
        using (FormTextEnc f = new FormTextEnc())
        {
            string a = (string)Priv.Call(f, "mEncrypt", "abc", "key1");
            byte[] bytes = Convert.FromBase64String(a);
            // Dropping the last byte makes a ciphertext that is one byte short.
            byte[] cut = new byte[bytes.Length - 1];
            Array.Copy(bytes, cut, cut.Length);

            Assert.Null(Priv.Call(f, "mDecrypt", "これは暗号文ではない", "key1"));   // not Base64
            Assert.Null(Priv.Call(f, "mDecrypt", "QUJD", "key1"));                  // too short
            Assert.Null(Priv.Call(f, "mDecrypt", Convert.ToBase64String(cut), "key1"));
            // Data of a plausible length that mEncrypt did not produce must also be rejected.
            Assert.Null(Priv.Call(f, "mDecrypt", Convert.ToBase64String(new byte[64]), "key1"));
        }
    }
}
