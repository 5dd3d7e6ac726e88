using System;
using System.Drawing;

namespace TORMETO.Controls
{
    /// <summary>
    /// 表の行の範囲：選んだ範囲（表の SelectedColumns、SelectedArea を行で扱う）か、入力の位置（表の InputColumns、入力枠の行）。
    /// 点の X は本体の列の番号、Y は行。
    /// </summary>
    public class TormetoSelectedColumns
    {
        private readonly TormetoView m_Owner;
        private readonly bool m_Input;

        internal TormetoSelectedColumns(TormetoView owner, bool input)
        {
            m_Owner = owner;
            m_Input = input;
        }

        /// <summary>範囲があるか</summary>
        public bool IsSelected
        {
            get { return m_Input ? m_Owner.InputFrame.Y >= 0 : m_Owner.SelectedArea.Y >= 0 && m_Owner.SelectedArea.Height > 0; }
        }

        /// <summary>範囲の最初の行（なければ -1）</summary>
        public int Top
        {
            get { return IsSelected ? (m_Input ? m_Owner.InputFrame.Y : m_Owner.SelectedArea.Y) : -1; }
        }

        /// <summary>範囲をなくす</summary>
        public void Clear()
        {
            if (m_Input)
            {
                m_Owner.ClearInputState();
            }
            else
            {
                m_Owner.SelectedArea = new Rectangle(-1, -1, 0, 0);
            }
        }

        /// <summary>start から end までを範囲にする</summary>
        public void SetSelectedColumns(Point start, Point end)
        {
            SetSelectedColumns(start, end, false);
        }

        /// <summary>start から end までを範囲にする（ensureVisible のとき最初の行が見えるようにスクロールする）</summary>
        public void SetSelectedColumns(Point start, Point end, bool ensureVisible)
        {
            int top = Math.Min(start.Y, end.Y), bottom = Math.Max(start.Y, end.Y);
            if (top < 0)
            {
                Clear();
                return;
            }
            int left = Math.Max(0, Math.Min(start.X, end.X)), right = Math.Max(start.X, end.X);
            if (m_Input)
            {
                // 入力枠は一行：最初の行の、最初の列の最初のセルに置く
                m_Owner.SetInputFrameCore(new Point(m_Owner.FirstInputIndexOfColumn(left), top));
            }
            else if (m_Owner.SelectColumnsMode || m_Owner.SelectRowMode)
            {
                m_Owner.SelectedArea = new Rectangle(0, top, m_Owner.BodyColumns.Count, bottom - top + 1);
            }
            else
            {
                m_Owner.SelectedArea = new Rectangle(left, top, Math.Max(1, right - left + 1), bottom - top + 1);
            }
            if (ensureVisible)
            {
                m_Owner.EnsureColumnVisible(new Point(-1, top));
            }
        }
    }
}
