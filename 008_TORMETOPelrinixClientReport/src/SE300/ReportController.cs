/*
 * Drives one inventory report that runs in two modes, chosen in InitializeConditionData from the
 * client's program ID. That step sets m_AzuDataType and the mode-specific customer key
 * Torihikisaki, which later calls read to choose the proxy factory for loading, saving and
 * calculating, the output document and the summary title. For the screen, CalculateOutput results
 * reach ReflectedViewDocument, which stores the raw rows and a display copy that
 * GetDisplayCollection reshapes with subtotal rows. For printed or file output,
 * ExecuteOutputHelper runs OutputHelper, which recalculates through the proxy and passes the rows
 * to AddEntityList for the output engine.
 */
namespace TORMETO.Pelrinix.Client.Report.SE300
{
    using TORMETO.Pelrinix.Common;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.ClientProxy;
    using TORMETO.OutputTools;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ComponentModel;
    using TORMETO.UITools;
    using System.Linq;
    using TORMETO.BaseFramework;
    using TORMETO.ClientTemplates.OutputClients;

    class ReportController : PelrinixReportControllerBase<BESE300Condition>
    {
        /// <summary>
        /// Hides the base property with a typed view: the getter casts the base value to the nested
        /// OutputWorkerState, and the setter stores it unchanged in the base.
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// Customer key ID for the current mode, set in InitializeConditionData; it is offered as a
        /// Key2 choice and an output range, and GetDisplayCollection compares Key2 against it.
        /// </summary>
        public KomokuID Torihikisaki { get; private set; }

        public MainForm MainForm
        {
            get
            {
                return (MainForm)base.MainForm;
            }
        }

