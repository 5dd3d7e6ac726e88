namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// システム管理情報のうち、税率ごとの内訳の書き方です。
    /// </summary>
    public partial class BESysInfo
    {
        /// <summary>税率ごとの内訳の書き方（税抜の額と消費税、または税込の額）</summary>
        public ZeiritsuUchiwakeHyokiType ZeiritsuUchiwakeHyoki { get; set; } = ZeiritsuUchiwakeHyokiType.Hyojitoru;
    }
}
