/*
 * Represents one row of the JournalRem master, a journal summary line with its label, and checks
 * its values. Each column has a caption constant and, for strings, a maximum length. The public
 * static Validate* methods wrap EntityValidator checks in BusinessEntityBase.ValidateItemHelper,
 * so callers choose between an exception and a bool through throwOnError. The instance Validate
 * runs the nine column checks in exception mode and gathers every message for GetInvalidMessage.
 * String setters turn null into an empty string and trim trailing whitespace before storing, so
 * length and space checks see the trimmed text.
 */
namespace TORMETO.Acc.BusinessEntity 
{
  using System;
  using System.Collections.Generic;
  using System.Text;
  using TORMETO.BaseFramework;

  /// <summary>
  /// 仕訳摘要・フセンのマスタを表現します。
  /// </summary>
  [Serializable]
  public class BEJournalRem : BusinessEntityBase, IRem, ICloneable, IBusinessEntityBase, IMasterEntity, IEntityId, IEntityUpdateTime
  {
    /// <summary>
    /// 仕訳摘要・フセンのマスタの物理テーブル名
    /// </summary>
    public const System.String PhysicalTableName = "JournalRem";

    /// <summary>
    /// 仕訳摘要・フセンのマスタ名
    /// </summary>
    public const System.String MasterName = "仕訳摘要";

    /// <summary>
    /// 仕訳摘要ID名称
    /// </summary>
    public const string IdCaption = "仕訳摘要ID";
    /// <summary>
    /// 仕訳摘要ID
    /// </summary>
    private System.Int32 m_Id;

    /// <summary>
    /// ヘッダーID名称
    /// </summary>
    public const string HeaderIdCaption = "ヘッダーID";
    /// <summary>
    /// ヘッダーID
    /// </summary>
    private System.Int32 m_HeaderId;

    /// <summary>
    /// 行番号名称
    /// </summary>
    public const string LineNumberCaption = "行番号";
    /// <summary>
    /// 行番号
    /// </summary>
    private System.Int32 m_LineNumber;

    /// <summary>
    /// 数字１名称
    /// </summary>
    public const string Number1Caption = "数字１";
    /// <summary>
    /// 数字１可変長最大長
    /// </summary>
    public const int Number1Length = 6;
    /// <summary>
    /// 数字１
    /// </summary>
    private string m_Number1 = String.Empty;

    /// <summary>
    /// 数字２名称
    /// </summary>
    public const string Number2Caption = "数字２";
    /// <summary>
    /// 数字２可変長最大長
    /// </summary>
    public const int Number2Length = 23;
    /// <summary>
    /// 数字２
    /// </summary>
    private string m_Number2 = String.Empty;

    /// <summary>
    /// フセン名称
    /// </summary>
    public const string LabelIdCaption = "フセン";
    /// <summary>
    /// フセン
    /// </summary>
    private System.Int32 m_LabelId;

    /// <summary>
    /// フセン文字列名称
    /// </summary>
    public const string LabelStringCaption = "フセン文字列";
    /// <summary>
    /// フセン文字列可変長最大長
    /// </summary>
    public const int LabelStringLength = 30;
    /// <summary>
    /// フセン文字列
    /// </summary>
    private string m_LabelString = String.Empty;

    /// <summary>
    /// 内部取引区分名称
    /// </summary>
    public const string InTranTypeCaption = "内部取引区分";
    /// <summary>
    /// 内部取引区分
    /// </summary>
    private InTranType m_InTranType;

    /// <summary>
    /// 仕訳摘要文字列名称
    /// </summary>
    public const string SummaryCaption = "仕訳摘要文字列";
    /// <summary>
    /// 仕訳摘要文字列可変長最大長
    /// </summary>
    public const int SummaryLength = 256;
    /// <summary>
    /// 仕訳摘要文字列
    /// </summary>
    private string m_Summary = String.Empty;
        
