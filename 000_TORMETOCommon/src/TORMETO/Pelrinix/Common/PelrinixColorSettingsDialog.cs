/*
 * Lets the user pick one color per named item and, when the dialog closes with OK, writes the
 * picks into the output condition's ColorSetting array. The caller sets OutputCondition and
 * ColorItemName before showing the dialog. OnLoad builds one button per non-empty name, colored
 * with the current setting. ChooseColor changes only that button. OnFormClosing copies the button
 * colors back by position. Closing without OK leaves the condition untouched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の罫線・文字の色の設定の画面です。着色する項目（ColorItemName のカンマ区切り、空の欄は使わない）ごとに色を選ばせ、
    /// OK で出力条件の色の設定（添字は項目の位置）に入れます。
    /// </summary>
    public class PelrinixColorSettingsDialog : TormetoDialog
    {
        /// <summary>
        /// Buttons stack from top to bottom, and the panel grows to fit them.
        /// </summary>
        private readonly FlowLayoutPanel m_Panel = new FlowLayoutPanel() { Location = new Point(12, 12), AutoSize = true, FlowDirection = FlowDirection.TopDown };
        /// <summary>
        /// Maps each button back to its position in ColorItemName, which is also its index in
        /// ColorSetting.
        /// </summary>
        private readonly Dictionary<int, Button> m_Buttons = new Dictionary<int, Button>();

        /// <summary>コンストラクタ</summary>
        /// <param name="clientInfo">起動情報</param>
        public PelrinixColorSettingsDialog(ClientProcessInfo clientInfo)
        {
            this.ClientProcess = clientInfo;
            this.Text = "色の設定";
            this.ClientSize = new Size(260, 320);
            this.Controls.Add(this.m_Panel);
        }

        /// <summary>色を入れる出力条件</summary>
        public OutputConditionEx OutputCondition { get; set; }

        /// <summary>着色する項目の名前（カンマ区切り）</summary>
        public string ColorItemName { get; set; }

        /// <summary>開くとき、項目ごとに今の色のボタンを並べます。</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.m_Panel.Controls.Clear();
            this.m_Buttons.Clear();
            // A null list becomes a single empty name, which the loop skips, so no buttons appear.
            string[] names = (this.ColorItemName ?? string.Empty).Split(',');
            // Stops when either the names or the ColorSetting array runs out, and makes no buttons
            // without an output condition. Example: names "A,,B" with three colors give buttons at
            // 0 and 2, and index 1 keeps its color.
            for (int i = 0; i < names.Length && this.OutputCondition != null && i < this.OutputCondition.ColorSetting.Length; i++)
            {
                if (string.IsNullOrEmpty(names[i]))
                {
                    continue;
                }
                int index = i;
                Button button = new Button() { Text = names[i], Width = 200, BackColor = this.OutputCondition.ColorSetting[i] };
                // Text is white on dark colors (brightness under 0.5) and black otherwise, so the
                // label stays readable.
                button.ForeColor = button.BackColor.GetBrightness() < 0.5f ? Color.White : Color.Black;
                button.Click += (sender, args) => this.ChooseColor(button);
                this.m_Buttons.Add(index, button);
                this.m_Panel.Controls.Add(button);
            }
        }

        private void ChooseColor(Button button)
        {
            using (ColorDialog dialog = new ColorDialog() { Color = button.BackColor })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    button.BackColor = dialog.Color;
                    button.ForeColor = dialog.Color.GetBrightness() < 0.5f ? Color.White : Color.Black;
                }
            }
        }

        /// <summary>OK で選んだ色を出力条件に入れます。</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only positions that got a button are written, so skipped names keep their old
            // colors.
            if (this.DialogResult == DialogResult.OK && this.OutputCondition != null)
            {
                foreach (KeyValuePair<int, Button> pair in this.m_Buttons)
                {
                    this.OutputCondition.ColorSetting[pair.Key] = pair.Value.BackColor;
                }
            }
            base.OnFormClosing(e);
        }
    }
}
