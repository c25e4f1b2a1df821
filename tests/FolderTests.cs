/*
 * Drives FormMain the way a user reaches a folder: the tree is walked down from its root node one
 * segment at a time, then a tab is chosen. The tests check the status bar path, subfolder nodes,
 * the file list's check and sort handlers, zip listing and extraction through the zip dialog, and
 * opening and closing. Handlers are called by name, and dialogs are handled inside Ui.Run, which
 * also returns the messages shown.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using 極窓Mobile;

/// <summary>
/// FormMain as a user reaches a folder: the program runs from "/", the tree is walked down to
/// the folder, then a tab is opened.
/// </summary>
public class FolderTests
{
    /// <summary>
    /// Returns a shown FormMain with dir selected in the tree and the given tab open; the caller
    /// disposes it. dir must be an absolute path with '/' separators, and First throws if a segment
    /// has no matching node.
    /// </summary>
    internal static FormMain OpenAt(string dir, int tab)
    {
        // The walk below treats the first tree node as the root "/", so every segment of dir is a
        // child in turn.
        Environment.CurrentDirectory = "/";
        var main = new FormMain();
        main.Show();
        var trv = Ui.Control<TreeView>(main, "trvDir");
        TreeNode node = trv.Nodes[0];
        // For example "/tmp/mt_ab" is trimmed and split into "tmp" and "mt_ab".
        foreach (string part in dir.Trim('/').Split('/'))
        {
            // The node is expanded before its Nodes are searched, since the children are expected
            // to appear on expansion.
            node.Expand();
            node = node.Nodes.Cast<TreeNode>().First(n => n.Text == part);
            trv.SelectedNode = node;
        }
        Ui.Control<TabControl>(main, "tabMain").SelectedIndex = tab;
        return main;
    }

    [Fact]
    public void TreeShowsTheFolderPathAndTheFileTabListsItsFiles()
    {
        using (var dir = new TempDir())
        {
            // One nested subfolder chain and two files whose name order and extension order
            // differ, so each sort can be told apart.
            Directory.CreateDirectory(Path.Combine(dir.Path, "sub", "deeper"));
            dir.File("b.txt", 1);
            dir.File("a.dat", 1);
            using (var main = OpenAt(dir.Path, 2))
            {
                // The status bar shows the selected path with backslashes.
                Assert.Equal(dir.Path.Replace('/', '\\'), Ui.Control<StatusBar>(main, "stbMain").Text);
                // Single requires the folder to have exactly one child node, and that child
                // exactly one of its own.
                var sub = Ui.Control<TreeView>(main, "trvDir").SelectedNode.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("sub", sub.Text);
                Assert.Equal("deeper", sub.Nodes.Cast<TreeNode>().Single().Text);

                var lsv = Ui.Control<ListView>(main, "lsvFile");
                // Files are listed already checked.
                Assert.True(lsv.Items.Cast<ListViewItem>().All(i => i.Checked));
                Ui.Click(main, "mnuCheck_OFF_Click");
                Assert.True(lsv.Items.Cast<ListViewItem>().All(i => !i.Checked));
                Ui.Click(main, "mnuCheck_ON_Click");
                Assert.True(lsv.Items.Cast<ListViewItem>().All(i => i.Checked));

                // Column 1 sorts by extension, so "dat" comes before "txt"; the following click on
                // column 0 is expected to give b.txt before a.dat.
                Priv.Call(main, "lsvFile_ColumnClick", null, new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "a.dat", "b.txt" }, lsv.Items.Cast<ListViewItem>().Select(i => i.Text));
                Priv.Call(main, "lsvFile_ColumnClick", null, new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "b.txt", "a.dat" }, lsv.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }
    }

    [Fact]
    public void ZipIsListedAndExtractedBesideIt()
    {
        using (var dir = new TempDir())
        {
            // The archive holds a top-level entry and one in a subfolder; bad.zip is plain text to
            // make reading fail.
            string zipPath = Path.Combine(dir.Path, "pack.zip");
            using (var zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
            {
                using (var w = new StreamWriter(zip.CreateEntry("a.txt").Open())) w.Write("top");
                using (var w = new StreamWriter(zip.CreateEntry("sub/b.txt").Open())) w.Write("inner file");
            }
            dir.File("bad.zip", Encoding.ASCII.GetBytes("just text"));
            using (var main = OpenAt(dir.Path, 2))
            {
                var lsv = Ui.Control<ListView>(main, "lsvFile");
                Assert.NotEqual(IntPtr.Zero, lsv.Handle);
                string[] listed = null;
                Action<string> open = name =>
                {
                    // Clearing first leaves exactly one selected item when the helper is used
                    // again.
                    lsv.SelectedItems.Clear();
                    lsv.Items.Cast<ListViewItem>().First(i => i.Text == name).Selected = true;
                };

                open("pack.zip");
                var msgs = Ui.Run(() => Ui.Click(main, "mnuZipExtend_Click"), onForm: f =>
                {
                    // The entries are read while the dialog is open: the name plus the size
                    // column, e.g. "top" is 3B.
                    listed = Ui.Control<ListView>(f, "lsvZip").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToArray();
                    // Each extract click is expected to show two messages, the second being the
                    // result: success the first time and failure the second time, when the files
                    // are already in place.
                    Ui.Click(f, "mnuExtend_Click");
                    Ui.Click(f, "mnuExtend_Click");
                    f.Close();
                });
                Assert.Equal(new[] { "a.txt 3B", "sub/b.txt 10B" }, listed);
                // Entries are extracted into a folder named after the archive without its
                // extension, beside it, with subfolders kept.
                Assert.Equal("top", File.ReadAllText(Path.Combine(dir.Path, "pack", "a.txt")));
                Assert.Equal("inner file", File.ReadAllText(Path.Combine(dir.Path, "pack", "sub", "b.txt")));
                Assert.Equal(4, msgs.Count);
                Assert.Equal("展開しました。", msgs[1]);
                Assert.StartsWith("展開に失敗しました。", msgs[3]);

                open("bad.zip");
                msgs = Ui.Run(() => Ui.Click(main, "mnuZipExtend_Click"), onForm: f => f.Close());
                // An unreadable archive yields a single message.
                Assert.Equal(new[] { "ZIPファイルを読み込めません。" }, msgs);
            }
        }
    }

    [Fact]
    public void OpenStartsTheSelectedFileAndExitCloses()
    {
        using (var dir = new TempDir())
        {
            string marker = Path.Combine(dir.Path, "ran");
            // The script writes a marker file; chmod makes it executable so the open handler can
            // start it.
            string script = dir.File("run.sh", Encoding.ASCII.GetBytes("#!/bin/sh\necho ok > " + marker + "\n"));
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            using (var main = OpenAt(dir.Path, 2))
            {
                var lsv = Ui.Control<ListView>(main, "lsvFile");
                Assert.NotEqual(IntPtr.Zero, lsv.Handle);
                lsv.Items.Cast<ListViewItem>().First(i => i.Text == "run.sh").Selected = true;
                // No message means the start was reported as successful.
                Assert.Empty(Ui.Run(() => Ui.Click(main, "mnuOpen_Click")));
                // The process runs on its own, so the test polls up to 50 × 100 ms = 5 seconds for
                // the marker.
                for (int i = 0; i < 50 && !File.Exists(marker); i++) System.Threading.Thread.Sleep(100);
                Assert.True(File.Exists(marker));

                Ui.Click(main, "mnuClose_Click");
                // The close handler is expected to dispose the form, not just hide it.
                Assert.True(main.IsDisposed);
            }
        }
    }
}
