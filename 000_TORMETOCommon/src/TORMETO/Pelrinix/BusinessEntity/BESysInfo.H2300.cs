namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>西暦の年の桁数（日付の印字に使います）</summary>
        public YearKetaType YearKeta { get; set; } = YearKetaType.Four;
    }
}
