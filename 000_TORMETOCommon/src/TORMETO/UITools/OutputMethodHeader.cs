/*
 * A user control that shows the visible output methods as radio buttons and, beside them, an
 * option combo box, a file path box with a browse button and an electronic-document check box for
 * the selected method. Values flow both ways: UI events write into the selected OutputMethod, and
 * method changes come back through OutputMethodCollection into OnMethodChanged, which either
 * refreshes text or rebuilds the buttons. The m_Updating flag is set while the control writes into
 * its own child controls so that their change events don't push values back into the methods. All
 * selection goes through Select, which raises OutputMethodChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.UITools
{
    /// <summary>
    /// 出力先の選択。見える出力方法をラジオボタンで選ばせ、選んだ方法のオプションとファイルのパスを入力させる。
    /// </summary>
    public class OutputMethodHeader : UserControl
    {
        private readonly GroupBox m_Group = new GroupBox();
        private readonly FlowLayoutPanel m_Radios = new FlowLayoutPanel();
        private readonly Label m_OptionLabel = new Label();
        private readonly ComboBox m_OptionCombo = new ComboBox();
        private readonly Label m_PathLabel = new Label();
        private readonly TextBox m_PathTextBox = new TextBox();
        private readonly Button m_BrowseButton = new Button();
        private readonly CheckBox m_EDocCheckBox = new CheckBox();
        /// <summary>
        /// Maps each visible method to its radio button; hidden methods have no entry, and
        /// OnMethodChanged uses that to notice a visibility change.
        /// </summary>
        private readonly Dictionary<OutputMethod, RadioButton> m_RadioOf = new Dictionary<OutputMethod, RadioButton>();
        /// <summary>
        /// null while no method is selected, for example when no method is visible.
        /// </summary>
        private OutputMethod m_Selected;
        /// <summary>
        /// True while code is pushing values into child controls; every handler checks it before
        /// writing anything back.
        /// </summary>
        private bool m_Updating;

        public OutputMethodHeader()
        {
            // Created first because the collection needs this header as its owner and calls back
            // into it on every insert.
            OutputMethods = new OutputMethodCollection(this);
            m_Group.Text = "出力先";
            m_Group.Dock = DockStyle.Fill;
            m_Radios.FlowDirection = FlowDirection.TopDown;
            m_Radios.WrapContents = true;
            // Temporary bounds; OnLayout recomputes them from the group's size.
            m_Radios.SetBounds(8, 18, 150, 60);
            m_OptionCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            m_OptionLabel.AutoSize = false;
            m_PathLabel.Text = "ファイル名";
            m_PathLabel.AutoSize = false;
            m_BrowseButton.Text = "参照...";
            m_BrowseButton.UseVisualStyleBackColor = true;
            m_EDocCheckBox.Text = "電子文書として保存する";
            m_EDocCheckBox.AutoSize = true;
            m_EDocCheckBox.Visible = false;
            m_OptionCombo.SelectedIndexChanged += (s, e) =>
            {
                if (!m_Updating && m_Selected != null)
                {
                    // The flag is up while the index is written, so the method's Changed event, on
                    // reaching OnMethodChanged, returns early instead of refilling the combo box
                    // in the middle of a selection.
                    m_Updating = true;
                    m_Selected.OptionSelectedIndex = m_OptionCombo.SelectedIndex;
                    m_Updating = false;
                    OptionSelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                }
            };
            // Typing writes FilePath directly; FilePath raises no Changed, so nothing loops back
            // into this box.
            m_PathTextBox.TextChanged += (s, e) => { if (!m_Updating && m_Selected != null) m_Selected.FilePath = m_PathTextBox.Text; };
            m_EDocCheckBox.CheckedChanged += (s, e) => { if (!m_Updating && m_Selected != null) m_Selected.EDocIntegrationChecked = m_EDocCheckBox.Checked; };
            m_BrowseButton.Click += (s, e) => BrowseFile();
            m_Group.Controls.AddRange(new Control[] { m_Radios, m_OptionLabel, m_OptionCombo, m_PathLabel, m_PathTextBox, m_BrowseButton, m_EDocCheckBox });
            Controls.Add(m_Group);
            Size = new Size(437, 88);
        }

        /// <summary>出力方法の一覧</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public OutputMethodCollection OutputMethods { get; private set; }

        /// <summary>選んだ出力方法</summary>
        [Browsable(false)]
        public OutputMethod SelectedOutputMethod
        {
            get { return m_Selected; }
            set { Select(value); }
        }

        /// <summary>選んだ出力方法の種類</summary>
        [Browsable(false)]
        public OutputMethodType SelectedOutputMethodType
        {
            // With nothing selected this reads as Screen, so the property alone can't tell "no
            // selection" from a selected Screen method.
            get { return m_Selected == null ? OutputMethodType.Screen : m_Selected.Type; }
            // A type with no method passes null, which clears the selection if one was set.
            set { Select(OutputMethods[value]); }
        }

        /// <summary>電子文書の連携を表示する</summary>
        [DefaultValue(false)]
        public bool EDocIntegrationVisible { get; set; }

        /// <summary>電子文書の連携を選べる</summary>
        [DefaultValue(true)]
        public bool EDocIntegrationEnabled
        {
            get { return m_EDocCheckBox.Enabled; }
            set { m_EDocCheckBox.Enabled = value; }
        }

        /// <summary>出力方法が変わった</summary>
        public event EventHandler OutputMethodChanged;

        /// <summary>オプションが変わった</summary>
        public event EventHandler OptionSelectedIndexChanged;

        /// <summary>種類の出力方法（なければ null）</summary>
        public OutputMethod GetOutputMethod(OutputMethodType type)
        {
            return OutputMethods[type];
        }

        /// <summary>出力方法の一覧・表示を反映する</summary>
        public void UpdateOutputMethods()
        {
            // Rebuilds every radio button: old buttons are removed and disposed, then one is made
            // for each visible method in collection order.
            m_Radios.SuspendLayout();
            foreach (RadioButton radio in m_RadioOf.Values)
            {
                m_Radios.Controls.Remove(radio);
                radio.Dispose();
            }
            m_RadioOf.Clear();
            foreach (OutputMethod method in OutputMethods)
            {
                if (!method.Visible)
                {
                    continue;
                }
                OutputMethod target = method;
                // Checked is set in the initializer, before the handler is attached, so building
                // the buttons doesn't call Select.
                RadioButton radio = new RadioButton { Text = method.Text, AutoSize = true, Checked = method == m_Selected };
                // Both the button being checked and the one being unchecked fire this event; only
                // the checked one selects. target holds the method that belongs to this button.
                radio.CheckedChanged += (s, e) => { if (((RadioButton)s).Checked && !m_Updating) Select(target); };
                m_RadioOf[method] = radio;
                m_Radios.Controls.Add(radio);
            }
            m_Radios.ResumeLayout();
            // Falls back to the first visible method when nothing is selected, when the selection
            // was hidden or when it was removed from the collection.
            if (m_Selected == null || !m_Selected.Visible || !OutputMethods.Contains(m_Selected))
            {
                OutputMethod first = null;
                foreach (OutputMethod method in OutputMethods)
                {
                    if (method.Visible) { first = method; break; }
                }
                m_Selected = null;
                Select(first);
            }
            else
            {
                // The selection is still valid, so only the controls on the right are refreshed.
                ShowSelected();
            }
        }

        internal void OnMethodChanged(OutputMethod method)
        {
            // Changes caused by this control's own writes are ignored.
            if (m_Updating)
            {
                return;
            }
            RadioButton radio;
            // TryGetValue is true exactly when the method has a button, so a mismatch with Visible
            // means it was just shown or hidden and needs a full rebuild; a method with a button
            // that is set to Visible = false gives true != false.
            if (m_RadioOf.TryGetValue(method, out radio) != method.Visible)
            {
                UpdateOutputMethods();
                return;
            }
            // radio is null for a hidden method, whose new text has nowhere to appear.
            if (radio != null)
            {
                radio.Text = method.Text;
            }
            // A change to the selected method, such as its options, is redrawn on the right.
            if (method == m_Selected)
            {
                ShowSelected();
            }
        }

        private void Select(OutputMethod method)
        {
            // Selecting the method that is already selected does nothing and raises no event.
            if (method == m_Selected)
            {
                return;
            }
            m_Selected = method;
            // The flag is up while buttons are checked so that their CheckedChanged handlers don't
            // call Select again.
            m_Updating = true;
            foreach (KeyValuePair<OutputMethod, RadioButton> pair in m_RadioOf)
            {
                // Visits every button, so a method without a button, null or hidden, leaves all of
                // them unchecked.
                pair.Value.Checked = pair.Key == method;
            }
            m_Updating = false;
            ShowSelected();
            // Raised after the controls show the new method, so handlers can read them.
            OutputMethodChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ShowSelected()
        {
            // The flag stays up until every control is filled, so filling the combo box, path box
            // and check box writes nothing back into the method.
            m_Updating = true;
            OutputMethod method = m_Selected;
            bool hasOption = method != null && method.OptionItems.Length > 0;
            m_OptionLabel.Visible = hasOption;
            m_OptionCombo.Visible = hasOption;
            if (hasOption)
            {
                m_OptionLabel.Text = method.OptionText ?? string.Empty;
                m_OptionCombo.Items.Clear();
                m_OptionCombo.Items.AddRange(method.OptionItems);
                // Clamps the stored index into the item range for display only: with 3 items, 5
                // shows item 2 and -1 shows item 0, while the method keeps its own value.
                m_OptionCombo.SelectedIndex = Math.Max(0, Math.Min(method.OptionSelectedIndex, method.OptionItems.Length - 1));
            }
            bool isFile = method != null && method.IsFile;
            m_PathLabel.Visible = isFile;
            m_PathTextBox.Visible = isFile;
            m_BrowseButton.Visible = isFile;
            // Non-file methods clear the box; because m_Updating is on, their FilePath stays as it
            // was.
            m_PathTextBox.Text = isFile ? method.FilePath ?? string.Empty : string.Empty;
            // The check box appears only for PdfFile, and only when EDocIntegrationVisible is on
            // at the time this runs.
            m_EDocCheckBox.Visible = EDocIntegrationVisible && method != null && method.Type == OutputMethodType.PdfFile;
            m_EDocCheckBox.Checked = method != null && method.EDocIntegrationChecked;
            m_Updating = false;
            // Lays out again so that OnLayout repositions the controls whose visibility just
            // changed.
            PerformLayout();
        }

        private void BrowseFile()
        {
            if (m_Selected == null)
            {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                string ext = m_Selected.DefaultExtension;
                // DefaultExt takes the extension without its dot.
                dialog.DefaultExt = ext.TrimStart('.');
                // Non-file methods get only the all-files filter; otherwise the first entry is
                // built from Text and the extension, such as "Text (*.pdf)|*.pdf" for .pdf.
                dialog.Filter = ext.Length == 0 ? "すべてのファイル (*.*)|*.*" : string.Format("{0} (*{1})|*{1}|すべてのファイル (*.*)|*.*", m_Selected.Text, ext);
                // Starts the dialog from the typed path: its folder, but only if that folder
                // exists, and its file name.
                string path = m_PathTextBox.Text.Trim();
                if (path.Length > 0)
                {
                    string directory = Path.GetDirectoryName(path);
                    if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory)) dialog.InitialDirectory = directory;
                    dialog.FileName = Path.GetFileName(path);
                }
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    // Writing the box fires TextChanged, which stores the chosen path in the
                    // selected method's FilePath.
                    m_PathTextBox.Text = dialog.FileName;
                }
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int height = m_PathTextBox.PreferredHeight;
            // The right-hand controls start at half the group's client width but never left of 170
            // pixels, and the radios get the strip before that; a client width of 437 gives left =
            // max(170, 218) = 218 and width = max(60, 437 - 218 - 8) = 211.
            int left = Math.Max(170, m_Group.ClientSize.Width / 2);
            int width = Math.Max(60, m_Group.ClientSize.Width - left - 8);
            m_Radios.SetBounds(8, 18, left - 12, Math.Max(20, m_Group.ClientSize.Height - 22));
            int y = 18;
            if (m_OptionCombo.Visible)
            {
                m_OptionLabel.Location = new Point(left, y + 3);
                // Each label is sized to its measured text plus 6 pixels, and the field beside it
                // takes the remaining width.
                int labelWidth = TextRenderer.MeasureText(m_OptionLabel.Text, Font).Width + 6;
                m_OptionLabel.Size = new Size(labelWidth, height);
                m_OptionLabel.BringToFront();
                m_OptionCombo.SetBounds(left + labelWidth, y, Math.Max(60, width - labelWidth), height);
                // Each row that is shown pushes the next one down by one text box height plus 4;
                // hidden rows take no space.
                y += height + 4;
            }
            if (m_PathTextBox.Visible)
            {
                m_PathLabel.Location = new Point(left, y + 3);
                int labelWidth = TextRenderer.MeasureText(m_PathLabel.Text, Font).Width + 6;
                m_PathLabel.Size = new Size(labelWidth, height);
                int buttonWidth = 60;
                m_PathTextBox.SetBounds(left + labelWidth, y, Math.Max(40, width - labelWidth - buttonWidth - 4), height);
                m_BrowseButton.SetBounds(m_PathTextBox.Right + 4, y - 1, buttonWidth, height + 2);
                y += height + 4;
            }
            // The check box sits below whichever rows are shown.
            m_EDocCheckBox.Location = new Point(left, y);
        }

        /// <summary>
        /// Passes focus on to the selected method's radio button when it has one.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            RadioButton radio;
            if (m_Selected != null && m_RadioOf.TryGetValue(m_Selected, out radio))
            {
                radio.Focus();
            }
        }
    }
}
