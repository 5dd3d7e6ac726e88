using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 在庫順位表（在庫金額の多い順の商品）の１行です。
    /// </summary>
    [Serializable]
    public class BESA500 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・コントローラー・印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>順位の明細</summary>
            DetailOfSokoAndKey1Code,
            /// <summary>明細（印刷での呼び名）</summary>
            Root = DetailOfSokoAndKey1Code,
            /// <summary>明細（画面での呼び名）</summary>
            Edit = DetailOfSokoAndKey1Code,
            /// <summary>順位外（指定の順位より後の商品をまとめた行）</summary>
            ItemCD,
            /// <summary>順位外（印刷・画面での呼び名）</summary>
            Junigai = ItemCD,
            /// <summary>画面の商品名２の行</summary>
            WhileRecordForSyohinMei2,
            /// <summary>商品名２の行（画面での呼び名）</summary>
            Edit2 = WhileRecordForSyohinMei2,
            /// <summary>画面の規格・カラー・サイズの行</summary>
            WhileRecordForKey1Code,
            /// <summary>規格の行（印刷での呼び名）</summary>
            KikakuKataban = WhileRecordForKey1Code,
            /// <summary>規格の行（画面での呼び名）</summary>
            KikakuColorSize = WhileRecordForKey1Code,
            /// <summary>別（キー２）の見出し</summary>
            WhileRecordForKey2Code2,
            /// <summary>別の見出し（印刷での呼び名）</summary>
            Key2Title = WhileRecordForKey2Code2,
            /// <summary>別の見出し（画面での呼び名）</summary>
            Key2MeiKotei = WhileRecordForKey2Code2,
            /// <summary>別の計</summary>
            KomokuGokei2,
            /// <summary>別の計（印刷での呼び名）</summary>
            Key2Total = KomokuGokei2,
            /// <summary>別の計（画面での呼び名）</summary>
            Key2Gokei = KomokuGokei2,
            /// <summary>毎（キー１）の計</summary>
            KomokuGokei1,
            /// <summary>毎の計（印刷での呼び名）</summary>
            Key1Total = KomokuGokei1,
            /// <summary>毎の計（画面での呼び名）</summary>
            FooterEdit = KomokuGokei1,
            /// <summary>倉庫の計（構成比 100）</summary>
            KosetuRisritsuShokei,
            /// <summary>倉庫の計（印刷での呼び名）</summary>
            SokoTotal = KosetuRisritsuShokei,
            /// <summary>倉庫の計（画面での呼び名）</summary>
            FooterRow = KosetuRisritsuShokei,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>倉庫コード（倉庫ごとに集計しないなら空）</summary>
        public string SokoCode { get; set; }

        /// <summary>倉庫名</summary>
        public string SokoMei { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称１</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー１の名称２</summary>
        public string Key1Mei2 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称１</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>キー２の名称２</summary>
        public string Key2Mei2 { get; set; }

        /// <summary>順位</summary>
        public int Juni { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>カラー</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>ロケーションNo</summary>
        public string LocationNo { get; set; }

        /// <summary>在庫数</summary>
        public decimal Zaikosu { get; set; }

        /// <summary>数量の小数桁数</summary>
        public int SuryoKeta { get; set; }

        /// <summary>評価単価</summary>
        public decimal HyokaTanka { get; set; }

        /// <summary>単価の小数桁数</summary>
        public int TankaKeta { get; set; }

        /// <summary>在庫金額（在庫数×評価単価）</summary>
        public decimal ZaikoKingaku { get; set; }

        /// <summary>構成比（在庫金額の、倉庫（全体）の計に対する百分率）</summary>
        public decimal KoseiRitsuZaikoKingaku { get; set; }

        /// <summary>累計金額（１位からこの行までの在庫金額）</summary>
        public decimal RuikeiKingaku { get; set; }

        /// <summary>累計の構成比</summary>
        public decimal KoseiRitsuRuikeiKingaku { get; set; }
    }
}
