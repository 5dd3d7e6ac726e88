/*
 * Finds the codes of masters (customers or suppliers) whose closing day, main department and main
 * person equal the ledger's print conditions. Each condition is added only when it is given, and
 * the query through PelrinixMasterGateway reads back just the code column. The result is a set of
 * codes that the caller checks parties against.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 元帳（得意先元帳 BCH7300・買掛金／未払金元帳 BCS7300）の印刷条件の締日・主担当部門・主担当者で、元帳に出す取引先を選びます。
    /// </summary>
    internal static class MotochoTorihikisakiFilter
    {
        /// <summary>
        /// マスター（得意先・仕入先）のうち、締日（負は指定なし）・主担当部門・主担当者（空は指定なし）がすべて等しい行のコードを返します。
        /// どれも指定がなければ null（すべての取引先）です。
        /// </summary>
        /// <param name="table">マスターのテーブル</param>
        /// <param name="codeColumn">コードの列</param>
        public static HashSet<string> Codes(string table, string codeColumn, short shimebi, string bumonCode, string tantosyaCode)
        {
            List<KeyValuePair<string, object>> equals = new List<KeyValuePair<string, object>>();
            // A closing day of 0 counts as a real condition; only a negative value means it is not
            // given.
            if (shimebi >= 0)
            {
                equals.Add(new KeyValuePair<string, object>("Shimebi", shimebi));
            }
            if (!string.IsNullOrEmpty(bumonCode))
            {
                equals.Add(new KeyValuePair<string, object>("SyuBumon", bumonCode));
            }
            if (!string.IsNullOrEmpty(tantosyaCode))
            {
                equals.Add(new KeyValuePair<string, object>("SyuTantosya", tantosyaCode));
            }
            // Null, meaning no condition at all, differs from an empty set, which means conditions
            // were given but no master matched them.
            if (equals.Count == 0)
            {
                return null;
            }
            HashSet<string> codes = new HashSet<string>();
            // The table passed in must have Shimebi, SyuBumon and SyuTantosya columns for
            // whichever conditions are added.
            using (IDataReader reader = new PelrinixMasterGateway(table, new[] { codeColumn }, new[] { codeColumn }).Select(equals.ToArray()))
            {
                while (reader.Read())
                {
                    codes.Add(TableGateway.FromDBString(reader, 0));
                }
            }
            return codes;
        }
    }
}