    /// <summary>
    /// 更新日付時間名称
    /// </summary>
    public const string UpdateTimeCaption = "更新日付時間";
    /// <summary>
    /// 更新日付時間
    /// </summary>
    private System.DateTime m_UpdateTime;

    #region 入力値チェック系
    /// <summary>
    /// 仕訳摘要IDの有効性を検証します。
    /// </summary>
    /// <param name="id">検証のための仕訳摘要ID</param>
    /// <param name="throwOnError">無効だった際に例外を発生させる場合にはTrue</param>
    /// <param name="tag">関連付けて追加情報をもたせる場合に保持する情報。発生した例外の付属情報として格納します。</param>
    /// <returns>仕訳摘要IDが有効であればTrue</returns>
    public static bool ValidateId(int id, bool throwOnError, object tag)
    {
        // Id and LabelId are compared against 0, while HeaderId and LineNumber are compared
        // against 1 in the same CheckGreater call, so the lower bound differs between these
        // columns.
        return BusinessEntityBase.ValidateItemHelper(
                    throwOnError
                    , () =>
                    {
                        EntityValidator.CheckGreater<int>(id, 0, IdCaption, tag);
                    }
            );
    }

    /// <summary>
    /// ヘッダーIDの有効性を検証します。
    /// </summary>
    /// <param name="headerId">検証のためのヘッダーID</param>
    /// <param name="throwOnError">無効だった際に例外を発生させる場合にはTrue</param>
    /// <param name="tag">関連付けて追加情報をもたせる場合に保持する情報。発生した例外の付属情報として格納します。</param>
    /// <returns>ヘッダーIDが有効であればTrue</returns>
    public static bool ValidateHeaderId(int headerId, bool throwOnError, object tag)
    {
        return BusinessEntityBase.ValidateItemHelper(
                    throwOnError
                    , () =>
                    {
                        // Compared against 1, unlike Id's 0; BEJournalRemCondition uses this same
                        // method for its HeaderId filters.
                        EntityValidator.CheckGreater<int>(headerId, 1, HeaderIdCaption, tag);
                    }
            );
    }

    /// <summary>
    /// 行番号の有効性を検証します。
    /// </summary>
    /// <param name="lineNumber">検証のための行番号</param>
    /// <param name="throwOnError">無効だった際に例外を発生させる場合にはTrue</param>
    /// <param name="tag">関連付けて追加情報をもたせる場合に保持する情報。発生した例外の付属情報として格納します。</param>
    /// <returns>行番号が有効であればTrue</returns>
    public static bool ValidateLineNumber(int lineNumber, bool throwOnError, object tag)
    {
        return BusinessEntityBase.ValidateItemHelper(
                    throwOnError
                    , () =>
                    {
                        // Uses the same bound of 1 as HeaderId.
                        EntityValidator.CheckGreater<int>(lineNumber, 1, LineNumberCaption, tag);
                    }
            );
    }

    /// <summary>
    /// 数字１の有効性を検証します。
    /// </summary>
    /// <param name="number1">検証のための数字１</param>
    /// <param name="throwOnError">無効だった際に例外を発生させる場合にはTrue</param>
    /// <param name="tag">関連付けて追加情報をもたせる場合に保持する情報。発生した例外の付属情報として格納します。</param>
    /// <returns>数字１が有効であればTrue</returns>
    public static bool ValidateNumber1(string number1, bool throwOnError, object tag = null)
    {
        return BusinessEntityBase.ValidateItemHelper(
                    throwOnError
                    , () =>
                    {
                        // The four checks run in sequence inside one delegate, so if one throws,
                        // the later ones do not run and only that problem is reported.
                        EntityValidator.CheckNull(number1, Number1Caption, tag);
                        // Number1Length is 6, so a seven-character value fails here; by the time a
                        // value comes through the property, trailing whitespace has already been
                        // removed.
                        EntityValidator.CheckLength(number1, Number1Length, Number1Caption, tag);
                        EntityValidator.CheckHarfCharacters(number1, Number1Caption, tag);
                        // The space check comes from AccEntityValidator rather than
                        // EntityValidator, and it is applied only to Number1 and Number2.
                        AccEntityValidator.CheckSpace(number1, Number1Caption, tag);
                    }
            );
    }

