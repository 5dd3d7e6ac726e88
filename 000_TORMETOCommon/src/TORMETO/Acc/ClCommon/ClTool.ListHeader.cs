/*
 * Sizes a list column from the length of its header text.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    public static partial class ClTool
    {
        /// <summary>
        /// 一覧の列の幅: 既定の文字数（<paramref name="defaultLength"/>）か、見出しがそれより長いときは見出しの文字数に余白 6 文字を足した文字数に、1 文字の幅を掛けます。
        /// </summary>
        public static int CalculateListHeaderWidth(int defaultLength, string headerText, int oneSize)
        {
            int headerLength = StringTool.GetStringLength(headerText);
            // Example: defaultLength 10, header length 8, oneSize 7. Since 4 < 8 the width is (8 +
            // 6) * 7 = 98, while a header of length 4 gives 10 * 7 = 70.
            return (defaultLength - 6 < headerLength) ? (headerLength + 2 + 4) * oneSize : defaultLength * oneSize;
        }
    }
}
