/*
 * Entity for one 入出金口座設定 row: an ID, the account-information kana text, the linked corporate
 * account ID and an update time, stored in DataMember fields behind properties. Static Validate
 * methods check single values and are also called by BEEBBankSettingCondition. The instance
 * Validate runs them on the current values and gathers every failure message into
 * m_InvalidMessage, which GetInvalidMessage returns afterwards.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
  /// <summary>
  /// 入出金口座設定クラス
  /// </summary>
  [Serializable()]
  [DataContract]
  public class BEEBBankSetting : BusinessEntityBase, ICloneable   , IMasterEntity, IMasterIntId, IEntityUpdateTime
  {
    #region staticメンバ

    /// <summary>物理テーブル名</summary>
    public const string PhysicalTableName = "EBBankSetting";

    /// <summary>物理論理テーブル名</summary>
    public const string MasterName = "入出金口座設定";

        #region IdCaption
        /// <summary>
        /// ID
        /// </summary>
        public const string IdCaption                           = "ID";
        #endregion

        #region EBBankInformationCaption, EBBankInformationLength
        /// <summary>
        /// 口座情報
        /// </summary>
        public const string EBBankInformationCaption            = "口座情報";
        /// <summary>
        /// Passed to EntityValidator.CheckLength as the length limit for EBBankInformation.
        /// </summary>
        public const int EBBankInformationLength                = 104;
        #endregion

        #region BankAccountIdCaption
        /// <summary>
        /// 法人口座ID
        /// </summary>
        public const string BankAccountIdCaption                = "法人口座ID";
        #endregion

        #region UpdateTimeCaption
        /// <summary>
        /// 更新日付時間
        /// </summary>
        public const string UpdateTimeCaption                   = "更新日付時間";
        #endregion

    #endregion

    #region staticメソッド

    #region ValidateId
    /// <summary>ID入力チェック</summary>
    /// <param name="id">妥当性チェック対象となるID</param>
    /// <param name="throwOnError">エラー時に例外をスローするかどうか</param>
    /// <param name="tag">妥当性チェック対象となるオブジェクトの位置を判断するための付加情報</param>
    /// <returns>有効な値が入力されていた場合は<see cref="true"/>、そうでない場合は<see cref="false"/>を返す</returns>
    public static bool ValidateId( int id, bool throwOnError, object tag )
    {
      // throwOnError and the check are handed to ValidateItemHelper, and its result is returned.
      // The check compares id with 0 through EntityValidator.CheckGreater under IdCaption, and tag
      // is passed through unchanged.
      return ValidateItemHelper(
          throwOnError,
          delegate()
          {
            // ID
            EntityValidator.CheckGreater(id, 0, BEEBBankSetting.IdCaption, tag);
          }
        );
    }
    #endregion

    #region ValidateEBBankInformation
    /// <summary>
    /// 口座情報入力チェック
    /// </summary>
    /// <param name="EBBankInformation">妥当性チェック対象となる口座情報</param>
    /// <param name="throwOnError">エラー時に例外をスローするかどうか</param>
    /// <param name="tag">妥当性チェック対象となるオブジェクトの位置を判断するための付加情報</param>
    /// <returns>有効な値が入力されていた場合は<see cref="true"/>、そうでない場合は<see cref="false"/>を返す</returns>
    public static bool ValidateEBBankInformation( string eBBankInformation, bool throwOnError, object tag )
    {
      // The checks run in the order null, length against EBBankInformationLength, then empty.
      // Through the instance property the value is never null, because the setter maps null to an
      // empty string.
      return ValidateItemHelper(
        throwOnError,
        delegate()
        {
            // 口座情報
            EntityValidator.CheckNull((object)eBBankInformation, BEEBBankSetting.EBBankInformationCaption, tag);
            EntityValidator.CheckLength(eBBankInformation, BEEBBankSetting.EBBankInformationLength, BEEBBankSetting.EBBankInformationCaption, tag);
            EntityValidator.CheckEmpty(eBBankInformation, BEEBBankSetting.EBBankInformationCaption, tag);
        }
        );
    }
    #endregion

    #region ValidateBankAccountId
    /// <summary>
    /// 法人口座ID入力チェック
    /// </summary>
    /// <param name="bankAccountId">妥当性チェック対象となる法人口座ID</param>
    /// <param name="throwOnError">エラー時に例外をスローするかどうか</param>
    /// <param name="tag">妥当性チェック対象となるオブジェクトの位置を判断するための付加情報</param>
    /// <returns>有効な値が入力されていた場合は<see cref="true"/>、そうでない場合は<see cref="false"/>を返す</returns>
    public static bool ValidateBankAccountId( int bankAccountId, bool throwOnError, object tag )
    {
      // Uses 1 as the CheckGreater bound, where ValidateId uses 0.
      return ValidateItemHelper(
        throwOnError,
        delegate()
        {
            // 法人口座ID
            EntityValidator.CheckGreater(bankAccountId, 1, BEEBBankSetting.BankAccountIdCaption, tag);
        }
        );
    }
    #endregion

    #endregion

    #region メンバ変数

    /// <summary>
    /// Validateメソッド、GetInvalidMessageメソッドで参照するエラーメッセージ。
    /// </summary>
    private String m_InvalidMessage = String.Empty;

        /// <summary>ID</summary>
    [DataMember()]
    private Int32 m_Id;

        /// <summary>口座情報</summary>
    [DataMember()]
    private String m_EBBankInformation = String.Empty;

        /// <summary>法人口座ID</summary>
    [DataMember()]
    private Int32 m_BankAccountId;

        /// <summary>更新日付時間</summary>
    [DataMember()]
    private System.DateTime m_UpdateTime;

    #endregion

    #region コンストラクタ
    /// <summary>初期化しながらのコンストラクタ</summary>
    public BEEBBankSetting()
        : base()
    {}

    #endregion

    #region プロパティ

    #region ID
    /// <summary>
    /// ID
    /// （InputRequired、PrimaryKey、DisplayNameValue）
    /// </summary>
    [ToStringParameter()]
    [Category("基本情報")]
    [DisplayName(BEEBBankSetting.IdCaption)]
    [Description("口座情報の通し番号")]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [Browsable(true)]
    [ReadOnly(true)]
    [DefaultValue(0)]
    public Int32 Id

    {
      get
      {
          return this.m_Id;
      }

      set
      {
          this.m_Id = value;
      }
    }
    #endregion

    #region EBBankInformation
    /// <summary>
    /// 口座情報
    /// （Length、InputRequired、DisplayNameValue）
    /// </summary>
    [Category("基本情報")]
    [DisplayName(BEEBBankSetting.EBBankInformationCaption)]
    [Description("入出金データを取り込んだ際に表示されるメッセージのカナ文字列")]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [Browsable(true)]
    [ReadOnly(false)]
    [DefaultValue("")]
    public String EBBankInformation

    {
      get
      {
          return this.m_EBBankInformation;
      }

      set
      {
          // Null becomes an empty string and trailing whitespace is removed before storing.
          // Example: "ABC  " is stored as "ABC", while leading spaces are kept. A value that is
          // all spaces ends up empty, which the empty check in ValidateEBBankInformation then
          // sees.
          this.m_EBBankInformation = (value ?? String.Empty).TrimEnd();
      }
    }
    #endregion

    #region BankAccountId
    /// <summary>
    /// 法人口座ID
    /// （InputRequired、ForeignKey、DisplayNameValue）
    /// </summary>
    [ToStringParameter()]
    [Category("基本情報")]
    [DisplayName(BEEBBankSetting.BankAccountIdCaption)]
    [Description("法人口座の情報にひも付くID")]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [Browsable(true)]
    [ReadOnly(false)]
    [DefaultValue(0)]
    public Int32 BankAccountId

    {
      get
      {
          return this.m_BankAccountId;
      }

      set
      {
          this.m_BankAccountId = value;
      }
    }
    #endregion

    #region UpdateTime
    /// <summary>
    /// 更新日付時間
    /// （InputRequired、DefaultValue、DisplayNameValue）
    /// </summary>
    [Category("管理情報")]
    [DisplayName(BEEBBankSetting.UpdateTimeCaption)]
    [Description("データの更新時間を示す（自動更新）")]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [Browsable(true)]
    [ReadOnly(true)]
    [DefaultValue(typeof(System.DateTime), "1900/01/01")]
    public DateTime UpdateTime

    {
        get
        {
          return this.m_UpdateTime;
        }

        set
        {
          this.m_UpdateTime = value;
        }
    }
    #endregion
    #endregion

    #region メソッド
    #region Validate

    /// <summary>
    /// 実体のチェックを行います。
    /// </summary>
    /// <returns>データが正しい場合はtrueを、不正な場合はfalseを返します</returns>
    public bool Validate()
    {
      System.Text.StringBuilder invalidMessageBuilder = new System.Text.StringBuilder();
      // リセット（重要）
      this.m_InvalidMessage = String.Empty;

      #region ID
      try
      {
        // Each field check sits in its own try block with throwOnError set to true, so a
        // TormetoBEException from one is caught and the next check still runs. The value itself is
        // passed as tag. UpdateTime has no step here.
        BEEBBankSetting.ValidateId(this.Id, true, this.Id);
      }
      catch (TormetoBEException e)
      {
        // AppendLine adds a newline after each message, so every failure is on its own line.
        invalidMessageBuilder.AppendLine(e.Message);
      }
      #endregion

      #region 口座情報
      try
      {
        BEEBBankSetting.ValidateEBBankInformation(this.EBBankInformation, true, this.EBBankInformation);
      }
      catch (TormetoBEException e)
      {
        invalidMessageBuilder.AppendLine(e.Message);
      }
      #endregion

      #region 法人口座ID
      try
      {
        BEEBBankSetting.ValidateBankAccountId(this.BankAccountId, true, this.BankAccountId);
      }
      catch (TormetoBEException e)
      {
        invalidMessageBuilder.AppendLine(e.Message);
      }
      #endregion

      // エラーメッセージがあれば、返却値にfalseを返す。なければtrue。
      if (0 < invalidMessageBuilder.Length)
      {
        // Saved only on failure; the reset at the top leaves it empty after a call that passes.
        this.m_InvalidMessage = invalidMessageBuilder.ToString();
        return false;
      }
      return true;
    }

    #endregion Validate

    #region その他

    /// <summary>
    /// GetInvalidMessage
    /// Validateメソッドで参照するメッセージを返します。
    /// </summary>
    /// <returns>メッセージ</returns>
    public string GetInvalidMessage()
    {
      // Empty until a Validate call fails, and cleared again by the next Validate.
      return this.m_InvalidMessage;
    }

    /// <summary>
    /// CopyTo
    /// 指定した入出金口座設定の実態をこのインスタンスの内容でupdateします。
    /// </summary>
    /// <param name="obj">BEEBBankSetting型</param>
		public void CopyTo(BEEBBankSetting obj)
		{
			// Delegates all copying to BusinessEntityBase.CopyTo.
			base.CopyTo(obj);
		}

    /// <summary>
    /// Clone
    /// 現在の入出金口座設定のコピーを作成します。
    /// </summary>
		/// <returns>入出金口座設定</returns>
		public new BEEBBankSetting Clone()
    {
      // Hides the base Clone with new and casts its result; the copy itself comes from the base
      // class.
      return (BEEBBankSetting)base.Clone();
    }

    /// <summary>
    /// 表示用のstringを返します。
    /// </summary>
    [Browsable(false)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DisplayName("表示名")]
    public string DisplayEntity
    {
      get
      {
        // Always just the constant MasterName, whatever the instance holds, so every setting shows
        // the same text.
        StringBuilder displayBuilder = new StringBuilder();
        displayBuilder.Append(BEEBBankSetting.MasterName);
        return displayBuilder.ToString();
      }
    }
    #endregion その他
    #endregion メソッド
}
}
