/*
 * Issue mode for invoices and payment statements. Values 0 to 4 are the base modes. The values in
 * the 23000 range are separate modes and equal none of them.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 請求書・支払明細書の発行の形態です（本発行は発行の記録を残し、再発行・仮発行は残しません）。
    /// </summary>
    public enum SeikyuSeisanKeitaiType
    {
        /// <summary>本発行</summary>
        本発行 = 0,

        /// <summary>再発行（出力だけ）</summary>
        再発行 = 1,

        /// <summary>仮発行（仮の参照）</summary>
        仮発行 = 2,

        /// <summary>積送分</summary>
        積送分 = 3,

        /// <summary>Ｅｏｍ取引</summary>
        Ｅｏｍ取引 = 4,

        // S5100 の名前（別名・別の版の値）
        OutputOnly = 再発行,
        SatteiShinchoku_Saisyutsu_Sumi = 再発行,
        KariSansho = 仮発行,
        // H5100 の名前（別名・別の版の値）
        HonSeisan = 本発行,
        Saisyo = 再発行,
        /// <summary>本発行（在庫の精算も）</summary>
        HonSeisanZaiko = 23002,
        /// <summary>本発行（請求だけ）</summary>
        HonSeikyu = 23003,
        /// <summary>
        /// Saihakko and Saisyo equal 再発行 (1), and Karihakko and Kari equal 仮発行 (2). HonSeisanZaiko
        /// and HonSeikyu are distinct values, so a check for 本発行 (0) does not match them.
        /// </summary>
        Saihakko = 再発行,
        Karihakko = 仮発行, Kari = 仮発行,
        /// <summary>推移（請求を記録しない出力）</summary>
        Suisi = 23000,
        /// <summary>請求一覧表から開く請求書（画面だけ）</summary>
        FurikuChokusosi = 23001,
    }
}
