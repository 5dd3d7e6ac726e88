/*
 * Links the form's multi-row output range control to the report controller: the controller
 * supplies the selectable items, and its current condition entity holds the values.
 * InitializeOutputRange fills the control from that entity, and RetrieveOutputRangeValues writes
 * the control back to it, both through PelrinixOutputRangeRefer. The m_OutputRangeInitialized flag
 * is what makes OutputRangeCondition return an entity, so setup must have succeeded before values
 * are exchanged.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 出力条件画面の出力範囲（BaseMultiOutputRange）の扱いです。項目の一覧は帳票のコントローラーの OutputRangeIDList、
    /// 値は印刷条件の Hani1～Hani5（From・To）です。範囲の参照ボタンは OnRangeCodeSetClickReferButton で参照画面を開きます。
    /// </summary>
    public partial class PelrinixReportOutputConditionForm
    {
        private bool m_OutputRangeInitialized;

        /// <summary>
        /// 出力範囲に項目の一覧を入れ、参照ボタンをつなぎ（最初のときだけ）、印刷条件の値を入れます。一覧のない帳票では扱いません。
        /// </summary>
        private void InitializeOutputRange()
        {
            if (!this.m_OutputRangeInitialized && this.ReportController != null)
            {
                List<KomokuID> ids = this.ReportController.OutputRangeIDList;
                // With a null or empty list the method returns before it sets the flag or loads
                // values, so the flag stays false and OutputRangeCondition keeps giving null; a
                // later call tries again.
                if (ids == null || ids.Count == 0)
                {
                    return;
                }
                // Once the flag is set, the items are added and the refer handler is attached a
                // single time, while later calls skip straight to loading the values.
                this.m_OutputRangeInitialized = true;
                this.BaseMultiOutputRange.AddLabeledComboItems(ids, this.ReportController.SysInfo);
                // A new PelrinixRefController is built on every click from the controller's
                // SysInfo and ClientInfo as they are at that moment.
                this.BaseMultiOutputRange.RangeCodeSetClickReferButton += (sender, e) =>
                    this.OnRangeCodeSetClickReferButton(new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo), e);
            }
            PelrinixOutputRangeRefer.SetValues(this.BaseMultiOutputRange, this.OutputRangeCondition);
        }

        private void RetrieveOutputRangeValues()
        {
            PelrinixOutputRangeRefer.GetValues(this.BaseMultiOutputRange, this.OutputRangeCondition);
        }

        private BEPelrinixConditionBase OutputRangeCondition
        {
            get { return this.m_OutputRangeInitialized ? this.ReportController.CurrentConditionEntity : null; }
        }

        /// <summary>
        /// 出力範囲の参照ボタンが押されたら、段の項目のマスターの参照画面を開き、選んだコードを押した側の欄に入れます。
        /// 参照画面のない項目では取り消します（e.Cancel）。帳票ごとの項目は帳票がこのメソッドを上書きして扱います。
        /// </summary>
        protected virtual void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            PelrinixOutputRangeRefer.Show(this, this.BaseMultiOutputRange, pelrinixRefDialog, e);
        }

        /// <summary>参照画面で選んだコードを、出力範囲の参照ボタンを押した段の押した側（開始か終了）の欄に入れます。</summary>
        protected void SetCodeText(RefDataEventArgs.ClickControlType clickControl, string code)
        {
            this.BaseMultiOutputRange.SetCodeText(clickControl, code);
        }
    }
}
