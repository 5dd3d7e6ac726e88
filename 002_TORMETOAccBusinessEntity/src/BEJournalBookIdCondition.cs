using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伝票ID取得条件
    /// </summary>
    [Serializable]
    internal partial class BEJournalBookIdCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// この日以降の伝票を対象にする
        /// </summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>
        /// この日以前の伝票を対象にする
        /// </summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>
        /// この伝票区分以上の伝票を対象にする
        /// </summary>
        public JournalClass JournalClassFrom { get; set; }

        /// <summary>
        /// この伝票区分以下の伝票を対象にする
        /// </summary>
        public JournalClass JournalClassTo { get; set; }

        /// <summary>
        /// この日以降に入力された伝票を対象にする
        /// </summary>
        public IntDate InputDateFrom { get; set; }

        /// <summary>
        /// この日以前に入力された伝票を対象にする
        /// </summary>
        public IntDate InputDateTo { get; set; }

        /// <summary>
        /// この伝票番号以上の伝票を対象にする
        /// </summary>
        public int JournalNumberFrom { get; set; }

        /// <summary>
        /// この伝票番号以下の伝票を対象にする
        /// </summary>
        public int JournalNumberTo { get; set; }

        /// <summary>
        /// この入力担当者が入力した伝票を対象にする。0 の場合は無視する
        /// </summary>
        public int InputUser { get; set; }

        /// <summary>
        /// この機能さんが入力した伝票を対象にする。null の場合は無視する
        /// </summary>
        public string InputModule { get; set; }

        /// <summary>
        /// 抽出条件ラベル部：このクラスのインスタンス化時に初期化される。
        /// </summary>
        public LabelSetting LabelSetting { get; set; }

        /// <summary>
        /// 担当者部門条件
        /// </summary>
        public MgrBuCondition Mgrbu { get; set; }

        /// <summary>
        /// 該当科目IDを含む伝票を取得する。0:条件なし
        /// </summary>
        public int KmkId { get; set; }

        /// <summary>
        /// 該当科目グループIDリスト内の科目を含む伝票を取得する。該当科目グループなしの場合はnull
        /// </summary>
        public List<int> KmkGroupList { get; set; }

        /// <summary>
        /// 該当補助を含む伝票を取得する。0:条件なし
        /// </summary>
        public int HojoId { get; set; }

        /// <summary>
        /// 該当副補助を含む伝票を取得する。0:条件なし
        /// </summary>
        public int ShoId { get; set; }

        /// <summary>
        /// 該当部門IDリスト内の部門を含む伝票を取得する。
        /// </summary>
        public List<int> BuIdList { get; set; }

        /// <summary>
        /// 該当印の伝票IDを取得する。
        /// </summary>
        public StampMode Stamp { get; set; }

        /// <summary>
        /// 該当税区分IDを含む伝票を取得する。0:条件なし
        /// </summary>
        public int TaxClassId { get; set; }

        /// <summary>
        /// 該当の状態の伝票IDを取得する。
        /// </summary>
        public List<JournalState> JournalStateList { get; set; }

        /// <summary>
        ///　資金部内取引データ含むか
        /// </summary>
        public bool IsInTranType { get; set; }

        /// <summary>
        /// 該当の資金部内取引区分数を取得する。、
        /// </summary>
        public List<InTranType> InTranTypeList { get; set; }

        /// <summary>
        /// 部門管理方法
        /// </summary>
        public BuManageMode BuManageMode { get; set; }

        /// <summary>
        /// 科目使用可能残高ID
        /// </summary>
        public List<int> KmkUsableList { get; set; }

        /// <summary>
        /// 明細科目条件か
        /// </summary>
        public bool UsedDetails { get; set; }

        /// <summary>
        /// 摘要の未入力取得 True:未入力のデータ取得
        /// </summary>
        public bool IsRemEmpty { get; set; }

        /// <summary>
        /// 伝票金額検索
        /// </summary>
        public decimal MoneyFrom { get; set; }

        /// <summary>
        /// 伝票金額検索
        /// </summary>
        public decimal MoneyTo { get; set; }

        /// <summary>
        /// 借方(貸方) | 整理番号 を含む伝票を検索するか
        /// </summary>
        public bool IsInTax { get; set; }

        /// <summary>
        /// どのBE.IDを取得するための条件か
        /// 伝票の場合 BE.HeaderIdを返す
        /// 伝票明細の場合 BE.DrCrIdを返す
        /// </summary>
        public JournalBookFindIdType FindIdType { get; set; }

        /// <summary>
        /// ソートタイプ取得
        /// </summary>
        public SortOrderTypeFlags SortOrderType { get; set; }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string Rem { get; set; } = string.Empty;

        /// <summary>
        /// Creates the lists and label settings so callers can add to them without null checks.
        /// KmkGroupList and KmkUsableList are not created and stay null.
        /// </summary>
        public BEJournalBookIdCondition()
        {
            LabelSetting = new LabelSetting();
            BuIdList = new List<int>();
            JournalStateList = new List<JournalState>();
            InTranTypeList = new List<InTranType>();
        }

        #region IBusinessEntityBase メンバー

        /// <summary>
        /// Do not call this method.
        /// </summary>
        public string GetInvalidMessage()
        {
            // Callers must not call this on a search condition; it always throws
            // NotSupportedException.
            throw new NotSupportedException("Do not call this method.");
        }

        /// <summary>
        /// Do not call this method.
        /// </summary>
        public bool Validate()
        {
            // Always throws NotSupportedException, so this class cannot go through the usual
            // validation path.
            throw new NotSupportedException("Do not call this method.");
        }

        #endregion

        #region ICloneable メンバー

        /// <summary>
        /// 自身の複製になるように、指定されたオブジェクトにデータをコピーする。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEJournalBookIdCondition obj)
        {
            // The cast picks the base-class overload; without it this method would call itself and
            // recurse forever.
            CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// 自身の複製を生成する。
        /// </summary>
        /// <returns>自身の複製</returns>
        public new BEJournalBookIdCondition Clone()
        {
            // The cast holds because the base clone produces an object of the runtime type.
            return (BEJournalBookIdCondition)base.Clone();
        }

        #endregion
    }
}
