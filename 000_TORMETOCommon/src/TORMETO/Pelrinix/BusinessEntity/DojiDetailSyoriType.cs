/*
 * Defines three values: 0 for a line on both slips, 1 for a sales or order line only, and 2 for a
 * purchase or purchase-order line only.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 同時入力伝票の明細の売上仕入区分（その明細が売上と仕入のどちらの伝票の行か）です。呼び出し側が使う名前ごとに別名を持ちます。
    /// </summary>
    public enum DojiDetailSyoriType
    {
        /// <summary>売上と仕入の両方の行</summary>
        UriageShire = 0,
        /// <summary>売上だけの行</summary>
        Uriage = 1,
        /// <summary>
        /// Juchu and JuchuKubun below also equal 1.
        /// </summary>
        UriageOnly = Uriage,
        /// <summary>受注だけの行</summary>
        Juchu = Uriage, JuchuKubun = Uriage,
        /// <summary>仕入だけの行</summary>
        Shire = 2,
        /// <summary>
        /// Hachu and HachuKubun below also equal 2.
        /// </summary>
        ShireOnly = Shire,
        /// <summary>発注だけの行</summary>
        Hachu = Shire, HachuKubun = Shire,
    }
}
