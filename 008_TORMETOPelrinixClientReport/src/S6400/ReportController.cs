/*
 * Controls the payment results report screen and its print and Excel output for one condition
 * type. Last-used conditions are loaded and saved through the S6400 proxy. A calculation result
 * fills the view document's two lists: the original entities for output, and clones for display.
 * For print or Excel, OutputHelper calls the proxy calculation again, checks for cancellation,
 * wraps each row in an output entity and runs the engine. Layout choice, hidden Key columns and
 * colours all follow the current condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S6400
{
    /// <summary>
    /// 支払実績表の出力を調整するクラスです。
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES6400Condition>
    {
        #region State

        /// <summary>
        /// ワーカーの状態を表すクラスです
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            #region Fields (State)

            #region DisplayViewState

            /// <summary>画面表示用ドキュメント</summary>
            public new ViewDocument ViewDocument
            {
                // The cast only succeeds because CreateViewDocument below creates this
                // ViewDocument type for the base class.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            #endregion DisplayViewState

            #endregion

            #region Constructors

            /// <summary>
            /// 支払実績表ワーカー状態オブジェクトのコンストラクタです。
            /// </summary>
            public OutputWorkerState(BES6400Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            #endregion

            #region Methods (State)

            #region Initialize

            /// <summary>
            /// 表示用ビューを生成します
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }

            #endregion


            #endregion
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// ワーカーの状態を取得します。（表画面用）
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            // The cast holds because CreateDisplayViewState returns an OutputWorkerState.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// 現在のメインフォームを取得します。
        /// </summary>
        public new MainForm MainForm
        {
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>詳細設定で設定する罫線等の対象名</summary>
        public override string ColorItemName
        {
            get 
            { 
                // The names are comma-separated, and the empty entries keep their positions in the
                // list.
                return "罫線,タイトル行,明細行,支払予定日計,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,";
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 支払実績表画面制御用コントローラクラスのコンストラクタです。
        /// </summary>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // The condition dialog receives this controller, so it is created in the constructor,
            // before any Load call.
            this.m_ConditionDialog = new ConditionDialog(this);
        }

        #endregion

        #region IOutputController メンバ

        /// <summary>
        /// 機能成立時、帳票の初期化を行います。
        /// </summary>
        public override bool Load()
        {
            // The base Load runs first, so setting TextFileVisible afterwards overrides any value
            // the base assigned.
            bool ret = base.Load();

            // Turns off the text-file output option for this report.
            this.OutputCondition.TextFileVisible = false;

            return ret;
        }
        #endregion

        #region 共通メソッド

        /// <summary>
        /// 前回条件を取得します。
        /// </summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Each call gets a new proxy from the factory, and CallerId selects the stored
            // conditions.
            return CPS6400Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// 前回条件を保存します。
        /// </summary>
        /// <param name="amcList">画面項目の保存対象</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Saves the screen items through a new proxy, keyed by the same CallerId used by
            // GetAMC.
            CPS6400Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// 画面表示用のデータを生成します
        /// </summary>
        public List<BES6400> CreateDisplayData(List<BES6400> beS6400Collection)
        {
            // The clones go into a new list, so the display list and the original list are
            // separate list objects. An empty input gives an empty list.
            List<BES6400> cloneCollection = new List<BES6400>();
            
            beS6400Collection.ForEach((entity) => 
            { 
                cloneCollection.Add(entity.Clone()); 
            });

            return cloneCollection;
        }
        
        #endregion

        #region Constraint(PLSDN00143494)

        /// <summary>
        /// 履歴機能使用画面で保持する「集計項目１」の範囲を返します
        /// </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            // The Key1 range is the same as the Key2 range below.
            return new List<KomokuID>()
            {
                KomokuID.None,
                KomokuID.BumonGroup,
                KomokuID.Kmkcd,
                KomokuID.Kzkcd,
                KomokuID.Bmncd,
                KomokuID.Shncd,
                KomokuID.Tntcd,
                KomokuID.Uricd,
                KomokuID.Shrcd
            };
        }

        /// <summary>
        /// 履歴機能使用画面で保持する「集計項目２」の範囲を返します
        /// </summary>
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>()
            {
                KomokuID.None,
                KomokuID.BumonGroup,
                KomokuID.Kmkcd,
                KomokuID.Kzkcd,
                KomokuID.Bmncd,
                KomokuID.Shncd,
                KomokuID.Tntcd,
                KomokuID.Uricd,
                KomokuID.Shrcd
            };
        }

        /// <summary>
        /// 履歴機能使用画面で保持する「出力対象」の範囲を返します
        /// </summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Unlike the two key lists, this one has Torihikisaki instead of BumonGroup.
            return new List<KomokuID>()
            {
                KomokuID.None,
                KomokuID.Torihikisaki,
                KomokuID.Kmkcd,
                KomokuID.Kzkcd,
                KomokuID.Bmncd,
                KomokuID.Shncd,
                KomokuID.Tntcd,
                KomokuID.Uricd,
                KomokuID.Shrcd
            };
        }

        #endregion

        #region GetKomokuColumnList

        /// <summary>
        /// 項目列の一覧を返します。
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Lists the column names in the order they are returned.
            return new List<KomokuItem>()
            {
                new KomokuItem("TreeView"),
                new KomokuItem("ShiharaiYoteibi"),
                new KomokuItem("ShiharaisakiMei1"),
                new KomokuItem("KurikoshiZandaka"),
                new KomokuItem("Seisanbi"),
                new KomokuItem("Shire"),
                new KomokuItem("ShiharaiGaku"),
                new KomokuItem("MibaraiZandaka")
            };
        }


        #endregion

        /// <summary>
        /// ワーカーの状態を生成し取得します。
        /// </summary>
        protected override OutputWorkerStateBase CreateDisplayViewState(BES6400Condition condition, OutputConditionEx outputCondition)
        {
            // The state created here is the one the DisplayViewState property casts back to
            // OutputWorkerState.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 計算を行います。
        /// </summary>
        protected override BusinessResult CalculateOutput(BES6400Condition condition)
        {
            // The proxy calculation is also called directly by OutputHelper for print and Excel
            // output.
            return CPS6400Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// <summary>
        /// ビュードキュメントにレポート結果を反映させます。
        /// </summary>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // resultBase must be a BusinessEntityResult<List<BES6400>>. Otherwise `as` yields null
            // and reading Target throws.
            BusinessEntityResult<List<BES6400>> result = resultBase as BusinessEntityResult<List<BES6400>>;
            ViewDocument viewDocument = (ViewDocument)view;

            // Each list is cleared before refilling, so a new result replaces the previous one
            // instead of adding to it. AllResult keeps the original entities, while ReportResult
            // receives clones.
            viewDocument.AllResult.Clear();
            viewDocument.AllResult.AddRange(result.Target);

            viewDocument.ReportResult.Clear();
            viewDocument.ReportResult.AddRange(this.CreateDisplayData(result.Target));
        }

        /// <summary>
        /// 出力処理を行います。
        /// </summary>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // OutputHelper is called with outputEngine as its document, so engine and outputEngine
            // are the same object inside this delegate. It returns true only when the engine's
            // status is Enough.
            Func<OutputEngine, List<BES6400>, bool> action = delegate(OutputEngine engine, List<BES6400> reportList)
            {
                ReportOutputDocument doc = engine.Document as ReportOutputDocument;
                List<S6400OutputEntity> outputTarget = new List<S6400OutputEntity>();

                // Excel出力の場合は集計項目２の見出し行を除外する
                if (outputEngine.DocumentHeader.OutputType == OutputType.Excel)
                {
                    // This removes Blank rows from the calculated list itself before the rows are
                    // wrapped. Print output keeps them, and there they become RowKey2 heading
                    // rows.
                    reportList.RemoveAll((report) =>
                    {
                        return report.DataKubun == BES6400.DataKubunType.Blank;
                    });
                }

                reportList.ForEach((report) =>
                {
                    outputTarget.Add(new S6400OutputEntity(report));
                });

                // All records are added before a single ExecuteCurrentDocument call.
                doc.AddRecords(outputTarget);

                BusinessResult result = engine.ExecuteCurrentDocument();

                if (result.Status == BusinessStatus.Enough)
                {
                    //エラーなし
                    return true;
                }
                //エラーあり
                return false;
            };

            // A false result from OutputHelper covers three cases: cancellation, an error status,
            // or a failed engine run. In each case the engine is marked cancelled.
            if (!this.OutputHelper(context, (OutputWorkerState)workerState, outputEngine, action))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// 出力処理を行います。
        /// </summary>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BES6400>, bool> addS6400List)
        {
            // Cancellation is checked before and after the proxy call, and again at the end. Any
            // cancel returns false. Enough runs the delegate, and NotEnough stores the result in
            // state.ErrorInfo and returns false. Any other status adds no records but still
            // returns true unless cancelled.
            var result = false;
            var condition = state.Condition;
            var outputCondition = state.OutputCondition;

            if (context.Cancel)
            {
                return result;
            }

            BusinessEntityResult<List<BES6400>> beResultArray = CPS6400Factory.Create().CalculateOutput(this.CallerId, condition);

            if (context.Cancel)
            {
                return result;
            }

            if (beResultArray.Status == BusinessStatus.Enough)
            {
                if (!addS6400List(document, beResultArray.Target))
                {
                    return result;
                }
            }
            else if (beResultArray.Status == BusinessStatus.NotEnough)
            {
                state.ErrorInfo = beResultArray;
                return result;
            }
            if (context.Cancel)
            {
                return result;
            }

            result = true;
            return result;
        }
        #region 印刷用XMLロード

        /// <summary>
        /// 印刷用帳票デザインをロードします
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            //印刷用帳票デザイン名
            string designID = string.Empty;

            //表形式の場合
            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                // In tabular mode the table design is loaded, and GetOutputDocument passes the
                // same flag to the output document.
                designID = "TORMETO.Pelrinix.S6400.Table.OutputDesign";
            }
            else
            {
                designID = "TORMETO.Pelrinix.S6400.OutputDesign";
            }

            // The editor hides Key1Title when Key1 is None and sets the supplier column width from
            // the digit settings.
            S6400LayoutEditor editor = new S6400LayoutEditor(this.CurrentCondition);
            return editor.Edit(this.CallerId, designID);

        }

        /// <summary>
        /// 出力ドキュメントを生成します
        /// </summary>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The tabular flag passed here makes the document skip inserting blank rows.
            return new ReportOutputDocument(OutputCondition.OtherOutputCondition.IsTabular);
        }
        #endregion

        #region ExcelDesign
        /// <summary>
        /// Excel出力用帳票デザインをロードします（共通）
        /// </summary>
        /// <returns>Excel出力用帳票デザイン</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel output always uses a single design, whether or not tabular mode is on.
            return GetDesign(this.CallerId, "TORMETO.Pelrinix.S6400.ExcelDesign");
        }

        /// <summary>不可視にするタイプ名一覧</summary>
        protected override List<string> GetInvisibleTypeList()
        {
            List<string> list = new List<string>();
            // Each unused key hides both its code and name columns. For example, Key1 None and
            // Key2 Kmkcd gives ColKey1Code and ColKey1Mei1.
            if (this.CurrentCondition.Key1 == KomokuID.None)
            {
                list.Add("ColKey1Code");
                list.Add("ColKey1Mei1");
            }
            if (this.CurrentCondition.Key2 == KomokuID.None)
            {
                list.Add("ColKey2Code");
                list.Add("ColKey2Mei1");
            }
            return list;
        }
        #endregion

        #region SetColor
        /// <summary>
        /// 色を設定します
        /// </summary>
        /// <param name="outputEngine"></param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Each design entry takes its colour from the matching setting index, except Minus,
            // which uses HeadMinus.
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[(int)COLORSETTING_JOB.Line]; //罫線
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[(int)COLORSETTING_JOB.Title]; //タイトル行
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[(int)COLORSETTING_JOB.Detail]; //明細行
            outputEngine.DesignLayout.ColorTypes["YoteibiTotal"].ForeColor = OutputCondition.ColorSetting[(int)COLORSETTING_JOB.YoteibiTotal]; //支払予定日計
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[(int)COLORSETTING_JOB.Key2]; //別計
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[(int)COLORSETTING_JOB.Key1]; //毎計
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[(int)COLORSETTING_JOB.KikanTotal]; //期間合計
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[(int)COLORSETTING_JOB.HeadMinus]; //マイナス
        }
        #endregion

        /// <summary>EDocSummaryを生成するメソッド定義</summary>
        protected override string MakeEDocSummary(BES6400Condition condition)
        {
            // The summary text is fixed and does not depend on the condition.
            return "支払実績表";
        }
    }
}
