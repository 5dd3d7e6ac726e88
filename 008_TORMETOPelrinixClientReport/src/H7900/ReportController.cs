/*
 * Controls the report's output flow. It hides output options the report does not offer. On load it
 * clears a saved date range that falls on or before SysInfo.DelYMD. It loads and saves application
 * settings through the CPH7900Factory client. In the background step it fetches the calculated
 * records, wraps each one in an H7900OutputEntity and runs ReportOutputDocument on them through
 * the output engine. Cancellation is checked before and after the server call and again at the
 * end. ColorItemName and SetColor share positional indexes into ColorSetting.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report.H7900;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H7900 {
    class ReportController : PelrinixReportOutputControllerBase<BEH7900Condition> {
        #region 簿価帳メソッド

        // 色オブジェクト⇔色行名
        public override string ColorItemName {
            get {
                // The position of each comma-separated entry is its index in
                // OutputCondition.ColorSetting. SetColor reads indexes 0, 1, 2, 5 and 8, which
                // match the five non-empty names. Empty entries are slots this report leaves
                // unused.
                return "罫線,タイトル行,明細行,,,毎名,,,マイナス値,,,,,,,";
            }
        }

        public ReportController(MainForm mainForm, IContainer container) :
            base(mainForm, container) {
        }

        // 帳票で固有で出力条件を作成する時のオーバーライド
        protected override void SetOutputCondition(OutputConditionEx OutputCondition) {
            // Excel, text file, preview and tabular output, and the print-settings button are all
            // turned off, so this report only offers the remaining output paths.
            base.OutputCondition.ExcelVisible = false;
            base.OutputCondition.TextFileVisible = false;
            base.OutputCondition.PreviewVisible = false;
            base.OutputCondition.TabularEnabled = false;
            base.OutputCondition.ButtonPrintSettingsVisible = false;
        }

        public override bool Load() {
            // The base load runs first, so the conditions it fills in ConditionCollection are the
            // ones adjusted below.
            bool result = base.Load();

            base.ConditionCollection.ForEach(condition => {
                // If either bound is set and is not later than SysInfo.DelYMD, both bounds are
                // cleared together, so a half-valid range is never kept. For example, a From on or
                // before DelYMD clears From and To even when To is later.
                if (!condition.CalcDateFrom.IsEmpty() && condition.CalcDateFrom <= SysInfo.DelYMD) {
                    condition.CalcDateFrom = IntDate.Empty;
                    condition.CalcDateTo = IntDate.Empty;
                } else if (!condition.CalcDateTo.IsEmpty() && condition.CalcDateTo <= SysInfo.DelYMD) {
                    condition.CalcDateFrom = IntDate.Empty;
                    condition.CalcDateTo = IntDate.Empty;
                }
            });

            return result;
        }

        protected override BusinessEntityResult<List<BEAMC>> GetAMC() {
            // Settings are read and written through a new client from CPH7900Factory, keyed by
            // CallerId.
            return CPH7900Factory.Create().LoadPelrinixApp(CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList) {
            CPH7900Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        protected override List<KomokuID> GetKey1IDList() {
            // These are the grouping keys the user can pick. With KomokuIDNone the document prints
            // a company-wide title, and it emits no level-2 bookmarks.
            return new List<KomokuID> {
                KomokuID.KomokuIDNone,
                KomokuID.BumonGroup,
                KomokuID.Tantobumon,
                KomokuID.MainTantobumon,
            };
        }

        protected override OutputWorkerStateBase CreateDisplayViewState(BEH7900Condition condition, OutputConditionEx outputCondition) {
            return new OutputWorkerStateBase(condition, outputCondition);
        }

        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition) {
            // ドキュメントを作成
            return new ReportOutputDocument();
        }

        // バックグラウンド処理
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine) {
            BEH7900Condition targetCondition = workerState.Condition;
            OutputConditionEx targetOutputCondition = workerState.OutputCondition;

            // 中断処理
            if (context.Cancel) {
                // Setting the engine's Cancel flag and returning stops output. The same check runs
                // after the server call and again at the end, so a cancel during the slow call is
                // also honoured.
                outputEngine.Cancel = true;
                return;
            }

            // 仕訳集計の取得
            var repH7900 = CPH7900Factory.Create().CalculateOutput(this.CallerId, targetCondition);

            // 中断処理
            if (context.Cancel) {
                outputEngine.Cancel = true;
                return;
            }

            // An Ok status with a null Target adds nothing and continues. An Error status is
            // stored in ErrorInfo for the caller to report. Any other status falls through to the
            // final cancel check.
            if (repH7900.Status == BusinessStatus.Ok) {
                if (repH7900.Target != null) {
                    var addList = repH7900.Target;

                    // 出力対象を追加
                    if (!AddEntityList(engine: outputEngine, addList: addList)) {
                        outputEngine.Cancel = true;
                        return;
                    }
                }
            } else if (repH7900.Status == BusinessStatus.Error) {
                workerState.ErrorInfo = repH7900;
                return;
            }

            // 中断処理
            if (context.Cancel) {
                outputEngine.Cancel = true;
                return;
            }
        }

        // 引数 addList の Entity 達をエンジンの中身に追加
        private bool AddEntityList(OutputEngine engine, List<BEH7900CL> addList) {
            // A null addList still adds an empty record list and runs the document.
            List<H7900OutputEntity> outputTaget = new List<H7900OutputEntity>();
            if (addList != null) {
                // Each server record gets its own output entity, copied through the
                // H7900OutputEntity constructor.
                addList.ForEach(H7900 => outputTaget.Add(new H7900OutputEntity(H7900)));
            }

            engine.Document.AddRecords(outputTaget);

            // The document runs right away, and only an Ok status counts as success.
            return (engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok);
        }
#endregion

#region 状態リストの作成

        // 帳票固有のレイアウトを取得する
        protected override OutputDesignLayout GetOutputDesignLayout() {
            string designLayoutName = "TORMETO.Pelrinix.H7900.OutputDesign";

            var editor = new LayoutEditorH7900(); // 帳票固有のレイアウトエディタ
            // The report-specific editor builds the layout from this design name for the current
            // caller.
            return editor.Edit(CallerId, designLayoutName);
        }

        // 帳票固有の色設定
        protected override void SetColor(OutputEngine outputEngine) {
            // The indexes match the positions in ColorItemName: 0 is the ruled lines, 1 the title
            // row, 2 the detail rows, 5 the Key1 name and 8 negative values.
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Meisai"].ForeColor = this.OutputCondition.ColorSetting[2];

            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
        }

        // 帳票単位で EXCEL出力の詳細設定を上書きする場合に、このメソッドで上書きする
        protected override OutputDesignLayout GetOutputDesignLayoutExcel() {
            return null;
        }
#endregion

        protected override string MakeEDocSummary(BEH7900Condition condition) {
            // The summary is fixed and does not depend on the condition passed in.
            return "仕訳集計表";
        }
    }
}
