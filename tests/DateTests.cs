/*
 * Checks the calendar form's difference label and the year-month-day span helper it relies on. The
 * first test shows the form at today, clicks the move handler once and expects the date box one
 * year back, with the label rebuilt from the raw day count plus ClassDate.gGetDateSpanYMD. The
 * second test pins that helper's text for forward, backward and month-end spans.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 極窓Mobile;

public class DateTests
{
    [Fact]
    public void CalendarShowsTheDifferenceFromToday()
    {
        using (var cal = new FormCalendar())
        {
            cal.Show();
            var lbl = Ui.Control<Label>(cal, "lblDiff");
            Assert.Equal("本日との差：0日(0年0ヶ月0日)", lbl.Text);

            // The handler is called by name rather than through a real click, and the test expects
            // it to step the shown date back exactly one year.
            Ui.Click(cal, "btnMove1_Click");
            DateTime target = DateTime.Today.AddYears(-1);
            Assert.Equal(target.ToString("yyyy/MM/dd"), Ui.Control<TextBox>(cal, "txtDayNow").Text);
            // The day count is negative here because target lies before today, so the label
            // carries a value such as -365 or -366 ahead of the span text.
            Assert.Equal("本日との差：" + (target - DateTime.Today).Days + "日(" + ClassDate.gGetDateSpanYMD(DateTime.Today, target) + ")", lbl.Text);
        }
    }

    [Fact]
    public void SpanCountsYearsMonthsAndDays()
    {
        Assert.Equal("1年2ヶ月1日", ClassDate.gGetDateSpanYMD(new DateTime(2026, 12, 13), new DateTime(2028, 2, 14)));
        // Swapping the two dates keeps the same parts and only puts a minus sign in front of the
        // years.
        Assert.Equal("-1年2ヶ月1日", ClassDate.gGetDateSpanYMD(new DateTime(2028, 2, 14), new DateTime(2026, 12, 13)));
        Assert.Equal("-1年0ヶ月0日", ClassDate.gGetDateSpanYMD(new DateTime(2026, 12, 13), new DateTime(2025, 12, 13)));
        // A month is counted only when its day is reached: Jan 31 → Feb 27 is 27 days.
        Assert.Equal("0年0ヶ月27日", ClassDate.gGetDateSpanYMD(new DateTime(2027, 1, 31), new DateTime(2027, 2, 27)));
        // January 15 to the next January 14 is one day short of a year: 11 whole months reach
        // December 15, and December 15 to January 14 is 30 days.
        Assert.Equal("0年11ヶ月30日", ClassDate.gGetDateSpanYMD(new DateTime(2027, 1, 15), new DateTime(2028, 1, 14)));
    }
}
