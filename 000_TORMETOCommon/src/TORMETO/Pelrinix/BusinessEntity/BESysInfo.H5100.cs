namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>自社の適格請求書発行事業者の登録番号（請求書に印字します。空なら印字しません）</summary>
        public string JigyosyaBango { get; set; } = string.Empty;
    }
}
