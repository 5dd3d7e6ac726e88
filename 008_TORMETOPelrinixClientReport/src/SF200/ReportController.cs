/*
 * Drives the SF200 report on the client by supplying key, range, column and color choices to the
 * base report controller. It asks the CPSF200Factory proxy to calculate the output and feeds the
 * returned rows into the view document or the output engine. For printing, ExecuteOutputHelper
 * calls OutputHelper, which fetches the rows and hands them to AddEntityList to filter and caption
 * them by data kind before the engine runs. Digit settings are shared across conditions:
 * CreateConditionList copies them from the first condition, and Closing zeroes them on conditions
 * of other programs before the base class closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SF200
{
    internal class ReportController :
        PelrinixReportControllerBase<BESF200Condition>
    {
        public override string ColorItemName
        {
            // The captions are comma separated, and their positions are the ColorSetting indices
            // that SetColor reads. Position 0 is the ruled lines, 1 the title row, 2 the detail
            // row, 4 the Key2 totals, 5 the Key1 totals and 8 minus values.
            get { return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,,マイナス値,,,,,,,"; }
        }

        public List<KomokuID> JunIDList { get { return m_JunIDList; } }
        /// <summary>
        /// Built once in the constructor and exposed through JunIDList, it holds the two choices
        /// Seikyusaki and Shiharaisaki.
        /// </summary>
        private readonly List<KomokuID> m_JunIDList;

        /// <summary>
        /// Narrows the base state to this class's OutputWorkerState; the cast holds because
        /// CreateDisplayViewState always creates that type.
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs receive a reference to this controller before the ID list is built.
            this.m_ConditionDialog = new ConditionDialog(this);
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
            m_JunIDList = GetJunIDList();
        }

        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {
            // Hides the text-file output option and disables tabular output on the base output
            // condition for this report.
            base.OutputCondition.TextFileVisible = false;
            base.OutputCondition.TabularEnabled = false;
        }

        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Each call creates a fresh factory, and the saved application settings are loaded and
            // saved under CallerId.
            CPSF200Factory factory = CPSF200Factory.Create();
            return factory.LoadPelrinixApp(this.CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPSF200Factory factory = CPSF200Factory.Create();
            factory.SavePelrinixApp(this.CallerId, amcList);
        }

        protected override List<KomokuID> GetKey1IDList()
        {
            return new List<KomokuID> { KomokuID.SyohinBunruiCode, KomokuID.SyohinBunruiMei };
        }

        protected override List<KomokuID> GetKey2IDList()
        {
            // Nashi comes first so that the second key can be left unset; GetInvisibleTypeList
            // then hides the Key2 columns.
            return new List<KomokuID> {KomokuID.Nashi, KomokuID.SyohinBunruiCode, KomokuID.SyohinBunruiMei,
                                       KomokuID.TekiyoBunrui1, KomokuID.TekiyoBunrui2, KomokuID.TekiyoBunrui3, KomokuID.TekiyoBunrui4, KomokuID.TekiyoBunrui5};
        }

        protected override List<KomokuID> GetKey3IDList()
        {
            // No third key is offered for this report.
            return new List<KomokuID> {};
        }

        private List<KomokuID> GetJunIDList()
        {
            return new List<KomokuID> { KomokuID.Seikyusaki, KomokuID.Shiharaisaki };
        }

        protected override List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID> { KomokuID.Nashi,
                                        KomokuID.Shohin,
                                        KomokuID.SyohinBunruiCode,
                                        KomokuID.SyohinBunruiMei,
                                        KomokuID.TekiyoBunrui1,
                                        KomokuID.TekiyoBunrui2,
                                        KomokuID.TekiyoBunrui3,
                                        KomokuID.TekiyoBunrui4,
                                        KomokuID.TekiyoBunrui5,
                                        KomokuID.SokoCode };
        }

        protected override List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem> { new KomokuItem("TreeView"),
                                          new KomokuItem("Furikaebi"),
                                          new KomokuItem("DenpyoNo"),
                                          new KomokuItem("AiteSokoCode"),
                                          new KomokuItem("SyohinMei"),
                                          new KomokuItem("LotNo"),
                                          new KomokuItem("LotYukoKigen"),
                                          new KomokuItem("Irisu"),
                                          new KomokuItem("Hakosu"),
                                          new KomokuItem("Suryo"),
                                          new KomokuItem("Tani"),
                                          new KomokuItem("Tanka"),
                                          new KomokuItem("Kingaku"),
                                          new KomokuItem("Biko"),
                                          new KomokuItem("SyohinMei2"),
                                          new KomokuItem("Kikaku"),
                                          new KomokuItem("Color"),
                                          new KomokuItem("Size"),
                                        };
        }

        /// <summary>
        /// Created for each output; OutputWorkerState builds its own ViewDocument.
        /// </summary>
        protected override OutputWorkerStateBase CreateDisplayViewState(BESF200Condition condition, OutputConditionEx outputCondition)
        {
            return new OutputWorkerState(condition, outputCondition);
        }

        protected override BusinessResult CalculateOutput(BESF200Condition condition)
        {
            CPSF200Factory factory = CPSF200Factory.Create();
            return factory.CalculateOutput(this.CallerId, condition);
        }

        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            var result = resultBase as BusinessEntityResult<List<BESF200>>;
            var viewDocument = (ViewDocument)view;
            // The clear comes before AddRange so that a refreshed display replaces the earlier
            // rows instead of appending to them.
            viewDocument.SF200Result.Clear();
            viewDocument.SF200Result.AddRange(result.Target);
        }

        protected override OutputTools.OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            return new ReportOutputDocument();
        }

        protected override void ExecuteOutputHelper(WaitContext context, PelrinixReportControllerBase<BESF200Condition>.OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // A false result from OutputHelper cancels the output engine; that happens when the
            // work was cancelled or the engine did not finish with Normal status. AddEntityList is
            // passed as the add step, so T is OutputEngine here.
            if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, AddEntityList))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// Generic over the document type so the add step can be swapped. It reruns the calculation
        /// on the server instead of reusing a displayed result.
        /// </summary>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document,
            Func<T, List<BESF200>, bool> addSF200List)
        {
            bool ret = false;
            BESF200Condition condition = state.Condition;
            OutputConditionEx outputCondition = state.OutputCondition;
            // Cancellation is checked before the server call, after it and at the end, so a cancel
            // made during the call is noticed before any rows are added.
            if (context.Cancel)
            {
                return ret;
            }

            var result = CPSF200Factory.Create().CalculateOutput(this.CallerId, condition);
            if (context.Cancel)
            {
                return ret;
            }

            // A non-normal status or null Target adds nothing but still returns true unless
            // cancelled; a non-normal status is kept for the caller to show.
            if (result.Status == BusinessStatus.Normal && result.Target != null)
            {
                var outputEngine = state.OutputEngine;
                if (addSF200List(document, result.Target) == false)
                {
                    return ret;
                }
            }
            else if (result.Status != BusinessStatus.Normal)
            {
                state.ErrorInfo = result;
            }
            if (context.Cancel)
            {
                return ret;
            }
            ret = true;
            return ret;
        }

        protected override List<BESF200Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            var conditions = base.CreateConditionList(amcCollection);

            // First throws InvalidOperationException when the base returns no conditions, so at
            // least one is required. The remaining conditions take the first one's four digit
            // values; with three conditions, for example, the second and third lose their own
            // digit settings.
            var first = conditions.First();
            foreach (var condition in conditions.Skip(1))
            {
                condition.SyohinMeiDisplayDigits = first.SyohinMeiDisplayDigits;
                condition.SyohinMeiWidthDigits = first.SyohinMeiWidthDigits;
                condition.SyohinMei2DisplayDigits = first.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = first.KikakuKatabanDisplayDigits;
            }

            return conditions;
        }

        public override bool Closing()
        {
            // Only conditions whose ProgramKey is "SF20001" keep their digit settings; every other
            // condition has all four values set to zero.
            var pelrinixPrograms = new[] { "SF20001" };

            // The filtered list holds the same condition objects as ConditionCollection, so
            // zeroing them changes the collection's conditions before base.Closing runs.
            var clone = base.ConditionCollection.Where(condition => !pelrinixPrograms.Contains(condition.ProgramKey)).ToList();

            foreach (var item in clone)
            {
                item.SyohinMeiDisplayDigits = 0;
                item.SyohinMeiWidthDigits = 0;
                item.SyohinMei2DisplayDigits = 0;
                item.KikakuKatabanDisplayDigits = 0;
            }
            return base.Closing();
        }

        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string processKey = "TORMETO.Pelrinix.SF200.OutputDesign";
            // The layout editor works on the current condition, and its result is keyed by
            // CallerId and the process key.
            var editor = new LayoutEditorSF200(base.CurrentCondition);
            return editor.Edit(CallerId, processKey);
        }

        protected override void SetColor(OutputEngine outputEngine)
        {
            // The indices follow the caption positions in ColorItemName; indices 3, 6 and 7 are
            // not applied to any layout part.
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        private bool AddEntityList(OutputEngine engine, List<BESF200> addList)
        {
            var outputTarget = new List<SF200OutputEntity>();
            // Takes the first condition in the document header, which must be a
            // List<BESF200Condition> with at least one entry.
            var condition = ((List<BESF200Condition>)engine.Document.Header)[0];
            bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;
            if (addList != null)
            {
                addList.ForEach(SF200 =>
                {
                    var entity = new SF200OutputEntity(SF200);
                    // For Excel output, Shohin rows are dropped, SyohinMei rows are added
                    // unchanged and total rows get captions. For printed output, Shohin rows are
                    // kept, and SyohinMei rows also get the product code edited into the name when
                    // IsScd is set.
                    switch (entity.DataKubun)
                    {
                        //明細
                        case BESF200.DataKubunType.Shohin:
                            if (isExcel == false)
                            {
                                outputTarget.Add(entity);
                            }
                            break;
                        //商品、SCD名称
                        case BESF200.DataKubunType.SyohinMei:
                            if (isExcel == false && condition.IsScd)
                            {
                                entity.SyohinMei = KomokuEdit.EditCode(KomokuID.Shohin, SysInfo, entity.SyohinCode, entity.SyohinMei);
                            }
                            outputTarget.Add(entity);
                            break;
                        //別名／別計
                        case BESF200.DataKubunType.Key2Kei:
                            // Key2 totals take a caption built from the condition's second key ID,
                            // while Key1 totals use the first key ID and store it in
                            // SokoKeiCaption.
                            entity.Key2KeiCaption = KomokuEdit.EditBunruiId(condition.Key2, SysInfo, true);
                            outputTarget.Add(entity);
                            break;
                        //毎名／毎計
                        case BESF200.DataKubunType.Key1Kei:
                            entity.SokoKeiCaption = KomokuEdit.EditBunruiId(condition.Key1, SysInfo, true);
                            outputTarget.Add(entity);
                            break;
                        // Rows of any other data kind are left out of the output.
                        default:
                            break;
                    }
                });
            }
            // The records are added even when addList is null; an empty list is then added and the
            // current document still runs.
            engine.Document.AddRecords(outputTarget);
            // Returns true only when the engine reports Normal status.
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Normal;
        }



        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel output uses its own design key instead of the layout editor used by
            // GetOutputDesignLayout.
            return GetDesign(CallerId, "TORMETO.Pelrinix.SF200.ExcelDesign");
        }

        /// <summary>
        /// Returns the layout type names to hide, based on the current condition's flags and the
        /// system lot option. For example, with Key2 set to Nashi, IsScd false, every other flag on
        /// and lots enabled, the result is ColKey2Code, ColKey2Mei and ColSyohinCode.
        /// </summary>
        protected override List<string> GetInvisibleTypeList()
        {
            List<string> typeList = new List<string>();

            //conditionはインスタンスごとに各種設定が反映されているため、ここで取得
            var condition = this.CurrentCondition;
            var sysInfo = SysInfo;

            if (condition.Key2 == KomokuID.Nashi)
            {
                typeList.Add("ColKey2Code");
                typeList.Add("ColKey2Mei");
            }
            if (condition.IsScd == false)
            {
                typeList.Add("ColSyohinCode");
            }
            // The lot columns are hidden when their flag is off, and also when the system has no
            // lot option even if the flag is on.
            if (condition.IsLotNo == false || sysInfo.LotOption == OnOffType.Nashi)
            {
                typeList.Add("ColLotNo");
            }
            if (condition.IsLotYukoKigen == false || sysInfo.LotOption == OnOffType.Nashi)
            {
                typeList.Add("ColLotLimit");
            }
            if (condition.IsIriHako == false)
            {
                typeList.Add("ColIrisu");
                typeList.Add("ColHakosu");
            }
            if (condition.IsTani == false)
            {
                typeList.Add("ColTani");
            }
            if (condition.IsTankaKingaku == false)
            {
                typeList.Add("ColTanka");
                typeList.Add("ColKingaku");
            }
            if (condition.IsBiko == false)
            {
                typeList.Add("ColBiko");
            }
            if (condition.IsSyohinMei2 == false)
            {
                typeList.Add("ColSyohinMei2");
            }
            if (condition.IsKikaku == false)
            {
                typeList.Add("ColKikakuKataban");
            }
            if (condition.IsColor == false)
            {
                typeList.Add("ColColor");
            }
            if (condition.IsSize == false)
            {
                typeList.Add("ColSize");
            }
            return typeList;
        }

        /// <summary>
        /// Creates a ViewDocument so that ReflectedViewDocument can cast the view to it.
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// Gives a typed view over the base ViewDocument; the setter accepts only ViewDocument,
            /// so the getter's cast holds.
            /// </summary>
            public ViewDocument ViewDocument
            {
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            public OutputWorkerState(BESF200Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }
    }
}
