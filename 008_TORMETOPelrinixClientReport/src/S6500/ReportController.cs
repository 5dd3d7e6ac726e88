/*
 * Drives the S6500 report screen and its print and Excel output. It builds report conditions from
 * the settings returned by GetAMC and fetches report rows through the CPS6500Factory proxy using
 * CallerId. For the screen, it fills the view document with the raw rows and with cloned copies.
 * For output, it picks a design layout from the tabular flag and Key3, applies colours, fetches
 * the rows again, and hands them to the output engine. CurrentCondition, OutputCondition and
 * CallerId come from the base controller and steer layout choice, hidden columns and colouring.
 */
namespace TORMETO.Pelrinix.Client.Report.S6500
{
    using TORMETO.BaseFramework;
    using TORMETO.ClientProxy;
    using TORMETO.ClientTemplates.OutputClients;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.ClientProxy;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.Pelrinix.Common;
    using TORMETO.OutputTools;
    using TORMETO.UITools;
    using TORMETO.Pelrinix.Tools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using TORMETO.Controls;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Design;
    using TORMETO.EBTool;
    using TORMETO.ClientTemplates;
    using TORMETO.EDocIntegration;
    using TORMETO.BusinessEntity;

    /// <summary>
    /// Controller for S6500; the base class calls the protected overrides for settings, conditions,
    /// data retrieval, view refresh and output.
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES6500Condition>
    {
        /// <summary>
        /// Narrows the base view state to this report's worker state; the cast holds because
        /// CreateDisplayViewState only ever creates OutputWorkerState.
        /// </summary>
        private ReportController.OutputWorkerState DisplayViewState
        {
            get
            {
                return ((ReportController.OutputWorkerState)base.DisplayViewState);
            }

            set
            {
                base.DisplayViewState = value;
            }
        }

        /// <summary>
        /// Typed access to the form handed to the constructor.
        /// </summary>
        public MainForm MainForm
        {
            get
            {
                return ((MainForm)base.MainForm);
            }
        }

        /// <summary>
        /// Comma-separated colour slot names, one per ColorSetting index read in SetColor; the
        /// blank slot at index 6 and the trailing blanks are positions SetColor never reads.
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                return "罫線,タイトル行,明細行,期日／支払先計,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,";
            }
        }

        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // The condition dialog keeps a reference back to this controller.
            this.m_ConditionDialog = new ConditionDialog(this);
        }

        public override bool Load()
        {
            bool retFlg = base.Load();

            // Text-file output is hidden for this report; the base result is returned unchanged.
            this.OutputCondition.TextFileVisible = false;

            return retFlg;
        }

        /// <summary>
        /// Loads the stored settings for this caller through the report proxy.
        /// </summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            return CPS6500Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// Writes the settings list back through the same proxy used by GetAMC.
        /// </summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPS6500Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// The first condition's display and width digits are copied to every later condition, e.g.
        /// a first entry of 10/20 makes all others 10/20; First() throws if the base returns an
        /// empty list.
        /// </summary>
        protected override List<BES6500Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            List<BES6500Condition> conditionList = base.CreateConditionList(amcCollection);

            // 取引名称設定のみ指定の値を使用する
            BES6500Condition translation = conditionList.First();
            foreach (BES6500Condition current in conditionList.Skip(1))
            {
                current.TorihikisakiDisplayDigits = translation.TorihikisakiDisplayDigits;
                current.TorihikisakiWidthDigits = translation.TorihikisakiWidthDigits;
            }

            return (conditionList);
        }

        /// <summary>
        /// Before the base closes, every condition whose ProgramKey is not "S650001" has both digit
        /// settings reset to 0, so only that condition keeps its own values; ToList fixes the set
        /// before the loop changes items.
        /// </summary>
        public override bool Closing()
        {
            foreach (var currentProcess in this.ConditionCollection
                                            .Where(condition => ((BEPelrinixConditionBase)condition).ProgramKey != "S650001")
                                            .ToList())
            {
                currentProcess.TorihikisakiDisplayDigits = 0;
                currentProcess.TorihikisakiWidthDigits = 0;
            }

            return base.Closing();
        }

        /// <summary>
        /// Returns a new list, in input order, of Clone() results; the `as` cast puts null in the
        /// list if a clone is not a BES6500, and a null input list throws.
        /// </summary>
        public List<BES6500> CreateDisplayData(List<BES6500> beS6500Collection)
        {
            List<BES6500> cloneCollection = new List<BES6500>();

            beS6500Collection.ForEach((Action<BES6500>)((BES6500 entity) =>
            {
                cloneCollection.Add(entity.Clone() as BES6500);
            }));

            return cloneCollection;
        }

        /// <summary>
        /// Choices for the first grouping key, including None.
        /// </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            return new List<KomokuID>()
                 {
                  KomokuID.None,
                  KomokuID.Jigyousho,
                  KomokuID.SyuzeiKubun,
                  KomokuID.ShiwakeKamoku,
                  KomokuID.Tanto,
                  KomokuID.Bumon,
                  KomokuID.Segment1,
                  KomokuID.Segment2,
                  KomokuID.Segment3,
                 };
        }

        /// <summary>
        /// Same choices as Key1, so both keys can be left unset.
        /// </summary>
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>()
                 {
                  KomokuID.None,
                  KomokuID.Jigyousho,
                  KomokuID.SyuzeiKubun,
                  KomokuID.ShiwakeKamoku,
                  KomokuID.Tanto,
                  KomokuID.Bumon,
                  KomokuID.Segment1,
                  KomokuID.Segment2,
                  KomokuID.Segment3,
                 };
        }

        /// <summary>
        /// Key3 has no None: it is always Kijitsu or Shiharaisaki, which decides the layouts chosen
        /// in GetOutputDesignLayout and GetOutputDesignLayoutExcel.
        /// </summary>
        protected override List<KomokuID> GetKey3IDList()
        {
            return new List<KomokuID>()
                 {
                  KomokuID.Kijitsu,
                  KomokuID.Shiharaisaki,
                 };
        }

        /// <summary>
        /// Range choices list Shiharaisaki where the key lists have Jigyousho.
        /// </summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID>()
                 {
                  KomokuID.None,
                  KomokuID.Shiharaisaki,
                  KomokuID.SyuzeiKubun,
                  KomokuID.ShiwakeKamoku,
                  KomokuID.Tanto,
                  KomokuID.Bumon,
                  KomokuID.Segment1,
                  KomokuID.Segment2,
                  KomokuID.Segment3,
                 };
        }

        /// <summary>
        /// Column keys for the item columns, in display order.
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem>()
                 {
                  new KomokuItem("TreeView"),
                  new KomokuItem("Syubetsu"),
                  new KomokuItem("Kijitsu"),
                  new KomokuItem("Shiharaibi"),
                  new KomokuItem("DenpyoNo"),
                  new KomokuItem("ShiharaisakiKey"),
                  new KomokuItem("ShiharaiGaku"),
                  new KomokuItem("Number"),
                  new KomokuItem("Tekiyomei"),
                 };
        }

        /// <summary>
        /// Factory the base uses, which guarantees the casts on DisplayViewState and in
        /// ExecuteOutputHelper succeed.
        /// </summary>
        protected override PelrinixReportControllerBase<BES6500Condition>.OutputWorkerStateBase CreateDisplayViewState(BES6500Condition condition, OutputConditionEx outputCondition)
        {
            return new ReportController.OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// Fetches the rows for the screen; the result reaches ReflectedViewDocument as resultBase.
        /// </summary>
        protected override BusinessResult CalculateOutput(BES6500Condition condition)
        {
            return CPS6500Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            BusinessEntityResult<List<BES6500>> stResult = resultBase as BusinessEntityResult<List<BES6500>>;
            ViewDocument currentView = (ViewDocument)view;

            // Both lists are cleared first so a repeated refresh replaces rather than appends.
            currentView.AllResult.Clear();
            // AllResult holds the very instances returned by the call.
            currentView.AllResult.AddRange(stResult.Target);
            currentView.ReportResult.Clear();
            // ReportResult gets the clones from CreateDisplayData rather than the same instances.
            currentView.ReportResult.AddRange(this.CreateDisplayData(stResult.Target));
        }

        protected override void ExecuteOutputHelper(WaitContext context, PelrinixReportControllerBase<BES6500Condition>.OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // Per-document step: filters and converts the rows, adds them, and runs the page;
            // OutputHelper passes outputEngine itself as engine, so both names refer to one
            // object.
            Func<OutputEngine, List<BES6500>, bool> addS6500List = (engine, reportList) =>
            {
                ReportOutputDocument currentOutputDocument = engine.Document as ReportOutputDocument;
                List<S6500OutputEntity> outputTarget = new List<S6500OutputEntity>();

                // 表形式の場合は支払額計のレコードを出力対象から除外
                if (outputEngine.DocumentHeader.OutputType == OutputType.Tabular)
                {
                    // RemoveAll changes the fetched list in place, so the subtotal rows are gone
                    // for anything later reading dataResult.Target.
                    reportList.RemoveAll((BES6500 report) =>
                    {
                        return (report.DataKubun == BES6500.DataKubunType.ShiharaiGakuKei);
                    });
                }

                // 形式設定の定義に合わせたデータリストに変換
                reportList.ForEach((BES6500 report) =>
                {
                    // One output entity per remaining row, same order.
                    outputTarget.Add(new S6500OutputEntity(report));
                });

                currentOutputDocument.AddRecords(outputTarget);

                // Succeeds only on Normal status from executing the document.
                return (engine.ExecuteCurrentDocument().Status == BusinessStatus.Normal);
            };

            // A false result cancels the whole output run, whether it came from a cancel, a
            // warning, an error or a failed page execution.
            if (!this.OutputHelper(context, (ReportController.OutputWorkerState)workerState, outputEngine, addS6500List))
            {
                // A false result from OutputHelper sets Cancel on the engine and stops the run.
                outputEngine.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Returns false when the run is cancelled, when the add step fails, or when the data call
        /// returns a warning or an error. Cancel is checked before and after the data call, and
        /// again after adding. A warning or an error is kept in ErrorInfo so the caller can
        /// report it.
        /// </summary>
        private bool OutputHelper<T>(WaitContext context, ReportController.OutputWorkerState state, T document, Func<T, List<BES6500>, bool> addS6500List)
        {
            bool ret = false;
            BES6500Condition condition = state.Condition;

            if (context.Cancel)
            {
                return (ret);
            }

            // Output fetches fresh rows with the worker's condition instead of reusing the
            // screen's ReportResult.
            BusinessEntityResult<List<BES6500>> dataResult = CPS6500Factory.Create().CalculateOutput(this.CallerId, condition);

            if (context.Cancel)
            {
                return (ret);
            }

            if (dataResult.Status == BusinessStatus.Normal)
            {
                if (!addS6500List(document, dataResult.Target))
                {
                    return (ret);
                }
            }
            else
            {
                // Only a non-Normal result is stored; a failed add step leaves ErrorInfo
                // untouched.
                state.ErrorInfo = dataResult;
                return (ret);
            }

            if (context.Cancel)
            {
                return (ret);
            }

            ret = true;

            return (ret);
        }

        /// <summary>
        /// Picks one of four print layouts from the tabular flag and Key3, e.g. tabular with Key3 =
        /// Kijitsu gives the KijitsuBetsuTable design; the layout editor then adjusts it for
        /// CurrentCondition.
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string outputDesignIDName = string.Empty;

            // 印刷区分が表形式の場合は表形式設定
            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                // 支払先基点の場合は別のレイアウトを使用する
                if ((int)this.CurrentCondition.Key3 == (int)KomokuID.Shiharaisaki)
                {
                    outputDesignIDName = "TORMETO.Pelrinix.S6500.ShiharaisakiBetsuTable.OutputDesign";
                }
                else
                {
                    outputDesignIDName = "TORMETO.Pelrinix.S6500.KijitsuBetsuTable.OutputDesign";
                }
            }
            else
            {
                // 支払先基点の場合は別のレイアウトを使用する
                if ((int)this.CurrentCondition.Key3 == (int)KomokuID.Shiharaisaki)
                {
                    outputDesignIDName = "TORMETO.Pelrinix.S6500.ShiharaisakiBetsu.OutputDesign";
                }
                else
                {
                    outputDesignIDName = "TORMETO.Pelrinix.S6500.KijitsuBetsu.OutputDesign";
                }
            }

            // The editor receives the current condition, so the edited layout follows the active
            // settings.
            var layoutEditor = new S6500LayoutEditor(this.CurrentCondition);
            return layoutEditor.Edit(this.CallerId, outputDesignIDName);
        }

        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The document is told whether the output is tabular.
            return new ReportOutputDocument(OutputCondition.OtherOutputCondition.IsTabular);
        }

        /// <summary>
        /// Excel output ignores the tabular flag; only Key3 chooses between the two Excel designs.
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            string outputDesignIDName = string.Empty;

            // 支払先基点の場合は別のレイアウトを使用する
            if ((int)this.CurrentCondition.Key3 == (int)KomokuID.Shiharaisaki)
            {
                outputDesignIDName = "TORMETO.Pelrinix.S6500.ShiharaisakiBetsu.ExcelDesign";
            }
            else
            {
                outputDesignIDName = "TORMETO.Pelrinix.S6500.KijitsuBetsu.ExcelDesign";
            }

            return PelrinixOutputControllerBase.GetDesign(this.CallerId, outputDesignIDName);
        }

        /// <summary>
        /// Lists columns to hide: code and name for each unset key, plus ColSyubetsu when Syubetsu
        /// is not All, e.g. Key1 None, Key2 Bumon, Syubetsu All gives ColKey1Code and ColKey1Mei1.
        /// </summary>
        protected override List<string> GetInvisibleTypeList()
        {
            List<string> retColumnNameList = new List<string>();

            if (this.CurrentCondition.Key1 == KomokuID.None)
            {
                retColumnNameList.Add("ColKey1Code");
                retColumnNameList.Add("ColKey1Mei1");
            }
            if (this.CurrentCondition.Key2 == KomokuID.None)
            {
                retColumnNameList.Add("ColKey2Code");
                retColumnNameList.Add("ColKey2Mei1");
            }
            if (this.CurrentCondition.Syubetsu != OutputSaikenSaimuType.All)
            {
                retColumnNameList.Add("ColSyubetsu");
            }

            return retColumnNameList;
        }

        /// <summary>
        /// 色設定
        /// </summary>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Indexes follow the slot order in ColorItemName; index 6 is skipped because that slot
            // is blank.
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key3Total"].ForeColor = OutputCondition.ColorSetting[3];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// Worker state whose view document is this report's ViewDocument.
        /// </summary>
        private class OutputWorkerState : PelrinixReportControllerBase<BES6500Condition>.OutputWorkerStateBase
        {
            /// <summary>
            /// Typed view of the base document; valid because CreateViewDocument returns
            /// ViewDocument.
            /// </summary>
            public ViewDocument ViewDocument
            {
                get
                {
                    return ((ViewDocument)base.ViewDocument);
                }

                set
                {
                    base.ViewDocument = value;
                }
            }

            public OutputWorkerState(BES6500Condition condition, OutputConditionEx outputCondition) :
                base(condition, outputCondition)
            {
            }

            /// <summary>
            /// Supplies the concrete document that ReflectedViewDocument casts to ViewDocument.
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }
    }

}
