/*
 * Adds a DateTime extension that formats a value with the framework's ToSeirekiString, using a
 * fixed four-digit-year date and 24-hour time pattern.
 */
using System;

namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// DateTime型に対する画計固有の拡張メソッド集
    /// </summary>
    public static class AccDateTimeExtension
    {
        /// <summary>
        /// DateTime型を西暦表記の文字列表現へ変換する。
        /// </summary>
        /// <param name="dateTime">変換したいDateTime</param>
        /// <returns>変換後の文字列</returns>
        public static string ToAccSeirekiString(this DateTime dateTime)
        {
            return dateTime.ToSeirekiString("yyyy/MM/dd HH:mm:ss");
        }
    }
}
