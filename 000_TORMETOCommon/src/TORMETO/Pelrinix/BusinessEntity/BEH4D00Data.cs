using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上行列表の１行の１列の値です。
    /// </summary>
    [Serializable]
    public class BEH4D00Data : BusinessEntityBase
    {
        /// <summary>列番号（1 から）</summary>
        public int RetsuNo { get; set; }

        /// <summary>列の条件がなく値を出さないなら true</summary>
        public bool IsEmpty { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>売上（税込）</summary>
        public decimal KingakuZeikomi { get; set; }

        /// <summary>売上（税抜）</summary>
        public decimal KingakuZeinuki { get; set; }

        /// <summary>純売上（税抜）</summary>
        public decimal JunUriage { get; set; }

        /// <summary>粗利益</summary>
        public decimal Ararieki { get; set; }

        /// <summary>利益率（粗利益÷純売上の百分率、小数１桁）</summary>
        public decimal RiekiRitsu { get; set; }
    }
}
