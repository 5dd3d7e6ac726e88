/*
 * Defines three ledger levels: 0 is per item, 1 is per slip and 2 is per day. The S7600 and H7600
 * names are aliases of these.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入帳・売上帳（S7600/H7600）の帳票の種類（明細の単位）です。
    /// </summary>
    public enum DetailType
    {
        /// <summary>品名ごと（伝票の明細を１行ずつ）</summary>
        Hinmei = 0,

        /// <summary>伝票ごと（伝票１枚を１行、日計・期間合計付き）</summary>
        Denpyo = 1,

        /// <summary>日ごと（１日を１行、期間合計付き）</summary>
        Nikkei = 2,

        // S7600 の名前（別名・別の版の値）：項目選択での呼び名（商品の項目は品名ごと、取引先コードは伝票ごと）、
        // 明細の列幅を伸ばす帳票（品名ごと）、合計の帳票での呼び名（伝票ごと・日ごと）
        Shohin = Hinmei,
        Self = Hinmei,
        Normal = Denpyo,
        Simple = Denpyo,
        /// <summary>
        /// Detail is the per-day value 2, not the per-item layout.
        /// </summary>
        Detail = Nikkei,

        // H7600 の名前（別名・別の版の値）：項目選択での呼び名（商品の項目は品名ごと、得意先コードは伝票ごと）、合計の帳票（伝票ごと）
        Syohin = Hinmei,
        /// <summary>
        /// Tokuisaki and NonDetail are both the per-slip value 1.
        /// </summary>
        Tokuisaki = Denpyo,
        NonDetail = Denpyo,
    }
}
