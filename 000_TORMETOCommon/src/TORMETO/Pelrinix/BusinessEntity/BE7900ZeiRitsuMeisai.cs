using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕訳集計表（仕入側 S7900・売上側 H7900）の行が共に持つ欄です。キー１、科目と、税率ごとの明細（仕入は借方、売上は貸方）
    /// とその計（課税・調整額・非課税・合計）の金額を持ちます。
    /// </summary>
    [Serializable]
    public abstract class BE7900ZeiRitsuMeisai : BusinessEntityBase
    {
        /// <summary>科目</summary>
        public NSKamokuType Kamoku { get; set; }

        /// <summary>キー１（部門グループ・部門）のコード（全社合計なら空）</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei { get; set; }

        /// <summary>税率ごとの最初の明細なら true（見出しを出します）</summary>
        public bool IsFirstMeisai { get; set; }

        /// <summary>見出しの行が明細の金額も持つなら true</summary>
        public bool SyukeiSumiFlag { get; set; }

        /// <summary>税率（％）</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>税の種類（軽減税率なら Keigen）</summary>
        public TaxKind ZeiSyubetsu { get; set; }

        /// <summary>外税の金額（税抜）</summary>
        public decimal SotoZeiKingaku { get; set; }

        /// <summary>外税の消費税</summary>
        public decimal SotoZeigaku { get; set; }

        /// <summary>内税・免税の金額（税込）</summary>
        public decimal UchiZeiKingaku { get; set; }

        /// <summary>内税の消費税</summary>
        public decimal UchiZeigaku { get; set; }

        /// <summary>非課税の金額</summary>
        public decimal HiKazeiKingaku { get; set; }

        /// <summary>外税の調整額</summary>
        public decimal Choseigaku { get; set; }

        /// <summary>外税の消費税の調整額</summary>
        public decimal SyohizeiChoseigaku { get; set; }

        /// <summary>内税の調整額</summary>
        public decimal UchiZeiChoseigaku { get; set; }

        /// <summary>内税の消費税の調整額</summary>
        public decimal UchiZeiSyohizeiChoseigaku { get; set; }

        /// <summary>税抜の合計（外税の金額＋内税の金額－内税の消費税＋非課税＋調整額）</summary>
        public decimal ZeinukiGokei { get; set; }

        /// <summary>消費税の合計（調整額を含む）</summary>
        public decimal SyohizeiGokei { get; set; }
    }
}
