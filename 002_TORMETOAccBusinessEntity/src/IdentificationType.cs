using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 請求識別種別
    /// </summary>
    public enum IdentificationType
    {
        /// <summary>顧客コード</summary>
        [EnumFieldTextAttribute("顧客コード")]
        Customer = 0,

        /// <summary>EDI情報</summary>
        [EnumFieldTextAttribute("EDI情報")]
        EDI = 1
    }
}
