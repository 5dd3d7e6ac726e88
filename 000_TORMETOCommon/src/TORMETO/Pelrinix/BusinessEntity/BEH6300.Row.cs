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

        /// <summary>入金の科目（売掛・仮受・前受）</summary>
        public NSKamokuType Kamoku { get; set; }

        /// <summary>入金伝票のヘッダーID（同じ伝票の行は同じ値）</summary>
        public int HeaderId { get; set; }

        /// <summary>伝票の１行目・計のまとまりの１行目なら true</summary>
        public bool IsFirstRow { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>入金日</summary>
        public IntDate Nyukinbi { get; set; } = IntDate.Empty;

        /// <summary>対象請求日</summary>
        public IntDate TaishoSeikyubi { get; set; } = IntDate.Empty;

        /// <summary>伝票番号</summary>
        public int DenpyoNo { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>手形期日</summary>
        public IntDate TegataKijitsu { get; set; } = IntDate.Empty;

        /// <summary>手形番号</summary>
        public string TegataNo { get; set; }

        /// <summary>支払期日（電子記録債権）</summary>
        public IntDate ShiharaiKijitsu { get; set; } = IntDate.Empty;

        /// <summary>記録番号（電子記録債権）</summary>
        public string KirokuNo { get; set; }

        /// <summary>照会口座番号（振込）</summary>
        public string SyokaiKozaNo { get; set; }

        /// <summary>摘要</summary>
        public string Tekiyo { get; set; }

        /// <summary>プロジェクトコード</summary>
        public string ProCode { get; set; }

        /// <summary>プロジェクト名</summary>
        public string ProMei { get; set; }

        /// <summary>現金</summary>
        public decimal Genkin { get; set; }

        /// <summary>小切手</summary>
        public decimal Kogite { get; set; }

        /// <summary>振込</summary>
        public decimal Furikomi { get; set; }

        /// <summary>手形</summary>
        public decimal Tegata { get; set; }

        /// <summary>相殺</summary>
        public decimal Sosai { get; set; }

        /// <summary>値引</summary>
        public decimal Nebiki { get; set; }

        /// <summary>その他</summary>
        public decimal Sonota { get; set; }

        /// <summary>電子記録債権</summary>
        public decimal Densai { get; set; }

        /// <summary>振込手数料（手数料控除）</summary>
        public decimal Tesuryo { get; set; }

        /// <summary>選択外の種別の金額</summary>
        public decimal Sentakugai { get; set; }

        /// <summary>合計（出力する種別の計）</summary>
        public decimal Gokei { get; set; }

        /// <summary>入金額</summary>
        public decimal Nyukingaku { get; set; }

        /// <summary>現金の入金があれば true</summary>
        public bool ExistDataGenkin { get; set; }

        /// <summary>小切手の入金があれば true</summary>
        public bool ExistDataKogite { get; set; }

        /// <summary>振込の入金があれば true</summary>
        public bool ExistDataFurikomi { get; set; }

        /// <summary>手形の入金があれば true</summary>
        public bool ExistDataTegata { get; set; }

        /// <summary>相殺の入金があれば true</summary>
        public bool ExistDataSosai { get; set; }

        /// <summary>値引の入金があれば true</summary>
        public bool ExistDataNebiki { get; set; }

        /// <summary>その他の入金があれば true</summary>
        public bool ExistDataSonota { get; set; }

        /// <summary>電子記録債権の入金があれば true</summary>
        public bool ExistDataDensai { get; set; }

        /// <summary>選択外の種別の入金があれば true</summary>
        public bool ExistDataSentakugai { get; set; }
    }
}
