namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 税率ごとの内訳の書き方です（システム管理情報）。
    /// </summary>
    public enum ZeiritsuUchiwakeHyokiType
    {
        /// <summary>税抜の額と消費税を書く</summary>
        Hyojitoru = 0,

        /// <summary>税込の額で書く</summary>
        Tukubenasi = 1,
    }
}
