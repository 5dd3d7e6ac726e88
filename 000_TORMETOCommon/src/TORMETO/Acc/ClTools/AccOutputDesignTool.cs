/*
 * Adjusts a loaded output design before output by giving every item with the given name, in the
 * header, body and footer sections, a new width in digits.
 */
using TORMETO.OutputTools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 出力デザインの設計を出力の前に調整する処理です。
    /// </summary>
    public static class AccOutputDesignTool
    {
        /// <summary>
        /// 名前が itemName の項目（見出し・明細・フッター）の幅の桁数（半角の文字数）を width にします。
        /// </summary>
        public static void AdjustTitelWidth(OutputDesignLayout layout, string itemName, int width)
        {
            foreach (OutputClass outputClass in new[] { OutputClass.Header, OutputClass.Body, OutputClass.Footer })
            {
                OutputItemCollection items = layout.GetItemCollection(outputClass);
                // A layout may lack a section; a null collection is skipped rather than treated as
                // an error.
                if (items == null)
                {
                    continue;
                }
                foreach (OutputItem item in items)
                {
                    // Ordinal, case-sensitive match; every matching item in every section is
                    // changed, not just the first.
                    if (item.Name == itemName)
                    {
                        item.WidthDigits = width;
                    }
                }
            }
        }
    }
}
