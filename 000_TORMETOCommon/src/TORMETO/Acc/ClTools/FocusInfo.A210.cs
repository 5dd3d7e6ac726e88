/*
 * Constructors for FocusInfo. They set only the control, the table flag and optionally the table
 * row and cell. The list-view and tab-page fields keep their defaults: false, 0 and null.
 */
using System.Windows.Forms;

namespace TORMETO.Acc.ClTools
{
    public partial class FocusInfo
    {
        /// <summary>
        /// Leaves every field at its default so the caller can set them through properties.
        /// </summary>
        public FocusInfo()
        {
        }

        /// <param name="focusedControl">フォーカスを持っていたコントロール</param>
        /// <param name="isTable">表の中か</param>
        public FocusInfo(Control focusedControl, bool isTable)
        {
            this.FocusedControl = focusedControl;
            this.IsTable = isTable;
        }

        /// <param name="focusedControl">フォーカスを持っていたコントロール</param>
        /// <param name="isTable">表の中か</param>
        /// <param name="tableRow">表の行</param>
        /// <param name="focusCellName">表のセルの名前</param>
        public FocusInfo(Control focusedControl, bool isTable, int tableRow, string focusCellName)
            : this(focusedControl, isTable)
        {
            // The chained constructor has already set the control and IsTable.
            this.TableRow = tableRow;
            this.FocusCellName = focusCellName;
        }
    }
}
