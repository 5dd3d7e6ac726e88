using System;
using System.Collections.ObjectModel;
using System.Drawing;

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

        /// <summary>名前の列（なければ null）</summary>
        public TormetoColumn this[string name]
        {
            get
            {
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

        /// <summary>一行の高さ（行数）</summary>
        public float Height
        {
            get
            {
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
