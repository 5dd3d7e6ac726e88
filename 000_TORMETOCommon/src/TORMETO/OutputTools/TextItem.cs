/*
 * One output column. Name selects the record property read by reflection, Caption fills the
 * caption line, Length sets the fixed-width size, and ItemType with DecimalDigits chooses numeric
 * formatting and right alignment.
 */
namespace TORMETO.OutputTools
{
    /// <summary>
    /// テキスト ファイルに出力する項目（列）１つの書式です。値はレコードの同じ名前のプロパティから取ります。
    /// </summary>
    public partial class TextItem
    {
        /// <summary>
        /// The shorter constructors use the name as the caption, and this one also makes a String
        /// column.
        /// </summary>
        public TextItem(string name, int length)
            : this(name, name, length, TextItemType.String)
        {
        }

        public TextItem(string name, int length, TextItemType itemType)
            : this(name, name, length, itemType)
        {
        }

        public TextItem(string name, string caption, int length, TextItemType itemType)
        {
            this.Name = name;
            this.Caption = caption;
            this.Length = length;
            this.ItemType = itemType;
        }

        /// <summary>項目名（レコードのプロパティ名）</summary>
        public string Name { get; private set; }

        /// <summary>見出し（項目名の行に出す名前）</summary>
        public string Caption { get; set; }

        /// <summary>桁数（固定長のときの幅。全角は２桁）</summary>
        public int Length { get; set; }

        /// <summary>項目の種類</summary>
        public TextItemType ItemType { get; set; }

        /// <summary>小数部の桁数（数値の項目）</summary>
        public int DecimalDigits { get; set; }
    }
}
