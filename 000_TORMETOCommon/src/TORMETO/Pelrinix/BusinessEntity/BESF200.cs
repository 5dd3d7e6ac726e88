/*
 * Holds one row of the transfer detail list: warehouse and product keys, the transfer slip ID,
 * date and number, source and destination warehouse codes, product and lot data, pack and case
 * counts, quantity with unit, price and amount, and a note. DataKubun gives each kind three names,
 * one each for screen, print and output, and the screen names are Japanese identifiers. 振替日,
 * Header and SyohinMei are 0; 明細, Meisai and Shohin are 1; 計, SyoukeiKubun2 and Key2Kei are 2; 全体,
 * SyoukeiKubun1 and Key1Kei are 3. The enum member SyohinMei does not clash with the property
 * SyohinMei, because the enum is nested. A new row starts as the heading kind. Each decimal has
 * its own digit count, IrisuKeta, HakosuKeta, SuryoKeta or TankaKeta, which the class itself never
 * applies.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 振替明細表の１行です。
    /// </summary>
    [Serializable]
    public class BESF200 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・印刷・出力で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>別（商品）の見出し（画面での呼び名）</summary>
            振替日,
            /// <summary>別の見出し（印刷での呼び名）</summary>
            Header = 振替日,
            /// <summary>別の見出し（出力での呼び名）</summary>
            SyohinMei = 振替日,
            /// <summary>振替の明細（画面での呼び名）</summary>
            明細,
            /// <summary>明細（印刷での呼び名）</summary>
            Meisai = 明細,
            /// <summary>明細（出力での呼び名）</summary>
            Shohin = 明細,
            /// <summary>別の計（画面での呼び名）</summary>
            計,
            /// <summary>別の計（印刷での呼び名）</summary>
            SyoukeiKubun2 = 計,
            /// <summary>別の計（出力での呼び名）</summary>
            Key2Kei = 計,
            /// <summary>毎（倉庫）の計（画面での呼び名）</summary>
            全体,
            /// <summary>毎の計（印刷での呼び名）</summary>
            SyoukeiKubun1 = 全体,
            /// <summary>毎の計（出力での呼び名）</summary>
            Key1Kei = 全体,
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

        /// <summary>振替伝票のID（ズームで振替伝票の入力を開くときの伝票）</summary>
        public int HeaderId { get; set; }

        /// <summary>振替日</summary>
        public IntDate Furikaebi { get; set; }

        /// <summary>伝票番号</summary>
        public int DenpyoNo { get; set; }

        /// <summary>出荷（出庫）倉庫のコード</summary>
        public string SyukaSoko { get; set; }

        /// <summary>入荷（入庫）倉庫のコード</summary>
        public string NyukaSoko { get; set; }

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

        /// <summary>ロットNo</summary>
        public string LotNo { get; set; }

        /// <summary>ロットの有効期限</summary>
        public IntDate LotLimit { get; set; }

        /// <summary>入数</summary>
        public decimal Irisu { get; set; }

        /// <summary>入数の小数桁数</summary>
        public int IrisuKeta { get; set; }

        /// <summary>箱数</summary>
        public decimal Hakosu { get; set; }

        /// <summary>箱数の小数桁数</summary>
        public int HakosuKeta { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁数</summary>
        public int SuryoKeta { get; set; }

        /// <summary>単位</summary>
        public string Tani { get; set; }

        /// <summary>単価</summary>
        public decimal Tanka { get; set; }

        /// <summary>単価の小数桁数</summary>
        public int TankaKeta { get; set; }

        /// <summary>金額</summary>
        public decimal Kingaku { get; set; }

        /// <summary>備考</summary>
        public string Biko { get; set; }

        /// <summary>複製を返します。</summary>
        public new BESF200 Clone()
        {
            // Typed copy that hides the base Clone. The cast throws InvalidCastException unless
            // base.Clone returns a BESF200, and a call through a BusinessEntityBase reference
            // binds to the base method instead.
            return (BESF200)base.Clone();
        }
    }
}
