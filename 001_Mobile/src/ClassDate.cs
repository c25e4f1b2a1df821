/*
 * Computes the signed calendar distance between two dates as whole years, whole months and
 * leftover days, swapping the arguments first so the arithmetic always runs forward.
 */
using System;

namespace 極窓Mobile
{
    /// <summary>
    /// 日付計算クラス
    /// </summary>
    class ClassDate
    {
        /// <summary>
        /// 2つの日付の差を「N年Nヶ月N日」で返します。toがfromより前のときは先頭に「-」を付けます。
        /// 例：2026/12/13 → 2028/02/14 は「1年2ヶ月1日」
        /// </summary>
        public static string gGetDateSpanYMD(DateTime dtFrom, DateTime dtTo)
        {
            string strSign = "";
            if (dtTo < dtFrom)
            {
                DateTime dtWork = dtFrom;
                dtFrom = dtTo;
                dtTo = dtWork;
                strSign = "-";
            }

            // 月数を数え、月末の切り詰めで越えたときは1ヶ月戻す
            int intMonths = (dtTo.Year - dtFrom.Year) * 12 + dtTo.Month - dtFrom.Month;
            // Example: 2027/01/31 to 2027/03/01 first counts 2 months, but Jan 31 plus 2 months is
            // Mar 31, which is past the end, so 1 month is kept; Feb 28 to Mar 1 then leaves 1
            // day.
            if (dtFrom.AddMonths(intMonths) > dtTo)
            {
                intMonths--;
            }
            int intDays = (dtTo.Date - dtFrom.AddMonths(intMonths).Date).Days;

            return strSign + (intMonths / 12) + "年" + (intMonths % 12) + "ヶ月" + intDays + "日";
        }
    }
}
