/*
 * Lets the user switch advance notice on or off and exposes the choice as one short day count,
 * where 0 means off. The Days setter, the load override and the checkbox handler each keep the day
 * spinner enabled only while the checkbox is checked.
 */
using TORMETO.UITools;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A1D0
{
    // 事前通知ダイアログ
    public partial class AnnounceSettingDialog : TormetoDialog
    {
        public AnnounceSettingDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>入力された日数を取得及び設定します</summary>
        /// <remarks>値が0の場合はチェックされていない状態</remarks>
        public short Days
        {
            get
            {
                if (this.CheckBox.Checked)
                {
                    // The designer limits the spinner to 1 through 7, so this cast to short cannot
                    // overflow.
                    return (short)this.LabeledNumericUpDown.Value;
                }
                else
                {
                    return 0;
                }
            }

            set
            {
                // A nonzero value such as 3 checks the box and shows 3. A value of 0 unchecks the
                // box and leaves the spinner's value as it was.
                if (value == 0)
                {
                    this.CheckBox.Checked = false;
                    this.LabeledNumericUpDown.Enabled = false;
                }
                else
                {
                    this.CheckBox.Checked = true;
                    this.LabeledNumericUpDown.Enabled = true;
                    this.LabeledNumericUpDown.Value = value;
                }
            }
        }

        /// <summary>画面表示イベント</summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnLoad(System.EventArgs e)
        {
            // If Days was never set, the box starts unchecked, so the spinner starts disabled.
            this.LabeledNumericUpDown.Enabled = this.CheckBox.Checked;

            base.OnLoad(e);
        }

        /// <summary>チェックボックス変更イベント</summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータ</param>
        private void CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.CheckBox.Checked)
            {
                this.LabeledNumericUpDown.Enabled = true;
            }
            else
            {
                this.LabeledNumericUpDown.Enabled = false;
            }
        }
    }
}
