namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>会社名カナ（全銀協の依頼人名の代わり）</summary>
        public string CompanyNameKana { get; set; } = string.Empty;

        /// <summary>会社の電話番号</summary>
        public string CompanyTel { get; set; } = string.Empty;

        /// <summary>自社のでんさいネットの利用者番号</summary>
        public string DensaiNetUserNo { get; set; } = string.Empty;
    }
}
