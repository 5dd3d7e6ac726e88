/*
 * Gives every row the same fixed list of business-type codes, which a row uses as its range when
 * that item is chosen.
 */
namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    public partial class PelrinixMultiOutputRange
    {
        /// <summary>事業者区分のコード（0 課税事業者、1 免税事業者）</summary>
        private static readonly string[] s_JigyosyaKubunCodes = { "0", "1" };

        /// <summary>
        /// 事業者区分の段の選択肢を用意します：段の項目に事業者区分を選ぶと、範囲は事業者区分のコードの最初から最後になります。
        /// </summary>
        public void InitializeJigyosyaKubunComboBox()
        {
            foreach (PelrinixMultiOutputRangeRow row in this.m_Rows)
            {
                // The same array object is passed to every row.
                row.SetJigyosyaKubunCodes(s_JigyosyaKubunCodes);
            }
        }
    }
}
