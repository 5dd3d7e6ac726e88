/*
 * Offers a labeled range picker made of two drop-down lists joined by a tilde, for report
 * conditions. The lists sit in a flow panel that the labeled base uses as its input control, and
 * the range-style properties map onto the base's label and group box and onto the two lists.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.UIParts.ComboBox
{
    /// <summary>
    /// 見出し付きの範囲（開始 ～ 終了）を一覧から選ぶ欄です。見出しは RangeGroupBoxText です。
    /// </summary>
    public class PelrinixRangeComboBox : TormetoLabeledControlBase
    {
        /// <summary>
        /// WrapContents false keeps start, tilde and end on one row whatever the width.
        /// </summary>
        private readonly FlowLayoutPanel m_Panel = new FlowLayoutPanel() { WrapContents = false, AutoSize = true, Margin = Padding.Empty };
        /// <summary>
        /// DropDownList allows only listed items, so the Text properties select by exact list text
        /// instead of setting free text.
        /// </summary>
        private readonly System.Windows.Forms.ComboBox m_From = new System.Windows.Forms.ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
        private readonly System.Windows.Forms.ComboBox m_To = new System.Windows.Forms.ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };

        /// <summary>コンストラクタ</summary>
        public PelrinixRangeComboBox()
        {
            this.m_Panel.Controls.Add(this.m_From);
            this.m_Panel.Controls.Add(new System.Windows.Forms.Label() { Text = "～", AutoSize = true, Anchor = AnchorStyles.Left });
            this.m_Panel.Controls.Add(this.m_To);
            // The panel starts at the list height before any layout runs.
            this.m_Panel.Height = this.m_From.Height;
            this.Controls.Add(this.m_Panel);
        }

        /// <summary>入力欄</summary>
        protected override Control InputControl
        {
            get { return this.m_Panel; }
        }

        /// <summary>見出し</summary>
        public string RangeGroupBoxText
        {
            get { return this.LabelText; }
            set { this.LabelText = value; }
        }

        /// <summary>枠で囲むなら true</summary>
        [DefaultValue(false)]
        public bool RangeGroupBoxVisible
        {
            get { return this.GroupBoxVisible; }
            set { this.GroupBoxVisible = value; }
        }

        /// <summary>開始の一覧</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.ComboBox.ObjectCollection ComboboxItemsFrom
        {
            // Hidden from the designer and its serialization, so items are filled in code at run
            // time.
            get { return this.m_From.Items; }
        }

        /// <summary>終了の一覧</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.ComboBox.ObjectCollection ComboboxItemsTo
        {
            get { return this.m_To.Items; }
        }

        /// <summary>開始で選んでいる項目</summary>
        public object SelectedItemFrom
        {
            get { return this.m_From.SelectedItem; }
            set { this.m_From.SelectedItem = value; }
        }

        /// <summary>終了で選んでいる項目</summary>
        public object SelectedItemTo
        {
            get { return this.m_To.SelectedItem; }
            set { this.m_To.SelectedItem = value; }
        }

        /// <summary>開始で選んでいる項目の文字（一覧の文字で選びます）</summary>
        public string TextFrom
        {
            get { return this.m_From.Text; }
            // FindStringExact gives -1 when no item matches or the list is empty, which clears the
            // selection rather than keeping the old one.
            set { this.m_From.SelectedIndex = this.m_From.FindStringExact(value); }
        }

        /// <summary>終了で選んでいる項目の文字（一覧の文字で選びます）</summary>
        public string TextTo
        {
            get { return this.m_To.Text; }
            // Same exact-text lookup as TextFrom, applied to the end list.
            set { this.m_To.SelectedIndex = this.m_To.FindStringExact(value); }
        }

        /// <summary>入力できる文字数（一覧から選ぶので 0 は制限なし）</summary>
        [DefaultValue(0)]
        public int MaxLength
        {
            get { return this.m_From.MaxLength; }
            // The getter reads the start list only; the setter keeps both lists in step.
            set { this.m_From.MaxLength = value; this.m_To.MaxLength = value; }
        }
    }
}
