using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 登録された伝票・ラベルの様式（レイアウト）です。様式は帳票定義ファイル
    /// config/designs/TORMETO.Pelrinix.RAY&lt;種類&gt;.&lt;ray_flid&gt;.&lt;ray_rayno&gt;.OutputDesign.xml で、名前はその定義の name です。
    /// 納品書（種類 N）の自由様式は、区分 0 の番号がアドオンの様式の番号（PrintTypeConst.PRINT_FORM_SPECIAL からの順）です。
    /// </summary>
    [Serializable]
    public partial class BERAY : BusinessEntityBase
    {
        /// <summary>様式の種類の中の区分（見積書は 0）</summary>
        public short ray_flid { get; set; }

        /// <summary>様式の番号</summary>
        public short ray_rayno { get; set; }

        /// <summary>様式のコード（番号の３桁）</summary>
        public string ray_cod { get; set; } = string.Empty;

        /// <summary>様式の名前</summary>
        public string ray_str0 { get; set; } = string.Empty;

        /// <summary>様式の帳票定義の名前（config/designs の拡張子 .xml を除いた名前）</summary>
        public string DesignName { get; set; } = string.Empty;
    }
}
