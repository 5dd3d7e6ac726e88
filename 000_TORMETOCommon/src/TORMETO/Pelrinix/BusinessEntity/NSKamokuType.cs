/*
 * Classes an account for journal totals: 0 for purchase, 1 for other purchase, 2 for prepayment,
 * and 7000, 7001 and 12000 for other accounts. Every other name is an alias of one of these six
 * values.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕訳集計表の科目の区分です（仕入、仕入以外の購入、前払金）。
    /// </summary>
    public enum NSKamokuType
    {
        /// <summary>仕入（相手は買掛金）</summary>
        Shiire = 0,
        /// <summary>仕入以外の購入（相手は未払金）</summary>
        ShiireIgai = 1,
        /// <summary>前払金</summary>
        Maebarai = 2,
        // H7A00 の名前（別名・別の版の値）
        /// <summary>仮受金（支払側では仮払金）。残高表の科目です。</summary>
        KARIUKE = 7000,
        KariukeKin = KARIUKE,
        Kariuke = KARIUKE,
        /// <summary>前受金（支払側では前払金）。残高表の科目です。</summary>
        MAEUKE = 7001,
        MaeukeKin = MAEUKE,
        Maeuke = MAEUKE,
        // S6300 の名前（別名・別の版の値）
        Kaikake = Shiire,
        /// <summary>
        /// Kaikake and KaiKake, like Miharai and MiHarai, differ only in case. C# treats them as
        /// distinct names for the same values, 0 and 1.
        /// </summary>
        KaiKake = Shiire,
        Miharai = ShiireIgai,
        MiHarai = ShiireIgai,
        MaeBarai = Maebarai,
        // H7900 の名前（別名・別の版の値）
        /// <summary>売掛金（売上側の仕訳集計表の科目）</summary>
        Urikake = 12000,
        // H6300 の名前（別名・別の版の値）：入金の科目
        UriagekinKanjo = Urikake,
        KariukekinKanjo = KARIUKE,
        MaeukekinKanjo = MAEUKE,
    }
}
