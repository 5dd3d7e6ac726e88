namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 受払帳の種類です（仮出荷受払帳 SE200 と、預り品受払帳 SD200。同じ画面が起動したプログラムで切り替えます）。
    /// </summary>
    public enum AzuDataType
    {
        /// <summary>仮出荷受払帳（出荷数・戻り数、ロットあり）</summary>
        SE200,
        /// <summary>仮出荷（印刷での呼び名）</summary>
        Syukka = SE200,
        /// <summary>仮出荷（一覧表での呼び名）</summary>
        KariSyukaData = SE200,
        /// <summary>預り品受払帳（預り数・戻し数）</summary>
        SD200,
        /// <summary>預り品（印刷での呼び名）</summary>
        Azukari = SD200,
        /// <summary>預り品（ロットを使わない別帳表の呼び名）</summary>
        Anl = SD200,
        /// <summary>預り品（一覧表での呼び名）</summary>
        AzukariData = SD200,
    }
}
