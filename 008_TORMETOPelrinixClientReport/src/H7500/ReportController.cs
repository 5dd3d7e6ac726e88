/*
 * Drives output of the H7500 report. It loads and saves application master entries through the
 * CPH7500 proxy and fetches calculated rows for a BEH7500Condition. Each row becomes an
 * H7500OutputEntity carrying indented name and address text, and the rows are handed to the output
 * engine. The base controller calls these overrides, and ExecuteOutputHelper runs with the worker
 * state built by CreateDisplayViewState, checking the wait context for cancellation around each
 * step. Layout choice, colours and hidden columns follow the current condition's IsJyusyo flag and
 * the tabular setting, while ReportOutputDocument assigns row types and inserts extra address rows
 * during rendering.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;

namespace TORMETO.Pelrinix.Client.Report.H7500
{
    /// <summary>
    /// リポートコントローラ
    /// </summary>
    public class ReportController : PelrinixReportOutputControllerBase<BEH7500Condition>
    {
        /// <summary>
        /// 着色項目名
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // Comma-separated colour slot names, where empty entries are unused slots. The
                // non-empty positions 0, 1, 2, 7 and 8 are exactly the ColorSetting indices
                // SetColor reads, so adding or moving a name here has to be matched there.
                return "罫線,タイトル行,明細行,,,,,期間合計,マイナス値,,,,,,,";
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="container">コンポーネントコンテナ</param>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
        }

        /// <summary>
        /// 出力条件を設定します。
        /// </summary>
        /// <param name="OutputCondition">出力条件クラス</param>
        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {
            // Only the text-file, preview and print-settings controls are switched off; every
            // other output option keeps its inherited setting.
            this.OutputCondition.TextFileVisible = false;
            this.OutputCondition.PreviewVisible = false;
            this.OutputCondition.ButtonPrintSettingsVisible = false;
        }

        /// <summary>
        /// アプリケーションマスタを取得します。
        /// </summary>
        /// <returns>アプリケーションマスタリスト</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // A fresh proxy is built from the factory on each call, and both loading and saving
            // pass CallerId.
            return CPH7500Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// アプリケーションマスタを保存します。
        /// </summary>
        /// <param name="amcList">アプリケーションマスタリスト</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPH7500Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        protected override PelrinixReportControllerBase<BEH7500Condition>.OutputWorkerStateBase CreateDisplayViewState(BEH7500Condition condition, OutputConditionEx outputCondition)
        {
            // Wraps the condition and output condition in the base worker state.
            // ExecuteOutputHelper later reads both back from it and stores any fetch error in its
            // ErrorInfo.
            return new OutputWorkerStateBase(condition, outputCondition);
        }
        protected override void ExecuteOutputHelper(WaitContext context, PelrinixReportControllerBase<BEH7500Condition>.OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            //変数設定
            BEH7500Condition condition = workerState.Condition;
            OutputConditionEx outputCondition = workerState.OutputCondition;

            // Cancellation is checked before the server call, after it, and after the records are
            // executed. Each check sets outputEngine.Cancel and returns, so a cancel requested
            // during a long fetch still stops output before anything is added.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }
            //データ取得
            BusinessEntityResult<List<BEH7500>> calculateOutput = CPH7500Factory.Create().CalculateOutput(CallerId, condition);
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }
            // A failed status keeps its error for the caller to show. A null Target adds no
            // records; only a failure inside AddEntityList cancels the output.
            if (calculateOutput.Status != BusinessStatus.Ok)
            {
                workerState.ErrorInfo = calculateOutput;
                return;
            }
            if (calculateOutput.Target != null)
            {
                OutputEngine engine = workerState.OutputEngine;
                // AddEntityList both adds the records and executes the document, so false here
                // means execution did not report Ok.
                if (!this.AddEntityList(outputEngine, calculateOutput.Target))
                {
                    outputEngine.Cancel = true;
                    return;
                }
            }
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// エンティティリストを追加します。
        /// </summary>
        /// <param name="engine">エンジン</param>
        /// <param name="addList">追加エンティティリスト</param>
        /// <returns>処理状態(True:正常終了,False:異常終了)</returns>
        private bool AddEntityList(OutputEngine engine, List<BEH7500> addList)
        {
            List<H7500OutputEntity> outputTarget = new List<H7500OutputEntity>();
            // The document header has to be a list of conditions with at least one element, and
            // only its first element is used.
            BEH7500Condition condition = ((List<BEH7500Condition>)(object)engine.Document.Header)[0];
            // Excel output always takes the plain path below, one entity per row with no extra
            // text, whatever IsJyusyo says.
            bool isTabular = engine.DocumentHeader.OutputType == OutputType.Excel;

            if (addList != null)
            {
                if (isTabular)
                {
                    //項目表印刷
                    addList.ForEach(delegate(BEH7500 H7500)
                    {
                        outputTarget.Add(new H7500OutputEntity(H7500));
                    });
                }
                else if (condition.IsJyusyo)
                {
                    //住所印刷
                    addList.ForEach(delegate(BEH7500 H7500)
                    {
                        // The entity is added before the switch, so a Total row stays in the
                        // output; only its name and address text are skipped.
                        H7500OutputEntity entity = new H7500OutputEntity(H7500);
                        outputTarget.Add(entity);

                        //先頭スペース数
                        int sp = this.SysInfo.TokuisakiKeta + 2;

                        switch (H7500.DataKubun)
                        {
                            case BEH7500.DataKubunType.Tokuisaki:
                                entity.Tokuisaki1 = KomokuEdit.EditCode(KomokuID.Tokuisaki, this.SysInfo, H7500.TokuisakiCode, H7500.TokuisakiMei1, null);
                                break;

                            case BEH7500.DataKubunType.Sonota:
                                entity.Sonota = new string(' ', sp) + "その他";
                                break;

                            case BEH7500.DataKubunType.Total:
                                // Leaves the delegate for this row only; ForEach goes on with the
                                // next item.
                                return;
                        }

                        string dispName1 = null;
                        string dispName2 = null;
                        string dispName3 = null;

                        // With a second name, three lines are filled: name 2 at sp + 4, address 1
                        // at sp, and address 2 at sp + 4 in Tokuisaki4. Without it, addresses 1
                        // and 2 move up into Tokuisaki2 and Tokuisaki3, and Tokuisaki4 stays null.
                        if (!PelrinixStringTool.IsNullOrEmpty(H7500.TokuisakiMei2))
                        {
                            dispName1 = new string(' ', sp + 4) + H7500.TokuisakiMei2;
                            dispName2 = new string(' ', sp) + H7500.Jyusyo1;
                            dispName3 = new string(' ', sp + 4) + H7500.Jyusyo2;
                        }
                        else
                        {
                            dispName1 = new string(' ', sp) + H7500.Jyusyo1;
                            dispName2 = new string(' ', sp + 4) + H7500.Jyusyo2;
                            dispName3 = null;
                        }
                        entity.Tokuisaki2 = dispName1;
                        entity.Tokuisaki3 = dispName2;
                        entity.Tokuisaki4 = dispName3;
                    });
                }
                else
                {
                    //項目印刷
                    addList.ForEach(delegate(BEH7500 H7500)
                    {
                        H7500OutputEntity entity = new H7500OutputEntity(H7500);
                        outputTarget.Add(entity);

                        //先頭スペース数
                        int sp = this.SysInfo.TokuisakiKeta + 2;

                        switch (H7500.DataKubun)
                        {
                            case BEH7500.DataKubunType.Tokuisaki:
                                entity.Tokuisaki1 = KomokuEdit.EditCode(KomokuID.Tokuisaki, this.SysInfo, H7500.TokuisakiCode, H7500.TokuisakiMei1, null);
                                // In item mode the second name line is set for every customer row,
                                // so an empty TokuisakiMei2 yields a line of spaces only.
                                entity.Tokuisaki2 = new string(' ', sp + 4) + H7500.TokuisakiMei2;
                                break;

                            case BEH7500.DataKubunType.Sonota:
                                entity.Sonota = new string(' ', sp) + "その他";
                                break;

                            case BEH7500.DataKubunType.Total:
                            default:
                                break;
                        }
                    });
                }

            }
            // Also runs when addList is null, adding an empty list before the document is
            // executed.
            engine.Document.AddRecords(outputTarget);

            // True only when execution reports BusinessStatus.Ok; the caller treats anything else
            // as a reason to cancel.
            return (engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok);
        }

        /// <summary>
        /// Reportの出力設計情報ファイルを取得します。
        /// </summary>
        /// <returns>Reportの出力設計情報ファイル</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string designName;

            // Three designs are possible: tabular with address (Table4), tabular without address
            // (Table), and the standard form for non-tabular output. The chosen name is passed
            // with CallerId to the layout editor.
            if (OutputCondition.OtherOutputCondition.IsTabular)
            {
                if (CurrentCondition.IsJyusyo)
                {
                    designName = "TORMETO.Pelrinix.H7500.Table4.OutputDesign";
                }
                else
                {
                    designName = "TORMETO.Pelrinix.H7500.Table.OutputDesign";
                }
            }
            else
            {
                designName = "TORMETO.Pelrinix.H7500.OutputDesign";
            }
            return new PelrinixReportLayoutEditor().Edit(this.CallerId, designName);
        }

        /// <summary>
        /// OutputDocumentを取得します。
        /// </summary>
        /// <param name="OutputCondition">出力条件クラス</param>
        /// <returns>OutputDocument</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            return new ReportOutputDocument(OutputCondition);
        }

        /// <summary>
        /// Excelの出力設計情報ファイルを取得します。
        /// </summary>
        /// <returns>Excelの出力設計情報ファイル</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel output uses one fixed design whatever the condition.
            return GetDesign(this.CallerId, "TORMETO.Pelrinix.H7500.ExcelDesign");
        }

        /// <summary>
        /// ReportDocumentに色を設定します。
        /// </summary>
        /// <param name="outputEngine">OutputEngineクラス</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Indices 0, 1, 2, 7 and 8 line up with the non-empty ColorItemName entries, colouring
            // the line pen and the title, detail, total and minus colour types.
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Total"].ForeColor = OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// 非表示にする項目リストを返します。
        /// </summary>
        /// <returns>非表示にする項目リスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            List<string> invisibleList = new List<string>();

            // The address columns show only when IsJyusyo is set; in that case the returned list
            // is empty.
            if (!this.CurrentCondition.IsJyusyo)
            {
                //住所印刷
                invisibleList.Add("ColJyusyo1");
                invisibleList.Add("ColJyusyo2");
            }

            return invisibleList;
        }

        protected override string MakeEDocSummary(BEH7500Condition condition)
        {
            // Fixed summary text; the condition is not consulted.
            return "売掛金の明細表";
        }
    }
}
