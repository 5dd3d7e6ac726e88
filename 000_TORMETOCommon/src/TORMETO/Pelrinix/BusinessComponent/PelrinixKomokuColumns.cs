/*
 * Flags naming the row columns a report fills, one bit per member, so a report passes a
 * combination of them. An item counts as available when this combination shares at least one bit
 * with the columns the item needs.
 */
using System;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 帳票の明細（PelrinixKomokuRow）が埋める列です。PelrinixKomokuResolver は、埋める列（とそのマスター）から求められる項目だけを受け付けます。
    /// 得意先を埋める帳票では取引先は得意先、埋めない帳票では仕入先です。
    /// </summary>
    [Flags]
    internal enum PelrinixKomokuColumns
    {
        None = 0,
        /// <summary>
        /// Setting this bit also makes the resolver treat the partner as the customer.
        /// </summary>
        Tokuisaki = 1,
        Seikyusaki = 1 << 1,
        Chokusosaki = 1 << 2,
        Shiresaki = 1 << 3,
        Shiharaisaki = 1 << 4,
        /// <summary>商品（規格・型番・色・サイズ・品名２は明細のもの、空ならマスターのもの）</summary>
        Syohin = 1 << 5,
        Bumon = 1 << 6,
        Tantosya = 1 << 7,
        Soko = 1 << 8,
        Lot = 1 << 9,
        LotLimit = 1 << 10,
        Hizuke = 1 << 11,
        Noki = 1 << 12,
        DenpyoNo = 1 << 13,
        DenpyoNo2 = 1 << 14,
        Project = 1 << 15,
        Biko = 1 << 16,
        Tekiyo = 1 << 17,
        ZeiRitsu = 1 << 18,
        SyohinKomoku = 1 << 19,
        Yoken = 1 << 20,
    }
}
