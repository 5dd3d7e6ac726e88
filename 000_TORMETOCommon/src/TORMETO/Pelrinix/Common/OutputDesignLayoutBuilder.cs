/*
 * Edits a parsed report layout in place to fit the chosen conditions. Callers hide columns, rows
 * or items, set widths in character digits, and then call ToDesignLayout once to get the finished
 * layout. Columns and rows are removed right away. Item removal is queued in m_InvisibleCells and
 * done at the end, so digit settings can still reach items that will be hidden. Digit widths
 * become real widths, based on the page's base font size, only in ToDesignLayout; until then
 * GetColumnWidth converts them when asked. The header, body, footer and global item collections
 * are walked together through ItemCollections.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の見栄え情報を条件に合わせて直す道具です。列幅は桁数で指定し、ToDesignLayout で幅に直します。
    /// </summary>
    public partial class OutputDesignLayoutBuilder
    {
        /// <summary>
        /// Item names queued by SetInvisibleCell. A duplicate name does no harm, because the second
        /// removal simply finds nothing.
        /// </summary>
        private readonly List<string> m_InvisibleCells = new List<string>();

        /// <summary>
        /// The layout being edited. Every collection property returns the live collection, so
        /// changes made through those properties alter this layout directly.
        /// </summary>
        private readonly OutputDesignLayout m_Layout;

        /// <summary>コンストラクタ</summary>
        /// <param name="layout">直す見栄え情報</param>
        /// <param name="isExcelDesign">Excel 用の設計書なら true</param>
        public OutputDesignLayoutBuilder(OutputDesignLayout layout, bool isExcelDesign)
        {
            this.m_Layout = layout;
            this.IsExcelDesign = isExcelDesign;
        }

        /// <summary>Excel 用の設計書なら true</summary>
        public bool IsExcelDesign { get; private set; }

        /// <summary>ページの設定</summary>
        public Page Page
        {
            get { return this.m_Layout.Page; }
        }

        /// <summary>行の種類</summary>
        public RowTypeCollection RowTypes
        {
            get { return this.m_Layout.RowTypes; }
        }

        /// <summary>列の種類</summary>
        public ColumnTypeCollection ColumnTypes
        {
            get { return this.m_Layout.ColumnTypes; }
        }

        /// <summary>ヘッダーの項目</summary>
        public OutputItemCollection HeaderItems
        {
            get { return this.m_Layout.HeaderItems; }
        }

        /// <summary>明細の項目</summary>
        public OutputItemCollection BodyItems
        {
            get { return this.m_Layout.BodyItems; }
        }

        /// <summary>フッターの項目</summary>
        public OutputItemCollection FooterItems
        {
            get { return this.m_Layout.FooterItems; }
        }

        /// <summary>全体の項目</summary>
        public OutputItemCollection GlobalItems
        {
            get { return this.m_Layout.GlobalItems; }
        }

        /// <summary>桁数から幅を求めます（ページの基本の文字の大きさによる）。</summary>
        public float GetWidthFromDigits(int digits)
        {
            // A new FontWidthList is made on each call, sized to the page's base font. Changing
            // that font size therefore changes every later digit conversion.
            FontWidthList fontWidthList = new FontWidthList();
            fontWidthList.TargetFontSize = this.m_Layout.Page.BaseFont.SizeInPoints;
            return fontWidthList.GetWidth(digits);
        }

        /// <summary>桁数から幅を求めます（指定の文字の大きさによる）。</summary>
        public float GetWidthFromDigits(int digits, float fontSize)
        {
            FontWidthList fontWidthList = new FontWidthList();
            fontWidthList.TargetFontSize = fontSize;
            return fontWidthList.GetWidth(digits);
        }

        /// <summary>最小の項目の幅（桁数分）</summary>
        public float MinDesignWidth(int digits)
        {
            return this.GetWidthFromDigits(digits);
        }

        /// <summary>列の幅。桁数が指定されていれば桁数から求めます。</summary>
        public float GetColumnWidth(string columnName)
        {
            ColumnType column = this.m_Layout.ColumnTypes.Find(columnName);
            // A column that is not found counts as 0 wide; a column removed by SetInvisibleColumn
            // is one example.
            if (column == null)
            {
                // 見せない列として除いた列には幅がありません。
                return 0f;
            }
            // A nonzero WidthDigits takes priority over the stored Width. So a column set through
            // SetColumnDigits reports its converted width even before ToDesignLayout runs.
            return column.WidthDigits != 0 ? this.GetWidthFromDigits(column.WidthDigits) : column.Width;
        }

        /// <summary>列の幅の桁数</summary>
        public int GetColumnWidthDigits(string columnName)
        {
            // 見せない列（SetInvisibleColumn で除いた列）は幅 0 です。
            ColumnType column = this.m_Layout.ColumnTypes.Find(type => type.TypeName == columnName);
            return column == null ? 0 : column.WidthDigits;
        }

        /// <summary>すべての列の幅の合計</summary>
        public float GetAllColumnsWidth()
        {
            // Sums the remaining columns through GetColumnWidth, so digit widths are converted and
            // removed columns add nothing.
            return this.m_Layout.ColumnTypes.Sum(column => this.GetColumnWidth(column.TypeName));
        }

        /// <summary>
        /// 列の幅の桁数と、その列の明細の項目の表示桁数を指定します。
        /// </summary>
        public void SetColumnDigits(string columnName, int widthDigits, int displayDigits)
        {
            // Only body items in this column get the display digits; header and footer items in
            // the same column keep theirs.
            this.m_Layout.ColumnTypes[columnName].WidthDigits = widthDigits;
            foreach (OutputItem item in this.m_Layout.BodyItems.Where(item => item.ColumnType == columnName))
            {
                item.DisplayDigits = displayDigits;
            }
        }

        /// <summary>
        /// 項目の幅の桁数と表示桁数を指定します。
        /// </summary>
        public void SetItemDigits(string itemName, int widthDigits, int displayDigits)
        {
            // Changes every item with this name in all four collections, including items already
            // queued for hiding.
            foreach (OutputItem item in this.AllItems().Where(item => item.Name == itemName))
            {
                item.WidthDigits = widthDigits;
                item.DisplayDigits = displayDigits;
            }
        }

        /// <summary>名前の明細の項目（最初のもの）</summary>
        public OutputItem GetBodyItem(string itemName)
        {
            // First throws InvalidOperationException when no item matches, so callers must ask
            // only for names still present in the layout.
            return this.m_Layout.BodyItems.First(item => item.Name == itemName);
        }

        /// <summary>名前と行の種類の明細の項目</summary>
        public OutputItem GetBodyItem(string itemName, string rowType)
        {
            return this.m_Layout.BodyItems.First(item => item.Name == itemName && item.RowType == rowType);
        }

        /// <summary>名前のヘッダーの項目（最初のもの）</summary>
        public OutputItem GetHeaderItem(string itemName)
        {
            return this.m_Layout.HeaderItems.First(item => item.Name == itemName);
        }

        /// <summary>名前と行の種類のヘッダーの項目</summary>
        public OutputItem GetHeaderItem(string itemName, string rowType)
        {
            return this.m_Layout.HeaderItems.First(item => item.Name == itemName && item.RowType == rowType);
        }

        /// <summary>
        /// 列とその列の項目を除きます。列を除いても、ページは設計の見出し（列に付かない項目）の幅を保ちます
        /// （自動で拡げる印刷が残った列だけを用紙の幅に拡げて、見出しを用紙の外へ出さないように）。
        /// </summary>
        public void SetInvisibleColumn(IEnumerable<string> columnNames)
        {
            List<string> names = columnNames.ToList();
            // MinWidth is set only when at least one column is hidden and MinWidth is still 0. A
            // value from the design or from an earlier call is kept.
            if (names.Count > 0 && this.Page.MinWidth == 0)
            {
                // Takes the right edge, Left plus Width, of each header item that has no column,
                // and keeps the largest; for example, edges of 60 and 130 give 130. A missing Left
                // or Width is parsed from the string "0". With no such items the result is 0,
                // which leaves MinWidth open for a later call.
                this.Page.MinWidth = this.HeaderItems.Where(item => string.IsNullOrEmpty(item.ColumnType))
                    .Select(item => DesignRectangle.Parse(0, item.Left ?? "0", 1) + DesignRectangle.Parse(0, item.Width ?? "0", 1)).DefaultIfEmpty(0).Max();
            }
            foreach (string name in names)
            {
                // Removes every column type with this name, then every item placed in that column
                // across all four collections.
                this.m_Layout.ColumnTypes.RemoveAll(column => column.TypeName == name);
                foreach (OutputItemCollection items in this.ItemCollections())
                {
                    items.RemoveAll(item => item.ColumnType == name);
                }
            }
        }

        /// <summary>行の種類とその行の項目を除きます。</summary>
        public void SetInvisibleRow(IEnumerable<string> rowNames)
        {
            foreach (string name in rowNames.ToList())
            {
                // Rows are removed right away in the same way as columns, together with each item
                // whose RowType matches, in all four collections.
                this.m_Layout.RowTypes.RemoveAll(row => row.TypeName == name);
                foreach (OutputItemCollection items in this.ItemCollections())
                {
                    items.RemoveAll(item => item.RowType == name);
                }
            }
        }

        /// <summary>名前の項目を除きます。</summary>
        public void SetInvisibleCell(IEnumerable<string> itemNames)
        {
            // 項目は見栄え情報を返すときに除きます（その前の直しは、見せない項目の位置も直せます）。
            this.m_InvisibleCells.AddRange(itemNames);
        }

        /// <summary>
        /// 桁数で指定した幅を幅に直して、見栄え情報を返します。
        /// </summary>
        public OutputDesignLayout ToDesignLayout()
        {
            // The queued item names are removed here, after all earlier edits, from every
            // collection.
            foreach (string name in this.m_InvisibleCells)
            {
                foreach (OutputItemCollection items in this.ItemCollections())
                {
                    items.RemoveAll(item => item.Name == name);
                }
            }
            // The queue is emptied so that a second call does not repeat the removals.
            this.m_InvisibleCells.Clear();
            // Only columns given in digits are converted; the others keep their designed Width.
            foreach (ColumnType column in this.m_Layout.ColumnTypes.Where(column => column.WidthDigits != 0))
            {
                column.Width = this.GetWidthFromDigits(column.WidthDigits);
            }
            foreach (OutputItem item in this.AllItems().Where(item => item.WidthDigits != 0))
            {
                // Item widths are strings in the layout, so the converted float is stored using
                // its default ToString formatting.
                item.Width = this.GetWidthFromDigits(item.WidthDigits).ToString();
            }
            return this.m_Layout;
        }

        /// <summary>
        /// Yields the collections in a fixed order: header, body, footer, global. Every hide
        /// operation and AllItems walk these four.
        /// </summary>
        private IEnumerable<OutputItemCollection> ItemCollections()
        {
            yield return this.m_Layout.HeaderItems;
            yield return this.m_Layout.BodyItems;
            yield return this.m_Layout.FooterItems;
            yield return this.m_Layout.GlobalItems;
        }

        /// <summary>
        /// Flattens the four collections into one sequence in the same order, for edits that change
        /// items without removing them.
        /// </summary>
        private IEnumerable<OutputItem> AllItems()
        {
            return this.ItemCollections().SelectMany(items => items);
        }
    }
}
