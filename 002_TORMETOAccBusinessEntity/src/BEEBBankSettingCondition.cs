/*
 * Holds the search conditions for 入出金口座設定 records. It has an ID and a corporate account ID, each
 * with a single value, a WhereQueryOperator and a value list, plus sort order and direction. Value
 * setters pick Equal or InMultipleId while the operator is still Initial, so the first setter
 * called decides the operator. Validate checks each condition with the static validators of
 * BEEBBankSetting and stores the joined messages for GetInvalidMessage, so it must run before that
 * message is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
  /// <summary>
  /// 入出金口座設定条件クラス
  /// </summary>
  [Serializable()]
  public class BEEBBankSettingCondition : BusinessEntityBase
  {
    #region メンバ変数

    /// <summary>
    /// 並び替え順
    /// </summary>
    [EntityColumn("BEEBBankSettingCondition", "OrderBy")]
    private BEEBBankSettingCondition.OrderByType m_OrderBy = BEEBBankSettingCondition.OrderByType.EBBankInformation;

    #region 条件情報

    /// <summary>
    /// ID
    /// </summary>
    [EntityColumn("BEEBBankSettingCondition", "Id")]
    private Int32 m_Id;

    /// <summary>
    /// IDの演算子
    /// </summary>
    [EntityColumn("BEEBBankSettingCondition", "IdOperator")]
    private WhereQueryOperator m_IdOperator;

    /// <summary>
    /// ID(複数)
    /// </summary>
    [EntityColumn("BEEBBankSettingCondition", "IdCollection")]
    private List<Int32> m_IdCollection = new List<Int32>();

    /// <summary>
    /// 法人口座ID
    /// </summary>
    [EntityColumn("BEEBBankSettingCondition", "BankAccountId")]
    private Int32 m_BankAccountId;

    /// <summary>
    /// 法人口座IDの演算子
    /// </summary>
    [EntityColumn("BEEBBankSettingCondition", "BankAccountIdOperator")]
    private WhereQueryOperator m_BankAccountIdOperator;

    /// <summary>
    /// 法人口座ID(複数)
    /// </summary>
    [EntityColumn("BEEBBankSettingCondition", "BankAccountIdCollection")]
    private List<Int32> m_BankAccountIdCollection = new List<Int32>();

    #endregion 条件情報

    #region その他

    /// <summary>
    /// 並び替えが昇順の場合はtrue
    /// </summary>
    [EntityColumn("BEEBBankSettingCondition", "OrderByDirection")]
    private Boolean m_OrderByDirection = true;

    /// <summary>
    /// エラーメッセージ
    /// </summary>
    [EntityColumn("BEEBBankSettingCondition", "InvalidMessage")]
    private String m_InvalidMessage = String.Empty;

    #endregion その他

    #endregion メンバ変数

    /// <summary>既定のコンストラクタです。</summary>
    public BEEBBankSettingCondition() : base()
    {
    }

    /// <summary>共用コンストラクタです。</summary>
    public BEEBBankSettingCondition(BEEBBankSetting entityValue) : this()
    {
      // Copies only the entity's Id, through the setter, so IdOperator becomes Equal. A null
      // entity throws a NullReferenceException.
      this.Id = entityValue.Id;
    }

    #region プロパティ
    #region 条件情報プロパティ

    /// <summary>ID</summary>
    [Category("条件情報")]
    [DisplayName("ID")]
    [Description("口座情報の通し番号")]
    [Browsable(true)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(0)]
    public Int32 Id
    {
      get
      {
        return this.m_Id;
      }

      set
      {
        // Operator auto-selection: with IdOperator still Initial, Id = 7 sets Equal. If
        // IdCollection was assigned first, the operator is already InMultipleId and stays that
        // way.
        this.m_Id = value;
        // 演算子が初期化されていたら"="をセットする。
        if (this.m_IdOperator == WhereQueryOperator.Initial)
        {
          this.m_IdOperator = WhereQueryOperator.Equal;
        }
      }
    }

    /// <summary>
    /// ID(複数)
    /// </summary>
    [DisplayName("ID(複数)")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(null)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public List<Int32> IdCollection
    {
      get
      {
        return this.m_IdCollection;
      }

      set
      {
        // The list is stored by reference and may be null; ValidateId returns no error for a null
        // list.
        this.m_IdCollection = value;
        // 演算子が初期化されていたら"IN 複数のIdを設定するようにする"を設定する。
        if (this.m_IdOperator == WhereQueryOperator.Initial)
        {
          this.m_IdOperator = WhereQueryOperator.InMultipleId;
        }
      }
    }

    /// <summary>ID</summary>
    [Category("条件情報")]
    [DisplayName("ID演算子")]
    [Description("IDに対しての演算子")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(WhereQueryOperator.Initial)]
    [TypeConverter( typeof(System.ComponentModel.EnumConverter))]
    public WhereQueryOperator IdOperator
    {
      get
      {
        return this.m_IdOperator;
      }

      set
      {
        // An operator set explicitly before any value is never overwritten by the value setters;
        // setting Initial re-enables automatic selection.
        this.m_IdOperator = value;
      }
    }

    /// <summary>法人口座ID</summary>
    [Category("条件情報")]
    [DisplayName("法人口座ID")]
    [Description("法人口座の情報にひも付くID")]
    [Browsable(true)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(0)]
    public Int32 BankAccountId
    {
      get
      {
        return this.m_BankAccountId;
      }

      set
      {
        // Same first-setter-wins rule for BankAccountIdOperator. Assigning 0 still sets Equal,
        // although ValidateBankAccountId skips 0.
        this.m_BankAccountId = value;
        // 演算子が初期化されていたら"="をセットする。
        if (this.m_BankAccountIdOperator == WhereQueryOperator.Initial)
        {
          this.m_BankAccountIdOperator = WhereQueryOperator.Equal;
        }
      }
    }

    /// <summary>
    /// 法人口座ID(複数)
    /// </summary>
    [DisplayName("法人口座ID(複数)")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(null)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public List<Int32> BankAccountIdCollection
    {
      get
      {
        return this.m_BankAccountIdCollection;
      }

      set
      {
        // A list assigned while the operator is Initial switches it to InMultipleId.
        this.m_BankAccountIdCollection = value;
        // 演算子が初期化されていたら"IN 複数のIdを設定するようにする"を設定する。
        if (this.m_BankAccountIdOperator == WhereQueryOperator.Initial)
        {
          this.m_BankAccountIdOperator = WhereQueryOperator.InMultipleId;
        }
      }
    }

    /// <summary>法人口座ID</summary>
    [Category("条件情報")]
    [DisplayName("法人口座ID演算子")]
    [Description("法人口座IDに対しての演算子")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(WhereQueryOperator.Initial)]
    [TypeConverter( typeof(System.ComponentModel.EnumConverter))]
    public WhereQueryOperator BankAccountIdOperator
    {
      get
      {
        return this.m_BankAccountIdOperator;
      }

      set
      {
        this.m_BankAccountIdOperator = value;
      }
    }
    #endregion 条件情報プロパティ

    #region その他のプロパティ

    /// <summary>並び替え順</summary>
    [Category("その他")]
    [DisplayName("並び替え順")]
    [Description("取得結果の並び替え順を指定します")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(Acc.BusinessEntity.BEEBBankSettingCondition.OrderByType.EBBankInformation)]
    [TypeConverter( typeof(System.ComponentModel.EnumConverter))]
    public BEEBBankSettingCondition.OrderByType OrderBy
    {
      get
      {
        return this.m_OrderBy;
      }

      set
      {
        // The default is EBBankInformation; any stored value, including an out-of-range cast, is
        // checked later by ValidateOrderByType.
        this.m_OrderBy = value;
      }
    }

    /// <summary>並び替えの昇順または降順</summary>
    [Category("その他")]
    [DisplayName("並び替え昇降順")]
    [Description("True を指定すると「昇順」、False を指定すると「降順」で並び替えられます")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(true)]
    public Boolean OrderByDirection
    {
      get
      {
        return this.m_OrderByDirection;
      }

      set
      {
        // True, the field default, means ascending; Validate does not check this value.
        this.m_OrderByDirection = value;
      }
    }
    #endregion その他のプロパティ

    #endregion

    #region メソッド

    #region Validate

    /// <summary>
    /// 実体のチェックを行います。<br />
    /// データの保存時に自動的にチェックされます。<br />
    /// </summary>
    /// <returns>
    /// データが正しい場合はtrueを、不正な場合はfalseを返します。<br />
    /// 不正な場合の原因はGetInvalidMessage()メソッドで取得して下さい。<br />
    /// </returns>
    public bool Validate()
    {
      // Runs the ID, corporate account ID and sort order checks in that order. Each returns an
      // empty string or one message, and all three always run, so the result can combine several
      // errors.
      StringBuilder invalidMessageBuilder = new StringBuilder();
      // リセット（重要）
      this.m_InvalidMessage = String.Empty;

      // ID
      string strValidateId = this.ValidateId();
      invalidMessageBuilder.Append(strValidateId);

      // 法人口座ID
      string strValidateBankAccountId = this.ValidateBankAccountId();
      invalidMessageBuilder.Append(strValidateBankAccountId);

      // 並び替え順
      string strValidateOrderByType = this.ValidateOrderByType();
      invalidMessageBuilder.Append(strValidateOrderByType);

      // エラーメッセージがあれば、返却値にfalseを返す。なければtrue。
      if (0 < invalidMessageBuilder.Length)
      {
        // Saved only when some check produced text; the reset above clears any earlier message.
        this.m_InvalidMessage = invalidMessageBuilder.ToString();
        return false;
      }
      return true;
    }

    /// <summary>
    /// IDの整合性チェックを行います。
    /// </summary>
    /// <returns>ID入力チェック</returns>
    private string ValidateId()
    {
      // A non-zero Id is checked with BEEBBankSetting.ValidateId, and its failure is returned at
      // once. Otherwise each listed ID is checked until the first one that throws a
      // TormetoBEException. A null or empty list gives an empty result.
      String strValidateId = string.Empty;

      // 条件情報チェック
      if (this.Id != 0)
      {
        try
        {
          BEEBBankSetting.ValidateId(this.Id, true, null);
        }
        catch (TormetoBEException tormetoBEEx)
        {
          strValidateId = MessageTool.CreateConditionErrorMessageSingle(tormetoBEEx);
          return strValidateId;
        }
      }

      // 複数ID入力チェック
      if (this.IdCollection == null)
      {
        return String.Empty;
      }

      if (this.IdCollection.FindIndex(delegate(Int32 id) {
          try
            {
              BEEBBankSetting.ValidateId(id, true, null);
            }
          catch (TormetoBEException tormetoBEEx)
            {
              // List failures use CreateConditionErrorMessageIndividual, while the single-value
              // failure above uses CreateConditionErrorMessageSingle.
              strValidateId = MessageTool.CreateConditionErrorMessageIndividual(tormetoBEEx);
              return true;
            }
          return false;
      }) != -1)
      {
        // Only the first rejected ID's message is returned. Example: for [4, 0, -3], if 0 is
        // rejected, -3 is never checked.
        return strValidateId;
      }

      return String.Empty;
    }

    /// <summary>
    /// 法人口座IDの整合性チェックを行います。
    /// </summary>
    /// <returns>法人口座ID入力チェック</returns>
    private string ValidateBankAccountId()
    {
      String strValidateBankAccountId = string.Empty;

      // 条件情報チェック
      if (this.BankAccountId != 0)
      {
        try
        {
          // 0 is skipped; any other value goes to BEEBBankSetting.ValidateBankAccountId, whose
          // CheckGreater bound is 1 rather than the 0 used for IDs.
          BEEBBankSetting.ValidateBankAccountId(this.BankAccountId, true, null);
        }
        catch (TormetoBEException tormetoBEEx)
        {
          strValidateBankAccountId = MessageTool.CreateConditionErrorMessageSingle(tormetoBEEx);
          return strValidateBankAccountId;
        }
      }

      // 複数法人口座ID入力チェック
      if (this.BankAccountIdCollection == null)
      {
        return String.Empty;
      }

      // Same first-failure scan over the account ID list, with each failure formatted by
      // CreateConditionErrorMessageIndividual.
      if (this.BankAccountIdCollection.FindIndex(delegate(Int32 bankAccountId) {
          try
            {
              BEEBBankSetting.ValidateBankAccountId(bankAccountId, true, null);
            }
          catch (TormetoBEException tormetoBEEx)
            {
              strValidateBankAccountId = MessageTool.CreateConditionErrorMessageIndividual(tormetoBEEx);
              return true;
            }
          return false;
      }) != -1)
      {
        return strValidateBankAccountId;
      }

      return String.Empty;
    }

    /// <summary>
    /// 並び替え順の整合性を行います。
    /// </summary>
    /// <returns>並び替え順入力チェック</returns>
    private string ValidateOrderByType()
    {
      try
      {
        EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
      }
      catch (TormetoBEException tormetoBEEx)
      {
        // The exception text is followed by a literal CR LF pair twice, giving a blank line after
        // it in the combined message.
        return tormetoBEEx.Message + "\r\n\r\n";
      }
      return String.Empty;
    }

    #endregion Validate

    /// <summary>
    /// GetInvalidMessage
    /// 不正データである原因を返します。
    /// </summary>
    /// <returns>不正メッセージ</returns>
    public string GetInvalidMessage()
    {
      // Returns the text saved by the most recent failed Validate; it is empty before any call and
      // after a pass.
      return this.m_InvalidMessage;
    }

    /// <summary>CopyTo</summary>
    /// <param name="obj">Clone先のオブジェクト</param>
		public void CopyTo(BEEBBankSettingCondition obj)
		{
			// All copying is done by BusinessEntityBase.CopyTo.
			base.CopyTo(obj);
		}

		/// <summary>Clone</summary>
    /// <returns>クローンで作成したBEEBBankSettingConditionを返します</returns>
		public new BEEBBankSettingCondition Clone()
    {
      // The new modifier hides the base Clone instead of overriding it; the result of base.Clone
      // is cast to this type.
      return(BEEBBankSettingCondition)base.Clone();
    }
    #endregion メソッド

    #region 列挙型
    /// <summary>
    /// OrderByプロパティで指定するする列挙型
    /// </summary>
    public enum OrderByType
    {
     /// <summary>
     /// None
     /// </summary>
     None,

      /// <summary>
      /// EBBankInformation
      /// </summary>
      EBBankInformation
    }
    #endregion 列挙型
  }
}
