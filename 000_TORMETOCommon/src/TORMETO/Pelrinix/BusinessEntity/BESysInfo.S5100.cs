namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>税率ごとの内訳の表記（税抜の額と内税・税込の額）</summary>
        public ZeiritsuUchiwakeHyokiType ZeiritsuUchiwakeHyoki { get; set; } = ZeiritsuUchiwakeHyokiType.税抜の内税を表示;
    }
}
