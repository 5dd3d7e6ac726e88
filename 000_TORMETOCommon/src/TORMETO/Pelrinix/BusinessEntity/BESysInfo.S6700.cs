namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>会社の法人番号（振込データの依頼人の識別番号・EDI 情報）</summary>
        public string HojinBango { get; set; } = string.Empty;
    }
}
