/*
 * Provides the base settings dialog for convenience forms: it builds the print-item check list,
 * the barcode width and label correction number boxes and a font size list, and shows help in the
 * status bar while a number box has focus. Reading and writing the values is left to derived
 * dialogs, which reach the controls through the protected fields. Setting BottomControl hooks
 * Load, so that on showing, the dialog grows its client height to fit that control plus the status
 * bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 便利帳票（コンビニ・郵便局の払込票付きの納品書）の印字の設定の画面の基底です。印字する項目（口座番号・伝票番号の括弧・住所・
    /// 電話番号・請求先の代号）、お客様郵便バーコードの幅の微調整、ラベル印字の修正値とフォントの大きさを持ちます。
    /// 値の読み書きは帳票ごとの派生の画面がします。
    /// </summary>
    public class PelrinixConvenienceDialog : TormetoDialog
    {
        /// <summary>項目の枠</summary>
        protected TormetoGroupBox tormetoGroupBox1;

        /// <summary>印字する項目（0 口座番号、1 伝票番号の括弧、2 住所、3 電話番号、4 請求先の代号）</summary>
        protected TormetoMultiCheckBox pelrinixMultiCheckBox1;

        /// <summary>お客様郵便バーコードの幅の微調整</summary>
        protected PelrinixLabeledNumberBox LabeledNumberBoxModuleWidthControl;

        /// <summary>ラベル印字の修正値</summary>
        protected PelrinixLabeledNumberBox LabeledNumberBoxModuleWidth;

        /// <summary>フォントの大きさ（並びはフォントの大きさの種類の値の順）</summary>
        protected TormetoComboBox ComboBoxFont;

        /// <summary>
        /// Set through BottomControl and read when the dialog loads.
        /// </summary>
        private Control m_BottomControl;

        /// <summary>
        /// 便利帳票の設定の画面を作ります。
        /// </summary>
        public PelrinixConvenienceDialog()
        {
            this.Text = "便利帳票オプション";
            this.tormetoGroupBox1 = new TormetoGroupBox() { Text = "印字項目", Location = new Point(8, 8), Size = new Size(300, 150) };
            // 項目は枠の上に重ねて、画面の直接の子にします（派生の画面が画面の子の並びを決めます）
            this.pelrinixMultiCheckBox1 = new TormetoMultiCheckBox() { Location = new Point(16, 24), Size = new Size(284, 126) };
            // Each item uses the same string as key and text; this order gives the index meanings
            // listed on the field.
            foreach (string text in new[] { "口座番号を表示する", "伝票番号に括弧を付ける", "住所を印字する", "電話番号を印字する", "請求先の代号を印字する" })
            {
                this.pelrinixMultiCheckBox1.ItemList.Add(new TormetoMultiCheckBox.Item(text, text));
            }
            // IntegerDigit caps the whole-number digits: 2 for the barcode adjustment here, 3 for
            // the label correction below.
            this.LabeledNumberBoxModuleWidthControl = new PelrinixLabeledNumberBox()
            {
                Name = "LabeledNumberBoxModuleWidthControl", LabelText = "バーコード幅微調整", Location = new Point(8, 168), Size = new Size(200, 20),
                IntegerDigit = 2, NumberText = "0", MaxLabelLength = 18,
            };
            this.LabeledNumberBoxModuleWidth = new PelrinixLabeledNumberBox()
            {
                Name = "LabeledNumberBoxModuleWidth", LabelText = "ラベル印字修正値", Location = new Point(8, 198), Size = new Size(200, 20),
                IntegerDigit = 3, NumberText = "0", MaxLabelLength = 18,
            };
            this.ComboBoxFont = new TormetoComboBox() { Name = "ComboBoxFont", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(8, 232), Size = new Size(120, 20) };
            // Entries must follow the order of the font size kind values; index 0 is selected so
            // the list starts with a choice.
            this.ComboBoxFont.Items.AddRange(new object[] { "標準", "小", "大" });
            this.ComboBoxFont.SelectedIndex = 0;
            // The check list is added before its group box, so it sits in front of the box in
            // z-order and stays visible over it.
            this.Controls.AddRange(new Control[] { this.pelrinixMultiCheckBox1, this.tormetoGroupBox1, this.LabeledNumberBoxModuleWidthControl, this.LabeledNumberBoxModuleWidth, this.ComboBoxFont });
            // Enter and Leave on both number boxes drive the status help; the handlers are virtual
            // so derived dialogs can extend them.
            this.LabeledNumberBoxModuleWidthControl.Enter += this.SetStatusMessage;
            this.LabeledNumberBoxModuleWidthControl.Leave += this.CleasrStatusMessage;
            this.LabeledNumberBoxModuleWidth.Enter += this.SetStatusMessage;
            this.LabeledNumberBoxModuleWidth.Leave += this.CleasrStatusMessage;
        }

        /// <summary>表示するとき、画面の高さをこのコントロールの下端まで取ります（小さすぎるときだけ広げます）。</summary>
        public Control BottomControl
        {
            get { return m_BottomControl; }
            set
            {
                // Load is hooked only when the field goes from null to a control, so repeated
                // non-null assignments share one handler that reads the current field.
                if (m_BottomControl == null && value != null)
                {
                    this.Load += this.FitToBottomControl;
                }
                m_BottomControl = value;
            }
        }

        private void FitToBottomControl(object sender, EventArgs e)
        {
            // Nothing to fit if the control was cleared or is not yet placed in a parent.
            if (m_BottomControl == null || m_BottomControl.Parent == null)
            {
                return;
            }
            // Bottom is in the parent's coordinates, so it passes through screen coordinates into
            // this dialog's client coordinates; this holds when the control is nested in a group
            // box.
            Point bottom = this.PointToClient(m_BottomControl.Parent.PointToScreen(new Point(0, m_BottomControl.Bottom)));
            // Adds the control's bottom margin and the status bar height, e.g. bottom 250, margin
            // 3 and a 22-pixel status bar give 275.
            int height = bottom.Y + m_BottomControl.Margin.Bottom + this.StatusBar.Height;
            // The dialog only grows; a client area already tall enough is kept.
            if (height > this.ClientSize.Height)
            {
                this.ClientSize = new Size(this.ClientSize.Width, height);
            }
        }

        /// <summary>
        /// 入力欄に入ったとき、その欄の説明をステータスバーに出します。
        /// </summary>
        /// <param name="sender">入った入力欄</param>
        /// <param name="e">イベント引数</param>
        protected virtual void SetStatusMessage(object sender, EventArgs e)
        {
            // Senders are matched by reference to the two number boxes; any other sender clears
            // the text.
            if (sender == this.LabeledNumberBoxModuleWidthControl)
            {
                this.StatusMessage = "お客様郵便バーコードの幅を微調整します。";
            }
            else if (sender == this.LabeledNumberBoxModuleWidth)
            {
                this.StatusMessage = "ラベルの印字位置を修正します。";
            }
            else
            {
                this.StatusMessage = string.Empty;
            }
        }

        /// <summary>
        /// 入力欄を出たとき、ステータスバーの説明を消します。
        /// </summary>
        /// <param name="sender">出た入力欄</param>
        /// <param name="e">イベント引数</param>
        protected virtual void CleasrStatusMessage(object sender, EventArgs e)
        {
            this.StatusMessage = string.Empty;
        }
    }
}
