/*
 * Holds one journal line as a serializable business entity: plain properties over fields that
 * start at zero or at their enum's zero value, one read-only date derived from DateClass, and a
 * static validator per checked field. Each ValidateXxx method puts EntityValidator checks inside
 * an anonymous delegate and hands it, with throwOnError, to BusinessEntityBase.ValidateItemHelper,
 * naming the field through the matching caption constant. Validate and ValidateForAs run those
 * validators on the instance's current values with throwOnError true, collect each
 * TormetoBEException message and store the text in m_InvalidMessage. GetInvalidMessage only
 * reports on the most recent of those two calls. Copying and cloning go to the base class, and the
 * display text is the fixed master name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳データクラス
    /// </summary>
    [Serializable]
    public class BEJournalData : BusinessEntityBase, IKmkMasterLock, IBuMasterLock, IJournalData, IJournalKmkAndHojo, IJournalBu, IJournalDataUniqueKey, IMasterEntity
    {
        #region クラス定数

        /// <summary> 物理テーブル名称 </summary>
        public const string PhysicalTableName = "JournalData";
        /// <summary> マスタ名称 </summary>
        public const string MasterName = "仕訳データ";
        /// <summary> 仕訳IDキャプション </summary>
        public const string IdCaption = "仕訳ID";
        /// <summary> ヘッダーIDキャプション </summary>
        public const string HeaderIdCaption = "ヘッダーID";
        /// <summary> 会計ID（BEMgr(会計区分)のId）キャプション </summary>
        public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);
        /// <summary> 伝票番号キャプション </summary>
        public const string NumberCaption = "伝票番号";
        /// <summary> 貸借区分キャプション </summary>
        public const string DrCrModeCaption = "貸借区分";
        /// <summary> 日付・仕訳区分（yyyyMMdd＋1：売上区分＋2：回収条件分類＋2：回収条件）キャプション </summary>
        public const string DateClassCaption = "日付・仕訳区分";
        /// <summary> 状態区分キャプション </summary>
        public const string StateCaption = "状態区分";
        /// <summary> 行番号キャプション </summary>
        public const string LineNumberCaption = "行番号";
        /// <summary> 税計算モードキャプション </summary>
        public const string TaxCalcModeCaption = "税計算モード";
        /// <summary> 事業ID（BEBumon(｢事業｣)のId）キャプション </summary>
        public static readonly string BuIdCaption = string.Format("{0}ID", TermTool.事業);
        /// <summary> 主科目ID（BEKamoku(科目)のId）キャプション </summary>
        public const string KmkIdCaption = "主科目ID";
        /// <summary> 補助・中科目ID（BEHojo(補助)のId）キャプション </summary>
        public const string HojoIdCaption = "補助・中科目ID";
        /// <summary> 小科目ID（BEShoKmk(小科目情報)のId)キャプション </summary>
        public const string ShoIdCaption = "小科目ID";
        /// <summary> 税区分ID（BEZeiKub(税区分)のId）キャプション </summary>
        public const string TaxClassIdCaption = "税区分ID";
        /// <summary> 消費税科目ID（BEKamoku(科目)のId）キャプション </summary>
        public const string TaxKmkIdCaption = "税区分対応消費税科目ID";
        /// <summary> 金額（税抜額）キャプション </summary>
        public const string MoneyCaption = "税抜金額";
        /// <summary> 消費税額キャプション </summary>
        public const string TaxMoneyCaption = "消費税額";
        /// <summary> 自動計算消費税額キャプション </summary>
        public const string TaxOrgMoneyCaption = "自動計算消費税額";
        /// <summary> 未消込金額キャプション </summary>
        public const string NonVanishMoneyCaption = "未消込金額";
        /// <summary> 相手行番号キャプション </summary>
        public const string MatchLineNumberCaption = "相手行番号";
        /// <summary> 相手事業ID（BEBumon(｢事業｣)のId）キャプション </summary>
        public static readonly string MatchBuIdCaption = string.Format("相手{0}ID", TermTool.事業);
        /// <summary> 相手主科目ID（BEKamoku(科目)のId）キャプション </summary>
        public const string MatchKmkIdCaption = "相手主科目ID";
        /// <summary> 相手補助・中科目ID（BEHojo(補助)のId）キャプション </summary>
        public const string MatchHojoIdCaption = "相手補助・中科目ID";
        /// <summary> 相手小科目ID（BEShoKmk(小科目情報)のId)キャプション </summary>
        public const string MatchShoIdCaption = "相手小科目ID";
        /// <summary> 相手税区分ID（BEZeiKub(税区分)のId）キャプション </summary>
        public const string MatchTaxClassIdCaption = "相手税区分ID";
        /// <summary> 相手消費税科目ID（BEKamoku(科目)のId）キャプション </summary>
        public const string MatchTaxKmkIdCaption = "相手税区分対応消費税科目ID";
        /// <summary> 相手消費税額キャプション </summary>
        public const string MatchTaxMoneyCaption = "相手消費税額";
        /// <summary> 相手自動計算消費税額キャプション </summary>
        public const string MatchTaxOrgMoneyCaption = "相手自動計算消費税額";
        /// <summary> スタンプキャプション </summary>
        public const string StampCaption = "スタンプ";
        /// <summary> 銀行振込転送区分キャプション </summary>
        public const string BankTransferStateCaption = "銀行振込転送区分";
        /// <summary> 仕訳行区分キャプション </summary>
        public const string LineTypeCaption = "仕訳行区分";
        /// <summary> 予備1キャプション </summary>
        public const string Reserve1Caption = "予備1";
        /// <summary> 予備2キャプション </summary>
        public const string Reserve2Caption = "予備2";
        /// <summary> 予備3キャプション </summary>
        public const string Reserve3Caption = "予備3";
        /// <summary> 更新日付時間キャプション </summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>貸借金額一致番号キャプション </summary>
        public const string DrCrMatchNumberCaption = "貸借金額一致番号";

        #endregion クラス定数

        /// <summary>
        /// 仕訳ID
        /// </summary>
        private int m_Id = 0;

        #region IdとMgrId

        /// <summary>
        /// ［ｐｋ］仕訳テーブルの主キー(連番)
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            // The setter has no guard, so any int is stored as given. The range rule applies only
            // when ValidateId runs, and it compares the value against 0 with CheckGreater. The
            // field starts at 0 until it is assigned.
            set { m_Id = value; }
            get { return m_Id; }
        }

        /// <summary>
        /// 仕訳ヘッダのId
        /// </summary>
        private int m_HeaderId = 0;

        /// <summary>
        /// 仕訳ヘッダのId
        /// </summary>
        [ToStringParameter]
        public int HeaderId
        {
            // Any value is accepted here. ValidateHeaderId compares against 1, not 0, so its bound
            // is not the same as the one ValidateId uses.
            set { m_HeaderId = value; }
            get { return m_HeaderId; }
        }
        /// <summary>
        /// 会計ID
        /// </summary>
        private int m_MgrId = 0;
        /// <summary>
        /// 会計ID
        /// </summary>
        [ToStringParameter]
        public int MgrId
        {
            // The value is stored unchecked. ValidateMgrId compares it against 1 and labels errors
            // with MgrIdCaption, which is built at runtime from TermTool.
            set { m_MgrId = value; }
            get { return m_MgrId; }
        }

        #endregion IdとMgrId

        /// <summary>
        /// 伝票番号
        /// </summary>
        private int m_Number = 0;
        /// <summary>
        /// 伝票番号
        /// </summary>
        public int Number
        {
            // Validate checks this through ValidateNumber, with bounds 0 and 99999. ValidateForAs
            // checks the same value with BEJournalHeader.ValidateNumber instead, so the two paths
            // can apply different rules.
            set { m_Number = value; }
            get { return m_Number; }
        }

        /// <summary>
        /// 貸借区分（BEDrCrMode(貸借区分)のId）
        /// </summary>
        private DrCrMode m_DrCrMode = DrCrMode.None;
        /// <summary>
        /// 貸借区分（BEDrCrMode(貸借区分)のId）
        /// </summary>
        public DrCrMode DrCrMode
        {
            // The field starts at DrCrMode.None, and ValidateDrCrMode rejects None on its own
            // check. An instance whose DrCrMode was never set therefore always adds a message in
            // Validate.
            set { m_DrCrMode = value; }
            get { return m_DrCrMode; }
        }

        /// <summary>
        /// 日付・仕訳区分（yyyyMMdd＋1：売上区分＋2：回収条件分類＋2：回収条件）
        /// </summary>
        private int m_DateClass = 0;
        /// <summary>
        /// 日付・仕訳区分（yyyyMMdd＋1：売上区分＋2：回収条件分類＋2：回収条件）
        /// </summary>
        public int DateClass
        {
            // DateClass is the only source of Date, because Date has no setter and is recomputed
            // from this field on every read. Changing DateClass changes Date at once.
            set { m_DateClass = value; }
            get { return m_DateClass; }
        }

        /// <summary>
        /// 日付（日付・仕訳区分の日付部分）
        /// </summary>
        public IntDate Date
        {
            // Integer division drops the last two decimal digits before the cast to IntDate. For
            // example, 1234567890 becomes 12345678, and 0 becomes 0. C# int division truncates
            // toward zero, so -1234 becomes -12. Nothing is cached.
            get { return (IntDate)(m_DateClass / 100); }
        }

        /// <summary>
        /// 状態区分
        /// </summary>
        private JournalState m_State;
        /// <summary>
        /// 状態区分
        /// </summary>
        [ToStringParameter]
        public JournalState State
        {
            // There is no initializer, so State starts at JournalState's zero value. ValidateState
            // only checks it with CheckEnum and applies no further rule.
            set { m_State = value; }
            get { return m_State; }
        }

        /// <summary>
        /// 行番号
        /// </summary>
        private int m_LineNumber = 0;
        /// <summary>
        /// 行番号
        /// </summary>
        public int LineNumber
        {
            // ValidateLineNumber compares this against 1. The counterpart MatchLineNumber is
            // compared against 0.
            set { m_LineNumber = value; }
            get { return m_LineNumber; }
        }

        /// <summary>
        /// 税計算モード
        /// </summary>
        private TaxCalcMode m_TaxCalcMode;
        /// <summary>
        /// 税計算モード
        /// </summary>
        public TaxCalcMode TaxCalcMode
        {
            // The field starts at TaxCalcMode's zero value and is checked only by CheckEnum in
            // ValidateTaxCalcMode.
            set { m_TaxCalcMode = value; }
            get { return m_TaxCalcMode; }
        }

        /// <summary>
        /// 事業
        /// </summary>
        private int m_BuId = 0;
        /// <summary>
        /// 事業
        /// </summary>
        [ToStringParameter]
        public int BuId
        {
            // ValidateBuId compares this against 0. Its tag parameter defaults to null, so callers
            // may pass only the value and throwOnError.
            set { m_BuId = value; }
            get { return m_BuId; }
        }

        /// <summary>
        /// 科目
        /// </summary>
        private int m_KmkId = 0;
        /// <summary>
        /// 科目
        /// </summary>
        [ToStringParameter]
        public int KmkId
        {
            // ValidateKmkId compares this against 0. Like ValidateBuId, it has an optional tag.
            set { m_KmkId = value; }
            get { return m_KmkId; }
        }
        /// <summary>
        /// 補助
        /// </summary>
        private int m_HojoId = 0;
        /// <summary>
        /// 補助
        /// </summary>
        [ToStringParameter]
        public int HojoId
        {
            // ValidateHojoId compares this against 0, with an optional tag.
            set { m_HojoId = value; }
            get { return m_HojoId; }
        }

        /// <summary>
        /// 小科目情報
        /// </summary>
        private int m_ShoId = 0;
        /// <summary>
        /// 小科目情報
        /// </summary>
        [ToStringParameter]
        public int ShoId
        {
            // ValidateShoId compares this against 0, with an optional tag.
            set { m_ShoId = value; }
            get { return m_ShoId; }
        }

        /// <summary>
        /// 税区分
        /// </summary>
        private int m_TaxClassId = 0;
        /// <summary>
        /// 税区分
        /// </summary>
        [ToStringParameter]
        public int TaxClassId
        {
            // ValidateTaxClassId compares this against 0. Its tag is not optional, so callers must
            // pass all three arguments.
            set { m_TaxClassId = value; }
            get { return m_TaxClassId; }
        }
        /// <summary>
        /// 消費税科目ID
        /// </summary>
        private int m_TaxKmkId = 0;
        /// <summary>
        /// 消費税科目ID
        /// </summary>
        [ToStringParameter]
        public int TaxKmkId
        {
            // This is one of the fields that both Validate and ValidateForAs check, each through
            // ValidateTaxKmkId with bound 0.
            set { m_TaxKmkId = value; }
            get { return m_TaxKmkId; }
        }

        /// <summary>
        /// 取引の税抜金額
        /// </summary>
        private decimal m_Money = 0;
        /// <summary>
        /// 取引の税抜金額
        /// </summary>
        public decimal Money
        {
            // The setter does no rounding or range check. ValidateMoney later bounds the value
            // between -99999999999M and 999999999999M, which are 11 and 12 nines.
            set { m_Money = value; }
            get { return m_Money; }
        }

        /// <summary>
        /// 消費税額（簡易課税時の場合は仮受金額）
        /// </summary>
        private decimal m_TaxMoney = 0;
        /// <summary>
        /// 消費税額（簡易課税時の場合は仮受金額）
        /// </summary>
        public decimal TaxMoney
        {
            // The bounds in ValidateTaxMoney are one digit narrower than Money's: -9999999999M and
            // 99999999999M.
            set { m_TaxMoney = value; }
            get { return m_TaxMoney; }
        }

        /// <summary>
        /// 消費税額（簡易課税によって補正ができる分）
        /// </summary>
        private decimal m_TaxOrgMoney = 0;
        /// <summary>
        /// 消費税額（簡易課税によって補正ができる分）
        /// </summary>
        public decimal TaxOrgMoney
        {
            // ValidateTaxOrgMoney uses the same bounds as TaxMoney, -9999999999M and 99999999999M.
            set { m_TaxOrgMoney = value; }
            get { return m_TaxOrgMoney; }
        }

        /// <summary>
        /// 未消込金額
        /// </summary>
        private decimal m_NonVanishMoney = 0;
        /// <summary>
        /// 未消込金額
        /// </summary>
        public decimal NonVanishMoney
        {
            // No ValidateXxx method exists for this amount, and neither Validate nor ValidateForAs
            // checks it, so any decimal passes.
            set { m_NonVanishMoney = value; }
            get { return m_NonVanishMoney; }
        }

        /// <summary>
        /// 相手行番号
        /// </summary>
        private int m_MatchLineNumber = 0;
        /// <summary>
        /// 相手行番号
        /// </summary>
        public int MatchLineNumber
        {
            // The counterpart line number is compared against 0 by ValidateMatchLineNumber, while
            // LineNumber itself is compared against 1.
            set { m_MatchLineNumber = value; }
            get { return m_MatchLineNumber; }
        }

        /// <summary>
        /// 相手事業
        /// </summary>
        private int m_MatchBuId = 0;
        /// <summary>
        /// 相手事業
        /// </summary>
        [ToStringParameter]
        public int MatchBuId
        {
            // Each Match field mirrors a main-line field and is checked by its own validator. For
            // the ID fields the bound is 0, and this one is labelled with MatchBuIdCaption.
            set { m_MatchBuId = value; }
            get { return m_MatchBuId; }
        }

        /// <summary>
        /// 相手科目
        /// </summary>
        private int m_MatchKmkId = 0;

        /// <summary>
        /// 相手科目
        /// </summary>
        [ToStringParameter]
        public int MatchKmkId
        {
            // ValidateMatchKmkId compares this against 0.
            set { m_MatchKmkId = value; }
            get { return m_MatchKmkId; }
        }

        /// <summary>
        /// 相手補助
        /// </summary>
        private int m_MatchHojoId = 0;

        /// <summary>
        /// 相手補助
        /// </summary>
        [ToStringParameter]
        public int MatchHojoId
        {
            // ValidateMatchHojoId compares this against 0.
            set { m_MatchHojoId = value; }
            get { return m_MatchHojoId; }
        }

        /// <summary>
        /// 相手小科目情報
        /// </summary>
        private int m_MatchShoId = 0;
        /// <summary>
        /// 相手小科目情報
        /// </summary>
        [ToStringParameter]
        public int MatchShoId
        {
            // ValidateMatchShoId compares this against 0.
            set { m_MatchShoId = value; }
            get { return m_MatchShoId; }
        }

        /// <summary>
        /// 相手税区分
        /// </summary>
        private int m_MatchTaxClassId = 0;
        /// <summary>
        /// 相手税区分
        /// </summary>
        [ToStringParameter]
        public int MatchTaxClassId
        {
            // ValidateMatchTaxClassId compares this against 0.
            set { m_MatchTaxClassId = value; }
            get { return m_MatchTaxClassId; }
        }

        /// <summary>
        /// 相手消費税科目ID
        /// </summary>
        private int m_MatchTaxKmkId = 0;
        /// <summary>
        /// 相手消費税科目ID
        /// </summary>
        [ToStringParameter]
        public int MatchTaxKmkId
        {
            // ValidateMatchTaxKmkId compares this against 0.
            set { m_MatchTaxKmkId = value; }
            get { return m_MatchTaxKmkId; }
        }

        /// <summary>
        /// 相手消費税額（簡易課税時の場合は仮受金額）
        /// </summary>
        private decimal m_MatchTaxMoney = 0;

        /// <summary>
        /// 相手消費税額（簡易課税時の場合は仮受金額）
        /// </summary>
        public decimal MatchTaxMoney
        {
            // ValidateMatchTaxMoney uses the same bounds as TaxMoney, -9999999999M and
            // 99999999999M.
            set { m_MatchTaxMoney = value; }
            get { return m_MatchTaxMoney; }
        }

        /// <summary>
        /// 相手消費税額（簡易課税によって補正ができる分）
        /// </summary>
        private decimal m_MatchTaxOrgMoney = 0;
        /// <summary>
        /// 相手消費税額（簡易課税によって補正ができる分）
        /// </summary>
        public decimal MatchTaxOrgMoney
        {
            // ValidateMatchTaxOrgMoney uses the same bounds as TaxOrgMoney.
            set { m_MatchTaxOrgMoney = value; }
            get { return m_MatchTaxOrgMoney; }
        }

        /// <summary>
        /// スタンプ
        /// </summary>
        private StampMode m_Stamp;
        /// <summary>
        /// スタンプ
        /// </summary>
        public StampMode Stamp
        {
            // The field starts at StampMode's zero value and is checked only with CheckEnum.
            set { m_Stamp = value; }
            get { return m_Stamp; }
        }

        /// <summary>
        /// 銀行振込転送区分
        /// </summary>
        private BankTransferState m_BankTransferState;
        /// <summary>
        /// 銀行振込転送区分
        /// </summary>
        [ToStringParameter]
        public BankTransferState BankTransferState
        {
            // Here the getter comes before the setter, unlike the other properties. The order has
            // no effect on behaviour, and CheckEnum is the only validation.
            get { return m_BankTransferState; }
            set { m_BankTransferState = value; }
        }

        /// <summary>
        /// 仕訳行区分
        /// </summary>
        private LineType m_LineType;
        /// <summary>
        /// 仕訳行区分
        /// </summary>
        [ToStringParameter]
        public LineType LineType
        {
            // The field starts at LineType's zero value and is checked with CheckEnum in
            // ValidateLineType.
            set { m_LineType = value; }
            get { return m_LineType; }
        }

        /// <summary>
        /// 予備1
        /// </summary>
        private int m_Reserve1 = 0;
        /// <summary>
        /// 予備1
        /// </summary>
        public int Reserve1
        {
            // No validator exists for the Reserve fields, and Validate does not check them, so any
            // int is kept.
            set { m_Reserve1 = value; }
            get { return m_Reserve1; }
        }

        /// <summary>
        /// 予備2
        /// </summary>
        private int m_Reserve2 = 0;
        /// <summary>
        /// 予備2
        /// </summary>
        public int Reserve2
        {
            // Like Reserve1, this value is stored and never checked.
            set { m_Reserve2 = value; }
            get { return m_Reserve2; }
        }

        /// <summary>
        /// 予備3
        /// </summary>
        private int m_Reserve3 = 0;
        /// <summary>
        /// 予備3
        /// </summary>
        public int Reserve3
        {
            // Like Reserve1, this value is stored and never checked.
            set { m_Reserve3 = value; }
            get { return m_Reserve3; }
        }

        /// <summary>
        /// 記録日時
        /// </summary>
        private DateTime m_UpdateTime;
        /// <summary>
        /// 記録日時
        /// </summary>
        public DateTime UpdateTime
        {
            // Without an initializer this holds default(DateTime), which is DateTime.MinValue,
            // until assigned. Validate does not check it.
            set { m_UpdateTime = value; }
            get { return m_UpdateTime; }
        }

        /// <summary>貸借金額一致番号</summary>
        private int m_DrCrMatchNumber = 0;
        /// <summary>貸借金額一致番号</summary>
        public int DrCrMatchNumber
        {
            // Both Validate and ValidateForAs check this through ValidateDrCrMatchNumber with
            // bound 0.
            set { m_DrCrMatchNumber = value; } 
            get { return m_DrCrMatchNumber; } 
        }

        #region IJournalKmkAndHojo

        /// <summary>
        /// 主科目ロックの利用区分プロパティ
        /// </summary>
        public MasterLockType KmkLockType
        {
            // This is an auto-property, so its backing field is compiler-generated and starts at
            // MasterLockType's zero value. No validator covers it.
            get;
            set;
        }

        /// <summary>
        /// 事業ロックの利用区分プロパティ
        /// </summary>
        public MasterLockType BuLockType
        {
            // This is an auto-property like KmkLockType, starting at MasterLockType's zero value,
            // and it is not checked by Validate.
            get;
            set;
        }

        #endregion

        #region 入力チェック
        #region ValidateXXXメソッド

        /// <summary>
        /// [ｐｋ] ［ｎｏｔ ｎｕｌｌ］ ［１から］
        /// </summary>
        /// <param name="id">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The validators are static, so a candidate value can be checked before it is assigned
            // to an instance. The returned bool is whatever ValidateItemHelper gives back after
            // running the delegate with throwOnError.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    EntityValidator.CheckGreater<int>(id, 0, IdCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="headerId">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateHeaderId(int headerId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The bound is 1 here, where ValidateId uses 0.
                    EntityValidator.CheckGreater<int>(headerId, 1, HeaderIdCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="mgrId">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // MgrIdCaption is static readonly, not const, because string.Format with
                    // TermTool.会計区分 runs at type initialisation, which a const cannot do. The
                    // error label therefore follows that term.
                    EntityValidator.CheckGreater<int>(mgrId, 1, MgrIdCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="number">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateNumber(int number, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The checks run in order. If the lower bound throws, the exception leaves the
                    // delegate and the upper-bound check on 99999 does not run, so one call
                    // reports at most one of the two.
                    EntityValidator.CheckGreater<int>(number, 0, NumberCaption, tag);
                    EntityValidator.CheckLessThan<int>(number, 99999, NumberCaption, tag);
                });
        }

        /// <summary>
        /// 列挙型
        /// </summary>
        /// <param name="drCrMode">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // CheckEnum runs first. DrCrMode.None is then refused separately, even if
                    // CheckEnum accepts it as a declared member.
                    EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);
                    if (drCrMode == DrCrMode.None)
                    {
                        // Thrown directly as TormetoBEEnumException inside the helper delegate.
                        // Validate still catches it, which relies on that type deriving from
                        // TormetoBEException.
                        throw new TormetoBEEnumException(DrCrModeCaption, string.Format("{0}にDrCrMode.None(指定なし)を設定することはできません。", DrCrModeCaption), tag);
                    }
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="dateClass">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateDateClass(int dateClass, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // A positive int has exactly ten decimal digits only from 1000000000 to
                    // int.MaxValue, 2147483647, so these two checks confine DateClass to that
                    // span. For example, 123456789 has nine characters and fails the length check.
                    // The meaning of the false argument lies inside EntityValidator.
                    EntityValidator.CheckGreater<int>(dateClass, 0, DateClassCaption, tag);
                    EntityValidator.CheckEqualLength(dateClass.ToString(), 10, false, DateClassCaption, tag);
                });
        }

        /// <summary>
        /// 列挙型
        /// </summary>
        /// <param name="state">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateState(JournalState state, bool throwOnError, object tag = null)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The tag defaults to null here. Validate passes the boxed State value
                    // instead.
                    EntityValidator.CheckEnum(state, typeof(JournalState), StateCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="lineNumber">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateLineNumber(int lineNumber, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The line number is compared against 1, the same bound HeaderId and MgrId
                    // use.
                    EntityValidator.CheckGreater<int>(lineNumber, 1, LineNumberCaption, tag);
                });
        }

        /// <summary>
        /// 列挙型
        /// </summary>
        /// <param name="taxCalcMode">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateTaxCalcMode(TaxCalcMode taxCalcMode, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // Only membership in TaxCalcMode is checked. There is no range or None rule.
                    EntityValidator.CheckEnum(taxCalcMode, typeof(TaxCalcMode), TaxCalcModeCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="buId">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateBuId(int buId, bool throwOnError, object tag = null)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // BuIdCaption is built at runtime from TermTool.事業, so the label in the
                    // message follows that term.
                    EntityValidator.CheckGreater<int>(buId, 0, BuIdCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="kmkId">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag = null)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The bound is 0, and the label is the const KmkIdCaption.
                    EntityValidator.CheckGreater<int>(kmkId, 0, KmkIdCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="hojoId">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag = null)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The bound is 0, and the label is HojoIdCaption.
                    EntityValidator.CheckGreater<int>(hojoId, 0, HojoIdCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="shoId">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateShoId(int shoId, bool throwOnError, object tag = null)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The bound is 0, and the label is ShoIdCaption.
                    EntityValidator.CheckGreater<int>(shoId, 0, ShoIdCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="taxClassId">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateTaxClassId(int taxClassId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The bound is 0, and the label is TaxClassIdCaption.
                    EntityValidator.CheckGreater<int>(taxClassId, 0, TaxClassIdCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="taxKmkId">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateTaxKmkId(int taxKmkId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The bound is 0. Both Validate and ValidateForAs reach this method.
                    EntityValidator.CheckGreater<int>(taxKmkId, 0, TaxKmkIdCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="money">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateMoney(decimal money, bool throwOnError, object tag = null)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // Three checks run in order on the amount: the lower bound, the upper bound,
                    // then CheckZeroEnd with 0. The first one that throws stops the rest.
                    EntityValidator.CheckGreater<decimal>(money, -99999999999M, MoneyCaption, tag);
                    EntityValidator.CheckLessThan<decimal>(money, 999999999999M, MoneyCaption, tag);
                    EntityValidator.CheckZeroEnd(money, 0, MoneyCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="taxMoney">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateTaxMoney(decimal taxMoney, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // These bounds are a tenth of Money's: -9999999999M and 99999999999M.
                    // CheckZeroEnd follows them.
                    EntityValidator.CheckGreater<decimal>(taxMoney, -9999999999M, TaxMoneyCaption, tag);
                    EntityValidator.CheckLessThan<decimal>(taxMoney, 99999999999M, TaxMoneyCaption, tag);
                    EntityValidator.CheckZeroEnd(taxMoney, 0, TaxMoneyCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="taxOrgMoney">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateTaxOrgMoney(decimal taxOrgMoney, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // TaxOrgMoney uses the same three checks and bounds as TaxMoney.
                    EntityValidator.CheckGreater<decimal>(taxOrgMoney, -9999999999M, TaxOrgMoneyCaption, tag);
                    EntityValidator.CheckLessThan<decimal>(taxOrgMoney, 99999999999M, TaxOrgMoneyCaption, tag);
                    EntityValidator.CheckZeroEnd(taxOrgMoney, 0, TaxOrgMoneyCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="matchLineNumber">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateMatchLineNumber(int matchLineNumber, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The bound is 0 here, while ValidateLineNumber uses 1 for the main line.
                    EntityValidator.CheckGreater<int>(matchLineNumber, 0, MatchLineNumberCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="matchBuId">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateMatchBuId(int matchBuId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // MatchBuIdCaption prefixes 相手 to the TermTool.事業 term, so messages can tell
                    // it apart from BuId's.
                    EntityValidator.CheckGreater<int>(matchBuId, 0, MatchBuIdCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="matchKmkId">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateMatchKmkId(int matchKmkId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The bound is 0, and the label is MatchKmkIdCaption.
                    EntityValidator.CheckGreater<int>(matchKmkId, 0, MatchKmkIdCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="matchHojoId">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateMatchHojoId(int matchHojoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The bound is 0, and the label is MatchHojoIdCaption.
                    EntityValidator.CheckGreater<int>(matchHojoId, 0, MatchHojoIdCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="matchShoId">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateMatchShoId(int matchShoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The bound is 0, and the label is MatchShoIdCaption.
                    EntityValidator.CheckGreater<int>(matchShoId, 0, MatchShoIdCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="matchTaxClassId">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateMatchTaxClassId(int matchTaxClassId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The bound is 0, and the label is MatchTaxClassIdCaption.
                    EntityValidator.CheckGreater<int>(matchTaxClassId, 0, MatchTaxClassIdCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="matchTaxKmkId">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateMatchTaxKmkId(int matchTaxKmkId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The bound is 0, and the label is MatchTaxKmkIdCaption.
                    EntityValidator.CheckGreater<int>(matchTaxKmkId, 0, MatchTaxKmkIdCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="matchTaxMoney">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateMatchTaxMoney(decimal matchTaxMoney, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // These are the same bounds and CheckZeroEnd call as ValidateTaxMoney, under
                    // the Match caption.
                    EntityValidator.CheckGreater<decimal>(matchTaxMoney, -9999999999M, MatchTaxMoneyCaption, tag);
                    EntityValidator.CheckLessThan<decimal>(matchTaxMoney, 99999999999M, MatchTaxMoneyCaption, tag);
                    EntityValidator.CheckZeroEnd(matchTaxMoney, 0, MatchTaxMoneyCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="matchTaxOrgMoney">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateMatchTaxOrgMoney(decimal matchTaxOrgMoney, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // These are the same bounds and CheckZeroEnd call as ValidateTaxOrgMoney,
                    // under the Match caption.
                    EntityValidator.CheckGreater<decimal>(matchTaxOrgMoney, -9999999999M, MatchTaxOrgMoneyCaption, tag);
                    EntityValidator.CheckLessThan<decimal>(matchTaxOrgMoney, 99999999999M, MatchTaxOrgMoneyCaption, tag);
                    EntityValidator.CheckZeroEnd(matchTaxOrgMoney, 0, MatchTaxOrgMoneyCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="stamp">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateStamp(StampMode stamp, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // Only CheckEnum against StampMode is applied.
                    EntityValidator.CheckEnum(stamp, typeof(StampMode), StampCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="bankTransferState">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateBankTransferState(BankTransferState bankTransferState, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // Only CheckEnum against BankTransferState is applied.
                    EntityValidator.CheckEnum(bankTransferState, typeof(BankTransferState), BankTransferStateCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="lineType">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        public static bool ValidateLineType(LineType lineType, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // Only CheckEnum against LineType is applied. The tag is passed through like
                    // in the other validators.
                    EntityValidator.CheckEnum(lineType, typeof(LineType), LineTypeCaption, tag);
                });
        }

        /// <summary>
        /// freeregulation
        /// </summary>
        /// <param name="drCrMatchNumber">確認対象</param>
        /// <param name="throwOnError">不正な値があれば例外を発生させる場合はTrue、無視する場合はfalse</param>
        /// <param name="tag">エラー対象の項目の呼び出し元から渡される情報＝エラー情報（エラーの大元の行の参照などを渡せるらしい）</param>
        public static bool ValidateDrCrMatchNumber(int drCrMatchNumber, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // The bound is 0. This is the last check in both Validate and ValidateForAs.
                    EntityValidator.CheckGreater<int>(drCrMatchNumber, 0, DrCrMatchNumberCaption, tag);
                });
        }

        #endregion ValidateXXXメソッド

        /// <summary>
        /// 全チェック
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // The builder gets one line per failing check, so a single run can report many fields
            // at once.
            StringBuilder sb = new StringBuilder();
            // Clearing the message first means text from an earlier failing run cannot survive a
            // run that passes.
            m_InvalidMessage = string.Empty;

            #region チェック

            // Each check sits in its own try block and runs with throwOnError true, so a failure
            // raises TormetoBEException, its message is appended, and the next check still runs.
            // Any other exception type is not caught here and leaves the method. The field's own
            // value is passed as the tag, so the error carries the offending value.
            try { ValidateId(this.Id, true, this.Id);                                   }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            // HeaderId is compared against 1. A failure here is appended after any Id message, in
            // the same order as the calls.
            try { ValidateHeaderId(this.HeaderId, true, this.HeaderId);                 }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateMgrId(this.MgrId, true, this.MgrId);                          }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            // This path uses this class's ValidateNumber. ValidateForAs uses BEJournalHeader's
            // validator instead.
            try { ValidateNumber(this.Number, true, this.Number);                       }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            // A DrCrMode left at None always produces a message here.
            try { ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode);                 }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            // DateClass must be positive and exactly ten characters long as text.
            try { ValidateDateClass(this.DateClass, true, this.DateClass);              }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            // The boxed enum value is passed as the tag, not a field name.
            try { ValidateState(this.State, true, this.State);                          }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateLineNumber(this.LineNumber, true, this.LineNumber);           }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateTaxCalcMode(this.TaxCalcMode, true, this.TaxCalcMode);        }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateBuId(this.BuId, true, this.BuId);                             }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateKmkId(this.KmkId, true, this.KmkId);                          }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateHojoId(this.HojoId, true, this.HojoId);                       }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateShoId(this.ShoId, true, this.ShoId);                          }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateTaxClassId(this.TaxClassId, true, this.TaxClassId);           }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateTaxKmkId(this.TaxKmkId, true, this.TaxKmkId);                 }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            // Money and the two tax amounts that follow each run their bounds and CheckZeroEnd
            // checks in separate try blocks.
            try { ValidateMoney(this.Money, true, this.Money);                          }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateTaxMoney(this.TaxMoney, true, this.TaxMoney);                 }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateTaxOrgMoney(this.TaxOrgMoney, true, this.TaxOrgMoney);        }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateMatchLineNumber(this.MatchLineNumber, true, this.MatchLineNumber);    }   catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateMatchBuId(this.MatchBuId, true, this.MatchBuId);              }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateMatchKmkId(this.MatchKmkId, true, this.MatchKmkId);           }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateMatchHojoId(this.MatchHojoId, true, this.MatchHojoId);        }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateMatchShoId(this.MatchShoId, true, this.MatchShoId);           }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateMatchTaxClassId(this.MatchTaxClassId, true, this.MatchTaxClassId);    }   catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateMatchTaxKmkId(this.MatchTaxKmkId, true, this.MatchTaxKmkId);  }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateMatchTaxMoney(this.MatchTaxMoney, true, this.MatchTaxMoney);  }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateMatchTaxOrgMoney(this.MatchTaxOrgMoney, true, this.MatchTaxOrgMoney); }   catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateStamp(this.Stamp, true, this.Stamp);                          }           catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            // The catch sits on the next line but works like the rest, appending the message and
            // continuing.
            try { ValidateBankTransferState(this.BankTransferState, true, this.BankTransferState);  }       
                                                                                                    catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            try { ValidateLineType(this.LineType, true, this.LineType);                             }       
                                                                                                    catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            // This is the final check. After it, the builder holds every collected message.
            try { ValidateDrCrMatchNumber(this.DrCrMatchNumber, true, this.DrCrMatchNumber);        }
                                                                                                    catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            #endregion

            // Any failure makes the builder non-empty. AppendLine ends each message with a
            // newline, so stored text always ends with a line break.
            if (0 < sb.Length)
            {
                // The joined messages are kept for GetInvalidMessage.
                m_InvalidMessage = sb.ToString();
                // false means at least one field failed. The exact fields are listed only in the
                // message text.
                return false;
            }
            // Reaching here means no check threw TormetoBEException, and m_InvalidMessage stays
            // empty.
            return true;
        }


        /// <summary>
        /// AS連携で使用する項目の全チェック
        /// </summary>
        /// <returns></returns>
        public bool ValidateForAs()
        {
            // Only six checks run here, so an instance can pass this method and still fail
            // Validate, for example with DrCrMode None or a bad Money.
            StringBuilder sb = new StringBuilder();

            // This writes the same field Validate uses, so GetInvalidMessage reflects whichever of
            // the two ran last.
            m_InvalidMessage = string.Empty;

            #region チェック

            // Id is checked with the same rule as in Validate.
            try { ValidateId(this.Id, true, this.Id);                                   }
                                                                                                    catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            // Number is checked with BEJournalHeader's validator, so changes to this class's
            // ValidateNumber do not affect this path.
            try { BEJournalHeader.ValidateNumber(this.Number, true, this.Number);       }
                                                                                                    catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            // DateClass is checked with the same ten-character rule as in Validate.
            try { ValidateDateClass(this.DateClass, true, this.DateClass);              }
                                                                                                    catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            // State is checked only for membership in JournalState.
            try { ValidateState(this.State, true, this.State);                          }
                                                                                                    catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            // TaxKmkId is compared against 0, as in Validate.
            try { ValidateTaxKmkId(this.TaxKmkId, true, this.TaxKmkId);                 }          
                                                                                                    catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            // DrCrMatchNumber is compared against 0, as in Validate.
            try { ValidateDrCrMatchNumber(this.DrCrMatchNumber, true, this.DrCrMatchNumber);        }
                                                                                                    catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            #endregion

            // This is the same rule as Validate: any appended message means failure, and the
            // newline-separated text is stored.
            if (0 < sb.Length)
            {
                m_InvalidMessage = sb.ToString();
                return false;
            }
            // true leaves m_InvalidMessage empty after the reset above.
            return true;
        }
        #endregion 入力チェック

        /// <summary>
        /// メッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 無効な値またはプロパティ名の一覧を取得
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Returns the empty string before either validation method has run and after a passing
            // run. After a failure it returns one newline-terminated message per failing check.
            return m_InvalidMessage;
        }

        #region ICloneable メンバ

        /// <summary>
        /// 指定されたオブジェクトにメンバ変数のコピーを行う。
        /// </summary>
        /// <param name="obj">BEJournalData</param>
        public void CopyTo(BEJournalData obj)
        {
            // No per-field copying happens here, so which values reach obj depends on base.CopyTo.
            // The typed parameter only narrows the callers to BEJournalData.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトの別のインスタンスとしてコピー
        /// </summary>
        /// <returns>BEJournalData</returns>
        new public BEJournalData Clone()
        {
            // Because of new, a caller holding a BEJournalData reference gets this typed version,
            // while a caller holding a base-typed reference runs the base Clone. The cast throws
            // InvalidCastException if the base returns some other type.
            return (BEJournalData)base.Clone();
        }

        #endregion ICloneable メンバ

        #region IMasterEntity メンバ

        /// <summary>
        /// 文字列化メソッド（表示用）
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The text does not depend on any field value, so every journal line displays the
                // same.
                StringBuilder sb = new StringBuilder();

                // Only the MasterName constant is appended, nothing identifying the line.
                sb.Append(MasterName);

                // The result always equals MasterName.
                return sb.ToString();
            }
        }

        #endregion IMasterEntity メンバ

    }

}
