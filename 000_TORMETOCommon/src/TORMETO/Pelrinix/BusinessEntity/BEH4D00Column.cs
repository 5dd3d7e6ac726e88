using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上行列表の列（キー３の値ひとつ）です。
    /// </summary>
    [Serializable]
    public class BEH4D00Column : BusinessEntityBase
    {
        /// <summary>列番号（1 から）</summary>
        public int RestuNo { get; set; }

        /// <summary>列の条件（キー３のコード。空なら列を出しません）</summary>
        public string Condition { get; set; }

        /// <summary>見出し１（コード）</summary>
        public string DisplayName1 { get; set; }

        /// <summary>見出し２（名称）</summary>
        public string DisplayName2 { get; set; }
    }
}
