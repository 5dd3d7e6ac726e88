/*
 * Holds one settings record for the table named by PhysicalTableName. It covers budget-remainder
 * options, journal and Uk number management, header and text transfer flags, three reserve
 * strings, three reserve integers and an update time. Each property keeps its value in a private
 * field with a default initializer. Setters do no checking, except that the reserve-string setters
 * normalize their input. A static Validate method per field wraps EntityValidator calls in
 * ValidateItemHelper. The instance Validate runs those checks one by one, gathers every failure
 * message into m_InvalidMessage and reports whether any failed. Callers must run Validate before
 * GetInvalidMessage means anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Marked Serializable so instances can pass through .NET serialization. The class adds only
    /// fields, captions and checks. Copying and cloning are handed to BusinessEntityBase.
    /// </summary>
    [Serializable]
    public class BEUkagaiSetting : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        #region メンバ変数
        /// <summary>
        /// 不正エラー時に格納されるメッセージ
        /// </summary>
        private String m_InvalidMessage = String.Empty;

        /// <summary>
        /// 物理テーブル名
        /// </summary>
        public const String PhysicalTableName = "UkagaiSetting";

        /// <summary>
        /// マスタ表示名
        /// </summary>
        public const String MasterName = "伺書初期設定";

        #region フィールド font=u
        /// <summary>フィールドの表示名
        /// </summary>
        public const string IdCaption = "基本情報ID";
        /// <summary>内部フィールド
        /// </summary>
        private Int32 m_Id = 1;
        /// <summary>PK
        /// </summary>
        [ToStringParameter()]
        public Int32 Id {
            // m_Id starts at 1, so a new instance already carries that key until it is set. There
            // is no ValidateId, so Validate never checks the Id value.
            get { return m_Id; }
            set { m_Id = value; }
        }
        #endregion
        #region フィールド ZanContain
        /// <summary>フィールドの表示名
        /// </summary>
        public const string ZanContainCaption = "予算残額の未承認額加算";
        /// <summary>内部フィールド
        /// </summary>
        private bool m_ZanContain;
        /// <summary>
        /// 予算残額の未承認額加算
        /// </summary>
        public bool ZanContain
        {
            // ZanContain has no validator, so Validate accepts either value.
            get { return m_ZanContain; }
            set { m_ZanContain = value; }

        }
        #endregion
        #region フィールド ZanTaxMode
        /// <summary>フィールドの表示名
        /// </summary>
        public const string ZanTaxModeCaption = "予算残額の税換算";
        /// <summary>内部フィールド
        /// </summary>
        private UkagaisyoTaxCalcMode m_ZanTaxMode = UkagaisyoTaxCalcMode.TaxIn;
        /// <summary>
        /// 予算残額の税換算
        /// </summary>
        public UkagaisyoTaxCalcMode ZanTaxMode
        {
            // The default is TaxIn. A fresh instance therefore passes ValidateZanTaxMode, which
            // rejects None. The setter still accepts None, and only Validate reports it.
            get { return m_ZanTaxMode; }
            set { m_ZanTaxMode = value; }

        }
        #endregion
        #region フィールド ZanCalcMode
        /// <summary>フィールドの表示名
        /// </summary>
        public const string ZanCalcModeCaption = "予算残額の計算対象";
        /// <summary>内部フィールド
        /// </summary>
        private BudgetCalcDate m_ZanCalcMode;
        /// <summary>
        /// 予算残額の計算対象
        /// </summary>
        public BudgetCalcDate ZanCalcMode
        {
            // m_ZanCalcMode has no initializer, so it holds the enum's zero value. Whether a new
            // instance passes ValidateZanCalcMode depends on whether zero is a defined member, as
            // judged by EntityValidator.CheckEnum.
            get { return m_ZanCalcMode; }
            set { m_ZanCalcMode = value; }

        }
        #endregion
        #region フィールド ZanDispMode
        /// <summary>フィールドの表示名
        /// </summary>
        public const string ZanDispModeCaption = "予算残額の表示項目";
        /// <summary>内部フィールド
        /// </summary>
        private UkagaisyoOutputBudget m_ZanDispMode;
        /// <summary>
        /// 予算残額の表示項目
        /// </summary>
        public UkagaisyoOutputBudget ZanDispMode
        {
            // Like ZanCalcMode, this starts at the enum's zero value and is checked only by
            // CheckEnum in ValidateZanDispMode.
            get { return m_ZanDispMode; }
            set { m_ZanDispMode = value; }

        }
        #endregion
        #region フィールド PriorityYosan
        /// <summary>フィールドの表示名
        /// </summary>
        public const string PriorityYosanCaption = "予算残額の優先予算";
        /// <summary>内部フィールド
        /// </summary>
        private PriorityBudget m_PriorityYosan;
        /// <summary>
        /// 予算残額の優先予算
        /// </summary>
        public PriorityBudget PriorityYosan
        {
            // Also starts at the enum's zero value, with ValidatePriorityYosan as its only check.
            get { return m_PriorityYosan; }
            set { m_PriorityYosan = value; }

        }
        #endregion
        #region フィールド NumberMode
        /// <summary>フィールドの表示名
        /// </summary>
        public const string NumberModeCaption = "伝票番号管理";
        /// <summary>内部フィールド
        /// </summary>
        private JournalNumberMode m_NumberMode;
        /// <summary>
        /// 伝票番号管理
        /// </summary>
		[OperationLogDetailItem("伝票番号管理", Important = true, ConversionExplicitly = true)]
		public JournalNumberMode NumberMode
        {
            // NumberMode is checked only for being a defined JournalNumberMode. Unlike
            // UkNumberMode, NotUse is accepted here.
            get { return m_NumberMode; }
            set { m_NumberMode = value; }

        }
        #endregion
        #region フィールド NumberAutoMode
        /// <summary>フィールドの表示名
        /// </summary>
        public const string NumberAutoModeCaption = "伝票番号自動付番単位";
        /// <summary>内部フィールド
        /// </summary>
        private JournalNumberAutoMode m_NumberAutoMode;
        /// <summary>
        /// 伝票番号自動付番単位
        /// </summary>
		[OperationLogDetailItem("伝票番号自動付番単位", Important = true, ConversionExplicitly = true)]
		public JournalNumberAutoMode NumberAutoMode
        {
            // Starts at the enum's zero value and is checked by ValidateNumberAutoMode through
            // CheckEnum only.
            get { return m_NumberAutoMode; }
            set { m_NumberAutoMode = value; }

        }
        #endregion
        #region フィールド NumberCheckMode
        /// <summary>フィールドの表示名
        /// </summary>
        public const string NumberCheckModeCaption = "重複伝票番号";
        /// <summary>内部フィールド
        /// </summary>
        private JournalNumberCheckMode m_NumberCheckMode = JournalNumberCheckMode.Allow;
        /// <summary>
        /// 重複伝票番号
        /// </summary>
        public JournalNumberCheckMode NumberCheckMode
        {
            // Defaults to Allow, so a new instance starts with that duplicate-number setting
            // rather than the enum's zero value.
            get { return m_NumberCheckMode; }
            set { m_NumberCheckMode = value; }

        }
        #endregion
        #region フィールド NumberRest
        /// <summary>フィールドの表示名
        /// </summary>
        public const string NumberRestCaption = "伝票番号制限";
        /// <summary>内部フィールド
        /// </summary>
        private bool m_NumberRest;
        /// <summary>
        /// 伝票番号制限
        /// </summary>
        public bool NumberRest
        {
            // Nothing in Validate or ValidateNumberRestNumber reads this flag. NumberRestNumber is
            // therefore range-checked whether NumberRest is true or false.
            get { return m_NumberRest; }
            set { m_NumberRest = value; }
        }
        #endregion
        #region フィールド NumberRestNumber
        /// <summary>フィールドの表示名
        /// </summary>
        public const string NumberRestNumberCaption = "伝票番号制限時の制限伝票番号";
        /// <summary>内部フィールド
        /// </summary>
        private Int32 m_NumberRestNumber;
        /// <summary>
        /// 伝票番号制限伝票番号
        /// </summary>
        public Int32 NumberRestNumber
        {
            // Starts at 0. Validate always passes it to ValidateNumberRestNumber, which compares
            // it with 0 and with MaxNumberRestNumber.
            get { return m_NumberRestNumber; }
            set { m_NumberRestNumber = value; }

        }
        #endregion
        #region フィールド UkNumberMode
        /// <summary>フィールドの表示名
        /// </summary>
        public const string UkNumberModeCaption = "伺書番号管理";
        /// <summary>内部フィールド
        /// </summary>
        private JournalNumberMode m_UkNumberMode;
        /// <summary>
        /// 伺書番号管理
        /// </summary>
		[OperationLogDetailItem("伺書番号管理", Important = true, ConversionExplicitly = true)]
        public JournalNumberMode UkNumberMode
        {
            // Starts at the enum's zero value. ValidateUkNumberMode checks this value, and it
            // carries one more rule than NumberMode: NotUse is rejected.
            get { return m_UkNumberMode; }
            set { m_UkNumberMode = value; }

        }
        #endregion
        #region フィールド UkNumberAutoMode
        /// <summary>フィールドの表示名
        /// </summary>
        public const string UkNumberAutoModeCaption = "伺書番号自動付番単位";
        /// <summary>内部フィールド
        /// </summary>
        private JournalNumberAutoMode m_UkNumberAutoMode;
        /// <summary>
        /// 伺書番号自動付番単位
        /// </summary>
		[OperationLogDetailItem("伺書番号自動付番単位", Important = true, ConversionExplicitly = true)]
		public JournalNumberAutoMode UkNumberAutoMode
        {
            // Checked by ValidateUkNumberAutoMode through CheckEnum only, in the same way as
            // NumberAutoMode.
            get { return m_UkNumberAutoMode; }
            set { m_UkNumberAutoMode = value; }

        }
        #endregion
        #region フィールド UkNumberCheckMode
        /// <summary>フィールドの表示名
        /// </summary>
        public const string UkNumberCheckModeCaption = "重複伺書番号";
        /// <summary>内部フィールド
        /// </summary>
        private JournalNumberCheckMode m_UkNumberCheckMode = JournalNumberCheckMode.Allow;
        /// <summary>
        /// 重複伺書番号
        /// </summary>
        public JournalNumberCheckMode UkNumberCheckMode
        {
            // Defaults to Allow, matching NumberCheckMode, and is checked only for being a defined
            // member.
            get { return m_UkNumberCheckMode; }
            set { m_UkNumberCheckMode = value; }

        }
        #endregion
        #region フィールド TransHead
        /// <summary>フィールドの表示名
        /// </summary>
        public const string TransHeadCaption = "ヘッダ情報の転送";
        /// <summary>内部フィールド
        /// </summary>
        private UkagaisyoTransHedderMode m_TransHead = UkagaisyoTransHedderMode.First;
        /// <summary>
        /// ヘッダ転送
        /// </summary>
        public UkagaisyoTransHedderMode TransHead
        {
            // TransHead defaults to First and has no validator, so Validate accepts any value
            // here.
            get { return m_TransHead; }
            set { m_TransHead = value; }
        }
        #endregion
        #region フィールド TransUkNumber
        /// <summary>フィールドの表示名
        /// </summary>
        public const string TransUkNumberCaption = "伺書Noの転送";
        /// <summary>内部フィールド
        /// </summary>
        private bool m_TransUkNumber = true;
        /// <summary>
        /// 伺書Noの転送
        /// </summary>
        public bool TransUkNumber
        {
            // TransUkNumber, TransRemString and both TransMatchString flags default to true and
            // none of them is validated.
            get { return m_TransUkNumber; }
            set { m_TransUkNumber = value; }
        }
        #endregion
        #region フィールド TransRemString
        /// <summary>フィールドの表示名
        /// </summary>
        public const string TransRemStringCaption = "摘要の転送";
        /// <summary>内部フィールド
        /// </summary>
        private bool m_TransRemString = true;
        /// <summary>
        /// 摘要の転送
        /// </summary>
        public bool TransRemString
        {
            // TransRemString defaults to true and has no validator.
            get { return m_TransRemString; }
            set { m_TransRemString = value; }

        }
        #endregion
        #region フィールド TransMatchString1
        /// <summary>フィールドの表示名
        /// </summary>
        public const string TransMatchString1Caption = "相手先１の転送";
        /// <summary>内部フィールド
        /// </summary>
        private bool m_TransMatchString1 = true;
        /// <summary>
        /// 相手先１の転送
        /// </summary>
        public bool TransMatchString1
        {
            // TransMatchString1 defaults to true and has no validator.
            get { return m_TransMatchString1; }
            set { m_TransMatchString1 = value; }

        }
        #endregion
        #region フィールド TransMatchString2
        /// <summary>フィールドの表示名
        /// </summary>
        public const string TransMatchString2Caption = "相手先２の転送";
        /// <summary>内部フィールド
        /// </summary>
        private bool m_TransMatchString2 = true;
        /// <summary>
        /// 相手先２の転送
        /// </summary>
        public bool TransMatchString2
        {
            // TransMatchString2 defaults to true and has no validator.
            get { return m_TransMatchString2; }
            set { m_TransMatchString2 = value; }

        }
        #endregion
        #region フィールド ReserveStr1
        /// <summary>フィールドの表示名
        /// </summary>
        public const string ReserveStr1Caption = "予備文字列１";
		/// <summary>フィールドの桁数
        /// </summary>
        public const int ReserveStr1Length = 128;
        /// <summary>内部フィールド
        /// </summary>
        private String m_ReserveStr1 = String.Empty;
        /// <summary>
        /// 予備文字列１
        /// </summary>
        public String ReserveStr1
        {
            get { return m_ReserveStr1; }
            set
            {
                // Null becomes an empty string and trailing whitespace is stripped, so "abc  " is
                // stored as "abc". The getter therefore never returns null. The 128-character
                // limit in ReserveStr1Length is not enforced here. A longer value is stored as-is
                // and reported only when Validate calls ValidateReserveStr1.
                m_ReserveStr1 = (value ?? string.Empty).TrimEnd();
               
            }
        }
        #endregion
        #region フィールド ReserveStr2
        /// <summary>フィールドの表示名
        /// </summary>
        public const string ReserveStr2Caption = "予備文字列２";
		/// <summary>フィールドの桁数
        /// </summary>
        public const int ReserveStr2Length = 128;
        /// <summary>内部フィールド
        /// </summary>
        private String m_ReserveStr2 = String.Empty;
        /// <summary>
        /// 予備文字列２
        /// </summary>
        public String ReserveStr2
        {
            get { return m_ReserveStr2; }
            set
            {
                // Same normalization as ReserveStr1: null becomes empty and trailing whitespace is
                // trimmed. The length limit is left to ValidateReserveStr2.
                m_ReserveStr2 = (value ?? string.Empty).TrimEnd();

            }
        }
        #endregion
        #region フィールド ReserveStr3
        /// <summary>フィールドの表示名
        /// </summary>
        public const string ReserveStr3Caption = "予備文字列３";
		/// <summary>フィールドの桁数
        /// </summary>
        public const int ReserveStr3Length = 128;
        /// <summary>内部フィールド
        /// </summary>
        private String m_ReserveStr3 = String.Empty;
        /// <summary>
        /// 予備文字列３
        /// </summary>
        public String ReserveStr3
        {
            get { return m_ReserveStr3; }
            set
            {
                // Same normalization as ReserveStr1. ReserveStr3Length is checked only in
                // ValidateReserveStr3.
                m_ReserveStr3 = (value ?? string.Empty).TrimEnd();

            }

        }
        #endregion
        #region フィールド ReserveInt1
        /// <summary>フィールドの表示名
        /// </summary>
        public const string ReserveInt1Caption = "予備数値１";
        /// <summary>内部フィールド
        /// </summary>
        private Int32 m_ReserveInt1;
        /// <summary>
        /// 予備数値１
        /// </summary>
        public Int32 ReserveInt1
        {
            // Starts at 0. Validate always passes this value to ValidateReserveInt1, which hands 0
            // to CheckGreater as its bound, so whether 0 passes depends on how
            // EntityValidator.CheckGreater treats that bound.
            get { return m_ReserveInt1; }
            set { m_ReserveInt1 = value; }
        }
        #endregion
        #region フィールド ReserveInt2
        /// <summary>フィールドの表示名
        /// </summary>
        public const string ReserveInt2Caption = "予備数値２";
        /// <summary>内部フィールド
        /// </summary>
        private Int32 m_ReserveInt2;
        /// <summary>
        /// 予備数値２
        /// </summary>
        public Int32 ReserveInt2
        {
            // Starts at 0 and goes through the same CheckGreater call as ReserveInt1, in
            // ValidateReserveInt2.
            get { return m_ReserveInt2; }
            set { m_ReserveInt2 = value; }
        }
        #endregion
        #region フィールド ReserveInt3
        /// <summary>フィールドの表示名
        /// </summary>
        public const string ReserveInt3Caption = "予備数値３";
        /// <summary>内部フィールド
        /// </summary>
        private Int32 m_ReserveInt3;
        /// <summary>
        /// 予備数値３
        /// </summary>
        public Int32 ReserveInt3
        {
            // Starts at 0 and goes through the same CheckGreater call as ReserveInt1, in
            // ValidateReserveInt3.
            get { return m_ReserveInt3; }
            set { m_ReserveInt3 = value; }
        }
        #endregion

        #region フィールド UpdateTime
        /// <summary>フィールドの表示名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>内部フィールド
        /// </summary>
        private DateTime m_UpdateTime;
        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            // Starts at default(DateTime), which is DateTime.MinValue, until a caller sets it.
            // Validate does not check it.
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }
        #endregion

        /// <summary>
        /// Upper bound handed to CheckLessThan in ValidateNumberRestNumber. Because it is a public
        /// const, assemblies that use it compile the value in and must be rebuilt if it changes.
        /// </summary>
        public const int MaxNumberRestNumber = 99999;

        #region フィールド UkNumberSetting
        /// <summary>フィールドの表示名
        /// </summary>
        public const string UkNumberSettingCaption = "伺書番号設定";
        /// <summary>内部フィールド
        /// </summary>
        private UkagaisyoNumberSetting m_UkNumberSetting = UkagaisyoNumberSetting.FollowUkagaisyoNumberMode;
        /// <summary>
        /// 伺書番号設定
        /// </summary>
		[OperationLogDetailItem("伺書番号設定", Important = true, ConversionExplicitly = true)]
		public UkagaisyoNumberSetting UkNumberSetting
        {
            // Defaults to FollowUkagaisyoNumberMode. The only check is CheckEnum in
            // ValidateUkNumberSetting.
            get { return m_UkNumberSetting; }
            set { m_UkNumberSetting = value; }

        }
        #endregion
        #endregion

        #region 妥当性チェック font=u
        /// <summary>
        /// 予算残額の税換算の妥当性チェック
        /// </summary>
        /// <param name="zanTaxMode">
        /// 予算残額の税換算
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateZanTaxMode(UkagaisyoTaxCalcMode zanTaxMode, bool throwOnError, object tag)
        {
            // The checks go into a lambda given to ValidateItemHelper together with throwOnError.
            // Validate passes true and catches TormetoBEException, so it relies on a failure
            // surfacing as that exception in this mode.
            return ValidateItemHelper(throwOnError, () =>
            {
                // CheckEnum runs first, so an undefined numeric value is reported by it, and the
                // None test below is never reached for such a value.
                EntityValidator.CheckEnum(zanTaxMode, typeof(UkagaisyoTaxCalcMode), ZanTaxModeCaption, tag);
                // None is a defined member, so CheckEnum lets it through. It is rejected here
                // explicitly.
                if (zanTaxMode == UkagaisyoTaxCalcMode.None)
                {
                    // {0} is replaced by ZanTaxModeCaption. The caption is also passed as the
                    // exception's first argument, along with the caller's tag.
                    throw new TormetoBEException(ZanTaxModeCaption, string.Format("{0}にUkagaisyoTaxCalcMode.None(計算しない)を設定することはできません。", ZanTaxModeCaption), tag);
                }
            });
        }

        /// <summary>
        /// 予算残額の計算対象の妥当性チェック
        /// </summary>
        /// <param name="zanCalcMode">
        /// 予算残額の計算対象
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateZanCalcMode(BudgetCalcDate zanCalcMode, bool throwOnError, object tag)
        {
            // Only definedness is checked. Any member of BudgetCalcDate is accepted.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(zanCalcMode, typeof(BudgetCalcDate), ZanCalcModeCaption, tag);
            });
        }

        /// <summary>
        /// 予算残額の表示項目の妥当性チェック
        /// </summary>
        /// <param name="zanDispMode">
        /// 予算残額の表示項目
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateZanDispMode(UkagaisyoOutputBudget zanDispMode, bool throwOnError, object tag)
        {
            // Only definedness is checked. Any member of UkagaisyoOutputBudget is accepted.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(zanDispMode, typeof(UkagaisyoOutputBudget), ZanDispModeCaption, tag);
            });
        }

        /// <summary>
        /// 予算残額の優先予算の妥当性チェック
        /// </summary>
        /// <param name="priorityYosan">
        /// 予算残額の優先予算
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidatePriorityYosan(PriorityBudget priorityYosan, bool throwOnError, object tag)
        {
            // Only definedness is checked. Any member of PriorityBudget is accepted.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(priorityYosan, typeof(PriorityBudget), PriorityYosanCaption, tag);
            });
        }

        /// <summary>
        /// 伝票番号管理の妥当性チェック
        /// </summary>
        /// <param name="numberMode">
        /// 伝票番号管理
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateNumberMode(JournalNumberMode numberMode, bool throwOnError, object tag)
        {
            // Only definedness is checked. NotUse is accepted here, whereas ValidateUkNumberMode
            // refuses it.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(numberMode, typeof(JournalNumberMode), NumberModeCaption, tag);
            });
        }

        /// <summary>
        /// 伝票番号自動付番単位の妥当性チェック
        /// </summary>
        /// <param name="numberAutoMode">
        /// 伝票番号自動付番単位
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateNumberAutoMode(JournalNumberAutoMode numberAutoMode, bool throwOnError, object tag)
        {
            // Only definedness is checked, using NumberAutoModeCaption for the message.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(numberAutoMode, typeof(JournalNumberAutoMode), NumberAutoModeCaption, tag);
            });
        }

        /// <summary>
        /// 重複伝票番号の妥当性チェック
        /// </summary>
        /// <param name="numberCheckMode">
        /// 重複伝票番号
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateNumberCheckMode(JournalNumberCheckMode numberCheckMode, bool throwOnError, object tag)
        {
            // Only definedness is checked, using NumberCheckModeCaption for the message.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(numberCheckMode, typeof(JournalNumberCheckMode), NumberCheckModeCaption, tag);
            });
        }

        /// <summary>
        /// 伝票番号制限伝票番号の妥当性チェック
        /// </summary>
        /// <param name="numberRestNumber">
        /// 伝票番号制限伝票番号
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateNumberRestNumber(Int32 numberRestNumber, bool throwOnError, object tag)
        {
            // There are two range checks in sequence. If the lower-bound check throws, the
            // upper-bound check is skipped, so Validate records at most one message for this
            // field.
            return ValidateItemHelper(throwOnError, () =>
            {
                // ゼロより大きい値か
                EntityValidator.CheckGreater(numberRestNumber, 0, NumberRestNumberCaption, tag);
                // The bound comes from MaxNumberRestNumber. Whether a value equal to that bound,
                // or equal to 0 above, is accepted is decided inside EntityValidator.
                EntityValidator.CheckLessThan(numberRestNumber, MaxNumberRestNumber, NumberRestNumberCaption, tag);

            });
        }

        /// <summary>
        /// 伺書番号管理の妥当性チェック
        /// </summary>
        /// <param name="ukNumberMode">
        /// 伺書番号管理
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateUkNumberMode(JournalNumberMode ukNumberMode, bool throwOnError, object tag)
        {
            // The enum check comes first, then the NotUse rule, so an undefined value produces the
            // CheckEnum message rather than this one.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(ukNumberMode, typeof(JournalNumberMode), UkNumberModeCaption, tag);
                if (ukNumberMode == JournalNumberMode.NotUse)
                {
                    // This throws a TormetoBEEnumException, while the tax-mode check throws
                    // TormetoBEException. Validate catches only TormetoBEException, so this
                    // message is collected only if the enum exception derives from it.
                    throw new TormetoBEEnumException(UkNumberModeCaption, string.Format("{0}にJournalNumberMode.NotUse(使用しない)を設定することはできません。", UkNumberModeCaption), tag);
                }
            });
        }

        /// <summary>
        /// 伺書番号自動付番単位の妥当性チェック
        /// </summary>
        /// <param name="ukNumberAutoMode">
        /// 伺書番号自動付番単位
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateUkNumberAutoMode(JournalNumberAutoMode ukNumberAutoMode, bool throwOnError, object tag)
        {
            // Only definedness is checked, in the same way as ValidateNumberAutoMode but with the
            // Uk caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(ukNumberAutoMode, typeof(JournalNumberAutoMode), UkNumberAutoModeCaption, tag);
            });
        }

        /// <summary>
        /// 重複伺書番号の妥当性チェック
        /// </summary>
        /// <param name="ukNumberCheckMode">
        /// 重複伺書番号
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateUkNumberCheckMode(JournalNumberCheckMode ukNumberCheckMode, bool throwOnError, object tag)
        {
            // Only definedness is checked, in the same way as ValidateNumberCheckMode but with the
            // Uk caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(ukNumberCheckMode, typeof(JournalNumberCheckMode), UkNumberCheckModeCaption, tag);
            });
        }

        /// <summary>
        /// 予備文字列１の妥当性チェック
        /// </summary>
        /// <param name="reserveStr1">
        /// 予備文字列１
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateReserveStr1(string reserveStr1, bool throwOnError, object tag)
        {
            // This can be called directly with any string, including null. When Validate calls it,
            // the value comes from the property and so is never null.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The null check comes before the length check, so CheckLength is not reached with
                // a null argument.
                EntityValidator.CheckNull(reserveStr1, ReserveStr1Caption, tag);
                // The limit is ReserveStr1Length (128). The value checked is the already-trimmed
                // one when it comes from the property.
                EntityValidator.CheckLength(reserveStr1, ReserveStr1Length, ReserveStr1Caption, tag);
            });
        }

        /// <summary>
        /// 予備文字列２の妥当性チェック
        /// </summary>
        /// <param name="reserveStr2">
        /// 予備文字列２
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateReserveStr2(string reserveStr2, bool throwOnError, object tag)
        {
            // Same null-then-length sequence as ValidateReserveStr1, with ReserveStr2Length as the
            // limit.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(reserveStr2, ReserveStr2Caption, tag);
                EntityValidator.CheckLength(reserveStr2, ReserveStr2Length, ReserveStr2Caption, tag);
            });
        }

        /// <summary>
        /// 予備文字列３の妥当性チェック
        /// </summary>
        /// <param name="reserveStr3">
        /// 予備文字列３
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateReserveStr3(string reserveStr3, bool throwOnError, object tag)
        {
            // Same null-then-length sequence as ValidateReserveStr1, with ReserveStr3Length as the
            // limit.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(reserveStr3, ReserveStr3Caption, tag);
                EntityValidator.CheckLength(reserveStr3, ReserveStr3Length, ReserveStr3Caption, tag);
            });
        }

        /// <summary>
        /// 予備数値１の妥当性チェック
        /// </summary>
        /// <param name="reserveInt1">
        /// 予備数値１
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateReserveInt1(Int32 reserveInt1, bool throwOnError, object tag)
        {
            // Only a lower bound is applied. Any value accepted by CheckGreater against 0 passes,
            // up to Int32.MaxValue.
            return ValidateItemHelper(throwOnError, () =>
            {
                // ゼロより大きい値か
                EntityValidator.CheckGreater(reserveInt1, 0, ReserveInt1Caption, tag);

            });
        }

        /// <summary>
        /// 予備数値２の妥当性チェック
        /// </summary>
        /// <param name="reserveInt2">
        /// 予備数値２
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateReserveInt2(Int32 reserveInt2, bool throwOnError, object tag)
        {
            // Only the lower bound against 0 is applied, as for ReserveInt1.
            return ValidateItemHelper(throwOnError, () =>
            {
                // ゼロより大きい値か
                EntityValidator.CheckGreater(reserveInt2, 0, ReserveInt2Caption, tag);

            });
        }

        /// <summary>
        /// 予備数値３の妥当性チェック
        /// </summary>
        /// <param name="reserveInt3">
        /// 予備数値３
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateReserveInt3(Int32 reserveInt3, bool throwOnError, object tag)
        {
            // Only the lower bound against 0 is applied, as for ReserveInt1.
            return ValidateItemHelper(throwOnError, () =>
            {
                // ゼロより大きい値か
                EntityValidator.CheckGreater(reserveInt3, 0, ReserveInt3Caption, tag);

            });
        }

		/// <summary>
        /// 伺書番号設定の妥当性チェック
        /// </summary>
        /// <param name="ukNumberSetting">
        /// 伺書番号設定
        /// </param>
        /// <param name="throwOnError">エラー時に例外を発生させるか
        /// </param>
        /// <param name="tag">例外発生時に呼び出し元に渡したいオブジェクト
        /// </param>
        /// <returns>バリデーションの成否</returns>
        public static bool ValidateUkNumberSetting(UkagaisyoNumberSetting ukNumberSetting, bool throwOnError, object tag)
        {
            // Only definedness is checked against UkagaisyoNumberSetting.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(ukNumberSetting, typeof(UkagaisyoNumberSetting), UkNumberSettingCaption, tag);
            });
        }

        #endregion

        #region 妥当性チェック font=u
        /// <summary>
        /// 妥当性チェック
        /// </summary>
        /// <returns>バリデーションの成否</returns>
        public bool Validate()
        {
            // Collects one message line per failing field. Its length decides the result at the
            // end.
            StringBuilder buff = new StringBuilder();
            // Cleared first so a message left by an earlier failing run does not survive a run
            // that now passes.
            m_InvalidMessage = String.Empty;
            // Each check sits in its own try block, so one failure does not stop the rest.
            // Messages appear in the order of these blocks. The field value itself is passed as
            // the tag, and enum values are boxed.
            try {
                // 予算残額の税換算をチェック
                ValidateZanTaxMode(ZanTaxMode, true, ZanTaxMode);
            } catch (TormetoBEException e) {
                // AppendLine adds a newline after each message. Two failures give two lines, and
                // the stored text ends with a newline.
                buff.AppendLine(e.Message);
            }
            try {
                // 予算残額の計算対象をチェック
                ValidateZanCalcMode(ZanCalcMode, true, ZanCalcMode);
            } catch (TormetoBEException e) {
                buff.AppendLine(e.Message);
            }
            try {
                // 予算残額の表示項目をチェック
                ValidateZanDispMode(ZanDispMode, true, ZanDispMode);
            } catch (TormetoBEException e) {
                buff.AppendLine(e.Message);
            }
            try {
                // 予算残額の優先予算をチェック
                ValidatePriorityYosan(PriorityYosan, true, PriorityYosan);
            } catch (TormetoBEException e) {
                buff.AppendLine(e.Message);
            }
            try {
                // 伝票番号管理をチェック
                ValidateNumberMode(NumberMode, true, NumberMode);
            } catch (TormetoBEException e) {
                buff.AppendLine(e.Message);
            }
            try {
                // 伝票番号自動付番単位をチェック
                ValidateNumberAutoMode(NumberAutoMode, true, NumberAutoMode);
            } catch (TormetoBEException e) {
                buff.AppendLine(e.Message);
            }
            try {
                // 重複伝票番号をチェック
                ValidateNumberCheckMode(NumberCheckMode, true, NumberCheckMode);
            } catch (TormetoBEException e) {
                buff.AppendLine(e.Message);
            }
            // Runs whatever NumberRest holds. With the default 0, the outcome rests on the
            // lower-bound check in ValidateNumberRestNumber.
            try {
                // 伝票番号制限伝票番号をチェック
                ValidateNumberRestNumber(NumberRestNumber, true, NumberRestNumber);
            } catch (TormetoBEException e) {
                buff.AppendLine(e.Message);
            }
            // Rejects NotUse in addition to undefined values. How that rejection is caught is
            // described at the throw inside ValidateUkNumberMode.
            try {
                // 伺書番号管理をチェック
                ValidateUkNumberMode(UkNumberMode, true, UkNumberMode);
            } catch (TormetoBEException e) {
                buff.AppendLine(e.Message);
            }
            try {
                // 伺書番号自動付番単位をチェック
                ValidateUkNumberAutoMode(UkNumberAutoMode, true, UkNumberAutoMode);
            } catch (TormetoBEException e) {
                buff.AppendLine(e.Message);
            }
            try {
                // 重複伺書番号をチェック
                ValidateUkNumberCheckMode(UkNumberCheckMode, true, UkNumberCheckMode);
            } catch (TormetoBEException e) {
                buff.AppendLine(e.Message);
            }
            // ReserveStr1 comes from the getter, so it is never null here, and only the length
            // check can fail.
            try {
                // 予備文字列１番号をチェック
                ValidateReserveStr1(ReserveStr1, true, ReserveStr1);
            }
            catch (TormetoBEException e)
            {
                buff.AppendLine(e.Message);
            }
            try {
                // 予備文字列２番号をチェック
                ValidateReserveStr2(ReserveStr2, true, ReserveStr2);
            } catch (TormetoBEException e) {
                buff.AppendLine(e.Message);
            }
            try {
                // 予備文字列３番号をチェック
                ValidateReserveStr3(ReserveStr3, true, ReserveStr3);
            } catch (TormetoBEException e) {
                buff.AppendLine(e.Message);
            }
            // The reserve integers default to 0, so a new instance sends 0 through CheckGreater
            // three times, in these three blocks.
            try {
                // 予備数値１番号をチェック
                ValidateReserveInt1(ReserveInt1, true, ReserveInt1);
            } catch (TormetoBEException e) {
                buff.AppendLine(e.Message);
            }
            try {
                // 予備数値２番号をチェック
                ValidateReserveInt2(ReserveInt2, true, ReserveInt2);
            } catch (TormetoBEException e) {
                buff.AppendLine(e.Message);
            }
            try {
                // 予備数値３番号をチェック
                ValidateReserveInt3(ReserveInt3, true, ReserveInt3);
            } catch (TormetoBEException e) {
                buff.AppendLine(e.Message);
            }
            // Last of the checks, so its message, if any, is the final line of the collected text.
            try {
                // 伺書番号設定をチェック
                ValidateUkNumberSetting(UkNumberSetting, true, UkNumberSetting);
            }
            catch (TormetoBEException e)
            {
                buff.AppendLine(e.Message);
            }
            
            // Any collected text means at least one check failed. For example, if only ZanTaxMode
            // is None, buff holds that one line plus a newline, m_InvalidMessage receives it, and
            // the method returns false.
            if (0 < buff.Length) {
                m_InvalidMessage = buff.ToString();
                return false;
            }

            // Reached only when no message was collected. m_InvalidMessage stays empty from the
            // reset at the start.
            return true;
        }

        /// <summary>
        /// 妥当性チェックで不正だった場合のメッセージを返します
        /// </summary>
        /// <returns>不正文字列</returns>
        public String GetInvalidMessage()
        {
            // Returns the text stored by the most recent Validate call, or the empty initial value
            // if Validate has not run. It is not recomputed after properties change.
            return m_InvalidMessage;
        }
        #endregion

        #region CopyTo font=u
        /// <summary>
        /// 自身の値をコピー先にコピーします
        /// </summary>
        /// <param name="obj">コピー先のUkagaiSettingクラス
        /// </param>
        public void CopyTo(BEUkagaiSetting obj)
        {
 			// No field is copied here. Whether this class's settings reach obj depends entirely on
 			// BusinessEntityBase.CopyTo.
 			base.CopyTo(obj);
        }
        #endregion
        #region Clone font=u
        /// <summary>
        /// シャローコピーを行います
        /// </summary>
        /// <returns>
        /// シャローコピーしたUkagaiSettingクラス
        /// </returns>
        public new BEUkagaiSetting Clone()
        {
			// The new modifier hides the base Clone. Only calls made through a BEUkagaiSetting
			// reference return this typed result, while calls through a base or ICloneable
			// reference run the base version. The cast throws InvalidCastException if the base
			// returns a different type.
			return (BEUkagaiSetting)base.Clone();
        }
        #endregion


        #region 表示内文字列取得メソッド font=u
        /// <summary>
        /// DispValueMethod内文字列取得メソッド。
        /// 表示用にUkagaiSettingクラスの値を文字列にして返す。
        /// </summary>
        /// <returns>DispValueMethod内文字列</returns>
        public String DisplayEntity {
            // A new builder is made on each read, but only MasterName is appended. Every instance
            // therefore shows the same text, whatever its field values.
            get {
                StringBuilder buff = new StringBuilder();
                buff.Append(MasterName);
                return buff.ToString();
            }
        }
        #endregion
    }
}
