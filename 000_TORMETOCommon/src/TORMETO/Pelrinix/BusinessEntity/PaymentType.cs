/*
 * Names receipt and payment kinds. 1 to 9 are the core kinds, with separate blocks at 8000,
 * 8100–8105 and 24000–24005. No member is 0, so default(PaymentType) has no name. Every other name
 * is an alias of one of these values, so aliases of one value cannot be separate case labels in
 * one switch.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 入金の種別（受取手形・電子記録債権、回収予定表では現金・小切手・振込・相殺・手数料控除も）です。
    /// </summary>
    public enum PaymentType
    {
        /// <summary>受取手形</summary>
        Tegata = 1,
        /// <summary>電子記録債権</summary>
        Densai = 2,
        /// <summary>電子記録債権（条件画面での呼び名）</summary>
        Dendai = Densai,
        /// <summary>電子記録債権（印刷での呼び名）</summary>
        Denshi = Densai,
        /// <summary>電子記録債権（回収予定表の条件画面での呼び名）</summary>
        BookClaim = Densai,
        /// <summary>受取手形（回収予定表の条件画面での呼び名）</summary>
        ChequePaymentNote = Tegata,
        /// <summary>現金</summary>
        Genkin = 3,
        /// <summary>
        /// Genkin to Sonota fill 3 to 9, after Tegata (1) and Densai (2).
        /// </summary>
        Cash = Genkin, GenkinNyukin = Genkin,
        /// <summary>小切手</summary>
        Kogite = 4,
        Check = Kogite, KogiteNyukin = Kogite, Kogitte = Kogite,
        /// <summary>振込</summary>
        Furikomi = 5,
        Transfer = Furikomi, FurikomiNyukin = Furikomi,
        /// <summary>相殺</summary>
        Sosai = 6,
        /// <summary>
        /// PostClaimOffsetting, SousaiNyukin and Setoff all equal Sosai (6).
        /// </summary>
        PostClaimOffsetting = Sosai,
        /// <summary>手数料控除</summary>
        FeeKoujo = 7,
        /// <summary>値引</summary>
        Nebiki = 8,
        /// <summary>その他</summary>
        Sonota = 9,
        /// <summary>電子記録債務（支払の条件画面での呼び名）</summary>
        Denshisaimu = Densai,
        /// <summary>手形（支払の明細表の画面での呼び名）</summary>
        手形 = Tegata,
        /// <summary>電子記録債権・債務（支払の明細表の画面での呼び名）</summary>
        電子記録債権 = Densai,
        // S5400 の名前（別名・別の版の値）：支払種別（支払予定表）
        現金 = Genkin, 小切手 = Kogite, 振込 = Furikomi, 相殺 = Sosai, 伝票債務 = Densai,
        /// <summary>
        /// Bill is Tegata, Setoff is Sosai, and Saiken is Densai (2).
        /// </summary>
        Bill = Tegata, Setoff = Sosai, Saiken = Densai,
        // H6200 の名前（別名・別の版の値）：入金種別（領収書発行）
        SousaiNyukin = Sosai, DensaiNyukin = Densai,
        // S5100 の名前（別名・別の版の値）
        /// <summary>ファクタリング（期日のある支払）</summary>
        ファクタリング = 8000,
        KaitegataRecord = Tegata,
        /// <summary>
        /// KaitegataOrNormal is ファクタリング (8000), while KaitegataRecord is Tegata (1).
        /// </summary>
        KaitegataOrNormal = ファクタリング,
        // H5200 の名前（別の版の値）：得意先の回収種別（請求一覧表）
        /// <summary>回収種別なし</summary>
        None = 8100,
        /// <summary>回収しない</summary>
        NoKaishu = 8101,
        /// <summary>口座振替</summary>
        Kouza = 8102,
        /// <summary>為替振込</summary>
        KawaseFuriate = 8103,
        /// <summary>振込と相殺</summary>
        HurikomiAndSousai = 8104,
        /// <summary>振込と手数料</summary>
        FurikomiAndShouhi = 8105,
        // H6300 の名前（別名・別の版の値）：入金種別（入金明細表の条件画面）
        GENKIN = Genkin, KOGITE = Kogite, FURIKOMI = Furikomi, TEGATA = Tegata, SOUSAI = Sosai, NEBIKI = Nebiki, SONOTA = Sonota, DENSAI = Densai,
        // H5100 の名前（別名・別の版の値）：入金種別（請求書）
        PromissoryNote = Tegata, Discount = Sosai, OffsetDiscount = Nebiki, Other = Sonota, DeductedOfDebt = Densai,
        /// <summary>
        /// Discount, just above, is Sosai (6), and OffsetDiscount is Nebiki (8).
        /// </summary>
        FurikomiInkan = Furikomi, FurikomiTesuryo = Furikomi,
        /// <summary>
        /// Hurikomi is Tegata (1), not Furikomi (5); Haraidashi is Furikomi.
        /// </summary>
        Hurikomi = Tegata, Haraidashi = Furikomi,
        // S5200 の名前（別名・別の版の値）：手形、ファクタリングと、振込のほかに支払方法を出さない種別（新しい値）
        Tegata_A = Tegata, FB_B = ファクタリング,
        /// <summary>
        /// FB_B above is ファクタリング (8000), and these six names take 24000 to 24005.
        /// </summary>
        TerminalFurikomi = 24000, Furikae = 24001, Joto = 24002, Qualified = 24003, Free = 24004, Draft = 24005,
    }
}
