/*
 * Shared steps for the customer and supplier address-label components. They turn the first
 * condition's closing day and main department into equality filters, turn search items into column
 * ranges, and fill the address part of a row being read. ReadAddress expects the query to place
 * the eight address columns at ordinals 3 to 10, in the order they are assigned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 宛名ラベル（得意先 BCH5300・仕入先 BCS5300）に共通の、条件の検索項目と読んだ行の宛名の扱いです。
    /// </summary>
    internal static class AtenaLabelRows
    {
        /// <summary>
        /// １つ目の条件の締日（0 は指定なし）と主担当部門（空は指定なし）を、マスターの列 Shimebi・SyuBumon の等しい条件にします。
        /// </summary>
        public static List<KeyValuePair<string, object>> ShimebiBumonEquals(BEAtenaLabelConditionBase condition)
        {
            List<KeyValuePair<string, object>> equals = new List<KeyValuePair<string, object>>();
            // Zero means no closing day, so it adds no filter; a closing day of 20 together with a
            // department code gives two pairs.
            if (condition.ShimebiCode != 0)
            {
                equals.Add(new KeyValuePair<string, object>("Shimebi", condition.ShimebiCode));
            }
            if (!string.IsNullOrEmpty(condition.Syubumon))
            {
                equals.Add(new KeyValuePair<string, object>("SyuBumon", condition.Syubumon));
            }
            return equals;
        }

        /// <summary>
        /// 検索項目１～５のうちマスターの列のあるものを（列、開始、終了）の範囲にします。
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="column">項目IDの列（列のない項目は null）</param>
        public static List<string[]> SelectRanges(BEAtenaLabelConditionBase condition, Func<KomokuID, string> column)
        {
            List<string[]> ranges = new List<string[]>();
            foreach (Tuple<KomokuID, string, string> item in condition.GetSelectItems())
            {
                // An item whose ID maps to no master column is dropped instead of failing the
                // search.
                string name = column(item.Item1);
                if (name != null)
                {
                    // Each range is {column, from, to}, with the bounds passed on exactly as the
                    // item holds them.
                    ranges.Add(new[] { name, item.Item2, item.Item3 });
                }
            }
            return ranges;
        }

        /// <summary>
        /// 宛名（住所１・２、郵便番号、電話、FAX、先方担当者、敬称２つ。読んだ行の４番目から１１番目）を入れ、出力する行にします。
        /// </summary>
        public static T ReadAddress<T>(IDataRecord reader, T row) where T : BEAtenaLabelBase
        {
            // Every row passed through here is flagged for output.
            row.IsOutput = true;
            row.Jyusyo1 = TableGateway.FromDBString(reader, 3);
            row.Jyusyo2 = TableGateway.FromDBString(reader, 4);
            row.YubinBango = TableGateway.FromDBString(reader, 5);
            row.TelNo = TableGateway.FromDBString(reader, 6);
            row.FaxNo = TableGateway.FromDBString(reader, 7);
            row.SenpoTantosyaMei = TableGateway.FromDBString(reader, 8);
            row.Keisyo = TableGateway.FromDBString(reader, 9);
            row.Keisyo2 = TableGateway.FromDBString(reader, 10);
            // The same row is returned, so the call can be used inline.
            return row;
        }
    }
}
