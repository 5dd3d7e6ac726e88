/*
 * Wraps a BEDataAreaSelectListItem as a dialog column and turns its Text and Width into a ListView
 * header. The dialog reads the wrapped item's IsCompanyItem and GetText.
 */
using System.Windows.Forms;
using TORMETO.BaseFramework.Menu;

namespace TORMETO.UITools
{
    /// <summary>
    /// データ領域選択ダイアログの一覧の列。
    /// </summary>
    public class DataAreaSelectListItem
    {
        public DataAreaSelectListItem(BEDataAreaSelectListItem item)
        {
            this.Item = item;
        }

        /// <summary>列の内容</summary>
        public BEDataAreaSelectListItem Item { get; private set; }

        /// <summary>一覧の列の見出しを作る</summary>
        public ColumnHeader CreateColumnHeader()
        {
            return new ColumnHeader { Text = this.Item.Text, Width = this.Item.Width };
        }
    }
}
