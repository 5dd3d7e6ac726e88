/*
 * A modal picker that lists code and name pairs in a two-column list, with each row keeping a
 * caller-supplied value in its Tag. Callers fill it with AddRow, then optionally preselect a row
 * with SelectCode and place it with PlaceBelow before showing it. Double-clicking a row, or
 * pressing OK, runs Accept. Accept closes the dialog with OK only when a row is selected, and it
 * leaves that row's Tag in SelectedValue. Cancel closes through the button's own DialogResult and
 * leaves SelectedValue unset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 参照画面（コードの検索画面）です。マスターのコードと名称を一覧にし、選んだ行を OK で返します。
    /// 参照ボタンの下に開き、最初のコードがあればその行を選んでおきます。
    /// </summary>
    public class PelrinixRefDialog : Form
    {
        /// <summary>
        /// Single selection lets Accept read only SelectedItems[0]. HideSelection false keeps the
        /// preselected row highlighted while focus is on the buttons.
        /// </summary>
        private readonly ListView m_List = new ListView() { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Dock = DockStyle.Fill };
        /// <summary>
        /// OK has no DialogResult of its own, so pressing it with no row selected leaves the dialog
        /// open.
        /// </summary>
        private readonly TormetoButton m_ButtonOK = new TormetoButton() { Text = "OK" };
        private readonly TormetoButton m_ButtonCancel = new TormetoButton() { Text = "キャンセル", DialogResult = DialogResult.Cancel };

        /// <summary>コンストラクタ</summary>
        /// <param name="title">見出し</param>
        /// <param name="codeCaption">コードの列の見出し</param>
        /// <param name="nameCaption">名称の列の見出し</param>
        public PelrinixRefDialog(string title, string codeCaption, string nameCaption)
        {
            this.Text = title;
            this.m_List.Columns.Add(codeCaption, 120);
            this.m_List.Columns.Add(nameCaption, 260);
            this.m_List.DoubleClick += (sender, e) => this.Accept();
            this.m_ButtonOK.Click += (sender, e) => this.Accept();
            // RightToLeft flow puts the first-added control at the right edge, so Cancel sits
            // rightmost with OK to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(this.m_ButtonCancel);
            buttons.Controls.Add(this.m_ButtonOK);
            // The list is added before the panel, so the panel is docked first and the list fills
            // only the space above it.
            this.Controls.Add(this.m_List);
            this.Controls.Add(buttons);
            this.AcceptButton = this.m_ButtonOK;
            this.CancelButton = this.m_ButtonCancel;
            this.ClientSize = new Size(420, 320);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            // Manual positioning makes the Location set by PlaceBelow take effect.
            this.StartPosition = FormStartPosition.Manual;
        }

        /// <summary>選んだ行の値（選ばなかったときは null）</summary>
        public object SelectedValue { get; private set; }

        /// <summary>
        /// 行を加えます。
        /// </summary>
        /// <param name="code">コード</param>
        /// <param name="name">名称</param>
        /// <param name="value">選んだときに返す値</param>
        public void AddRow(string code, string name, object value)
        {
            // A null code or name is shown as an empty string. Duplicate codes are allowed, and
            // SelectCode picks the first match.
            this.m_List.Items.Add(new ListViewItem(new[] { code ?? string.Empty, name ?? string.Empty }) { Tag = value });
        }

        /// <summary>
        /// コードの行を選びます（ないときは先頭の行）。
        /// </summary>
        public void SelectCode(string code)
        {
            foreach (ListViewItem item in this.m_List.Items)
            {
                // The match is exact and case-sensitive on the trimmed code. " 001 " matches a row
                // "001", but "1" does not. A null or empty code never matches, so the first row is
                // chosen.
                if (!string.IsNullOrEmpty(code) && item.Text == code.Trim())
                {
                    item.Selected = true;
                    item.EnsureVisible();
                    return;
                }
            }
            // With no rows, nothing is selected and Accept will not close the dialog.
            if (this.m_List.Items.Count > 0)
            {
                this.m_List.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// 参照ボタンの下に置きます（ボタンがなければ画面の中央）。
        /// </summary>
        public void PlaceBelow(Control referButton)
        {
            // PointToScreen needs a created handle to give real screen coordinates.
            if (referButton != null && referButton.IsHandleCreated)
            {
                Point point = referButton.PointToScreen(new Point(0, referButton.Height));
                Rectangle area = Screen.FromControl(referButton).WorkingArea;
                // The dialog is clamped inside the working area. With an area 0–1920 wide and a
                // dialog 440 wide, a button at X 1700 gives min(1700, 1480) = 1480.
                this.Location = new Point(Math.Max(area.Left, Math.Min(point.X, area.Right - this.Width)), Math.Max(area.Top, Math.Min(point.Y, area.Bottom - this.Height)));
            }
            else
            {
                this.StartPosition = FormStartPosition.CenterParent;
            }
        }

        private void Accept()
        {
            // With nothing selected the dialog stays open and SelectedValue keeps its earlier
            // value.
            if (this.m_List.SelectedItems.Count == 0)
            {
                return;
            }
            // SelectedValue is filled before DialogResult, so it is in place when ShowDialog
            // returns OK.
            this.SelectedValue = this.m_List.SelectedItems[0].Tag;
            this.DialogResult = DialogResult.OK;
        }
    }
}
