/*
 * Event handlers for a report condition dialog, plus its Dispose. Two check boxes rewrite the
 * first entry of their order combo boxes. The department range reference buttons open a lookup and
 * either copy the chosen code into the range field or cancel the event. Two clear buttons blank
 * every code field in their sets.
 */
using System;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.UIParts;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.H4500
{
    partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        private void CheckBoxSendChokusosakiUri_CheckedChanged(object sender, EventArgs e)
        {
            var checkBox = (Controls.TormetoCheckBox) sender;
            // The first order item gets the first caption only when the box is checked and the
            // paired target combo does not have index 2 selected; otherwise it gets the second
            // caption.
            this.LabeledComboBoxOrderUri.Items[0] = 
                checkBox.Checked && this.LabeledComboBoxTargetDenUri.SelectedIndex != 2 
                ? "直送先コード順"
                : "得意先コード順";
        }

        private void CheckBoxSendChokusosakiJuc_CheckedChanged(object sender, EventArgs e)
        {
            var checkBox = (Controls.TormetoCheckBox)sender;
            this.LabeledComboBoxOrderJuc.Items[0] =
                checkBox.Checked && this.LabeledComboBoxTargetDenJuc.SelectedIndex != 2
                ? "直送先コード順"
                : "得意先コード順";
        }

        private void RangeCodeSetTantoBumon_ClickFromReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var rangeCodeSet = (Controls.TormetoRangeCodeSet)sender;
            var parentButton = rangeCodeSet.FromReferButton;
            var refCtr = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            var result = refCtr.ShowEmsb(this, parentButton, rangeCodeSet.FromCodeText, BumonOutputType.UriageBumon);
            // A null result or a cancelled lookup sets e.Cancel and leaves FromCodeText as it was.
            if (result != null && result.DialogStatus != DialogResult.Cancel)
            {
                rangeCodeSet.FromCodeText = result.Target.emsb_kbn;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void RangeCodeSetTantoBumon_ClickToReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var rangeCodeSet = (Controls.TormetoRangeCodeSet)sender;
            var parentButton = rangeCodeSet.ToReferButton;
            // Same flow as the From handler, but it reads and writes the To side of the range.
            var refCtr = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            var result = refCtr.ShowEmsb(this, parentButton, rangeCodeSet.ToCodeText, BumonOutputType.UriageBumon);
            if (result != null && result.DialogStatus != DialogResult.Cancel)
            {
                rangeCodeSet.ToCodeText = result.Target.emsb_kbn;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void ClearTokuisakiButton_Click(object sender, EventArgs e)
        {
            // Each code field in the set is set to an empty string.
            this.TokuisakiKobetsuCodeSets.ToList().ForEach(target => target.CodeText = string.Empty);
        }

        private void ClearChokusosakiButton_Click(object sender, EventArgs e)
        {
            this.ChokusosakiKobetsuCodeSets.ToList().ForEach(target => target.CodeText = string.Empty);
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is released only on the explicit dispose path.
            // The base class then runs its own cleanup in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
