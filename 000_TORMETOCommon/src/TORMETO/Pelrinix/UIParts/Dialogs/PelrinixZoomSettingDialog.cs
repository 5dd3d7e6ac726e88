/*
 * Edits a single on/off setting with one check box. The box is filled from ZoomSetting on load.
 * When the form closes with OK and the close isn't cancelled, ZoomSetting is replaced with a new
 * object holding the box state; otherwise the existing object is left as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 拡大の設定画面です（伝票をいつも新しい画面で開くか）。OK で閉じると <see cref="ZoomSetting"/> に選んだ値を入れます。
    /// </summary>
    public class PelrinixZoomSettingDialog : TormetoDialog
    {
        private readonly System.Windows.Forms.CheckBox m_AlwaysOpenInNewWindow = new System.Windows.Forms.CheckBox { Text = "伝票をいつも新しいウインドウで開く", Location = new Point(16, 16), AutoSize = true };

        /// <summary>コンストラクタ</summary>
        public PelrinixZoomSettingDialog()
        {
            this.Text = "拡大の設定";
            this.ClientSize = new Size(320, 100);
            this.Controls.Add(this.m_AlwaysOpenInNewWindow);
            // A default object, so OnLoad has something to read if the caller never assigns one.
            this.ZoomSetting = new ZoomSetting();
        }

        /// <summary>拡大の設定</summary>
        public ZoomSetting ZoomSetting { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.m_AlwaysOpenInNewWindow.Checked = this.ZoomSetting.AlwaysOpenInNewWindow;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Runs the base handler first, so any handling there can cancel the close before the
            // setting is replaced.
            base.OnFormClosing(e);
            if (!e.Cancel && this.DialogResult == DialogResult.OK)
            {
                this.ZoomSetting = new ZoomSetting() { AlwaysOpenInNewWindow = this.m_AlwaysOpenInNewWindow.Checked };
            }
        }
    }
}