    /// <summary>
    /// 数字２の有効性を検証します。
    /// </summary>
    /// <param name="number2">検証のための数字２</param>
    /// <param name="throwOnError">無効だった際に例外を発生させる場合にはTrue</param>
    /// <param name="tag">関連付けて追加情報をもたせる場合に保持する情報。発生した例外の付属情報として格納します。</param>
    /// <returns>数字２が有効であればTrue</returns>
    public static bool ValidateNumber2(string number2, bool throwOnError, object tag = null)
    {
        return BusinessEntityBase.ValidateItemHelper(
                    throwOnError
                    , () =>
                    {
                        EntityValidator.CheckNull(number2, Number2Caption, tag);
                        // Number2 allows up to 23 characters and gets the same four checks as
                        // Number1.
                        EntityValidator.CheckLength(number2, Number2Length, Number2Caption, tag);
                        EntityValidator.CheckHarfCharacters(number2, Number2Caption, tag);
                        AccEntityValidator.CheckSpace(number2, Number2Caption, tag);
                    }
            );
    }

    /// <summary>
    /// フセンの有効性を検証します。
    /// </summary>
    /// <param name="labelId">検証のためのフセン</param>
    /// <param name="throwOnError">無効だった際に例外を発生させる場合にはTrue</param>
    /// <param name="tag">関連付けて追加情報をもたせる場合に保持する情報。発生した例外の付属情報として格納します。</param>
    /// <returns>フセンが有効であればTrue</returns>
    public static bool ValidateLabelId(int labelId, bool throwOnError, object tag = null)
    {
        return BusinessEntityBase.ValidateItemHelper(
                    throwOnError
                    , () =>
                    {
                        // LabelId is compared against 0, the same as Id.
                        EntityValidator.CheckGreater<int>(labelId, 0, LabelIdCaption, tag);
                    }
            );
    }

    /// <summary>
    /// フセン文字列の有効性を検証します。
    /// </summary>
    /// <param name="labelString">検証のためのフセン文字列</param>
    /// <param name="throwOnError">無効だった際に例外を発生させる場合にはTrue</param>
    /// <param name="tag">関連付けて追加情報をもたせる場合に保持する情報。発生した例外の付属情報として格納します。</param>
    /// <returns>フセン文字列が有効であればTrue</returns>
    public static bool ValidateLabelString(string labelString, bool throwOnError, object tag = null)
    {
        return BusinessEntityBase.ValidateItemHelper(
                    throwOnError
                    , () =>
                    {
                        // LabelString and Summary get only the null and length checks, with no
                        // character-kind or space rule.
                        EntityValidator.CheckNull(labelString, LabelStringCaption, tag);
                        EntityValidator.CheckLength(labelString, LabelStringLength, LabelStringCaption, tag);
                    }
            );
    }

    /// <summary>
    /// 内部取引区分の有効性を検証します。
    /// </summary>
    /// <param name="inTranType">検証のための内部取引区分</param>
    /// <param name="throwOnError">無効だった際に例外を発生させる場合にはTrue</param>
    /// <param name="tag">関連付けて追加情報をもたせる場合に保持する情報。発生した例外の付属情報として格納します。</param>
    /// <returns>内部取引区分が有効であればTrue</returns>
    public static bool ValidateInTranType(InTranType inTranType, bool throwOnError, object tag = null)
    {
        return BusinessEntityBase.ValidateItemHelper(
                    throwOnError
                    , () =>
                    {
                        // The enum type is passed with the value so that CheckEnum knows which
                        // enumeration to test InTranType against.
                        EntityValidator.CheckEnum(inTranType, typeof(InTranType), InTranTypeCaption, tag);
                    }
            );
    }

