/*
 * Filters report rows by the five output-range slots of a print condition, or turns those slots
 * into column ranges for a query. Each method copies Hani1–Hani5 and their From and To values into
 * parallel arrays and walks them in slot order. The filtering methods narrow the list once per
 * active slot, so a row must pass every slot to survive. Apply compares typed values through
 * Compare, ApplyCodes compares code strings ordinally, TryGetColumnRanges maps slots to column
 * names, and GetRange reads the bounds of one item.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 印刷条件の出力範囲（Hani1～Hani5 の項目と開始・終了）で帳票の行を絞ります。
    /// </summary>
    internal static class PelrinixHaniFilter
    {
        /// <summary>
        /// 指定した出力範囲のすべてに入る行だけを返します。項目が「なし」か対応表にない段、開始・終了が空の側は制限しません。
        /// 文字の項目はコードの並び順（序数）で、数値・日付の項目は数値で比べます。
        /// </summary>
        public static List<T> Apply<T>(BEPelrinixConditionBase condition, List<T> rows, IDictionary<KomokuID, Func<T, object>> items)
        {
            KomokuID[] ids = { condition.Hani1, condition.Hani2, condition.Hani3, condition.Hani4, condition.Hani5 };
            string[] froms = { condition.Hani1From, condition.Hani2From, condition.Hani3From, condition.Hani4From, condition.Hani5From };
            string[] tos = { condition.Hani1To, condition.Hani2To, condition.Hani3To, condition.Hani4To, condition.Hani5To };
            for (int i = 0; i < ids.Length; i++)
            {
                Func<T, object> item;
                // A slot whose item has no entry in items is skipped rather than rejected;
                // TryGetColumnRanges fails on the same case instead.
                if (ids[i] == KomokuID.None || !items.TryGetValue(ids[i], out item))
                {
                    continue;
                }
                string from = froms[i], to = tos[i];
                // from and to are copied into locals for this slot, and ToList runs the filter at
                // once, so each pass uses only its own bounds.
                rows = rows.Where(row => InRange(item(row), from, to)).ToList();
            }
            return rows;
        }

        /// <summary>
        /// 出力範囲の段のうち applies が true の項目の段ごとに、明細のその項目のコード（code。null は空）が開始～終了
        /// （コードの並び順（序数）。空の端は制限しません）に入る明細だけを残します。
        /// </summary>
        public static List<T> ApplyCodes<T>(BEPelrinixConditionBase condition, List<T> lines, Func<KomokuID, bool> applies, Func<KomokuID, T, string> code)
        {
            KomokuID[] hani = { condition.Hani1, condition.Hani2, condition.Hani3, condition.Hani4, condition.Hani5 };
            string[] haniFrom = { condition.Hani1From, condition.Hani2From, condition.Hani3From, condition.Hani4From, condition.Hani5From };
            string[] haniTo = { condition.Hani1To, condition.Hani2To, condition.Hani3To, condition.Hani4To, condition.Hani5To };
            for (int i = 0; i < hani.Length; i++)
            {
                // applies alone decides which slots count, and None is skipped only if applies
                // returns false for it.
                if (!applies(hani[i]))
                {
                    continue;
                }
                KomokuID id = hani[i];
                string f = haniFrom[i];
                string t = haniTo[i];
                lines = lines.Where(l =>
                {
                    string c = code(id, l) ?? string.Empty;
                    // A null code compares as empty, so a non-empty From excludes it. The
                    // comparison is by character, not by number: From "100" and To "200" keep
                    // "150" and also "1999".
                    return (string.IsNullOrEmpty(f) || string.CompareOrdinal(c, f) >= 0) && (string.IsNullOrEmpty(t) || string.CompareOrdinal(c, t) <= 0);
                }).ToList();
            }
            return lines;
        }

        /// <summary>
        /// 出力範囲を SQL で絞る列と開始・終了の組にします。項目が「なし」の段は飛ばします。
        /// 対応表にない項目が指定されていれば false を返します（その帳票はその項目で範囲を指定できません）。
        /// </summary>
        public static bool TryGetColumnRanges(BEPelrinixConditionBase condition, IDictionary<KomokuID, string> columns, out List<KeyValuePair<string, string[]>> ranges)
        {
            ranges = new List<KeyValuePair<string, string[]>>();
            KomokuID[] ids = { condition.Hani1, condition.Hani2, condition.Hani3, condition.Hani4, condition.Hani5 };
            string[] froms = { condition.Hani1From, condition.Hani2From, condition.Hani3From, condition.Hani4From, condition.Hani5From };
            string[] tos = { condition.Hani1To, condition.Hani2To, condition.Hani3To, condition.Hani4To, condition.Hani5To };
            for (int i = 0; i < ids.Length; i++)
            {
                if (ids[i] == KomokuID.None)
                {
                    continue;
                }
                string column;
                if (!columns.TryGetValue(ids[i], out column))
                {
                    // One unknown item fails the whole call, and ranges then holds only the slots
                    // collected before it.
                    return false;
                }
                // Bounds are added as given, null or blank included, so the caller decides how an
                // open end is written into the query.
                ranges.Add(new KeyValuePair<string, string[]>(column, new[] { froms[i], tos[i] }));
            }
            return true;
        }

        /// <summary>出力範囲の項目の開始・終了のコードを返します（その項目を指定していなければ空）。</summary>
        public static void GetRange(BEPelrinixConditionBase condition, KomokuID id, out string from, out string to)
        {
            KomokuID[] ids = { condition.Hani1, condition.Hani2, condition.Hani3, condition.Hani4, condition.Hani5 };
            string[] froms = { condition.Hani1From, condition.Hani2From, condition.Hani3From, condition.Hani4From, condition.Hani5From };
            string[] tos = { condition.Hani1To, condition.Hani2To, condition.Hani3To, condition.Hani4To, condition.Hani5To };
            // Only the first slot holding this item is read. When no slot holds it, both outputs
            // are null.
            int index = Array.IndexOf(ids, id);
            from = index < 0 ? null : froms[index];
            to = index < 0 ? null : tos[index];
        }

        private static bool InRange(object value, string from, string to)
        {
            // A blank bound compares as 0, so that side always passes.
            return Compare(value, from) >= 0 && Compare(value, to) <= 0;
        }

        /// <summary>値と範囲の端を比べます（端が空なら 0）。</summary>
        private static int Compare(object value, string bound)
        {
            if (string.IsNullOrWhiteSpace(bound))
            {
                return 0;
            }
            bound = bound.Trim();
            if (value is string || value == null)
            {
                // Strings and null compare ordinally against the trimmed bound, with null treated
                // as empty.
                return string.CompareOrdinal((string)value ?? string.Empty, bound);
            }
            // IntDate values are compared through their int form, and all other values are
            // converted to decimal with the invariant culture.
            decimal number = value is IntDate ? (int)(IntDate)value : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            decimal limit;
            // A bound that does not parse as a number leaves that side open. For example, value 15
            // with From "10" and To "x" passes.
            return decimal.TryParse(bound, NumberStyles.Number, CultureInfo.InvariantCulture, out limit) ? number.CompareTo(limit) : 0;
        }
    }
}
