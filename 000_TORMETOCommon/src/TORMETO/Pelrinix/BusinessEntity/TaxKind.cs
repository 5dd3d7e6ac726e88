/*
 * Tax rate kind: 0 standard, 1 reduced. Every alias equals one of the two, so each name listed
 * after Keigen, Uchi and Soto included, counts as the reduced rate.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 税率の種類（標準税率・軽減税率）。軽減税率の行に軽減税率マーク（※）を付けます。
    /// 呼び出し側が使う名前ごとに別名を持ちます。
    /// </summary>
    public enum TaxKind
    {
        /// <summary>標準税率</summary>
        Normal = 0,
        Hyojun = Normal,
        Standard = Normal,

        /// <summary>軽減税率</summary>
        Keigen = 1,
        KeigenZei = Keigen,
        KeigenZeiRitsu = Keigen,
        KeigenZeiritsu = Keigen,
        Keigenzeiritsu = Keigen,
        Reduce = Keigen,
        Reduced = Keigen,
        Soto = Keigen,
        Uchi = Keigen,
        Uchizei = Keigen,
        Kigyo = Keigen,
        Syohyo = Keigen,
        // S5100 の名前（別名・別の版の値）
        軽減 = Keigen,
    }
}
