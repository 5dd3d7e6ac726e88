/*
 * One row of the stock inquiry, keyed by warehouse and product, and by lot when rows are split by
 * lot. LotId is 0 when rows are not split by lot or the product is not lot-managed, so 0 does not
 * name a real lot. DataKubun defaults to SyohinTitle. Its aliases SyohinMei and Kikaku share
 * values with SyohinMei2 and KikakuColorSize, and the enum member SyohinMei is unrelated to the
 * string property SyohinMei. The digit-count fields sit beside the quantities they format. Gokei
 * follows its comment, for example 100 in stock + 30 on order − 40 order backlog − 5 provisional =
 * 85.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 在庫表（在庫の照会）の１行です（倉庫・商品（・ロット）ごとの在庫数と受注・発注の残、商品の情報）。
    /// </summary>
    [Serializable]
    public class BESA100 : BusinessEntityBase
    {
        /// <summary>行の種類</summary>
        public enum DataKubunType
        {
            /// <summary>商品（倉庫）の行</summary>
            SyohinTitle,
            /// <summary>商品名２の行</summary>
            SyohinMei2,
            /// <summary>商品名２の行（別名）</summary>
            SyohinMei = SyohinMei2,
            /// <summary>規格・カラー・サイズの行</summary>
            KikakuColorSize,
            /// <summary>規格の行（コントローラーでの呼び名）</summary>
            Kikaku = KikakuColorSize,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>倉庫コード</summary>
        public string SokoCode { get; set; }

        /// <summary>倉庫名</summary>
        public string SokoMei { get; set; }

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

        /// <summary>単位</summary>
        public string Tani { get; set; }

        /// <summary>ロケーションNo</summary>
        public string LocationNo { get; set; }

        /// <summary>ロット管理する商品なら On</summary>
        public OnOffType LotFlg { get; set; }

        /// <summary>ロットの番号（ロット別でないか、管理外なら 0）</summary>
        public int LotId { get; set; }

        /// <summary>ロットNo</summary>
        public string LotNo { get; set; }

        /// <summary>入数</summary>
        public decimal Irisu { get; set; }

        /// <summary>入数の小数桁</summary>
        public int IrisuKeta { get; set; }

        /// <summary>数量の小数桁（行の数量）</summary>
        public int GokeiSuryoKeta { get; set; }

        /// <summary>数量の小数桁（個別照会）</summary>
        public int MaxSuryoKeta { get; set; }

        /// <summary>単価の小数桁</summary>
        public int TankaKeta { get; set; }

        /// <summary>繰越在庫数</summary>
        public decimal KurikoshiZaikosu { get; set; }

        /// <summary>現在庫数</summary>
        public decimal GenZaikosu { get; set; }

        /// <summary>現在庫のうち引当数</summary>
        public decimal GenZaikoUchiHikiatesu { get; set; }

        /// <summary>受注残数</summary>
        public decimal JuchuZansu { get; set; }

        /// <summary>出荷可能数</summary>
        public decimal SyukaKanousu { get; set; }

        /// <summary>発注残数</summary>
        public decimal HachuZansu { get; set; }

        /// <summary>発注残のうち引当数</summary>
        public decimal HachuZanUchiHikiatesu { get; set; }

        /// <summary>出荷予定数</summary>
        public decimal SyukaYoteisu { get; set; }

        /// <summary>有効在庫数</summary>
        public decimal YukoZaikosu { get; set; }

        /// <summary>仮出荷残数</summary>
        public decimal KariSyukaZansu { get; set; }

        /// <summary>合計（現在庫数＋発注残数－受注残数－仮出荷残数）</summary>
        public decimal Gokei { get; set; }

        /// <summary>標準価格</summary>
        public decimal HyojunKakaku { get; set; }

        /// <summary>原価</summary>
        public decimal Genka { get; set; }

        /// <summary>在庫単価</summary>
        public decimal ZaikoTanka { get; set; }

        /// <summary>税区分</summary>
        public int ZeiKubun { get; set; }

        /// <summary>税込区分（売上）</summary>
        public int ZeikomiKubun { get; set; }

        /// <summary>税込区分（仕入）</summary>
        public int ShireZeikomiKubun { get; set; }

        /// <summary>税の種別（売上）</summary>
        public int UriageZeiSyubetsu { get; set; }

        /// <summary>税の種別（仕入）</summary>
        public int ShireZeiSyubetsu { get; set; }

        /// <summary>発注区分</summary>
        public int HachuKubun { get; set; }

        /// <summary>主仕入先</summary>
        public string SyuShiresaki { get; set; }

        /// <summary>発注単位数</summary>
        public decimal HachuTanisu { get; set; }

        /// <summary>最高在庫（在庫の上限）</summary>
        public decimal Saikoten { get; set; }

        /// <summary>注文点</summary>
        public decimal Chumonten { get; set; }

        /// <summary>複製します。</summary>
        public new BESA100 Clone()
        {
            // new hides BusinessEntityBase.Clone instead of overriding it, so a call through a
            // base-typed reference runs the base method and returns the base type. Here the cast
            // succeeds only when base.Clone returns a BESA100, or a type derived from it, at
            // runtime. Otherwise it throws InvalidCastException.
            return (BESA100)base.Clone();
        }
    }
}
