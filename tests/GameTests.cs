/*
 * Runs the unit converter and the mine game through their own handlers. The converter test sets
 * type, unit and value, clicks calculate and reads each row as name=value+unit, then copies a row.
 * The game tests remove the settings file so the default board is used, and compare each button's
 * Tag with counts computed from the grid here. They also compare the cells opened by clicking an
 * empty cell with a region worked out independently.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GMM_SUB;
using Xunit;

/// <summary>
/// 単位変換 and MS++ through their own handlers.
/// </summary>
public class GameTests
{
    [Fact]
    public void UnitConvertShowsTheValueInEveryUnitOfTheType()
    {
        using (var f = new FormUnitConvert())
        {
            f.Show();
            var lsv = Ui.Control<ListView>(f, "lsvRet");
            // Returns one "name=valueunit" string per result row, e.g. "メートル=1m".
            Func<int, int, string, string[]> calc = (type, unit, value) =>
            {
                Ui.Control<ComboBox>(f, "cboType").SelectedIndex = type;
                Ui.Control<ComboBox>(f, "cboUnit").SelectedIndex = unit;
                Ui.Control<TextBox>(f, "txtValue").Text = value;
                Ui.Click(f, "btnCalc_Click");
                return lsv.Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text + i.SubItems[2].Text).ToArray();
            };

            // A non-integer value is refused with one message instead of filling the list.
            Assert.Equal(new[] { "半角数値で入力してください。" }, Ui.Run(() => calc(0, 0, "1.5")));
            // Type 0 with unit index 2 and value 1 yields 13 rows, the first four in ascending
            // size.
            string[] len = calc(0, 2, "1");
            Assert.Equal(13, len.Length);
            Assert.Equal(new[] { "ミリメートル=1000mm", "センチメートル=100cm", "メートル=1m", "キロメートル=0.001km" }, len.Take(4));
            string[] weight = calc(1, 1, "3");
            Assert.Equal(new[] { "グラム=3000g", "キログラム=3ｋｇ" }, weight.Take(2));
            // The fifth weight row is tonnes: 3 kg → 0.003 t.
            Assert.Equal("トン=0.003t", weight[4]);

            lsv.Items[0].Selected = true;
            Ui.Click(f, "mnuCopy_Click");
            // Copy puts only the selected row's value on the clipboard, without the unit.
            Assert.Equal("3000", Clipboard.GetText());
        }
    }

    static string Xml()
    {
        return Path.Combine(Path.GetDirectoryName(typeof(FormMS).Assembly.Location), ClassConst.p_cAPP_NAME + ".xml");
    }

    /// <summary>
    /// Indices of the up to 8 cells around i in an n×n row-major grid, excluding i itself and
    /// anything off the edge, e.g. i = 0, n = 5 → {1, 5, 6}, while i = 6 gives all eight.
    /// </summary>
    static int[] Near(int i, int n)
    {
        return (from dr in new[] { -1, 0, 1 } from dc in new[] { -1, 0, 1 }
                let r = i / n + dr let c = i % n + dc
                where (dr != 0 || dc != 0) && r >= 0 && r < n && c >= 0 && c < n
                select r * n + c).ToArray();
    }

    static FormMS NewGame()
    {
        // With no saved settings the form starts on the default 25-cell board with 5 mines.
        File.Delete(Xml());
        var f = new FormMS();
        f.Show();
        return f;
    }

    [Fact]
    public void EveryNumberCountsTheMinesAround()
    {
        using (var f = NewGame())
        {
            // Twenty resets check many random layouts, not just one.
            for (int game = 0; game < 20; game++)
            {
                // Tag -1 marks a mine; any other value must equal the number of mines among the
                // cell's neighbours.
                int[] tag = Priv.Get<Button[]>(f, "btnButtons").Select(b => (int)b.Tag).ToArray();
                Assert.Equal(25, tag.Length);
                Assert.Equal(5, tag.Count(t => t == -1));
                for (int i = 0; i < 25; i++)
                    if (tag[i] != -1) Assert.Equal(Near(i, 5).Count(j => tag[j] == -1), tag[i]);
                Ui.Click(f, "btnReset_Click");
            }
        }
    }

    [Fact]
    public void EmptyCellOpensItsWholeRegion()
    {
        using (var f = NewGame())
        {
            // Size index 2 with 15 bombs gives the 10 × 10 board the loop below assumes; the
            // fields are set directly and the board is rebuilt by mReset.
            Priv.Set(f, "m_intSize", 2);
            Priv.Set(f, "m_intBom", 15);
            Button[] b;
            int[] tag;
            int start;
            var open = new HashSet<int>();
            // The expected region is a flood fill from the first 0 cell: every neighbour is
            // opened, but only 0 cells spread further, so numbered cells form the border.
            do
            {
                Priv.Call(f, "mReset");
                b = Priv.Get<Button[]>(f, "btnButtons");
                tag = b.Select(x => (int)x.Tag).ToArray();
                start = Array.IndexOf(tag, 0);
                open.Clear();
                var todo = new Stack<int>();
                if (start >= 0) { open.Add(start); todo.Push(start); }
                while (todo.Count > 0)
                    foreach (int j in Near(todo.Pop(), 10))
                        if (open.Add(j) && tag[j] == 0) todo.Push(j);
            } while (start < 0 || open.Count == 85);

            // Clicking the start cell shows no message.
            Assert.Empty(Ui.Run(() => Priv.Call(f, "btnButtons_Click", b[start], EventArgs.Empty)));
            for (int i = 0; i < 100; i++)
            {
                // Opened cells are disabled, and only opened numbered cells show their digit; 0
                // cells stay blank.
                Assert.Equal(open.Contains(i), !b[i].Enabled);
                Assert.Equal(open.Contains(i) && tag[i] > 0 ? tag[i].ToString() : "", b[i].Text);
            }
            Assert.DoesNotContain(open, i => tag[i] == -1);
            // The remaining count is 100 minus the opened cells, e.g. 60 opened → "残=40".
            Assert.Equal("残=" + (100 - open.Count), Ui.Control<Label>(f, "lblInfo").Text);
        }
    }
}
