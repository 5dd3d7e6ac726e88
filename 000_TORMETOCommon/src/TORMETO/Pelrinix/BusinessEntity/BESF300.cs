/*
 * Holds one row of the transfer summary list as plain properties: warehouse and product keys,
 * transfer date and slip number, one further warehouse code, product text, quantity with its digit
 * count, and amount. DataKubun numbers its kinds implicitly: Key2Meisai and Key1 are 0; Meisai,
 * Key2 and Detail are 1; SyohinMei2 and ChildKey1SyohinMei2 are 2; KikakuColorSize and ChildKey1
 * are 3; SyohinKei, Key2Kei and CaptionKey2 are 4; GoukeiFooter, Key1Kei and CaptionKey3 are 5.
 * The alias Key1 equals the heading kind and Key2 equals the detail kind, so a test against Key2
 * matches detail rows. A new row starts as Key2Meisai.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 振替一覧表の１行です。
    /// </summary>
    [Serializable]
    public class BESF300 : BusinessEntityBase
    {
        /// <summary>行の種類（画面と印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>別（商品）の見出し（画面での呼び名）</summary>
            Key2Meisai,
            /// <summary>別の見出し（印刷での呼び名）</summary>
            Key1 = Key2Meisai,
            /// <summary>振替の明細（画面での呼び名）</summary>
            Meisai,
            /// <summary>明細（印刷での呼び名）</summary>
            Key2 = Meisai,
            /// <summary>明細（出力での呼び名）</summary>
            Detail = Meisai,
            /// <summary>画面の商品名２の行</summary>
            SyohinMei2,
            /// <summary>商品名２の子行</summary>
            ChildKey1SyohinMei2 = SyohinMei2,
            /// <summary>画面の規格・カラー・サイズの行</summary>
            KikakuColorSize,
            /// <summary>規格・カラー・サイズの子行</summary>
            ChildKey1 = KikakuColorSize,
            /// <summary>別の計（画面での呼び名）</summary>
            SyohinKei,
            /// <summary>別の計（印刷での呼び名）</summary>
            Key2Kei = SyohinKei,
            /// <summary>別の計（出力での呼び名）</summary>
            CaptionKey2 = SyohinKei,
            /// <summary>毎（倉庫）の計（画面のフッターでの呼び名）</summary>
            GoukeiFooter,
            /// <summary>毎の計（印刷での呼び名）</summary>
            Key1Kei = GoukeiFooter,
            /// <summary>毎の計（出力での呼び名）</summary>
            CaptionKey3 = GoukeiFooter,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>毎（倉庫）のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>毎の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>別（商品）のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>別の名称</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>振替日</summary>
        public IntDate Furikaebi { get; set; }

        /// <summary>伝票番号</summary>
        public int DenpyoNo { get; set; }

        /// <summary>相手の倉庫コード（毎が出庫倉庫なら入庫倉庫、毎が入庫倉庫なら出庫倉庫）</summary>
        public string SokoCode { get; set; }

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

        /// <summary>数量（毎が入庫倉庫なら入った数、出庫倉庫なら出た数）</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁数</summary>
        public int SuryoKeta { get; set; }

        /// <summary>金額</summary>
        public decimal Kingaku { get; set; }

        /// <summary>複製を返します。</summary>
        public new BESF300 Clone()
        {
            // Typed copy that hides the base Clone. The cast throws InvalidCastException unless
            // base.Clone returns a BESF300, and a call through a BusinessEntityBase reference
            // binds to the base method instead.
            return (BESF300)base.Clone();
        }
    }
}
