/*
 * Drives three forms against the real file system and machine. A file's properties dialog must
 * rename it, set its write time and an attribute, and refresh the list in place. The about box's
 * memory line is compared with the total in /proc/meminfo. The game's settings are written to an
 * XML file beside the assembly and must be read back by a new form. Dialogs opened by a click are
 * filled in through Ui.Run's onForm callback, which runs while the dialog is open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GMM_SUB;
using Xunit;
using 極窓Mobile;

/// <summary>
/// Jobs that run through the native stand-ins (stubs/) and the files kept beside the program.
/// </summary>
public class DeviceTests
{
    [Fact]
    public void FileInfoChangeRenamesAndSetsTimeAndAttribute()
    {
        using (var dir = new TempDir())
        {
            // Three bytes, so the dialog's size label is expected to read 3B.
            string old = dir.File("old.txt", 1, 2, 3);
            Directory.CreateDirectory(Path.Combine(dir.Path, "sub", "deeper"));
            var when = new DateTime(2024, 7, 15, 9, 30, 45);
            // Tab index 2 is the file tab whose list holds lsvFile.
            using (var main = FolderTests.OpenAt(dir.Path, 2))
            {
                var lsv = Ui.Control<ListView>(main, "lsvFile");
                // Reading Handle creates the list's native window before an item is selected on
                // it.
                Assert.NotEqual(IntPtr.Zero, lsv.Handle);
                lsv.Items[0].Selected = true;
                // Expanding another folder moves the status bar, not the listed folder.
                Ui.Control<TreeView>(main, "trvDir").SelectedNode.Nodes[0].Expand();
                // The expanded node is the first child of the selected folder, "sub", and only the
                // status bar follows it; lsvFile still lists dir, so Items[0] stays old.txt.
                Assert.EndsWith("\\sub", Ui.Control<StatusBar>(main, "stbMain").Text);
                Ui.Run(() => Ui.Click(main, "mnuRename_Click"), onForm: f =>
                {
                    Assert.Equal("ファイルサイズ：3B", Ui.Control<Label>(f, "lblSize").Text);
                    Ui.Control<TextBox>(f, "txtNew").Text = "new.dat";
                    Ui.Control<DateTimePicker>(f, "dtpLastWrite").Value = when;
                    // The first attribute row is expected to be read-only, which the attribute
                    // check after the form closes confirms.
                    Ui.Control<ListView>(f, "lsvAttr").Items[0].Checked = true;
                    Ui.Click(f, "mnuOK_Click");
                });
                // The list item is updated in place: name in the first column and the new
                // extension in the second.
                Assert.Equal("new.dat", lsv.Items[0].Text);
                Assert.Equal("dat", lsv.Items[0].SubItems[1].Text);
            }
            string now = Path.Combine(dir.Path, "new.dat");
            Assert.False(File.Exists(old));
            Assert.Equal(when, File.GetLastWriteTime(now));
            Assert.True((File.GetAttributes(now) & FileAttributes.ReadOnly) != 0);
        }
    }

    [Fact]
    public void AboutListsThisMachinesMemory()
    {
        using (var about = new FormAbout())
        {
            about.Show();
            var lines = Ui.Control<ListBox>(about, "lstInfo").Items.Cast<string>().ToList();
            // The first line of /proc/meminfo is split on spaces and its second non-empty word is
            // the total in kB; dividing by 1024 gives MB, e.g. 8388608 kB → 8192 MB, then Math.Min
            // caps it at 4095 to match the value the label is expected to show.
            long total = long.Parse(File.ReadLines("/proc/meminfo").First().Split(' ').Where(w => w.Length > 0).ElementAt(1)) / 1024;
            Assert.Contains(lines, l => l.StartsWith("プログラムメモリ(空き)：" + Math.Min(total, 4095) + "MB("));
        }
    }

    [Fact]
    public void GameSettingsAreSavedBesideTheProgramAndUsedNextTime()
    {
        string xml = Path.Combine(Path.GetDirectoryName(typeof(FormMS).Assembly.Location), GMM_SUB.ClassConst.p_cAPP_NAME + ".xml");
        // Removing any saved settings makes the first form start from its defaults.
        File.Delete(xml);
        try
        {
            using (var ms = new FormMS())
            {
                ms.Show();
                // The default board has 25 buttons.
                Assert.Equal(25, Priv.Get<Button[]>(ms, "btnButtons").Length);
                Ui.Run(() => Ui.Click(ms, "mnuEdit_Click"), onForm: f =>
                {
                    Ui.Control<ComboBox>(f, "cboPlay").SelectedIndex = 1;
                    Ui.Control<ComboBox>(f, "cboSize").SelectedIndex = 1;
                    // Index 1 for size is expected to give the 100-button board checked below;
                    // index 2 for the bomb count gives the 15 shown by the reopened form.
                    Ui.Control<ComboBox>(f, "cboBom").SelectedIndex = 2;
                    Ui.Click(f, "mnuSet_Click");
                });
                Assert.Equal(100, Priv.Get<Button[]>(ms, "btnButtons").Length);
            }
            // The settings file must exist once the form is disposed, so saving happens by then.
            Assert.True(File.Exists(xml));
            using (var ms = new FormMS())
            {
                ms.Show();
                Assert.Equal(100, Priv.Get<Button[]>(ms, "btnButtons").Length);
                // A fresh form reads the saved file: the board is again 100 buttons, with 15
                // remaining and no marks counted.
                Assert.Equal("残=15/赤=0/青=0", Ui.Control<Label>(ms, "lblInfo").Text);
            }
        }
        finally { File.Delete(xml); }
    }
}
