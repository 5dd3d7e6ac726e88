/*
 * Fills the output-range control with the range items from the report controller once, when the
 * dialog's control is first created. From then on it moves values between that control and the
 * controller's current condition. Loading and saving go through PelrinixOutputRangeRefer with the
 * condition returned by OutputRangeCondition. A range refer button click builds a fresh
 * PelrinixRefController and passes it to the overridable OnRangeCodeSetClickReferButton.
 * SetCodeText lets reports put a chosen code into the start or end field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の印刷条件画面の出力範囲（BaseMultiOutputRange）の扱いです。項目の一覧は帳票のコントローラーの
    /// OutputRangeIDList、値は印刷条件の Hani1～Hani5（From・To）です。範囲の参照ボタンは OnRangeCodeSetClickReferButton
    /// で参照画面を開き、選んだコードを SetCodeText で押した側の欄に入れます。
    /// </summary>
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Guards the one-time setup. OutputRangeCondition also returns null until this flag is
        /// set.
        /// </summary>
        private bool m_OutputRangeInitialized;

        /// <summary>
        /// 出力範囲に項目の一覧を入れ、参照ボタンをつなぎます（最初に開いたときだけ）。一覧のない帳票では出しません。
        /// </summary>
        private void InitializeOutputRange()
        {
            // A dialog built without a controller skips setup without setting the flag.
            if (this.m_OutputRangeInitialized || this.ReportController == null)
            {
                return;
            }
            // The flag is set before the list check, so a report with no range items is not
            // checked again on later calls.
            this.m_OutputRangeInitialized = true;
            List<KomokuID> ids = this.ReportController.OutputRangeIDList;
            if (ids == null || ids.Count == 0)
            {
                return;
            }
            this.BaseMultiOutputRange.AddLabeledComboItems(ids, this.ReportController.SysInfo);
            // The range control starts hidden and is shown only when range items exist.
            this.BaseMultiOutputRange.Visible = true;
            // The flag ensures the handler is attached once, so one refer click opens one dialog.
            this.BaseMultiOutputRange.RangeCodeSetClickReferButton += this.BaseMultiOutputRange_RangeCodeSetClickReferButton;
        }

        private BEPelrinixConditionBase OutputRangeCondition
        {
            get
            {
                // The condition is null when the range is hidden, not initialized, or has no
                // controller. SetValues and GetValues then receive null.
                return this.m_OutputRangeInitialized && this.BaseMultiOutputRange.Visible && this.ReportController != null
                    ? this.ReportController.CurrentConditionEntity : null;
            }
        }

        private void InitializeOutputRangeValues()
        {
            PelrinixOutputRangeRefer.SetValues(this.BaseMultiOutputRange, this.OutputRangeCondition);
        }

        private void RetrieveOutputRangeValues()
        {
            PelrinixOutputRangeRefer.GetValues(this.BaseMultiOutputRange, this.OutputRangeCondition);
        }

        private void BaseMultiOutputRange_RangeCodeSetClickReferButton(object sender, RefDataEventArgs e)
        {
            // A new PelrinixRefController is built for each click from the controller's SysInfo
            // and ClientInfo.
            this.OnRangeCodeSetClickReferButton(new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo), e);
        }

        /// <summary>
        /// 出力範囲の参照ボタンが押されたら、段の項目のマスターの参照画面を開き、選んだコードを押した側の欄に入れます。
        /// 参照画面のない項目では取り消します（e.Cancel）。帳票ごとの項目は帳票がこのメソッドを上書きして扱います。
        /// </summary>
        /// <param name="pelrinixRefDialog">参照画面</param>
        /// <param name="e">参照の情報（項目、押したボタン、最初のコード）</param>
        protected virtual void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // The default handles the row's item through PelrinixOutputRangeRefer.
            PelrinixOutputRangeRefer.Show(this, this.BaseMultiOutputRange, pelrinixRefDialog, e);
        }

        /// <summary>
        /// 参照画面で選んだコードを、出力範囲の参照ボタンを押した段の押した側（開始か終了）の欄に入れます。
        /// </summary>
        /// <param name="clickControl">参照を開いた操作の種類</param>
        /// <param name="code">コード</param>
        protected void SetCodeText(RefDataEventArgs.ClickControlType clickControl, string code)
        {
            // clickControl chooses whether the code goes into the start or the end field of the
            // row whose button was pressed.
            this.BaseMultiOutputRange.SetCodeText(clickControl, code);
        }
    }
}
