/*
 * Detail-row cell names for the H2400 report; every value ends in "Cell" apart from Key2Mei, which
 * has a "_KOTEI" suffix.
 */
namespace TORMETO.Pelrinix.Client.Report.H2400
{
    internal static class CellNames
    {
        /// <summary>
        /// The same value is declared for Key2Mei in H2500 and H3200.
        /// </summary>
        internal const string Key2Mei = "Key2MeiCell_KOTEI";          // 工程名
        internal const string Mitbi = "MitbiCell";                    // 見積日
        internal const string MitNo = "MitNoCell";                    // 見積番号
        internal const string Meisho = "MeishoCell";                  // 件名
        /// <summary>
        /// The value starts with a lowercase k ("keteibiCell"), the same as in H2400's footer sets.
        /// </summary>
        internal const string Keteibi = "keteibiCell";                // 確定日
        internal const string Kingaku = "KingakuCell";                // 金額
        internal const string ZeikomiGokei = "ZeikomiGokeiCell";      // 税込合計
        internal const string Yoken = "YokenCell";                    // 用件名
    }
}
