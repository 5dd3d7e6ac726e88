/*
 * Holds search conditions for reserve subject patterns: for each of Id, AreaUserId, Type and Name
 * it keeps a single value, a list of values and a comparison operator, plus a sort key and
 * direction. Assigning a single value sets that field's operator to Equal, and assigning a list
 * sets it to In. Either setter does this only while the operator is still None, so whichever is
 * assigned first decides, unless the operator is set directly. Validate runs one private check per
 * field through BEReserveKmkHojoPattern's static validators and MessageTool, then joins their
 * messages. The joined text is stored for GetInvalidMessage, so call Validate before reading it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
  /// <summary>
  /// 予約科目検索条件
  /// </summary>
  [Serializable]
  public class BEReserveKmkHojoPatternCondition : BusinessEntityBase
  {
    #region Internal field
    #region Data

    //予約科目ID
    private int m_Id;
    /// <summary>
    /// Stays None until Id, IdCollection or IdOperator is assigned; the Id and IdCollection setters
    /// read it to decide whether to fill in a default.
    /// </summary>
    private WhereQueryOperator m_IdOperator;
    /// <summary>
    /// Starts as an empty list rather than null, so ValidateId can walk it at once; the
    /// IdCollection setter can still replace it with null, which ValidateId treats as no list.
    /// </summary>
    private List<int> m_IdCollection = new List<int>();

    //作成者ID
    private int m_AreaUserId;
    private WhereQueryOperator m_AreaUserIdOperator;
    private List<int> m_AreaUserIdCollection = new List<int>();

    //区分
    private ReserveKmkHojoType m_Type;
    private WhereQueryOperator m_TypeOperator;
    private List<ReserveKmkHojoType> m_TypeCollection = new List<ReserveKmkHojoType>();

    //名称
    private string m_Name;
    private WhereQueryOperator m_NameOperator;
    private List<string> m_NameCollection = new List<string>();

    #endregion

    #region Non mapping field

    /// <summary>
    /// Sorting defaults to Name with direction true; none of the search-field setters change these
    /// two values.
    /// </summary>
    private OrderByType m_OrderBy = OrderByType.Name;
    private bool m_OrderByDirection = true;
    /// <summary>
    /// Cleared at the start of every Validate call, so it only reflects the latest run.
    /// </summary>
    private string m_InvalidMessage = string.Empty;

    #endregion
    #endregion

    #region Constructor

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public BEReserveKmkHojoPatternCondition()
    {
    }

    /// <summary>
    /// 予約科目のIDを条件に設定するコンストラクタ
    /// </summary>
    /// <param name="entityValue">予約科目</param>
    public BEReserveKmkHojoPatternCondition(BEReserveKmkHojoPattern entityValue)
    {
      // Goes through the Id property, so the operator also becomes Equal; entityValue must not be
      // null or this line throws NullReferenceException.
      this.Id = entityValue.Id;
    }

    #endregion

    #region Method

    /// <summary>
    /// 入力ルールチェック
    /// </summary>
    /// <returns>
    /// 入力ルールNG：false
    /// 入力ルールOK ： ture
    /// </returns>
    public bool Validate()
    {
      // Each private check returns either an empty string or a single message, so the builder
      // stays empty only when all five checks pass.
      StringBuilder setError = new StringBuilder();
      this.m_InvalidMessage = string.Empty;

      // 予約科目ID指定の場合
      setError.Append(this.ValidateId());
      // 作成者ID指定の場合
      setError.Append(this.ValidateAreaUserId());
      // 区分指定の場合
      setError.Append(this.ValidateType());
      // 名称指定の場合
      setError.Append(this.ValidateName());
      //並び順
      setError.Append(this.ValidateOrderByType());

      // Any text at all means failure; the joined messages are kept for GetInvalidMessage.
      if (0 < setError.Length)
      {
        this.m_InvalidMessage = setError.ToString();
        return false;
      }

      return true;
    }

    /// <summary>
    /// Reports at most one message. An error on the single Id returns at once and skips the list;
    /// otherwise the first failing list element is reported. Id 0 counts as not set and is not
    /// passed to the validator.
    /// </summary>
    private string ValidateId()
    {
      string _errorString = string.Empty;

      if (this.Id != 0)
      {
        try
        {
          BEReserveKmkHojoPattern.ValidateId(this.Id, true, null);
        }
        catch (TormetoBEException ex)
        {
          _errorString = MessageTool.CreateConditionErrorMessageSingle(ex);
          return _errorString;
        }
      }

      if (this.IdCollection == null)
      {
        return string.Empty;
      }

      // FindIndex stops at the first element whose validation throws, and the lambda records that
      // element's message in _errorString. For a list {5, 8, 9} where 8 throws, _pos is 1 and 9 is
      // never checked.
      int _pos = this.IdCollection.FindIndex(id =>
      {
        try
        {
          BEReserveKmkHojoPattern.ValidateId(id, true, null);
        }
        catch (TormetoBEException ex)
        {
          _errorString = MessageTool.CreateConditionErrorMessageIndividual(ex);
          return true;
        }

        return false;
      });

      // _pos is -1 when no element failed, which includes an empty list.
      if (-1 < _pos)
      {
        return _errorString;
      }

      return string.Empty;
    }

    /// <summary>
    /// Same pattern as ValidateId for the creator ID: a non-zero single value is checked first and
    /// returns its message alone; otherwise the list's first failing element is reported.
    /// </summary>
    private string ValidateAreaUserId()
    {
      string _errorString = string.Empty;

      if (this.AreaUserId != 0)
      {
        try
        {
          BEReserveKmkHojoPattern.ValidateAreaUserId(this.AreaUserId, true, null);
        }
        catch (TormetoBEException ex)
        {
          _errorString = MessageTool.CreateConditionErrorMessageSingle(ex);
          return _errorString;
        }
      }

      if (this.AreaUserIdCollection == null)
      {
        return string.Empty;
      }

      int _pos = this.AreaUserIdCollection.FindIndex(areaUserId =>
      {
        try
        {
          BEReserveKmkHojoPattern.ValidateAreaUserId(areaUserId, true, null);
        }
        catch (TormetoBEException ex)
        {
          _errorString = MessageTool.CreateConditionErrorMessageIndividual(ex);
          return true;
        }

        return false;
      });

      if (-1 < _pos)
      {
        return _errorString;
      }

      return string.Empty;

    }

    /// <summary>
    /// ReserveKmkHojoType.None marks the single type as unset, so only other values are passed to
    /// the validator before the list is scanned.
    /// </summary>
    private string ValidateType()
    {
      string _errorString = string.Empty;

      if (this.Type != ReserveKmkHojoType.None)
      {
        try
        {
          BEReserveKmkHojoPattern.ValidateType(this.Type, true, null);
        }
        catch (TormetoBEException ex)
        {
          _errorString = MessageTool.CreateConditionErrorMessageSingle(ex);
          return _errorString;
        }
      }

      if (this.TypeCollection == null)
      {
        return string.Empty;
      }

      int _pos = this.TypeCollection.FindIndex(type =>
      {
        try
        {
          BEReserveKmkHojoPattern.ValidateType(type, true, null);
        }
        catch (TormetoBEException ex)
        {
          _errorString = MessageTool.CreateConditionErrorMessageIndividual(ex);
          return true;
        }

        return false;
      });

      if (-1 < _pos)
      {
        return _errorString;
      }

      return string.Empty;
    }

    private string ValidateName()
    {
      string _errorString = string.Empty;

      // Name never returns null, so an unset or empty name skips the single-value check; list
      // entries are passed to ValidateName even when they are empty or null.
      if (!string.IsNullOrEmpty(this.Name))
      {
        try
        {
          BEReserveKmkHojoPattern.ValidateName(this.Name, true, null);
        }
        catch (TormetoBEException ex)
        {
          _errorString = MessageTool.CreateConditionErrorMessageSingle(ex);
          return _errorString;
        }
      }

      if (this.NameCollection == null)
      {
        return string.Empty;
      }

      int _pos = this.NameCollection.FindIndex(name =>
      {
        try
        {
          BEReserveKmkHojoPattern.ValidateName(name, true, null);
        }
        catch (TormetoBEException ex)
        {
          _errorString = MessageTool.CreateConditionErrorMessageIndividual(ex);
          return true;
        }

        return false;
      });

      if (-1 < _pos)
      {
        return _errorString;
      }

      return string.Empty;
    }

    /// <summary>
    /// Unlike the field checks, this builds its message directly from the exception text followed
    /// by two line breaks instead of going through MessageTool. OrderBy is checked on every run,
    /// whatever its value.
    /// </summary>
    private string ValidateOrderByType()
    {
      string _resultString = string.Empty;

      try
      {
        EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
      }
      catch (TormetoBEException ex)
      {
        return ex.Message + Environment.NewLine + Environment.NewLine;
      }

      return _resultString;
    }

    #endregion

    #region External method

    /// <summary>
    /// エラー原因を取得する際使用
    /// 入力ルールNG時、InValidateで発生したエラーメッセージを返します
    /// </summary>
    /// <returns>エラーメッセージ</returns>
    public string GetInvalidMessage()
    {
      // Returns the text of the last failed Validate call, or empty if the last run passed or
      // Validate was never called.
      return this.m_InvalidMessage;
    }

    /// <summary>
    /// オブジェクトのコピーを作成する
    /// </summary>
    /// <param name="obj">コピー先オブジェクト</param>
    public void CopyTo(BEReserveKmkHojoPatternCondition obj)
    {
      // The cast selects the base-class CopyTo overload; without it the call would resolve to this
      // same method and recurse.
      this.CopyTo((BusinessEntityBase)obj);
    }

    /// <summary>
    /// オブジェクトの複製を作成する
    /// </summary>
    /// <returns>新規オブジェクト</returns>
    public new BEReserveKmkHojoPatternCondition Clone()
    {
      // Hides the base Clone so callers get the derived type; the copying itself is done by the
      // base implementation.
      return (BEReserveKmkHojoPatternCondition)base.Clone();
    }

    #endregion

    #region External property

    /// <summary>
    /// 予約科目IDの設定/取得をします
    /// </summary>
    public int Id
    {
      get
      {
        return this.m_Id;
      }
      set
      {
        this.m_Id = value;
        // 比較演算子が未設定の場合は、「等しい」を設定する。
        if (this.m_IdOperator == WhereQueryOperator.None)
        {
          this.m_IdOperator = WhereQueryOperator.Equal;
        }
      }
    }

    public List<int> IdCollection
    {
      get
      {
        return this.m_IdCollection;
      }
      set
      {
        // There is no null check: a null list is stored as it is, and the operator still switches
        // to In if it was None.
        this.m_IdCollection = value;
        // 比較演算子が未設定の場合は、「IN」を設定する。
        if (this.m_IdOperator == WhereQueryOperator.None)
        {
          this.m_IdOperator = WhereQueryOperator.In;
        }
      }
    }

    /// <summary>
    /// Setting the operator directly overrides the defaults. Once it is not None, the Id and
    /// IdCollection setters leave it alone, e.g. assigning IdCollection first and then Id keeps In.
    /// </summary>
    public WhereQueryOperator IdOperator
    {
      get
      {
        return this.m_IdOperator;
      }
      set
      {
        this.m_IdOperator = value;
      }
    }

    /// <summary>
    /// 作成者IDの設定/取得をします
    /// </summary>
    public int AreaUserId
    {
      get
      {
        return this.m_AreaUserId;
      }
      set
      {
        this.m_AreaUserId = value;
        // 比較演算子が未設定の場合は、「等しい」を設定する。
        if (this.m_AreaUserIdOperator == WhereQueryOperator.None)
        {
          this.m_AreaUserIdOperator = WhereQueryOperator.Equal;
        }
      }
    }

    public List<int> AreaUserIdCollection
    {
      get
      {
        return this.m_AreaUserIdCollection;
      }
      set
      {
        this.m_AreaUserIdCollection = value;
        // 比較演算子が未設定の場合は、「IN」を設定する。
        if (this.m_AreaUserIdOperator == WhereQueryOperator.None)
        {
          // As with Id, the first of AreaUserId or AreaUserIdCollection assigned fixes the
          // operator unless it is set explicitly.
          this.m_AreaUserIdOperator = WhereQueryOperator.In;
        }
      }
    }

    public WhereQueryOperator AreaUserIdOperator
    {
      get
      {
        return this.m_AreaUserIdOperator;
      }
      set
      {
        this.m_AreaUserIdOperator = value;
      }
    }

    /// <summary>
    /// 区分の設定/取得をします
    /// </summary>
    public ReserveKmkHojoType Type
    {
      get
      {
        return this.m_Type;
      }
      set
      {
        this.m_Type = value;
        // 比較演算子が未設定の場合は、「等しい」を設定する。
        if (this.m_TypeOperator == WhereQueryOperator.None)
        {
          this.m_TypeOperator = WhereQueryOperator.Equal;
        }
      }
    }

    public List<ReserveKmkHojoType> TypeCollection
    {
      get
      {
        return this.m_TypeCollection;
      }
      set
      {
        this.m_TypeCollection = value;
        // 比較演算子が未設定の場合は、「IN」を設定する。
        if (this.m_TypeOperator == WhereQueryOperator.None)
        {
          this.m_TypeOperator = WhereQueryOperator.In;
        }
      }
    }

    public WhereQueryOperator TypeOperator
    {
      get
      {
        return this.m_TypeOperator;
      }
      set
      {
        this.m_TypeOperator = value;
      }
    }

    public string Name
    {
      get
      {
        // The getter turns a stored null into an empty string, so callers and ValidateName see
        // empty rather than null.
        if (this.m_Name != null)
        {
          return this.m_Name;
        }
        return string.Empty;
      }
      set
      {
        this.m_Name = value;
        // 比較演算子が未設定の場合は、「等しい」を設定する。
        if (this.m_NameOperator == WhereQueryOperator.None)
        {
          this.m_NameOperator = WhereQueryOperator.Equal;
        }
      }
    }

    public List<string> NameCollection
    {
      get
      {
        return this.m_NameCollection;
      }
      set
      {
        this.m_NameCollection = value;
        // 比較演算子が未設定の場合は、「IN」を設定する。
        if (this.m_NameOperator == WhereQueryOperator.None)
        {
          // A later assignment to Name does not turn this In back into Equal; only NameOperator
          // can change it.
          this.m_NameOperator = WhereQueryOperator.In;
        }
      }
    }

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

    public OrderByType OrderBy
    {
      get
      {
        return this.m_OrderBy;
      }
      set
      {
        this.m_OrderBy = value;
      }
    }

    public bool OrderByDirection
    {
      get
      {
        return this.m_OrderByDirection;
      }
      set
      {
        this.m_OrderByDirection = value;
      }
    }

    #endregion

    #region Public enum

    /// <summary>
    /// 並び替え用列挙型
    /// </summary>
    public enum OrderByType
    {
      /// <summary>
      /// Although None is the enum's first member, m_OrderBy starts as Name.
      /// </summary>
      None,
      Name,
    }

    #endregion
  }
}