    /// <summary>
    /// 仕訳摘要文字列の有効性を検証します。
    /// </summary>
    /// <param name="summary">検証のための仕訳摘要文字列</param>
    /// <param name="throwOnError">無効だった際に例外を発生させる場合にはTrue</param>
    /// <param name="tag">関連付けて追加情報をもたせる場合に保持する情報。発生した例外の付属情報として格納します。</param>
    /// <returns>仕訳摘要文字列が有効であればTrue</returns>
    public static bool ValidateSummary(string summary, bool throwOnError, object tag)
    {
        return BusinessEntityBase.ValidateItemHelper(
                    throwOnError
                    , () =>
                    {
                        EntityValidator.CheckNull(summary, SummaryCaption, tag);
                        // SummaryLength is 256, the longest of this entity's string limits.
                        EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
                    }
            );
    }
    #endregion

    #region Validation
    /// <summary>
    /// 無効理由
    /// </summary>
    private string m_InvalidMessage = String.Empty;

    /// <summary>
    /// 入力値の整合性を検証します。
    /// </summary>
    /// <returns>整合性のある場合はTrue</returns>
    public bool Validate()
    {
      // Each check sits in its own try block, so one failure does not stop the rest, and
      // AppendLine puts each caught message on its own line.
      StringBuilder invalid = new StringBuilder();
      // Reset before the checks so that GetInvalidMessage reflects only this run.
      m_InvalidMessage = String.Empty;

      // ID
      try
      {
        // The tag argument is the column's current value, handed to the check together with the
        // caption.
        ValidateId(this.Id, true, this.Id);
      }
      catch (TormetoBEException e)
      {
        invalid.AppendLine(e.Message);
      }

      // ヘッダーID
      try
      {
        ValidateHeaderId(this.HeaderId, true, this.HeaderId);
      }
      catch (TormetoBEException e)
      {
        invalid.AppendLine(e.Message);
      }

      // 行番号
      try
      {
        ValidateLineNumber(this.LineNumber, true, this.LineNumber);
      }
      catch (TormetoBEException e)
      {
        invalid.AppendLine(e.Message);
      }

      // 数字１
      try
      {
        // The getter cannot return null, because the field starts empty and the setter coerces
        // null, so CheckNull cannot fail for this value.
        ValidateNumber1(this.Number1, true, this.Number1);
      }
      catch (TormetoBEException e)
      {
        invalid.AppendLine(e.Message);
      }

      // 数字２
      try
      {
        ValidateNumber2(this.Number2, true, this.Number2);
      }
      catch (TormetoBEException e)
      {
        invalid.AppendLine(e.Message);
      }

      // フセン
      try
      {
        ValidateLabelId(this.LabelId, true, this.LabelId);
      }
      catch (TormetoBEException e)
      {
        invalid.AppendLine(e.Message);
      }

      // フセン文字列
      try
      {
        ValidateLabelString(this.LabelString, true, this.LabelString);
      }
      catch (TormetoBEException e)
      {
        invalid.AppendLine(e.Message);
      }

      // 内部取引区分
      try
      {
        // The enum value itself is passed as the tag.
        ValidateInTranType(this.InTranType, true, this.InTranType);
      }
      catch (TormetoBEException e)
      {
        invalid.AppendLine(e.Message);
      }

      // 仕訳摘要文字列
      try
      {
        ValidateSummary(this.Summary, true, this.Summary);
      }
      catch (TormetoBEException e)
      {
        invalid.AppendLine(e.Message);
      }
      
      // UpdateTime is not validated. Any collected message makes the entity invalid and is kept
      // for GetInvalidMessage.
      if (0 < invalid.Length)
      {
        m_InvalidMessage = invalid.ToString();
        return false;
      }

      return true;
    }
    #endregion

