/*
 * Gives each notes and supplementary statement paper a fixed integer, with members grouped into
 * numeric blocks by name prefix. The 社福 members sit at 1–12 and 50–65, the 公益 members at 100–101,
 * 150–166 and 200–202, the 公益S62 members at 250–255, and two standalone papers at 500 and 501.
 * Each member carries a BaseFramework.EnumFieldText attribute. For all but one member, its text is
 * the member name with the prefix segments removed.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 個別注記表の番号
    /// </summary>
    public enum NotesStatementPaperNumber
    {
        /// <summary>
        /// Values 1–12 hold the 社福_附属 papers. Because every value is written out explicitly, a new
        /// paper in this block can take any of 13–49 without shifting the numbers of the existing
        /// members.
        /// </summary>
        [BaseFramework.EnumFieldText("基本財産及びその他の固定資産_有形無形固定資産_の明細書")]
        社福_附属_基本財産及びその他の固定資産_有形無形固定資産_の明細書 = 1,
        [BaseFramework.EnumFieldText("引当金明細書")]
        社福_附属_引当金明細書 = 2,
        [BaseFramework.EnumFieldText("借入金明細書")]
        社福_附属_借入金明細書 = 3,
        [BaseFramework.EnumFieldText("寄附金収益明細書")]
        社福_附属_寄附金収益明細書 = 4,
        [BaseFramework.EnumFieldText("補助金事業等収益明細書")]
        社福_附属_補助金事業等収益明細書 = 5,
        [BaseFramework.EnumFieldText("事業区分間及び拠点区分間繰入金明細書")]
        社福_附属_事業区分間及び拠点区分間繰入金明細書 = 6,
        [BaseFramework.EnumFieldText("事業区分間及び拠点区分間貸付金_借入金_残高明細書")]
        社福_附属_事業区分間及び拠点区分間貸付金_借入金_残高明細書 = 7,
        [BaseFramework.EnumFieldText("基本金明細書")]
        社福_附属_基本金明細書 = 8,
        [BaseFramework.EnumFieldText("国庫補助金等特別積立金明細書")]
        社福_附属_国庫補助金等特別積立金明細書 = 9,
        [BaseFramework.EnumFieldText("積立金_積立資産明細書")]
        社福_附属_積立金_積立資産明細書 = 10,
        [BaseFramework.EnumFieldText("サービス区分間繰入金明細書")]
        社福_附属_サービス区分間繰入金明細書 = 11,
        [BaseFramework.EnumFieldText("サービス区分間貸付金_借入金_残高明細書")]
        社福_附属_サービス区分間貸付金_借入金_残高明細書 = 12,
        /// <summary>
        /// The 社福_財務注記 block runs from 50 to 65, contiguous with no gaps, so an added note here
        /// would go at 66 or later.
        /// </summary>
        [BaseFramework.EnumFieldText("継続事業の前提に関する注記")]
        社福_財務注記_継続事業の前提に関する注記 = 50,
        /// <summary>
        /// This display text also appears on 151 and 250, so converting display text back to a
        /// value cannot tell these members apart. The same holds for その他 (64, 166), 担保に供している資産 (57,
        /// 155, 252), 関連当事者との取引の内容 (61, 163) and 重要な後発事象 (63, 165).
        /// </summary>
        [BaseFramework.EnumFieldText("重要な会計方針")]
        社福_財務注記_重要な会計方針 = 51,
        [BaseFramework.EnumFieldText("重要な会計方針の変更")]
        社福_財務注記_重要な会計方針の変更 = 52,
        [BaseFramework.EnumFieldText("法人で採用する退職給付制度")]
        社福_財務注記_法人で採用する退職給付制度 = 53,
        [BaseFramework.EnumFieldText("法人が作成する計算書類等と拠点区分_サービス区分")]
        社福_財務注記_法人が作成する計算書類等と拠点区分_サービス区分 = 54,
        [BaseFramework.EnumFieldText("基本財産の増減の内容及び金額")]
        社福_財務注記_基本財産の増減の内容及び金額 = 55,
        [BaseFramework.EnumFieldText("基本金又は固定資産の売却若しくは処分に係る国庫補助金等特別積立金の取崩し")]
        社福_財務注記_基本金又は固定資産の売却若しくは処分に係る国庫補助金等特別積立金の取崩し = 56,
        [BaseFramework.EnumFieldText("担保に供している資産")]
        社福_財務注記_担保に供している資産 = 57,
        [BaseFramework.EnumFieldText("固定資産の取得価額_減価償却累計額及び当期末残高")]
        社福_財務注記_固定資産の取得価額_減価償却累計額及び当期末残高 = 58,
        [BaseFramework.EnumFieldText("債権額_徴収不能引当金の当期末残高_債権の当期末残高")]
        社福_財務注記_債権額_徴収不能引当金の当期末残高_債権の当期末残高 = 59,
        [BaseFramework.EnumFieldText("満期保有目的の債券の内訳並びに帳簿価額_時価及び評価損益")]
        社福_財務注記_満期保有目的の債券の内訳並びに帳簿価額_時価及び評価損益 = 60,
        [BaseFramework.EnumFieldText("関連当事者との取引の内容")]
        社福_財務注記_関連当事者との取引の内容 = 61,
        [BaseFramework.EnumFieldText("重要な偶発債務")]
        社福_財務注記_重要な偶発債務 = 62,
        [BaseFramework.EnumFieldText("重要な後発事象")]
        社福_財務注記_重要な後発事象 = 63,
        [BaseFramework.EnumFieldText("その他")]
        社福_財務注記_その他 = 64,
        [BaseFramework.EnumFieldText("合併及び事業の譲渡若しくは事業の譲受け")]
        社福_財務注記_合併及び事業の譲渡若しくは事業の譲受け = 65,
        /// <summary>
        /// The 公益_附属 block holds only 100 and 101.
        /// </summary>
        [BaseFramework.EnumFieldText("基本財産及び特定資産の明細")]
        公益_附属_基本財産及び特定資産の明細 = 100,
        [BaseFramework.EnumFieldText("引当金の明細")]
        公益_附属_引当金の明細 = 101,
        /// <summary>
        /// Here the display text reads 継続組織の前提に関する注記, while the member name's suffix reads
        /// 継続事業の前提に関する注記. For value 150, the name and the shown text therefore differ.
        /// </summary>
        [BaseFramework.EnumFieldText("継続組織の前提に関する注記")]
        公益_財務注記_継続事業の前提に関する注記 = 150,
        [BaseFramework.EnumFieldText("重要な会計方針")]
        公益_財務注記_重要な会計方針 = 151,
        [BaseFramework.EnumFieldText("会計方針の変更")]
        公益_財務注記_会計方針の変更 = 152,
        [BaseFramework.EnumFieldText("基本財産及び特定資産の増減額及びその残高")]
        公益_財務注記_基本財産及び特定資産の増減額及びその残高 = 153,
        [BaseFramework.EnumFieldText("基本財産及び特定資産の財源等の内訳")]
        公益_財務注記_基本財産及び特定資産の財源等の内訳 = 154,
        [BaseFramework.EnumFieldText("担保に供している資産")]
        公益_財務注記_担保に供している資産 = 155,
        [BaseFramework.EnumFieldText("固定資産の取得価額_減価償却累計額及び当期末残高")]
        公益_財務注記_固定資産の取得価額_減価償却累計額及び当期末残高 = 156,
        [BaseFramework.EnumFieldText("債権の債権金額_貸倒引当金の当期末残高及び当該債権の当期末残高")]
        公益_財務注記_債権の債権金額_貸倒引当金の当期末残高及び当該債権の当期末残高 = 157,
        [BaseFramework.EnumFieldText("保証債務_債務保証を主たる目的事業としている場合を除く_等の偶発債務")]
        公益_財務注記_保証債務_債務保証を主たる目的事業としている場合を除く_等の偶発債務 = 158,
        [BaseFramework.EnumFieldText("満期保有目的の債券の内訳並びに帳簿価額_時価及び評価損益")]
        公益_財務注記_満期保有目的の債券の内訳並びに帳簿価額_時価及び評価損益 = 159,
        [BaseFramework.EnumFieldText("補助金等の内訳並びに交付者_当期の増減額及び残高")]
        公益_財務注記_補助金等の内訳並びに交付者_当期の増減額及び残高 = 160,
        [BaseFramework.EnumFieldText("基金及び代替基金の増減額及びその残高")]
        公益_財務注記_基金及び代替基金の増減額及びその残高 = 161,
        [BaseFramework.EnumFieldText("指定正味財産から一般正味財産への振替額の内訳")]
        公益_財務注記_指定正味財産から一般正味財産への振替額の内訳 = 162,
        [BaseFramework.EnumFieldText("関連当事者との取引の内容")]
        公益_財務注記_関連当事者との取引の内容 = 163,
        [BaseFramework.EnumFieldText("キャッシュフロー計算書の資金の範囲及び重要な非資金取引")]
        公益_財務注記_キャッシュフロー計算書の資金の範囲及び重要な非資金取引 = 164,
        [BaseFramework.EnumFieldText("重要な後発事象")]
        公益_財務注記_重要な後発事象 = 165,
        [BaseFramework.EnumFieldText("その他")]
        公益_財務注記_その他 = 166,
        /// <summary>
        /// The 公益_収支注記 block (200–202) is numbered apart from the 公益_財務注記 block (150–166). Its
        /// 次期繰越収支差額に含まれる資産及び負債の内訳 text is repeated at 253.
        /// </summary>
        [BaseFramework.EnumFieldText("資金の範囲")]
        公益_収支注記_資金の範囲 = 200,
        [BaseFramework.EnumFieldText("次期繰越収支差額に含まれる資産及び負債の内訳")]
        公益_収支注記_次期繰越収支差額に含まれる資産及び負債の内訳 = 201,
        [BaseFramework.EnumFieldText("科目間の流用及び予備費の使用について")]
        公益_収支注記_科目間の流用及び予備費の使用について = 202,
        /// <summary>
        /// The 公益S62 block (250–255) reuses titles from the other blocks under distinct values. For
        /// example, 254 shares its text with 156 and 58.
        /// </summary>
        [BaseFramework.EnumFieldText("重要な会計方針")]
        公益S62_財務注記_重要な会計方針 = 250,
        [BaseFramework.EnumFieldText("基本財産の増減額及びその残高")]
        公益S62_財務注記_基本財産の増減額及びその残高 = 251,
        [BaseFramework.EnumFieldText("担保に供している資産")]
        公益S62_財務注記_担保に供している資産 = 252,
        [BaseFramework.EnumFieldText("次期繰越収支差額に含まれる資産及び負債の内訳")]
        公益S62_財務注記_次期繰越収支差額に含まれる資産及び負債の内訳 = 253,
        [BaseFramework.EnumFieldText("固定資産の取得価額_減価償却累計額及び当期末残高")]
        公益S62_財務注記_固定資産の取得価額_減価償却累計額及び当期末残高 = 254,
        [BaseFramework.EnumFieldText("保証債務")]
        公益S62_財務注記_保証債務 = 255,
        /// <summary>
        /// Values 500 and 501 fall outside the per-prefix blocks. Their names have a single prefix
        /// segment before the title rather than a prefix plus a category segment.
        /// </summary>
        [BaseFramework.EnumFieldText("定期提出書類")]
        公益_定期提出書類 = 500,
        [BaseFramework.EnumFieldText("現況報告書")]
        社福_現況報告書 = 501,
    }
}
