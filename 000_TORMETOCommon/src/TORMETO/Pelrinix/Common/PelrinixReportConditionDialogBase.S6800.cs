/*
 * Adds the Cancel text property and a 「データ」 output choice. Turning FdVisible on rebuilds the radio
 * items as screen, print and data in enum-index order, keeping the current selection, and shows
 * the group. FdText renames the data item and does nothing until that item exists, so set
 * FdVisible first.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>データの出力先の既定の名前</summary>
        private const string DefaultFdText = "データ(&F)";

        /// <summary>キャンセル ボタンの文字（「閉じる」など）</summary>
        public string CancelText
        {
            get { return this.ButtonCancel.Text; }
            set { this.ButtonCancel.Text = value; }
        }

        /// <summary>
        /// 出力先に「データ」（３つ目の項目、OutputCategoryType.Data）を出すなら true。出すと出力先の選択を表示し、
        /// 項目は「画面」（None）、「印刷」（Print）、「データ」（Data）になります。
        /// </summary>
        public bool FdVisible
        {
            // True only when the group is visible and has an item at Data's index.
            get { return this.RadioOutputType.Visible && this.RadioOutputType.Count > (int)OutputCategoryType.Data; }
            set
            {
                // The items are rebuilt only when the data item is missing, so repeated sets keep
                // a custom FdText. Setting false only hides the group and keeps its items.
                if (value && this.RadioOutputType.Count <= (int)OutputCategoryType.Data)
                {
                    // The selection is saved before Clear and restored afterwards. With nothing
                    // selected, it defaults to None.
                    int selected = this.RadioOutputType.SelectedIndex;
                    this.RadioOutputType.ItemList.Clear();
                    this.RadioOutputType.ItemList.Add(new TormetoMultiRadioButton.Item(OutputCategoryType.None, "画面(&V)"));
                    this.RadioOutputType.ItemList.Add(new TormetoMultiRadioButton.Item(OutputCategoryType.Print, "印刷(&P)"));
                    this.RadioOutputType.ItemList.Add(new TormetoMultiRadioButton.Item(OutputCategoryType.Data, DefaultFdText));
                    this.RadioOutputType.SelectedIndex = selected < 0 ? (int)OutputCategoryType.None : selected;
                }
                this.RadioOutputType.Visible = value;
            }
        }

        /// <summary>出力先の「データ」の項目の文字</summary>
        public string FdText
        {
            // Falls back to the default text when the data item is absent.
            get { return this.RadioOutputType.Count > (int)OutputCategoryType.Data ? this.RadioOutputType.ItemList[(int)OutputCategoryType.Data].Text : DefaultFdText; }
            set
            {
                // The text is ignored until FdVisible has added the data item.
                if (this.RadioOutputType.Count > (int)OutputCategoryType.Data)
                {
                    this.RadioOutputType.ItemList[(int)OutputCategoryType.Data] = new TormetoMultiRadioButton.Item(OutputCategoryType.Data, value);
                }
            }
        }
    }
}
