/*
 * Holds one journal voucher header: its identifying and input metadata, reserve slots, and a block
 * of allocation settings with resolved entity references for them. The ID properties are plain
 * values. The entity-typed properties (InputAreaUser, Mgr, AllocationBasis, AllocationMgr,
 * AllocationBu, AllocationKmk, AllocationHojo, AllocationSho) are filled afterwards by the Join
 * extension methods, which look each ID up in caller-supplied lists. Every allocation property and
 * every entity reference carries XmlIgnore, so XmlSerializer output contains only the core header
 * fields. Validation always passes, and copying is delegated to BusinessEntityBase.
 */
using System;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳のインスタンスデータクラス：BEJournalBookHeader（ヘッダ）
    /// </summary>
    [Serializable]
    public class BEJournalBookHeader : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        #region Properties

        /// <summary>
        /// 仕訳番号（伝票番号）
        /// </summary>
        [ToStringParameter]
        public int JournalHeaderId { get; set; }

        /// <summary>
        /// 入力担当者ID
        /// </summary>
        [ToStringParameter]
        public int MgrId { get; set; }

        /// <summary>
        /// 起票日付
        /// </summary>
        [ToStringParameter]
        public IntDate Date { get; set; }

        /// <summary>
        /// 仕訳番号：画面、帳票等で使用する番号
        /// </summary>
        [ToStringParameter]
        public int Number { get; set; }

        /// <summary>
        /// 仕訳区分
        /// </summary>
        [ToStringParameter]
        public JournalClass JournalClass { get; set; }

        /// <summary>
        /// 伝票の状態
        /// </summary>
        [ToStringParameter]
        public JournalState State { get; set; }

        /// <summary>
        /// 入力日時
        /// </summary>
        [ToStringParameter]
        public DateTime InputDateTime { get; set; }

        /// <summary>
        /// 起票者のﾕｰｻﾞID
        /// </summary>
        [ToStringParameter]
        public int InputAreaUserId { get; set; }

        /// <summary>
        /// 入力者担当者ID
        /// </summary>
        [ToStringParameter]
        public int InputUserMgrId { get; set; }

        /// <summary>
        /// 入力者部門ID
        /// </summary>
        [ToStringParameter]
        public int InputUserBuGroupId { get; set; }

        /// <summary>
        /// 削除日時
        /// </summary>
        public DateTime DeleteDateTime { get; set; }

        /// <summary>
        /// 入力起源プログラム種別
        /// </summary>
        [ToStringParameter]
        public InputProgramClass InputProgramClass { get; set; }

        /// <summary>
        /// 入力モード
        /// </summary>
        [ToStringParameter]
        public JournalInputMode InputMode { get; set; }

        /// <summary>
        /// 入力機能名
        /// </summary>
        [ToStringParameter]
        public string InputModuleName { get; set; }

        /// <summary>
        /// リザーブⅠ
        /// </summary>
        [ToStringParameter]
        public int Reserve1 { get; set; }

        /// <summary>
        /// リザーブⅡ
        /// </summary>
        [ToStringParameter]
        public int Reserve2 { get; set; }

        /// <summary>
        /// リザーブⅢ
        /// </summary>
        [ToStringParameter]
        public int Reserve3 { get; set; }

        /// <summary>
        /// リザーブ金額Ⅰ
        /// </summary>
        [ToStringParameter]
        public decimal ReserveMoney1 { get; set; }

        /// <summary>
        /// リザーブ金額Ⅱ
        /// </summary>
        [ToStringParameter]
        public decimal ReserveMoney2 { get; set; }

        /// <summary>
        /// リザーブ金額Ⅲ
        /// </summary>
        [ToStringParameter]
        public decimal ReserveMoney3 { get; set; }

        /// <summary>
        /// リザーブⅠ
        /// </summary>
        [ToStringParameter]
        public string ReserveString1 { get; set; }

        /// <summary>
        /// リザーブⅡ
        /// </summary>
        [ToStringParameter]
        public string ReserveString2 { get; set; }

        /// <summary>
        /// リザーブⅢ
        /// </summary>
        [ToStringParameter]
        public string ReserveString3 { get; set; }

        /// <summary>
        /// 更新日時
        /// </summary>
        [ToStringParameter]
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 明細入力方式
        /// </summary>
        [ToStringParameter]
        public DetailInputStyle DetailInputStyle { get; set; }

        /// <summary>
        /// 伝票摘要
        /// </summary>
        [ToStringParameter]
        public string Remarks { get; set; }

        #endregion

        #region 配賦用

        /// <summary>
        /// 配賦確定状態
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public bool AllocationLock { get; set; }

        /// <summary>
        /// 配賦伝票ID
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public int JournalAllocationId { get; set; }

        /// <summary>
        /// 【配賦条件】消費税算出方式
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public TaxAccountMode AllocationTaxAccountMode { get; set; }

        /// <summary>
        /// 【配賦条件】配賦計算対象：計算方式
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public CalcType AllocationCalcType { get; set; }

        /// <summary>
        /// 【配賦条件】配賦計算対象：取引期間FROM
        /// （この期間の仕訳データが配賦計算対象となる）
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public IntDate AllocationCalcPeriodFrom { get; set; }

        /// <summary>
        /// 【配賦条件】配賦計算対象：取引期間TO
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public IntDate AllocationCalcPeriodTo { get; set; }

        /// <summary>
        /// 【配賦条件】配賦計算対象：配賦区分FROM
        /// （この区分の仕訳データが配賦計算対象となる）
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public JournalClass AllocationJournalClassCalcFrom { get; set; }

        /// <summary>
        /// 【配賦条件】配賦計算対象：配賦区分TO
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public JournalClass AllocationJournalClassCalcTo { get; set; }

        /// <summary>
        /// 【配賦条件】配賦計算対象：資金取引
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public bool AllocationFundTradeMode { get; set; }

        /// <summary>
        /// 【配賦条件】配賦計算結果の按分方式
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public AllocationSplitMode AllocationSplitMode { get; set; }

        /// <summary>
        /// 【配賦条件】配賦計算方式：一時勘定使用方式
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public AllocationTempKmkUseMode AllocationTempKmkUseMode { get; set; }

        /// <summary>
        /// 【配賦条件】基準額設定ID
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public int AllocationBasisId { get; set; }

        /// <summary>
        /// 【配賦条件】基準額：担当者ID
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public int AllocationMgrId { get; set; }

        /// <summary>
        /// 【配賦条件】基準額：部門ID
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public int AllocationBuId { get; set; }

        /// <summary>
        /// 【配賦条件】基準額：科目ID
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public int AllocationKmkId { get; set; }

        /// <summary>
        /// 【配賦条件】基準額：補助ID
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public int AllocationHojoId { get; set; }

        /// <summary>
        /// 【配賦条件】基準額：副補助ID
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public int AllocationShoId { get; set; }

        /// <summary>
        /// Both Join extensions set this from InputAreaUserId. A miss stores BEAreaUser.Empty,
        /// while a header that was never joined keeps null here.
        /// </summary>
        private BEAreaUser inputAreaUser_;
        /// <summary>
        /// 入力エリアユーザ情報
        /// </summary>
        [XmlIgnore]
        public BEAreaUser InputAreaUser
        {
            // Plain pass-through accessor: no lookup happens on get, so the value is whatever Join
            // or a caller last stored.
            get { return this.inputAreaUser_; }
            // Assigning here leaves InputAreaUserId unchanged, so the reference and the ID stay in
            // step only through Join.
            set { this.inputAreaUser_ = value; }
        }

        /// <summary>
        /// Neither Join extension assigns this field, and nothing here derives it from
        /// InputUserBuGroupId, so it holds only what is set through InputUserBu.
        /// </summary>
        private BEBu inputUserBu_;
        /// <summary>
        /// 入力者部門
        /// </summary>
        [XmlIgnore]
        public BEBu InputUserBu
        {
            get { return this.inputUserBu_; }
            // Setting InputUserBu does not update InputUserBuGroupId; the two are independent
            // properties.
            set { this.inputUserBu_ = value; }
        }

        /// <summary>
        /// Join resolves this from AllocationBasisId; a miss stores null, not an Empty instance.
        /// </summary>
        private BEAllocationBasis allocationBasis_;
        /// <summary>
        /// 配賦基準情報
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public BEAllocationBasis AllocationBasis
        {
            // Because the property carries XmlIgnore, XmlSerializer neither writes nor reads this
            // reference, so XML deserialization leaves it null until it is set again.
            get { return allocationBasis_; }
            set { allocationBasis_ = value; }
        }

        /// <summary>
        /// Join resolves this from AllocationMgrId against the manager list; a miss stores null.
        /// </summary>
        private BEMgr allocationMgr_;
        /// <summary>
        /// 配賦担当者情報
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public BEMgr AllocationMgr
        {
            // Join uses one manager dictionary for both Mgr and AllocationMgr, so the two
            // properties can refer to the same BEMgr instance.
            get { return allocationMgr_; }
            set { allocationMgr_ = value; }
        }

        /// <summary>
        /// Join resolves this from AllocationBuId. A miss stores BEBu.Empty: AllocationBuId 0 with
        /// no department of Id 0 in the list gives the Empty instance.
        /// </summary>
        private BEBu allocationBu_;
        /// <summary>
        /// 配賦部門情報
        /// </summary>
        [XmlIgnore]
        public BEBu AllocationBu
        {
            // Returns the stored reference as it is; after a Join, expect BEBu.Empty rather than
            // null for an unmatched ID.
            get { return allocationBu_; }
            set { allocationBu_ = value; }
        }

        /// <summary>
        /// Join resolves this from AllocationKmkId against the account list; a miss stores
        /// BEKmk.Empty.
        /// </summary>
        private BEKmk allocationKmk_;
        /// <summary>
        /// 配賦科目情報
        /// </summary>
        [XmlIgnore]
        public BEKmk AllocationKmk
        {
            get { return allocationKmk_; }
            set { allocationKmk_ = value; }
        }

        /// <summary>
        /// Join resolves this from AllocationHojoId; a miss stores BEHojoSimple.Empty.
        /// </summary>
        private BEHojoSimple allocationHojo_;
        /// <summary>
        /// 配賦補助情報
        /// </summary>
        [XmlIgnore]
        public BEHojoSimple AllocationHojo
        {
            get { return allocationHojo_; }
            set { allocationHojo_ = value; }
        }


        /// <summary>
        /// Join resolves this from AllocationShoId against the same auxiliary dictionary used for
        /// AllocationHojo, so both draw from one list of BEHojoSimple entries.
        /// </summary>
        private BEHojoSimple allocationSho_;
        /// <summary>
        /// 配賦副補助情報
        /// </summary>
        [XmlIgnore]
        public BEHojoSimple AllocationSho
        {
            // Get and set touch only the backing field. Assigning here does not change
            // AllocationShoId, so the ID and the reference can disagree until Join runs again.
            get { return allocationSho_; }
            set { allocationSho_ = value; }
        }

        #endregion

        /// <summary>
        /// 担当者情報
        /// </summary>
        [XmlIgnore]
        public BEMgr Mgr { get; set; }

        #region IBusinessEntityBase メンバー

        /// <summary>
        /// 仕訳ヘッダを無効にするための情報を取得する
        /// </summary>
        /// <returns>ヘッダの無効化情報(正しくは "" を返却)</returns>
        public string GetInvalidMessage()
        {
            // Always empty, in line with Validate below, which never reports a fault.
            return string.Empty;
        }

        /// <summary>
        /// 仕訳ヘッダの内容が正しいか判別する
        /// </summary>
        /// <returns>正しければ true、異常があれば false を返す</returns>
        public bool Validate()
        {
            // Always true: no field of the header is checked, so callers relying on Validate get
            // no range or null checks.
            return true;
        }

        #endregion

        #region ICloneable メンバー

        /// <summary>
        /// 自身の複製になるように、指定されたオブジェクトにデータをコピーする。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEJournalBookHeader obj)
        {
            // The cast selects the BusinessEntityBase overload. Without it, overload resolution
            // would pick this same method, which would call itself until the stack overflows.
            CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// 自身の複製を生成する。
        /// </summary>
        /// <returns>自身の複製</returns>
        public new BEJournalBookHeader Clone()
        {
            // The new modifier hides the base Clone so that callers get a typed copy. The cast
            // succeeds only if base.Clone returns an object whose runtime type is
            // BEJournalBookHeader; otherwise it throws InvalidCastException.
            return (BEJournalBookHeader)base.Clone();
        }

        #endregion        
    }
}
