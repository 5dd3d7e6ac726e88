using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入行列表の１行の１列（キー３の値）の値です。
    /// </summary>
    [Serializable]
    public class BES4D00Data : BusinessEntityBase
    {
        /// <summary>列の番号（1 から）</summary>
        public int RetsuNo { get; set; }

        /// <summary>この列に仕入がなければ true</summary>
        public bool IsEmpty { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>仕入金額（税込）</summary>
        public decimal KingakuZeikomi { get; set; }

        /// <summary>仕入金額（税抜）</summary>
        public decimal KingakuZeinuki { get; set; }
    }
}
