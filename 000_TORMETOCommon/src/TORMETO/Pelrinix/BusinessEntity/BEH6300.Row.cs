using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 入金明細表の１行の値です。
    /// </summary>
    public partial class BEH6300
    {
        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>入金の種別（明細は伝票の最初の行の種別）</summary>
        public SyubetsuType Syubetsu { get; set; }

        /// <summary>入金日</summary>
        public IntDate Nyukinbi { get; set; } = IntDate.Empty;

        /// <summary>対象請求日</summary>
        public IntDate TaishoSeikyubi { get; set; } = IntDate.Empty;

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>照会口座番号（振込）</summary>
        public string SyokaiKozaNo { get; set; }

        /// <summary>振込手数料（手数料控除）</summary>
        public decimal Tesuryo { get; set; }

        /// <summary>入金額</summary>
        public decimal Nyukingaku { get; set; }

    }
}
