/*
 * Holds the search conditions used to collect general ledger ID lists: date, journal class and
 * number ranges; account, sub-account, department and manager filters; remark and label options;
 * budget and transfer flags; and counterpart account filters. The constructor supplies empty lists
 * for six of the list-typed filters. This lets callers add to them, and lets IsSpecifiedMatchKmk
 * read counts without null checks. Copying and cloning go through the base entity, with typed
 * wrappers for this class.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 総勘定元帳(IDリスト取得用) 条件BE
    /// </summary>
    [Serializable()]
    internal class BEGeneralLedgerIdListCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region プロパティ

        /// <summary>計算対象日付（自）</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>計算対象日付（至）</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>計算対象仕訳種別（自）</summary>
        public JournalClass JournalClassFrom { get; set; }

        /// <summary>計算対象仕訳種別（至）</summary>
        public JournalClass JournalClassTo { get; set; }

        /// <summary>計算対象番（自）</summary>
        public int JournalNumFrom { get; set; }

        /// <summary>計算対象番（至）</summary>
        public int JournalNumTo { get; set; }

        /// <summary>科目ID</summary>
        public List<int> KmkIdList { get; set; }

        /// <summary>補助ID</summary>
        public int HojoId { get; set; }

        /// <summary>補助ショートID</summary>
        public int ShoId { get; set; }

        /// <summary>部門IDリスト</summary>
        public List<int> BuIdList { get; set; }

        /// <summary>責任者ID</summary>
        public int MgrId { get; set; }

        /// <summary>摘要空白行出力区分</summary>
        public bool IsRemEmpty { get; set; }

        /// <summary>摘要区分</summary>
        public RemType RemType { get; set; }

        /// <summary>摘要１</summary>
        public string Rem1 { get; set; }

        /// <summary>摘要２</summary>
        public string Rem2 { get; set; }

        /// <summary>ラベル集計</summary>
        public LabelSetting LabelSetting { get; set; }

        /// <summary>前期分</summary>
        public bool PreviousArea { get; set; }

        /// <summary>振込明細書ID</summary>
        public int BankTransferId { get; set; }

        /// <summary>補助コードリスト</summary>
        public List<string> HojoCodeList { get; set; }

        /// <summary>補助IDリスト</summary>
        public List<int> HojoUnionIdList { get; set; }

        /// <summary>科目IDをキー、科目コードを値として持つディクショナリ</summary>
        public Dictionary<string, string> KmkCodeDict { get; set; }

        /// <summary>削除行出力区分</summary>
        public bool IsDelLine { get; set; }

        /// <summary>消費税合算出力区分</summary>
        public bool IsInTax { get; set; }

        /// <summary>消費税分離区分</summary>
        public bool IsSeparatedSundry { get; set; }

        /// <summary>予算対象区分</summary>
        public bool IsBudget { get; set; }

        /// <summary>予算計上区分</summary>
        public YearMonthType BudgetCalc { get; set; }

        /// <summary>入金・出金取引区分</summary>
        public bool IsInTranType { get; set; }

        /// <summary>出金取引区分リスト</summary>
        public List<InTranType> InTranTypeList { get; set; }

        /// <summary>補助残高計算方法</summary>
        public CFCalcType CFCalcType { get; set; }

        /// <summary>補助内訳使用区分</summary>
        public bool UsedDetails { get; set; }

        /// <summary>相手科目ID</summary>
        public List<int> MatchKmkIdList { get; set; }

        /// <summary>相手補助ID</summary>
        public int MatchHojoId { get; set; }

        /// <summary>相手補助ショートID</summary>
        public int MatchShoId { get; set; }

        /// <summary>相手科目が指定されているか</summary>
        public bool IsSpecifiedMatchKmk
        {
            get
            {
                // True as soon as any one counterpart filter is set: a non-empty ID list, or a
                // non-zero sub-account or short ID. Example: an empty list with MatchHojoId 0 and
                // MatchShoId 4 gives true. Zero therefore means unset for the two IDs. A list
                // replaced by null makes this getter throw.
                return (MatchKmkIdList.Count != 0) || (MatchHojoId != 0) || (MatchShoId != 0);
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Six list properties get empty lists here. KmkCodeDict and the string and scalar
        /// properties keep their defaults until assigned.
        /// </summary>
        public BEGeneralLedgerIdListCondition()
        {
            KmkIdList = new List<int>();
            BuIdList = new List<int>();
            HojoUnionIdList = new List<int>();
            HojoCodeList = new List<string>();
            InTranTypeList = new List<InTranType>();
            MatchKmkIdList = new List<int>();
        }

        #endregion

        #region コピー、クローン生成

        /// <summary>
        /// Objectに値をコピーする
        /// </summary>
        /// <param name="obj">BEGeneralLedgerIdListCondition型のオブジェクト</param>
        public void CopyTo(BEGeneralLedgerIdListCondition obj)
        {
            // Adds nothing beyond the base copy; the typed signature only narrows what the base
            // CopyTo accepts.
            base.CopyTo(obj);
        }

        /// <summary>
        /// インスタンスの複製を生成する
        /// </summary>
        /// <returns>インスタンスの複製</returns>
        public new BEGeneralLedgerIdListCondition Clone()
        {
            // Hides the base Clone with a typed version. The cast succeeds only if the base copy
            // has this runtime type.
            return (BEGeneralLedgerIdListCondition)base.Clone();
        }

        #endregion
    }
}
