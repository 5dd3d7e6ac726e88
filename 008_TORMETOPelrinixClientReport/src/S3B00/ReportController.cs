/*
 * Drives an order report screen. It sets which condition keys, columns and output ranges are
 * offered, fetches report rows through the CPS3B00Factory proxy, and chooses layouts and colors.
 * For display, ReflectedViewDocument copies a calculation result into the ViewDocument's AllResult
 * and rebuilds ReportResult from it with CreateDisplayData. For output, ExecuteOutputHelper gives
 * OutputHelper a delegate: OutputHelper recalculates the rows and checks for cancel between steps,
 * and the delegate filters rows by data kind, wraps them as S3B00OutputEntity records and runs the
 * engine. The condition's Key2 (SeihinKey or any other) decides the row filtering, the layout ids
 * and the hidden columns.
 */
namespace TORMETO.Pelrinix.Client.Report.S3B00
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using TORMETO.BaseFramework;
    using TORMETO.ClientTemplates.OutputClients;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.ClientProxy;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.Pelrinix.Common;
    using TORMETO.OutputTools;
    using TORMETO.UITools;

    /// <summary>
    /// メイン画面のコントローラクラス
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES3B00Condition>
    {
        #region プロパティ
        /// <summary>
        /// 表示領域で行う作業状態
        /// </summary>
        private new OutputWorkerState DisplayViewState
        {
            get
            {
                // The cast holds because CreateDisplayViewState creates an OutputWorkerState; a
                // state of any other type set on the base would throw InvalidCastException here.
                return ((OutputWorkerState)base.DisplayViewState);
            }
            set
            {
                base.DisplayViewState = value;
            }
        }

        /// <summary>
        /// メイン画面
        /// </summary>
        public new MainForm MainForm
        {
            get { return ((MainForm)base.MainForm); }
        }

        public override string ColorItemName
        {
            get
            {
                // Comma-separated color item names whose positions match the ColorSetting indexes
                // used in SetColor: 0 line, 1 title, 2 detail, 4 Key2, 5 Key1, 7 period total, 8
                // minus. Index 3, index 6 and every entry after index 8 are empty.
                return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,,";
            }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm">関連付けるメイン画面</param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs are built with this controller passed in.
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }
        #endregion

        #region パブリック／プロテクテッド メソッド

        public override bool Load()
        {
            // The base load runs first, so the two visibility flags set after it override whatever
            // it set; its return value is passed back unchanged.
            bool ret = base.Load();
            // ハミデータでテキストファイル出力は表示しない
            OutputCondition.TextFileVisible = false;
            // ハミデータで集計表タブは表示しない
            OutputCondition.TabularEnabled = false;
            return ret;
        }

        /// <summary>
        /// アプリケーション毎のファイルの読み込み
        /// </summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Per-application settings are read through a newly created proxy, keyed by CallerId.
            return CPS3B00Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// アプリケーション毎のファイルの書き込み
        /// </summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPS3B00Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }
        /// <summary>
        /// 条件列挙
        /// </summary>
        protected override bool InitializeConditionData()
        {
            // If the base setup fails, the key rewrite below is skipped and false is returned.
            if (!base.InitializeConditionData())
            {
                return false;
            }

            // 在庫管理のリビジョンがオフの場合、
            // 条件コレクションの「品別」キーを「指定なし」に変更する。
            if (SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // Conditions are changed in place. A condition with Key1 = SeihinBetuKey becomes
                // NoSelect while ZaikoKanri is Off; other Key1 values are left as they are.
                this.ConditionCollection.ForEach(condition =>
                {
                    if (condition.Key1 == KomokuID.SeihinBetuKey)
                    {
                        condition.Key1 = KomokuID.NoSelect;
                    }
                });
            }
            return true;
        }

        /// <summary>
        /// 取得した明細から表示用の明細を作成する
        /// </summary>
        public List<BES3B00> CreateDisplayData(List<BES3B00> beS3B00Collection)
        {
            // Filtering runs on a new list of cloned entries, so RemoveAll below never shortens
            // the list passed in (AllResult when called from ReflectedViewDocument).
            List<BES3B00> cloneCollection = new List<BES3B00>();
            beS3B00Collection.ForEach(entity =>
            {
                cloneCollection.Add(entity.Clone());
            });

            // Only a Key2 = SeihinKey report with IsTankaSeihin false drops JuchuTanka rows; for
            // any other Key2 every row is kept.
            if (CurrentCondition.Key2 == KomokuID.SeihinKey)
            {
                if (!CurrentCondition.IsTankaSeihin)
                {
                    cloneCollection.RemoveAll(report => report.DataKubun == BES3B00.DataKubunType.JuchuTanka);
                }
            }

            return cloneCollection;
        }
        #endregion

        #region プロテクテッド メソッド

        /// <summary>
        /// 使用区分列の表示／非表示を切替えるリストを取得する
        /// </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Key1 choices: NoSelect plus nine grouping keys.
            return new List<KomokuID> { 
                KomokuID.NoSelect,
                KomokuID.SeihinKeitaiKey, KomokuID.TokuisakiKey, KomokuID.TehaiShubetsuKey,
                KomokuID.Todokesaki1Key, KomokuID.Todokesaki2Key,
                KomokuID.Todokesaki3Key, KomokuID.Todokesaki4Key, 
                KomokuID.SeihinBetuKey, KomokuID.BushoKey};
        }

        protected override List<KomokuID> GetKey2IDList()
        {
            // Key2 has just two choices; the Key2 == SeihinKey checks in this class treat every
            // other value as the ShizaiKey case.
            return new List<KomokuID> { KomokuID.SeihinKey, KomokuID.ShizaiKey };
        }


        /// <summary>
        /// 印字領域の表示／非表示を切替えるリストを取得する
        /// </summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Output range ids are both Key2 ids together with every Key1 id.
            return new List<KomokuID> {
                KomokuID.NoSelect,
                KomokuID.SeihinKey, KomokuID.ShizaiKey,
                KomokuID.SeihinKeitaiKey, KomokuID.TokuisakiKey, KomokuID.TehaiShubetsuKey,
                KomokuID.Todokesaki1Key, KomokuID.Todokesaki2Key,
                KomokuID.Todokesaki3Key, KomokuID.Todokesaki4Key, 
                KomokuID.SeihinBetuKey, KomokuID.BushoKey
            };
        }


        /// <summary>
        /// 項目の列挙
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        { // 項目列挙
            // Column ids in display order, starting with the tree column.
            return new List<KomokuItem> { 
                new KomokuItem("TreeView"),
                new KomokuItem("TehaiNo"),
                new KomokuItem("SeihinMei"),
                new KomokuItem("Edaban"),
                new KomokuItem("TehaiNo_ChumonNo"),
                new KomokuItem("Tehaibi_Noki"),
                new KomokuItem("ShizaiMei"),
                new KomokuItem("Tehaibi_Hachubi"),
                new KomokuItem("ShizaiNoki"),
                new KomokuItem("SokoCode"),
                new KomokuItem("Hitsuyosu"),
                new KomokuItem("Tani"),
                new KomokuItem("Hikiatesu"),
                new KomokuItem("Hachusu"),
                new KomokuItem("HachuTanka"),
                new KomokuItem("HachuKingaku"),
                new KomokuItem("Nyukasu"),
                new KomokuItem("HachuZansu")
            };
        }

        /// <summary>
        /// 表示領域で行う作業状態を生成する
        /// </summary>
        protected override OutputWorkerStateBase CreateDisplayViewState(BES3B00Condition condition, OutputConditionEx outputCondition)
        {
            return (new OutputWorkerState(condition, outputCondition));
        }

        protected override BusinessResult CalculateOutput(BES3B00Condition condition)
        {
            // A new proxy is created for each calculation, keyed by CallerId.
            return (CPS3B00Factory.Create().CalculateOutput(CallerId, condition));
        }

        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, Object state)
        {
            // resultBase must be a BusinessEntityResult<List<BES3B00>>; for any other type the
            // as-cast gives null and result.Target throws.
            BusinessEntityResult<List<BES3B00>> result =
                resultBase as BusinessEntityResult<List<BES3B00>>;
            ViewDocument viewDocument = ((ViewDocument)(view));
            // Both lists are cleared before filling, so a repeated refresh replaces the rows
            // instead of appending to them, and ReportResult is always derived from the current
            // AllResult.
            viewDocument.AllResult.Clear();
            viewDocument.AllResult.AddRange(result.Target);
            viewDocument.ReportResult.Clear();
            viewDocument.ReportResult.AddRange(CreateDisplayData(viewDocument.AllResult));
        }

        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            return new S3B00OutputDocument();
        }

        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // OutputHelper passes outputEngine as the document argument, so engine and the
            // captured outputEngine are the same instance here.
            Func<OutputEngine, List<BES3B00>, bool> addS3B00List =
                delegate(OutputEngine engine, List<BES3B00> reportList)
                {
                    OutputDocument document = ((OutputDocument)(engine.Document as S3B00OutputDocument));
                    // The document header must be a List<BES3B00Condition> with at least one
                    // entry; only the first is used.
                    BES3B00Condition condition = ((List<BES3B00Condition>)document.Header)[0];
                    List<S3B00OutputEntity> outputTarget = new List<S3B00OutputEntity>();

                    // ハミデータは発注残金額の出力は行わない。
                    if (outputEngine.DocumentHeader.OutputType == OutputType.Excel)
                    {
                        // Only Excel output drops JuchuZanKingaku rows; other output types keep
                        // them.
                        reportList.RemoveAll(report => report.DataKubun == BES3B00.DataKubunType.JuchuZanKingaku);
                    }

                    if (condition.Key2 == KomokuID.SeihinKey)
                    {
                        if (!condition.IsTankaSeihin)
                        {
                            // A product report without unit price drops more here than on screen:
                            // both subtotal kinds and JuchuTanka rows, against only JuchuTanka in
                            // CreateDisplayData.
                            reportList.RemoveAll(report => report.DataKubun == BES3B00.DataKubunType.Key2Gokei
                                || report.DataKubun == BES3B00.DataKubunType.JuchuTanka
                                || report.DataKubun == BES3B00.DataKubunType.Key1Gokei);
                        }
                    }

                    reportList.ForEach(report => { outputTarget.Add(new S3B00OutputEntity(report)); });
                    document.AddRecords(outputTarget);
                    // Success means the engine's run returned BusinessStatus.OK.
                    return (engine.ExecuteCurrentDocument().Status == BusinessStatus.OK);
                };

            // A false result cancels the engine; this covers a user cancel, an Error calculation,
            // a failed delegate, and any cancel seen after the records were added.
            if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, addS3B00List))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// 出力要素
        /// </summary>
        /// <param name="state"></param>
        /// <param name="document"></param>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state,
            T document, Func<T, List<BES3B00>, bool> addS3B00List)
        {
            // ret stays false on every early return and is set true only after the last cancel
            // check passes.
            bool ret = false;
            BES3B00Condition condition = state.Condition;

            // 中断チェック
            if (context.Cancel)
            {
                // Cancel is checked before and after the server call, and again at the end, so a
                // cancel during the long calculation is still honored.
                return ret;
            }

            // Businessから、DataSetを取得
            BusinessEntityResult<List<BES3B00>> result = CPS3B00Factory.Create()
                .CalculateOutput(this.CallerId, condition);

            // 中断チェック
            if (context.Cancel)
            {
                return ret;
            }

            // A refused calculation (an error) is kept for the output's result and ends the output.
            if (result.Status == BusinessStatus.OK)
            {
                // A status other than OK or Error adds no records yet falls through and can still
                // return true; only OK reaches the delegate.
                if (!addS3B00List(document, result.Target))
                { // Entity⇒出力用ドキュメントに変換
                    return ret;
                }
            }
            else if (result.Status == BusinessStatus.Error)
            {
                // The error result is kept on the worker state so it can be reported after output
                // stops.
                state.ErrorInfo = result;
                return ret;
            }


            // 中断チェック
            if (context.Cancel)
            {
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// 印刷レイアウトの作成
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string layoutId;
            // SeihinKey picks the product layout; every other Key2 picks the material layout.
            if (CurrentCondition.Key2 == KomokuID.SeihinKey)
            {
                layoutId = "TORMETO.Pelrinix.S3B00.Seihin.OutputDesign";
            }
            else
            {
                layoutId = "TORMETO.Pelrinix.S3B00.Shizai.OutputDesign";
            }
            // The layout is read and then adjusted by S3B00LayoutEditor from CurrentCondition.
            S3B00LayoutEditor editor = new S3B00LayoutEditor(CurrentCondition);
            return editor.Edit(this.CallerId, layoutId);
        }

        /// <summary>
        /// 印刷レイアウトの色を変更する
        /// </summary>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Each index matches a position in ColorItemName; 3 and 6 are empty slots there and
            // are never applied.
            outputEngine.DesignLayout.PenTypes["Line"].Color
                = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor
                = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor
                = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor
                = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor
                = OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor
                = OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor
                = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// Excel出力用印刷レイアウトの作成
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            string layoutId;

            // Same Key2 choice as GetOutputDesignLayout, but the Excel design is loaded as stored,
            // without the condition-based editor.
            if (CurrentCondition.Key2 == KomokuID.SeihinKey)
            {
                layoutId = "TORMETO.Pelrinix.S3B00.Seihin.ExcelDesign";
            }
            else
            {
                layoutId = "TORMETO.Pelrinix.S3B00.Shizai.ExcelDesign";
            }
            return PelrinixOutputControllerBase.GetDesign(this.CallerId, layoutId);
        }

        /// <summary>
        /// 表示する項目か判断する
        /// </summary>
        protected override List<string> GetInvisibleTypeList()
        {
            // Builds the names of columns to hide. For example, Key1 = NoSelect, ZaikoKanri On,
            // Key2 = ShizaiKey, IsScdShizai true, IsTankaShizai false, IsNyukasuShizai and
            // IsZansuShizai true gives ColKey1Code, ColKey1Mei1, ColHachuTanka, ColHachuKingaku.
            List<string> invisibleTypeList = new List<string>();

            if (CurrentCondition.Key1 == KomokuID.NoSelect)
            {
                invisibleTypeList.Add("ColKey1Code");
                invisibleTypeList.Add("ColKey1Mei1");
            }
            if (CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                invisibleTypeList.Add("ColSokoCodeSeihin");
                invisibleTypeList.Add("ColSokoCodeShizai");
            }
            // The product branch reads only the *Seihin flags and the other branch only the
            // *Shizai flags; since just one branch runs, names shared by both are added at most
            // once.
            if (CurrentCondition.Key2 == KomokuID.SeihinKey)
            {
                // On a product report, hiding is keyed to the material code column, and the other
                // branch hides the product code column.
                if (!CurrentCondition.IsScdSeihin)
                {
                    invisibleTypeList.Add("ColShizaiCode");
                }
                if (!CurrentCondition.IsTankaSeihin)
                {
                    invisibleTypeList.Add("ColHachuTanka");
                    invisibleTypeList.Add("ColHachuKingaku");
                }
                if (!CurrentCondition.IsNyukasuSeihin)
                {
                    invisibleTypeList.Add("ColNyukasu");
                }
                if (!CurrentCondition.IsZansuSeihin)
                {
                    invisibleTypeList.Add("ColHachuZansu");
                }
            }
            else
            {
                if (!CurrentCondition.IsScdShizai)
                {
                    invisibleTypeList.Add("ColSeihinCode");
                }
                if (!CurrentCondition.IsTankaShizai)
                {
                    invisibleTypeList.Add("ColHachuTanka");
                    invisibleTypeList.Add("ColHachuKingaku");
                }
                if (!CurrentCondition.IsNyukasuShizai)
                {
                    invisibleTypeList.Add("ColNyukasu");
                }
                if (!CurrentCondition.IsZansuShizai)
                {
                    invisibleTypeList.Add("ColHachuZansu");
                }
            }
            return invisibleTypeList;
        }

        #endregion

        #region OutputWorkerState

        /// <summary>
        /// 表示領域で行う作業状態
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            #region プロパティ
            public new ViewDocument ViewDocument
            {
                // Casts the base view document back to this file's ViewDocument.
                get { return ((ViewDocument)base.ViewDocument); }
                set { base.ViewDocument = value; }
            }
            #endregion

            #region コンストラクタ

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public OutputWorkerState(BES3B00Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            { }

            #endregion

            #region パブリック／プロテクテッド メソッド

            protected override IViewDocument CreateViewDocument()
            { //抽象メソッドを実装
                // The concrete ViewDocument created here is the type the ViewDocument casts in
                // this class expect.
                return (new ViewDocument());
            }

            #endregion
        }

        #endregion
    }
}
