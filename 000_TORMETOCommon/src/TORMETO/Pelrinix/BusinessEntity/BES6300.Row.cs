/*
 * Holds the values of one payment-detail row. Both dates start at IntDate.Empty instead of the
 * type's default, so a total row that never sets them still carries that empty date.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払明細表の１行の値です。
    /// </summary>
    public partial class BES6300
    {
        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>支払の種別（種別毎合計の行）</summary>
        public SyubetsuType Syubetsu { get; set; }

        /// <summary>支払日</summary>
        public IntDate Shiharaibi { get; set; } = IntDate.Empty;

        /// <summary>対象精算日</summary>
        public IntDate TaishoSeisanbi { get; set; } = IntDate.Empty;

        /// <summary>支払先コード</summary>
        public string ShiharaisakiCode { get; set; }

        /// <summary>支払先名１</summary>
        public string ShiharaisakiMei1 { get; set; }

        /// <summary>支払先名２</summary>
        public string ShiharaisakiMei2 { get; set; }

        /// <summary>支払額</summary>
        public decimal Shiharaigaku { get; set; }

        /// <summary>複製します。</summary>
        public new BES6300 Clone()
        {
            // Hiding Clone with new gives a BES6300-typed copy only when it is called through a
            // BES6300 reference.
            return (BES6300)base.Clone();
        }
    }
}
