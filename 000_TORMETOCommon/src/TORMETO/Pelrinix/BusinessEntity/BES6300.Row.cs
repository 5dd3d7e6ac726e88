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

        /// <summary>支払の科目（買掛・未払・前払）</summary>
        public NSKamokuType Kamoku { get; set; }

        /// <summary>支払伝票のヘッダーID（同じ伝票の行は同じ値）</summary>
        public int HeaderId { get; set; }

        /// <summary>伝票の１行目なら true</summary>
        public bool IsFirstRow { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>支払日</summary>
        public IntDate Shiharaibi { get; set; } = IntDate.Empty;

        /// <summary>対象精算日</summary>
        public IntDate TaishoSeisanbi { get; set; } = IntDate.Empty;

        /// <summary>伝票番号</summary>
        public int DenpyoNo { get; set; }

        /// <summary>支払先コード</summary>
        public string ShiharaisakiCode { get; set; }

        /// <summary>支払先名１</summary>
        public string ShiharaisakiMei1 { get; set; }

        /// <summary>支払先名２</summary>
        public string ShiharaisakiMei2 { get; set; }

        /// <summary>手形期日</summary>
        public IntDate TegataKijitsu { get; set; } = IntDate.Empty;

        /// <summary>手形番号</summary>
        public string TegataNo { get; set; }

        /// <summary>支払期日（電子記録債務）</summary>
        public IntDate ShiharaiKijitsu { get; set; } = IntDate.Empty;

        /// <summary>記録番号（電子記録債務）</summary>
        public string KirokuNo { get; set; }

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

        /// <summary>電子記録債務</summary>
        public decimal Densai { get; set; }

        /// <summary>選択外の種別の金額</summary>
        public decimal Sentakugai { get; set; }

        /// <summary>合計（出力する種別の計）</summary>
        public decimal Gokei { get; set; }

        /// <summary>支払額</summary>
        public decimal Shiharaigaku { get; set; }

        /// <summary>現金の支払があれば true</summary>
        public bool ExistDataGenkin { get; set; }

        /// <summary>小切手の支払があれば true</summary>
        public bool ExistDataKogite { get; set; }

        /// <summary>振込の支払があれば true</summary>
        public bool ExistDataFurikomi { get; set; }

        /// <summary>手形の支払があれば true</summary>
        public bool ExistDataTegata { get; set; }

        /// <summary>相殺の支払があれば true</summary>
        public bool ExistDataSosai { get; set; }

        /// <summary>値引の支払があれば true</summary>
        public bool ExistDataNebiki { get; set; }

        /// <summary>その他の支払があれば true</summary>
        public bool ExistDataSonota { get; set; }

        /// <summary>電子記録債務の支払があれば true</summary>
        public bool ExistDataDensai { get; set; }

        /// <summary>選択外の種別の支払があれば true</summary>
        public bool ExistDataSentakugai { get; set; }

        /// <summary>複製します。</summary>
        public new BES6300 Clone()
        {
            return (BES6300)base.Clone();
        }
    }
}