        /// <summary>
        /// Comma-separated color labels whose positions match the ColorSetting indexes read in
        /// SetColor; the empty entries at positions 3 and 7 line up with indexes SetColor skips.
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,倉庫名／倉庫計,,マイナス値,,,,,,,";
            }
        }

        AzuDataType m_AzuDataType;          //!< どのﾌﾟﾛｸﾞﾗﾑ(SD300/SE300)から処理を行っているのか

        ItemSelectDialog m_ItemSelectDialog;

        public ReportController(MainForm mainForm, IContainer container) : base(mainForm, container)
        {
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>
        /// Keeps the base load result as the return value, but after loading it hides the text-file
        /// option and disables tabular output for this report.
        /// </summary>
        public override bool Load()
        {
            bool errorInterrupt = base.Load();
            base.OutputCondition.TextFileVisible = false;
            base.OutputCondition.TabularEnabled = false;

            return errorInterrupt;
        }

        /// <summary>
        /// Azukari mode loads settings through the SD300 proxy; every other mode value uses the
        /// SE300 proxy, and SaveAMC and CalculateOutput follow the same rule.
        /// </summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            if (m_AzuDataType == AzuDataType.Azukari) return CPSD300Factory.Create().LoadPelrinixApp(base.CallerId);

            return CPSE300Factory.Create().LoadPelrinixApp(base.CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList)
        {
            if (m_AzuDataType == AzuDataType.Azukari) CPSD300Factory.Create().SavePelrinixApp(base.CallerId, amcList);
            else CPSE300Factory.Create().SavePelrinixApp(base.CallerId, amcList);
        }

        /// <summary>
        /// Program ID "SD300" selects Azukari mode with its customer key; any other ID selects
        /// Syukka. Both fields are set before the base method runs so they are already in place
        /// during base initialization.
        /// </summary>
        protected override bool InitializeConditionData()
        {
            if(base.ClientInfo.ProgramId == "SD300")
            {
                m_AzuDataType = AzuDataType.Azukari;
                Torihikisaki = KomokuID.TorihikisakiAzu_SaikikaiYoteibi;
            }
            else
            {
                m_AzuDataType = AzuDataType.Syukka;
                Torihikisaki = KomokuID.TorihikisakiSyu_SaikikaiYoteibi;
            }

            return base.InitializeConditionData();
        }

        /// <summary>
        /// Builds a new list of Clone() results, so the display list holds different entity objects
        /// from the caller's list, and then reshapes it for display.
        /// </summary>
        public List<BESE300> CreateDisplayData(List<BESE300> beSE300Collection)
        {
            List<BESE300> cloneCollection = new List<BESE300>();
            beSE300Collection.ForEach(entity => cloneCollection.Add(entity.Clone()));

            return GetDisplayCollection(cloneCollection);
        }

        /// <summary>
        /// Stamps the current mode on every loaded condition, then copies the six digit-width
        /// settings from the first condition to all the others so every saved condition shares one
        /// set. First() throws if the base returns an empty list.
        /// </summary>
        protected override List<BESE300Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            List<BESE300Condition> result = base.CreateConditionList(amcCollection);

            result.ForEach(condition => condition.AzuDataType = m_AzuDataType);

            var firstItem = result.First();

            foreach(var item in result.Skip(1))
            {
                item.TorihikisakiDisplayDigits = firstItem.TorihikisakiDisplayDigits;
                item.TorihikisakiWidthDigits = firstItem.TorihikisakiWidthDigits;
                item.SyohinMeiDisplayDigits = firstItem.SyohinMeiDisplayDigits;
                item.SyohinMei2DisplayDigits = firstItem.SyohinMei2DisplayDigits;
                item.KikakuKatabanDisplayDigits = firstItem.KikakuKatabanDisplayDigits;
                item.SyohinInfoWidthDigits = firstItem.SyohinInfoWidthDigits;
            }

            return result;
        }

        public override System.Windows.Forms.DialogResult ShowItemSelectDialog(System.Windows.Forms.Form parent)
        {
            return m_ItemSelectDialog.ShowDialog(parent);
        }

        /// <summary>
        /// Before the base closing step, conditions whose ProgramKey differs from the current
        /// mode's key have their six digit settings reset to defaults. For example, in Azukari mode
        /// "SD30001" keeps its values and every other key is cleared. This undoes the copying done
        /// in CreateConditionList.
        /// </summary>
        public override bool Closing()
        {
            string programKey = string.Empty;

            if (m_AzuDataType == AzuDataType.Azukari)
            {
                programKey = "SD30001";
            }
            else
            {
                programKey = "SE30001";
            }

            var selectedList = this.ConditionCollection.Where(condition => condition.ProgramKey != programKey).ToList();

            foreach (var condition in selectedList)
            {
                condition.TorihikisakiDisplayDigits = default;
                condition.TorihikisakiWidthDigits = default;
                condition.SyohinMeiDisplayDigits = default;
                condition.SyohinMei2DisplayDigits = default;
                condition.KikakuKatabanDisplayDigits = default;
                condition.SyohinInfoWidthDigits = default;
            }

            return base.Closing();
        }

        /// <summary>
        /// Key1 choices; None comes first so that no grouping key can be chosen, and
        /// GetInvisibleTypeList then hides the Key1 columns.
        /// </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            List<KomokuID> result = new List<KomokuID>();
            result.Add(KomokuID.None);

            result.Add(KomokuID.SaikikaiYoteibi);
            result.Add(KomokuID.ShuchiNoYearMonth);
            result.Add(KomokuID.ShuchiNo);
            result.Add(KomokuID.KanriNo);
            result.Add(KomokuID.Jissyurui);

            return result;
        }

        /// <summary>
        /// Key2 is either the mode's customer key or the product code. The layout methods choose
        /// the product-based design only for SyohinCode, and GetDisplayCollection reshapes rows
        /// only for the customer key.
        /// </summary>
        protected override List<KomokuID> GetKey2IDList()
        {
            List<KomokuID> result = new List<KomokuID>();
            result.Add(Torihikisaki);
            result.Add(KomokuID.SyohinCode);

            return result;
        }

        /// <summary>
        /// Range items: None, the two Key2 choices, warehouse, and the non-None Key1 choices.
        /// </summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            List<KomokuID> result = new List<KomokuID>();
            result.Add(KomokuID.None);
            result.Add(Torihikisaki);
            result.Add(KomokuID.SyohinCode);
            result.Add(KomokuID.Souko);

            result.Add(KomokuID.SaikikaiYoteibi);
            result.Add(KomokuID.ShuchiNoYearMonth);
            result.Add(KomokuID.ShuchiNo);
            result.Add(KomokuID.KanriNo);
            result.Add(KomokuID.Jissyurui);

            return result;
        }

        /// <summary>
        /// Column names for the item list; the tree column comes first, followed by management
        /// number, customer and product keys, then the four quantity columns.
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            List<KomokuItem> result = new List<KomokuItem>();

            result.Add(new KomokuItem("TreeView"));
            result.Add(new KomokuItem("KanriNo"));
            result.Add(new KomokuItem("SyukasakiKey"));
            result.Add(new KomokuItem("SyohinKey"));

            result.Add(new KomokuItem("KurikoshiZansu"));
            result.Add(new KomokuItem("Syukasu"));
            result.Add(new KomokuItem("Modorisu"));
            result.Add(new KomokuItem("Zansu"));

            return result;
        }

        protected override OutputWorkerStateBase CreateDisplayViewState(BESE300Condition condition, OutputConditionEx outputCondition)
        {
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// Routes the calculation to the proxy for the current mode, using the same rule as GetAMC.
        /// </summary>
        protected override BusinessResult CalculateOutput(BESE300Condition condition)
        {
            if (m_AzuDataType == AzuDataType.Azukari) return CPSD300Factory.Create().CalculateOutput(base.CallerId, condition);

            return CPSE300Factory.Create().CalculateOutput(base.CallerId, condition);
        }

        /// <summary>
        /// Clears both lists on every call so repeated calculations do not pile up. AllResult
        /// receives the raw rows and ReportResult receives the reshaped copies. If Target is null,
        /// both lists stay empty.
        /// </summary>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            var result = resultBase as BusinessEntityResult<List<BESE300>>;

            ViewDocument document = (ViewDocument)view;
            document.AllResult.Clear();
            document.ReportResult.Clear();
            if (result.Target != null)
            {
                document.AllResult.AddRange(result.Target);
                document.ReportResult.AddRange(CreateDisplayData(result.Target));
            }
        }

        /// <summary>
        /// When Key2 is not the customer key, the rows are returned as they are. Otherwise,
        /// incoming product-name and spec subtotal rows are dropped and rebuilt after each
        /// TanaSyohinGoukei row. Example: input [detail, TanaSyohinGoukei, Syohinmei_Goukei] with
        /// IsSyohinMei2 true and Kikaku, Color and Size all off gives [detail, TanaSyohinGoukei,
        /// new Syohinmei_Goukei].
        /// </summary>
        private List<BESE300> GetDisplayCollection(List<BESE300> targetCollection)
        {
            List<BESE300> result = new List<BESE300>();
            BESE300 beDisplay = new BESE300();
            var condition = this.CurrentCondition;

            if (condition.Key2 != Torihikisaki)
            {
                result.AddRange(targetCollection);
                return result;
            }

            targetCollection.ForEach(be =>
            {
                // Skipping the existing subtotal rows stops them from appearing twice next to the
                // ones rebuilt below.
                if (be.DataKubun == BESE300.DataKubunType.TorihikisakiSoko_Syohinmei_Goukei ||
                be.DataKubun == BESE300.DataKubunType.TorihikisakiSoko_Kikaku_Goukei)
                {
                    return;
                }

                // The same entity object is added, not a copy, so rows from CreateDisplayData are
                // its clones.
                beDisplay = be;
                
                result.Add(beDisplay);

                if (be.DataKubun == BESE300.DataKubunType.TorihikisakiSoko_TanaSyohinGoukei)
                {
                    if (condition.IsSyohinMei2)
                    {
                        // The new subtotal row carries only Key1, warehouse, second product name
                        // and its kind; every other field keeps its BESE300 default.
                        beDisplay = new BESE300
                        {
                            Key1Code = be.Key1Code,
                            SokoCode = be.SokoCode,
                            SyohinMei2 = be.SyohinMei2,
                            DataKubun = BESE300.DataKubunType.TorihikisakiSoko_Syohinmei_Goukei
                        };
                        
                        result.Add(beDisplay);
                    }

                    //品番
                    if (condition.IsKikaku || condition.IsColor || condition.IsSize)
                    {
                        // One spec subtotal row is added when any of spec, color or size is shown,
                        // and it carries all three values from the source row.
                        beDisplay = new BESE300
                        {
                            Key1Code = be.Key1Code,
                            SokoCode = be.SokoCode,
                            KikakuKataban = be.KikakuKataban,
                            Color = be.Color,
                            Size = be.Size,
                            DataKubun = BESE300.DataKubunType.TorihikisakiSoko_Kikaku_Goukei
                        };

                        result.Add(beDisplay);
                    }
                }
            });

            return result;
        }

        /// <summary>
        /// A false result from OutputHelper, whether from cancellation or a failed add, tells the
        /// engine to cancel the output.
        /// </summary>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            if (!this.OutputHelper<OutputEngine>(context, (OutputWorkerState)workerState, outputEngine, AddEntityList))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// Returns true only when it reaches the end. Cancellation is checked before the
        /// calculation, after it and after the rows are added, and any cancel returns false. The
        /// rows come from a fresh proxy calculation rather than from the view's lists.
        /// </summary>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BESE300>, bool> addSE300List)
        {
            bool errorInterrupt = false;

            BESE300Condition condition = state.Condition;
            OutputConditionEx outputCondition = state.OutputCondition;

            if (context.Cancel)
            {
                return errorInterrupt;
            }

            // This empty result is replaced in both branches below.
            BusinessEntityResult<List<BESE300>> calcResult = new BusinessEntityResult<List<BESE300>>();

            if (m_AzuDataType == AzuDataType.Azukari)
            {
                calcResult = CPSD300Factory.Create().CalculateOutput(base.CallerId, condition);
            }
            else
            {
                calcResult = CPSE300Factory.Create().CalculateOutput(base.CallerId, condition);
            }

            if (context.Cancel)
            {
                return errorInterrupt;
            }

            // A calculation with a status other than NoError adds nothing and its refusal is kept for
            // the caller to show, but still gives true if no cancel happens.
            if (calcResult.Status == BusinessStatus.NoError)
            {
                if (!addSE300List(document, calcResult.Target))
                {
                    return errorInterrupt;
                }
            }
            else
            {
                state.ErrorInfo = calcResult;
            }

            if (context.Cancel)
            {
                return errorInterrupt;
            }

            errorInterrupt = true;

            return errorInterrupt;
        }


        /// <summary>
        /// Form output first removes TorihikisakiTana rows from the passed list, so the caller's
        /// list changes too. Each remaining row is wrapped as an SE300OutputEntity, and the current
        /// document is then executed; the result is true only for NoError.
        /// </summary>
        private bool AddEntityList(OutputEngine outputEngine, List<BESE300> entityList)
        {
            var document = outputEngine.Document as SE300OutputDocument;
            var outputTarget = new List<SE300OutputEntity>();

            //帳票問い合わせ時枠外部分カラに
            if (outputEngine.DocumentHeader.OutputType == OutputType.OutputForm)
            {
                entityList.RemoveAll(entity => entity.DataKubun == BESE300.DataKubunType.TorihikisakiTana);
            }

            entityList.ForEach((entity) => outputTarget.Add(new SE300OutputEntity(entity)));

            document.AddRecords(outputTarget);

            return outputEngine.ExecuteCurrentDocument().Status == BusinessStatus.NoError;
        }

        /// <summary>
        /// The output document is built for the current mode; the condition argument is not read.
        /// </summary>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            return new SE300OutputDocument(m_AzuDataType);
        }

        /// <summary>
        /// Example mapping: ColorSetting[4] ("別名／別計" in ColorItemName) colors Key2 rows and
        /// ColorSetting[8] ("マイナス値") colors minus values. The list must have at least nine entries,
        /// or indexing throws.
        /// </summary>
        protected override void SetColor(OutputEngine outputEngine)
        {
            outputEngine.DesignLayout.PenTypes["Line"].Color = base.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = base.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = base.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = base.OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = base.OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["Souko"].ForeColor = base.OutputCondition.ColorSetting[6];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = base.OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// SyohinCode as Key2 selects the product-based design key; any other Key2, in practice the
        /// customer key, selects the customer-based one. SE300LayoutEditor then edits the loaded
        /// design for the current condition.
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string programKey = string.Empty;
            if (base.CurrentCondition.Key2 == KomokuID.SyohinCode)
            {
                programKey = "TORMETO.Pelrinix.SDE300.SyohinBetsu.OutputDesign";
            }
            else
            {
                programKey = "TORMETO.Pelrinix.SDE300.SyukaBetsu.OutputDesign";
            }

            return new SE300LayoutEditor(base.CurrentCondition).Edit(base.CallerId, programKey);
        }

        // 概要:
        //     Excel形式に合った設計ファイル（レイアウト）を取得する。
        // 戻り値:
        //     Excel用OutputDesignLayout。
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Uses the same Key2 rule as GetOutputDesignLayout but with Excel design keys, and the
            // design is returned without the layout editor.
            string programKey = string.Empty;
            if (base.CurrentCondition.Key2 == KomokuID.SyohinCode)
            {
                programKey = "TORMETO.Pelrinix.SDE300.SyohinBetsu.ExcelDesign";
            }
            else
            {
                programKey = "TORMETO.Pelrinix.SDE300.SyukaBetsu.ExcelDesign";
            }

            return PelrinixOutputControllerBase.GetDesign(base.CallerId, programKey);
        }

        /// <summary>
        /// 表示項目の制御
        /// </summary>
        /// <returns>非表示にする列名のリスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Each region adds its columns on its own. For example, warehouse stock control off
            // plus Key1 None gives ColSokoCode, ColSokoMei, ColKey1Code and ColKey1Mei, followed
            // by any columns from unchecked flags.
            var invisibleType = new List<string>();

            #region 倉庫在庫管理設定による制御

            if (base.CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                invisibleType.Add("ColSokoCode");
                invisibleType.Add("ColSokoMei");
            }
            #endregion

            #region キー１による制限

            if (base.CurrentCondition.Key1 == KomokuID.None)
            {
                invisibleType.Add("ColKey1Code");
                invisibleType.Add("ColKey1Mei");
            }

            #endregion

            #region 最終入庫担当

            if (base.CurrentCondition.IsScd == false)
            {
                invisibleType.Add("ColKey3Code");
            }

            #endregion


            #region 商品名制限

            if (base.CurrentCondition.IsSyohinMei2 == false)
            {
                invisibleType.Add("ColSyohinMei2");
            }

            #endregion

            #region 規格制限

            if (base.CurrentCondition.IsKikaku == false)
            {
                invisibleType.Add("ColKikakuKataban");
            }

            #endregion

            #region 色制限

            if (base.CurrentCondition.IsColor == false)
            {
                invisibleType.Add("ColColor");
            }

            #endregion

            #region サイズ制限

            if (base.CurrentCondition.IsSize == false)
            {
                invisibleType.Add("ColSize");
            }

            #endregion

            return invisibleType;
        }


        protected override string MakeEDocSummary(BESE300Condition condition)
        {
            // Builds the summary as the display name of Key2 from SysInfo, then "別・", then the
            // title for the mode; a mode other than the two handled here throws.
            string summary = condition.SysInfo.GetName(condition.Key2, false) + "別・";

            switch (m_AzuDataType)
            {
                case AzuDataType.Azukari:
                    return summary + "預り品一覧表";
                case AzuDataType.Syukka:
                    return summary + "仮出荷一覧表";
                default:
                    throw new InvalidOperationException("m_AzuDataTypeが想定外の値です。");
            }
        }


        /// <summary>
        /// Worker state whose CreateViewDocument supplies this report's ViewDocument, so the cast
        /// in the ViewDocument property succeeds for documents created here.
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {

            public ViewDocument ViewDocument
            {
                get
                {
                    return (ViewDocument)base.ViewDocument;
                }
                set
                {
                    base.ViewDocument = value;
                }
            }

            public OutputWorkerState(BESE300Condition condition, OutputConditionEx outputCondition)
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
