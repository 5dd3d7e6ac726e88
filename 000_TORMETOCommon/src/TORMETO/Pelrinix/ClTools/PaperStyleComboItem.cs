/*
 * One entry in the delivery-note style or row-separator combo boxes. It pairs a short value, which
 * is what gets stored, with the name the list shows.
 */
namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 納品書の様式（または明細の行の区切り）の選択肢の一つです。
    /// </summary>
    public class PaperStyleComboItem
    {
        /// <summary>選択肢を作ります。</summary>
        /// <param name="printTypeValue">値（様式の番号、行の区切りの値）</param>
        /// <param name="itemName">表示する名前</param>
        public PaperStyleComboItem(short printTypeValue, string itemName)
        {
            // Both values are set only in this constructor, so an item never changes after it is
            // made.
            this.PrintTypeValue = printTypeValue;
            this.ItemName = itemName;
        }

        /// <summary>値（様式の番号、行の区切りの値）</summary>
        public short PrintTypeValue { get; private set; }

        /// <summary>表示する名前</summary>
        public string ItemName { get; private set; }

        /// <summary>表示する名前を返します。</summary>
        public override string ToString()
        {
            // The combo box shows this name as the item text.
            return this.ItemName;
        }
    }
}
