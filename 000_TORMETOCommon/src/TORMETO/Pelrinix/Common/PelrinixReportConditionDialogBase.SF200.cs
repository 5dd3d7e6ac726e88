/*
 * BeginInit suspends layout and EndInit resumes it without an immediate layout pass. This lets
 * designer code set many properties without relaying out each time. Each BeginInit needs a
 * matching EndInit.
 */
using System.ComponentModel;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 条件の画面の初期化の開始と終了（デザイナのコードが画面自身を ISupportInitialize として呼びます）。
    /// </summary>
    public partial class PelrinixReportConditionDialogBase : ISupportInitialize
    {
        /// <summary>初期化を始めます。終わるまで画面の配置を止めます。</summary>
        public void BeginInit()
        {
            this.SuspendLayout();
        }

        /// <summary>初期化を終えます。止めていた画面の配置を戻します。</summary>
        public void EndInit()
        {
            this.ResumeLayout(false);
        }
    }
}
