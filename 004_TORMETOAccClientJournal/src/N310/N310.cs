/*
 * Sets up journal slip printing. MainForm closes itself through the output-client interface and
 * checks whether an auto entry is usable. OutputController links its own condition dialog back to
 * itself and supplies the paper title, header and approval seal. It also builds a
 * JournalOutputDocument that takes the current debit/credit priority, and shifts the approval
 * columns left when fewer than five frames are used. SetDrCrMoneyMode only affects documents
 * created after it runs, because CreateOutputDocument copies the field when the document is made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.UITools;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.OutputTools;
using TORMETO.EDocIntegration;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.N310
{
    public partial class MainForm : JournalCommonClientBase, TORMETO.ClientTemplates.OutputClients.IOutputMainForm
    {
        /// <summary>
        /// 閉じる
        /// </summary>
        void TORMETO.ClientTemplates.OutputClients.IOutputMainForm.Close()
        {
            // Explicit interface implementation, so a call made through IOutputMainForm goes to
            // the form's own Close.
            base.Close();
        }

        private bool AdjustmentAutoIsValid(BEAuto auto)
        {
            // An auto entry passes only when manager, department and account are all unlocked, and
            // its MgrId is 0 or matches the controller's MgrId; for example, MgrId 7 with
            // controller MgrId 3 fails.
            return auto.MgrLockType == MasterLockType.None &&
                auto.BuLockType == MasterLockType.None &&
                auto.KmkLockType == MasterLockType.None &&
                (auto.MgrId == 0 || auto.MgrId == Controller.MgrId);
        }
    }

    /// <summary>
    /// 出力コントローラ
    /// </summary>
    public class OutputController : JournalOutputControllerBase<MainForm>
    {
        /// <summary>
        /// 貸借優先マスタ
        /// </summary>
        TaxDrCrPriority m_TaxDrCrPriority = default(TaxDrCrPriority);

        /// <summary>
        /// 出力条件ダイアログ
        /// </summary>
        OutputConditionDialog m_OutputConditionDialog = new OutputConditionDialog();

        /// <summary>
        /// 出力条件ダイアログ
        /// </summary>
        protected override TormetoOutputConditionDialog OutputConditionDialog
        {
            // Returns the instance created at field initialisation, which is the one the
            // constructor linked back to this controller.
            get { return m_OutputConditionDialog; }
        }

        /// <summary>
        /// 伝票タイトルプログラム名
        /// </summary>
        protected override string PaperTitleProgramName
        {
            get { return "N340"; }
        }

        /// <summary>
        /// 伝票タイトル用紙タイプ
        /// </summary>
        protected override PaperTitleType UsePaperTitleType
        {
            get { return PaperTitleType.KeiriPaperA4Tate6; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="outputConditionEx">出力条件</param>
        /// <param name="outputDesignCatalogList">出力帳票定義リスト</param>
        /// <param name="journalIdList">伝票ID配列</param>
        public OutputController(MainForm mainForm
                            , OutputConditionEx outputConditionEx
                            , List<BECommonOutputDesignCatalog> outputDesignCatalogList
                            , List<int> journalIdList)
            : base(mainForm, outputConditionEx, outputDesignCatalogList, journalIdList)
        {
            // Gives the dialog a back-reference so it can call into this controller.
            m_OutputConditionDialog.OutputController = this;
        }

        /// <summary>
        /// 出力実行前の準備を行います。
        /// </summary>
        protected override bool PreparationOutput(JournalExecuteState state)
        {
            ((JournalOutputDocument)state.TargetDocument()).OutputCondition = state.OutputCondition;
            // The cast relies on the target document being the JournalOutputDocument built by
            // CreateOutputDocument. This override always returns true.
            return true;
        }

        /// <summary>
        /// ヘッダ情報を設定します。
        /// </summary>
        /// <param name="outputEngine">出力エンジン</param>
        protected override void SetHeaderInfo(OutputEngine outputEngine)
        {
            // The header is wrapped in a one-element list below, so each document has exactly one
            // header record.
            var header = new BEJournalPrintHeader();
            {
                header.CompName = ConditionData.Comp.FormalName;
                header.Title = PaperTitle.Name;
                header.ApprovalLabel1 = ApprovalSeal.Caption1;
                header.ApprovalLabel2 = ApprovalSeal.Caption2;
                header.ApprovalLabel3 = ApprovalSeal.Caption3;
                header.ApprovalLabel4 = ApprovalSeal.Caption4;
                header.ApprovalLabel5 = ApprovalSeal.Caption5;
            }
            outputEngine.Document.Header = new List<BEJournalPrintHeader>() { header };
        }

        /// <summary>
        /// 出力用のレコード情報を作成します。
        /// </summary>
        /// <remarks>
        /// CreateOutputDocumentメソッドを追加するため、独自にこのメソッドは作る
        /// その際、CreateOutputDocumentメソッドで作るOutputDocumentのクラスを引数としてもらう
        /// </remarks>
        /// <param name="document">出力用の帳票</param>
        /// <param name="slipList">更新用の伝票情報リスト</param>
        /// <param name="conditionData">出力条件</param>
        protected override object CreateRecords(OutputDocument document, List<BEInputSlip> slipList, ConditionData conditionData)
        {
            // Conversion is left to the document itself, which already holds the seal and priority
            // given to it at creation; any other document type throws InvalidCastException here.
            return ((JournalOutputDocument)document).ConvertForPrint(slipList, conditionData);
        }

        /// <summary>
        /// 出力ドキュメントの作成
        /// </summary>
        /// <returns>出力ドキュメントインスタンス</returns>
        protected override ReportOutputDocumentBase CreateOutputDocument()
        {
            // Reads m_TaxDrCrPriority at this moment, so the value must be set through
            // SetDrCrMoneyMode beforehand.
            return new JournalOutputDocument()
            {
                ApprovalSeal = this.ApprovalSeal,
                TaxDrCrPriority = this.m_TaxDrCrPriority
            };
        }

        /// <summary>
        /// 貸借優先区分を設定します。
        /// </summary>
        /// <param name="drCrMode">貸借モード</param>
        public void SetDrCrMoneyMode(DrCrMode drCrMode)
        {
            // Only Dr maps to Debit; any other mode becomes Credit.
            m_TaxDrCrPriority = (drCrMode == DrCrMode.Dr) ? TaxDrCrPriority.Debit : TaxDrCrPriority.Credit;
        }

        protected override void AdjustDesignLayout(OutputDesignLayout outputDesignLayout)
        {
            base.AdjustDesignLayout(outputDesignLayout);
            // Runs after the base adjustment, so the shift works on positions the base has already
            // set.
            AdjustKeiriApprovalSeal(outputDesignLayout);
        }

        /// <summary>
        /// 経理承認欄の位置を承認枠数に合わせて調整する
        /// </summary>
        /// <param name="layout">OUTPUTITEM</param>
        private void AdjustKeiriApprovalSeal(OutputDesignLayout layout)
        {
            BEApprovalSeal approvalSeal = ApprovalSeal;
            // With five or more frames, the layout is left unchanged.
            if (approvalSeal.FrameCount < 5)
            {
                List<OutputItem> items = (List<OutputItem>)layout.GetItemCollection(OutputClass.Detail);
                float frameWidth = 0;
                // The width comes from the first detail item whose name contains "Approval". First
                // throws if there is no such item. If parsing fails, frameWidth stays 0 and
                // nothing moves.
                if (float.TryParse(items.First(item => item.Name.Contains("Approval")).Width, out frameWidth))
                {
                    // The shift equals one frame width per unused frame; for example, width 20
                    // with 3 frames gives 20 × 2 = 40.
                    frameWidth *= 5 - approvalSeal.FrameCount;
                }
                foreach (OutputItem item in items)
                {
                    float left = 0;
                    if (item.Name.Contains("Approval") && float.TryParse(item.Left, out left))
                    {
                        // Every approval item moves left by the same amount, so a Left of 100 with
                        // a shift of 40 becomes 60. Items whose Left does not parse keep their
                        // position.
                        item.Left = (left - frameWidth).ToString();
                    }
                }
            }
        }
    }
}
