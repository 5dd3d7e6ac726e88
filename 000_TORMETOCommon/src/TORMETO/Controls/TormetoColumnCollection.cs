/*
 * Holds the columns of one band of a table and keeps each column's Collection pointing back at it,
 * which is how columns reach the owning view for pixel sizes. Widths are summed in characters
 * (Width) or in pixels (ResizingWidth). Heights come from the owner's head, foot or row height,
 * depending on which of its column lists this is. CalcFixBeginColumnCount and
 * CalcFixEndColumnCount count how many leading or trailing columns fit within a pixel width.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 表の列の一覧（見出し・本体・合計のそれぞれ）
    /// </summary>
    public class TormetoColumnCollection : Collection<TormetoColumn>
    {
        public TormetoColumnCollection(TormetoView owner)
            : this()
        {
            Owner = owner;
        }

        public TormetoColumnCollection()
        {
            // Each collection gets its own default style objects, built from DefaultLabelStyle's
            // table row colours.
            DefaultStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            DefaultAltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowAltForeColor, DefaultLabelStyle.TableRowAltBackColor);
        }

        /// <summary>属する表</summary>
        public TormetoView Owner { get; internal set; }

        /// <summary>列の既定の色</summary>
        public TormetoColumnStyle DefaultStyle { get; set; }

        /// <summary>交互の行の既定の色</summary>
        public TormetoColumnStyle DefaultAltStyle { get; set; }

        /// <summary>一行の高さ（行数、0 は列のセルの下端）</summary>
        public float TextHeight { get; set; }

        /// <summary>列を加え、その位置を返します</summary>
        public new int Add(TormetoColumn column)
        {
            // Goes through InsertItem, so the back reference is set; the return value is the new
            // column's index.
            base.Add(column);
            return this.Count - 1;
        }

        /// <summary>名前の列（なければ null）</summary>
        public TormetoColumn this[string name]
        {
            get
            {
                // Returns the first column whose name equals name exactly (ordinal, case
                // sensitive), or null if there is none.
                foreach (TormetoColumn column in this)
                {
                    if (column.Name == name)
                    {
                        return column;
                    }
                }
                return null;
            }
        }

        /// <summary>名前のセル（なければ null）</summary>
        public TormetoCell GetCell(string name)
        {
            // Searches the columns in order and returns the first cell found under that name.
            foreach (TormetoColumn column in this)
            {
                TormetoCell cell = column.Cells[name];
                if (cell != null)
                {
                    return cell;
                }
            }
            return null;
        }

        /// <summary>全体の幅（文字数）</summary>
        public float Width
        {
            get
            {
                float width = 0f;
                foreach (TormetoColumn column in this)
                {
                    if (column.Visible) width += column.TextWidth;
                }
                return width;
            }
        }

        /// <summary>一行の高さ（画素。見出し・本体・合計の行の高さ、表がなければ行数から既定のフォントで）</summary>
        public int Height
        {
            get
            {
                if (Owner == null)
                {
                    // Without an owner, the height is lines times (default font line height + 4),
                    // rounded up.
                    return (int)Math.Ceiling(HeightInLines * (TextSizing.LineHeight(Control.DefaultFont) + 4));
                }
                // Compared by reference: this instance must be the owner's HeadColumns or
                // FootColumns object to get those heights. Any other collection gets the row
                // height.
                if (this == Owner.HeadColumns) return Owner.HeadHeight;
                if (this == Owner.FootColumns) return Owner.FootHeight;
                return Owner.RowHeight;
            }
        }

        /// <summary>全体の幅（画素、見えている列の幅の和）</summary>
        public int ResizingWidth
        {
            get
            {
                int width = 0;
                foreach (TormetoColumn column in this)
                {
                    width += column.ResizingWidth;
                }
                return width;
            }
        }

        /// <summary>先頭から幅 fixWidth（画素）に収まる列の数</summary>
        public int CalcFixBeginColumnCount(int fixWidth)
        {
            int count = 0, width = 0;
            // Stops at the first column that would overflow, even if later ones would fit; hidden
            // columns count as 0 and are included. Widths 50, 60 and 40 with fixWidth 120 give 2,
            // since 110 fits and 150 does not.
            for (int i = 0; i < Count && width + this[i].ResizingWidth <= fixWidth; i++)
            {
                width += this[i].ResizingWidth;
                count++;
            }
            return count;
        }

        /// <summary>末尾から幅 fixWidth（画素）に収まる列の数</summary>
        public int CalcFixEndColumnCount(int fixWidth)
        {
            int count = 0, width = 0;
            // Same rule, counted from the last column: widths 50, 60 and 40 with 120 give 2 (40,
            // then 100).
            for (int i = Count - 1; i >= 0 && width + this[i].ResizingWidth <= fixWidth; i--)
            {
                width += this[i].ResizingWidth;
                count++;
            }
            return count;
        }

        protected override void InsertItem(int index, TormetoColumn item)
        {
            // Add, Insert and the indexer setter all pass through here or through SetItem, so
            // every column placed in the list points back to it.
            item.Collection = this;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, TormetoColumn item)
        {
            item.Collection = this;
            base.SetItem(index, item);
        }

        /// <summary>一行の高さ（行数）</summary>
        internal float HeightInLines
        {
            get
            {
                // A TextHeight above 0 overrides the columns. Otherwise this is the tallest
                // column's cell bottom, or 0 for an empty list.
                if (TextHeight > 0f)
                {
                    return TextHeight;
                }
                float height = 0f;
                foreach (TormetoColumn column in this)
                {
                    height = Math.Max(height, column.TextHeight);
                }
                return height;
            }
        }

        public void AddRange(TormetoColumn[] columns)
        {
            // Each column goes through Add, so the back references are set.
            foreach (TormetoColumn column in columns)
            {
                Add(column);
            }
        }

        public void ForEach(Action<TormetoColumn> action)
        {
            foreach (TormetoColumn column in this)
            {
                action(column);
            }
        }

        /// <summary>
        /// Returns the first match in list order, or null.
        /// </summary>
        public TormetoColumn Find(Predicate<TormetoColumn> match)
        {
            foreach (TormetoColumn column in this)
            {
                if (match(column)) return column;
            }
            return null;
        }
    }
}
