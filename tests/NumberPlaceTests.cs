/*
 * Loads a new number-place puzzle and checks its cells, key filter and judge messages. Givens must
 * be read-only and blanks editable; the givens are solved here by backtracking and written into
 * the blanks. The judge is then called for a full grid, for an empty cell, and for a duplicate,
 * and its result is compared with the form's three message fields.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GMM_SUB;
using Xunit;

public class NumberPlaceTests
{
    [Fact]
    public void NewPuzzle_SolvesAndJudgeReportsEachCase()
    {
        using (var form = new FormNumberPlace())
        {
            Priv.Call(form, "FormNumberPlace_Load", form, EventArgs.Empty);
            var cells = Priv.Get<TextBox[]>(form, "txtCell");
            string ok = Priv.Get<string>(form, "MC_MSG_OK");
            string empty = Priv.Get<string>(form, "MC_MSG_EMPTY");
            string ng = Priv.Get<string>(form, "MC_MSG_NG");
            Func<string> judge = () => (string)Priv.Call(form, "mJudge");

            // The givens are locked, the blanks are open, and the givens do not conflict.
            Assert.Equal(81, cells.Length);
            // A cell is editable exactly when it starts empty, so every given is locked.
            Assert.All(cells, c => Assert.Equal(c.Text == "", !c.ReadOnly));
            Assert.Contains(cells, c => c.Text == "");
            Assert.Equal(empty, judge());

            // Only 1-9 and Backspace are typed.
            var key = new KeyPressEventArgs('a');
            Priv.Call(form, "txtCell_KeyPress", cells[0], key);
            // A letter is marked Handled, so it never reaches the cell.
            Assert.True(key.Handled);

            // Solve from the givens alone and fill in the blanks.
            int[] grid = cells.Select(c => c.Text == "" ? 0 : int.Parse(c.Text)).ToArray();
            // Solve succeeds only if the givens do not conflict; it fills grid in place.
            Assert.True(Solve(grid));
            for (int i = 0; i < 81; i++) cells[i].Text = grid[i].ToString();
            Assert.Equal(ok, judge());

            // One cell emptied: unfinished. A digit twice in a row as well: a mistake wins.
            int open = Array.FindIndex(cells, c => !c.ReadOnly);
            // The next cell in the same row, wrapping to the row's start, e.g. open = 8 → 0 and
            // open = 10 → 11.
            int other = open / 9 * 9 + (open % 9 + 1) % 9;
            cells[open].Text = "";
            Assert.Equal(empty, judge());
            // Copying that neighbour's digit puts the same digit twice in one row.
            cells[open].Text = cells[other].Text;
            Assert.Equal(ng, judge());
            int spare = Array.FindLastIndex(cells, c => !c.ReadOnly);
            cells[spare].Text = "";
            // With a blank and a duplicate both present, the judge still reports the mistake.
            Assert.Equal(ng, judge());
        }
    }

    /// <summary>
    /// Depth-first backtracking: fill the first 0 with each digit that fits and recurse, resetting
    /// it to 0 when no digit leads to a full grid. Returns true once no 0 remains.
    /// </summary>
    static bool Solve(int[] g)
    {
        int i = Array.IndexOf(g, 0);
        if (i < 0) return true;
        for (int n = 1; n <= 9; n++)
        {
            if (!Fits(g, i, n)) continue;
            g[i] = n;
            if (Solve(g)) return true;
            g[i] = 0;
        }
        return false;
    }

    static bool Fits(int[] g, int i, int n)
    {
        // b is the top-left index of i's 3 × 3 box, e.g. i = 40 gives r = 4, c = 4, b = 30, and
        // k/3*9 + k%3 then covers 30-32, 39-41 and 48-50.
        int r = i / 9, c = i % 9, b = r / 3 * 27 + c / 3 * 3;
        for (int k = 0; k < 9; k++)
            if (g[r * 9 + k] == n || g[k * 9 + c] == n || g[b + k / 3 * 9 + k % 3] == n) return false;
        return true;
    }
}
