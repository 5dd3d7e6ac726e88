/*
 * Shows the chosen classification keys of up to four levels as one read-only line, and lets the
 * user choose them again in a dialog built each time the button is pressed. Callers fill each
 * level's choices through the AddItem methods, which also store the system info used for display
 * names, and set choices through the SelectID properties; both paths end in UpdateText, so the
 * line always reflects m_Selected. ShowSelectDialog builds one combo per shown level and, on OK,
 * copies the picks back and raises the change events. OnLayout and SetBoundsCore work as a pair so
 * that layout never shrinks the control's height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.UIParts.Label
{
    /// <summary>
    /// 帳票の分類項目（「得意先毎 商品別」のような集計のキー）を選ぶ欄です。選んだ分類を表示し、
    /// ボタンで開く画面で KomokuItem 段の分類を選び直します（OK で DialogResultOK が起きます）。
    /// </summary>
    public class PelrinixBunruiItems : TormetoLabeledControlBase
    {
        /// <summary>
        /// The panel holding the text and the button is what InputControl hands to the base class,
        /// so the base lays out both as one field.
        /// </summary>
        private readonly Panel m_Panel = new Panel();
        /// <summary>
        /// Read-only and out of the tab order, because only the dialog changes the choice; the box
        /// only displays it.
        /// </summary>
        private readonly TextBox m_Text = new TextBox() { ReadOnly = true, TabStop = false };
        /// <summary>
        /// The 28-pixel width is also the floor used by InputWidth, so the button always keeps its
        /// full width.
        /// </summary>
        private readonly Button m_Button = new Button() { Text = "...", Width = 28 };

        /// <summary>各段の選べる項目</summary>
        private readonly List<KomokuID>[] m_Items = { new List<KomokuID>(), new List<KomokuID>(), new List<KomokuID>(), new List<KomokuID>() };

        /// <summary>各段で選んでいる項目</summary>
        private readonly KomokuID[] m_Selected = new KomokuID[4];

        /// <summary>
        /// There is one system info for all levels; each AddItem call overwrites it. While it is
        /// null, names fall back to the ID's ToString.
        /// </summary>
        private BESysInfo m_SysInfo;

        /// <summary>コンストラクタ</summary>
        public PelrinixBunruiItems()
        {
            // Adding the Fill text box before the right-docked button follows WinForms docking
            // order, which docks later-added controls first, so the button keeps its edge and the
            // text takes the rest.
            this.m_Button.Dock = DockStyle.Right;
            this.m_Text.Dock = DockStyle.Fill;
            // The panel is one text line high, so the field is the first row even though the
            // control itself is taller.
            this.m_Panel.Height = this.m_Text.Height;
            this.m_Panel.Controls.Add(this.m_Text);
            this.m_Panel.Controls.Add(this.m_Button);
            this.m_Button.Click += (sender, e) => this.ShowSelectDialog();
            this.Controls.Add(this.m_Panel);
            // This matches DefaultValue(2). Values above 4 are cut to 4 in UpdateText and in the
            // dialog, and 0 or less shows no levels.
            this.KomokuItem = 2;
        }

        /// <summary>分類を選ぶ段の数（１～４）</summary>
        [DefaultValue(2)]
        public int KomokuItem { get; set; }

        /// <summary>各段の後ろに付ける語</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PelrinixBunruiItemsControlProp ControlProp { get; private set; } = new PelrinixBunruiItemsControlProp();

        /// <summary>見出し</summary>
        public string ControlText
        {
            // The heading is stored in the base class's LabelText.
            get { return this.LabelText; }
            set { this.LabelText = value; }
        }

        /// <summary>プログラムID（設定の保存先）</summary>
        public string ProgramID { get; set; }

        /// <summary>プログラム名（選ぶ画面の見出し）</summary>
        public string ProgramName { get; set; }

        /// <summary>ステータスバーに出す文言</summary>
        public string Messages { get; set; } = "分類項目を選択してください。";

        /// <summary>分類を選ぶ画面で OK したときに起きます。</summary>
        public event EventHandler DialogResultOK;

        /// <summary>１段目の分類が変わったときに起きます。</summary>
        public event EventHandler Key1TextChanged;

        /// <summary>２段目の分類が変わったときに起きます。</summary>
        public event EventHandler Key2TextChanged;

        /// <summary>１段目（毎）で選んでいる項目</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KomokuID SelectIDGoto
        {
            get { return this.m_Selected[0]; }
            // Assigning here goes through SetSelected and raises none of the change events; those
            // come only from the dialog.
            set { this.SetSelected(0, value); }
        }

        /// <summary>２段目（別）で選んでいる項目</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KomokuID SelectIDBetu
        {
            get { return this.m_Selected[1]; }
            set { this.SetSelected(1, value); }
        }

        /// <summary>３段目で選んでいる項目</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KomokuID SelectIDBunrui3
        {
            get { return this.m_Selected[2]; }
            set { this.SetSelected(2, value); }
        }

        /// <summary>４段目で選んでいる項目</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KomokuID SelectIDBunrui4
        {
            get { return this.m_Selected[3]; }
            set { this.SetSelected(3, value); }
        }

        /// <summary>１段目（毎）の選べる項目を入れます。名称はシステム情報の呼び名です。</summary>
        public void AddItemGoto(List<KomokuID> items, BESysInfo sysInfo)
        {
            // Levels are 0-based here: Goto is index 0 and Betu is index 1.
            this.AddItem(0, items, sysInfo);
        }

        /// <summary>２段目（別）の選べる項目を入れます。</summary>
        public void AddItemBetu(List<KomokuID> items, BESysInfo sysInfo)
        {
            this.AddItem(1, items, sysInfo);
        }

        /// <summary>３段目の選べる項目を入れます。</summary>
        public void AddItemBunrui3(List<KomokuID> items, BESysInfo sysInfo)
        {
            this.AddItem(2, items, sysInfo);
        }

        /// <summary>４段目の選べる項目を入れます。</summary>
        public void AddItemBunrui4(List<KomokuID> items, BESysInfo sysInfo)
        {
            this.AddItem(3, items, sysInfo);
        }

        /// <summary>表示欄</summary>
        protected override Control InputControl
        {
            // The whole panel is returned, not the text box, so the base class moves and sizes the
            // button with it.
            get { return this.m_Panel; }
        }

        /// <summary>
        /// 表示とボタンの欄の幅は、文字数で決めないときは見出しの後の幅です（欄より広げません。表示の幅や画面の拡大で欄より広くなると、
        /// 右端のボタンが欄の外に出て押せません）。
        /// </summary>
        protected override int InputWidth
        {
            // Unless the width comes from a character count, the field takes what is left after
            // the heading, but never less than the button. Example: Width 300 and LabelWidth 100
            // give 200; Width 110 and LabelWidth 100 give 10, which is raised to 28.
            get { return this.AutoTextSize && this.MaxTextLength > 0 ? base.InputWidth : Math.Max(this.m_Button.Width, this.Width - this.LabelWidth); }
        }

        /// <summary>欄を並べている間なら true</summary>
        private bool m_Laying;

        /// <summary>欄を並べます（表示とボタンの欄は一行目です）。</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            // The flag marks size changes that come from this layout pass; finally clears it even
            // when the base layout throws.
            this.m_Laying = true;
            try
            {
                base.OnLayout(e);
            }
            finally
            {
                this.m_Laying = false;
            }
        }

        /// <summary>
        /// 高さはデザイナの高さ（三行）のままです。欄を並べても一行に縮めません（SAB00 はこの高さを、代わりに出す分類項目の枠に写します）。
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // During layout the current height is kept. Outside layout, the height the designer or
            // caller asks for is applied as given.
            base.SetBoundsCore(x, y, width, this.m_Laying ? this.Height : height, specified);
        }

        /// <summary>
        /// Replaces a level's list rather than appending to it. The existing choice is kept if the
        /// new list still contains it; otherwise the first item is chosen. Example: with choice X
        /// and a new list [A, B], the choice becomes A. When the list is empty, the choice is left
        /// as it was, and UpdateText hides that level.
        /// </summary>
        private void AddItem(int level, List<KomokuID> items, BESysInfo sysInfo)
        {
            this.m_SysInfo = sysInfo;
            this.m_Items[level].Clear();
            this.m_Items[level].AddRange(items);
            if (!this.m_Items[level].Contains(this.m_Selected[level]) && this.m_Items[level].Count > 0)
            {
                this.m_Selected[level] = this.m_Items[level][0];
            }
            this.UpdateText();
        }

        /// <summary>
        /// Levels 0 and 1 store any ID, None included. The text is refreshed even when a level 2 or
        /// 3 value is refused.
        /// </summary>
        private void SetSelected(int level, KomokuID id)
        {
            // ３段目・４段目（「なし」のない、必ず選ぶ分類）は、選べる項目にない分類（保存された「なし」など）を選ばず、選んでいる項目のままにします（項目を入れる前なら、入れるときに確かめます）。
            if (level < 2 || this.m_Items[level].Count == 0 || this.m_Items[level].Contains(id))
            {
                this.m_Selected[level] = id;
            }
            this.UpdateText();
        }

        private string GetTitleText(int level)
        {
            // Levels 0–2 map to TitleText1–3; any other level gets TitleText4.
            switch (level)
            {
                case 0: return this.ControlProp.TitleText1;
                case 1: return this.ControlProp.TitleText2;
                case 2: return this.ControlProp.TitleText3;
                default: return this.ControlProp.TitleText4;
            }
        }

        private string GetItemName(KomokuID id)
        {
            // Before the first AddItem call there is no system info, so the enum name is shown.
            return this.m_SysInfo == null ? id.ToString() : this.m_SysInfo.GetName(id, false);
        }

        private void UpdateText()
        {
            // A level is shown only if it has choices and its choice isn't None, and each part is
            // the name followed by that level's suffix. Example: with two levels named A and B and
            // suffixes 毎 and 別, the text is "A毎 B別".
            this.m_Text.Text = string.Join(" ", Enumerable.Range(0, Math.Min(this.KomokuItem, 4))
                .Where(level => this.m_Items[level].Count > 0 && this.m_Selected[level] != KomokuID.None)
                .Select(level => this.GetItemName(this.m_Selected[level]) + this.GetTitleText(level)));
        }

        /// <summary>
        /// 分類を選ぶ画面を開き、OK なら選んだ分類を入れてイベントを起こします。
        /// </summary>
        private void ShowSelectDialog()
        {
            // The using block disposes the dialog together with the combos and buttons added to
            // it.
            using (Form dialog = new Form() { Text = this.ProgramName, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, StartPosition = FormStartPosition.CenterParent })
            {
                TableLayoutPanel table = new TableLayoutPanel() { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(8) };
                List<System.Windows.Forms.ComboBox> combos = new List<System.Windows.Forms.ComboBox>();
                for (int level = 0; level < Math.Min(this.KomokuItem, 4); level++)
                {
                    System.Windows.Forms.ComboBox combo = new System.Windows.Forms.ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
                    foreach (KomokuID id in this.m_Items[level])
                    {
                        combo.Items.Add(this.GetItemName(id));
                    }
                    // IndexOf gives -1 when the current choice isn't in the list, for example None
                    // on level 0, so the combo opens with nothing picked.
                    combo.SelectedIndex = this.m_Items[level].IndexOf(this.m_Selected[level]);
                    combos.Add(combo);
                    table.Controls.Add(combo);
                    // With two columns, each combo sits on one row with its suffix label to its
                    // right.
                    table.Controls.Add(new System.Windows.Forms.Label() { Text = this.GetTitleText(level), AutoSize = true, Anchor = AnchorStyles.Left });
                }
                Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK };
                Button cancel = new Button() { Text = "キャンセル", DialogResult = DialogResult.Cancel };
                FlowLayoutPanel buttons = new FlowLayoutPanel() { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Top };
                // In a right-to-left flow the first control added sits rightmost, so Cancel is on
                // the right and OK is to its left.
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                dialog.Controls.Add(buttons);
                // The table is added last, so it docks first and ends up above the buttons.
                dialog.Controls.Add(table);
                // Enter triggers OK and Esc triggers Cancel.
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                // The size is taken from the preferred sizes of the two parts plus a small margin,
                // because the form is not autosized.
                dialog.ClientSize = new Size(Math.Max(table.PreferredSize.Width, buttons.PreferredSize.Width) + 16, table.PreferredSize.Height + buttons.PreferredSize.Height + 8);
                // Cancel or closing the dialog leaves every choice unchanged and raises no event.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Levels 1 and 2 are saved before the copy, so their events fire only on a real
                // change.
                KomokuID key1 = this.m_Selected[0];
                KomokuID key2 = this.m_Selected[1];
                for (int level = 0; level < combos.Count; level++)
                {
                    // A combo left with nothing picked keeps the old choice. The index always
                    // refers into m_Items, because each combo was filled from that list.
                    if (combos[level].SelectedIndex >= 0)
                    {
                        this.m_Selected[level] = this.m_Items[level][combos[level].SelectedIndex];
                    }
                }
                // The text is refreshed before the events, so handlers read the new text.
                this.UpdateText();
                if (key1 != this.m_Selected[0] && this.Key1TextChanged != null)
                {
                    this.Key1TextChanged(this, EventArgs.Empty);
                }
                if (key2 != this.m_Selected[1] && this.Key2TextChanged != null)
                {
                    this.Key2TextChanged(this, EventArgs.Empty);
                }
                // This fires on every OK, even when nothing changed.
                if (this.DialogResultOK != null)
                {
                    this.DialogResultOK(this, EventArgs.Empty);
                }
            }
        }
    }
}
