using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Answers the modal windows that a handler opens, as a user would: each message box gets
/// 'box' and its text is kept; any other form that opens is handed to 'onForm' once.
/// </summary>
static class Ui
{
    public static List<string> Run(Action act, DialogResult box = DialogResult.OK, Action<Form> onForm = null)
    {
        var texts = new List<string>();
        var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!seen.Add(f)) continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    texts.Add(Priv.Get<string>(f, "msgbox_text"));
                    f.DialogResult = box;
                }
                else if (onForm != null)
                {
                    Form form = f;
                    form.BeginInvoke((Action)(() => onForm(form)));
                }
            }
        };
        timer.Start();
        try { act(); }
        finally { timer.Dispose(); }
        return texts;
    }

    public static void Click(object form, string handler)
    {
        Priv.Call(form, handler, null, EventArgs.Empty);
    }

    public static T Control<T>(object form, string field) where T : Control
    {
        return Priv.Get<T>(form, field);
    }
}
