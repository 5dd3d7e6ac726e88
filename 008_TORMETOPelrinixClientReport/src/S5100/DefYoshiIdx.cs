/*
 * Default heights of one and short index bounds for S5100.
 */
namespace TORMETO.Pelrinix.Client.Report.S5100
{
    static class DefHeight
    {
        /// <summary>明細行デフォルト高さ [CM]</summary>
        internal const float DefCellHeight = 1f;
        /// <summary>フッタ部デフォルト高さ [CM]</summary>
        internal const float DefFootRowHeight = 1f;
    }

    /// <summary>
    /// Each Min/Max pair is equal, so each range holds a single value: 1 for Renzokushi and 2 for
    /// Tanpyou.
    /// </summary>
    static class DefYoshiIdx
    {
        internal const short MinRenzokushi = 1;
        internal const short MaxRenzokushi = 1;
        internal const short MinTanpyou = 2;
        internal const short MaxTanpyou = 2;
        internal const short MaxTORMETOYoshi = 1;
        internal const short MinFormatYoshi = 101;
    }
}
