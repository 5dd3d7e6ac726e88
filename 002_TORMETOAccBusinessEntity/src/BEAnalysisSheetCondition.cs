/*
 * Holds the conditions for a breakdown-sheet run: header ID, sheet processing type, requested
 * paper types, optional parent accounting/business condition, page-entry list, output style and
 * internal-transaction level. Validate(productType) runs five static checks with throwOnError true
 * and joins their messages into m_InvalidMessage. The parameterless Validate override performs no
 * checks. Paper types are checked against GetAllowPaperTypeList, whose result depends on product,
 * processing type and CalculatePastMoney. Each page entry is checked through its own
 * AnalysisSheetPageEntry.Validate. Several internal properties carry run options that the shown
 * validation does not read, apart from CalculatePastMoney.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;


namespace TORMETO.Acc.BusinessEntity
{
/// <summary>
/// 内訳表情報エンティティです。
/// </summary>
public class BEAnalysisSheetCondition : BusinessEntityBase, IMasterEntity
{
    /// <summary>
    /// 内訳表情報条件エンティティの名称です。
    /// </summary>
    public const string Caption               = "内訳表集計条件";
    /// <summary>
    /// 決算書ヘッダーIDの名称
    /// </summary>
    public const string FinancialStatementsHeaderIdCaption   = "決算書ヘッダーID";
    /// <summary>
    /// 帳票の選択の名称
    /// </summary>
    public const string PaperTypeListCaption             = "帳票の選択";
    /// <summary>
    /// 所属会計区分・事業・記書番の名称です。
    /// </summary>
    public const string ParentMgrBuConditionCaption      = "所属会計区分・事業";
    /// <summary>
    /// ページ内容リストの名称です。
    /// </summary>
    public const string AnalysisSheetPageEntryListCaption = "ページ内容リスト";
    /// <summary>
    /// 出力様式の名称です。
    /// </summary>
    public const string OutputTypeCaption                 = "出力様式";
    /// <summary>
    /// 決算書内部取引区分の選択の名称です。
    /// </summary>
    public const string InTranTypeCaption                 = "決算書内部取引区分の選択";
    /// <summary>
    /// The {0} slot takes the caption of the rejected field, so every failure has the same shape of
    /// message.
    /// </summary>
    private const string ErrorMessageFormat               = "{0}に設定可能な値ではありません。";
    /// <summary>
    /// Set only by Validate(productType); the parameterless Validate leaves it as it is.
    /// </summary>
    private String m_InvalidMessage                       = String.Empty;

    /// <summary>
    /// 決算書ヘッダーIDを設定、取得する。
    /// </summary>
    public Int32 FinancialStatementsHeaderId
    {
        // Checked by ValidateHeaderId against a bound of 1 through EntityValidator.CheckGreater.
        set;
        get;
    }

    /// <summary>
    /// 内訳表の処理タイプを取得、設定する。
    /// </summary>
    public AnalysisSheetType AnalysisSheetType
    {
        // Used twice in validation: it selects the allowed paper types and, when it is InTran,
        // forbids InTranType.None.
        set;
        get;
    }

    /// <summary>
    /// 帳票の選択を設定、取得します。
    /// </summary>
    public List<NpcPaperType> PaperTypeList
    {
        // Each entry must be in the allowed set for the product and processing type; duplicates
        // and an empty list pass that membership test.
        set;
        get;
    }

    /// <summary>
    /// 所属会計区分・事業を設定、取得する。
    /// </summary>
    public MgrBuCondition ParentMgrBuCondition
    {
        // Optional: null skips the check, while a non-null value is validated and must not be of
        // type Bu.
        set;
        get;
    }

    /// <summary>
    /// ページ内容リストを設定、取得します。
    /// </summary>
    public List<AnalysisSheetPageEntry> AnalysisSheetPageEntryList
    {
        // Each entry is validated on its own; the first entry that fails stops the check with a
        // general message.
        set;
        get;
    }

    /// <summary>
    /// 出力様式を取得、設定する。
    /// </summary>
    public AnalysisMgrBuOutputType OutputType
    {
        // No check in this class reads this value.
        set;
        get;
    }

    /// <summary>
    /// 決算書内部取引区分の選択
    /// </summary>
    public InTranType InTranType
    {
        // Must be a defined enum value, and cannot be None when the processing type is InTran.
        set;
        get;
    }

    /// <summary>
    /// 事業管理方式を設定、取得する。（内訳表の出力範囲に使用する）
    /// </summary>
    internal BuManageMode BuManageMode { set; get; }

    /// <summary>
    /// 製品種別を設定、取得する。（一部の内訳表の出力範囲に使用する）
    /// </summary>
    internal NpcProductType ProductType { set; get; }

    /// <summary>
    /// 追加集計軸を設定、取得する。
    /// </summary>
    internal List<BEFinancialStatementsAxis> AdditionalAxisList { set; get; }

    /// <summary>
    /// 副取引口を取得、設定します。
    /// </summary>
    internal bool ReversesSubKikin { get; set; }

    /// <summary>
    /// 前期の金額を算出するを取得、設定します。
    /// </summary>
    internal bool CalculatePastMoney { get; set; }

    /// <summary>
    /// エラーメッセージを返します。
    /// </summary>
    /// <returns>エラーメッセージ </returns>
    public override string GetInvalidMessage()
    {
        // Returns the result of the last Validate(productType) call; the parameterless Validate
        // does not touch it.
        return m_InvalidMessage;
    }

    /// <summary>
    /// 検査を行います。
    /// </summary>
    /// <returns>チェック結果</returns>
    /// <remarks>エラー情報はＧｅｔInvalidMessageで取得</remarks>
    public override bool Validate()
    {
        // Returns true without checking anything; the real checks need a product type and are in
        // Validate(NpcProductType).
        return true;
    }

    /// <summary>
    /// コピーを行います。
    /// </summary>
    /// <param name="obj">コピー先</param>
    public void CopyTo(BEAnalysisSheetCondition obj)
    {
        // Delegates to the base class copy.
        base.CopyTo(obj);
    }

    /// <summary>
    /// コピーを行います。
    /// </summary>
    public new BEAnalysisSheetCondition Clone()
    {
        // new hides the base Clone so callers get a typed result; the cast relies on base.Clone
        // returning this runtime type.
        return (BEAnalysisSheetCondition)base.Clone();
    }

    /// <summary>
    /// 検査を行います。
    /// </summary>
    /// <param name="productType">製品種別。</param>
    /// <returns>チェック結果</returns>
    /// <remarks>エラー情報はＧｅｔInvalidMessageで取得</remarks>
    public bool Validate(NpcProductType productType)
    {
        // Each check sits in its own try block so that all failures are gathered, one line each.
        var errorMessageBuilder = new StringBuilder();
        // Cleared first so an earlier failure's text does not remain after a successful run.
        m_InvalidMessage = String.Empty;


        // 決算書ヘッダーID
        try
        {
            ValidateHeaderId(this.FinancialStatementsHeaderId, true, this.FinancialStatementsHeaderId);
        }
        catch (TormetoBEException ex) { errorMessageBuilder.AppendLine(ex.Message); }

        // 帳票の選択
        try
        {
            // The product type comes from the argument; the internal ProductType property is not
            // read here.
            ValidatePaperTypeList(this.PaperTypeList, this.AnalysisSheetType, this.CalculatePastMoney, productType, true, this.PaperTypeList);
        }
        catch (TormetoBEException ex) { errorMessageBuilder.AppendLine(ex.Message); }

        // 所属会計区分・事業
        try
        {
            // Each tag is the checked value itself, so the exception can carry it back to the
            // caller.
            ValidateParentMgrBuCondition(this.ParentMgrBuCondition, true, this.ParentMgrBuCondition);
        }
        catch (TormetoBEException ex) { errorMessageBuilder.AppendLine(ex.Message); }

        // ページ内容リスト
        try
        {
            // Running this check also calls Validate on every entry up to the first failure, which
            // resets and sets each entry's own message.
            ValidateAnalysisSheetPageEntryList(this.AnalysisSheetPageEntryList, true, this.AnalysisSheetPageEntryList);
        }
        catch (TormetoBEException ex) { errorMessageBuilder.AppendLine(ex.Message); }

        //決算書内部取引区分の選択
        try
        {
            // The processing type is passed so the InTran rule can be applied.
            ValidateInTranType(this.InTranType, this.AnalysisSheetType, true, this.InTranType);
        }
        catch (TormetoBEException ex) { errorMessageBuilder.AppendLine(ex.Message); }

        // A non-empty builder means at least one check appended a message.
        if (0 < errorMessageBuilder.Length)
        {
            m_InvalidMessage = errorMessageBuilder.ToString();
            return false;
        }

        return true;
    }

    /// <summary>
    /// 決算書ヘッダーIDに設定可能な値を持つかを判定し、設定の可否に応じて動作します。
    /// </summary>
    /// <param name="financialStatementsHeaderId">決算書ヘッダーID</param>
    /// <param name="throwOnError">設定不可の場合に例外PcaBEExceptionをスローするならば真、それ以外:偽</param>
    /// <param name="tag">任意オブジェクト</param>
    /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
    /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
    public static bool ValidateHeaderId(Int32 financialStatementsHeaderId, bool throwOnError, Object tag)
    {
        return ValidateItemHelper(
            throwOnError,
            () =>
            {
                // Header IDs are compared with a bound of 1.
                EntityValidator.CheckGreater(financialStatementsHeaderId, 1, FinancialStatementsHeaderIdCaption, tag);
            }
        );
    }

    /// <summary>
    /// 帳票の選択に設定可能な値を持つかを判定し、設定の可否に応じて動作します。
    /// </summary>
    /// <param name="paperTypeList">帳票の選択</param>
    /// <param name="type">内訳表の処理タイプ。</param>
    /// <param name="calculatePastMoney">前期の金額を算出する場合：true、それ以外：false。</param>
    /// <param name="productType">製品種別。</param>
    /// <param name="throwOnError">設定不可の場合に例外PcaBEExceptionをスローするならば真、それ以外:偽</param>
    /// <param name="tag">任意オブジェクト</param>
    /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
    /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
    public static bool ValidatePaperTypeList(List<NpcPaperType> paperTypeList, AnalysisSheetType type, bool calculatePastMoney, NpcProductType productType, bool throwOnError, Object tag)
    {
        // The allowed set is built outside the helper, so an unexpected product or type throws a
        // TormetoException even when throwOnError is false.
        var allowPaperTypes = new HashSet<NpcPaperType>(GetAllowPaperTypeList(type, calculatePastMoney, productType));
        // The lambda captures the hash set built above, so each membership test is a set lookup
        // instead of a list scan.
        return ValidateItemHelper(
            throwOnError,
            () =>
            {
                // CheckNull runs before the list is enumerated.
                EntityValidator.CheckNull(paperTypeList, PaperTypeListCaption, tag);

                // Example: for Koeki20 with InTran the allowed set is BS, NV, IB, IE and IBI, so a
                // list holding INV fails, while an empty list passes because Any finds nothing.
                if (paperTypeList.Any(paperType => !allowPaperTypes.Contains(paperType)))
                {
                    throw new TormetoBEEnumException(PaperTypeListCaption, string.Format(ErrorMessageFormat, PaperTypeListCaption), tag);
                }
            }
        );
    }

    /// <summary>
    /// 所属会計区分・事業に設定可能な値を持つかを判定し、設定の可否に応じて動作します。
    /// </summary>
    /// <param name="parentMgrBuCondition">所属会計区分・事業</param>
    /// <param name="throwOnError">設定不可の場合に例外PcaBEExceptionをスローするならば真、それ以外:偽</param>
    /// <param name="tag">任意オブジェクト</param>
    /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
    /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
    public static bool ValidateParentMgrBuCondition(MgrBuCondition parentMgrBuCondition, bool throwOnError, Object tag)
    {
        return ValidateItemHelper(
            throwOnError,
            () =>
            {
                // A null parent means no parent restriction and is accepted without further
                // checks.
                if (parentMgrBuCondition == null)
                {
                    return;
                }

                // The general condition rules are checked first with throwOnError true, so their
                // own exception passes through the helper in the same way as the Bu check below.
                BEAccCondition.ValidateMgrBuCondition(parentMgrBuCondition, true, ParentMgrBuConditionCaption, tag);
                // A well-formed condition is still rejected when its type is Bu.
                if (parentMgrBuCondition.Type == MgrBuConditionType.Bu)
                {
                    throw new TormetoBEEnumException(ParentMgrBuConditionCaption, string.Format(ErrorMessageFormat, ParentMgrBuConditionCaption), tag);
                }
            }
        );
    }

    /// <summary>
    /// ページ内容リストに設定可能な値を持つかを判定し、設定の可否に応じて動作します。
    /// </summary>
    /// <param name="analysisSheetPageEntryList">ページ内容リスト</param>
    /// <param name="throwOnError">設定不可の場合に例外PcaBEExceptionをスローするならば真、それ以外:偽</param>
    /// <param name="tag">任意オブジェクト</param>
    /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
    /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
    public static bool ValidateAnalysisSheetPageEntryList(List<AnalysisSheetPageEntry> analysisSheetPageEntryList, bool throwOnError, Object tag)
    {
        return ValidateItemHelper(
            throwOnError,
            () =>
            {
                // CheckNull is applied to the list before ForEach touches it.
                EntityValidator.CheckNull(analysisSheetPageEntryList, AnalysisSheetPageEntryListCaption, tag);

                // A null list fails this check, and so does any entry that fails its own
                // validation.
                analysisSheetPageEntryList.ForEach(pageEntry =>
                {
                    // The entry's own detailed message stays in that entry; the exception thrown
                    // here carries only the list caption in its message.
                    if (!pageEntry.Validate())
                    {
                        throw new TormetoBEEnumException(AnalysisSheetPageEntryListCaption, string.Format(ErrorMessageFormat, AnalysisSheetPageEntryListCaption), tag);
                    }
                });
            }
        );
    }

    /// <summary>
    /// 決算書内部取引区分の選択するに設定可能な値を持つかを判定し、設定の可否に応じて動作します。
    /// </summary>
    /// <param name="inTranType">決算書内部取引区分の選択</param>
    /// <param name="type">内訳表の処理タイプ。</param>
    /// <param name="throwOnError">設定不可の場合に例外PcaBEExceptionをスローするならば真、それ以外:偽</param>
    /// <param name="tag">任意オブジェクト</param>
    /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
    /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
    public static bool ValidateInTranType(InTranType inTranType, AnalysisSheetType type, bool throwOnError, Object tag)
    {
        return ValidateItemHelper(
            throwOnError,
            () =>
            {
                // CheckEnum first checks that the value is a defined InTranType.
                EntityValidator.CheckEnum(inTranType, typeof(InTranType), InTranTypeCaption, tag);
                // Example: InTran with None fails, while AnalysisSheet with None passes; every
                // other combination is left to CheckEnum alone.
                if (type == AnalysisSheetType.InTran && inTranType == InTranType.None)
                {
                    throw new TormetoBEEnumException(InTranTypeCaption, string.Format(ErrorMessageFormat, InTranTypeCaption), tag);
                }
            }
        );
    }

    /// <summary>
    /// 帳票の選択に設定を許可する値を返します。
    /// </summary>
    /// <param name="type">内訳表の処理タイプ。</param>
    /// <param name="calculatePastMoney">前期の金額を算出する場合：true、それ以外：false。</param>
    /// <param name="productType">製品種別。</param>
    /// <returns>帳票の選択に設定可能な値のリスト。</returns>
    internal static List<NpcPaperType> GetAllowPaperTypeList(AnalysisSheetType type, bool calculatePastMoney, NpcProductType productType)
    {
        // Starts empty, so any branch that adds nothing allows no paper types at all.
        var paperTypeList = new List<NpcPaperType>();
        switch (productType)
        {
            // For Koeki20, Job and Wam yield an empty list, so ValidatePaperTypeList accepts only
            // an empty selection there.
            case NpcProductType.Koeki20:
                switch (type)
                {
                    case AnalysisSheetType.Job:
                    case AnalysisSheetType.Wam:
                        //20は帳票データで出力できないため、何もしない。
                        break;
                    case AnalysisSheetType.AnalysisSheet:
                        // AnalysisSheet allows six types for Koeki20.
                        paperTypeList.Add(NpcPaperType.BS);
                        paperTypeList.Add(NpcPaperType.NV);
                        paperTypeList.Add(NpcPaperType.IB);
                        paperTypeList.Add(NpcPaperType.IE);
                        paperTypeList.Add(NpcPaperType.IBI);
                        paperTypeList.Add(NpcPaperType.INV);
                        break;
                    // InTran allows the same set as AnalysisSheet minus INV.
                    case AnalysisSheetType.InTran:
                        paperTypeList.Add(NpcPaperType.BS);
                        paperTypeList.Add(NpcPaperType.NV);
                        paperTypeList.Add(NpcPaperType.IB);
                        paperTypeList.Add(NpcPaperType.IE);
                        paperTypeList.Add(NpcPaperType.IBI);
                        break;
                    default:
                        throw new TormetoException("想定していない内訳表処理タイプが指定されました。");
                }
                break;
            // Koeki62 has its own set; Job and Wam again allow nothing.
            case NpcProductType.Koeki62:
                switch (type)
                {
                    case AnalysisSheetType.Job:
                    case AnalysisSheetType.Wam:
                        //62は帳票データで出力できないため、何もしない。
                        break;
                    case AnalysisSheetType.AnalysisSheet:
                    // AnalysisSheet and InTran share the same six types for Koeki62.
                    case AnalysisSheetType.InTran:
                        paperTypeList.Add(NpcPaperType.BS);
                        paperTypeList.Add(NpcPaperType.IE);
                        paperTypeList.Add(NpcPaperType.NVS);
                        paperTypeList.Add(NpcPaperType.NVF);
                        paperTypeList.Add(NpcPaperType.IB);
                        paperTypeList.Add(NpcPaperType.INV);
                        break;
                    default:
                        throw new TormetoException("想定していない内訳表処理タイプが指定されました。");
                }
                break;
            // Syafuku23 has no empty branch, so every processing type allows at least two paper
            // types.
            case NpcProductType.Syafuku23:
                switch (type)
                {
                    case AnalysisSheetType.AnalysisSheet:
                        paperTypeList.Add(NpcPaperType.BS);
                        paperTypeList.Add(NpcPaperType.PL);
                        paperTypeList.Add(NpcPaperType.FIE);
                        paperTypeList.Add(NpcPaperType.INV);
                        paperTypeList.Add(NpcPaperType.FIB);
                        break;
                    // Job adds CR, SG, VB and JPL to the common BS, PL and FIE.
                    case AnalysisSheetType.Job:
                        paperTypeList.Add(NpcPaperType.BS);
                        paperTypeList.Add(NpcPaperType.PL);
                        paperTypeList.Add(NpcPaperType.FIE);
                        paperTypeList.Add(NpcPaperType.CR);
                        paperTypeList.Add(NpcPaperType.SG);
                        paperTypeList.Add(NpcPaperType.VB);
                        paperTypeList.Add(NpcPaperType.JPL);
                        break;
                    // InTran is the Job set with FIB in place of JPL.
                    case AnalysisSheetType.InTran:
                        paperTypeList.Add(NpcPaperType.BS);
                        paperTypeList.Add(NpcPaperType.PL);
                        paperTypeList.Add(NpcPaperType.FIE);
                        paperTypeList.Add(NpcPaperType.CR);
                        paperTypeList.Add(NpcPaperType.SG);
                        paperTypeList.Add(NpcPaperType.VB);
                        paperTypeList.Add(NpcPaperType.FIB);
                        break;
                    case AnalysisSheetType.Wam:
                        // Example: Wam with CalculatePastMoney true allows only BS and PL; with
                        // false it also allows FIE and FIB.
                        if (calculatePastMoney)
                        {
                            paperTypeList.Add(NpcPaperType.BS);
                            paperTypeList.Add(NpcPaperType.PL);
                        }
                        else
                        {
                            paperTypeList.Add(NpcPaperType.BS);
                            paperTypeList.Add(NpcPaperType.PL);
                            paperTypeList.Add(NpcPaperType.FIE);
                            paperTypeList.Add(NpcPaperType.FIB);
                        }
                        break;
                    default:
                        // A processing type outside the known cases throws a TormetoException
                        // instead of returning an empty list.
                        throw new TormetoException("想定していない内訳表処理タイプが指定されました。");
                }
                break;
            default:
                // A product type outside Koeki20, Koeki62 and Syafuku23 throws a TormetoException,
                // so callers cannot treat an unknown product as allowing nothing.
                throw new TormetoException("想定していない製品種別が指定されました。");
        }

        // A new list is built on each call, so callers may change it freely.
        return paperTypeList;
    }

    /// <summary>
    /// 対象の名称を取得します。
    /// </summary>
    /// <remarks>エラーメッセージ作成に使用する。</remarks>
    public string DisplayEntity
    {
        // Returns the fixed caption used when building error messages.
        get { return Caption; }
    }
}
}
