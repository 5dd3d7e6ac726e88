namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// システム管理情報のうち、入金種別の名称と軽減税率の印です。
    /// </summary>
    public partial class BESysInfo
    {
        /// <summary>入金種別「現金」の名称</summary>
        public string NyukinSyubetsuGenkinMei { get; set; } = "現金";

        /// <summary>入金種別「小切手」の名称</summary>
        public string NyukinSyubetsuKogiteMei { get; set; } = "小切手";

        /// <summary>入金種別「振込」の名称</summary>
        public string NyukinSyubetsuFurikomiMei { get; set; } = "振込";

        /// <summary>入金種別「相殺」の名称</summary>
        public string NyukinSyubetsuSosaiMei { get; set; } = "相殺";

        /// <summary>軽減税率の印</summary>
        public string KeigenZeiritsuMark { get; set; } = "※";
    }
}
