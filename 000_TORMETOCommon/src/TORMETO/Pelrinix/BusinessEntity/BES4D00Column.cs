using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入行列表の列（キー３の値）です。
    /// </summary>
    [Serializable]
    public class BES4D00Column : BusinessEntityBase
    {
        /// <summary>列の番号（1 から）</summary>
        public int RestuNo { get; set; }

        /// <summary>列のキー３のコード</summary>
        public string Condition { get; set; }

        /// <summary>列の見出し１（コード）</summary>
        public string DisplayName1 { get; set; }

        /// <summary>列の見出し２（名称）</summary>
        public string DisplayName2 { get; set; }
    }
}
