/*
 * Adds to the output-condition dialog base a switch that shows or hides the Excel-file output
 * choice, and a title-setting button that is created lazily and left hidden until a derived dialog
 * makes it visible.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Acc.UIParts.Dialogs
{
    public partial class AccOutputConditionDialogBase
    {
        private Button m_ButtonPaperTitleSetting;

        /// <summary>Excel ファイルへの出力を選べる</summary>
        [DefaultValue(true)]
        public bool ExcelVisible
        {
            get { return this.OutputMethodExcelFile.Visible; }
            set { this.OutputMethodExcelFile.Visible = value; }
        }

        /// <summary>
        /// 帳票タイトルの設定ボタンです。帳票タイトルを変えられる出力だけが出します（既定では出しません）。
        /// </summary>
        protected Button ButtonPaperTitleSetting
        {
            get
            {
                // The first read creates the button and adds it to Controls, and later reads
                // return that same instance, so it exists only after something touches the
                // property.
                if (m_ButtonPaperTitleSetting == null)
                {
                    m_ButtonPaperTitleSetting = new Button
                    {
                        Name = "ButtonPaperTitleSetting",
                        Text = "タイトル(&T)...",
                        Size = new System.Drawing.Size(90, 24),
                        Visible = false,
                    };
                    this.Controls.Add(m_ButtonPaperTitleSetting);
                }
                return m_ButtonPaperTitleSetting;
            }
        }
    }
}
