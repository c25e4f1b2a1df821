/*
 * Exercises the main form's extension tab: it lists a folder, checks the selected file's content,
 * fills the count, extension, info and detail boxes, and renames the file to the detected
 * extension. It also covers a rename that must fail when the target name is taken. A second test
 * checks that zip-based candidates list the file's own extension first.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NT_EXT;
using Xunit;
using 極窓Mobile;

public class ExtTests
{
    static readonly byte[] Gif = { 0x47, 0x49, 0x46, 0x38, 0x39, 0x61, 0x0A, 0x00, 0x05, 0x00, 0x80, 0x00, 0x00, 0x3B };

    [Fact]
    public void CheckTabFindsTrueTypeAndRenames()
    {
        using (var dir = new TempDir())
        using (var main = new FormMain())
        {
            dir.File("a.txt", Gif);
            // mGetExtList reads the folder from p_strTrvPath, given here with a trailing slash.
            main.p_strTrvPath = dir.Path + "/";
            Priv.Call(main, "mGetExtList");
            var lsv = Ui.Control<ListView>(main, "lsvExt");
            Assert.NotEqual(IntPtr.Zero, lsv.Handle);
            lsv.Items[0].Selected = true;
            // Before any check has run, the change button leaves the file under its old name.
            Ui.Click(main, "btnChange_Click");
            Assert.True(File.Exists(Path.Combine(dir.Path, "a.txt")));
            Ui.Click(main, "btnCheck_Click");

            Assert.Equal("1", Ui.Control<TextBox>(main, "txtNum").Text);
            Assert.Equal("gif", Ui.Control<ComboBox>(main, "cboExt").Text);
            Assert.Equal("GIF File「画像」", Ui.Control<TextBox>(main, "txtInfo").Text);
            Assert.Equal("89a形式\r\nサイズ:10×5\r\nアニメーション：OFF", Ui.Control<TextBox>(main, "txtInfoSub").Text);

            // After the check, the same button renames a.txt to a.gif and updates the list item.
            Ui.Click(main, "btnChange_Click");
            Assert.True(File.Exists(Path.Combine(dir.Path, "a.gif")));
            Assert.Equal("a.gif", lsv.Items[0].Text);

            dir.File("b.dat", Encoding.ASCII.GetBytes("%PDF-1.4\n%%EOF\n"));
            Priv.Call(main, "mGetExtList");
            lsv.Items.Cast<ListViewItem>().First(i => i.Text == "b.dat").Selected = true;
            Ui.Click(main, "btnCheck_Click");
            Assert.Equal("pdf", Ui.Control<ComboBox>(main, "cboExt").Text);
            Assert.Equal("", Ui.Control<TextBox>(main, "txtInfoSub").Text);

            // A b.pdf already in place makes the rename of b.dat fail.
            dir.File("b.pdf", 1);
            // Ui.Run returns the messages shown during the call: exactly one failure message, and
            // b.dat keeps its name.
            Assert.Equal(new[] { "ファイル名の変更に失敗しました。" }, Ui.Run(() => Ui.Click(main, "btnChange_Click")));
            Assert.True(File.Exists(Path.Combine(dir.Path, "b.dat")));
        }
    }

    [Fact]
    public void ZipCandidatesPutTheCurrentExtensionFirst()
    {
        using (var dir = new TempDir())
        {
            string path = Path.Combine(dir.Path, "x.jar");
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            using (var w = new StreamWriter(zip.CreateEntry("a.txt").Open()))
                w.Write("hello");
            var st = new ClassExt.ST_EXT();
            int n = new ClassExt().gExtCheck(path, ref st, "nt");

            // A zip container has 21 candidates; because the file is named x.jar, "jar" is moved
            // ahead of "zip" and also becomes strExt1.
            Assert.Equal(21, n);
            Assert.StartsWith("jar,zip,wmz,", st.strExts);
            Assert.Equal("jar", st.strExt1);
        }
    }
}