    /// <summary>
    /// 仕訳摘要ID
    /// </summary>
    [ToStringParameter]
    public System.Int32 Id
    {
      get { return this.m_Id; }
      set
      {
        this.m_Id = value;
      }
    }

    /// <summary>
    /// ヘッダーID
    /// </summary>
    [ToStringParameter]
    public System.Int32 HeaderId
    {
      get { return this.m_HeaderId; }
      set
      {
        this.m_HeaderId = value;
      }
    }

    /// <summary>
    /// 行番号
    /// </summary>
    public System.Int32 LineNumber
    {
      get { return this.m_LineNumber; }
      set
      {
        this.m_LineNumber = value;
      }
    }

    /// <summary>
    /// 数字１
    /// </summary>
    public string Number1
    {
      get { return this.m_Number1; }
      set
      {
        // Null becomes empty and trailing whitespace is trimmed; for example, "12 " is stored as
        // "12", so the length limit of 6 counts only the two characters.
        this.m_Number1 = (value ?? String.Empty).TrimEnd();
      }
    }

    /// <summary>
    /// 数字２
    /// </summary>
    public string Number2
    {
      get { return this.m_Number2; }
      set
      {
        // Trimmed the same way as Number1, before the 23-character limit applies.
        this.m_Number2 = (value ?? String.Empty).TrimEnd();
      }
    }

    /// <summary>
    /// フセン
    /// </summary>
    [ToStringParameter]
    public System.Int32 LabelId
    {
      get { return this.m_LabelId; }
      set
      {
        this.m_LabelId = value;
      }
    }

    /// <summary>
    /// フセン文字列
    /// </summary>
    public string LabelString
    {
      get { return this.m_LabelString; }
      set
      {
        // Trimmed the same way, so the 30-character limit counts only the text without trailing
        // whitespace.
        this.m_LabelString = (value ?? String.Empty).TrimEnd();
      }
    }

    /// <summary>
    /// 内部取引区分
    /// </summary>
    [ToStringParameter]
    public InTranType InTranType
    {
      get { return this.m_InTranType; }
      set
      {
        this.m_InTranType = value;
      }
    }

    /// <summary>
    /// 仕訳摘要文字列
    /// </summary>
    public string Summary
    {
      get { return this.m_Summary; }
      set
      {
        // Trimmed the same way, so the 256-character limit applies to the trimmed text.
        this.m_Summary = (value ?? String.Empty).TrimEnd();
      }
    }
        
    /// <summary>
    /// 更新日付時間
    /// </summary>
    public System.DateTime UpdateTime
    {
      get { return this.m_UpdateTime; }
      set
      {
        this.m_UpdateTime = value;
      }
    }

		#region 仮想メソッド

		/// <summary>
		/// 無効理由を取得します。
		/// </summary>
		/// <returns>入力値が無効な場合は無効理由を含んだ文字列</returns>
		public string GetInvalidMessage()
		{
			// Empty until a Validate call fails; each call resets it first.
			return this.m_InvalidMessage;
		}

		/// <summary>
		/// インスタンスの内容に基づいた複製にcloneToにコピーします。
		/// </summary>
		/// <param name="obj">コピー先</param>
		public void CopyTo(BEJournalRem obj)
		{
			// Delegates all copying to the base CopyTo, with this class's type as the target.
			base.CopyTo(obj);
		}

		/// <summary>
		/// このインスタンスの複製を生成します。
		/// </summary>
		/// <returns>このインスタンスの複製となる別のインスタンス</returns>
		public new BEJournalRem Clone()
		{
			// Hides the base Clone with new and casts its result to BEJournalRem.
			return (BEJournalRem)base.Clone();
		}

		/// <summary>
		/// 仕訳摘要・フセンのマスタを表示する文字列を取得します。
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				// Returns only MasterName with no instance value added, so every instance displays
				// the same text.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(BEJournalRem.MasterName);
				return sb.ToString();
			}

		}

		#endregion
	}
}
