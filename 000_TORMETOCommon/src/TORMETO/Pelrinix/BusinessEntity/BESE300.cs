/*
 * Holds one row of the provisional-shipment and held-goods summary lists: warehouse, three
 * grouping keys, a numeric control number, product detail text, and carried, shipped, returned and
 * remaining quantities. DataKubun numbers its kinds implicitly, with aliases for screen,
 * controller and print: Kyoyo, Syokei and TorihikisakiTana are 0; Hyojun, Meisai and
 * TorihikisakiSoko_TanaSyohinGoukei are 1; Syohin and TorihikisakiSoko_Syohinmei_Goukei are 2;
 * Kikaku and TorihikisakiSoko_Kikaku_Goukei are 3; Syuukei and Key2Tchu are 4; Kei and Key1Tchu
 * are 5; Goukei and Soukei are 6. A new row starts as Kyoyo. KanriNo is an int here, not a string
 * as in the ledger row. Zansu is stored on its own: for 10 carried, 5 shipped and 3 returned, a
 * producer must set 12 itself.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仮出荷一覧表・預り品一覧表（受払の集計）の１行です。
    /// </summary>
    [Serializable]
    public class BESE300 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・コントローラー・印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>別（キー２：出荷先か商品）の見出し（■ の行）</summary>
            Kyoyo,
            /// <summary>別の見出し（印刷での呼び名）</summary>
            Syokei = Kyoyo,
            /// <summary>別の見出し（帳票の枠の外に出す行）</summary>
            TorihikisakiTana = Kyoyo,
            /// <summary>明細（キー３と管理Noごとの受払）</summary>
            Hyojun,
            /// <summary>明細（印刷での呼び名）</summary>
            Meisai = Hyojun,
            /// <summary>明細（出荷先別で、商品名２・規格の行を続ける行）</summary>
            TorihikisakiSoko_TanaSyohinGoukei = Hyojun,
            /// <summary>画面の商品名２の行</summary>
            Syohin,
            /// <summary>商品名２の行（コントローラーでの呼び名）</summary>
            TorihikisakiSoko_Syohinmei_Goukei = Syohin,
            /// <summary>画面の規格・カラー・サイズの行</summary>
            Kikaku,
            /// <summary>規格の行（コントローラーでの呼び名）</summary>
            TorihikisakiSoko_Kikaku_Goukei = Kikaku,
            /// <summary>別の計</summary>
            Syuukei,
            /// <summary>別の計（印刷での呼び名）</summary>
            Key2Tchu = Syuukei,
            /// <summary>毎（キー１）の計</summary>
            Kei,
            /// <summary>毎の計（印刷での呼び名）</summary>
            Key1Tchu = Kei,
            /// <summary>倉庫の合計</summary>
            Goukei,
            /// <summary>倉庫の合計（印刷での呼び名）</summary>
            Soukei = Goukei,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>倉庫コード</summary>
        public string SokoCode { get; set; }

        /// <summary>倉庫名</summary>
        public string SokoMei { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２（別）のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称１</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>キー２の名称２</summary>
        public string Key2Mei2 { get; set; }

        /// <summary>キー３（別が出荷先なら商品、商品なら出荷先）のコード</summary>
        public string Key3Code { get; set; }

        /// <summary>キー３の名称１</summary>
        public string Key3Mei1 { get; set; }

        /// <summary>キー３の名称２</summary>
        public string Key3Mei2 { get; set; }

        /// <summary>管理No（数字でない管理Noは 0）</summary>
        public int KanriNo { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>カラー</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>繰越残数（期間の前の残数）</summary>
        public decimal KurikoshiZansu { get; set; }

        /// <summary>出荷数（預り数）</summary>
        public decimal Syukasu { get; set; }

        /// <summary>戻り数（戻し数）</summary>
        public decimal Modorisu { get; set; }

        /// <summary>残数（繰越残数＋出荷数－戻り数）</summary>
        public decimal Zansu { get; set; }

        /// <summary>数量の小数桁数</summary>
        public int SuryoKeta { get; set; }

        /// <summary>複製を返します。</summary>
        public new BESE300 Clone()
        {
            // Typed copy that hides the base Clone. The cast throws InvalidCastException unless
            // base.Clone returns a BESE300, and a call through a BusinessEntityBase reference
            // binds to the base method.
            return (BESE300)base.Clone();
        }
    }
}
