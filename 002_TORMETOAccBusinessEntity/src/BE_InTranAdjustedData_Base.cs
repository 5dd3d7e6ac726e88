/*
 * Holds one row of internal-transaction elimination adjustment data in two shapes. The internal
 * core class keeps separate debit and credit amounts plus an Id and update time. The public entity
 * keeps a single Money with a DrCrMode side and adds captions, lock-type properties and input
 * checks. The static Validate* methods each check one value. The instance Validate runs all of
 * them on the current properties and stores the collected messages, which GetInvalidMessage
 * returns afterwards. Copy and Clone in both classes hand all work to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;


namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 内部取引データ種類, 年区分, 月度, 仕訳区分, 主科目ID, 	
    /// 補助中科目ID, 小科目ID を主キーとした加工データのテーブル
    /// となっています。<br />
    /// このクラスには、次のプロパティとメソッドがあります。<br />
    /// プロパティ  ：  ID, 内部取引データ種類, 内部取引区分, 年区分, 月度, 仕訳区分, 区分集計用月区切番号, 会計区分ID, 	
    /// 事業ID, 主科目ID, 補助中科目ID, 小科目ID, 借方金額, 貸方金額, 最終更新日時
    /// メソッド：  コピー, クローン
    /// </summary>
    [global::System.Serializable()]
    internal class BEInTranAdjustedDataCore : BusinessEntityBase
    {
        #region フィールド
        /// <summary>
        /// The core class stores Month as IntDate, while the public entity stores it as int. The
        /// core splits the amount into m_DrMoney and m_CrMoney instead of one amount plus a side.
        /// Nothing in this file converts between the two shapes.
        /// </summary>
        private int m_Id;
        private InTranKind m_Kind;
        private InTranType m_Type;
        private InZanYear m_InZanYear;
        private IntDate m_Month;
        private JournalClass m_JournalClass;
        /// <summary>
        /// No check exists anywhere in the core class, so m_MonthClass and every other field keep
        /// whatever value is assigned.
        /// </summary>
        private int m_MonthClass;
        private int m_MgrId;
        private int m_BuId;
        private int m_KmkId;
        private int m_HojoId;
        private int m_ShoId;
        /// <summary>
        /// The two amounts are independent fields, and nothing here keeps one of them zero when the
        /// other is set.
        /// </summary>
        private decimal m_DrMoney;
        private decimal m_CrMoney;
        private System.DateTime m_UpdateTime;
        #endregion

        #region プロパティ
        /// <summary>
        /// 加工データの固有ID
        /// </summary>
        [ToStringParameterAttribute()]
        public int Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }

        /// <summary>
        /// 内部取引データ種類
        /// </summary>
        public InTranKind Kind
        {
            get
            {
                return m_Kind;
            }
            set
            {
                m_Kind = value;
            }
        }

        /// <summary>
        /// 内部取引区分
        /// </summary>
        public InTranType Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                m_Type = value;
            }
        }

        /// <summary>
        /// 年区分
        /// </summary>
        public InZanYear InZanYear
        {
            get
            {
                return m_InZanYear;
            }
            set
            {
                m_InZanYear = value;
            }
        }

        /// <summary>
        /// 月度
        /// </summary>
        public IntDate Month
        {
            get
            {
                return m_Month;
            }
            set
            {
                m_Month = value;
            }
        }

        /// <summary>
        /// 仕訳区分
        /// </summary>
        public JournalClass JournalClass
        {
            get
            {
                return m_JournalClass;
            }
            set
            {
                m_JournalClass = value;
            }
        }

        /// <summary>
        /// 区分集計用月区切番号
        /// </summary>
        public int MonthClass
        {
            get
            {
                return m_MonthClass;
            }
            set
            {
                m_MonthClass = value;
            }
        }

        /// <summary>
        /// 会計区分ID
        /// </summary>
        [ToStringParameterAttribute()]
        public int MgrId
        {
            get
            {
                return m_MgrId;
            }
            set
            {
                m_MgrId = value;
            }
        }

        /// <summary>
        /// 事業ID
        /// </summary>
        [ToStringParameterAttribute()]
        public int BuId
        {
            get
            {
                return m_BuId;
            }
            set
            {
                m_BuId = value;
            }
        }

        /// <summary>
        /// 主科目ID
        /// </summary>
        [ToStringParameterAttribute()]
        public int KmkId
        {
            get
            {
                return m_KmkId;
            }
            set
            {
                m_KmkId = value;
            }
        }

        /// <summary>
        /// 補助中科目ID
        /// </summary>
        [ToStringParameterAttribute()]
        public int HojoId
        {
            get
            {
                return m_HojoId;
            }
            set
            {
                m_HojoId = value;
            }
        }

        /// <summary>
        /// 小科目ID
        /// </summary>
        [ToStringParameterAttribute()]
        public int ShoId
        {
            get
            {
                return m_ShoId;
            }
            set
            {
                m_ShoId = value;
            }
        }

        /// <summary>
        /// 借方金額
        /// </summary>
        public decimal DrMoney
        {
            get
            {
                return m_DrMoney;
            }
            set
            {
                m_DrMoney = value;
            }
        }

        /// <summary>
        /// 貸方金額
        /// </summary>
        public decimal CrMoney
        {
            get
            {
                return m_CrMoney;
            }
            set
            {
                m_CrMoney = value;
            }
        }

        /// <summary>
        /// 最終更新日時
        /// </summary>
        public System.DateTime UpdateTime
        {
            get
            {
                return m_UpdateTime;
            }
            set
            {
                m_UpdateTime = value;
            }
        }
        #endregion

        #region クローン用コピー
        /// <summary>
        /// No field is copied in this method itself, so whether a new field reaches obj depends
        /// entirely on BusinessEntityBase.CopyTo.
        /// </summary>
        public void CopyTo(BEInTranAdjustedDataCore obj)
        {
            base.CopyTo(obj);
        }
        #endregion
        #region クローン
        /// <summary>
        /// The new modifier hides the base Clone only for callers holding this type; a call through
        /// a BusinessEntityBase reference still reaches the base version. The cast throws
        /// InvalidCastException if base.Clone returns an object of another type.
        /// </summary>
        public new BEInTranAdjustedDataCore Clone()
        {
            return ((BEInTranAdjustedDataCore)(base.Clone()));
        }
        #endregion
    }



    /// <summary>
    /// 内部取引データ種類, 年区分, 月度, 仕訳区分, 主科目ID, 補助中科目ID, 	
    /// 小科目ID を主キーとした加工データのテーブルとなっています。<br />
    /// このクラスには、次のプロパティとメソッドがあります。<br />
    /// プロパティ  ：  内部取引データ種類, 内部取引区分, 年区分, 月度, 仕訳区分, 会計区分ID, 事業ID, 主科目ID, 
    ///                 補助中科目ID, 小科目ID, 貸借区分, 金額
    /// メソッド    ：  内部取引データ種類, 内部取引区分, 年区分, 月度, 仕訳区分, 会計区分ID, 事業ID, 主科目ID,
    ///                 補助中科目ID, 小科目ID, 貸借区分, 金額 の不正値チェック, ...
    /// </summary>
    [global::System.Serializable()]
    public class BEInTranAdjustedData : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IKmkMasterLock, IBuMasterLock, IMgrMasterLock
    {
        #region フィールド
        /// <summary>
        /// MasterName is also the full text returned by DisplayEntity.
        /// </summary>
        public const string PhysicalTableName = "InTranAdjustedData";
        public const string MasterName = "内部取引消去調整データ";

        /// <summary>
        /// Each caption names its field in the errors the validators raise; it is passed as the
        /// caption argument to EntityValidator and to TormetoBEEnumException.
        /// </summary>
        public const string KindCaption = "内部取引データ種類";
        private InTranKind m_Kind;

        public const string TypeCaption = "内部取引区分";
        private InTranType m_Type;

        public const string InZanYearCaption = "年区分";
        private InZanYear m_InZanYear;

        public const string MonthCaption = "月度";
        /// <summary>
        /// This is a plain int here, unlike the IntDate month in the core class, and it is checked
        /// only by ValidateMonth.
        /// </summary>
        private int m_Month;

        public const string JournalClassCaption = "仕訳区分";
        private JournalClass m_JournalClass;

        /// <summary>
        /// This is static readonly rather than const because string.Format runs at type
        /// initialization to join TermTool.会計区分 with "ID", and a const needs a compile-time value.
        /// </summary>
        public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);
        private int m_MgrId;

        public static readonly string BuIdCaption = string.Format("{0}ID", TermTool.事業);
        private int m_BuId;

        public const string KmkIdCaption = "主科目ID";
        private int m_KmkId;

        public const string HojoIdCaption = "補助中科目ID";
        private int m_HojoId;

        public const string ShoIdCaption = "小科目ID";
        private int m_ShoId;

        public const string DrCrModeCaption = "貸借区分";
        /// <summary>
        /// With this default, a newly constructed entity passes ValidateDrCrMode's None test
        /// without the side ever being set.
        /// </summary>
        private DrCrMode m_DrCrMode = DrCrMode.Dr;    // デフォルトは借方表示

        public const string MoneyCaption = "金額";
        /// <summary>
        /// The side of this amount is carried by m_DrCrMode, in place of the core class's separate
        /// debit and credit fields.
        /// </summary>
        private decimal m_Money;

        /// <summary>
        /// Only Validate replaces this value, so GetInvalidMessage returns an empty string until a
        /// Validate call finds at least one failure.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        #endregion

        #region プロパティ
        /// <summary>
        /// 内部取引データ種類 プロパティ
        /// </summary>
        public InTranKind Kind
        {
            get { return m_Kind; }
            set { m_Kind = value; }
        }

        /// <summary>
        /// 内部取引区分 プロパティ
        /// </summary>
        [ToStringParameterAttribute()]
        public InTranType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>
        /// 年区分 プロパティ
        /// </summary>
        public InZanYear InZanYear
        {
            get { return m_InZanYear; }
            set { m_InZanYear = value; }
        }

        /// <summary>
        /// 月度 プロパティ
        /// </summary>
        public int Month
        {
            get { return m_Month; }
            set { m_Month = value; }
        }

        /// <summary>
        /// 仕訳区分 プロパティ
        /// </summary>
        public JournalClass JournalClass
        {
            get { return m_JournalClass; }
            set { m_JournalClass = value; }
        }

        /// <summary>
        /// 会計区分ID プロパティ
        /// </summary>
        [ToStringParameterAttribute()]
        public int MgrId
        {
            get { return m_MgrId; }
            set { m_MgrId = value; }
        }


        /// <summary>
        /// 事業ID プロパティ
        /// </summary>
        [ToStringParameterAttribute()]
        public int BuId
        {
            get { return m_BuId; }
            set { m_BuId = value; }
        }

        /// <summary>
        /// 主科目ID プロパティ
        /// </summary>
        [ToStringParameterAttribute()]
        public int KmkId
        {
            get { return m_KmkId; }
            set { m_KmkId = value; }
        }

        /// <summary>
        /// 補助中科目ID プロパティ
        /// </summary>
        [ToStringParameterAttribute()]
        public int HojoId
        {
            get { return m_HojoId; }
            set { m_HojoId = value; }
        }

        /// <summary>
        /// 小科目ID プロパティ
        /// </summary>
        [ToStringParameterAttribute()]
        public int ShoId
        {
            get { return m_ShoId; }
            set { m_ShoId = value; }
        }

        /// <summary>
        /// 貸借区分 プロパティ
        /// </summary>
        public DrCrMode DrCrMode
        {
            get { return m_DrCrMode; }
            set { m_DrCrMode = value; }
        }

        /// <summary>
        /// 金額 プロパティ
        /// </summary>
        public decimal Money
        {
            get { return m_Money; }
            set { m_Money = value; }
        }

        /// <summary>
        /// 事業のロックエンティティ名
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        /// <summary>
        /// 科目のロックエンティティ名
        /// </summary>
        public MasterLockType KmkLockType { get; set; }

        /// <summary>
        /// 会計区分のロックエンティティ名
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        /// <summary>
        /// 最後に行なわれたValidateの不正メッセージ
        /// </summary>
        public string GetInvalidMessage()
        {
            // This reflects only the most recent Validate call, so call Validate first. After a
            // passing Validate the result is empty, because Validate clears the field before
            // checking.
            return m_InvalidMessage;
        }
        #endregion

        public void CopyTo(BEInTranAdjustedData obj)
        {
            // The cast binds the call to the base overload that takes a BusinessEntityBase; no
            // field of this class is copied here.
            base.CopyTo((BusinessEntityBase)obj);
        }

        public new BEInTranAdjustedData Clone()
        {
            // The cast throws InvalidCastException if the base clone is not a
            // BEInTranAdjustedData.
            return ((BEInTranAdjustedData)(base.Clone()));
        }

        #region IMasterEntity メンバ
        /// <summary>
        /// The getter ignores every field and returns only MasterName, so all instances display the
        /// same text.
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                var builder = new StringBuilder();
                builder.Append(MasterName);
                return builder.ToString();
            }
        }
        #endregion

        #region 入力値チェック
        /// <summary>
        /// 内部取引データ種類のチェック
        /// </summary>
        /// <param name="kind">内部取引データ種類</param>
        /// <param name="tag">エラー情報に設定される情報。</param>
        /// <returns>不正値がない場合はTrue、不正値がある場合はFalse</returns>
        public static bool ValidateKind(InTranKind kind, bool throwOnError, object tag)
        {
            // Each static validator passes its checks as a lambda to ValidateItemHelper along with
            // throwOnError, and the lambda signals a bad value by throwing. Validate always calls
            // these with true and catches TormetoBEException. Kind gets only the enum-membership
            // check, with no None test.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(kind, typeof(InTranKind), KindCaption, tag);
            });
        }

        /// <summary>
        /// 内部取引区分のチェック
        /// </summary>
        /// <param name="type">内部取引区分</param>
        /// <param name="tag">エラー情報に設定される情報。</param>
        /// <returns>不正値がない場合はTrue、不正値がある場合はFalse</returns>
        public static bool ValidateType(InTranType type, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // CheckEnum runs first, so a value it rejects throws before the None test is
                // reached.
                EntityValidator.CheckEnum(type, typeof(InTranType), TypeCaption, tag);
                // A value that passes CheckEnum is still refused when it is InTranType.None, so
                // the type must name a real category.
                if (type == InTranType.None)
                    throw new TormetoBEEnumException(TypeCaption, string.Format("{0}にInTranType.None(指定なし)を設定することはできません。", TypeCaption), tag);
            });
        }

        /// <summary>
        /// 年区分のチェック
        /// </summary>
        /// <param name="inZanYear">年区分</param>
        /// <param name="tag">エラー情報に設定される情報。</param>
        /// <returns>不正値がない場合はTrue、不正値がある場合はFalse</returns>
        public static bool ValidateInZanYear(InZanYear inZanYear, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // As with Type, the membership check comes first and the explicit None rejection
                // follows.
                EntityValidator.CheckEnum(inZanYear, typeof(InZanYear), InZanYearCaption, tag);
                if (inZanYear == InZanYear.None)
                    throw new TormetoBEEnumException(InZanYearCaption, string.Format("{0}にYearBefore.None(指定なし)を設定することはできません。", InZanYearCaption), tag);
            });
        }

        /// <summary>
        /// 月度のチェック
        /// </summary>
        /// <param name="month">月</param>
        /// <param name="tag">エラー情報に設定される情報。</param>
        /// <returns>不正値がない場合はTrue、不正値がある場合はFalse</returns>
        public static bool ValidateMonth(int month, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The bounds 0 and 12 go to CheckGreater and CheckLessThan, and whether each bound
                // is inclusive is decided inside EntityValidator. The checks run in order, so a
                // value failing the first never reaches the second.
                EntityValidator.CheckGreater(month, 0, MonthCaption, tag);
                EntityValidator.CheckLessThan(month, 12, MonthCaption, tag);
            });
        }

        /// <summary>
        /// 仕訳区分のチェック
        /// </summary>
        /// <param name="journalClass">仕訳区分</param>
        /// <param name="tag">エラー情報に設定される情報。</param>
        /// <returns>不正値がない場合はTrue、不正値がある場合はFalse</returns>
        public static bool ValidateJournalClass(JournalClass journalClass, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Only membership in JournalClass is checked; unlike Type, InZanYear and DrCrMode,
                // no None value is rejected here.
                EntityValidator.CheckEnum(journalClass, typeof(JournalClass), JournalClassCaption, tag);
            });
        }

        /// <summary>
        /// 会計区分IDのチェック
        /// </summary>
        /// <param name="mgrId">会計区分ID</param>
        /// <param name="tag">エラー情報に設定される情報。</param>
        /// <returns>不正値がない場合はTrue、不正値がある場合はFalse</returns>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // MgrId and KmkId are checked against 1, while BuId, HojoId and ShoId are checked
                // against 0. The bound differs per ID, so match the existing value when editing a
                // check.
                EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
            });
        }

        /// <summary>
        /// 事業IDのチェック
        /// </summary>
        /// <param name="buId">事業ID</param>
        /// <param name="tag">エラー情報に設定される情報。</param>
        /// <returns>不正値がない場合はTrue、不正値がある場合はFalse</returns>
        public static bool ValidateBuId(int buId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // BuId uses the lower bound 0, unlike MgrId's 1.
                EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);
            });
        }

        /// <summary>
        /// 科目IDのチェック
        /// </summary>
        /// <param name="kmkId">科目ID</param>
        /// <param name="tag">エラー情報に設定される情報。</param>
        /// <returns>不正値がない場合はTrue、不正値がある場合はFalse</returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // KmkId uses the bound 1, the same as MgrId and higher than the sub-account IDs.
                EntityValidator.CheckGreater(kmkId, 1, KmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 補助中科目IDのチェック
        /// </summary>
        /// <param name="hojoId">補助中科目ID</param>
        /// <param name="tag">エラー情報に設定される情報。</param>
        /// <returns>不正値がない場合はTrue、不正値がある場合はFalse</returns>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // HojoId uses the bound 0, the same as BuId and ShoId.
                EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
            });
        }

        /// <summary>
        /// 小科目IDのチェック
        /// </summary>
        /// <param name="shoId">小科目ID</param>
        /// <param name="tag">エラー情報に設定される情報。</param>
        /// <returns>不正値がない場合はTrue、不正値がある場合はFalse</returns>
        public static bool ValidateShoId(int shoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // ShoId uses the bound 0, the same as HojoId.
                EntityValidator.CheckGreater(shoId, 0, ShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 貸借区分のチェック
        /// </summary>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="tag">エラー情報に設定される情報。</param>
        /// <returns>不正値がない場合はTrue、不正値がある場合はFalse</returns>
        public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The membership check runs before the None test, as in ValidateType.
                EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);
                // Because m_DrCrMode starts as Dr, this fails only when a caller sets None
                // explicitly.
                if (drCrMode == DrCrMode.None)
                    throw new TormetoBEEnumException(DrCrModeCaption, string.Format("{0}にDrCrMode.None(指定なし)を設定することはできません。", DrCrModeCaption), tag);
            });
        }

        /// <summary>
        /// 金額のチェック
        /// </summary>
        /// <param name="money">金額</param>
        /// <param name="tag">エラー情報に設定される情報。</param>
        /// <returns>不正値がない場合はTrue、不正値がある場合はFalse</returns>
        public static bool ValidateMoney(decimal money, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Money is the only decimal value checked. The rule applied with the argument 0
                // lives in EntityValidator.CheckZeroEnd, and the caption is the same one used for
                // the other fields.
                EntityValidator.CheckZeroEnd(money, 0, MoneyCaption, tag);
            });
        }
        #endregion

        /// <summary>
        /// Runs every static validator on the current property values, in declaration order, with
        /// throwOnError true. It collects one message line per failure and returns true only when
        /// none failed. The order of the try blocks fixes the order of lines in the stored message.
        /// </summary>
        public bool Validate()
        {
            // Each failed check appends exactly one line here.
            var builder = new StringBuilder();
            // The message is cleared first, so text from an earlier failing call is not returned
            // after a later passing call.
            m_InvalidMessage = string.Empty;

            // Each check has its own try block, so a failure in one field does not skip the fields
            // after it. Only TormetoBEException is caught; any other exception leaves Validate
            // and leaves m_InvalidMessage empty.
            try
            {
                // The checked value itself is passed as the tag, so the error information carries
                // the value that failed.
                ValidateKind(Kind, true, Kind);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                // The tag is the Type value being checked.
                ValidateType(Type, true, Type);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                // InZanYear is qualified with this because the property shares its name with the
                // InZanYear enum type.
                ValidateInZanYear(this.InZanYear, true, this.InZanYear);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                // This validates the int Month property.
                ValidateMonth(Month, true, Month);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                // JournalClass is qualified with this because the property shares its name with
                // its enum type.
                ValidateJournalClass(this.JournalClass, true, this.JournalClass);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                // The tag is the MgrId value being checked.
                ValidateMgrId(MgrId, true, MgrId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                // The tag is the BuId value being checked.
                ValidateBuId(BuId, true, BuId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                // The tag is the KmkId value being checked.
                ValidateKmkId(KmkId, true, KmkId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                // The tag is the HojoId value being checked.
                ValidateHojoId(HojoId, true, HojoId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                // The tag is the ShoId value being checked.
                ValidateShoId(ShoId, true, ShoId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                // DrCrMode is qualified with this because the property shares its name with its
                // enum type.
                ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                // Money is checked last, so its message, if any, is always the final line.
                ValidateMoney(Money, true, Money);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            // AppendLine always adds a newline, so even a failure with an empty message makes the
            // length positive and counts as invalid.
            if (0 < builder.Length)
            {
                // For example, if Type and Money both fail, the stored text holds two lines,
                // Type's first, each ending in a newline, and the method returns false.
                m_InvalidMessage = builder.ToString();
                return false;
            }
            else
            {
                // On success m_InvalidMessage stays the empty string set at the start of the call.
                return true;
            }
        }
    }
}
