/*
 * Static helpers keyed by NotesStatementPaperNumber for printing notes and supplementary
 * statements: a title for each paper, a PaperTitleType for the 社福 supplementary statements, and a
 * default page orientation. Numbered titles for the 社福 financial notes depend on whether the paper
 * is printed in a bulk run, and the merger note appears only when IsSscAmendmenNotesStyleMerger
 * holds for the company. That test and its bounded Term variant compare the company's StartDate
 * with the two static bounds, and they apply only for one application ID. ReplaceCaption swaps the
 * leading prefix of a caption.
 */
using System;
using System.Xml.Serialization;
using TORMETO.BaseFramework;
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 注記・附属明細書用ツールクラス.
    /// </summary>
    public static class NotesStatementTool
    {
        /// <summary>
        /// Both merger tests use this first bound as an inclusive lower limit; only the Term test
        /// uses the second bound, also inclusive, as an upper limit.
        /// </summary>
        private static readonly IntDate SscAmendmenNotesStyleMergerStartDate = new IntDate(20210401);
        private static readonly IntDate SscAmendmenNotesStyleMergerEndDate = new IntDate(20220331);

        /// <summary>
        /// 注記・附属明細の帳票番号に対応する帳票タイトルを返します。
        /// </summary>
        /// <param name="notesStatementPaperNumber">注記・附属明細の帳票番号。</param>
        /// <param name="isAll">一括印刷の場合はtrue。それ以外はfalse。</param>
        /// <returns>当該の注記・附属明細の帳票タイトル。</returns>
        public static string GetPaperName(NotesStatementPaperNumber notesStatementPaperNumber, bool isAll)
        {
            // Passes a null company, so with isAll true this overload throws for the merger and
            // その他 numbers, whose branches call IsSscAmendmenNotesStyleMerger; all other numbers
            // work.
            return GetPaperName(notesStatementPaperNumber, isAll, null);
        }

        /// <summary>
        /// 注記・附属明細の帳票番号に対応する帳票タイトルを返します。
        /// </summary>
        /// <param name="notesStatementPaperNumber">注記・附属明細の帳票番号。</param>
        /// <param name="isAll">一括印刷の場合はtrue。それ以外はfalse。</param>
        /// <param name="beComp">会社基本情報。</param>
        /// <returns>当該の注記・附属明細の帳票タイトル。</returns>
        public static string GetPaperName(NotesStatementPaperNumber notesStatementPaperNumber, bool isAll, BEComp beComp)
        {
            // Each case returns directly, so no title falls through to another case; numbers that
            // are not listed reach the default and throw.
            switch (notesStatementPaperNumber)
            {
                case NotesStatementPaperNumber.社福_附属_基本財産及びその他の固定資産_有形無形固定資産_の明細書:
                    return "基本財産及びその他の固定資産（有形・無形固定資産）の明細書";
                case NotesStatementPaperNumber.社福_附属_引当金明細書:
                    return "引当金明細書";
                case NotesStatementPaperNumber.社福_附属_借入金明細書:
                    return "借入金明細書";
                case NotesStatementPaperNumber.社福_附属_寄附金収益明細書:
                    return "寄附金収益明細書";
                case NotesStatementPaperNumber.社福_附属_補助金事業等収益明細書:
                    return "補助金事業等収益明細書";
                case NotesStatementPaperNumber.社福_附属_事業区分間及び拠点区分間繰入金明細書:
                    return "事業区分間及び拠点区分間繰入金明細書";
                case NotesStatementPaperNumber.社福_附属_事業区分間及び拠点区分間貸付金_借入金_残高明細書:
                    return "事業区分間及び拠点区分間貸付金（借入金）残高明細書";
                case NotesStatementPaperNumber.社福_附属_基本金明細書:
                    return "基本金明細書";
                case NotesStatementPaperNumber.社福_附属_国庫補助金等特別積立金明細書:
                    return "国庫補助金等特別積立金明細書";
                case NotesStatementPaperNumber.社福_附属_積立金_積立資産明細書:
                    return "積立金・積立資産明細書";
                case NotesStatementPaperNumber.社福_附属_サービス区分間繰入金明細書:
                    return "サービス区分間繰入金明細書";
                case NotesStatementPaperNumber.社福_附属_サービス区分間貸付金_借入金_残高明細書:
                    return "サービス区分間貸付金（借入金）残高明細書";
                case NotesStatementPaperNumber.社福_財務注記_継続事業の前提に関する注記:
                    return "１．継続事業の前提に関する注記";
                case NotesStatementPaperNumber.社福_財務注記_重要な会計方針:
                    // Example of the isAll shift: in a bulk run this note is numbered ２, and
                    // printed alone it is numbered １; the going-concern note above stays １ in both
                    // modes.
                    return isAll ? "２．重要な会計方針" : "１．重要な会計方針";
                case NotesStatementPaperNumber.社福_財務注記_重要な会計方針の変更:
                    return isAll ? "３．重要な会計方針の変更" : "２．重要な会計方針の変更";
                case NotesStatementPaperNumber.社福_財務注記_法人で採用する退職給付制度:
                    return isAll ? "４．法人で採用する退職給付制度" : "３．採用する退職給付制度";
                case NotesStatementPaperNumber.社福_財務注記_法人が作成する計算書類等と拠点区分_サービス区分:
                    return isAll ? "５．法人が作成する計算書類と拠点区分、サービス区分" : "４．拠点が作成する計算書類とサービス区分";
                case NotesStatementPaperNumber.社福_財務注記_基本財産の増減の内容及び金額:
                    return isAll ? "６．基本財産の増減の内容及び金額" : "５．基本財産の増減の内容及び金額";
                case NotesStatementPaperNumber.社福_財務注記_基本金又は固定資産の売却若しくは処分に係る国庫補助金等特別積立金の取崩し:
                    return isAll ? "７．基本金又は固定資産の売却若しくは処分に係る国庫補助金等特別積立金の取崩し" : "６．基本金又は固定資産の売却若しくは処分に係る国庫補助金等特別積立金の取崩し";
                case NotesStatementPaperNumber.社福_財務注記_担保に供している資産:
                    return isAll ? "８．担保に供している資産" : "７．担保に供している資産";
                case NotesStatementPaperNumber.社福_財務注記_固定資産の取得価額_減価償却累計額及び当期末残高:
                    return isAll ? "９．有形固定資産の取得価額、減価償却累計額及び当期末残高" : "８．有形固定資産の取得価額、減価償却累計額及び当期末残高";
                case NotesStatementPaperNumber.社福_財務注記_債権額_徴収不能引当金の当期末残高_債権の当期末残高:
                    return isAll ? "１０. 債権額、徴収不能引当金の当期末残高、債権の当期末残高" : "９. 債権額、徴収不能引当金の当期末残高、債権の当期末残高";
                case NotesStatementPaperNumber.社福_財務注記_満期保有目的の債券の内訳並びに帳簿価額_時価及び評価損益:
                    return isAll ? "１１. 満期保有目的の債券の内訳並びに帳簿価額、時価及び評価損益" : "１０. 満期保有目的の債券の内訳並びに帳簿価額、時価及び評価損益";
                // These two titles have no isAll branch, so they are numbered １２ and １３ in both
                // modes.
                case NotesStatementPaperNumber.社福_財務注記_関連当事者との取引の内容:
                    return "１２．関連当事者との取引の内容";
                case NotesStatementPaperNumber.社福_財務注記_重要な偶発債務:
                    return "１３．重要な偶発債務";
                case NotesStatementPaperNumber.社福_財務注記_重要な後発事象:
                    // Here the single-print number is three below the bulk one: １４ against １１.
                    return isAll ? "１４．重要な後発事象" : "１１．重要な後発事象";
                case NotesStatementPaperNumber.社福_財務注記_合併及び事業の譲渡若しくは事業の譲受け:
                    // Outside a bulk run, or when the merger style does not apply, the title is an
                    // empty string; because && short-circuits, the company is consulted only when
                    // isAll is true.
                    return isAll && IsSscAmendmenNotesStyleMerger(beComp) ? "１５．合併及び事業の譲渡若しくは事業の譲受け" : string.Empty;
                case NotesStatementPaperNumber.社福_財務注記_その他:
                    // The bulk number depends on whether the merger note takes slot １５: a
                    // qualifying company gets １６．その他 and any other company gets １５．その他, while a
                    // single print always gets １２．その他.
                    if (isAll)
                    {
                        if (!IsSscAmendmenNotesStyleMerger(beComp))
                        {
                            return "１５．その他";
                        }
                        else
                        {
                            return "１６．その他";
                        }
                    }
                    else
                    {
                        return "１２．その他";
                    }
                // The 公益 titles carry fixed numbers that do not depend on isAll or on the company.
                case NotesStatementPaperNumber.公益_附属_基本財産及び特定資産の明細:
                    return "１．基本財産及び特定資産の明細";
                case NotesStatementPaperNumber.公益_附属_引当金の明細:
                    return "２．引当金の明細";
                case NotesStatementPaperNumber.公益_財務注記_継続事業の前提に関する注記:
                    return "１．継続組織の前提に関する注記";
                case NotesStatementPaperNumber.公益_財務注記_重要な会計方針:
                    return "２．重要な会計方針";
                case NotesStatementPaperNumber.公益_財務注記_会計方針の変更:
                    return "３．会計方針の変更";
                case NotesStatementPaperNumber.公益_財務注記_基本財産及び特定資産の増減額及びその残高:
                    return "４．基本財産及び特定資産の増減額及びその残高";
                case NotesStatementPaperNumber.公益_財務注記_基本財産及び特定資産の財源等の内訳:
                    return "５．基本財産及び特定資産の財源等の内訳";
                case NotesStatementPaperNumber.公益_財務注記_担保に供している資産:
                    return "６．担保に供している資産";
                case NotesStatementPaperNumber.公益_財務注記_固定資産の取得価額_減価償却累計額及び当期末残高:
                    return "７．固定資産の取得価額、減価償却累計額及び当期末残高";
                case NotesStatementPaperNumber.公益_財務注記_債権の債権金額_貸倒引当金の当期末残高及び当該債権の当期末残高:
                    return "８．債権の債権金額、貸倒引当金の当期末残高及び当該債権の当期末残高";
                case NotesStatementPaperNumber.公益_財務注記_保証債務_債務保証を主たる目的事業としている場合を除く_等の偶発債務:
                    return "９．保証債務（債務保証を主たる目的事業としている場合を除く。）等の偶発債務";
                case NotesStatementPaperNumber.公益_財務注記_満期保有目的の債券の内訳並びに帳簿価額_時価及び評価損益:
                    return "１０．満期保有目的の債券の内訳並びに帳簿価額、時価及び評価損益";
                case NotesStatementPaperNumber.公益_財務注記_補助金等の内訳並びに交付者_当期の増減額及び残高:
                    return "１１．補助金等の内訳並びに交付者、当期の増減額及び残高";
                case NotesStatementPaperNumber.公益_財務注記_基金及び代替基金の増減額及びその残高:
                    return "１２．基金及び代替基金の増減額及びその残高";
                case NotesStatementPaperNumber.公益_財務注記_指定正味財産から一般正味財産への振替額の内訳:
                    return "１３．指定正味財産から一般正味財産への振替額の内訳";
                case NotesStatementPaperNumber.公益_財務注記_関連当事者との取引の内容:
                    return "１４．関連当事者との取引の内容";
                case NotesStatementPaperNumber.公益_財務注記_キャッシュフロー計算書の資金の範囲及び重要な非資金取引:
                    return "１５．キャッシュ・フロー計算書の資金の範囲及び重要な非資金取引";
                case NotesStatementPaperNumber.公益_財務注記_重要な後発事象:
                    return "１６．重要な後発事象";
                case NotesStatementPaperNumber.公益_財務注記_その他:
                    return "１７．その他";
                case NotesStatementPaperNumber.公益_収支注記_資金の範囲:
                    return "１. 資金の範囲";
                case NotesStatementPaperNumber.公益_収支注記_次期繰越収支差額に含まれる資産及び負債の内訳:
                    return "２．次期繰越収支差額に含まれる資産及び負債の内訳";
                case NotesStatementPaperNumber.公益_収支注記_科目間の流用及び予備費の使用について:
                    return "３．科目間の流用及び予備費の使用について";
                case NotesStatementPaperNumber.公益S62_財務注記_重要な会計方針:
                    return "１．重要な会計方針";
                case NotesStatementPaperNumber.公益S62_財務注記_基本財産の増減額及びその残高:
                    return "２．基本財産の増減額及びその残高";
                case NotesStatementPaperNumber.公益S62_財務注記_担保に供している資産:
                    return "３．担保に供している資産";
                case NotesStatementPaperNumber.公益S62_財務注記_次期繰越収支差額に含まれる資産及び負債の内訳:
                    return "４．次期繰越収支差額に含まれる資産及び負債の内訳";
                case NotesStatementPaperNumber.公益S62_財務注記_固定資産の取得価額_減価償却累計額及び当期末残高:
                    return "５．固定資産の取得価額、減価償却累計額及び当期末残高";
                case NotesStatementPaperNumber.公益S62_財務注記_保証債務:
                    return "６．保証債務";
                case NotesStatementPaperNumber.公益_定期提出書類:
                case NotesStatementPaperNumber.社福_現況報告書:
                    // These two numbers take their title from the enum member's text through
                    // Tool.GetEnumFieldText instead of a literal.
                    return Tool.GetEnumFieldText<NotesStatementPaperNumber>(notesStatementPaperNumber);
                default:
                    // A new NotesStatementPaperNumber member needs a case above; otherwise every
                    // GetPaperName call for it throws.
                    throw new TormetoBEException("予期しない帳票番号が指定されました。");
            }
        }

        public static bool IsSscAmendmenNotesStyleMerger(BEComp beComp)
        {
            // The null check comes before the application test, so a null company throws even
            // where the result would otherwise be false.
            if (beComp == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("beComp");
            }
            // For every other application ID the merger style never applies, whatever the
            // company's start date.
            if (ApplicationConfig.AppId != "Ssc20")
            {
                return false;
            }

            // The range is open-ended: any StartDate on or after the start bound qualifies, with
            // no upper limit.
            return SscAmendmenNotesStyleMergerStartDate <= beComp.StartDate;
        }

        public static bool IsSscAmendmenNotesStyleMergerTerm(BEComp beComp)
        {
            if (beComp == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("beComp");
            }

            if (ApplicationConfig.AppId != "Ssc20")
            {
                return false;
            }

            // This adds the end bound: a StartDate equal to the end bound passes both tests, while
            // any later StartDate passes IsSscAmendmenNotesStyleMerger but fails this one.
            return SscAmendmenNotesStyleMergerStartDate <= beComp.StartDate && beComp.StartDate <= SscAmendmenNotesStyleMergerEndDate;
        }

        public static string ReplaceCaption(string oldValue, string searchValue, string newValue)
        {
            // Only a leading match counts: ReplaceCaption("１．重要な会計方針", "１．", "２．") gives
            // "２．重要な会計方針", while a searchValue that appears later in the text leaves oldValue
            // unchanged. An empty searchValue matches every string, so newValue is simply
            // prepended, and a null oldValue throws NullReferenceException.
            if (!oldValue.StartsWith(searchValue))
            {
                return oldValue;
            }

            // Substring from searchValue.Length keeps everything after the matched prefix.
            return newValue + oldValue.Substring(searchValue.Length);
        }

        public static PaperTitleType GetPaperTitleType(
            NotesStatementPaperNumber notesStatementPaperNumber)
        {
            // Only the twelve 社福 supplementary statements map to a PaperTitleType; every note
            // number falls through to None.
            switch (notesStatementPaperNumber)
            {
                case NotesStatementPaperNumber.社福_附属_基本財産及びその他の固定資産_有形無形固定資産_の明細書:
                    return PaperTitleType.N730_基本財産及びその他の固定資産の明細書;
                case NotesStatementPaperNumber.社福_附属_引当金明細書:
                    return PaperTitleType.N730_引当金明細書;
                case NotesStatementPaperNumber.社福_附属_借入金明細書:
                    return PaperTitleType.N730_借入金明細書;
                case NotesStatementPaperNumber.社福_附属_寄附金収益明細書:
                    return PaperTitleType.N730_寄附金収益明細書;
                case NotesStatementPaperNumber.社福_附属_補助金事業等収益明細書:
                    return PaperTitleType.N730_補助金事業等収益明細書;
                case NotesStatementPaperNumber.社福_附属_事業区分間及び拠点区分間繰入金明細書:
                    return PaperTitleType.N730_事業区分間及び拠点区分間繰入金明細書;
                case NotesStatementPaperNumber.社福_附属_事業区分間及び拠点区分間貸付金_借入金_残高明細書:
                    return PaperTitleType.N730_事業区分間及び拠点区分間貸付金残高明細書;
                case NotesStatementPaperNumber.社福_附属_基本金明細書:
                    return PaperTitleType.N730_基本金明細書;
                case NotesStatementPaperNumber.社福_附属_国庫補助金等特別積立金明細書:
                    return PaperTitleType.N730_国庫補助金等特別積立金明細書;
                case NotesStatementPaperNumber.社福_附属_積立金_積立資産明細書:
                    return PaperTitleType.N730_積立金_積立資産明細書;
                case NotesStatementPaperNumber.社福_附属_サービス区分間繰入金明細書:
                    return PaperTitleType.N730_サービス区分間繰入金明細書;
                case NotesStatementPaperNumber.社福_附属_サービス区分間貸付金_借入金_残高明細書:
                    return PaperTitleType.N730_サービス区分間貸付金残高明細書;
                default:
                    break;
            }
            // None is also the result for any number that is not listed, so unlike GetPaperName
            // this method does not throw for an unknown value.
            return PaperTitleType.None;
        }

        public static PaperDirection GetDefaultPaperDirection(NotesStatementPaperNumber notesStatementPaperNumber)
        {
            // Nine of the twelve 社福 supplementary statements default to landscape; 引当金明細書, 基本金明細書,
            // 積立金_積立資産明細書 and every note get PaperDirection.Default.
            switch (notesStatementPaperNumber)
            {
                case NotesStatementPaperNumber.社福_附属_基本財産及びその他の固定資産_有形無形固定資産_の明細書:
                case NotesStatementPaperNumber.社福_附属_借入金明細書:
                case NotesStatementPaperNumber.社福_附属_寄附金収益明細書:
                case NotesStatementPaperNumber.社福_附属_補助金事業等収益明細書:
                case NotesStatementPaperNumber.社福_附属_事業区分間及び拠点区分間繰入金明細書:
                case NotesStatementPaperNumber.社福_附属_事業区分間及び拠点区分間貸付金_借入金_残高明細書:
                case NotesStatementPaperNumber.社福_附属_国庫補助金等特別積立金明細書:
                case NotesStatementPaperNumber.社福_附属_サービス区分間繰入金明細書:
                case NotesStatementPaperNumber.社福_附属_サービス区分間貸付金_借入金_残高明細書:
                    return PaperDirection.Landscape;
                default:
                    break;
            }
            return PaperDirection.Default;
        }
    }
}
