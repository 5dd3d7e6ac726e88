namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>商品コード２の項目名</summary>
        public string SyohinCode2Mei { get; set; }

        /// <summary>商品コード３の項目名</summary>
        public string SyohinCode3Mei { get; set; }
    }
}
