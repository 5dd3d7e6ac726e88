using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕訳集計表の１行です。科目（仕入・仕入以外・前払金）ごとに、貸方の明細、借方の勘定の明細（税率ごと）と計、支払の明細を持ちます。
    /// </summary>
    [Serializable]
    public class BES7900CL : BusinessEntityBase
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

        /// <summary>科目</summary>
        public NSKamokuType Kamoku { get; set; }

        /// <summary>キー１（部門グループ・部門）のコード（全社合計なら空）</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei { get; set; }

        /// <summary>科目の最初の借方の明細なら true（見出しを出します）</summary>
        public bool IsFirstMeisai { get; set; }

        /// <summary>見出しの行が明細の金額も持つなら true</summary>
        public bool SyukeiSumiFlag { get; set; }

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

        /// <summary>借方：税率（％）</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>借方：税の種類（軽減税率なら Keigen）</summary>
        public TaxKind ZeiSyubetsu { get; set; }

        /// <summary>借方：外税の仕入（税抜）</summary>
        public decimal SotoZeiKingaku { get; set; }

        /// <summary>借方：外税の消費税</summary>
        public decimal SotoZeigaku { get; set; }

        /// <summary>借方：内税・免税の仕入（税込）</summary>
        public decimal UchiZeiKingaku { get; set; }

        /// <summary>借方：内税の消費税</summary>
        public decimal UchiZeigaku { get; set; }

        /// <summary>借方：非課税の仕入</summary>
        public decimal HiKazeiKingaku { get; set; }

        /// <summary>外税の調整額</summary>
        public decimal Choseigaku { get; set; }

        /// <summary>外税の消費税の調整額</summary>
        public decimal SyohizeiChoseigaku { get; set; }

        /// <summary>内税の調整額</summary>
        public decimal UchiZeiChoseigaku { get; set; }

        /// <summary>内税の消費税の調整額</summary>
        public decimal UchiZeiSyohizeiChoseigaku { get; set; }

        /// <summary>借方の税抜の合計（外税の仕入＋内税の仕入－内税の消費税＋非課税＋調整額）</summary>
        public decimal ZeinukiGokei { get; set; }

        /// <summary>借方の消費税の合計（調整額を含む）</summary>
        public decimal SyohizeiGokei { get; set; }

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
