/*
 * Runs the memo form's save, load, delete and replace through its own handlers against a memo file
 * beside the assembly. Each stage disposes the form and opens a new one, so what survives must
 * have come from the file. The file is deleted before and after, so the test starts empty and
 * leaves nothing behind.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GMM_SUB;
using Xunit;

/// <summary>
/// メモ帳: 保存・読込・削除・置換をフォーム自身のハンドラから確かめる。
/// </summary>
public class MemoTests
{
    static string XmlPath()
    {
        return Path.Combine(Path.GetDirectoryName(typeof(FormMemo).Assembly.Location), "NTMEMO.xml");
    }

    static FormMemo Open()
    {
        FormMemo f = new FormMemo();
        // The Load handler fills the title list from the file, and is called directly instead of
        // showing the form.
        Priv.Call(f, "FormMemo_Load", f, EventArgs.Empty);
        return f;
    }

    static void Save(FormMemo f, string title, string memo)
    {
        Priv.Get<ComboBox>(f, "cboTitle").Text = title;
        Priv.Get<TextBox>(f, "txtMemo").Text = memo;
        // The save handler stores the text box's contents under the combo box's current title.
        Priv.Call(f, "mnuSave_Click", f, EventArgs.Empty);
    }

    static string[] Titles(FormMemo f)
    {
        ComboBox cbo = Priv.Get<ComboBox>(f, "cboTitle");
        string[] a = new string[cbo.Items.Count];
        cbo.Items.CopyTo(a, 0);
        return a;
    }

    static string Choose(FormMemo f, string title)
    {
        ComboBox cbo = Priv.Get<ComboBox>(f, "cboTitle");
        // Selecting a title is expected to load its memo into the text box.
        cbo.SelectedIndex = cbo.Items.IndexOf(title);
        return Priv.Get<TextBox>(f, "txtMemo").Text;
    }

    [Fact]
    public void SaveLoadDeleteReplace()
    {
        File.Delete(XmlPath());
        try
        {
            using (FormMemo f = Open())
            {
                Assert.Empty(Titles(f));
                Save(f, "買物", "牛乳\r\nパン");
                Save(f, "予定", "会議 10時");
            }
            Assert.True(File.Exists(XmlPath()));

            using (FormMemo f = Open())
            {
                // Titles come back in the order they were first saved.
                Assert.Equal(new[] { "買物", "予定" }, Titles(f));
                Assert.Equal("会議 10時", Choose(f, "予定"));
                Assert.Equal("牛乳\r\nパン", Choose(f, "買物"));

                // Delete removes the selected title, which is the last one chosen, and empties the
                // text box.
                Priv.Call(f, "mnuDelete_Click", f, EventArgs.Empty);
                Assert.Equal(new[] { "予定" }, Titles(f));
                Assert.Equal("", Priv.Get<TextBox>(f, "txtMemo").Text);
            }

            using (FormMemo f = Open())
            {
                Assert.Equal(new[] { "予定" }, Titles(f));
                // Saving under an existing title replaces its text rather than adding a second
                // entry.
                Save(f, "予定", "会議 11時");
            }

            using (FormMemo f = Open())
            {
                Assert.Equal(new[] { "予定" }, Titles(f));
                Assert.Equal("会議 11時", Choose(f, "予定"));
            }
        }
        finally
        {
            File.Delete(XmlPath());
        }
    }
}
