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
        private bool m_OutputRangeInitialized;

        /// <summary>
        /// 出力範囲に項目の一覧を入れ、参照ボタンをつなぎます（最初に開いたときだけ）。一覧のない帳票では出しません。
        /// </summary>
        private void InitializeOutputRange()
        {
            if (this.m_OutputRangeInitialized || this.ReportController == null)
            {
                return;
            }
            this.m_OutputRangeInitialized = true;
            List<KomokuID> ids = this.ReportController.OutputRangeIDList;
            if (ids == null || ids.Count == 0)
            {
                return;
            }
            this.BaseMultiOutputRange.AddLabeledComboItems(ids, this.ReportController.SysInfo);
            this.BaseMultiOutputRange.Visible = true;
            this.BaseMultiOutputRange.RangeCodeSetClickReferButton += this.BaseMultiOutputRange_RangeCodeSetClickReferButton;
        }

        private BEPelrinixConditionBase OutputRangeCondition
        {
            get
            {
                return this.m_OutputRangeInitialized && this.BaseMultiOutputRange.Visible && this.ReportController != null
                    ? this.ReportController.CurrentConditionEntity : null;
            }
        }

        private void InitializeOutputRangeValues()
        {
            BEPelrinixConditionBase condition = this.OutputRangeCondition;
            if (condition == null)
            {
                return;
            }
            KomokuID[] ids = { condition.Hani1, condition.Hani2, condition.Hani3, condition.Hani4, condition.Hani5 };
            string[] froms = { condition.Hani1From, condition.Hani2From, condition.Hani3From, condition.Hani4From, condition.Hani5From };
            string[] tos = { condition.Hani1To, condition.Hani2To, condition.Hani3To, condition.Hani4To, condition.Hani5To };
            for (int i = 0; i < PelrinixMultiOutputRange.RowCount; i++)
            {
                PelrinixMultiOutputRangeRow row = this.BaseMultiOutputRange.GetRow(i);
                row.SelectID = ids[i];
                row.FromCodeText = froms[i];
                row.ToCodeText = tos[i];
            }
        }

        private void RetrieveOutputRangeValues()
        {
            BEPelrinixConditionBase condition = this.OutputRangeCondition;
            if (condition == null)
            {
                return;
            }
            PelrinixMultiOutputRange range = this.BaseMultiOutputRange;
            condition.Hani1 = range.GetRow(0).SelectID;
            condition.Hani1From = range.GetRow(0).FromCodeText;
            condition.Hani1To = range.GetRow(0).ToCodeText;
            condition.Hani2 = range.GetRow(1).SelectID;
            condition.Hani2From = range.GetRow(1).FromCodeText;
            condition.Hani2To = range.GetRow(1).ToCodeText;
            condition.Hani3 = range.GetRow(2).SelectID;
            condition.Hani3From = range.GetRow(2).FromCodeText;
            condition.Hani3To = range.GetRow(2).ToCodeText;
            condition.Hani4 = range.GetRow(3).SelectID;
            condition.Hani4From = range.GetRow(3).FromCodeText;
            condition.Hani4To = range.GetRow(3).ToCodeText;
            condition.Hani5 = range.GetRow(4).SelectID;
            condition.Hani5From = range.GetRow(4).FromCodeText;
            condition.Hani5To = range.GetRow(4).ToCodeText;
        }

        private void BaseMultiOutputRange_RangeCodeSetClickReferButton(object sender, RefDataEventArgs e)
        {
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
            string name = e.KomokuID.ToString();
            DialogResult status;
            string code = null;
            if (name.Contains("Tokuisaki") || name.StartsWith("Torihikisaki", StringComparison.Ordinal) && !name.Contains("Bunrui") && !name.Contains("Tantosya"))
            {
                PelrinixRefResult<BESakuinTms> result = pelrinixRefDialog.ShowTms(this, e.ReferButton, SakuinMasterTypeTms.Tokuisaki, 0, OnOffType.Off, e.InitializeCode);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.TokuisakiCode : null;
            }
            else if ((name.StartsWith("Syohin", StringComparison.Ordinal) || name.StartsWith("Shohin", StringComparison.Ordinal)) && !name.Contains("Bunrui") && !name.Contains("Komoku") && !name.Contains("Grp"))
            {
                PelrinixRefResult<BESakuinSms> result = pelrinixRefDialog.ShowSms(this, e.ReferButton, SakuinSystemType.All, SakuinMasterTypeSms.Syohin, OnOffType.Off, string.Empty, e.InitializeCode);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.SyohinCode : null;
            }
            else if (name.StartsWith("Shire", StringComparison.Ordinal) || name.StartsWith("Shiharaisaki", StringComparison.Ordinal))
            {
                PelrinixRefResult<BESakuinRms> result = pelrinixRefDialog.ShowRms(this, e.ReferButton, SakuinMasterTypeRms.Shiresaki, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.All);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.ShiresakiCode : null;
            }
            else if (name.StartsWith("Bumon", StringComparison.Ordinal) && !name.Contains("Group"))
            {
                PelrinixRefResult<BEEMSB> result = pelrinixRefDialog.ShowEmsb(this, e.ReferButton, e.InitializeCode);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.emsb_kbn : null;
            }
            else if (name.Contains("Tantosya") || name.Contains("Tantosha"))
            {
                PelrinixRefResult<BEEMST> result = pelrinixRefDialog.ShowEmst(this, e.ReferButton, e.InitializeCode);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.emst_kbn : null;
            }
            else if (name.StartsWith("Soko", StringComparison.Ordinal) || name.StartsWith("Souko", StringComparison.Ordinal))
            {
                PelrinixRefResult<BEEMS> result = pelrinixRefDialog.ShowEms(this, e.ReferButton, EmsId.Soko, e.InitializeCode);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.ems_kbn : null;
            }
            else if (name.StartsWith("Chokuso", StringComparison.Ordinal))
            {
                PelrinixRefResult<BESakuinYms> result = pelrinixRefDialog.ShowYms(this, e.ReferButton, OnOffType.Off, string.Empty, e.InitializeCode);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.ChokusosakiCode : null;
            }
            else if (name.StartsWith("Project", StringComparison.Ordinal))
            {
                PelrinixRefResult<BEPJMS> result = pelrinixRefDialog.ShowPjms(this, e.ReferButton, OnOffType.Off, e.InitializeCode);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.pjms_code : null;
            }
            else
            {
                e.Cancel = true;
                return;
            }
            e.DialogResult = status;
            if (code != null)
            {
                this.SetCodeText(e.ClickControl, code);
            }
        }

        /// <summary>
        /// 参照画面で選んだコードを、出力範囲の参照ボタンを押した段の押した側（開始か終了）の欄に入れます。
        /// </summary>
        /// <param name="clickControl">参照を開いた操作の種類</param>
        /// <param name="code">コード</param>
        protected void SetCodeText(RefDataEventArgs.ClickControlType clickControl, string code)
        {
            this.BaseMultiOutputRange.SetCodeText(clickControl, code);
        }
    }
}
