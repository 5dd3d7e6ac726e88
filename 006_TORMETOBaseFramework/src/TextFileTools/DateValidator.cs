/*
 * Checks that a trimmed item is exactly eight digits forming yyyyMMdd, with year, month and day
 * each tested only when its flag is on.
 */
using System;
using System.Globalization;

namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>項目が yyyyMMdd の日付であることを、年・月・日ごとに検証します。</summary>
    public class DateValidator : TextItemValidator
    {
        private readonly bool m_CheckYear;
        private readonly bool m_CheckMonth;
        private readonly bool m_CheckDay;

        public DateValidator(bool checkYear, bool checkMonth, bool checkDay)
        {
            m_CheckYear = checkYear;
            m_CheckMonth = checkMonth;
            m_CheckDay = checkDay;
        }

        protected override TextFileError ValidateCore(string value)
        {
            int date;
            // NumberStyles.None rejects signs, spaces and separators, so only eight plain digits
            // pass; '1234567a' fails here.
            if (value.Length != 8 || !int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out date))
            {
                return CreateError(TextErrorCodeItem.Date, "({0})'{1}'の日付が不正です。");
            }
            // For 12340615 this gives year 1234, month 6 and day 15.
            int year = date / 10000;
            int month = date / 100 % 100;
            int day = date % 100;
            // The day test repeats the year and month range tests, so DaysInMonth never gets an
            // out-of-range argument even when year or month checking is off.
            bool valid = (!m_CheckYear || (year >= 1 && year <= 9999))
                && (!m_CheckMonth || (month >= 1 && month <= 12))
                && (!m_CheckDay || (year >= 1 && month >= 1 && month <= 12 && day >= 1 && day <= DateTime.DaysInMonth(Math.Max(year, 1), month)));
            return valid ? null : CreateError(TextErrorCodeItem.Date, "({0})'{1}'の日付が不正です。");
        }
    }
}
