/*
 * Carries one row of the per-product material stock inquiry: product fields repeated on each row,
 * the material's identity and decimal-digit settings, and the stock quantities. The class computes
 * none of the quantities; whoever builds the row supplies them already derived. For example, 現在庫
 * 10 plus 発注残 5 minus 受注残 8 gives 有効在庫 7, and 必要数 12 then leaves 不足数 5. ExistData is the first
 * member of ErrorKubun and so its zero value, which means a new row reports ExistData until
 * ErrorId is set.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 製品別資材の在庫照会の１行です。製品の部品展開の資材ごとに、製作数に要る数と、倉庫の在庫・発注残・受注残から見た有効在庫と不足数を持ちます。
    /// 照会できないときは、ErrorId に理由を持つ１行だけを返します。
    /// </summary>
    [Serializable]
    public class BES3A00 : BusinessEntityBase
    {
        /// <summary>照会の結果</summary>
        public enum ErrorKubun
        {
            /// <summary>資材の行があります</summary>
            ExistData,
            /// <summary>製品が部品展開マスターに登録されていません</summary>
            NotRegistedBom,
            /// <summary>製品が商品マスターに登録されていません</summary>
            NotRegistedProduct,
            /// <summary>展開する資材がありません</summary>
            ZeroRecord,
        }

        /// <summary>照会の結果</summary>
        public ErrorKubun ErrorId { get; set; }

        /// <summary>製品コード</summary>
        public string SeihinCode { get; set; }

        /// <summary>製品名</summary>
        public string SeihinMei { get; set; }

        /// <summary>製品の単位</summary>
        public string SeihinTani { get; set; }

        /// <summary>製品の数量の小数桁</summary>
        public int SeihinSuryoKeta { get; set; }

        /// <summary>資材コード</summary>
        public string SizaiCode { get; set; }

        /// <summary>資材名</summary>
        public string SizaiMei { get; set; }

        /// <summary>資材の単位</summary>
        public string SizaiTani { get; set; }

        /// <summary>資材の入数</summary>
        public decimal SizaiIrisu { get; set; }

        /// <summary>資材の入数の小数桁</summary>
        public int ShizaiIrisuKeta { get; set; }

        /// <summary>資材の数量の小数桁</summary>
        public int SizaiSuryoKeta { get; set; }

        /// <summary>製品１つあたりの使用数</summary>
        public decimal Siyosu { get; set; }

        /// <summary>必要数（製作数×製品１つあたりの使用数）</summary>
        public decimal Hitsuyosu { get; set; }

        /// <summary>現在庫数（倉庫の在庫）</summary>
        public decimal GenZaikosu { get; set; }

        /// <summary>現在庫のうち受注残に引き当てる数</summary>
        public decimal GenZaikoUchiHikiatesu { get; set; }

        /// <summary>発注残数（発注数－入荷数）</summary>
        public decimal HachuZansu { get; set; }

        /// <summary>発注残のうち、現在庫で足りない受注残に引き当てる数</summary>
        public decimal HachuZanUchiHikiatesu { get; set; }

        /// <summary>受注残数（受注数－出荷数）</summary>
        public decimal JuchuZansu { get; set; }

        /// <summary>有効在庫数（現在庫＋発注残－受注残）</summary>
        public decimal YukoZaikosu { get; set; }

        /// <summary>不足数（必要数－有効在庫数。足りていれば 0 以下）</summary>
        public decimal Fusokusu { get; set; }

        /// <summary>資材にも部品展開があれば true（次の階層を照会できます）</summary>
        public bool IsNest { get; set; }

        /// <summary>資材が商品マスターにあれば true（ない資材の行からは次の階層に進みません）</summary>
        public bool IsValidness { get; set; }

        /// <summary>同じ値を持つ行を作ります。</summary>
        public new BES3A00 Clone()
        {
            // Hides the base Clone with new and casts its result, so code holding a BES3A00 gets a
            // BES3A00 back. Called through a BusinessEntityBase reference, the base Clone runs
            // instead. The cast throws InvalidCastException if the base returns another type.
            return (BES3A00)base.Clone();
        }
    }
}
