/*
 * Holds the search conditions for 振込元社会保険 transfer-source records. Each filterable field has a
 * single value, a WhereQueryOperator and a list of values, and the class also carries sort order,
 * sort direction and a cache flag. While an operator is still Initial, its value setters choose
 * it: Equal for a single value and InMultipleId for a list, so callers usually set only values.
 * Validate runs one private check per field, each reusing the static validators of BEBankTransfer,
 * and joins their messages into m_InvalidMessage. GetInvalidMessage returns that text, so Validate
 * must run before it is read.
 */
using System;
using System.ComponentModel;
using System.Text;
using TORMETO.BaseFramework;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
  /// <summary>
  /// 振込元社会保険情報条件クラスです。
  /// </summary>
  [Serializable()]
  public class BEBankTransferCondition : TORMETO.BaseFramework.BusinessEntityBase
  {
    #region メンバ変数

    /// <summary>
    /// 並び替え順
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "OrderBy")]
    private BEBankTransferCondition.OrderByType m_OrderBy = BEBankTransferCondition.OrderByType.Code;

    #region 条件情報

    /// <summary>
    /// ID
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "Id")]
    private Int32 m_Id;

    /// <summary>
    /// IDの演算子
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "IdOperator")]
    private WhereQueryOperator m_IdOperator;

    /// <summary>
    /// ID(複数)
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "IdCollection")]
    private List<Int32> m_IdCollection = new List<Int32>();

    /// <summary>
    /// 補助登録番号
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "HojoUnionId")]
    private Int32 m_HojoUnionId;

    /// <summary>
    /// 補助登録番号の演算子
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "HojoUnionIdOperator")]
    private WhereQueryOperator m_HojoUnionIdOperator;

    /// <summary>
    /// 補助登録番号(複数)
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "HojoUnionIdCollection")]
    private List<Int32> m_HojoUnionIdCollection = new List<Int32>();

    /// <summary>
    /// 振込元社会保険名称
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "Name")]
    private String m_Name;

    /// <summary>
    /// 振込元社会保険名称の演算子
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "NameOperator")]
    private WhereQueryOperator m_NameOperator;

    /// <summary>
    /// 振込元社会保険名称(複数)
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "NameCollection")]
    private List<String> m_NameCollection = new List<String>();

    /// <summary>
    /// 振込元社会保険フリガナ
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "Kana")]
    private String m_Kana;

    /// <summary>
    /// 振込元社会保険フリガナの演算子
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "KanaOperator")]
    private WhereQueryOperator m_KanaOperator;

    /// <summary>
    /// 振込元社会保険フリガナ(複数)
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "KanaCollection")]
    private List<String> m_KanaCollection = new List<String>();

    /// <summary>
    /// 金融機関支店ID
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "BankBranchId")]
    private Int32 m_BankBranchId;

    /// <summary>
    /// 金融機関支店IDの演算子
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "BankBranchIdOperator")]
    private WhereQueryOperator m_BankBranchIdOperator;

    /// <summary>
    /// 金融機関支店ID(複数)
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "BankBranchIdCollection")]
    private List<Int32> m_BankBranchIdCollection = new List<Int32>();

    /// <summary>
    /// 振込用法人口座ID
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "BankAccountId")]
    private Int32 m_BankAccountId;

    /// <summary>
    /// 振込用法人口座IDの演算子
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "BankAccountIdOperator")]
    private WhereQueryOperator m_BankAccountIdOperator;

    /// <summary>
    /// 振込用法人口座ID(複数)
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "BankAccountIdCollection")]
    private List<Int32> m_BankAccountIdCollection = new List<Int32>();

    /// <summary>
    /// 更新日付時間
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "UpdateTime")]
    private DateTime m_UpdateTime;

    /// <summary>
    /// 更新日付時間の演算子
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "UpdateTimeOperator")]
    private WhereQueryOperator m_UpdateTimeOperator;

    /// <summary>
    /// 更新日付時間(複数)
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "UpdateTimeCollection")]
    private List<DateTime> m_UpdateTimeCollection = new List<DateTime>();

    #endregion 条件情報

    #region その他

    /// <summary>
    /// 並び替えが昇順の場合はtrue
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "OrderByDirection")]
    private Boolean m_OrderByDirection = true;

    /// <summary>
    /// エラーメッセージ
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "InvalidMessage")]
    private String m_InvalidMessage = String.Empty;

    /// <summary>
    /// マスタキャッシュの使用フラグ(falseはDBから)
    /// </summary>
    [EntityColumn("BEBankTransferCondition", "UseMasterCache")]
    private Boolean m_ByCache ;

    #endregion その他

    #endregion メンバ変数

    /// <summary>既定のコンストラクタです。</summary>
    public BEBankTransferCondition() : base()
    {
    }

    /// <summary>共用コンストラクタです。</summary>
    public BEBankTransferCondition(BEBankTransfer entityValue) : this()
    {
      // Copies only Id from the entity, and does it through the Id setter, so IdOperator becomes
      // Equal; every other condition keeps its default. A null entityValue fails here with a
      // NullReferenceException.
      this.Id = entityValue.Id;
    }

    #region プロパティ
    #region 条件情報プロパティ

    /// <summary>ID</summary>
    [Category("条件情報")]
    [DisplayName("ID")]
    [Description("取込情報から紐付け")]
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
        // The operator is filled in only while it is still Initial, so whichever value setter runs
        // first decides it. Example: setting Id = 5 on a new condition gives IdOperator Equal, and
        // assigning IdCollection afterwards keeps Equal. If IdCollection is assigned first, the
        // operator becomes InMultipleId and a later Id keeps that.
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
        // Stores the caller's list reference instead of copying the items, so later changes to
        // that list show up in this condition. A null list is accepted, and ValidateId then skips
        // the multi-value check.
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
        // Setting an operator directly, before any value, stops the value setters from choosing
        // one. Setting Initial again lets the next value setter pick Equal or InMultipleId.
        this.m_IdOperator = value;
      }
    }

    /// <summary>補助登録番号</summary>
    [Category("条件情報")]
    [DisplayName("補助登録番号")]
    [Description("共通情報の補助登録番号")]
    [Browsable(true)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(0)]
    public Int32 HojoUnionId
    {
      get
      {
        return this.m_HojoUnionId;
      }

      set
      {
        // Same rule as Id: whichever of HojoUnionId or HojoUnionIdCollection is set first fixes
        // HojoUnionIdOperator while it is Initial.
        this.m_HojoUnionId = value;
        // 演算子が初期化されていたら"="をセットする。
        if (this.m_HojoUnionIdOperator == WhereQueryOperator.Initial)
        {
          this.m_HojoUnionIdOperator = WhereQueryOperator.Equal;
        }
      }
    }

    /// <summary>
    /// 補助登録番号(複数)
    /// </summary>
    [DisplayName("補助登録番号(複数)")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(null)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public List<Int32> HojoUnionIdCollection
    {
      get
      {
        return this.m_HojoUnionIdCollection;
      }

      set
      {
        // A list assigned while HojoUnionIdOperator is still Initial switches it to InMultipleId.
        // Null is stored as is, and ValidateHojoUnionId treats it as no list.
        this.m_HojoUnionIdCollection = value;
        // 演算子が初期化されていたら"IN 複数のIdを設定するようにする"を設定する。
        if (this.m_HojoUnionIdOperator == WhereQueryOperator.Initial)
        {
          this.m_HojoUnionIdOperator = WhereQueryOperator.InMultipleId;
        }
      }
    }

    /// <summary>補助登録番号</summary>
    [Category("条件情報")]
    [DisplayName("補助登録番号演算子")]
    [Description("補助登録番号に対しての演算子")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(WhereQueryOperator.Initial)]
    [TypeConverter( typeof(System.ComponentModel.EnumConverter))]
    public WhereQueryOperator HojoUnionIdOperator
    {
      get
      {
        return this.m_HojoUnionIdOperator;
      }

      set
      {
        this.m_HojoUnionIdOperator = value;
      }
    }

    /// <summary>振込元社会保険名称</summary>
    [Category("条件情報")]
    [DisplayName("振込元社会保険名称")]
    [Description("振込元社会保険の名称")]
    [Browsable(true)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue("")]
    public String Name
    {
      get
      {
        // An unset (null) name reads back as an empty string. ValidateName goes through this
        // getter, so it treats null and "" the same and skips the single-name check for both.
        if ( this.m_Name != null)
        {
          return this.m_Name;
        }
        else
        {
          return String.Empty;
        }
      }

      set
      {
        // Storing null is allowed because the getter hides it. Setting even an empty string still
        // moves NameOperator from Initial to Equal.
        this.m_Name = value;
        // 演算子が初期化されていたら"="をセットする。
        if (this.m_NameOperator == WhereQueryOperator.Initial)
        {
          this.m_NameOperator = WhereQueryOperator.Equal;
        }
      }
    }

    /// <summary>
    /// 振込元社会保険名称(複数)
    /// </summary>
    [DisplayName("振込元社会保険名称(複数)")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(null)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public List<String> NameCollection
    {
      get
      {
        return this.m_NameCollection;
      }

      set
      {
        // String lists also get InMultipleId, the same operator the ID lists use.
        this.m_NameCollection = value;
        // 演算子が初期化されていたら"IN 複数のIdを設定するようにする"を設定する。
        if (this.m_NameOperator == WhereQueryOperator.Initial)
        {
          this.m_NameOperator = WhereQueryOperator.InMultipleId;
        }
      }
    }

    /// <summary>振込元社会保険名称</summary>
    [Category("条件情報")]
    [DisplayName("振込元社会保険名称演算子")]
    [Description("振込元社会保険名称に対しての演算子")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(WhereQueryOperator.Initial)]
    [TypeConverter( typeof(System.ComponentModel.EnumConverter))]
    public WhereQueryOperator NameOperator
    {
      get
      {
        return this.m_NameOperator;
      }

      set
      {
        this.m_NameOperator = value;
      }
    }

    /// <summary>振込元社会保険フリガナ</summary>
    [Category("条件情報")]
    [DisplayName("振込元社会保険フリガナ")]
    [Description("振込元社会保険のフリガナ")]
    [Browsable(true)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue("")]
    public String Kana
    {
      get
      {
        // Mirrors Name: a null Kana reads as an empty string, which makes ValidateKana skip the
        // single-value check.
        if ( this.m_Kana != null)
        {
          return this.m_Kana;
        }
        else
        {
          return String.Empty;
        }
      }

      set
      {
        // As with Name, any assignment, null included, moves KanaOperator from Initial to Equal.
        this.m_Kana = value;
        // 演算子が初期化されていたら"="をセットする。
        if (this.m_KanaOperator == WhereQueryOperator.Initial)
        {
          this.m_KanaOperator = WhereQueryOperator.Equal;
        }
      }
    }

    /// <summary>
    /// 振込元社会保険フリガナ(複数)
    /// </summary>
    [DisplayName("振込元社会保険フリガナ(複数)")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(null)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public List<String> KanaCollection
    {
      get
      {
        return this.m_KanaCollection;
      }

      set
      {
        this.m_KanaCollection = value;
        // 演算子が初期化されていたら"IN 複数のIdを設定するようにする"を設定する。
        if (this.m_KanaOperator == WhereQueryOperator.Initial)
        {
          this.m_KanaOperator = WhereQueryOperator.InMultipleId;
        }
      }
    }

    /// <summary>振込元社会保険フリガナ</summary>
    [Category("条件情報")]
    [DisplayName("振込元社会保険フリガナ演算子")]
    [Description("振込元社会保険フリガナに対しての演算子")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(WhereQueryOperator.Initial)]
    [TypeConverter( typeof(System.ComponentModel.EnumConverter))]
    public WhereQueryOperator KanaOperator
    {
      get
      {
        return this.m_KanaOperator;
      }

      set
      {
        this.m_KanaOperator = value;
      }
    }

    /// <summary>金融機関支店ID</summary>
    [Category("条件情報")]
    [DisplayName("金融機関支店ID")]
    [Description("金融機関支店の情報にひも付くID")]
    [Browsable(true)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(0)]
    public Int32 BankBranchId
    {
      get
      {
        return this.m_BankBranchId;
      }

      set
      {
        // Follows the Id pattern: a value of 0 is stored and still sets the operator, but
        // ValidateBankBranchId skips its single-value check for 0.
        this.m_BankBranchId = value;
        // 演算子が初期化されていたら"="をセットする。
        if (this.m_BankBranchIdOperator == WhereQueryOperator.Initial)
        {
          this.m_BankBranchIdOperator = WhereQueryOperator.Equal;
        }
      }
    }

    /// <summary>
    /// 金融機関支店ID(複数)
    /// </summary>
    [DisplayName("金融機関支店ID(複数)")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(null)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public List<Int32> BankBranchIdCollection
    {
      get
      {
        return this.m_BankBranchIdCollection;
      }

      set
      {
        // A branch ID list assigned while the operator is Initial switches it to InMultipleId; a
        // null list is kept and later ignored by ValidateBankBranchId.
        this.m_BankBranchIdCollection = value;
        // 演算子が初期化されていたら"IN 複数のIdを設定するようにする"を設定する。
        if (this.m_BankBranchIdOperator == WhereQueryOperator.Initial)
        {
          this.m_BankBranchIdOperator = WhereQueryOperator.InMultipleId;
        }
      }
    }

    /// <summary>金融機関支店ID</summary>
    [Category("条件情報")]
    [DisplayName("金融機関支店ID演算子")]
    [Description("金融機関支店IDに対しての演算子")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(WhereQueryOperator.Initial)]
    [TypeConverter( typeof(System.ComponentModel.EnumConverter))]
    public WhereQueryOperator BankBranchIdOperator
    {
      get
      {
        return this.m_BankBranchIdOperator;
      }

      set
      {
        this.m_BankBranchIdOperator = value;
      }
    }

    /// <summary>振込用法人口座ID</summary>
    [Category("条件情報")]
    [DisplayName("振込用法人口座ID")]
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
        // Same pattern for the corporate account ID: 0 still sets BankAccountIdOperator to Equal
        // even though ValidateBankAccountId skips 0.
        this.m_BankAccountId = value;
        // 演算子が初期化されていたら"="をセットする。
        if (this.m_BankAccountIdOperator == WhereQueryOperator.Initial)
        {
          this.m_BankAccountIdOperator = WhereQueryOperator.Equal;
        }
      }
    }

    /// <summary>
    /// 振込用法人口座ID(複数)
    /// </summary>
    [DisplayName("振込用法人口座ID(複数)")]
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
        // Assigning the account ID list first fixes BankAccountIdOperator as InMultipleId, and a
        // later single BankAccountId leaves it so.
        this.m_BankAccountIdCollection = value;
        // 演算子が初期化されていたら"IN 複数のIdを設定するようにする"を設定する。
        if (this.m_BankAccountIdOperator == WhereQueryOperator.Initial)
        {
          this.m_BankAccountIdOperator = WhereQueryOperator.InMultipleId;
        }
      }
    }

    /// <summary>振込用法人口座ID</summary>
    [Category("条件情報")]
    [DisplayName("振込用法人口座ID演算子")]
    [Description("振込用法人口座IDに対しての演算子")]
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

    /// <summary>更新日付時間</summary>
    [Category("条件情報")]
    [DisplayName("更新日付時間")]
    [Description("データの更新時間を示す（自動更新）")]
    [Browsable(true)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(typeof(DateTime), "1900/01/01")]
    public DateTime UpdateTime
    {
      get
      {
        return this.m_UpdateTime;
      }

      set
      {
        // Sets UpdateTimeOperator like the other value setters do. Validate has no step for
        // UpdateTime or UpdateTimeCollection, so any date is accepted.
        this.m_UpdateTime = value;
        // 演算子が初期化されていたら"="をセットする。
        if (this.m_UpdateTimeOperator == WhereQueryOperator.Initial)
        {
          this.m_UpdateTimeOperator = WhereQueryOperator.Equal;
        }
      }
    }

    /// <summary>
    /// 更新日付時間(複数)
    /// </summary>
    [DisplayName("更新日付時間(複数)")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(null)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public List<DateTime> UpdateTimeCollection
    {
      get
      {
        return this.m_UpdateTimeCollection;
      }

      set
      {
        // Date lists also use InMultipleId when the operator is still Initial.
        this.m_UpdateTimeCollection = value;
        // 演算子が初期化されていたら"IN 複数のIdを設定するようにする"を設定する。
        if (this.m_UpdateTimeOperator == WhereQueryOperator.Initial)
        {
          this.m_UpdateTimeOperator = WhereQueryOperator.InMultipleId;
        }
      }
    }

    /// <summary>更新日付時間</summary>
    [Category("条件情報")]
    [DisplayName("更新日付時間演算子")]
    [Description("更新日付時間に対しての演算子")]
    [Browsable(false)]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(WhereQueryOperator.Initial)]
    [TypeConverter( typeof(System.ComponentModel.EnumConverter))]
    public WhereQueryOperator UpdateTimeOperator
    {
      get
      {
        return this.m_UpdateTimeOperator;
      }

      set
      {
        this.m_UpdateTimeOperator = value;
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
    [DefaultValue(Acc.BusinessEntity.BEBankTransferCondition.OrderByType.Code)]
    [TypeConverter( typeof(System.ComponentModel.EnumConverter))]
    public BEBankTransferCondition.OrderByType OrderBy
    {
      get
      {
        return this.m_OrderBy;
      }

      set
      {
        // Any OrderByType value is stored here, including an integer cast outside the enum; the
        // value is checked later by ValidateOrderByType.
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
        // True, the field default, means ascending and false means descending, per the attribute
        // description. Validate does not check this value.
        this.m_OrderByDirection = value;
      }
    }

    /// <summary>
    /// マスタキャッシュの使用フラグ(falseはDBから)
    /// </summary>
    [Category("その他")]
    [DisplayName("マスタキャッシュ使用フラグ")]
    [Description("trueはﾏｽﾀｷｬｯｼｭから、falseはDBから取得")]
    [ReadOnly(false)]
    [Browsable(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [DynamicPropertyFilter("DesignModeProperty", "True")]
    [DefaultValue(false)]
    public Boolean ByCache
    {
        get
        {
            return this.m_ByCache;
        }
        set
        {
            // A plain flag with no check. Per its description, true reads from the master cache
            // and false reads from the database; the field starts as false.
            this.m_ByCache = value;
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
      // Each private check returns either an empty string or one formatted message. The results
      // are appended in a fixed order: ID, 補助登録番号, name, kana, branch, account, then sort order.
      // Every check runs even after an earlier one fails, so the final text can hold several
      // errors.
      StringBuilder invalidMessageBuilder = new StringBuilder();
      // リセット（重要）
      this.m_InvalidMessage = String.Empty;

      // ID
      string strValidateId = this.ValidateId();
      // m_InvalidMessage is cleared just above so that a message from an earlier failed call does
      // not survive a later successful one.
      invalidMessageBuilder.Append(strValidateId);

      // 補助登録番号
      string strValidateHojoUnionId = this.ValidateHojoUnionId();
      invalidMessageBuilder.Append(strValidateHojoUnionId);

      // 振込元社会保険名称
      string strValidateName = this.ValidateName();
      invalidMessageBuilder.Append(strValidateName);

      // 振込元社会保険フリガナ
      string strValidateKana = this.ValidateKana();
      invalidMessageBuilder.Append(strValidateKana);

      // 金融機関支店ID
      string strValidateBankBranchId = this.ValidateBankBranchId();
      invalidMessageBuilder.Append(strValidateBankBranchId);

      // 振込用法人口座ID
      string strValidateBankAccountId = this.ValidateBankAccountId();
      invalidMessageBuilder.Append(strValidateBankAccountId);

      // 並び替え順
      string strValidateOrderByType = this.ValidateOrderByType();
      // Sort order is checked last, so its message, if any, ends the combined text.
      invalidMessageBuilder.Append(strValidateOrderByType);

      // エラーメッセージがあれば、返却値にfalseを返す。なければtrue。
      if (0 < invalidMessageBuilder.Length)
      {
        // Reached only when at least one check produced text. The builder's length is the only
        // test, so any non-empty string returned by a check counts as a failure.
        this.m_InvalidMessage = invalidMessageBuilder.ToString();
        return false;
      }
      // m_InvalidMessage stays empty on success because of the reset at the start.
      return true;
    }

    /// <summary>
    /// IDの整合性チェックを行います。
    /// </summary>
    /// <returns>ID入力チェック</returns>
    private string ValidateId()
    {
      // 0 counts as no single ID given, so only a non-zero Id is checked. If that check fails, its
      // message is returned at once and the list is not examined. Otherwise the list is checked
      // element by element.
      String strValidateId = string.Empty;

      // 条件情報チェック
      if (this.Id != 0)
      {
        try
        {
          BEBankTransfer.ValidateId(this.Id, true, null);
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
        // A null list, which the setter allows, means there is nothing more to check.
        return String.Empty;
      }

      // FindIndex stops at the first element whose check throws a TormetoBEException. The delegate
      // stores that element's message in the captured local and returns true, so only the first
      // bad ID is reported. Example: for [3, -1, -2], if the check rejects -1, the message for -1
      // is kept and -2 is never checked.
      if (this.IdCollection.FindIndex(delegate(Int32 id) {
          try
            {
              BEBankTransfer.ValidateId(id, true, null);
            }
          catch (TormetoBEException tormetoBEEx)
            {
              strValidateId = MessageTool.CreateConditionErrorMessageSingle(tormetoBEEx);
              return true;
            }
          return false;
      }) != -1)
      {
        return strValidateId;
      }

      // An empty list makes FindIndex return -1, so it also ends here with no error.
      return String.Empty;
    }

    /// <summary>
    /// 補助登録番号の整合性チェックを行います。
    /// </summary>
    /// <returns>補助登録番号入力チェック</returns>
    private string ValidateHojoUnionId()
    {
      // Same two-stage check as ValidateId, using BEBankTransfer.ValidateHojoUnionId: the non-zero
      // single value first, then the list up to its first failure.
      String strValidateHojoUnionId = string.Empty;

      // 条件情報チェック
      if (this.HojoUnionId != 0)
      {
        try
        {
          BEBankTransfer.ValidateHojoUnionId(this.HojoUnionId, true, null);
        }
        catch (TormetoBEException tormetoBEEx)
        {
          strValidateHojoUnionId = MessageTool.CreateConditionErrorMessageSingle(tormetoBEEx);
          return strValidateHojoUnionId;
        }
      }

      // 複数補助登録番号入力チェック
      if (this.HojoUnionIdCollection == null)
      {
        return String.Empty;
      }

      if (this.HojoUnionIdCollection.FindIndex(delegate(Int32 id) {
          try
            {
              BEBankTransfer.ValidateHojoUnionId(id, true, null);
            }
          catch (TormetoBEException tormetoBEEx)
            {
              strValidateHojoUnionId = MessageTool.CreateConditionErrorMessageSingle(tormetoBEEx);
              return true;
            }
          return false;
      }) != -1)
      {
        return strValidateHojoUnionId;
      }

      return String.Empty;
    }

    /// <summary>
    /// 振込元社会保険名称の整合性チェックを行います。
    /// </summary>
    /// <returns>振込元社会保険名称入力チェック</returns>
    private string ValidateName()
    {
      // Reads Name through its getter, so a null name is skipped like an empty one. List entries
      // get no such filter: an empty string inside NameCollection is still passed to
      // BEBankTransfer.ValidateName.
      String strValidateName = string.Empty;

      if (!String.IsNullOrEmpty(this.Name))
      {
      // 条件情報チェック
        try
        {
          BEBankTransfer.ValidateName(this.Name, true, null);
        }
        catch (TormetoBEException tormetoBEEx)
        {
          strValidateName = MessageTool.CreateConditionErrorMessageSingle(tormetoBEEx);
          return strValidateName;
        }
      }

      // 複数振込元社会保険名称入力チェック
      if (this.NameCollection == null)
      {
        return String.Empty;
      }

      // Names in the list are checked in order, and the first one rejected supplies the returned
      // message.
      if (this.NameCollection.FindIndex(delegate(String name) {
          try
            {
              BEBankTransfer.ValidateName(name, true, null);
            }
          catch (TormetoBEException tormetoBEEx)
            {
              strValidateName = MessageTool.CreateConditionErrorMessageSingle(tormetoBEEx);
              return true;
            }
          return false;
      }) != -1)
      {
        return strValidateName;
      }

      return String.Empty;
    }

    /// <summary>
    /// 振込元社会保険フリガナの整合性チェックを行います。
    /// </summary>
    /// <returns>振込元社会保険フリガナ入力チェック</returns>
    private string ValidateKana()
    {
      // A single-kana failure is returned straight from the catch block. List failures are
      // formatted with CreateConditionErrorMessageIndividual, while the single value uses
      // CreateConditionErrorMessageSingle.
      if (!String.IsNullOrEmpty(this.Kana))
      {
        try
        {
          // 条件情報チェック
          BEBankTransfer.ValidateKana(this.Kana, true, null);
        }
        catch (TormetoBEException tormetoBEEx)
        {
          return MessageTool.CreateConditionErrorMessageSingle(tormetoBEEx);
        }
      }

      // 複数振込元社会保険フリガナ入力チェック
      if (this.KanaCollection == null)
      {
        return String.Empty;
      }

      // Declared only after the single-value check, since only the list path needs a variable
      // captured by the delegate.
      string strValidateKana = String.Empty;

      if (this.KanaCollection.FindIndex(delegate(String kana) {
          try
            {
              BEBankTransfer.ValidateKana(kana, true, null);
            }
          catch (TormetoBEException tormetoBEEx)
            {
              strValidateKana = MessageTool.CreateConditionErrorMessageIndividual(tormetoBEEx);
              return true;
            }
          return false;
      }) != -1)
      {
        return strValidateKana;
      }

      return String.Empty;
    }

    /// <summary>
    /// 金融機関支店IDの整合性チェックを行います。
    /// </summary>
    /// <returns>金融機関支店ID入力チェック</returns>
    private string ValidateBankBranchId()
    {
      // Checks the non-zero single branch ID first, then each listed ID, both through
      // BEBankTransfer.ValidateBankBranchId; the first failure ends the check.
      String strValidateBankBranchId = string.Empty;

      // 条件情報チェック
      if (this.BankBranchId != 0)
      {
        try
        {
          BEBankTransfer.ValidateBankBranchId(this.BankBranchId, true, null);
        }
        catch (TormetoBEException tormetoBEEx)
        {
          strValidateBankBranchId = MessageTool.CreateConditionErrorMessageSingle(tormetoBEEx);
          return strValidateBankBranchId;
        }
      }

      // 複数金融機関支店ID入力チェック
      if (this.BankBranchIdCollection == null)
      {
        return String.Empty;
      }

      if (this.BankBranchIdCollection.FindIndex(delegate(Int32 id) {
          try
            {
              BEBankTransfer.ValidateBankBranchId(id, true, null);
            }
          catch (TormetoBEException tormetoBEEx)
            {
              strValidateBankBranchId = MessageTool.CreateConditionErrorMessageSingle(tormetoBEEx);
              return true;
            }
          return false;
      }) != -1)
      {
        return strValidateBankBranchId;
      }

      return String.Empty;
    }

    /// <summary>
    /// 振込用法人口座IDの整合性チェックを行います。
    /// </summary>
    /// <returns>振込用法人口座ID入力チェック</returns>
    private string ValidateBankAccountId()
    {
      // Same flow for the corporate account ID, through BEBankTransfer.ValidateBankAccountId; 0
      // skips the single-value check.
      String strValidateBankAccountId = string.Empty;

      // 条件情報チェック
      if (this.BankAccountId != 0)
      {
        try
        {
          BEBankTransfer.ValidateBankAccountId(this.BankAccountId, true, null);
        }
        catch (TormetoBEException tormetoBEEx)
        {
          strValidateBankAccountId = MessageTool.CreateConditionErrorMessageSingle(tormetoBEEx);
          return strValidateBankAccountId;
        }
      }

      // 複数振込用法人口座ID入力チェック
      if (this.BankAccountIdCollection == null)
      {
        return String.Empty;
      }

      if (this.BankAccountIdCollection.FindIndex(delegate(Int32 id) {
          try
            {
              BEBankTransfer.ValidateBankAccountId(id, true, null);
            }
          catch (TormetoBEException tormetoBEEx)
            {
              strValidateBankAccountId = MessageTool.CreateConditionErrorMessageSingle(tormetoBEEx);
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
      // Unlike the field checks, the message is not formatted by MessageTool. The exception text
      // is used directly, followed by two Environment.NewLine, which leaves a blank line after it
      // in the combined message.
      try
      {
        EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
      }
      catch (TormetoBEException tormetoBEEx)
      {
        return tormetoBEEx.Message + Environment.NewLine + Environment.NewLine;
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
      // Returns the text saved by the last Validate call that failed. It is empty before any
      // Validate call and after a successful one.
      return this.m_InvalidMessage;
    }

    /// <summary>CopyTo</summary>
    /// <param name="obj">Clone先のオブジェクト</param>
		public void CopyTo(BEBankTransferCondition obj)
		{
			// All copying is left to BusinessEntityBase.CopyTo; this overload only narrows the
			// parameter type.
			base.CopyTo(obj);
		}

		/// <summary>Clone</summary>
    /// <returns>クローンで作成したBEBankTransferConditionを返します</returns>
		public new BEBankTransferCondition Clone()
    {
      // The new modifier hides the base Clone rather than overriding it, so a caller holding the
      // object as BusinessEntityBase gets the base method. This method only casts the base result
      // back to BEBankTransferCondition.
      return(BEBankTransferCondition)base.Clone();
    }
    #endregion メソッド

    #region 列挙型
    /// <summary>
    /// OrderByプロパティで指定するされる列挙型
    /// </summary>
    public enum OrderByType
    {
     /// <summary>
     /// None
     /// </summary>
     None,

      /// <summary>
      /// Code
      /// </summary>
      Code
    }
    #endregion 列挙型
  }
}
