using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 自由様式（フォーマット）の登録です。ray_id がアドオンの様式の番号（PrintTypeConst.PRINT_FORM_SPECIAL からの順）です。
    /// </summary>
    [Serializable]
    public class BERAY : BusinessEntityBase
    {
        /// <summary>フォーマットの番号</summary>
        public short ray_id { get; set; }

        /// <summary>フォーマットの種類（0 は納品書）</summary>
        public short ray_flid { get; set; }

        /// <summary>フォーマットの名前</summary>
        public string ray_name { get; set; } = string.Empty;
    }
}
