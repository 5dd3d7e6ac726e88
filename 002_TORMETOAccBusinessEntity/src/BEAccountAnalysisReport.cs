/*
 * Describes one row of the subject-analysis report, carrying the subject, middle and small subject
 * IDs and the amounts, plus the subject objects resolved from those IDs. The scalar fields carry
 * ToStringParameter while the resolved objects do not. Validate always succeeds and
 * GetInvalidMessage is always empty. The Join extension fills the resolved objects for a whole
 * list from subject and auxiliary subject lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目別分析表のデータ取得用 BE
    /// </summary>
    [Serializable]
    public class BEAccountAnalysisReport : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        /// <summary>科目種別</summary>
        [ToStringParameter]
        public DataType Type { get; set; }
        /// <summary>集計区分ロック</summary>
        [ToStringParameter]
        public bool Lock { get; set; }
        /// <summary>科目ID</summary>
        [ToStringParameter]
        public int KmkId { get; set; }
        /// <summary>中科目ID補助科目情報参照用</summary>
        [ToStringParameter]
        public int CyuId { get; set; }
        /// <summary>小科目ID補助科目情報参照用</summary>
        [ToStringParameter]
        public int ShoId { get; set; }
        /// <summary>出力レベル (IndentCount 列挙型値 変換)</summary>
        [ToStringParameter]
        public IndentCount OutLevel { get; set; }
        /// <summary>金額欄括弧 (MoneyColumnBracket 列挙型値 変換) </summary>
        [ToStringParameter]
        public MoneyColumnBracket MoneyColumnBracket { get; set; }
        /// <summary>借方累計金額</summary>
        [ToStringParameter]
        public decimal DrMoney { get; set; }
        /// <summary>貸方累計金額</summary>
        [ToStringParameter]
        public decimal CrMoney { get; set; }
        /// <summary>借方残高</summary>
        [ToStringParameter]
        public decimal DrBalance { get; set; }
        /// <summary>貸方残高</summary>
        [ToStringParameter]
        public decimal CrBalance { get; set; }

        /// <summary>科目情報</summary>
        public BEKmk Kmk { get; set; }
        /// <summary>中科目情報</summary>
        public BEHojoSimple Cyu { get; set; }
        /// <summary>小科目情報</summary>
        public BEHojoSimple Sho { get; set; }

        /// <summary>入力エラーメッセージ取得</summary>
        public string GetInvalidMessage()
        {
            // No field of this class is checked, so there is never a message.
            return string.Empty;
        }

        /// <summary>入力エラーチェック</summary>
        public bool Validate()
        {
            // Always true, matching the empty message above.
            return true;
        }

        /// <summary>ディープコピー</summary>
        public void CopyTo(BEAccountAnalysisReport obj)
        {
            // Delegates to BusinessEntityBase.CopyTo; this overload only narrows the parameter
            // type.
            base.CopyTo(obj);
        }

        /// <summary>ディープコピー</summary>
        public new BEAccountAnalysisReport Clone()
        {
            // new hides the base Clone to return the concrete type; the copy is made by the base
            // class.
            return (BEAccountAnalysisReport)base.Clone();
        }
    }

    /// <summary>
    /// 拡張関数クラス
    /// </summary>
    public static class BEAccountAnalysisReportExtension
    {
        /// <summary>
        /// 科目、補助科目情報を入力
        /// </summary>
        /// <param name="reportList"></param>
        /// <param name="kmkList"></param>
        /// <param name="hojoList"></param>
        public static void Join(this List<BEAccountAnalysisReport> reportList, IList<BEKmk> kmkList, IList<BEHojoSimple> hojoList)
        {
            // ToDictionary throws ArgumentException if two entries share an Id, and
            // ArgumentNullException if the list is null.
            Dictionary<int, BEKmk> kmk_D = kmkList.ToDictionary(k => k.Id);
            // Middle and small subjects are looked up in this one dictionary, so both come from
            // hojoList.
            Dictionary<int, BEHojoSimple> hojo_D = hojoList.ToDictionary(h => h.Id);
            BEKmk kmk = null;
            BEHojoSimple cyu = null;
            BEHojoSimple sho = null;

            reportList.ForEach(row =>
            {
                // An ID with no match gets BEKmk.Empty rather than null, so later code can read
                // Kmk without a null check.
                row.Kmk = kmk_D.TryGetValue(row.KmkId, out kmk) ? kmk : BEKmk.Empty;
                // Example: CyuId 5 with no hojo entry of Id 5 gives BEHojoSimple.Empty, while
                // ShoId is resolved separately against the same dictionary.
                row.Cyu = hojo_D.TryGetValue(row.CyuId, out cyu) ? cyu : BEHojoSimple.Empty;
                row.Sho = hojo_D.TryGetValue(row.ShoId, out sho) ? sho : BEHojoSimple.Empty;
            });
        }
    }
}
