/*
 * Models a service category record for the electronic disclosure system: an ID, a kind (Bu or
 * CommonBu), a business category ID, a service category ID, a link-target flag, code, office name,
 * name, update time and output order. The static Validate* methods each wrap EntityValidator
 * checks in ValidateItemHelper. ValidateMgrBuId ties MgrId and BuId to the kind, and IsTarget
 * makes the code and office name rules stricter. Validate calls the checks one by one with
 * throwOnError true, collects every TormetoBEException message, and stores the text for
 * GetInvalidMessage. The string setters turn null into empty and trim trailing spaces before any
 * check sees the value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
  /// <summary>
  /// 電子開示システムサービス区分
  /// [WamBu] 電子開示システムサービス区分の物理テーブル名
  /// </summary>
  public class BEWamBu : BusinessEntityBase, ICloneable, IMasterEntity,
    IMasterIntId, IEntityId, IEntityUpdateTime, IMasterCodeAndName
  {
    #region Public Const

    #region Master property

    /// <summary>マスタ項目</summary>
    public const string MasterName = "電子開示システムサービス区分";

    /// <summary>マスタ(共通)項目</summary>
    public const string MasterNameCommon = "電子開示システム共通サービス区分";

    #endregion

    #region Field Name

    #region Primary key

    public const string IdCaption = "ID";

    #endregion
    #region Not Primary key

    public const string TypeCaption = "区分";

    public const string MgrIdCaption = "事業区分ID";

    public const string BuIdCaption = "サービス区分ID";

    public const string IsTargetCaption = "連携対象";

    public const string CodeCaption = "サービスコード";

    /// <summary>
    /// Used as the exact length for target codes and as the upper limit for other codes in
    /// ValidateCode.
    /// </summary>
    public const int CodeLength = 8;

    public const string OfficeNameCaption = "事業所名";

    /// <summary>
    /// The maximum office name length passed to CheckUnicodeLength in both branches of
    /// ValidateOfficeName.
    /// </summary>
    public const int OfficeNameLength = 256;

    public const string NameCaption = "サービス名";

    public const string UpdateTimeCaption = "更新日付時間";

    public const string OrderNumberCaption = "出力順位";

    #endregion

    #endregion

    #endregion

    #region Method

    #region ID

    #region Validate

    public static bool ValidateId(int id, bool throwOnError, object tag)
    {
      return ValidateItemHelper(throwOnError, () =>
      {
        EntityValidator.CheckGreater<int>(id, 0, IdCaption, tag);
      });
    }

    #endregion
    #endregion
    #region Type

    #region Validate

    public static bool ValidateType(
      WamMgrBuType type, bool throwOnError, object tag)
    {
      // Works in two stages: the enum check rejects values not defined in WamMgrBuType, and then
      // only Bu and CommonBu pass, so any other defined kind is refused with
      // TormetoBEEnumException.
      return ValidateItemHelper(throwOnError, () =>
      {
        // 値として列挙型内に定義された値以外が設定できないようにする。
        EntityValidator.CheckEnum(type, typeof(WamMgrBuType),
          TypeCaption, tag);

        // サービス区分または共通サービス区分以外は設定できないようにする。
        if ((type != WamMgrBuType.Bu) && (type != WamMgrBuType.CommonBu))
        {
          throw new TormetoBEEnumException(TypeCaption,
            string.Format(
            "{0}にWamMgrBuType.Buまたは" +
            "WamMgrBuType.CommonBu以外を" +
            "設定することはできません。",
            TypeCaption),
            tag);
        }
      });
    }

    #endregion
    #endregion
    #region MgrId

    #region Validate

    public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
    {
      return ValidateItemHelper(throwOnError, () =>
      {
        EntityValidator.CheckGreater<int>(mgrId, 0,
          MgrIdCaption, tag);
      });
    }

    #endregion
    #endregion
    #region BuId

    #region Validate

    public static bool ValidateBuId(int buId, bool throwOnError, object tag)
    {
      return ValidateItemHelper(throwOnError, () =>
      {
        EntityValidator.CheckGreater<int>(buId, 0,
          BuIdCaption, tag);
      });
    }

    #endregion
    #endregion
    #region MgrId & BuId

    #region Validate

    /// <summary>
    /// ［事業区分ID・サービス区分ID］の入力ルールチェック
    /// </summary>
    /// <param name="mgrId">事業区分ID</param>
    /// <param name="buId">サービス区分ID</param>
    /// <param name="throwOnError">入力ルールNG時、例外発生</param>
    /// <param name="tag">メッセージBOX表示で利用</param>
    /// <returns>入力ルールOK：true</returns>
    public static bool ValidateMgrBuId(
      int mgrId, int buId, WamMgrBuType type, bool throwOnError, object tag)
    {
      // Repeats the single MgrId, BuId and Type checks first, so a value rejected there throws
      // before the pairing rule. Bu needs MgrId 0 and BuId of at least 1; CommonBu needs MgrId of
      // at least 1 and BuId 0. For example, Bu with MgrId 0 and BuId 12 passes the rule, while
      // CommonBu with MgrId 4 and BuId 12 throws.
      return ValidateItemHelper(throwOnError, () =>
      {
        ValidateMgrId(mgrId, true, tag);
        ValidateBuId(buId, true, tag);
        ValidateType(type, true, tag);

        if (type == WamMgrBuType.Bu)
        {
          if (mgrId != 0 || buId <= 0)
          {
            throw new TormetoBEException(
              string.Join(", ", new string[] { MgrIdCaption, BuIdCaption }),
              "区分がサービス区分の場合は、" +
              "事業区分IDに 0 、" +
              "サービス区分ID に 1 以上を設定してください。",
              tag);
          }
        }
        else if (type == WamMgrBuType.CommonBu)
        {
          if (mgrId <= 0 || buId != 0)
          {
            throw new TormetoBEException(
              string.Join(", ", new string[] { MgrIdCaption, BuIdCaption }),
              "区分が共通サービス区分の場合は、" +
              "事業区分IDに 1 以上 、" +
              "サービス区分ID に 0 を設定してください。",
              tag);
          }
        }
      });
    }

    #endregion
    #endregion
    #region Code

    #region Validate

    public static bool ValidateCode(string code, bool isTarget, bool throwOnError, object tag)
    {
      return ValidateItemHelper(throwOnError, () =>
      {
        // When isTarget is true, the code length goes through CheckEqualLength against CodeLength;
        // otherwise CheckLength is used against the same value. Both branches apply the null,
        // half-width and numeric checks.
        if (isTarget)
        {
          // NULL
          EntityValidator.CheckNull(code, CodeCaption, tag);
          // 必須チェック
          EntityValidator.CheckEqualLength(code, CodeLength, false, CodeCaption, tag);
          // 半角文字チェック
          EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
          // 半角数字チェック
          EntityValidator.CheckNumber(code, CodeCaption, tag);
        }
        else
        {
          // NULL
          EntityValidator.CheckNull(code, CodeCaption, tag);
          // 桁数制限
          EntityValidator.CheckLength(code, CodeLength, CodeCaption, tag);
          // 半角文字チェック
          EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
          // 半角数字チェック
          EntityValidator.CheckNumber(code, CodeCaption, tag);
        }
      });
    }

    #endregion
    #endregion
    #region OfficeName

    #region Validate

    public static bool ValidateOfficeName(
      string officeName, bool isTarget, bool throwOnError, object tag)
    {
      return ValidateItemHelper(throwOnError, () =>
      {
        // Only a target record gets the extra CheckEmpty step; both branches check for null and
        // limit the length to OfficeNameLength.
        if (isTarget)
        {
          // NULL
          EntityValidator.CheckNull(officeName, OfficeNameCaption, tag);
          // 桁数制限
          EntityValidator.CheckUnicodeLength(
            officeName, OfficeNameLength, OfficeNameCaption, tag);
          // 空文字
          EntityValidator.CheckEmpty(officeName, OfficeNameCaption, tag);
        }
        else
        {
          // NULL
          EntityValidator.CheckNull(officeName, OfficeNameCaption, tag);
          // 桁数制限
          EntityValidator.CheckUnicodeLength(
            officeName, OfficeNameLength, OfficeNameCaption, tag);
        }
      });
    }

    #endregion
    #endregion
    #region Validate

    #region 入力ルールチェック

    /// <summary>
    /// Validate()使用時、エラー発生箇所を返却します。
    /// Validate()を使用する場合は、Validate処理後利用してください。
    /// </summary>
    /// <returns>エラーメッセージ</returns>
    public string GetInvalidMessage()
    {
      return this.m_InvalidMessage;
    }

    /// <summary>
    /// このデータ属性で保有する全てのデータ属性インスタンスの入力ルールをチェックします。
    /// </summary>
    /// <returns>入力ルールNG： false</returns>
    public bool Validate()
    {
      // Each check below runs in its own try block, so every failure is gathered. Because
      // ValidateMgrBuId re-runs the MgrId, BuId and Type checks, a value that fails one of them
      // can add its message a second time.
      StringBuilder setError = new StringBuilder();
      this.m_InvalidMessage = string.Empty;

      #region ID

      // ID
      try
      {
        // Each single check passes the checked value itself as its tag.
        ValidateId(this.Id, true, this.Id);
      }
      catch (TormetoBEException ex)
      {
        setError.AppendLine(ex.Message);
      }

      #endregion

      #region  Type

      // Type
      try
      {
        ValidateType(this.Type, true, this.Type);
      }
      catch (TormetoBEException ex)
      {
        setError.AppendLine(ex.Message);
      }
      #endregion

      #region MgrId

      // MgrId
      try
      {
        ValidateMgrId(this.MgrId, true, this.MgrId);
      }
      catch (TormetoBEException ex)
      {
        setError.AppendLine(ex.Message);
      }
      #endregion

      #region BuId

      // BuId
      try
      {
        ValidateBuId(this.BuId, true, this.BuId);
      }
      catch (TormetoBEException ex)
      {
        setError.AppendLine(ex.Message);
      }
      #endregion

      #region MgrId & BuId

      // MgrId & BuId
      try
      {
        // The tag is a PTuple of both IDs; the pairing rule depends on Type, so a Type rejected
        // above also fails here.
        ValidateMgrBuId(
          this.MgrId, this.BuId, this.Type,
          true, PTuple.Create(this.MgrId, this.BuId));
      }
      catch (TormetoBEException ex)
      {
        setError.AppendLine(ex.Message);
      }
      #endregion

      #region Code

      // Code
      try
      {
        // IsTarget chooses the stricter code rules here and the stricter office name rules below;
        // the setters have already turned null into empty for both values.
        ValidateCode(this.Code, this.IsTarget,true, this.Code);
      }
      catch (TormetoBEException ex)
      {
        setError.AppendLine(ex.Message);
      }
      #endregion

      #region OfficeName

      // OfficeName
      try
      {
        ValidateOfficeName(this.OfficeName, this.IsTarget, true, this.OfficeName);
      }
      catch (TormetoBEException ex)
      {
        setError.AppendLine(ex.Message);
      }
      #endregion

      //エラーメッセージが存在している時、保持
      if (0 < setError.Length)
      {
        this.m_InvalidMessage = setError.ToString();
        return false;
      }

      return true;
    }

    #endregion

    #endregion

    #endregion

    #region External Method

    /// <summary>
    /// オブジェクトのコピーを作成する
    /// </summary>
    /// <param name="obj">コピー先オブジェクト</param>
    public void CopyTo(BEWamBu obj)
    {
      this.CopyTo((BusinessEntityBase)obj);
    }

    /// <summary>
    /// オブジェクトの複製を作成する
    /// </summary>
    /// <returns>新規オブジェクト</returns>
    public new BEWamBu Clone()
    {
      return (BEWamBu)base.Clone();
    }

    #endregion

    #region External property

    #region Primary key

    /// <summary>
    /// ［ID］の設定/取得をします
    /// </summary>
    [ToStringParameter]
    public int Id
    {
      get;
      set;
    }

    #endregion
    #region Not Primary key

    /// <summary>
    /// ［区分］の設定/取得をします
    /// </summary>
    [ToStringParameter]
    public WamMgrBuType Type
    {
      get;
      set;
    }

    /// <summary>
    /// ［事業区分ID］の設定/取得をします
    /// </summary>
    [ToStringParameter]
    public int MgrId
    {
      get;
      set;
    }

    /// <summary>
    /// ［サービス区分ID］の設定/取得をします
    /// </summary>
    [ToStringParameter]
    public int BuId
    {
      get;
      set;
    }

    /// <summary>
    /// ［連携対象］の設定/取得をします
    /// </summary>
    public bool IsTarget
    {
      get;
      set;
    }

    private string m_Code = string.Empty;
    /// <summary>
    /// ［サービスコード］の設定/取得をします
    /// </summary>
    [ToStringParameter]
    public string Code
    {
      get { return this.m_Code; }
      // Null becomes empty and trailing whitespace is trimmed, e.g. "0012  " is stored as "0012",
      // so ValidateCode measures the trimmed length.
      set { this.m_Code = (value ?? string.Empty).TrimEnd(); }
    }

    private string m_OfficeName = string.Empty;
    /// <summary>
    /// ［事業所名］の設定/取得をします
    /// </summary>
    [ToStringParameter]
    public string OfficeName
    {
      get { return this.m_OfficeName; }
      // Same normalization as Code, so ValidateOfficeName checks the length of the trimmed text.
      set { this.m_OfficeName = (value ?? string.Empty).TrimEnd(); }
    }

    private string m_Name = string.Empty;
    /// <summary>
    /// ［サービス名］の設定/取得をします
    /// </summary>
    [ToStringParameter]
    public string Name
    {
      get { return this.m_Name; }
      // Name gets the same normalization, but Validate does not check it.
      set { this.m_Name = (value ?? string.Empty).TrimEnd(); }
    }

    /// <summary>
    /// ［更新日付時間］の設定/取得をします
    /// </summary>
    public DateTime UpdateTime
    {
      get;
      set;
    }

    /// <summary>
    /// ［出力順位］の設定/取得をします
    /// </summary>
    [ToStringParameter]
    public int OrderNumber
    {
      get;
      set;
    }

    #endregion

    #endregion

    #region Internal field

    /// <summary>
    /// Cleared at the start of each Validate and holds the joined messages only after a failed run.
    /// </summary>
    private string m_InvalidMessage = string.Empty;

    #endregion

    #region IMasterEntity メンバ

    public string DisplayEntity
    {
      get
      {
        // Returns MasterName whatever the Type, including for CommonBu records.
        return MasterName;
      }
    }

    #endregion
  }
}
