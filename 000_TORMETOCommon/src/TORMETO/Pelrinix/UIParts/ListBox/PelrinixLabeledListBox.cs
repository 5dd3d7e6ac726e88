/*
 * A heading label docked at the top over a plain ListBox that fills the rest. Text holds the
 * heading, not the selection. The list's items, selected index, colors and border are forwarded,
 * and its SelectedIndexChanged is raised again with this control as the sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.UIParts.ListBox
{
    /// <summary>
    /// 見出し付きのリストボックス（帳票のタイトルや出力条件の選択）です。
    /// </summary>
    public partial class PelrinixLabeledListBox : UserControl
    {
        /// <summary>
        /// The fixed 20-pixel heading height is what ListBoxHeight adds to the requested height.
        /// </summary>
        private readonly System.Windows.Forms.Label m_Label = new System.Windows.Forms.Label() { Dock = DockStyle.Top, Height = 20 };
        private readonly System.Windows.Forms.ListBox m_ListBox = new System.Windows.Forms.ListBox() { Dock = DockStyle.Fill, IntegralHeight = false };

        /// <summary>コンストラクタ</summary>
        public PelrinixLabeledListBox()
        {
            // The event is raised again with this control as the sender and the list's own event
            // args.
            this.m_ListBox.SelectedIndexChanged += (sender, e) => this.SelectedIndexChanged?.Invoke(this, e);
            this.Controls.Add(this.m_ListBox);
            // The label is added last, so it docks first and takes the top; the list fills what
            // remains.
            this.Controls.Add(this.m_Label);
        }

        /// <summary>選んだ項目が変わったら発生します。</summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>見出し</summary>
        public override string Text
        {
            // The heading is stored in the inner label, so this control's own Text value is not
            // used.
            get { return this.m_Label.Text; }
            set { this.m_Label.Text = value; }
        }

        /// <summary>項目</summary>
        public System.Windows.Forms.ListBox.ObjectCollection ListBoxItems
        {
            get { return this.m_ListBox.Items; }
        }

        /// <summary>選んでいる項目の位置</summary>
        public int SelectedIndex
        {
            get { return this.m_ListBox.SelectedIndex; }
            set { this.m_ListBox.SelectedIndex = value; }
        }

        /// <summary>見出しの最大桁数</summary>
        public int MaxTextLength { get; set; }

        /// <summary>リストボックスの高さ</summary>
        public int ListBoxHeight
        {
            get { return this.m_ListBox.Height; }
            // This sets the whole control's height, and the list gets it by filling. Example: 100
            // sets Height to 120, and after layout the getter reads back the list's real height.
            set { this.Height = this.m_Label.Height + value; }
        }

        /// <summary>表示する項目の数</summary>
        public int DisplayHeightItemCount { get; set; }

        /// <summary>リストボックスの文字の色</summary>
        public Color ListBoxForeColor
        {
            get { return this.m_ListBox.ForeColor; }
            set { this.m_ListBox.ForeColor = value; }
        }

        /// <summary>リストボックスの枠</summary>
        public BorderStyle ListBoxBorderStyle
        {
            get { return this.m_ListBox.BorderStyle; }
            set { this.m_ListBox.BorderStyle = value; }
        }

        /// <summary>見出しの文字の位置</summary>
        public ContentAlignment LabelTextAlign
        {
            get { return this.m_Label.TextAlign; }
            set { this.m_Label.TextAlign = value; }
        }

        /// <summary>見出しの枠</summary>
        public BorderStyle LabelBorderStyle
        {
            get { return this.m_Label.BorderStyle; }
            set { this.m_Label.BorderStyle = value; }
        }
    }
}
