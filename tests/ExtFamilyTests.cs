/*
 * Builds small files that start with a given family's signature bytes and checks what
 * ClassExt.gExtCheck reports for each. It checks the candidate count, the comma list of extensions
 * with the file's own extension moved to the front, the description, and for some formats a detail
 * text parsed from the header. A second test loads the extension list form and checks that its
 * items match ClassExtList.gExtList and that picking one shows all its descriptions.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NT_EXT;
using Xunit;
using 極窓Mobile;

/// <summary>
/// The extension check on small files that carry each family's magic bytes, and the list of
/// supported extensions.
/// </summary>
public class ExtFamilyTests
{
    // 600 zero bytes with hex written at the given offsets: offset, hex, offset, hex, ...
    static byte[] Data(params object[] at)
    {
        // 600 bytes is enough for the deepest write used here: 16 bytes at offset 512.
        var b = new byte[600];
        for (int k = 0; k < at.Length; k += 2)
        {
            // Spaces are dropped so long headers can be written in readable groups.
            string h = ((string)at[k + 1]).Replace(" ", "");
            // Each pair of hex digits becomes one byte at offset + i, e.g. offset 512 with "FDFF"
            // writes 0xFD at 512 and 0xFF at 513. A trailing odd digit is ignored because of
            // h.Length / 2.
            for (int i = 0; i < h.Length / 2; i++) b[(int)at[k] + i] = Convert.ToByte(h.Substring(2 * i, 2), 16);
        }
        return b;
    }

    static ClassExt.ST_EXT Check(TempDir dir, string name, byte[] data, int n, string exts, string info)
    {
        // A null data array leaves the file uncreated, which is how the missing-file case is
        // built.
        string path = data == null ? Path.Combine(dir.Path, name) : dir.File(name, data);
        var st = new ClassExt.ST_EXT();
        // In every case shown, the returned count equals the number of entries in strExts, e.g. 2
        // for "7z,archtml" and 17 for the gzip list.
        Assert.Equal(n, new ClassExt().gExtCheck(path, ref st, "nt"));
        Assert.Equal(exts, st.strExts);
        Assert.Equal(info, st.strInfo);
        return st;
    }

    [Fact]
    public void EachFamilyIsFoundByItsContent()
    {
        using (var dir = new TempDir())
        {
            Check(dir, "a.bin", Data(0, "377ABCAF271C0004"), 2, "7z,archtml", "7-Zip Archive File「アーカイブ」");
            // gzip uses table 52, where "001" is a state save; the current extension comes first.
            Check(dir, "s.001", Data(0, "1F8B0808"), 17, "001,tgz,gz,dgz,sgm,svgz,emz,pzz,000,002,003,004,005,006,007,008,009",
                "Snes9x State Save File「エミュレータ」");
            // A .dat name with PNG content still yields only "png", so the content, not the name,
            // decides the family.
            Check(dir, "p.dat", Data(0, "89504E470D0A1A0A"), 1, "png", "Portable Network Graphics File「画像」");

            // Besides the family, the header fields are parsed into strInfoSub, which is checked
            // against the expected format, rate, sample size and channel lines.
            var wav = Check(dir, "w.wav", Data(0, "52494646 54020000 57415645 666D7420 10000000 0100 0200 44AC0000 10B10200 0400 1000 64617461 30020000"),
                4, "wav,toc,gta,hso", "Wave File「サウンド」");
            Assert.Equal("オーディオ形式：PCM\r\n平均データ率：1411 Kb/秒\r\nサンプル率：44.100 kHz\r\nオーディオのサンプルサイズ：16 ビット\r\nチャンネル：2 (ステレオ)", wav.strInfoSub);

            // This case needs the second block at offset 512 as well as the header, and the detail
            // text names the Word version.
            var doc = Check(dir, "d.doc", Data(0, "D0CF11E0A1B11AE1", 512, "FDFFFFFF02000000FEFFFFFF04000000"), 1, "doc", "Microsoft Word/Document File「ドキュメント」");
            Assert.Equal("Type=Word 97/2000/2002", doc.strInfoSub);

            // Text formats are recognised too, here from an XML prolog and tag written in upper
            // case.
            Check(dir, "c.dat", Encoding.ASCII.GetBytes("<?XML version=\"1.0\"?><CHANNEL HREF=\"x\"></CHANNEL>"), 3, "cdf,htt,ins", "Internet Explorer Channel File「ＯＳ」");
            // Unrecognised content and a missing file give the same result: count 1, "?" and empty
            // info.
            Check(dir, "u.dat", Encoding.ASCII.GetBytes("hello"), 1, "?", "");
            Check(dir, "missing.dat", null, 1, "?", "");
        }
    }

    [Fact]
    public void ExtListShowsEveryExtensionAndItsDescriptions()
    {
        using (var f = new FormExtList())
        {
            // The Load handler is invoked directly, so the form never has to be shown.
            Priv.Call(f, "FormExtList_Load", f, EventArgs.Empty);
            var lst = Ui.Control<ListBox>(f, "lstExt");
            // One list item per comma-separated entry, in the same order.
            Assert.Equal(new ClassExtList().gExtList().Split(','), lst.Items.Cast<string>());

            Func<string, string> pick = ext =>
            {
                lst.SelectedIndex = lst.Items.IndexOf(ext);
                return Ui.Control<TextBox>(f, "txtExt").Text;
            };
            Assert.Equal("GIF File「画像」", pick("gif"));
            // An extension shared by several families shows each description, separated by a blank
            // line.
            Assert.Equal("Windows Shortcut File「ＯＳ」\r\n\r\nWindows CE Shortcut File「ＯＳ」", pick("lnk"));
        }
    }
}
