using System.Windows.Forms;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// OK の確認の結果です。帳票が条件欄の値を確かめて誤りがあれば CheckValue を false にし、画面を閉じさせません。
    /// </summary>
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>条件欄の値が正しければ true（誤りなら帳票が false にします。OK で閉じるのを止め、true に戻します）</summary>
        protected bool CheckValue { get; set; } = true;

        /// <summary>条件欄の値に誤りがあれば、OK でも閉じません。</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK && !this.CheckValue)
            {
                e.Cancel = true;
                this.CheckValue = true;
            }
            base.OnFormClosing(e);
        }
    }
}
