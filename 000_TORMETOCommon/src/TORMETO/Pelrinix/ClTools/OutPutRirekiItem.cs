/*
 * Pairs a past-closing count with the text shown for it in a list. The list shows ToString, which
 * returns that text.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 過去の締めの回数を選ぶ一覧の項目です。
    /// </summary>
    public class OutPutRirekiItem
    {
        /// <summary>回数</summary>
        public OutPutRireki RirekiKensu { get; set; }

        /// <summary>一覧に出す文字</summary>
        public string Text { get; set; }

        /// <summary>一覧に出す文字</summary>
        public override string ToString()
        {
            // Returns an empty string rather than null when Text has not been set.
            return this.Text ?? string.Empty;
        }
    }
}
