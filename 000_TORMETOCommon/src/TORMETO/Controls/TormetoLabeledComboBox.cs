/*
 * A labelled drop-down that wraps a TormetoComboBox inside the labelled-control base. Most
 * properties pass straight through to the inner combo box. Its events are re-raised with this
 * control as the sender, so handlers see the wrapper rather than the inner box. The inner box is
 * returned as InputControl, which the base class uses for layout, focus and mnemonics; its own
 * AutoTextSize is off because the base layout sets its width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 見出し付きのコンボボックス（一覧から選ぶ）
    /// </summary>
    [DefaultEvent("SelectedIndexChanged")]
    public class TormetoLabeledComboBox : TormetoLabeledControlBase
    {
        private readonly TormetoComboBox m_ComboBox = new TormetoComboBox();

        public TormetoLabeledComboBox()
        {
            m_ComboBox.AutoTextSize = false;
            // Defaults to a list-only drop-down; the SelectedText setter below depends on this
            // style.
            m_ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            m_ComboBox.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            m_ComboBox.SelectedValueChanged += (s, e) => SelectedValueChanged?.Invoke(this, e);
            // Both events fire for each commit, in this order.
            m_ComboBox.SelectionChangeCommitted += (s, e) => { SelectionChangeCommitted?.Invoke(this, e); SelectionChangeCommitted2?.Invoke(this, e); };
            // Inner text and key events go through this control's own On methods, so its
            // TextChanged and KeyDown handlers run.
            m_ComboBox.TextChanged += (s, e) => OnTextChanged(e);
            m_ComboBox.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(m_ComboBox);
        }

        /// <summary>コンボボックス</summary>
        [Browsable(false)]
        public TormetoComboBox ComboBox
        {
            get { return m_ComboBox; }
        }

        protected override Control InputControl
        {
            get { return m_ComboBox; }
        }

        /// <summary>
        /// Content serialization lets the designer save the items into the inner box's collection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ComboBox.ObjectCollection Items
        {
            get { return m_ComboBox.Items; }
        }

        public object DataSource
        {
            get { return m_ComboBox.DataSource; }
            set { m_ComboBox.DataSource = value; }
        }

        public string DisplayMember
        {
            get { return m_ComboBox.DisplayMember; }
            set { m_ComboBox.DisplayMember = value; }
        }

        public string ValueMember
        {
            get { return m_ComboBox.ValueMember; }
            set { m_ComboBox.ValueMember = value; }
        }

        [DefaultValue(-1)]
        public int SelectedIndex
        {
            get { return m_ComboBox.SelectedIndex; }
            set { m_ComboBox.SelectedIndex = value; }
        }

        public object SelectedItem
        {
            get { return m_ComboBox.SelectedItem; }
            set { m_ComboBox.SelectedItem = value; }
        }

        public object SelectedValue
        {
            get { return m_ComboBox.SelectedValue; }
            // null is passed on only when a DataSource is bound; otherwise it is ignored and the
            // selection stays as it is.
            set { if (value != null || m_ComboBox.DataSource != null) m_ComboBox.SelectedValue = value; }
        }

        public string SelectedText
        {
            get { return m_ComboBox.SelectedText; }
            // Ignored for the list-only style, which has no editable text.
            set { if (m_ComboBox.DropDownStyle != ComboBoxStyle.DropDownList) m_ComboBox.SelectedText = value; }
        }

        [Browsable(true)]
        public override string Text
        {
            get { return m_ComboBox.Text; }
            set { m_ComboBox.Text = value; }
        }

        public int DropDownWidth
        {
            get { return m_ComboBox.DropDownWidth; }
            set { m_ComboBox.DropDownWidth = value; }
        }

        [DefaultValue(8)]
        public int MaxDropDownItems
        {
            get { return m_ComboBox.MaxDropDownItems; }
            set { m_ComboBox.MaxDropDownItems = value; }
        }

        [DefaultValue(0)]
        public int MaxLength
        {
            get { return m_ComboBox.MaxLength; }
            set { m_ComboBox.MaxLength = value; }
        }

        public ContentAlignment TextAlign
        {
            // Applies to the heading label, not to the combo box.
            get { return Label.TextAlign; }
            set { Label.TextAlign = value; }
        }

        public ComboBoxStyle DropDownStyle
        {
            get { return m_ComboBox.DropDownStyle; }
            set { m_ComboBox.DropDownStyle = value; }
        }

        /// <summary>
        /// Hides the control's own ImeMode so the setting reaches the inner box.
        /// </summary>
        public new ImeMode ImeMode
        {
            get { return m_ComboBox.ImeMode; }
            set { m_ComboBox.ImeMode = value; }
        }

        [DefaultValue(true)]
        public bool IntegralHeight
        {
            get { return m_ComboBox.IntegralHeight; }
            set { m_ComboBox.IntegralHeight = value; }
        }

        /// <summary>ドロップダウンの幅を一番長い項目に合わせる</summary>
        public void AdjustDropDownWidth()
        {
            m_ComboBox.AdjustDropDownWidth();
        }

        public event EventHandler SelectedIndexChanged;

        public event EventHandler SelectedValueChanged;

        public event EventHandler SelectionChangeCommitted;

        /// <summary>利用者が選択を変えた</summary>
        public event EventHandler SelectionChangeCommitted2;

        /// <summary>
        /// Entering the wrapper moves focus on to the combo box.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            m_ComboBox.Focus();
        }
    }
}
