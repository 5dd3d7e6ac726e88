namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>軽減税率の税率に付ける印</summary>
        public string KeigenZeiritsuMark { get; set; } = "※";

        /// <summary>見積番号２の名称</summary>
        public string MitsumoriNo2Mei { get; set; } = "見積番号２";
    }
}
