/*
 * Drives the ABC ranking report, by customer or by product, from condition entry to screen and
 * printed output. Load sets output defaults and builds the ABC period list. Shared settings and
 * calculations both go through a proxy from CPHP400Factory, identified by CallerId. A calculation
 * result goes into the ViewDocument twice: as received into AllResult, and as per-entity clones
 * into ReportResult. Printing fetches the data again, wraps each entity as an HP400OutputEntity
 * and runs the document chosen by the tabular flag, checking for cancellation around each step and
 * cancelling the engine on failure.
 */
using System;
using System.Collections.Generic;

using TORMETO.Pelrinix.Common;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.HP400
{
    /// <summary>
    /// ＡＢＣランキング表　（得意先別・商品別）帳票のコントローラー
    /// </summary>
    class ReportController : PelrinixReportControllerBase<BEHP400Condition>
    {
        /// <summary>
        /// Worker state for this report; CreateViewDocument below creates the HP400 ViewDocument,
        /// which the typed ViewDocument property's cast relies on.
        /// </summary>
        private class OutputWorkerState : PelrinixReportControllerBase<BEHP400Condition>.OutputWorkerStateBase
        {
            public OutputWorkerState(BEHP400Condition condition, OutputConditionEx outputCondition) : base(condition, outputCondition) { }

            /// <summary>
            /// Hides the base property with a typed one; the setter writes through to the base, so
            /// both properties refer to the same object.
            /// </summary>
            public new ViewDocument ViewDocument
            {
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }

        #region "ABCランクアイテムのリストを取得する"
        /// <summary>
        /// ABCランクアイテムのリストを取得する
        /// </summary>
        public List<ABCRankItem> RankItems { get; private set; }
        #endregion

        #region "ABC期間アイテムのリストを取得する"
        /// <summary>
        /// ABC期間アイテムのリストを取得する
        /// </summary>
        public List<ABCKikanItem> KikanItems { get; private set; }
        #endregion

        #region "表示用のメインフォームを取得する"
        /// <summary>
        /// 表示用のメインフォームを取得する
        /// </summary>
        public new MainForm MainForm
        {
            // The constructor receives a MainForm and hands it to the base, which is what this
            // cast depends on.
            get { return (MainForm)base.MainForm; }
        }
        #endregion

        #region "着色アイテム名"
        /// <summary>
        /// 着色アイテム名
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // Comma-separated list of 16 color item names with only positions 0, 1, 2 and 8
                // filled. These are the same indices SetColor reads from ColorSetting for lines,
                // title, detail and minus values.
                return "罫線,タイトル行,明細行,,,,,,マイナス値,,,,,,,";
            }
        }
        #endregion

        private OutputWorkerState DisplayViewState
        {
            // CreateDisplayViewState below only ever builds OutputWorkerState, which is what lets
            // this getter cast directly.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        #region "コンストラクタ"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm">印刷条件画面（ＭＤＩの親）</param>
        /// <param name="container">コンポーネント定義</param>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            // Each controller creates its own condition dialog and passes this controller to it.
            this.m_ConditionDialog = new ConditionDialog(this);
        }
        #endregion

        #region "読み込みを行う"
        /// <summary>
        /// 読み込みを行う
        /// </summary>
        /// <returns>読み込めたらtrue</returns>
        public override bool Load()
        {
            // The base result is returned unchanged, but the defaults and the period list below
            // are set even when the base load reports failure.
            bool result = base.Load();

            // デフォルト値の設定
            this.OutputCondition.TextFileVisible = false; // テキスト出力は、出来ないように制御
            // Text-file output is hidden and page-count selection is disabled, whatever the base
            // load set.
            this.OutputCondition.PageNumEnabled = false; // 個別指定へのページ数の制御

            // ABC期間アイテムのリストを取得する
            this.KikanItems = this.GetTargetKikanItemList();

            return result;
        }
        #endregion

        #region "共通設定を取得する"
        /// <summary>
        /// 共通設定を取得する
        /// </summary>
        /// <returns>共通設定</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Shared settings are read here, and written in SaveAMC, through a proxy from
            // CPHP400Factory.Create, identified by this controller's CallerId.
            return CPHP400Factory.Create().LoadPelrinixApp(this.CallerId);
        }
        #endregion

        #region "共通設定を保存する"
        /// <summary>
        /// 共通設定を保存する
        /// </summary>
        /// <param name="amcList">共通設定情報</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPHP400Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }
        #endregion

        #region "画面表示用データを作成する"
        /// <summary>
        /// 画面表示用データを作成する
        /// </summary>
        /// <param name="beHP400Collection">ABCランキング表　（得意先別・商品別）の画面表示用データのコレクション</param>
        /// <returns>ABCランキング表　（得意先別・商品別）の画面表示用データのコレクション</returns>
        public List<BEHP400> CreateDisplayData(List<BEHP400> beHP400Collection)
        {
            // Returns a new list of each entity's Clone result, in input order. An empty input
            // gives an empty list.
            List<BEHP400> cloneCollection = new List<BEHP400>();

            beHP400Collection.ForEach(delegate(BEHP400 entity)
            {
                cloneCollection.Add(entity.Clone());
            });

            return cloneCollection;
        }
        #endregion

        #region "対象のABC期間アイテムのリストを取得する"
        /// <summary>
        /// 対象のABC期間アイテムのリストを取得する
        /// </summary>
        /// <returns>ABC期間アイテムのリストを取得する</returns>
        protected virtual List<ABCKikanItem> GetTargetKikanItemList()
        {
            // Builds three period items from SysInfo, for four weeks, Q1 and now, and returns them
            // in the order ABCTool.Sort gives. Being virtual, the method lets a subclass supply a
            // different list.
            return ABCTool.Sort(new List<ABCKikanItem>()
            {
                ABCTool.CreateABCItem(ABCKikan.FourWeeks, this.SysInfo), ABCTool.CreateABCItem(ABCKikan.Q1, this.SysInfo), ABCTool.CreateABCItem(ABCKikan.Now, this.SysInfo)
            });
        }
        #endregion

        #region "キー１項目の種類リストを取得する"
        /// <summary>
        /// キー１項目の種類リストを取得する
        /// </summary>
        /// <returns>キー１項目の種類リスト</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // This list and the Key2 and output-range lists are all empty, so the base receives no
            // key or range items for this report.
            return new List<KomokuID>();
        }
        #endregion

        #region "キー２項目の種類リストを取得する"
        /// <summary>
        /// キー２項目の種類リストを取得する
        /// </summary>
        /// <returns>キー２項目の種類リスト</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>();
        }
        #endregion

        #region "出力範囲項目の種類リストを取得する"
        /// <summary>
        /// 出力範囲項目の種類リストを取得する
        /// </summary>
        /// <returns>出力範囲項目の種類リスト</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID>();
        }
        #endregion

        #region "集計項目リストを取得する"
        /// <summary>
        /// 集計項目リストを取得する
        /// </summary>
        /// <returns>集計項目のリスト</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Ten aggregate columns identified by name, from Rank through UriageRuikei.
            return new List<KomokuItem>()
            {
                new KomokuItem("Rank"), new KomokuItem("RankJoken"), new KomokuItem("Kensu"), new KomokuItem("KoseiRitsuKensu"),
                new KomokuItem("Uriage"), new KomokuItem("HeikinUriage"), new KomokuItem("MaxUriage"), new KomokuItem("MinUriage"),
                new KomokuItem("KensuRuikei"), new KomokuItem("UriageRuikei")
            };
        }
        #endregion

        #region "出力の状態情報を生成する"
        /// <summary>
        /// 出力の状態情報を生成する
        /// </summary>
        /// <param name="condition">印刷条件</param>
        /// <param name="outputCondition">出力条件</param>
        /// <returns>出力の状態情報</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEHP400Condition condition, OutputConditionEx outputCondition)
        {
            // Creating OutputWorkerState here is what the DisplayViewState getter's cast expects.
            OutputWorkerState workerState = new OutputWorkerState(condition, outputCondition);

            return workerState;
        }
        #endregion

        #region "計算を行う"
        /// <summary>
        /// 計算を行う
        /// </summary>
        /// <param name="condition">印刷条件</param>
        /// <returns>結果オブジェクト</returns>
        protected override BusinessResult CalculateOutput(BEHP400Condition condition)
        {
            // ReflectedViewDocument casts the result this returns to a BusinessEntityResult
            // holding a BEHP400 list.
            return CPHP400Factory.Create().CalculateOutput(this.CallerId, condition);
        }
        #endregion

        #region "画面反映を行う"
        /// <summary>
        /// 画面反映を行う
        /// </summary>
        /// <param name="view">ビュードキュメント</param>
        /// <param name="resultBase">結果オブジェクト</param>
        /// <param name="state">計算結果</param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            BusinessEntityResult<List<BEHP400>> result = resultBase as BusinessEntityResult<List<BEHP400>>;

            ViewDocument viewDocument = (ViewDocument)view;

            // Both lists are cleared before filling, so a new calculation replaces the earlier
            // contents instead of appending.
            viewDocument.AllResult.Clear();
            // AllResult receives the entities as returned, while ReportResult below receives
            // CreateDisplayData's clones in the same order.
            viewDocument.AllResult.AddRange(result.Target);

            viewDocument.ReportResult.Clear();
            viewDocument.ReportResult.AddRange(this.CreateDisplayData(result.Target));
        }
        #endregion

        #region "印刷処理を行う"
        /// <summary>
        /// 印刷処理を行う
        /// </summary>
        /// <param name="context">進捗情報</param>
        /// <param name="workerState">状態情報</param>
        /// <param name="outputEngine">出力エンジン</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // 帳票の情報を出力エンジンに登録する
            Func<OutputEngine, List<BEHP400>, bool> addHP400List = (engine, reportList) =>
            {
                // GetOutputDocument returns either HP400OutputDocument or its Normal subclass, so
                // this cast covers both the tabular and normal layouts.
                HP400OutputDocument document = engine.Document as HP400OutputDocument;

                List<HP400OutputEntity> outputTarget = new List<HP400OutputEntity>();

                reportList.ForEach(delegate(BEHP400 report)
                {
                    // Wraps each BEHP400 in one output entity, in result order. All records are
                    // added before the document is executed once.
                    outputTarget.Add(new HP400OutputEntity(report));
                });

                document.AddRecords(outputTarget);

                BusinessResult result = engine.ExecuteCurrentDocument();

                // Only an Ok status from executing the document counts as success; any other
                // status makes OutputHelper return false.
                return result.Status == BusinessStatus.Ok;
            };

            // The callback runs inside OutputHelper between cancellation checks; a false result
            // sets Cancel on the engine.
            bool succeeded = this.OutputHelper<OutputEngine>(context, (OutputWorkerState)workerState, outputEngine, addHP400List);

            if (succeeded == false)
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// 印刷処理を試す
        /// </summary>
        /// <param name="context">進捗情報</param>
        /// <param name="state">状態情報</param>
        /// <param name="document">ドキュメント</param>
        /// <param name="addHP400List">帳票の情報を登録するデリゲート</param>
        /// <returns>結果</returns>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BEHP400>, bool> addHP400List)
        {
            // Stays false until every step has passed, so each early return, whether for
            // cancellation or a failed callback, reports failure.
            bool ret = false;

            BEHP400Condition condition = state.Condition;

            // キャンセルされたら中止する
            if (context.Cancel) return ret;

            // データ取得
            BusinessEntityResult<List<BEHP400>> result = new BusinessEntityResult<List<BEHP400>>();

            // The data is fetched again with the worker state's condition rather than taken from
            // the screen's ViewDocument.
            result = CPHP400Factory.Create().CalculateOutput(this.CallerId, condition);

            // キャンセルされたら中止する
            if (context.Cancel) return ret;

            if (result.Status == BusinessStatus.Ok)
            {
                // 印刷データを登録し、印刷を実行する
                bool addResult = addHP400List(document, result.Target);
                // A failed add or execute returns false before the final cancellation check.
                if (addResult == false) return ret;
            }

            // キャンセルされたら中止する
            if (context.Cancel) return ret;

            // 全て正常に終了したら、成功とする
            ret = true;

            return ret;
        }
        #endregion

        #region "帳票見栄えエディタを使う"
        /// <summary>
        /// 帳票見栄えエディタを使う
        /// </summary>
        /// <param name="OutputCondition">印刷条件</param>
        /// <returns>ドキュメント</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // Tabular output uses the base HP400 document. Otherwise the Normal subclass is used,
            // which inserts a blank row after each record outside Excel.
            if (OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new HP400OutputDocument();
            }
            else
            {
                return new HP400OutputDocumentNormal();
            }
        }
        #endregion

        #region "罫線と文字の色を設定する"
        /// <summary>
        /// 罫線と文字の色を設定する
        /// </summary>
        /// <param name="outputEngine">出力エンジン</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // ColorSetting entries 0, 1, 2 and 8 become the line pen color and the title, detail
            // and minus-value text colors.
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
        }
        #endregion

        #region "帳票見栄え情報を取得する"
        /// <summary>
        /// 帳票見栄え情報を取得する
        /// </summary>
        /// <returns>帳票見栄え情報を取得する</returns>
        protected override TORMETO.OutputTools.OutputDesignLayout GetOutputDesignLayout()
        {
            string key = string.Empty;

            // The design key follows the same tabular flag as GetOutputDocument, so the document
            // class and its design are chosen together.
            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                key = "TORMETO.Pelrinix.HP400.Table.OutputDesign";
            }
            else
            {
                key = "TORMETO.Pelrinix.HP400.OutputDesign";
            }

            // A new layout editor receives the current condition on every call and loads the
            // design for CallerId and the key.
            return new HP400LayoutEditor(this.CurrentCondition).Edit(this.CallerId, key);
        }
        #endregion

        #region "帳票見栄え情報を取得する(Excel出力用)"
        /// <summary>
        /// 帳票見栄え情報を取得する(Excel出力用)
        /// </summary>
        /// <returns>帳票見栄え情報を取得する</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            string key = string.Empty;

            // Excel output uses one design key for both layouts and reads it directly, without the
            // layout editor.
            key = "TORMETO.Pelrinix.HP400.ExcelDesign";

            return PelrinixOutputControllerBase.GetDesign(this.CallerId, key);
        }
        #endregion

        #region "印字できない書式の一覧を取得する"
        /// <summary>
        /// 印字できない書式の一覧を取得する
        /// </summary>
        /// <returns>印字できない書式の一覧</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Empty, so no format is marked as unprintable for this report.
            return new List<string>();
        }
        #endregion

        #region "EBOX保存用摘要を作成"
        /// <summary>
        /// EBOX保存用摘要を作成
        /// </summary>
        /// <param name="condition">印刷条件</param>
        protected override string MakeEDocSummary(BEHP400Condition condition)
        {
            string title;

            // Only the two ABC types are accepted; any other value throws
            // InvalidEnumArgumentException. The title hook in HP400OutputDocument instead maps
            // every non-product type to customer.
            switch (condition.ABCType)
            {
                case ABCType.ShohinBetsu:
                    title = "商品";
                    break;
                case ABCType.TokuiSakiBetsu:
                    title = "得意先";
                    break;
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException("ABCType", (int)condition.ABCType, typeof(ABCType));
            }

            // For example, TokuiSakiBetsu gives "得意先別・ＡＢＣランク分布表".
            return title + "別・ＡＢＣランク分布表";
        }
        #endregion
    }
}
