namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// システム管理情報のうち、入金種別「値引」「その他」の名称です。
    /// </summary>
    public partial class BESysInfo
    {
        /// <summary>入金種別「値引」の名称</summary>
        public string NyukinSyubetsuNebikiMei { get; set; } = "値引";

        /// <summary>入金種別「その他」の名称</summary>
        public string NyukinSyubetsuSonotaMei { get; set; } = "その他";
    }
}
