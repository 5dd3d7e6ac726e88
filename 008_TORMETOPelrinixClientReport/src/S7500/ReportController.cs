/*
 * Drives the S7500 report: it asks the CPS7500 service proxy for rows for a condition, turns them
 * into S7500OutputEntity records and hands them to the output engine through a
 * ReportOutputDocument. ExecuteOutputHelper calls CalculateOutput. AddEntityList then builds the
 * records, adds them to the engine's document and executes it. The wait context's cancel flag is
 * checked around each step. The design layout, the hidden address columns and the indented text
 * for printed output depend on the tabular option and the condition's IsJyusyo flag. Saved app
 * settings are loaded and stored through the same proxy.
 */
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace TORMETO.Pelrinix.Client.Report.S7500
{
    public class ReportController : PelrinixReportOutputControllerBase<BES7500Condition>
    {
        /// <summary>
        /// Comma-separated color slot labels. Only slots 0, 1, 2, 7 and 8 are named, and these are
        /// exactly the ColorSetting indices that SetColor reads.
        /// </summary>
        public override string ColorItemName => "罫線,タイトル行,明細行,,,,,期間合計,マイナス値,,,,,,,";
        public ReportController(MainForm mainForm, IContainer container)
          : base(mainForm, container)
        {
        }

        protected override bool InitializeConditionData()
        {
            // The title number is taken from the first condition's Kamoku only after the base
            // initialization succeeds; a false from the base is passed on unchanged.
            if (!base.InitializeConditionData())
                return false;
            this.TitleNo = (short)this.ConditionCollection[0].Kamoku;
            return true;
        }

        public override void DataPrev()
        {
            // Restores the previous conditions by copying each old entry onto the entry at the
            // same index. ConditionCollection must therefore hold at least as many entries as
            // OldConditionCollection, and TitleNo is then refreshed from the restored first
            // condition.
            if (this.ConditionCollection == null || this.OldConditionCollection == null)
                return;
            for (int index = 0; index < this.OldConditionCollection.Count; ++index)
                this.OldConditionCollection[index].CopyTo((BEPelrinixConditionBase)this.ConditionCollection[index]);
            this.TitleNo = (short)this.ConditionCollection[0].Kamoku;
        }

        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {
            // Turns off the text-file, preview and print-settings options on the controller's
            // output condition.
            this.OutputCondition.TextFileVisible = false;
            this.OutputCondition.PreviewVisible = false;
            this.OutputCondition.ButtonPrintSettingsVisible = false;
        }

        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Each load or save creates a new proxy from the factory and passes the caller id.
            return CPS7500Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPS7500Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        protected override PelrinixReportControllerBase<BES7500Condition>.OutputWorkerStateBase CreateDisplayViewState(
          BES7500Condition condition,
          OutputConditionEx outputCondition)
        {
            return new PelrinixReportControllerBase<BES7500Condition>.OutputWorkerStateBase(condition, outputCondition);
        }

        protected override void ExecuteOutputHelper(
          WaitContext context,
          PelrinixReportControllerBase<BES7500Condition>.OutputWorkerStateBase workerState,
          OutputEngine outputEngine)
        {
            BES7500Condition condition = workerState.Condition;
            OutputConditionEx outputCondition = workerState.OutputCondition;
            // Cancellation is checked before the service call, after it returns and after the
            // records are output. A cancel at any of these points only sets the engine's Cancel
            // flag.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
            }
            else
            {
                // The condition goes to the service, which returns the report rows together with a
                // status.
                BusinessEntityResult<List<BES7500>> List = CPS7500Factory.Create().CalculateOutput(this.CallerId, condition);
                if (context.Cancel)
                {
                    outputEngine.Cancel = true;
                }
                else
                {
                    // If the call fails, its error is kept for the caller to show; if it returns no
                    // list, nothing is added and the engine is cancelled.
                    if (List.Status != BusinessStatus.Ok)
                    {
                        workerState.ErrorInfo = List;
                    }
                    else if (List.Target == null || !this.AddEntityList(outputEngine, List.Target))
                    {
                        outputEngine.Cancel = true;
                    }
                    else if (context.Cancel)
                    {
                        outputEngine.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one output entity per row, adds the whole list to the document as records and
        /// runs the current document, returning true only when execution reports Ok. With a null
        /// list, an empty record list is still added and executed.
        /// </summary>
        private bool AddEntityList(OutputEngine engine, List<BES7500> addList)
        {
            List<S7500OutputEntity> outputTarget = new List<S7500OutputEntity>();
            // The document header is cast to a list of conditions, and only its first entry is
            // read.
            BES7500Condition bes7500Condition = ((List<BES7500Condition>)(object)engine.Document.Header)[0];
            // For Excel output, rows are wrapped as they are; the indented text columns are filled
            // only for printed output.
            bool flag1 = engine.DocumentHeader.OutputType == OutputType.Excel;

            if (addList != null)
            {
                if (flag1)
                {
                    addList.ForEach(S7500 => outputTarget.Add(new S7500OutputEntity(S7500)));
                }
                else
                {
                    // With addresses on, every row except a total row gets up to three indented
                    // text lines below the code-and-name line.
                    if (bes7500Condition.IsJyusyo)
                    {
                        addList.ForEach(S7500 =>
                        {
                            S7500OutputEntity entity = new S7500OutputEntity(S7500);
                            outputTarget.Add(entity);
                            // Indents are ShireKeta plus 2 spaces, or plus 6 for a deeper line.
                            // For example, with ShireKeta 6 they are 8 and 12 spaces.
                            int shireKeta = this.SysInfo.ShireKeta;
                            switch (S7500.DataKubun)
                            {
                                case BES7500.DataKubunType.TorihikisakiDetailHeadColumn:
                                    entity.Torihikisaki1 = KomokuEdit.EditCode(KomokuID.TorihikisakiCode, this.SysInfo, S7500.TorihikisakiCode, S7500.TorihikisakiMei1, (string)null);
                                    break;
                                case BES7500.DataKubunType.TorihikisakiNashi:
                                    entity.Sonota = new string(' ', shireKeta + 2) + "その他";
                                    break;
                                case BES7500.DataKubunType.TorihikisakiGokei:
                                    // Total rows are still added to the list, but this return
                                    // leaves the lambda before any address lines are set.
                                    return;
                            }
                            string str1 = (string)null;
                            string str2 = (string)null;
                            string str3 = (string)null;
                            // When a second name exists, it takes the first extra line at the
                            // deeper indent and the two address lines move down one slot.
                            // Otherwise the address lines start in Torihikisaki2 and Torihikisaki4
                            // stays null.
                            if (!PelrinixStringTool.IsNullOrEmpty(S7500.TorihikisakiMei2))
                            {
                                str1 = new string(' ', shireKeta + 2 + 4) + S7500.TorihikisakiMei2;
                                str2 = new string(' ', shireKeta + 2) + S7500.Jyusyo1;
                                str3 = new string(' ', shireKeta + 2 + 4) + S7500.Jyusyo2;
                            }
                            else
                            {
                                str1 = new string(' ', shireKeta + 2) + S7500.Jyusyo1;
                                str2 = new string(' ', shireKeta + 2 + 4) + S7500.Jyusyo2;
                            }
                            entity.Torihikisaki2 = str1;
                            entity.Torihikisaki3 = str2;
                            entity.Torihikisaki4 = str3;
                        });
                    }
                    else
                    {
                        // Without addresses, only the header row and the other-row get text. These
                        // are the code-and-name line, plus the second name at a ShireKeta + 6
                        // indent. Every other kind, including totals, keeps only what the
                        // constructor set.
                        addList.ForEach(S7500 =>
                        {
                            S7500OutputEntity entity = new S7500OutputEntity(S7500);
                            outputTarget.Add(entity);
                            switch (S7500.DataKubun)
                            {
                                case BES7500.DataKubunType.TorihikisakiDetailHeadColumn:
                                    entity.Torihikisaki1 = KomokuEdit.EditCode(KomokuID.TorihikisakiCode, this.SysInfo, S7500.TorihikisakiCode, S7500.TorihikisakiMei1, (string)null);
                                    entity.Torihikisaki2 = new string(' ', this.SysInfo.ShireKeta + 2 + 4) + S7500.TorihikisakiMei2;
                                    break;
                                case BES7500.DataKubunType.TorihikisakiNashi:
                                    entity.Sonota = new string(' ', this.SysInfo.ShireKeta + 2) + "その他";
                                    break;
                            }
                        });
                    }
                }
            }
            // The records are passed as a single list object, and the document is executed once
            // per call.
            engine.Document.AddRecords((object)outputTarget);
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;
        }

        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string DesignName;
            // Three designs are possible: tabular with addresses, tabular without, and the
            // non-tabular one, which is used whatever IsJyusyo is.
            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                if (this.CurrentCondition.IsJyusyo)
                    DesignName = "TORMETO.Pelrinix.S7500.Table4.OutputDesign";
                else
                    DesignName = "TORMETO.Pelrinix.S7500.Table.OutputDesign";
            }
            else
                DesignName = "TORMETO.Pelrinix.S7500.OutputDesign";
            return new PelrinixReportLayoutEditor().Edit(this.CallerId, DesignName);
        }

        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            return (OutputDocument)new ReportOutputDocument(OutputCondition);
        }

        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // The Excel design is fetched by a fixed name through the base helper rather than
            // through the layout editor used for print.
            return PelrinixOutputControllerBase.GetDesign(this.CallerId, "TORMETO.Pelrinix.S7500.ExcelDesign");
        }

        protected override void SetColor(OutputEngine outputEngine)
        {
            // Each index matches a named slot in ColorItemName.
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Total"].ForeColor = this.OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
        }

        protected override List<string> GetInvisibleTypeList()
        {
            List<string> stringList = new List<string>();
            // When addresses are off, both address columns are hidden; otherwise the list is empty
            // and no column is hidden.
            if (!this.CurrentCondition.IsJyusyo)
            {
                stringList.Add("ColJyusyo1");
                stringList.Add("ColJyusyo2");
            }
            return stringList;
        }

        protected override string MakeEDocSummary(BES7500Condition condition)
        {
            // Program key S750001 gets one title and every other key gets the other;
            // ReportOutputDocument picks sheet names and page titles by the same test.
            return !(((BEPelrinixConditionBase)condition).ProgramKey == "S750001") ? "未払金の明細表" : "買掛金の明細表";
        }
    }
}
