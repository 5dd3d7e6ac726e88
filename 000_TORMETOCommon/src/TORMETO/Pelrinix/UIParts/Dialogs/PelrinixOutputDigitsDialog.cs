/*
 * Lets the user edit, for each output item, the printed digit count and the output width, using
 * one row of two number boxes per item. The controller supplies the items and the notes. A product
 * group entry is flattened into its member items. When the controller shares widths, each member
 * of a length group is mapped to the group's first index, and only that owner shows a width box.
 * On OK the box values are written into the items, shared widths are copied from their owner, and
 * the whole list goes to the controller's SetSetting before the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 帳票の出力桁数（印字桁数と出力幅）を設定する画面です。項目はコントローラが作り、OK でコントローラが印刷条件に書き戻します。
    /// </summary>
    public class PelrinixOutputDigitsDialog : Form
    {
        /// <summary>
        /// Supplies the items and notes, and receives the edited items on OK.
        /// </summary>
        private readonly PelrinixDigitsDialogControllerBase m_Controller;

        /// <summary>画面に並べた項目（グループは中の項目に展開）と、その入力欄</summary>
        private readonly List<Tuple<PelrinixOutputDigitsItemBase, NumericUpDown, NumericUpDown>> m_Rows =
            new List<Tuple<PelrinixOutputDigitsItemBase, NumericUpDown, NumericUpDown>>();

        /// <summary>出力幅を共有する項目の並び順と、幅を持つ項目の並び順</summary>
        private readonly Dictionary<int, int> m_LengthOwner = new Dictionary<int, int>();

        /// <summary>コンストラクタ</summary>
        /// <param name="controller">出力桁数ダイアログのコントローラ</param>
        public PelrinixOutputDigitsDialog(PelrinixDigitsDialogControllerBase controller)
        {
            this.m_Controller = controller;
            this.Text = "出力桁数の設定";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;

            // Uses three columns: caption, digits and width. The first three labels form the
            // header row, with a blank label over the caption column.
            TableLayoutPanel table = new TableLayoutPanel() { ColumnCount = 3, AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(8) };
            table.Controls.Add(new System.Windows.Forms.Label() { AutoSize = true });
            table.Controls.Add(new System.Windows.Forms.Label() { Text = "印字桁数", AutoSize = true });
            table.Controls.Add(new System.Windows.Forms.Label() { Text = "出力幅", AutoSize = true });
            foreach (IPelrinixOutputDigitsItem entry in controller.CreateDigitsItems())
            {
                SyohinDigitsItemGroup group = entry as SyohinDigitsItemGroup;
                if (group == null)
                {
                    // Any entry that isn't a group must derive from the item base; any other
                    // implementation throws InvalidCastException here.
                    this.AddRow(table, (PelrinixOutputDigitsItemBase)entry, entry.Caption);
                    continue;
                }
                if (controller.IsSharedLength)
                {
                    foreach (List<int> lengthGroup in group.LengthGroups)
                    {
                        foreach (int index in lengthGroup)
                        {
                            // Maps every index in a length group to the group's first index. For
                            // example, group {3,4,5} maps 3, 4 and 5 to 3, so item 3 owns the
                            // width and items 4 and 5 share it. The map is filled before this
                            // group's rows are added, because AddRow reads it to hide the width
                            // boxes of non-owners.
                            this.m_LengthOwner[index] = lengthGroup[0];
                        }
                    }
                }
                foreach (PelrinixOutputDigitsItemBase item in group.Items)
                {
                    // Prefixes the group caption to each member's caption, for example "商品 商品名".
                    this.AddRow(table, item, group.Caption + " " + item.Caption);
                }
            }

            FlowLayoutPanel messages = new FlowLayoutPanel() { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(8) };
            foreach (string message in controller.CreateInformationMessages())
            {
                // MaximumSize with width 420 and height 0 wraps long notes at 420 pixels and lets
                // them grow downward.
                messages.Controls.Add(new System.Windows.Forms.Label() { Text = message, AutoSize = true, MaximumSize = new Size(420, 0) });
            }

            TormetoButton buttonOK = new TormetoButton() { Text = "OK" };
            TormetoButton buttonCancel = new TormetoButton() { Text = "キャンセル", DialogResult = DialogResult.Cancel };
            // OK has no DialogResult of its own. ClickOkButton sets the result after writing back,
            // so the dialog closes only after that has run.
            buttonOK.Click += (sender, e) => this.ClickOkButton();
            FlowLayoutPanel buttons = new FlowLayoutPanel() { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Top };
            // In the right-to-left flow, Cancel, which is added first, sits at the right and OK
            // sits to its left.
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOK);

            // Docked-top controls that are added later are placed higher, so this order gives
            // table, then notes, then buttons from the top.
            this.Controls.Add(buttons);
            this.Controls.Add(messages);
            this.Controls.Add(table);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            // The width is the widest of the three panels plus 16. The height is the sum of their
            // heights plus 8.
            this.ClientSize = new Size(
                Math.Max(Math.Max(table.PreferredSize.Width, messages.PreferredSize.Width), buttons.PreferredSize.Width) + 16,
                table.PreferredSize.Height + messages.PreferredSize.Height + buttons.PreferredSize.Height + 8);
        }

        /// <summary>
        /// Adds one row of caption, digits box and width box, and records the row for OK. Each
        /// Maximum is raised to at least its Minimum, and the start value is clamped into the range
        /// so an out-of-range stored value doesn't throw; for example, stored digits of 50 with a
        /// maximum of 40 shows 40. The digits box is disabled when the item forbids digit editing
        /// or its range is a single value.
        /// </summary>
        private void AddRow(TableLayoutPanel table, PelrinixOutputDigitsItemBase item, string caption)
        {
            NumericUpDown digits = new NumericUpDown()
            {
                Minimum = item.DigitsMinValue,
                Maximum = Math.Max(item.DigitsMinValue, item.DigitsMaxValue),
                Enabled = item.IsDigitsEditable && item.DigitsMinValue < item.DigitsMaxValue,
                Width = 60,
            };
            digits.Value = Math.Min(digits.Maximum, Math.Max(digits.Minimum, item.Digits));
            int owner;
            // True only for non-owner members of a length group. The owner itself keeps a visible,
            // editable width box.
            bool shared = this.m_LengthOwner.TryGetValue(item.Index, out owner) && owner != item.Index;
            NumericUpDown length = new NumericUpDown()
            {
                Minimum = item.LengthMinValue,
                Maximum = Math.Max(item.LengthMinValue, item.LengthMaxValue),
                Enabled = item.IsLengthEditable && !shared,
                Visible = !shared,
                Width = 60,
            };
            length.Value = Math.Min(length.Maximum, Math.Max(length.Minimum, item.Length));
            table.Controls.Add(new System.Windows.Forms.Label() { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(digits);
            table.Controls.Add(length);
            this.m_Rows.Add(Tuple.Create(item, digits, length));
        }

        /// <summary>
        /// 入力した桁数を項目に入れ、コントローラに印刷条件へ書き戻させて閉じます。出力幅を共有する項目は、幅を持つ項目の値になります。
        /// </summary>
        private void ClickOkButton()
        {
            // Stores every box value first, so each owner's width is final before the second pass
            // copies it.
            foreach (Tuple<PelrinixOutputDigitsItemBase, NumericUpDown, NumericUpDown> row in this.m_Rows)
            {
                row.Item1.Digits = (int)row.Item2.Value;
                row.Item1.Length = (int)row.Item3.Value;
            }
            foreach (Tuple<PelrinixOutputDigitsItemBase, NumericUpDown, NumericUpDown> row in this.m_Rows)
            {
                int owner;
                if (this.m_LengthOwner.TryGetValue(row.Item1.Index, out owner) && owner != row.Item1.Index)
                {
                    // Takes the width from the row whose index is the owner. For example, if 3
                    // owns 4, item 4 gets item 3's width, replacing the value read from item 4's
                    // hidden box in the first pass.
                    row.Item1.Length = this.m_Rows.First(target => target.Item1.Index == owner).Item1.Length;
                }
            }
            // Passes all flattened items to the controller in row order.
            this.m_Controller.SetSetting(this.m_Rows.Select(row => row.Item1).ToList());
            this.DialogResult = DialogResult.OK;
        }
    }
}
