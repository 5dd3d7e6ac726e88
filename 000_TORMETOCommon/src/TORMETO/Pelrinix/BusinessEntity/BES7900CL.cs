using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕訳集計表の１行です。科目（仕入・仕入以外・前払金）ごとに、貸方の明細、借方の勘定の明細（税率ごと）と計、支払の明細を持ちます。
    /// </summary>
    [Serializable]
    public class BES7900CL : BE7900ZeiRitsuMeisai
    {
        /// <summary>行の種類</summary>
        public enum DataKubunType
        {
            /// <summary>仕入勘定（貸方）の明細（相手ごとの金額）</summary>
            ShireKashikataMei,
            /// <summary>仕入勘定（借方）の税率ごとの明細（科目の最初の明細が見出しを兼ねます）</summary>
            ShireKarikataMei,
            /// <summary>仕入勘定（借方）の計（課税・調整額・非課税）</summary>
            ShireKarikataMeisai,
            /// <summary>支払の明細（支払種別ごとの金額）</summary>
            ShiharaiMei,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>貸方：買掛金（未払金）</summary>
        public decimal Kaikakekin { get; set; }

        /// <summary>貸方：現金</summary>
        public decimal Genkin { get; set; }

        /// <summary>貸方：カード</summary>
        public decimal Card { get; set; }

        /// <summary>貸方：その他</summary>
        public decimal Sonota { get; set; }

        /// <summary>貸方の合計</summary>
        public decimal Gokei { get; set; }

        /// <summary>支払：現金</summary>
        public decimal ShiharaiGenkin { get; set; }

        /// <summary>支払：小切手</summary>
        public decimal ShiharaiKogite { get; set; }

        /// <summary>支払：振込</summary>
        public decimal ShiharaiFurikomi { get; set; }

        /// <summary>支払：手形</summary>
        public decimal ShiharaiTegata { get; set; }

        /// <summary>支払：相殺</summary>
        public decimal ShiharaiSosai { get; set; }

        /// <summary>支払：値引</summary>
        public decimal ShiharaiNebiki { get; set; }

        /// <summary>支払：その他</summary>
        public decimal ShiharaiSonota { get; set; }

        /// <summary>支払：電子記録債務</summary>
        public decimal ShiharaiDensai { get; set; }

        /// <summary>前払金からの充当</summary>
        public decimal Maebarai { get; set; }
    }
}
