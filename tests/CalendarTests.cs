/*
 * Drives FormCalendar through its private fields and handlers: it sets a year and month, presses
 * the move buttons by index, then reads the day-button grid and the holiday array. names() lists
 * each day of the month that has a holiday, followed by its name. The assertions cover where the
 * first day of the month lands, the weekday and holiday colours, the name and difference shown for
 * a clicked day, and a substitute holiday.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 極窓Mobile;

/// <summary>
/// カレンダー: months reached with the move buttons show their holidays and weekdays.
/// </summary>
public class CalendarTests
{
    [Fact]
    public void MonthsShowTheirHolidaysFromTheRightWeekday()
    {
        using (var f = new FormCalendar())
        {
            f.Show();
            var days = Priv.Get<Button[]>(f, "m_btnDayArray");
            var hol = Priv.Get<string[]>(f, "m_strHoliday");
            // hol is indexed by day of month, with "" for days without a holiday.
            Func<string> names = () => string.Join(",", Enumerable.Range(1, 31).Where(d => hol[d] != "").Select(d => d + hol[d]));
            Func<int, Button> day = d => days.Single(x => x.Text == d.ToString());
            Action<int, int> move = (button, times) => { for (int i = 0; i < times; i++) Priv.Call(f, "mBtnMove_Click", button); };

            Priv.Set(f, "m_intYear", 2025);
            Priv.Set(f, "m_intMonth", 1);
            // One press of button 4 from 2025/01 reaches 2026/01, the month the following asserts
            // describe.
            move(4, 1);
            Assert.Equal("1元日,12成人の日", names());
            // 2026/01/01 is a Thursday: cells 0-3 stay empty, the 31st sits in cell 34.
            Assert.Equal(new[] { "", "", "", "", "1" }, days.Take(5).Select(x => x.Text));
            Assert.Equal("31", days[34].Text);
            Assert.Equal("", days[35].Text);
            // The 3rd is a Saturday (blue), the 4th a Sunday (red) and the 12th a holiday (red).
            Assert.Equal(new[] { Color.Blue, Color.Red, Color.Black, Color.Red, Color.Black },
                new[] { 3, 4, 5, 12, 13 }.Select(d => day(d).ForeColor));

            Priv.Call(f, "mMasu_Click", Array.IndexOf(days, day(12)));
            Assert.Equal("成人の日", Ui.Control<TextBox>(f, "txtDayName").Text);
            // The difference depends on today's date, so the expected count is computed the same
            // way instead of being fixed.
            Assert.StartsWith("本日との差：" + (new DateTime(2026, 1, 12) - DateTime.Today).Days + "日(", Ui.Control<Label>(f, "lblDiff").Text);

            // Two presses of button 3 reach 2026/03, whose holiday falls on the 20th.
            move(3, 2);
            Assert.Equal("20春分の日", names());
            Assert.Equal(Color.Red, day(20).ForeColor);

            move(1, 3);
            // From 2026/03, three presses of button 1 and then two of button 2 land on 2023/01.
            move(2, 2);
            // 2023/01/01 is a Sunday, so the 2nd is the substitute holiday.
            Assert.Equal("1元日,2振り替え休日,9成人の日", names());
            Assert.Equal(new[] { "1", "2" }, days.Take(2).Select(x => x.Text));
            Assert.Equal(new[] { Color.Red, Color.Red, Color.Black }, new[] { 1, 2, 3 }.Select(d => day(d).ForeColor));
        }
    }
}
