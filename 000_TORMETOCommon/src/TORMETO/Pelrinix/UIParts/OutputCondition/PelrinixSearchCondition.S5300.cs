/*
 * Gives the start code field a second name, CodeSetCodeText, for items that take one code. Reads
 * and writes go straight through RangeCodeFromCodeText.
 */
using System.ComponentModel;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    public partial class PelrinixSearchCondition
    {
        /// <summary>コードの欄（１つだけのコードを入れる項目では開始のコードの欄）のコード</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CodeSetCodeText
        {
            get { return this.RangeCodeFromCodeText; }
            // The end code is left untouched, so on a range item it keeps whatever it held.
            set { this.RangeCodeFromCodeText = value; }
        }
    }
}
