namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>見積番号２の名称</summary>
        public string MitsumoriNo2Mei { get; set; } = "見積番号２";
    }
}
