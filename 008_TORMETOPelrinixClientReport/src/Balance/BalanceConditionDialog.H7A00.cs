/*
 * Raises PrinterOrElseClicked after the balance condition dialog closes, but only when the user
 * confirmed with OK and picked an output destination.
 */
using System;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public partial class BalanceConditionDialog
    {
        /// <summary>
        /// 条件を OK で確定したとき、出力先（プリンターなど）が選ばれていれば起きます（画面への表示のときは起きません）。
        /// </summary>
        public event EventHandler<ConditionEventArgs> PrinterOrElseClicked;

        /// <summary>
        /// 閉じたあと、OK で出力先が選ばれていれば PrinterOrElseClicked を起こします。
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The base handler runs first, so FormClosed subscribers see the close before
            // PrinterOrElseClicked is raised.
            base.OnFormClosed(e);
            // Cancelling, or pressing OK with OutputCategoryType None, raises nothing.
            if (this.DialogResult == DialogResult.OK && this.OutputCategoryType != OutputCategoryType.None)
            {
                // The chosen output category is passed in the event arguments.
                this.PrinterOrElseClicked?.Invoke(this, new ConditionEventArgs(this.OutputCategoryType));
            }
        }
    }
}
