/*
 * Controls the HP300 rank up/down report. App settings are loaded and saved through the HP300
 * client proxy, and the condition list is built from them, with display digits copied from the
 * first condition. For the screen, ReflectedViewDocument stores the raw query result in the view
 * along with a cloned, reshaped copy. In that copy, product-based reports get extra name-2 and
 * spec rows under each detail row. For printing or Excel, ExecuteOutputHelper runs OutputHelper,
 * which queries again, wraps each row with a management mark and star marks, and executes the
 * document chosen by GetOutputDocument. The layout, colors, hidden columns and summary title
 * follow the current condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.HP300
{
    /// <summary>
    /// HP300コントローラ
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BEHP300Condition>
    {
        #region State定義クラス

        /// <summary>
        /// 非同期処理用ワーカーに渡すためのデータ
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            #region コンストラクタ

            /// <summary>
            /// Passes both conditions straight to the base state.
            /// </summary>
            public OutputWorkerState(BEHP300Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            #endregion

            #region プロパティ

            /// <summary>
            /// Hides the base property with a typed version; the cast holds because
            /// CreateViewDocument creates a ViewDocument.
            /// </summary>
            public new ViewDocument ViewDocument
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

            #endregion

            #region オブジェクトメソッド
            
            /// <summary>
            /// 表示画面用のドキュメントクラスを作成する処理。
            /// </summary>
            /// <returns>表示画面用のドキュメントクラスのインスタンス。</returns>
            protected override IViewDocument CreateViewDocument()
            {
                // Supplies the HP300 ViewDocument, so the typed getter's cast succeeds.
                return new ViewDocument();
            }

            #endregion
        }

        #endregion

        #region プロパティ
        
        /// <summary>
        /// ランク項目
        /// </summary>
        public List<ABCRankItem> RankItems { get; private set; }
        /// <summary>
        /// 集計期間項目
        /// </summary>
        public List<ABCKikanItem> KikanItems { get; private set; }

        /// <summary>
        /// メインフォーム
        /// </summary>
        public new MainForm MainForm { get { return (MainForm)base.MainForm; } }

        #endregion
        
        /// <summary>
        /// Typed wrapper over the base display state; valid because CreateDisplayViewState always
        /// creates an OutputWorkerState.
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            get
            {
                return (OutputWorkerState)base.DisplayViewState;
            }
            set
            {
                base.DisplayViewState = value;
            }
        }

        #region プロパティ

        ///<summary>色項目名リスト取得</summary>
        public override string ColorItemName
        {
            // A comma-separated list of color labels; the empty entries are positions with no
            // label.
            get { return "罫線,タイトル行,明細行,,別名,毎名,,,マイナス値,,,,,,,"; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 初期化を行い新しいReportControllerクラスの新しいインスタンスを作成します。
        /// </summary>
        /// <param name="mainForm">帳票画面クラス</param>
        /// <param name="container">毎回の設定を保持するコンポーネント</param>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs are created with this controller, so they can reach its condition and
            // item lists.
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// 【Overrideしたもの】初期化処理を行います。
        /// </summary>
        /// <returns>初期化が成功したかどうかを返します。失敗した場合は、frmをCloseすること。</returns>
        public override bool Load()
        {           
            // The base load runs first. Its result is returned as-is, but the steps below run
            // whether or not it succeeded.
            bool rtn = base.Load();
             
            // テキストファイル出力は表示しない
            base.OutputCondition.TextFileVisible = false;

            // 集計期間リストの取得
            KikanItems = GetTargetKikanItemList();

            // KikanItems is filled by the time the result is returned.
            return rtn;
        }

		/// <summary>
		/// AMCの情報を取得
		/// </summary>
		/// <returns>BEAMC</returns>
		protected override BusinessEntityResult<List<BEAMC>> GetAMC()
		{
			// A new proxy is created for each call, and the request is tagged with CallerId.
			return CPHP300Factory.Create().LoadPelrinixApp(CallerId);
		}

        /// <summary>
        /// AMCの情報を保存
        /// </summary>
        /// <param name="amcList">BEAMC</param>
		protected override void SaveAMC(List<BEAMC> amcList)
		{
			//AMCの情報を保存
			CPHP300Factory.Create().SavePelrinixApp(CallerId,amcList);
		}

        /// <summary>
        /// CL表示情報を作成
        /// </summary>
        /// <param name="beHP300Collection">検索結果</param>
        public List<BEHP300CL> CreateDisplayData(List<BEHP300CL> beHP300Collection)
        {
            // Each row is cloned through its Clone method, so the display list holds different row
            // objects from the list passed in. ReflectedViewDocument keeps that passed-in list's
            // rows in BaseEntity.
            List<BEHP300CL> cloneCollection = new List<BEHP300CL>();
            beHP300Collection.ForEach(entity => cloneCollection.Add(entity.Clone()));
            return GetDisplayCollection(cloneCollection);

        }
        /// <summary>
        /// 集計方式で画面上で表示する項目を制御する
        /// </summary>
        /// <param name="targetCollection">対象の情報</param>
        /// <returns>表示用の情報</returns>
        private List<BEHP300CL> GetDisplayCollection(List<BEHP300CL> targetCollection)
        {
            List<BEHP300CL> resultCollection = new List<BEHP300CL>();
            // This starting instance is never used; each iteration reassigns beDisplay before
            // adding it.
            BEHP300CL beDisplay = new BEHP300CL();

            // 集計方式:得意先
            if(base.CurrentCondition.ABCType == ABCType.Tokuisaki)
            {
                // For customer aggregation the cloned rows are returned unchanged and unfiltered.
                return targetCollection;
            }

            // For product aggregation, Shohin and Meimei rows already present are dropped, and
            // every other row is kept in order. Each Meisai row may be followed by a Meimei row
            // and a Shohin row. Example: a Meisai row with IsSyohinMei2 and IsColor both true
            // becomes three rows: the detail row, a Meimei row with its SyohinMei2, and a Shohin
            // row with its KikakuKataban, Color and Size. Rows of any other kind pass through
            // alone.
            targetCollection.ForEach(beHP300CL =>
                {
                    // 付加行は除く
                    if (beHP300CL.DataKubun != BEHP300CL.DataKubunType.Shohin &&
                        beHP300CL.DataKubun != BEHP300CL.DataKubunType.Meimei)
                    {
                        beDisplay = beHP300CL;
                        // The original cloned row is added before any extra rows, so the extras
                        // sit directly beneath it.
                        resultCollection.Add(beDisplay);
                        // 集計方式:商品
                        if (base.CurrentCondition.ABCType == ABCType.Shohin &&
                            beDisplay.DataKubun == BEHP300CL.DataKubunType.Meisai)
                        {
                            // 商品名２
                            if (base.CurrentCondition.IsSyohinMei2)
                            {
                                // 表示内容
                                //①商品名or名称２in集合:名称２
                                //②上記以外:空白
                                beDisplay = new BEHP300CL { 
                                    SyohinMei2 = beHP300CL.DataKubun == BEHP300CL.DataKubunType.Meisai ? 
                                        beHP300CL.SyohinMei2 : "", 
                                    Key1Code = beHP300CL.Key1Code, 
                                    DataKubun = BEHP300CL.DataKubunType.Meimei 
                                };
                                //行追加
                                resultCollection.Add(beDisplay);
                            }

                            // 規格型番or色or寸法
                            if (base.CurrentCondition.IsKikaku || base.CurrentCondition.IsColor || base.CurrentCondition.IsSize)
                            {
                                // 表示内容
                                //①商品名or名称２in集合:規格型番／色／寸法
                                //②上記以外:空白
                                beDisplay = new BEHP300CL
                                {
                                    Key1Code = beHP300CL.Key1Code,
                                    KikakuKataban = beHP300CL.DataKubun == BEHP300CL.DataKubunType.Meisai ? beHP300CL.KikakuKataban : "",
                                    Color = beHP300CL.DataKubun == BEHP300CL.DataKubunType.Meisai ? beHP300CL.Color : "",
                                    Size = beHP300CL.DataKubun == BEHP300CL.DataKubunType.Meisai ? beHP300CL.Size : "",
                                    DataKubun = BEHP300CL.DataKubunType.Shohin
                                };
                                //行追加
                                resultCollection.Add(beDisplay);
                            }
                        }
                    }
                });

            // The result is a new list that mixes the cloned rows with the rows built here.
            return resultCollection;
        }


        /// <summary>
        /// 帳票の条件一覧情報を作成
        /// </summary>
        /// <param name="amcCollection">AMCの情報</param>
        /// <returns>条件一覧</returns>
        protected override List<BEHP300Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // The base list must not be empty, because First throws on an empty sequence.
            var resultCondition = base.CreateConditionList(amcCollection);

            // The first condition is the template: its display and width digits are copied to
            // every later condition, so all of them show the same column widths.
            var top = resultCondition.First();
            
            // 画面表示の内容の制御
            foreach( var condition in resultCondition.Skip(1))
            {
                condition.TorihikisakiDisplayDigits = top.TorihikisakiDisplayDigits;
                condition.SyohinMeiDisplayDigits = top.SyohinMeiDisplayDigits;
                condition.SyohinMei2DisplayDigits = top.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = top.KikakuKatabanDisplayDigits;
                condition.TorihikisakiWidthDigits = top.TorihikisakiWidthDigits;
                condition.SyohinInfoWidthDigits = top.SyohinInfoWidthDigits;
            }

            return resultCondition;
        }

        #endregion

        #region オブジェクトメソッド

        /// <summary>
        /// 上下矢印印字処理
        /// </summary>
        /// <param name="rankRange">比較順位上昇率</param>
        /// <returns>上昇・下降マーク</returns>
        public string GetUpDownMark(Int16 rankRange)
        {
            // Example: 3 gives "☆☆☆", 8 is capped to five ☆, -2 gives "★★", -9 is capped to five
            // ★, and 0 gives an empty string.
            string rtn = string.Empty;

            if (rankRange > 0)
            {
                if (rankRange > 5)
                {
                    rankRange = 5;
                }

                rtn = new string('☆', rankRange);
            }
            else if (rankRange < 0)
            {
                if (rankRange < -5)
                {
                    rankRange = -5;
                }
                // Clamping comes first, so Math.Abs receives at least -5 and never Int16.MinValue,
                // which it cannot negate.
                rankRange = Math.Abs(rankRange);

                rtn = new string('★', rankRange);
            }
            return rtn;
        }

        /// <summary>
        ///  closing時に呼ばれ、トリガとなるイベント。
        /// <para>false  継続またはCancelされた場合</para>
        /// <para>true   正常終了した場合</para>
        /// </summary>
        /// <returns>終了する／しない</returns>
        public override bool Closing()
        {
            // Before the base closing runs, the copied digit settings are zeroed on every
            // condition whose program key is not "HP30001". ToList snapshots the matches before
            // the loop.
            foreach(BEHP300Condition BE in base.ConditionCollection.Where(condition => condition.ProgramKey != "HP30001").ToList())
            {
            BE.TorihikisakiDisplayDigits = 0;
            BE.SyohinMeiDisplayDigits = 0;
            BE.SyohinMei2DisplayDigits = 0;
            BE.KikakuKatabanDisplayDigits = 0;
            BE.TorihikisakiWidthDigits = 0;
            BE.SyohinInfoWidthDigits = 0;
        }
            // The base result decides whether closing continues.
            return base.Closing();
        }


        /// <summary>
        /// 集計期間リストを取得する
        /// </summary>
        /// <returns>集計期間のリスト</returns>
        protected virtual List<ABCKikanItem> GetTargetKikanItemList()
        {
            // 対象の集計期間
            return ABCTool.Sort(new List<ABCKikanItem>{
                ABCTool.CreateABCItem(ABCKikan.Total        ,base.SysInfo),     // 合計
                ABCTool.CreateABCItem(ABCKikan.Said         ,base.SysInfo),     // 再指定
                ABCTool.CreateABCItem(ABCKikan.HikakuKikan  ,base.SysInfo) }    // 比較期間
            );
        }
        /// <summary>
        /// 集計キーの１IDを取得す
        /// </summary>
        /// <returns>集計キー１のリスト</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // 対象集計キー１
            return new List<KomokuID> { 
                KomokuID.k000_None,
                KomokuID.k041_Tokuisaki_Status2,
                KomokuID.k011_Shohin_Jigyosho_Code,
                KomokuID.k012_Shohin_Eigyo_Code,
                KomokuID.k013_Shohin_Bunrui_Code1,
                KomokuID.k014_Shohin_Bunrui_Code2,
                KomokuID.k015_Shohin_Bunrui_Code3, 
                KomokuID.k021_Tokuisaki_Jigyosho_Code,
                KomokuID.k022_Tokuisaki_Eigyo_Code,
                KomokuID.k023_Tokuisaki_Bunrui1,
                KomokuID.k024_Tokuisaki_Bunrui2,
                KomokuID.k025_Tokuisaki_Bunrui3
            };
        }

        /// <summary>
        /// 集計キーの１IDを取得す(SMS用)
        /// </summary>
        /// <returns>集計キーのリスト</returns>
        public virtual List<KomokuID> GetKey1IDListSms ()
        {
            // 対象集計キー１
            return new List<KomokuID> { 
                KomokuID.k000_None,
                KomokuID.k021_Tokuisaki_Jigyosho_Code,
                KomokuID.k022_Tokuisaki_Eigyo_Code,
                KomokuID.k023_Tokuisaki_Bunrui1,
                KomokuID.k024_Tokuisaki_Bunrui2,
                KomokuID.k025_Tokuisaki_Bunrui3
            };
        }

        /// <summary>
        /// 集計キーの１IDを取得す(TMS用)
        /// </summary>
        /// <returns>集計キーのリスト</returns>
        public virtual List<KomokuID> GetKey1IDListTms ()
        {
            // 対象集計キー１
            return new List<KomokuID> { 
                KomokuID.k000_None,
                KomokuID.k041_Tokuisaki_Status2,
                KomokuID.k011_Shohin_Jigyosho_Code,
                KomokuID.k012_Shohin_Eigyo_Code,
                KomokuID.k013_Shohin_Bunrui_Code1,
                KomokuID.k014_Shohin_Bunrui_Code2,
                KomokuID.k015_Shohin_Bunrui_Code3, 
            };
        }

        /// <summary>
        /// 集計キーの２IDを取得す
        /// </summary>
        /// <returns>集計キーのリスト</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // 集計キー１と同じ
            return GetKey1IDList();
        }

        /// <summary>
        /// 範囲指定IDを取得す
        /// </summary>
        /// <returns>集計範囲項目のリスト</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // 集計キー１と同じ
            return GetKey1IDList();
        }

        /// <summary>
        /// 項目選択画面のアイテム
        /// </summary>
        /// <returns>項目選択画面のアイテムのリスト</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // The columns offered in the item selection dialog, in display order.
            return new List<KomokuItem>
            {
                new KomokuItem("TreeView")
                ,new KomokuItem("TokuisakiKey")
                ,new KomokuItem("SyohinKey")            
                ,new KomokuItem("Uriage")               
                ,new KomokuItem("UriageJuni")
                ,new KomokuItem("Rank")               
                ,new KomokuItem("HikakuKikan") 
                ,new KomokuItem("UpDownMark")
            };
        }

        /// <summary>
        /// 帳票出力用のすべての情報が格納される領域を作成する処理
        /// </summary>
        /// <param name="condition">抽出条件</param>
        /// <param name="outputCondition">出力条件</param>
        /// <returns>帳票出力用のすべての情報が格納される領域</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEHP300Condition condition, OutputConditionEx outputCondition)
        {
            // Every display state is an OutputWorkerState, which the typed DisplayViewState cast
            // relies on.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// CLに対して検索行う
        /// </summary>
        /// <param name="condition">帳票の条件</param>
        /// <returns>検索結果</returns>
        protected override BusinessResult CalculateOutput(BEHP300Condition condition)
        {
            // Runs the report query for the given condition through a new proxy.
            return CPHP300Factory.Create().CalculateOutput(CallerId, condition);
        }

        /// <summary>
        /// 表示画面のEntity情報を反映する
        /// </summary>
        /// <param name="view">表示画面のドキュメント</param>
        /// <param name="resultBase">検索結果</param>
        /// <param name="state">状態</param>
        protected override void ReflectedViewDocument(TORMETO.Pelrinix.Common.IViewDocument view, TORMETO.BaseFramework.BusinessResult resultBase, object state)
        {
            //検索結果
            var resultEntity = resultBase as BusinessEntityResult<List<BEHP300CL>>;
            //画面用ViewDucument
            var viewDocument = (ViewDocument)view;
            //表示するデータ1
            viewDocument.BaseEntity.Clear();
            // resultBase must be a BusinessEntityResult<List<BEHP300CL>>. BaseEntity receives the
            // result rows themselves, and ExtendEntity receives the cloned, reshaped copy.
            viewDocument.BaseEntity.AddRange(resultEntity.Target);
            viewDocument.ExtendEntity = CreateDisplayData(resultEntity.Target);
        }

        /// <summary>
        /// 出力ワーカーの実処理部分
        /// </summary>
        /// <param name="context">待機コンテキスト</param>
        /// <param name="workerState">出力ワーカーの状態</param>
        /// <param name="outputEngine">出力エンジン</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // Builds the output records from the query rows, adds them to the document and
            // executes it. It returns true only when the execution status is Ok.
            Func<OutputEngine, List<BEHP300CL>, bool> addHP300List =
                (engine, reportList) =>
                {
                    // The engine's document is whatever GetOutputDocument created, and the Excel
                    // variant is also an HP300OutputDocument.
                    HP300OutputDocument doc = engine.Document as HP300OutputDocument;


                    // 帳票出力用情報に集計し終えた情報を格納
                    List<HP300OutputEntity> outputTarget = new List<HP300OutputEntity>();

                    // Excelシートの場合条件行は出力しない
                    if (outputEngine.DocumentHeader.OutputType == OutputType.ExcelBook)
                    {
                        // Condition rows are removed in place from the list passed in, which is
                        // the query result's Target.
                        reportList.RemoveAll(report => report.DataKubun == BEHP300CL.DataKubunType.Condition);
                    }

                    // Each row becomes an output entity carrying the "*" or " " management mark
                    // and the star mark from GetUpDownMark.
                    reportList.ForEach(report =>
                    {
                            HP300OutputEntity item = new HP300OutputEntity(report);
                            
                            // 実績管理情報の印
                            item.JisekiKanriMark = report.JisekiKanri == RevOnOffType.On ? "*" : " ";

                            // 比較順位上昇率。。。
                            item.HikakuMark = GetUpDownMark(report.RankRange);

                            outputTarget.Add(item);
                    });

                    // All records are added in one call before the document is executed once.
                    doc.AddRecords(outputTarget);

                    // ドキュメントを出力
                    return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;

                };

            // 作業処理完了
            if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, addHP300List))
            {
                // A false result from a cancel, a query error or a failed execution sets Cancel on
                // the engine.
                outputEngine.Cancel = true;
            }
        }

        #region 出力ヘルパ

        /// <summary>
        /// 出力ヘルパー
        /// </summary>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document
            , Func<T, List<BEHP300CL>, bool> addHP300List )
        {
            // Cancellation is checked before the query, after it, and after output. Each check
            // returns false, so no work continues after a cancel.
            bool rtn = false;
            // 出力条件
            BEHP300Condition condition = state.Condition;
            if (context.Cancel) return rtn;


            // 帳票出力対象情報取得
           BusinessEntityResult<List<BEHP300CL>> beOutputCollection = new BusinessEntityResult<List<BEHP300CL>>();
           // The query is run again here with the state's condition, independently of the display
           // query.
           beOutputCollection = CPHP300Factory.Create().CalculateOutput(CallerId, condition);
            
            if (context.Cancel) return rtn;

            // 取得した帳票出力対象情報を帳票出力用に集計
            if (beOutputCollection.Status == BusinessStatus.Ok)
            {
                // Output failure returns false without recording an error.
                if (!addHP300List(document, beOutputCollection.Target)) return rtn;
            }
            else if (beOutputCollection.Status == BusinessStatus.Error)
            {
                // 計算の断り（集計キー・出力範囲）は印刷にも出します
                state.ErrorInfo = beOutputCollection;
                // An error result is kept in ErrorInfo so it can still appear on the printout.
                return rtn;
            }
            // A status that is neither Ok nor Error skips output but can still reach true below.
            if (context.Cancel) return rtn;

            rtn = true;

            return rtn;
        }

        #endregion



        #region 帳票出力用オーバーライドメソッド

        /// <summary>
        /// 帳票出力用のドキュメントクラスを作成する処理。
        /// </summary>
        /// <param name="OutputCondition">出力条件</param>
        /// <returns>帳票出力用のドキュメントクラスのインスタンス。</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The Excel check reads the dialog's header rather than the parameter. Excel takes
            // priority over tabular, and plain is used when neither applies.
            if (this.OutputConditionDialog.DocumentHeader.OutputType == OutputType.ExcelBook)
            {
                return new HP300OutputDocumentExcel();
            }
            else if (OutputCondition.OtherOutputCondition.IsTabular == true)
            {               
                return new HP300OutputDocumentTable();
            }
            else
            {
                return new HP300OutputDocument();
            }
        }

        /// <summary>
        /// 印刷スタイルのセットを作成する処理。
        /// </summary>
        /// <param name="outputEngine">帳票処理用の出力定義体。</param>
        /// <remarks>出力条件を反映した印刷スタイルのセットを作成します。</remarks>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Each style takes its color from ColorSetting at the matching LnOption index.
            outputEngine.DesignLayout.PenTypes["Line"].Color = base.OutputCondition.ColorSetting[(int)LnOption.Keisen];     // 罫線
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = base.OutputCondition.ColorSetting[(int)LnOption.Midashi];     // 見出し行
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = base.OutputCondition.ColorSetting[(int)LnOption.Meisai];       // 明細項目
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = base.OutputCondition.ColorSetting[(int)LnOption.BetsuMei];      // 集計キー２
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = base.OutputCondition.ColorSetting[(int)LnOption.MaiMei];        // 集計キー１
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = base.OutputCondition.ColorSetting[(int)LnOption.MinusID];      // マイナス値
        }

        /// <summary>
        /// 出力定義体を作成。
        /// </summary>
        /// <returns>印刷レイアウト情報を含む出力定義体を返す。</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string key = string.Empty;

            // Tabular output uses the Table design key and passes true to the editor. Otherwise
            // the standard key is used with false.
            if (base.OutputCondition.OtherOutputCondition.IsTabular == true) //表形式出力
            {
                key = "TORMETO.Pelrinix.HP300.Table.OutputDesign";
                return new HP300LayoutEditor(this.CurrentCondition, true).Edit(this.CallerId, key);
            }
            else
            {
                key = "TORMETO.Pelrinix.HP300.OutputDesign";
                return new HP300LayoutEditor(this.CurrentCondition, false).Edit(this.CallerId, key);
            }
        }

        /// <summary>
        /// 出力定義体を作成。(Excel専用)
        /// </summary>
        /// <returns>印刷レイアウト情報を含む出力定義体を返す。</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            string key = string.Empty;

            key = "TORMETO.Pelrinix.HP300.ExcelDesign";
            // The Excel design is loaded directly, without HP300LayoutEditor, so the current
            // condition is not applied to it.
            return PelrinixOutputControllerBase.GetDesign(this.CallerId, key);
        }


        /// <summary>
        /// 非表示にするオブジェクト名リストを返す处理です。
        /// </summary>
        /// <remarks>事前に非表示にする必要があるオブジェクト名をリストに追加してください。</remarks>
        /// <returns>非表示するオブジェクト名リスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Example: product aggregation with IsScd false, only IsColor true, Key1 set and Key2
            // None hides ColKey3Mei2, ColKey3Code, ColSyohinMei2, ColKikakuKataban, ColSize,
            // ColKey2Code and ColKey2Mei1.
            List<string> result = new List<string>();

            // 商品別集計の場合
            if (base.CurrentCondition.ABCType == ABCType.Shohin)
            {
                result.Add("ColKey3Mei2");

                if (!base.CurrentCondition.IsScd)
                {
                    result.Add("ColKey3Code");
                }

                // 商品名２
                if (!base.CurrentCondition.IsSyohinMei2)
                {
                    result.Add("ColSyohinMei2");
                }

                // 規格型番
                if (!base.CurrentCondition.IsKikaku)
                {
                    result.Add("ColKikakuKataban");
                }

                // 色
                if (!base.CurrentCondition.IsColor)
                {
                    result.Add("ColColor");
                }

                // 寸法
                if (!base.CurrentCondition.IsSize)
                {
                    result.Add("ColSize");
                }
            }
            // 得意先別集計の場合
            else
            {
                // Customer aggregation hides all four product detail columns, whatever the flags
                // say.
                result.Add("ColSyohinMei2");
                result.Add("ColKikakuKataban");
                result.Add("ColColor");
                result.Add("ColSize");
            }

            
            // 集計キー１
            if (base.CurrentCondition.Key1 == KomokuID.k000_None)
            {
                result.Add("ColKey1Code");
                result.Add("ColKey1Mei1");
            }
            // 集計キー２
            if (base.CurrentCondition.Key2 == KomokuID.k000_None)
            {
                result.Add("ColKey2Code");
                result.Add("ColKey2Mei1");
            }

            return result;
        }

        ///<summary>
        ///EdocSummaryを作成する
        ///<para>この関数は出力系クライアントで使用することを目的とする。</para>
        ///</summary>
        ///<param name="condition">帳票の条件</param>
        ///<returns>EDocSummary</returns>
        protected override string MakeEDocSummary(BEHP300Condition condition)
        {
            string strTitle;

            // Any ABCType other than Tokuisaki or Shohin throws instead of producing a title.
            switch (condition.ABCType)
            {
                case ABCType.Tokuisaki:
                    strTitle = "得意先";
                    break;
                case ABCType.Shohin:
                    strTitle = "商品";
                    break;
                default:
                    throw new InvalidEnumArgumentException("ABCType", (int)condition.ABCType, typeof(ABCType));
            }

            // Example: Shohin gives "商品別・ランクアップ／ダウン表".
            return strTitle + "別・ランクアップ／ダウン表";
        }

        #endregion
        #endregion


    }
}
