/*
 * Pass-through properties that forward designer settings to the inner CheckedListBox.
 */
using System.Windows.Forms;

namespace TORMETO.Pelrinix.UIParts.ListBox
{
    public partial class PelrinixCheckedListBox
    {
        /// <summary>項目をクリックしただけでチェックを変えるなら true</summary>
        public bool CheckOnClick
        {
            get { return this.m_ListBox.CheckOnClick; }
            // The constructor turns this on, so a single click toggles a check.
            set { this.m_ListBox.CheckOnClick = value; }
        }

        /// <summary>項目の描き方</summary>
        public DrawMode DrawMode
        {
            get { return this.m_ListBox.DrawMode; }
            set { this.m_ListBox.DrawMode = value; }
        }

        /// <summary>項目の表示に書式を使うなら true</summary>
        public bool FormattingEnabled
        {
            get { return this.m_ListBox.FormattingEnabled; }
            set { this.m_ListBox.FormattingEnabled = value; }
        }

        /// <summary>横のスクロールバーを出すなら true</summary>
        public bool HorizontalScrollbar
        {
            get { return this.m_ListBox.HorizontalScrollbar; }
            set { this.m_ListBox.HorizontalScrollbar = value; }
        }

        /// <summary>高さを項目の高さの整数倍にするなら true</summary>
        public bool IntegralHeight
        {
            get { return this.m_ListBox.IntegralHeight; }
            // The constructor turns this off, so the list can take any height.
            set { this.m_ListBox.IntegralHeight = value; }
        }
    }
}
