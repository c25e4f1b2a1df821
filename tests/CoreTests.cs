/*
 * Tests parts of the program with no dialog of their own: reading a language file, formatting byte
 * sizes, the two rounding helpers and path splitting. The language test writes Lng/Japanese.ntlng
 * beside the assembly and saves every public static field of ClassLanguage first. In finally it
 * deletes the folder and restores those fields, so later tests see the default texts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
using NT_EXT;
using Xunit;
using 極窓Mobile;

public class CoreTests
{
    [Fact]
    public void LanguageFileBesideTheProgramSetsOnlyTheKeysOfEachSection()
    {
        FieldInfo[] fields = typeof(ClassLanguage).GetFields(BindingFlags.Public | BindingFlags.Static);
        object[] saved = fields.Select(x => x.GetValue(null)).ToArray();
        string lng = Path.Combine(Path.GetDirectoryName(typeof(FormMain).Assembly.Location), "Lng");
        try
        {
            Directory.CreateDirectory(lng);
            // The asserts show that the TITLE lines before any section and inside [MAIN] are
            // ignored, that TAB_EXT under [common] leaves the tab's default, and that the
            // lowercase tab_path still applies.
            File.WriteAllText(Path.Combine(lng, "Japanese.ntlng"), string.Join("\r\n",
                "TITLE=before", "[common]", "TITLE=Title", "TAB_EXT=Ext", "[MAIN]", "tab_path=Path", "MNU_FILE=File", "MNU_FILE_INFO=Info",
                "MNU_FILE_MULTI_REPLACE=Replace", "MNU_HELP_NP=NumPlace", "TITLE=late"));
            // With the current directory at "/", the file can only be found beside the assembly.
            Environment.CurrentDirectory = "/";
            using (var main = new FormMain())
            {
                main.Show();
                Assert.Equal("Title", main.Text);
                Assert.Equal(new[] { "Path", "拡張子判別", "ファイル" }, Ui.Control<TabControl>(main, "tabMain").TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Equal("File", Priv.Get<MenuItem>(main, "mnuFile").Text);
                // MNU_FILE_INFO sets the caption of the mnuRename item.
                Assert.Equal("Info", Priv.Get<MenuItem>(main, "mnuRename").Text);
                Assert.Equal("Replace", Priv.Get<MenuItem>(main, "mnuFileReplace").Text);
                Assert.Equal("NumPlace", Priv.Get<MenuItem>(main, "mnuNP").Text);
            }
        }
        finally
        {
            Directory.Delete(lng, true);
            for (int i = 0; i < fields.Length; i++) fields[i].SetValue(null, saved[i]);
        }
    }

    [Fact]
    public void ByteSizesStepUpThroughTheUnits()
    {
        // 1048000 bytes is just under 1 MB but is shown as 0.99MB, and 2^50 is beyond the largest
        // unit, so it is reported as unmeasurable.
        Assert.Equal(new[] { "512B", "2KB", "0.99MB", "1MB", "3GB", "測定不能" },
            new[] { 512, 1536, 1048000, 1048576, 3 * Math.Pow(2, 30), Math.Pow(2, 50) }.Select(ClassFile.gByteChange));
    }

    [Fact]
    public void RoundingGoesAwayFromOrTowardZero()
    {
        // RoundUp moves away from zero (-1.231 becomes -1.24), and RoundDown moves toward zero
        // (-1.9 becomes -1).
        Assert.Equal(new[] { 1.24, -1.24, 2 }, new[] { ClassNT.gToRoundUp(1.231, 2), ClassNT.gToRoundUp(-1.231, 2), ClassNT.gToRoundUp(1.2, 0) });
        Assert.Equal(new[] { 1.23, -1.23, -1 }, new[] { ClassNT.gToRoundDown(1.239, 2), ClassNT.gToRoundDown(-1.239, 2), ClassNT.gToRoundDown(-1.9, 0) });
    }

    [Fact]
    public void PathPartsAreTakenFromDevicePaths()
    {
        // Under Mono, GetDirectoryName answers with '/'; the trailing '\' is the code's own.
        Assert.Equal(new[] { "b.c", "txt", "b.c.txt", "/a\\", "" },
            Enumerable.Range(1, 5).Select(mode => ClassNT.gFilext("\\a\\b.c.txt", mode)));
            // With no directory part, mode 4 gives "" rather than a lone separator.
            Assert.Equal("", ClassNT.gFilext("b.txt", 4));
    }
}
