/*
 * Computes increase/decrease amounts through a calculator object, reads a year out of free-form
 * acquisition-date text, and picks the lowest-level rows of a financial statement. ConvertToYear
 * strips whitespace, passes the text through StringTool.ToHankakuKana, and tries a Western year
 * first and an era-name year second; each helper returns -1 on any failure. GetBottomRowList first
 * calls GetParentIdHashSet, which uses the two GetParentIdList overloads to collect the (KmkId,
 * HojoId) pairs that are ancestors of some account row. It then keeps account rows whose pair is
 * not in that set, plus certain calculation rows. The regular expressions in AcquisitionDateDefine
 * are static fields shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TORMETO.Acc.BusinessEntity.EnhancementBalance;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 増減算価計算ツールクラス
    /// </summary>
    public static class EnhancementBalanceTool
    {
        /// <summary>
        /// 増減算額の計算を行います。
        /// </summary>
        /// <param name="financialStatementsDict"><see cref="BEFinancialStatements.FsPaperType">決算書タイプ</see>毎の各行情報。</param>
        /// <param name="inventoryEditList">棚卸編集情報のリスト。</param>
        /// <param name="allMaster">毎期繰越情報。</param>
        /// <returns>計算結果。</returns>
        public static BIEnhancementBalanceResult Calculate(
            Dictionary<NpcPaperType, List<BEFinancialStatements>> financialStatementsDict,
            List<BEInventoryEdit> inventoryEditList,
            BENpcBasicAllMaster allMaster)
        {
            // The three inputs go unchanged to CalculatorFactory.Create, and the result is
            // whatever Calculate returns on the created object.
            return CalculatorFactory.Create(
                financialStatementsDict,
                inventoryEditList,
                allMaster).Calculate();
        }

        #region 備考：取得価額に対する年の増減算額

        /// <summary>
        /// 文字列から年（西暦）を取得します。
        /// </summary>
        /// <param name="text">変換対象の文字列。</param>
        /// <returns>西暦年。</returns>
        public static int ConvertToYear(string text)
        {
            // Every failure path in this conversion returns -1 rather than throwing, starting with
            // null or empty text.
            if (string.IsNullOrEmpty(text))
            {
                return -1;
            }

            // Whitespace is removed before conversion so that spaces between an era name and its
            // digits do not stop the anchored patterns below from matching.
            var trimText = StringTool.ToHankakuKana(AcquisitionDateDefine.SpaceRegex.Replace(text, ""));
            // The length is measured by StringTool.GetStringLength on the stripped text, and
            // anything under 4 is rejected before any pattern is tried.
            if (StringTool.GetStringLength(trimText) < 4)
            {
                return -1;
            }

            // The Western pattern is tried first and matches only a leading 1 or 2 followed by
            // three digits, so text that starts with an era name falls through to the era pattern.
            // Only the matched prefix is used, so anything after the year is ignored.
            var mSeireki = AcquisitionDateDefine.SeirekiRegex.Match(trimText);
            if (mSeireki.Success)
            {
                return ConvertToYearSeireki(mSeireki.Value);
            }

            // The era pattern needs two leading characters that are neither printable ASCII nor
            // half-width katakana. These must be followed by 元年, 01 to 09, or a one- or two-digit
            // number not starting with 0, and only that prefix is handed on.
            var mWareki = AcquisitionDateDefine.WarekiRegex.Match(trimText);
            if (mWareki.Success)
            {
                return ConvertToYearWareki(mWareki.Value);
            }

            return -1;
        }

        /// <summary>
        /// 文字列から年（和暦）を取得します。
        /// </summary>
        /// <param name="text">変換対象の文字列。先頭３文字はスペース以外の２バイト文字で、４文字目からは正規表現で表現されていること。</param>
        /// <returns></returns>
        private static int ConvertToYearWareki(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return -1;
            }

            // 数値より前は元号のため、それを取得
            var length = StringTool.GetStringLength(text);

            // 数値のみしか文字が含まれていない場合はスルー
            if (length <= 4)
            {
                return -1;
            }

            // The first 4 length units of the match, as counted by StringTool, are taken as the
            // era name; a negative code from Tool.FromGengoString is treated as an unknown era.
            var codePoint = Tool.FromGengoString(StringTool.GetStartSubString(text, 4));
            if (codePoint < 0)
            {
                return -1;
            }

            // The rest after the era name is the year of the era: 元年 becomes 1 and all non-digits
            // are then removed, so both 元年 and 05 parse to a plain integer.
            var dateString = AcquisitionDateDefine.ReplaceFirstYear(StringTool.GetSubString(text, 4, length - 4));
            var year = 0;
            // If no parsable integer remains after removing non-digits, the result is -1.
            if (!int.TryParse(AcquisitionDateDefine.NotNumberRegex.Replace(dateString, ""), out year))
            {
                return -1;
            }

            // January 1 of the era year is used for the era validity check, or December 31 when
            // the era began after January 1 of that year.
            var wareki = CreateDate(year);
            if (!Tool.CheckDateWareki(wareki, codePoint))
            {
                wareki = year * 10000 + 12 * 100 + 31;
                if (!Tool.CheckDateWareki(wareki, codePoint))
                {
                    return -1;
                }
            }

            // The validated era date is converted to a Western yyyyMMdd integer, wrapped in
            // IntDate, and only its year is returned.
            var seireki = new IntDate(Tool.ConvertToSeireki(wareki, codePoint));

            return seireki.Year;
        }

        /// <summary>
        /// 文字列から年（西暦）を取得します。
        /// </summary>
        /// <param name="text">変換対象の文字列。</param>
        /// <returns></returns>
        private static int ConvertToYearSeireki(string text)
        {
            if (StringTool.GetStringLength(text) < 4)
            {
                return -1;
            }

            var year = 0;
            if (!int.TryParse(AcquisitionDateDefine.NotNumberRegex.Replace(text, ""), out year))
            {
                return -1;
            }

            // The year is checked as January 1 of that year, so a four-digit year that
            // Tool.CheckDateSeireki rejects gives -1.
            if (!Tool.CheckDateSeireki(CreateDate(year)))
            {
                return -1;
            }

            return year;
        }

        /// <summary>
        /// 年から仮日付を生成します。
        /// </summary>
        /// <param name="year">年。</param>
        /// <returns>仮日付。</returns>
        private static int CreateDate(int year)
        {
            // Packs the year into a yyyyMMdd integer for January 1, that is year * 10000 + 101.
            return year * 10000 + 1 * 100 + 1;
        }

        /// <summary>
        /// Holds the text rules used by ConvertToYear and its helpers. The Regex instances are
        /// built once when the class is initialized and are reused by every call.
        /// </summary>
        public static class AcquisitionDateDefine
        {
            /// <summary>
            /// 年が元年なら１年に置き換える。
            /// </summary>
            /// <param name="text"></param>
            /// <returns></returns>
            public static string ReplaceFirstYear(string text)
            {
                // This is a plain string replacement, so every occurrence of 元年 in the text is
                // replaced, not only the first.
                return text.Replace("元年", "1");
            }

            /// <summary>
            /// 西暦を検索するための正規表現。
            /// 文頭が１か２で始まり、後続３桁が数値。
            /// </summary>
            public static readonly Regex SeirekiRegex = new Regex(@"\A[1-2]\d{3}");

            /// <summary>
            /// 和暦を検索するための正規表現。
            /// 文頭は２文字が連続で、それ以降の文字が１～３桁あり、そのどこかに"元年"か"01"～"99"が存在することが期待できる。
            /// </summary>
            public static readonly Regex WarekiRegex = new Regex(@"\A[^ -~｡-ﾟ]{2}((元年)|([0][1-9])|([1-9]\d?))");

            /// <summary>
            /// 空白記号を検索するための正規表現。
            /// スペースやタブ記号全部にマッチする。
            /// </summary>
            public static readonly Regex SpaceRegex = new Regex(@"\s");

            /// <summary>
            /// 非数値を検索するための正規表現。
            /// 数値ではない1文字にマッチする。
            /// </summary>
            public static readonly Regex NotNumberRegex = new Regex(@"[^0-9]");
        }
        #endregion

        /// <summary>
        /// 下位の行情報リストを取得します。
        /// </summary>
        /// <param name="rowEnumerable">決算書のすべての行情報。</param>
        /// <param name="kmkDictionary">科目情報のディクショナリ。</param>
        /// <param name="hojoDictionary">補助情報のディクショナリ。</param>
        /// <returns>下位の行情報リスト。</returns>
        /// <remarks>下位の行情報リストは、下記の条件を満たすもの。
        /// 1. 表示定義タイプが<see cref="FsDisplayItemType.BalanceKmk">貸借科目</see>
        ///    または<see cref="FsDisplayItemType.ProfitLossKmk">損益科目</see>の行情報で、
        ///    科目ID、補助IDそれぞれの上位階層に同じ情報がないもの。
        /// 2. 表示定義タイプが<see cref="FsDisplayItemType.Calculation">行計算</see>の行情報で、
        ///    入力コードがF0601のもの。
        /// 3. 表示定義タイプが<see cref="FsDisplayItemType.CashCalculation">表計算</see>の行情報。
        /// </remarks>
        public static List<BEFinancialStatements> GetBottomRowList(
            IEnumerable<BEFinancialStatements> rowEnumerable,
            IReadOnlyDictionary<int, BEKmk> kmkDictionary,
            IReadOnlyDictionary<int, BEHojo> hojoDictionary)
        {
            // The ancestor set is built from all rows before any filtering. A row is therefore
            // excluded whenever some other account row in the statement sits below its account or
            // sub-account.
            var parentIdHashSet = GetParentIdHashSet(rowEnumerable, kmkDictionary, hojoDictionary);

            var list = new List<BEFinancialStatements>();
            // Rows are added in input order. A cash-calculation row, or a calculation row with
            // item code F0601, is taken without consulting the ancestor set.
            foreach(var row in rowEnumerable)
            {
                // 表計算
                if (row.DisplayItemType == FsDisplayItemType.CashCalculation)
                {
                    list.Add(row);
                }
                // 行計算（当期貸敵償却資産の減少部分（開発者向け））
                else if (row.DisplayItemType == FsDisplayItemType.Calculation &&
                    row.ItemCode == "F0601")
                {
                    list.Add(row);
                }

                // 貸借科目／損益科目
                if (FinancialStatementsTool.IsKmkItem(row.DisplayItemType) &&
                    !parentIdHashSet.Contains(PTuple.Create(row.KmkId, row.HojoId)))
                {
                    list.Add(row);
                    continue;
                }
            }
            return list;
        }

        /// <summary>
        /// 科目ID、補助IDそれぞれの上位階層であるID（科目ID、補助ID）が記録されたハッシュセットを取得します。
        /// </summary>
        /// <param name="rowEnumerable">決算書のすべての行情報。</param>
        /// <param name="kmkDictionary">科目情報のディクショナリ。</param>
        /// <param name="hojoDictionary">補助情報のディクショナリ。</param>
        /// <returns>ハッシュセット。</returns>
        private static HashSet<PTuple<int, int>> GetParentIdHashSet(
            IEnumerable<BEFinancialStatements> rowEnumerable,
            IReadOnlyDictionary<int, BEKmk> kmkDictionary,
            IReadOnlyDictionary<int, BEHojo> hojoDictionary)
        {
            var parentIdHashSet = new HashSet<PTuple<int, int>>();

            // 下位行から順に見ると、下位の行で使用していることで上位行を集計行として判定可能になるので、
            // 下位行から順に処理していく。
            var list = new List<BEFinancialStatements>(rowEnumerable);
            list.Reverse();
            list.ForEach(row =>
            {
                if (!FinancialStatementsTool.IsKmkItem(row.DisplayItemType))
                {
                    // 表示定義タイプが、貸借科目／損益科目以外は対象外
                    return;
                }

                if (parentIdHashSet.Contains(PTuple.Create(row.KmkId, row.HojoId)))
                {
                    // 既に上位行として処理済みの行は処理しない
                    return;
                }

                // Account-level rows add the ancestors of their KmkId. Sub-account rows add the
                // ancestors of their HojoId, which include the owning account.
                switch (row.KmkDataType)
                {
                    // 科目行 || 大科目行
                    case DataType.KmkLine:
                    case DataType.KmkGroupLine:
                        parentIdHashSet.UnionWith(GetParentIdList(row.KmkId, kmkDictionary));
                        break;

                    // 補助行 || 中補助行 
                    case DataType.HojoLine:
                    case DataType.CyuLine:
                    case DataType.ShoLine:
                        parentIdHashSet.UnionWith(GetParentIdList(row.HojoId, kmkDictionary, hojoDictionary));
                        break;

                    default:
                        // Any other data type on an account row aborts the whole calculation with
                        // TormetoException instead of being skipped.
                        throw new TormetoException("決算書に想定していない科目行タイプが設定されています。");
                }
            });

            return parentIdHashSet;
        }

        /// <summary>
        /// 科目IDの上位階層であるID（科目ID、、、）のリストを取得します。
        /// </summary>
        /// <param name="kmkId">科目ID。</param>
        /// <param name="kmkDictionary">科目情報のディクショナリ。</param>
        /// <returns>IDのリスト。</returns>
        private static List<PTuple<int, int>> GetParentIdList(int kmkId, IReadOnlyDictionary<int, BEKmk> kmkDictionary)
        {
            BEKmk kmk;
            // Recursion stops when the account is missing from the dictionary or has KmkGroupId 0,
            // the top of the chain.
            if (!kmkDictionary.TryGetValue(kmkId, out kmk) || kmk.KmkGroupId == 0)
            {
                return new List<PTuple<int, int>>();
            }

            // Each ancestor is paired with hojo part 0 because it is an account-level row. For
            // example, account 10 in group 5, with 5 in group 2 and 2 in group 0, gives
            // [(5,0),(2,0)].
            var idList = new List<PTuple<int, int>>() { PTuple.Create(kmk.KmkGroupId, 0) };
            idList.AddRange(GetParentIdList(kmk.KmkGroupId, kmkDictionary));

            return idList;
        }
       

        /// <summary>
        /// 補助IDの上位階層であるID（科目ID、補助ID、科目ID、、、）のリストを取得します。
        /// </summary>
        /// <param name="hojoId">補助ID。</param>
        /// <param name="kmkDictionary">科目情報のディクショナリ。</param>
        /// <param name="hojoDictionary">補助情報のディクショナリ。</param>
        /// <returns>IDのリスト。</returns>
        private static List<PTuple<int, int>> GetParentIdList(
            int hojoId,
            IReadOnlyDictionary<int, BEKmk> kmkDictionary,
            IReadOnlyDictionary<int, BEHojo> hojoDictionary)
        {
            BEHojo hojo;
            if (!hojoDictionary.TryGetValue(hojoId, out hojo))
            {
                return new List<PTuple<int, int>>();
            }

            // An unknown hojoId yields an empty list. Otherwise the parents are the owning account
            // as (KmkId,0), that account's group chain, and, for HojoType.Sho, the (KmkId, CyuId)
            // pair.
            var idList = new List<PTuple<int, int>>() { PTuple.Create(hojo.KmkId, 0) };
            idList.AddRange(GetParentIdList(hojo.KmkId, kmkDictionary));

            if(hojo.HojoType == HojoType.Sho)
            {
                // 小補助の場合は上位の中補助を追加
                idList.Add(PTuple.Create(hojo.KmkId, hojo.CyuId));
            }

            return idList;
        }
    }
}
