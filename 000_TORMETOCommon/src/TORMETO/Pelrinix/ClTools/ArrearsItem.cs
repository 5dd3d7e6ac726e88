/*
 * A list entry that pairs an arrears-count choice with the text a list control shows.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 残高滞留回数（残高をどの時点で見るか）を選ぶ一覧の項目です。
    /// </summary>
    public class ArrearsItem
    {
        /// <summary>残高滞留回数の指定</summary>
        public Arrears Arrears { get; set; }

        /// <summary>一覧に出す文字</summary>
        public string Text { get; set; }

        /// <summary>一覧に出す文字</summary>
        public override string ToString()
        {
            // A missing Text shows as blank instead of null.
            return this.Text ?? string.Empty;
        }
    }
}
