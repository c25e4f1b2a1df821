/*
 * Runs FormMain's batch-rename menu handlers end to end against real files in a temporary
 * directory. Run creates the files, points FormMain at the directory, loads and sorts the list,
 * unchecks the skip item and invokes a handler. Ui.Run drives any dialog the handler opens through
 * the fill callback, and its result goes into msgs. Run then checks that the list and the
 * directory agree, and returns the sorted names on disk. Fill builds the usual dialog callback,
 * and each test compares the resulting names and, for rejected input, the recorded message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 極窓Mobile;

/// <summary>
/// 一括処理 from FormMain's menu: the file tab's list is sorted by name, one item may be
/// unchecked, the dialog is filled and confirmed as a user would, then FormMain renames.
/// </summary>
public class BatchTests
{
    List<string> msgs;

    /// <summary>
    /// skip is the Text of the one item to uncheck. null unchecks nothing.
    /// </summary>
    string[] Run(string handler, string[] files, Action<Form> fill, string skip = null)
    {
        using (var dir = new TempDir())
        using (var main = new FormMain())
        {
            foreach (string f in files) dir.File(f, 1);
            main.p_strTrvPath = dir.Path + "/";
            // The list is loaded before the column click so that the sort acts on the items just
            // read.
            Priv.Call(main, "mGetFileList");
            Priv.Call(main, "lsvFile_ColumnClick", null, new ColumnClickEventArgs(0));
            var lsv = Ui.Control<ListView>(main, "lsvFile");
            // Unchecked items must keep their names, which the expected arrays show for every skip
            // case.
            foreach (ListViewItem i in lsv.Items) if (i.Text == skip) i.Checked = false;
            // msgs is overwritten on every Run, so a test's message assertion only sees its last
            // Run.
            msgs = Ui.Run(() => Ui.Click(main, handler), onForm: fill);
            var names = Directory.GetFiles(dir.Path).Select(Path.GetFileName).OrderBy(s => s, StringComparer.Ordinal).ToArray();
            // Both sides are sorted ordinally, so the check proves the list shows exactly the
            // names on disk and ignores the list's own sort.
            Assert.Equal(names, lsv.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(s => s, StringComparer.Ordinal));
            return names;
        }
    }

    static Action<Form> Fill(string text1, string text2, int mode = -1, string box1 = "txtHed", string box2 = "txtFoot")
    {
        return f =>
        {
            if (mode >= 0) Ui.Control<ComboBox>(f, "cboMode").SelectedIndex = mode;
            if (text1 != null) Ui.Control<TextBox>(f, box1).Text = text1;
            Ui.Control<TextBox>(f, box2).Text = text2;
            Ui.Click(f, "mnuOK_Click");
            // If OK rejected the input and left p_bolOK false, the dialog is closed as a cancel
            // would, and no file is renamed.
            if (!Priv.Get<bool>(f, "p_bolOK")) f.Close();
        };
    }

    [Fact]
    public void CutTakesCharactersFromBothEndsOfTheCheckedNames()
    {
        // Cutting 2 from the front and 1 from the end turns "abcdef" into "cde". "abc" would be
        // left empty and keeps its name, and "skipme.txt" is unchecked.
        Assert.Equal(new[] { "abc.txt", "cde.txt", "skipme.txt" },
            Run("mnuFileCut_Click", new[] { "abcdef.txt", "abc.txt", "skipme.txt" }, Fill("2", "1"), skip: "skipme.txt"));
        // A tail count that is not a number is refused with the message below, and the file stays
        // as it was.
        Assert.Equal(new[] { "abcdef.txt" }, Run("mnuFileCut_Click", new[] { "abcdef.txt" }, Fill("2", "x")));
        Assert.Equal(new[] { "後尾文字数を半角数値で入力してください。" }, msgs);
    }

    [Fact]
    public void AddPutsTextAroundEachPart()
    {
        // Mode 0 wraps the name part ("a" becomes "xay"), mode 1 wraps the extension ("txt"
        // becomes "xtxty"), and mode 2 wraps both.
        Assert.Equal(new[] { "xay.txt" }, Run("mnuFileAdd_Click", new[] { "a.txt" }, Fill("x", "y", 0)));
        Assert.Equal(new[] { "a.xtxty" }, Run("mnuFileAdd_Click", new[] { "a.txt" }, Fill("x", "y", 1)));
        Assert.Equal(new[] { "xay.xtxty" }, Run("mnuFileAdd_Click", new[] { "a.txt" }, Fill("x", "y", 2)));
        // A tail text containing ':' is refused, so the name stays "a.txt".
        Assert.Equal(new[] { "a.txt" }, Run("mnuFileAdd_Click", new[] { "a.txt" }, Fill("x", "a:b", 0)));
        Assert.Equal(new[] { "後尾文字に" + ClassConst.p_cMSG_NO_FILENAME }, msgs);
    }

    [Fact]
    public void ReplaceWorksOnTheChosenPart()
    {
        string[] files = { "aa.aa", "skip.aa" };
        Assert.Equal(new[] { "bb.aa", "skip.aa" }, Run("mnuFileReplace_Click", files, Fill("a", "b", 0, "txtBefore", "txtAfter"), "skip.aa"));
        Assert.Equal(new[] { "aa.bb", "skip.aa" }, Run("mnuFileReplace_Click", files, Fill("a", "b", 1, "txtBefore", "txtAfter"), "skip.aa"));
        Assert.Equal(new[] { "b.bb", "skip.aa" }, Run("mnuFileReplace_Click", new[] { "a.aa", "skip.aa" }, Fill("a", "b", 2, "txtBefore", "txtAfter"), "skip.aa"));
        // A '/' in the replacement is refused in the same way.
        Assert.Equal(new[] { "aa.aa" }, Run("mnuFileReplace_Click", new[] { "aa.aa" }, Fill("a", "a/b", 0, "txtBefore", "txtAfter")));
        Assert.Equal(new[] { "置換文字に" + ClassConst.p_cMSG_NO_FILENAME }, msgs);
    }

    [Fact]
    public void NumberCountsFromTheStartNumberInItsWidth()
    {
        // The width of "007" is kept, so the numbers count 7, 8, 9 as three digits.
        Assert.Equal(new[] { "p007.txt", "p008.txt", "p009.txt" },
            Run("mnuFileNumber_Click", new[] { "a.txt", "b.txt", "c.txt" }, Fill("p", "007", 0, "txtHed", "txtNo")));
        // Mode 1 numbers the extension. "b" has none and stays "b", but still takes number 2, so
        // "c" gets 3.
        Assert.Equal(new[] { "a.1", "b", "c.3" },
            Run("mnuFileNumber_Click", new[] { "a.txt", "b", "c.txt" }, Fill("", "1", 1, "txtHed", "txtNo")));
        // b.txt would become p2.txt, which is taken by the unchecked item: it keeps its name.
        Assert.Equal(new[] { "b.txt", "p1.txt", "p2.txt" },
            Run("mnuFileNumber_Click", new[] { "a.txt", "b.txt", "p2.txt" }, Fill("p", "1", 0, "txtHed", "txtNo"), "p2.txt"));
    }

    [Fact]
    public void ChangeConvertsKanaAndWidth()
    {
        Func<int, int, Action<Form>> change = (k, mode) => f =>
        {
            Ui.Control<ComboBox>(f, "cboKind").SelectedIndex = k;
            Ui.Control<ComboBox>(f, "cboMode").SelectedIndex = mode;
            Ui.Click(f, "mnuOK_Click");
        };
        // cboKind 5 with mode 0 converts only the name part to half-width kana, splitting the
        // voiced mark off "ガ".
        Assert.Equal(new[] { "ｶﾞﾅ.txt" }, Run("mnuFileChange_Click", new[] { "ガナ.txt" }, change(5, 0)));
        // cboKind 3 with mode 1 widens only the extension.
        Assert.Equal(new[] { "A1.ＴＸＴ" }, Run("mnuFileChange_Click", new[] { "A1.TXT" }, change(3, 1)));
    }
}
