/*
 * Holds one page entry of a breakdown sheet (内訳表): a report column number, a page-content type,
 * and up to three ranked accounting/business conditions. The static validators each wrap one check
 * in ValidateItemHelper. Callers can use them on their own, with throwOnError choosing between a
 * false result and a TormetoBEException. The instance Validate runs every check with throwOnError
 * true and turns each exception into one line of m_InvalidMessage, which GetInvalidMessage then
 * returns. The content type decides which rank conditions are checked with CheckNull and which
 * must stay null, so Type is always passed into the rank validators.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
/// <summary>
/// 内訳表のページ情報エンティティです。
/// </summary>
public class AnalysisSheetPageEntry : BusinessEntityBase
{
    /// <summary>
    /// 列番号の名称です。
    /// </summary>
    public const string ColumnNumberCaption = "列番号";
    /// <summary>
    /// ページ内容区分の名称です。
    /// </summary>
    public const string TypeCaption = "ページ内容区分";
    /// <summary>
    /// 会計区分・事業・記書番条件１の名称です。
    /// </summary>
    public const string MgrBuConditionRank1Caption = "１階層の会計区分+事業";
    /// <summary>
    /// 会計区分・事業・記書番条件２の名称です。
    /// </summary>
    public const string MgrBuConditionRank2Caption = "２階層の会計区分+事業";
    /// <summary>
    /// 会計区分・事業・記書番条件３の名称です。
    /// </summary>
    public const string MgrBuConditionRank3Caption = "３階層の会計区分+事業";

    /// <summary>
    /// The {0} slot takes the caption of the rejected field; only the three rank validators use
    /// this format, for the case where a rank condition is set although the type does not allow it.
    /// </summary>
    private const string ErrorMessageFormat = "{0}に設定可能な値ではありません。";

    /// <summary>
    /// Empty until a Validate call finds errors; it then holds one line per failed check, so
    /// several problems can be reported together.
    /// </summary>
    private String m_InvalidMessage = string.Empty;

    /// <summary>
    /// レポート列位置を設定、取得します。主キー；
    /// </summary>
    public Int32 ColumnNumber
    {
        // Checked by ValidateColumnNumber, which compares it with a bound of 1 through
        // EntityValidator.CheckGreater.
        set;
        get;
    }

    /// <summary>
    /// 科目分類名タイプを設定、取得します。
    /// </summary>
    public AnalysisSheetItemType Type
    {
        // Decides which of the three rank conditions are checked with CheckNull and which must be
        // null; see the rank validators below.
        set;
        get;
    }

    /// <summary>
    /// 会計・事業(BM)名称条件１を設定、取得します
    /// </summary>
    public MgrBuCondition MgrBuConditionRank1
    {
        // Checked for every item, subtotal and elimination type of rank 1 or 2 and for ItemRank3;
        // any other type requires it to be null.
        set;
        get;
    }

    /// <summary>
    /// 会計・事業(BM)名称条件２を設定、取得します
    /// </summary>
    public MgrBuCondition MgrBuConditionRank2
    {
        // Checked only for ItemRank2, ItemRank3, SubTotalRank2 and InTranEliminationRank2; any
        // other type requires it to be null.
        set;
        get;
    }

    /// <summary>
    /// 会計・事業(BM)名称条件３を設定、取得します
    /// </summary>
    public MgrBuCondition MgrBuConditionRank3
    {
        // Checked only when Type is ItemRank3; any other type requires it to be null.
        set;
        get;
    }

    /// <summary>
    /// エラーメッセージを返します。
    /// </summary>
    /// <returns>エラーメッセージ </returns>
    public override string GetInvalidMessage()
    {
        // Holds the result of the most recent Validate call, or an empty string if Validate has
        // not failed since the message was last cleared.
        return this.m_InvalidMessage;
    }

    /// <summary>
    /// 検査を行います。
    /// </summary>
    /// <returns>チェック結果</returns>
    /// <remarks>エラー情報はＧｅｔInvalidMessageで取得</remarks>
    public override bool Validate()
    {
        // Every check sits in its own try block, so one failure does not stop the later checks and
        // all messages are collected.
        var errorMessageBuilder = new System.Text.StringBuilder();
        // Clears the earlier result first so a message from a past failure does not outlive a
        // successful run.
        this.m_InvalidMessage = string.Empty;

        // 列番号
        try
        {
            // The value itself is passed as the tag so the exception can carry the value that was
            // rejected.
            ValidateColumnNumber(this.ColumnNumber, true, this.ColumnNumber);
        }
        catch (TormetoBEException ex) { errorMessageBuilder.AppendLine(ex.Message); }

        // ページ内容区分
        try
        {
            ValidateType(this.Type, true, this.Type);
        }
        catch (TormetoBEException ex) { errorMessageBuilder.AppendLine(ex.Message); }

        // １階層の会計区分+事業
        try
        {
            // Type is passed even when ValidateType has just failed; a Type that matches no case
            // label falls into the default branch, where the condition must be null.
            ValidateMgrBuConditionRank1(this.MgrBuConditionRank1, this.Type, true, this.MgrBuConditionRank1);
        }
        catch (TormetoBEException ex) { errorMessageBuilder.AppendLine(ex.Message); }

        // ２階層の会計区分+事業
        try
        {
            ValidateMgrBuConditionRank2(this.MgrBuConditionRank2, this.Type, true, this.MgrBuConditionRank2);
        }
        catch (TormetoBEException ex) { errorMessageBuilder.AppendLine(ex.Message); }

        // ３階層の会計区分+事業
        try
        {
            ValidateMgrBuConditionRank3(this.MgrBuConditionRank3, this.Type, true, this.MgrBuConditionRank3);
        }
        catch (TormetoBEException ex) { errorMessageBuilder.AppendLine(ex.Message); }

        // The builder only has content if at least one catch appended a message, so an empty
        // builder means every check passed.
        if (0 < errorMessageBuilder.Length)
        {
            this.m_InvalidMessage = errorMessageBuilder.ToString();
            return false;
        }

        return true;
    }

    /// <summary>
    /// 列番号に設定可能な値を持つかを判定し、設定の可否に応じて動作します。
    /// </summary>
    /// <param name="columnNumber">列番号</param>
    /// <param name="throwOnError">設定不可の場合に例外PcaBEExceptionをスローするならば真、それ以外:偽</param>
    /// <param name="tag">任意オブジェクト</param>
    /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
    /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
    public static bool ValidateColumnNumber(Int32 columnNumber, bool throwOnError, Object tag)
    {
        return ValidateItemHelper(
            throwOnError,
            () =>
            {
                // Column numbers are compared with a bound of 1.
                EntityValidator.CheckGreater(columnNumber, (Int32)1, ColumnNumberCaption, tag);
            }
        );
    }

    /// <summary>
    /// ページ内容区分に設定可能な値を持つかを判定し、設定の可否に応じて動作します。
    /// </summary>
    /// <param name="type">ページ内容区分</param>
    /// <param name="throwOnError">設定不可の場合に例外PcaBEExceptionをスローするならば真、それ以外:偽</param>
    /// <param name="tag">任意オブジェクト</param>
    /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
    /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
    public static bool ValidateType(AnalysisSheetItemType type, bool throwOnError, Object tag)
    {
        return ValidateItemHelper(
            throwOnError,
            () =>
            {
                // CheckEnum checks the value against the AnalysisSheetItemType enum.
                EntityValidator.CheckEnum(type, typeof(AnalysisSheetItemType), TypeCaption, tag);
            }
        );
    }

    /// <summary>
    /// １階層の会計区分+事業に設定可能な値を持つかを判定し、設定の可否に応じて動作します。
    /// </summary>
    /// <param name="mgrBuConditionRank1">１階層の会計区分+事業</param>
    /// <param name="type">ページ内容区分</param>
    /// <param name="throwOnError">設定不可の場合に例外PcaBEExceptionをスローするならば真、それ以外:偽</param>
    /// <param name="tag">任意オブジェクト</param>
    /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
    /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
    public static bool ValidateMgrBuConditionRank1(MgrBuCondition mgrBuConditionRank1, AnalysisSheetItemType type, bool throwOnError, Object tag)
    {
        return ValidateItemHelper(
            throwOnError,
            () =>
            {
                // Example: for SubTotalRank2 both rank 1 and rank 2 go through CheckNull, while
                // rank 3 must be null; for Total or TotalSum all three must be null, because those
                // types reach the default branch in every rank validator.
                switch (type)
                {
                    case AnalysisSheetItemType.ItemRank1:
                    case AnalysisSheetItemType.ItemRank2:
                    case AnalysisSheetItemType.ItemRank3:
                    case AnalysisSheetItemType.SubTotalRank1:
                    case AnalysisSheetItemType.SubTotalRank2:
                    case AnalysisSheetItemType.InTranEliminationRank1:
                    case AnalysisSheetItemType.InTranEliminationRank2:
                        EntityValidator.CheckNull(mgrBuConditionRank1, MgrBuConditionRank1Caption, tag);
                        break;
                    default:
                        // For types with no first-level grouping a set condition is an error, even
                        // if the condition itself is well formed.
                        if (mgrBuConditionRank1 != null)
                        {
                            throw new TormetoBEException(MgrBuConditionRank1Caption, string.Format(ErrorMessageFormat, MgrBuConditionRank1Caption), tag);
                        }
                        break;
                }
            }
        );
    }

    /// <summary>
    /// ２階層の会計区分+事業に設定可能な値を持つかを判定し、設定の可否に応じて動作します。
    /// </summary>
    /// <param name="mgrBuConditionRank2">２階層の会計区分+事業</param>
    /// <param name="type">ページ内容区分</param>
    /// <param name="throwOnError">設定不可の場合に例外PcaBEExceptionをスローするならば真、それ以外:偽</param>
    /// <param name="tag">任意オブジェクト</param>
    /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
    /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
    public static bool ValidateMgrBuConditionRank2(MgrBuCondition mgrBuConditionRank2, AnalysisSheetItemType type, bool throwOnError, Object tag)
    {
        return ValidateItemHelper(
            throwOnError,
            () =>
            {
                // Rank 2 allows a smaller set of types than rank 1; rank-1 types such as ItemRank1
                // or SubTotalRank1 reach the default branch here.
                switch (type)
                {
                    case AnalysisSheetItemType.ItemRank2:
                    case AnalysisSheetItemType.ItemRank3:
                    case AnalysisSheetItemType.SubTotalRank2:
                    case AnalysisSheetItemType.InTranEliminationRank2:
                        EntityValidator.CheckNull(mgrBuConditionRank2, MgrBuConditionRank2Caption, tag);
                        break;
                    default:
                        if (mgrBuConditionRank2 != null)
                        {
                            throw new TormetoBEException(MgrBuConditionRank2Caption, string.Format(ErrorMessageFormat, MgrBuConditionRank2Caption), tag);
                        }
                        break;
                }
            }
        );
    }

    /// <summary>
    /// ３階層の会計区分+事業に設定可能な値を持つかを判定し、設定の可否に応じて動作します。
    /// </summary>
    /// <param name="mgrBuConditionRank3">３階層の会計区分+事業</param>
    /// <param name="type">ページ内容区分</param>
    /// <param name="throwOnError">設定不可の場合に例外PcaBEExceptionをスローするならば真、それ以外:偽</param>
    /// <param name="tag">任意オブジェクト</param>
    /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
    /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
    public static bool ValidateMgrBuConditionRank3(MgrBuCondition mgrBuConditionRank3, AnalysisSheetItemType type, bool throwOnError, Object tag)
    {
        return ValidateItemHelper(
            throwOnError,
            () =>
            {
                // Only the item type of the third level uses a third condition; subtotals and
                // eliminations stop at level 2.
                if (type == AnalysisSheetItemType.ItemRank3)
                {
                    EntityValidator.CheckNull(mgrBuConditionRank3, MgrBuConditionRank3Caption, tag);
                }
                else
                {
                    // A value set for any other type is rejected with the shared format message.
                    if (mgrBuConditionRank3 != null)
                    {
                        throw new TormetoBEException(MgrBuConditionRank3Caption, string.Format(ErrorMessageFormat, MgrBuConditionRank3Caption), tag);
                    }
                }
            }
        );
    }
}
}
