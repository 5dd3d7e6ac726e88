/*
 * Decision state of a quote: 0 undecided, 1 accepted, 2 cancelled. The remaining members are
 * aliases of those three values.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 見積の決定区分です。画面（○×）と印刷で呼び名が違うものは別名です。
    /// </summary>
    public enum PledgeType
    {
        /// <summary>未決定（見積残）</summary>
        Mikettei = 0,
        Nashi = Mikettei,

        /// <summary>成約（○）</summary>
        Ketei = 1,
        Maru = Ketei,
        Ari = Ketei,

        /// <summary>キャンセル（×）</summary>
        KeteiMihenpin = 2,
        Batsu = KeteiMihenpin,
    }
}
