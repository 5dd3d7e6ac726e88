/*
 * Base main form for launched clients. It adds status-bar hints tied to a control's focus and an
 * IsLoaded flag that is set once OnLoad has run.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ランチャーから起動されるクライアント（処理）のメインフォームの基底クラスです。
    /// 派生クラスが IClientProcess を実装し、その各メンバーを ClientProcessInfo に委ねます。
    /// </summary>
    public partial class ClientBase : Form
    {
        /// <summary>
        /// コントロールに入っている間、フォームのステータスバーに入力の案内を表示します。
        /// </summary>
        protected void InitializeStatusMessage(Control control, string message)
        {
            control.Enter += (s, e) => SetStatusMessage(message);
            control.Leave += (s, e) => SetStatusMessage(string.Empty);
        }

        private void SetStatusMessage(string message)
        {
            // Uses the first StatusStrip among the form's direct child controls and that strip's
            // first status label; if either is missing, the message is dropped.
            StatusStrip bar = Controls.OfType<StatusStrip>().FirstOrDefault();
            ToolStripStatusLabel label = bar == null ? null : bar.Items.OfType<ToolStripStatusLabel>().FirstOrDefault();
            if (label != null)
            {
                label.Text = message;
            }
        }

        /// <summary>Load が終わった（OnLoad の後）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLoaded { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set after base.OnLoad, so Load handlers still see false.
            IsLoaded = true;
        }
    }
}
