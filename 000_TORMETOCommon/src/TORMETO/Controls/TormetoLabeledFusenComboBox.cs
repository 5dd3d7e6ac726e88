/*
 * Shows a button that opens a checkable drop-down menu of colored fusen entries, plus the optional
 * "unspecified" and "no fusen" entries. The check state is kept in m_Items and two flags, not in
 * the menu. A click on a menu entry goes through Toggle, which applies the exclusivity rule,
 * copies the state back to the menu via RefreshChecks, rebuilds the button text and raises
 * SelectionChangeCommited. UpdateItemsLayout builds the menu, and callers run it after changing
 * Items; OpenDropDown only builds it by itself when the menu is empty. Menu items carry their list
 * position in Tag, with -2 and -3 reserved for the two special entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 見出し付きのフセン区分の選択。入力部を押すと、フセンの一覧（色付き）と「指定なし」「フセンなし」を
    /// チェックで選べるドロップダウンが開きます。「指定なし」をチェックすると他のチェックは外れ、
    /// 他をチェックすると「指定なし」は外れます。チェックを変えるたびに SelectionChangeCommited が発生します。
    /// </summary>
    public class TormetoLabeledFusenComboBox : TormetoLabeledControlBase
    {
        private const string NoSpecifiedText = "指定なし";
        private const string NoFusenText = "フセンなし";

        /// <summary>
        /// This is the visible input part. Its text lists the checked entries.
        /// </summary>
        private readonly Button m_Box = new Button();
        /// <summary>
        /// It is not added to Controls, so Dispose releases it explicitly.
        /// </summary>
        private readonly ContextMenuStrip m_DropDown = new ContextMenuStrip();
        private readonly List<FusenComboBoxItem> m_Items = new List<FusenComboBoxItem>();
        private bool m_NoFusenEnabled;
        private bool m_NoSpecifiedEnabled;
        private bool m_NoFusenItemChecked;
        private bool m_NoSpecifiedItemChecked;

        public TormetoLabeledFusenComboBox()
        {
            m_Box.TextAlign = ContentAlignment.MiddleLeft;
            m_Box.FlatStyle = FlatStyle.System;
            m_Box.Height = 20;
            m_Box.UseVisualStyleBackColor = true;
            m_Box.Click += (s, e) => this.OpenDropDown();
            m_Box.KeyDown += (s, e) =>
            {
                // && binds tighter than ||, so the menu opens on Alt+Down, or on F4 alone.
                if (e.KeyCode == Keys.Down && e.Alt || e.KeyCode == Keys.F4)
                {
                    this.OpenDropDown();
                    e.Handled = true;
                }
            };
            m_DropDown.ShowCheckMargin = true;
            m_DropDown.ShowImageMargin = false;
            // Only closes caused by an item click are cancelled. This keeps the menu open for
            // several checks in a row, while clicking outside still closes it.
            m_DropDown.Closing += (s, e) =>
            {
                // 項目のクリックでは閉じない（続けてチェックできる）
                if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
                {
                    e.Cancel = true;
                }
            };
            this.Controls.Add(m_Box);
            // Set in code so the runtime value matches the DefaultValue(8) on the property.
            this.MaxDropDownItems = 8;
            // Gives the button its initial text from the current checks, which is empty on a new
            // instance.
            this.UpdateText();
        }

        protected override Control InputControl
        {
            get { return m_Box; }
        }

        /// <summary>フセンの項目（変えたら UpdateItemsLayout を呼びます）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<FusenComboBoxItem> Items
        {
            get { return m_Items; }
        }

        /// <summary>チェックしているフセンの項目</summary>
        [Browsable(false)]
        public List<FusenComboBoxItem> CheckedItems
        {
            // Builds a new list on each call, so adding to or removing from the result does not
            // change Items.
            get { return m_Items.FindAll(item => item.Checked); }
        }

        /// <summary>「フセンなし」を選べるか</summary>
        [DefaultValue(false)]
        public bool NoFusenEnabled
        {
            get { return m_NoFusenEnabled; }
            // These setters only store the flag and refresh the button text. The menu entries
            // change only when UpdateItemsLayout rebuilds them.
            set { m_NoFusenEnabled = value; this.UpdateText(); }
        }

        /// <summary>「指定なし」を選べるか</summary>
        [DefaultValue(false)]
        public bool NoSpecifiedEnabled
        {
            get { return m_NoSpecifiedEnabled; }
            set { m_NoSpecifiedEnabled = value; this.UpdateText(); }
        }

        /// <summary>「フセンなし」をチェックしているか</summary>
        [DefaultValue(false)]
        public bool NoFusenItemChecked
        {
            get { return m_NoFusenItemChecked; }
            set { m_NoFusenItemChecked = value; this.UpdateText(); }
        }

        /// <summary>「指定なし」をチェックしているか</summary>
        [DefaultValue(false)]
        public bool NoSpecifiedItemChecked
        {
            get { return m_NoSpecifiedItemChecked; }
            set { m_NoSpecifiedItemChecked = value; this.UpdateText(); }
        }

        /// <summary>最後にチェックを変えた項目の番号（なければ -1）</summary>
        [DefaultValue(-1)]
        public int SelectedIndex { get; set; } = -1;

        /// <summary>ドロップダウンの幅</summary>
        public int DropDownWidth { get; set; }

        /// <summary>ドロップダウンに一度に表示する項目数</summary>
        [DefaultValue(8)]
        public int MaxDropDownItems { get; set; }

        public new ImeMode ImeMode
        {
            get { return m_Box.ImeMode; }
            set { m_Box.ImeMode = value; }
        }

        /// <summary>チェックを変えたとき</summary>
        public event EventHandler<EventArgs> SelectionChangeCommited;

        /// <summary>項目を変えた後、ドロップダウンと表示を作り直します。</summary>
        public void UpdateItemsLayout()
        {
            // Rebuilds from scratch: special entries first, then a separator only when a special
            // entry and at least one fusen item both exist, then one entry per item tagged with
            // its list index. Example: both specials enabled and three items give unspecified,
            // no-fusen, separator, then items tagged 0, 1 and 2.
            m_DropDown.Items.Clear();
            if (m_NoSpecifiedEnabled)
            {
                m_DropDown.Items.Add(this.CreateMenuItem(NoSpecifiedText, Color.Empty, m_NoSpecifiedItemChecked, -2));
            }
            if (m_NoFusenEnabled)
            {
                m_DropDown.Items.Add(this.CreateMenuItem(NoFusenText, Color.Empty, m_NoFusenItemChecked, -3));
            }
            if (m_DropDown.Items.Count > 0 && m_Items.Count > 0)
            {
                m_DropDown.Items.Add(new ToolStripSeparator());
            }
            for (int i = 0; i < m_Items.Count; i++)
            {
                m_DropDown.Items.Add(this.CreateMenuItem(m_Items[i].Name, m_Items[i].Color, m_Items[i].Checked, i));
            }
            this.UpdateText();
        }

        private ToolStripMenuItem CreateMenuItem(string text, Color color, bool isChecked, int index)
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem(text) { Checked = isChecked, Tag = index };
            // A non-empty color gets a 12x12 swatch. Entries made with Color.Empty, as the two
            // special ones are, show text only.
            if (!color.IsEmpty)
            {
                Bitmap swatch = new Bitmap(12, 12);
                using (Graphics g = Graphics.FromImage(swatch))
                using (SolidBrush brush = new SolidBrush(color))
                {
                    g.FillRectangle(brush, 0, 0, 12, 12);
                    // The border is drawn 11 wide because DrawRectangle includes its end pixel; 12
                    // from 0 would fall one pixel outside the bitmap.
                    g.DrawRectangle(Pens.Gray, 0, 0, 11, 11);
                }
                menuItem.Image = swatch;
                // The image margin turns on once any colored entry is added and stays on for later
                // rebuilds.
                m_DropDown.ShowImageMargin = true;
            }
            // The tag is read when the item is clicked, and routes the click to the matching state
            // in Toggle.
            menuItem.Click += (s, e) => this.Toggle((int)menuItem.Tag);
            return menuItem;
        }

        /// <summary>
        /// Keeps the rule that "unspecified" excludes everything else. Checking it clears no-fusen
        /// and every item, while unchecking it clears nothing. Toggling no-fusen or any item, in
        /// either direction, clears "unspecified".
        /// </summary>
        private void Toggle(int index)
        {
            if (index == -2)
            {
                m_NoSpecifiedItemChecked = !m_NoSpecifiedItemChecked;
                if (m_NoSpecifiedItemChecked)
                {
                    m_NoFusenItemChecked = false;
                    m_Items.ForEach(item => item.Checked = false);
                }
            }
            else
            {
                if (index == -3)
                {
                    m_NoFusenItemChecked = !m_NoFusenItemChecked;
                }
                else
                {
                    m_Items[index].Checked = !m_Items[index].Checked;
                }
                m_NoSpecifiedItemChecked = false;
            }
            // SelectedIndex becomes the item index, or -2 or -3 when a special entry was clicked.
            this.SelectedIndex = index;
            this.RefreshChecks();
            this.UpdateText();
            // Raised after the state, menu checks and text are all updated, so handlers read
            // consistent values from CheckedItems and the two flags.
            this.SelectionChangeCommited?.Invoke(this, EventArgs.Empty);
        }

        private void RefreshChecks()
        {
            foreach (ToolStripItem toolItem in m_DropDown.Items)
            {
                // Separators are not menu items and carry no tag, so they are skipped.
                ToolStripMenuItem menuItem = toolItem as ToolStripMenuItem;
                if (menuItem == null)
                {
                    continue;
                }
                int index = (int)menuItem.Tag;
                // Menu checks are always overwritten from the stored state, never read back into
                // it.
                menuItem.Checked = index == -2 ? m_NoSpecifiedItemChecked : index == -3 ? m_NoFusenItemChecked : m_Items[index].Checked;
            }
        }

        private void UpdateText()
        {
            // The order is unspecified, then no-fusen, then checked items in list order, joined
            // with ", ". Example: no-fusen plus items named A and B show "フセンなし, A, B", and
            // nothing checked leaves the button blank.
            var names = new List<string>();
            if (m_NoSpecifiedItemChecked)
            {
                names.Add(NoSpecifiedText);
            }
            if (m_NoFusenItemChecked)
            {
                names.Add(NoFusenText);
            }
            m_Items.ForEach(item => { if (item.Checked) names.Add(item.Name); });
            m_Box.Text = string.Join(", ", names.ToArray());
        }

        private void OpenDropDown()
        {
            if (m_DropDown.Items.Count == 0)
            {
                this.UpdateItemsLayout();
            }
            // The height cap allows MaxDropDownItems plus three rows at the button's height, plus
            // 8 pixels. With 8 items and a 20-pixel button, (8+3)*20+8 = 228. A width of 0 leaves
            // the width uncapped.
            m_DropDown.MaximumSize = new Size(0, (this.MaxDropDownItems + 3) * m_Box.Height + 8);
            // A DropDownWidth of 0 or less sets no minimum width.
            if (this.DropDownWidth > 0)
            {
                m_DropDown.MinimumSize = new Size(this.DropDownWidth, 0);
            }
            // Opens directly below the button, aligned with its left edge.
            m_DropDown.Show(m_Box, new Point(0, m_Box.Height));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The drop-down is not a child control, so base disposal would not reach it.
                m_DropDown.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
