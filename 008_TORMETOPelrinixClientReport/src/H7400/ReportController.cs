/*
 * Controls a per-customer receivables report: it keeps search conditions and per-mode settings,
 * filters the server result for the screen, and turns the same result into print, Excel or text
 * output. The server call CPH7400.CalculateOutput returns a flat list of BEH7400 rows, and each
 * row's DataKubun marks it as a heading, detail, subtotal or tax-rate breakdown row;
 * FindDisplayEntity and AddEntityList both branch on that kind. For Excel and text export,
 * SetUsingZeiritsuList runs first. It queries once and keeps both the result and the distinct tax
 * rates in fields. CreateDisplayViewState packs these into an OutputZeiData carried by the worker
 * state, so background output can reuse that result instead of querying again. The same rate list
 * drives the hidden column names, the Excel layout and the per-rate text columns, so all of them
 * must be built after that query.
 */
#region 使用する名前空間

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;
using TORMETO.UITools;

#endregion

namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// Specialises the shared report controller for BEH7400Condition; most members override
    /// base-class hooks and read CurrentCondition, OutputCondition, CallerId and SysInfo from the
    /// base.
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BEH7400Condition>
    {
        #region プロパティ

        /// <summary>
        /// Typed view of the base DisplayViewState; the cast holds because CreateDisplayViewState
        /// in this class always returns this class's nested OutputWorkerState.
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// Sixteen comma-separated slots, some empty. The labelled positions 0, 1, 2, 4, 5, 7 and 8
        /// are exactly the indices SetColor reads from OutputCondition.ColorSetting, so moving a
        /// label here means changing SetColor to match.
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,";
            }
        }

        /// <summary>
        /// 表示日付によりEBXmlを再計算する
        /// </summary>
        private BusinessEntityResult<List<BEH7400>> CalculateOutputResultExcel = new BusinessEntityResult<List<BEH7400>>();
        #endregion

        #region コンストラクタ

        /// <summary>
        /// H7400ReportController:コンストラクタ
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="container"></param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }
        #endregion

        #region TORMETO.Pelrinix.Common.PelrinixControllerBase オーバライド メソッド

        /// <summary>
        /// 各コントローラー共通のデータの読み込みを行います。
        /// </summary>
        /// <returns>処理が正しく実行される場合、True</returns>
        public override bool Load()
        {
            //H7400コントローラー固有のデータの読み込みはここでは行わない。

            bool isSuccess = base.Load();

            //各モードの検索条件を初期化する
            ConditionCollection.ForEach(condition =>
            {
                // The defaults are applied after base.Load, so they act on whatever conditions it
                // loaded. A start date that is empty, or not after SysInfo.DelYMD, becomes
                // SysInfo.YMDFrom; because the test is <=, a start exactly equal to DelYMD is
                // replaced too.
                if (condition.CalcDateFrom.IsEmpty() || condition.CalcDateFrom <= SysInfo.DelYMD)
                {
                    condition.CalcDateFrom = SysInfo.YMDFrom;
                }
                if (condition.CalcDateTo.IsEmpty() || condition.CalcDateTo <= SysInfo.DelYMD)
                {
                    // The end date gets the same test and falls back to today's date. The two
                    // dates are handled independently, so a start later than the end is not
                    // corrected here.
                    condition.CalcDateTo = IntDate.Today;
                }
            });

            // The date defaults are applied whether or not base.Load succeeded; only its result is
            // returned.
            return isSuccess;
        }

        #region 設定値の保存と読み込み

        /// <summary>
        /// アプリケーションモード毎の設定を取得する
        /// </summary>
        /// <returns></returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // A new proxy is created for each call; the same CallerId is passed to SavePelrinixApp
            // in SaveAMC.
            CPH7400 proxy = CPH7400Factory.Create();
            BusinessEntityResult<List<BEAMC>> ret;

            ret = proxy.LoadPelrinixApp(CallerId);
            return ret;
        }

        /// <summary>
        /// アプリケーションモード毎の設定を保存する
        /// </summary>
        /// <param name="amcList"></param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPH7400 proxy = CPH7400Factory.Create();

            // The whole list is saved in one call, and nothing is returned or checked here.
            proxy.SavePelrinixApp(CallerId, amcList);
        }

        #endregion

        #region 出力条件

        #region キー項目定義

        /// <summary>
        /// 大見出しのキー項目ID一覧を取得する(デザイン時に使用)
        /// </summary>
        /// <returns>キー項目ID一覧</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // KomokuID.None lets the top-level grouping be turned off; the other entries are the
            // shared grouping items. GetKey2IDList returns the same entries, so both heading
            // levels offer the same choices.
            return new List<KomokuID>
                       {
                           KomokuID.None,//コントローラー固有の項目
                           KomokuID.Bumon,//共通の項目
                           KomokuID.Tanto,
                           KomokuID.TorihikiKinyu,
                           KomokuID.Eigyosho,
                           KomokuID.Area,
                           KomokuID.TokuisakiKubun1,
                           KomokuID.TokuisakiKubun2,
                           KomokuID.TokuisakiKubun3
                       };

        }

        /// <summary>
        /// 中見出しのキー項目ID一覧を取得する(デザイン時に使用)
        /// </summary>
        /// <returns>キー項目ID一覧</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Kept identical to GetKey1IDList; if the two lists differ, the two heading levels
            // offer different grouping choices.
            return new List<KomokuID>
                       {
                           KomokuID.None,//コントローラー固有の項目
                           KomokuID.Bumon,//共通の項目
                           KomokuID.Tanto,
                           KomokuID.TorihikiKinyu,
                           KomokuID.Eigyosho,
                           KomokuID.Area,
                           KomokuID.TokuisakiKubun1,
                           KomokuID.TokuisakiKubun2,
                           KomokuID.TokuisakiKubun3
                       };

        }

        /// <summary>
        /// 得意先範囲項目ID一覧を取得する(デザイン時に使用)
        /// </summary>
        /// <returns>キー項目ID一覧</returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            // Only the two ends of the customer range are offered as range keys.
            return new List<KomokuID>
                       {
                           KomokuID.TokuisakiFrom,
                           KomokuID.TokuisakiTo
                       };

        }

        /// <summary>
        /// 大/中見出し対象項目ID一覧を取得する
        /// </summary>
        /// <returns>大/中見出し対象項目ID一覧</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Unlike the heading lists, this list leaves out Bumon and adds TokuisakiFrom and
            // TimeLeap.
            return new List<KomokuID>
                       {
                           KomokuID.None,//コントローラー固有の項目
                           KomokuID.TokuisakiFrom,
                           KomokuID.Tanto,//共通の項目
                           KomokuID.TorihikiKinyu,
                           KomokuID.Eigyosho,
                           KomokuID.Area,
                           KomokuID.TokuisakiKubun1,
                           KomokuID.TokuisakiKubun2,
                           KomokuID.TokuisakiKubun3,
                           KomokuID.TimeLeap //時系列／比較対象項目
                       };
        }


        #endregion

        #region 項目一覧

        /// <summary>
        /// 項目一覧を取得する(デザイン時に使用)
        /// </summary>
        /// <returns>売掛金残高表で使用する項目一覧</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            //各項目のTypeNameは、得意先残高売掛金回収明細表.rpt.csのEntityど一致させること
            return new List<KomokuItem>
            {
                new KomokuItem("TreeView"),
                new KomokuItem("TokuisakiKey"),
                new KomokuItem("KurikoshiZandaka"),
                new KomokuItem("NyukinUchiwake1"),
                new KomokuItem("NyukinUchiwake2"),
                new KomokuItem("NyukinUchiwake3"),
                new KomokuItem("NyukinUchiwake4"),
                new KomokuItem("NyukinUchiwake5"),
                new KomokuItem("NyukinUchiwake6"),
                new KomokuItem("NyukinUchiwake7"),
                new KomokuItem("NyukinUchiwake8"),
                new KomokuItem("NyukinGokei"),
                new KomokuItem("MisyuZandaka"),
                new KomokuItem("ZeinukiUriagedaka"),
                new KomokuItem("Syohizei"),
                new KomokuItem("ZeikomiUriagedaka"),
                new KomokuItem("UchizeiTo"),
                new KomokuItem("SashihikiZandaka"),
                new KomokuItem("TegataZandaka"),
                new KomokuItem("UriageSaiken")
            };
        }

        #endregion

        #endregion
        #region 表示処理

        /// <summary>
        /// 状態を表すクラスを作成する
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="outputCondition"></param>
        /// <returns></returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH7400Condition condition,
                                                                        OutputConditionEx outputCondition)
        {
            //ADD S 20141007 税率対応
            return new OutputWorkerState(condition, outputCondition, //ADD 税率対応
                new OutputZeiData(this.UsingZeiritsuList, CalculateOutputResultExcel));
            //ADD E 20141007 税率対応
        }
        
        /// <summary>
        /// Returns the untyped BusinessResult; ReflectedViewDocument casts its result back to
        /// BusinessEntityResult&lt;List&lt;BEH7400&gt;&gt; to reach the rows.
        /// </summary>
        protected override BusinessResult CalculateOutput(BEH7400Condition condition)
        {
            CPH7400 proxy = CPH7400Factory.Create();

            return proxy.CalculateOutput(CallerId, condition);
        }

        protected override void ReflectedViewDocument(IViewDocument view,
                                                      BusinessResult resultBase,
                                                      object state)
        {
            ViewDocument viewDocument = (ViewDocument)view;
            BusinessEntityResult<List<BEH7400>> result = resultBase as BusinessEntityResult<List<BEH7400>>;
            // The rows stored here are what FindDisplayEntity later reads back through
            // DisplayViewState.ViewDocument.Result.
            viewDocument.Result = result.Target;
        }

        /// <summary>
        /// 表示用処理
        /// </summary>
        /// <returns></returns>
        public List<BEH7400> FindDisplayEntity(string key1)
        {
            //表示列を得る
            var resultList = DisplayViewState.ViewDocument.Result;

            // A null or empty key1 selects the whole list. Period-total (DateKei) rows are dropped
            // in every case, because the screen does not show them.
            if (string.IsNullOrEmpty(key1))
            {
                // When tax-rate breakdown is on, MaisuKei, KeigenZeiritsuMaisuKei and
                // KeigenZeiritsuEigyoKei rows stay and only KeigenZeiritsuMaisuGokeiKei is
                // dropped. When it is off, all four kinds that IsZeiUchiwakeKubun reports are
                // dropped.
                if (CurrentCondition.IsZeiritsuUchiwake)
                {
                    //ADD S 20141007 税率対応
                    return resultList.Where(be => be.DataKubun != BEH7400.DataKubunType.DateKei &&
                           be.DataKubun != BEH7400.DataKubunType.KeigenZeiritsuMaisuGokeiKei).ToList();
                    //ADD E 20141007 税率対応
                }

                //ADD S 20141007 税率 ・税区分対応
                return resultList.Where(be => be.DataKubun != BEH7400.DataKubunType.DateKei &&
                    !IsZeiUchiwakeKubun(be.DataKubun)).ToList();
                //ADD E 20141007 税率 ・税区分対応
            }
            else
            {
                // For a given key1, only rows with that Key1Code are kept, and the Key1Kei
                // subtotal is also removed. In breakdown mode KeigenZeiritsuMaisuKei is removed
                // here as well, unlike the whole-list case, which leaves MaisuKei and
                // KeigenZeiritsuEigyoKei.
                if (CurrentCondition.IsZeiritsuUchiwake)
                {
                    //ADD S 20141007 税率対応
                    return resultList.Where(be => be.Key1Code == key1 &&
                           be.DataKubun != BEH7400.DataKubunType.Key1Kei &&
                           be.DataKubun != BEH7400.DataKubunType.KeigenZeiritsuMaisuKei &&
                           be.DataKubun != BEH7400.DataKubunType.DateKei &&
                           be.DataKubun != BEH7400.DataKubunType.KeigenZeiritsuMaisuGokeiKei).ToList();
                    //ADD E 20141007 税率対応
                }

                //ADD S 20141007 税率 ・税区分対応
                return resultList.Where(be => be.Key1Code == key1 &&
                    be.DataKubun != BEH7400.DataKubunType.Key1Kei &&
                    be.DataKubun != BEH7400.DataKubunType.DateKei &&
                    !IsZeiUchiwakeKubun(be.DataKubun)).ToList();
                //ADD E 20141007 税率 ・税区分対応
            }

        }

        /// <summary>
        /// True for exactly four DataKubun kinds. SetUsingZeiritsuList scans the same four for
        /// rates, and AddEntityList nests the same four under a main row's ZeiritsuUchiwake.
        /// </summary>
        public bool IsZeiUchiwakeKubun(BEH7400.DataKubunType kubun)
        {
            switch (kubun)
            {
                case BEH7400.DataKubunType.MaisuKei:
                case BEH7400.DataKubunType.KeigenZeiritsuMaisuKei:
                case BEH7400.DataKubunType.KeigenZeiritsuEigyoKei:
                    return true;
                default:
                    // The fourth kind is tested in default rather than as a case label; the
                    // outcome is the same as listing it.
                    return (kubun == BEH7400.DataKubunType.KeigenZeiritsuMaisuGokeiKei);
            }
        }

        /// <summary>
        /// 明細ドキュメントを取得
        /// </summary>
        /// <returns></returns>
        protected override TORMETO.OutputTools.OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // Print output gets a document built from the output condition; text output uses
            // GetOutputDocumentText instead.
            return new ReportOutputDocument(OutputCondition);
        }

        /// <summary>
        /// 各コントローラー固有のバックグラウンド処理実行本体
        /// </summary>
        /// <param name="context"></param>
        /// <param name="workerState">バックグラウンドワーカーのステート</param>
        /// <param name="outputEngine">帳票実行エンジンオブジェクト</param>
        /// <returns></returns>
        protected override void ExecuteOutputHelper(WaitContext context,
                                           OutputWorkerStateBase workerState,
                                           TORMETO.OutputTools.OutputEngine outputEngine)

        {

            // Condition and cached data come from the worker state, not from CurrentCondition, so
            // the run uses the values that were passed when the state was created.
            BEH7400Condition condition = workerState.Condition;
            OutputConditionEx outputCondition = workerState.OutputCondition;
            // The cast holds because CreateDisplayViewState is the only place in this class that
            // builds worker states.
            OutputZeiData data = ((OutputWorkerState)workerState).OutputZeiData;



            //キャンセルされていたら戻る
            if (context.Cancel)
            {
                // Cancellation is checked before the query, after the query and after output. Each
                // stop marks the engine cancelled instead of recording an error.
                outputEngine.Cancel = true;
                return;
            }



            var reportList = new BusinessEntityResult<List<BEH7400>>();

            #region 帳票明細作成
            //Excel出力では、取得済のデータから帳票明細を作成するように変更
            bool isExcel = outputEngine.DocumentHeader.OutputType == OutputType.Excel;
            bool isTextFile = outputEngine.DocumentHeader.OutputType == OutputType.TextFile;

            // Excel and text reuse the result that SetUsingZeiritsuList fetched, so the rows match
            // the rate columns already laid out from it. Print ignores any cached result and
            // always queries again with the worker's condition.
            if ((isExcel||isTextFile) && data.CalculateOutputResultExcel != null)
            {
                reportList = data.CalculateOutputResultExcel;
            }
            else
            {
                // A fresh proxy and a full server query; on a large range this is the slow step,
                // so the cancel check follows it directly.
                reportList = CPH7400Factory.Create().CalculateOutput(CallerId, condition);
            }

            //キャンセルされていたら戻る
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }

            #region 抽出結果出力
            // An Ok result with a null Target adds nothing and still ends normally. A false return
            // from AddEntityList means the document did not execute with Ok status, and the engine
            // is then cancelled.
            if (reportList.Status == BusinessStatus.Ok)
            {
                if (reportList.Target != null)
                {
                    if (!AddEntityList(outputEngine, reportList.Target, data))
                    {
                        outputEngine.Cancel = true;
                        return;
                    }
                }
            }
            else if (reportList.Status == BusinessStatus.Error)
            {
                // An Error result is handed back through ErrorInfo without cancelling the engine.
                // Any status other than Ok or Error falls through to the last cancel check and
                // returns normally.
                workerState.ErrorInfo = reportList;
                return;
            }

            //キャンセルされていたら戻る
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }
            #endregion

            #endregion

        }
        /// <summary>
        /// 出力処理
        /// </summary>
        /// <param name="engine">出力エンジン</param>
        /// <param name="addList">出力対象</param>
        /// <param name="outputZeiData">税率内訳データ</param>
        /// <returns></returns>
        private bool AddEntityList(TORMETO.OutputTools.IOutputEngine engine, List<BEH7400> addList, OutputZeiData outputZeiData)
        {
            // Turns server rows into output entities, fills captions and the eight payment
            // columns, and in breakdown mode nests per-rate rows under the row they follow. Rows
            // are handled in list order and the nesting depends on that order: each per-rate row
            // joins the most recent main row.
            List<H7400OutputEntity> outputTarget = new List<H7400OutputEntity>();
            bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;
            bool isTextFile = engine.DocumentHeader.OutputType == OutputType.TextFile;
            // Placeholders so these variables are never null. mainRowEntity is replaced by every
            // Meisai, Key1Kei, Key2Kei or DateKei row; key2MeiEntity is replaced by each
            // print-mode Key2 heading when Key2 is set.
            H7400OutputEntity mainRowEntity = new H7400OutputEntity(new BEH7400());
            H7400OutputEntity key2MeiEntity = new H7400OutputEntity(new BEH7400());
            // Customer code of the first main row after the current Key2 heading; an empty value
            // means that row has not been reached yet.
            string firstMeisaiTokuisakiCode = string.Empty;

            // The document header holds the condition list, and only its first element is used for
            // captions and breakdown settings.
            BEH7400Condition condition = ((List<BEH7400Condition>)engine.Document.Header)[0];

            if (addList != null)
            {
                addList.ForEach(report =>
                {
                    H7400OutputEntity entity = new H7400OutputEntity(report);
                    switch (report.DataKubun)
                    {
                        case BEH7400.DataKubunType.Key2Midashi:
                            // A return inside the ForEach lambda skips only this row, so Key2
                            // headings never reach Excel or text output.
                            if (isExcel || isTextFile) return;
                            if (condition.Key2 == KomokuID.Bumon)
                            {
                                // Bumon headings use the department-group formatter with the
                                // configured digit count, and other keys use the generic code
                                // formatter; both get the same square marker in front.
                                entity.Key2Title = "■" + KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta,
                                                                                  report.Key2Code, report.Key2Mei1);
                            }
                            else
                            {
                                entity.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, condition.SysInfo, report.Key2Code,
                                                                              report.Key2Mei1);
                            }
                            break;
                        case BEH7400.DataKubunType.Key2Kei:
                            {
                                // The Key2 subtotal caption comes from EditBunruiId. Text output
                                // also writes it into TokuisakiMei1, right-padded to 10 and
                                // wrapped in brackets with a suffix, because the text format has
                                // no caption column of its own.
                                entity.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2,
                                                                       condition.SysInfo,
                                                                       true);
                                if (isTextFile)
                                {
                                    entity.TokuisakiMei1 = "【" + TORMETO.BaseFramework.StringTool.PadRightSpace(entity.Key2TotalCaption, 10) + "計】";
                                }

                                break;
                            }

                        //ADD S 2012/06/01
                        case BEH7400.DataKubunType.Key1Kei:
                            {
                                // Same handling as the Key2 subtotal, using Key1 for the caption.
                                entity.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1,
                                                                       condition.SysInfo,
                                                                       true);
                                //出力の時だけ集計言葉で出力
                                if (isTextFile)
                                {
                                    entity.TokuisakiMei1 = "【" + TORMETO.BaseFramework.StringTool.PadRightSpace(entity.Key1TotalCaption, 10) + "計】";
                                }
                                break;
                            }
                        //ADD E 2012/06/01

                        case BEH7400.DataKubunType.DateKei:
                            {
                                //出力の時だけ集計言葉で出力
                                if (isTextFile)
                                {
                                    // Only text output labels the period-total row and clears its
                                    // Key1 code and name; print and Excel keep the values the
                                    // server sent.
                                    entity.TokuisakiMei1 = "【期 間  合 計】";
                                    entity.Key1Code = string.Empty;
                                    entity.Key1Mei1 = string.Empty;
                                }
                                break;
                            }
                    }

                    // Each of the eight columns adds up the payment kinds flagged in the matching
                    // UchiwakeList entry, so UchiwakeList must hold at least eight entries.
                    // Example: i starts at 0, so NyukinUchiwake1 uses entry 0; if that entry flags
                    // Genkin and Furikomi, column 1 is Genkin + Furikomi. These sums are filled
                    // for every row kind, headings included.
                    int i = 0;

                    entity.NyukinUchiwake1 = CalcUchiwakeKingaku(report, condition.UchiwakeList[i++]);
                    entity.NyukinUchiwake2 = CalcUchiwakeKingaku(report, condition.UchiwakeList[i++]);
                    entity.NyukinUchiwake3 = CalcUchiwakeKingaku(report, condition.UchiwakeList[i++]);
                    entity.NyukinUchiwake4 = CalcUchiwakeKingaku(report, condition.UchiwakeList[i++]);
                    entity.NyukinUchiwake5 = CalcUchiwakeKingaku(report, condition.UchiwakeList[i++]);
                    entity.NyukinUchiwake6 = CalcUchiwakeKingaku(report, condition.UchiwakeList[i++]);
                    entity.NyukinUchiwake7 = CalcUchiwakeKingaku(report, condition.UchiwakeList[i++]);
                    entity.NyukinUchiwake8 = CalcUchiwakeKingaku(report, condition.UchiwakeList[i++]);

                    //ADD S 20141007 税率対応
                    #region 税率内訳を使用する場合
                    if (condition.IsZeiritsuUchiwake == true)
                    {
                        switch (report.DataKubun)
                        {
                            // Print only: a Key2 heading becomes the collector for the first
                            // customer's per-rate figures under it, and the first-customer marker
                            // is reset. Without a Key2 grouping the heading row is still output
                            // but collects nothing.
                            case BEH7400.DataKubunType.Key2Midashi:
                                {
                                    if (!isExcel && !isTextFile)
                                    {
                                        if (condition.Key2 != KomokuID.None)
                                        {
                                            firstMeisaiTokuisakiCode = string.Empty;
                                            key2MeiEntity = entity;
                                            key2MeiEntity.ZeiritsuUchiwake = new List<H7400ZeiritsuUchiwakeOutputEntity>();
                                        }
                                        outputTarget.Add(entity);
                                    }
                                }
                                break;

                            case BEH7400.DataKubunType.Meisai:
                            case BEH7400.DataKubunType.Key1Kei:
                            case BEH7400.DataKubunType.Key2Kei:
                            case BEH7400.DataKubunType.DateKei:
                                {
                                    // Each main row gets a fresh breakdown list and becomes the
                                    // target for the rate rows that follow it; main rows are
                                    // output in all three formats.
                                    mainRowEntity = entity;
                                    mainRowEntity.ZeiritsuUchiwake = new List<H7400ZeiritsuUchiwakeOutputEntity>();
                                    if (!isExcel && !isTextFile)
                                    {
                                        // The first main row after a heading copies its own totals
                                        // into the heading's breakdown and records its customer
                                        // code; later main rows under that heading leave the
                                        // heading alone. Example: heading H, detail C1, rate rows
                                        // for C1 at two rates, then detail C2. H collects C1's
                                        // totals and C1's two rate rows, and C2 adds nothing to H.
                                        if (string.IsNullOrEmpty(firstMeisaiTokuisakiCode) && condition.Key2 != KomokuID.None)
                                        {
                                            firstMeisaiTokuisakiCode = entity.TokuisakiCode;
                                            key2MeiEntity.ZeiritsuUchiwake.Add(new H7400ZeiritsuUchiwakeOutputEntity()
                                            {
                                                UriageZeiRitsu = entity.UriageZeiRitsu,
                                                UriageZeiSyubetsu = entity.UriageZeiSyubetsu,
                                                Uriagedaka = entity.Uriagedaka,
                                                SyohizeiTo = entity.SyohizeiTo,
                                                ZeikomiUriage = entity.ZeikomiUriage
                                            });
                                        }
                                    }
                                    outputTarget.Add(entity);
                                }
                                break;
                            
                            case BEH7400.DataKubunType.MaisuKei:
                            case BEH7400.DataKubunType.KeigenZeiritsuEigyoKei:
                            case BEH7400.DataKubunType.KeigenZeiritsuMaisuKei:
                            case BEH7400.DataKubunType.KeigenZeiritsuMaisuGokeiKei:
                                {
                                    // A rate row always joins the latest main row's breakdown. It
                                    // becomes a separate output line only in print; in Excel and
                                    // text it exists only inside that nested list.
                                    mainRowEntity.ZeiritsuUchiwake.Add(new H7400ZeiritsuUchiwakeOutputEntity()
                                    {
                                        UriageZeiRitsu = entity.UriageZeiRitsu,
                                        UriageZeiSyubetsu = entity.UriageZeiSyubetsu,
                                        Uriagedaka = entity.Uriagedaka,
                                        SyohizeiTo = entity.SyohizeiTo,
                                        ZeikomiUriage = entity.ZeikomiUriage
                                    });
                                    if (!isExcel && !isTextFile)
                                    {
                                        // The rate row is also copied into the heading's breakdown
                                        // when its customer is the one recorded as first under
                                        // that heading.
                                        if (firstMeisaiTokuisakiCode == entity.TokuisakiCode && condition.Key2 != KomokuID.None)
                                        {
                                            key2MeiEntity.ZeiritsuUchiwake.Add(new H7400ZeiritsuUchiwakeOutputEntity()
                                            {
                                                UriageZeiRitsu = entity.UriageZeiRitsu,
                                                UriageZeiSyubetsu = entity.UriageZeiSyubetsu,
                                                Uriagedaka = entity.Uriagedaka,
                                                SyohizeiTo = entity.SyohizeiTo,
                                                ZeikomiUriage = entity.ZeikomiUriage
                                            });
                                        }
                                        outputTarget.Add(entity);
                                    }
                                }
                                break;
                        }

                        #region Excel出力専用処理
                        // The engine's document must be the type that matches the output type for
                        // these casts to hold. The same rate list is assigned again on every
                        // breakdown row.
                        if (isExcel)
                        {
                            ((ReportOutputDocument)engine.Document).UsingZeiritsuList = outputZeiData.UsingZeiritsuList;
                        }
                        else if (isTextFile)
                        {
                            ((ReportOutputDocumentText)engine.Document).UsingZeiritsuList = outputZeiData.UsingZeiritsuList;
                        }
                        #endregion
                    }
                    #endregion
                    else
                    {
                        //税区分の集計と見出し行データを出力対象外にする
                        switch (report.DataKubun)
                        {
                            // Without breakdown, the four per-rate kinds are dropped in every
                            // format and every other row is output; Key2 headings only get this
                            // far in print.
                            case BEH7400.DataKubunType.MaisuKei:
                            case BEH7400.DataKubunType.KeigenZeiritsuEigyoKei:
                            case BEH7400.DataKubunType.KeigenZeiritsuMaisuKei:
                            case BEH7400.DataKubunType.KeigenZeiritsuMaisuGokeiKei:
                                break;
                            default:
                                outputTarget.Add(entity);
                                break;
                        }
                    }
                    //ADD E 20141007 税率対応

                });
            }

            // All collected rows are added at once, and then the document is executed. A null or
            // empty input list still executes the document, with no records. The method succeeds
            // only when the execution status is Ok.
            engine.Document.AddRecords(outputTarget);
            return (engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok);
        }

        #endregion

        #region Excel出力

        /// <summary>
        /// 非表示のコントロール(列)の型名一覧を作成する
        /// 主に集計・抽出項目関係
        /// </summary>
        /// <returns></returns>
        private List<string> GetInvisibleTypenamesSyuturyokuKomoku()
        {

            #region 入金するしない
            var invisibleNames = new List<string>();
            // Column names hidden by the condition's include flags. GetInvisibleTypeList appends
            // this list to its own, so each name here is hidden whenever its flag is off.
            if (!CurrentCondition.IsNyukin)
            {
                invisibleNames.Add("ColGenkinFurikomi");
                invisibleNames.Add("ColTegata");
                invisibleNames.Add("ColSosaiHoka");
            }
            #endregion

            #region 手形収集する
            // The bill-balance column follows IsTegata, the same flag that decides whether the
            // text format gets TegataZandaka.
            if (!CurrentCondition.IsTegata)
            {
                invisibleNames.Add("ColTegataZandaka");
            }
            #endregion

            #region 売上計上する
            if (!CurrentCondition.IsUriage)
            {
                invisibleNames.Add("ColUriageSaiken");
            }
            #endregion

            #region 未収情報を使用する
            // The unrecovered-balance column follows IsMisyu, as the MikaisyuZandaka text column
            // does.
            if (!CurrentCondition.IsMisyu)
            {
                //パネル(ColMikaisyuZandakaPanel)の表示は上記の列で行う
                invisibleNames.Add("ColMikaisyuZandaka");
            }
            #endregion

            #region 売上表示区分による列の非表示
            // Each display type hides the amount columns it does not show. Example: ZeiKomi hides
            // ColZeikomiUriage and ColUchiSyohizeiTo, leaving pre-tax sales and tax, which matches
            // the flags CreateTextFormat sets for ZeiKomi. A value outside the four cases hides
            // nothing.
            switch (CurrentCondition.AmountDisplayType)
            {
                case AmountDisplayType.None:
                    {
                        invisibleNames.Add("ColUriagedaka");
                        invisibleNames.Add("ColSyohizeiTo");
                        invisibleNames.Add("ColUchiSyohizeiTo");
                        break;
                    }
                case AmountDisplayType.ZeiKomi:
                    {
                        invisibleNames.Add("ColZeikomiUriage");
                        invisibleNames.Add("ColUchiSyohizeiTo");
                        break;
                    }
                case AmountDisplayType.ZeiNuki:
                    {
                        invisibleNames.Add("ColUchiSyohizeiTo");
                        break;
                    }
                case AmountDisplayType.Both:
                    {
                        invisibleNames.Add("ColUriagedaka");
                        invisibleNames.Add("ColSyohizeiTo");
                        break;
                    }
            }

            #endregion


            return invisibleNames;
        }

        /// <summary>
        /// 各コントローラー固有のExcelデザインレイアウトを取得する
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // IsTabular chooses between two stored layout names; LayoutEditorH7400 then edits the
            // chosen layout using the current condition.
            var name = OutputCondition.OtherOutputCondition.IsTabular ?
                            "TORMETO.Pelrinix.H7400.Table.OutputDesign" :
                            "TORMETO.Pelrinix.H7400.OutputDesign";

            return new LayoutEditorH7400(CurrentCondition).Edit(CallerId, name);

        }

        #region ADD S 20141007 税率対応
        /// <summary>
        /// 印刷レイアウトを書式設定する
        /// </summary>
        /// <param name="outputEngine">対象</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // ColorSetting indices follow the labelled slots of ColorItemName: 0 for lines, 1 for
            // the title, 2 for detail, 4 and 5 for the Key2 and Key1 styles, 7 for the period
            // total and 8 for negative values. The empty slots 3 and 6 are never read.
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// EXCEL出力レイアウトを取得する
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            var name = "TORMETO.Pelrinix.H7400.ExcelDesign";

            // In breakdown mode the Excel design is edited by LayoutEditorExcelH7400 with the
            // condition and the rate list that ExportExcel has just refreshed; otherwise the
            // stored design is used as it is.
            if (this.CurrentCondition.IsZeiritsuUchiwake)
            {
                return new LayoutEditorExcelH7400(this.CurrentCondition, this.UsingZeiritsuList).Edit(this.CallerId, name);
            }
            
            // Without breakdown, no rate list is needed and the shared loader fetches the stored
            // design by name.
            return PelrinixOutputControllerBase.GetDesign(this.CallerId, name);
        }

        /// <summary>
        /// 非表示のコントロール(列)の型名一覧を作成する
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetInvisibleTypeList()
        {
            //非表示の列を、印刷レイアウトへ設定する
            var invisibleNames = new List<string>();

            #region 得意先集計・抽出項目見出し
            // A grouping level set to None has no values to show, so its code and name columns are
            // hidden.
            if (CurrentCondition.Key1 == KomokuID.None)
            {
                invisibleNames.Add("ColKey1Code");
                invisibleNames.Add("ColKey1Mei1");
            }

            if (CurrentCondition.Key2 == KomokuID.None)
            {
                invisibleNames.Add("ColKey2Code");
                invisibleNames.Add("ColKey2Mei1");
            }
            #endregion
            #region　入金内訳
            // With payments excluded, all eight payment columns are hidden whatever names the
            // breakdown entries carry.
            if (!CurrentCondition.IsNyukin)
            {
                invisibleNames.Add("ColNyukinUchiwake1");
                invisibleNames.Add("ColNyukinUchiwake2");
                invisibleNames.Add("ColNyukinUchiwake3");
                invisibleNames.Add("ColNyukinUchiwake4");
                invisibleNames.Add("ColNyukinUchiwake5");
                invisibleNames.Add("ColNyukinUchiwake6");
                invisibleNames.Add("ColNyukinUchiwake7");
                invisibleNames.Add("ColNyukinUchiwake8");
            }
            else
            {
                //入金内訳が設定されていない場合は列を見せない
                if (string.IsNullOrEmpty(CurrentCondition.UchiwakeList[0].Name))
                    invisibleNames.Add("ColNyukinUchiwake1");
                // Entry n of UchiwakeList controls column n+1, so an entry with no name hides its
                // column. CreateTextFormat skips the same unnamed entries, so Excel and text leave
                // out the same payment columns.
                if (string.IsNullOrEmpty(CurrentCondition.UchiwakeList[1].Name))
                    invisibleNames.Add("ColNyukinUchiwake2");
                if (string.IsNullOrEmpty(CurrentCondition.UchiwakeList[2].Name))
                    invisibleNames.Add("ColNyukinUchiwake3");
                if (string.IsNullOrEmpty(CurrentCondition.UchiwakeList[3].Name))
                    invisibleNames.Add("ColNyukinUchiwake4");
                if (string.IsNullOrEmpty(CurrentCondition.UchiwakeList[4].Name))
                    invisibleNames.Add("ColNyukinUchiwake5");
                if (string.IsNullOrEmpty(CurrentCondition.UchiwakeList[5].Name))
                    invisibleNames.Add("ColNyukinUchiwake6");
                if (string.IsNullOrEmpty(CurrentCondition.UchiwakeList[6].Name))
                    invisibleNames.Add("ColNyukinUchiwake7");
                if (string.IsNullOrEmpty(CurrentCondition.UchiwakeList[7].Name))
                    invisibleNames.Add("ColNyukinUchiwake8");
            }
            #endregion

            #region 税率内訳
            // When breakdown is off, or the rate list is null or empty, only the per-rate column
            // group with suffix 1 is hidden.
            if (!CurrentCondition.IsZeiritsuUchiwake || UsingZeiritsuList == null || UsingZeiritsuList.Count == 0)
            {
                invisibleNames.Add("ColZeiritsu1");
                invisibleNames.Add("ColKeigenZeiritsuMark1");
                invisibleNames.Add("ColUriagedaka1");
                invisibleNames.Add("ColSyohizeiTo1");
                invisibleNames.Add("ColZeikomiUriage1");
                invisibleNames.Add("ColUchiSyohizeiTo1");
            }
            else
            {
                // Suffixes run from 1 to the list's count, in its sorted order, which is the same
                // numbering CreateTextFormat uses. Example: two rates with ZeiKomi hide
                // ColZeikomiUriage1, ColUchiSyohizeiTo1, ColZeikomiUriage2 and ColUchiSyohizeiTo2.
                int zeiritsuIdx = 0;
                switch (CurrentCondition.AmountDisplayType)
                {
                    case AmountDisplayType.None:
                        foreach (var item in UsingZeiritsuList)
                        {
                            zeiritsuIdx++;
                            invisibleNames.Add("ColUriagedaka" + zeiritsuIdx.ToString("0"));
                            invisibleNames.Add("ColSyohizeiTo" + zeiritsuIdx.ToString("0"));
                            invisibleNames.Add("ColUchiSyohizeiTo" + zeiritsuIdx.ToString("0"));
                        }
                        break;
                    case AmountDisplayType.ZeiKomi:
                        foreach (var item in UsingZeiritsuList)
                        {
                            zeiritsuIdx++;
                            invisibleNames.Add("ColZeikomiUriage" + zeiritsuIdx.ToString("0"));
                            invisibleNames.Add("ColUchiSyohizeiTo" + zeiritsuIdx.ToString("0"));
                        }
                        break;
                    case AmountDisplayType.ZeiNuki:
                        foreach (var item in UsingZeiritsuList)
                        {
                            zeiritsuIdx++;
                            invisibleNames.Add("ColUchiSyohizeiTo" + zeiritsuIdx.ToString("0"));
                        }
                        break;
                    case AmountDisplayType.Both:
                        foreach (var item in UsingZeiritsuList)
                        {
                            zeiritsuIdx++;
                            invisibleNames.Add("ColUriagedaka" + zeiritsuIdx.ToString("0"));
                            invisibleNames.Add("ColSyohizeiTo" + zeiritsuIdx.ToString("0"));
                        }
                        break;
                }
            }
            #endregion

            //集計・抽出項目
            invisibleNames.AddRange(GetInvisibleTypenamesSyuturyokuKomoku());

            return invisibleNames;
        }

        /// <summary>
        /// 使用している税率一覧を取得する
        /// </summary>
        private List<ZeiritsuUchiwakeSet> UsingZeiritsuList { get; set; }
        /// <summary>
        /// Queries the report once with CurrentCondition and takes the distinct tax rate and type
        /// pairs from its per-rate rows.
        /// </summary>
        private void SetUsingZeiritsuList()
        {
            // The result fetched here is kept and later handed to the background worker through
            // OutputZeiData, so Excel and text output reuse it instead of querying again. If the
            // status is not Ok or the list is empty, UsingZeiritsuList is left as an empty list.
            CalculateOutputResultExcel = CPH7400Factory.Create().CalculateOutput(CallerId, CurrentCondition);
            // The list is reset before the status check, so a failed or empty query never leaves
            // the previous export's rates in place.
            this.UsingZeiritsuList = new List<ZeiritsuUchiwakeSet>();

            // 結果取得時のStatusチェック
            if (CalculateOutputResultExcel.Status == BusinessStatus.Ok && CalculateOutputResultExcel.Target != null && CalculateOutputResultExcel.Target.Count >= 1)
            {
                var listZei = new List<ZeiritsuUchiwakeSet>();
                foreach (var entity in CalculateOutputResultExcel.Target)
                {
                    if (entity.DataKubun == BEH7400.DataKubunType.MaisuKei ||
                        entity.DataKubun == BEH7400.DataKubunType.KeigenZeiritsuEigyoKei ||
                        entity.DataKubun == BEH7400.DataKubunType.KeigenZeiritsuMaisuKei ||
                        entity.DataKubun == BEH7400.DataKubunType.KeigenZeiritsuMaisuGokeiKei)
                    {
                        // Each rate and type pair is added once, however many rows carry it; a row
                        // only needs to be one of the four per-rate kinds to count.
                        if (!listZei.Any(item => item.UriageZeiRitsu == entity.UriageZeiRitsu &&
                                                 item.UriageZeiSyubetsu == entity.UriageZeiSyubetsu))
                        {
                            listZei.Add(new ZeiritsuUchiwakeSet()
                            {
                                UriageZeiRitsu = entity.UriageZeiRitsu,
                                UriageZeiSyubetsu = entity.UriageZeiSyubetsu
                            });
                        }
                    }
                }
                this.UsingZeiritsuList = listZei;
                // Sorted by rate in descending order, with a rate of 0 ranked as 100, so
                // zero-rated pairs come first; equal rates are ordered by tax type, descending.
                // Example: rates 8, 10 and 0 sort to 0, 10, 8, and that order sets the column
                // suffixes 1, 2, 3.
                this.UsingZeiritsuList.Sort((x, y) =>
                {
                    if (y.UriageZeiRitsu.CompareTo(x.UriageZeiRitsu) == 0)
                        return y.UriageZeiSyubetsu.CompareTo(x.UriageZeiSyubetsu);
                    else
                        return (y.UriageZeiRitsu == 0 ? 100 : y.UriageZeiRitsu).CompareTo(
                            x.UriageZeiRitsu == 0 ? 100 : x.UriageZeiRitsu);
                });
            }
        }
        public override void ExportExcel(System.Windows.Forms.Form parent)
        {
            // The query runs before base.ExportExcel, so every member here that reads
            // UsingZeiritsuList or CalculateOutputResultExcel sees this export's data.
            SetUsingZeiritsuList();
            base.ExportExcel(parent);
        }
        public override void CreateTextFile(System.Windows.Forms.Form owner)
        {
            // Text output needs the same order; CreateTextFormat builds its per-rate columns from
            // the list refreshed here.
            SetUsingZeiritsuList();
            base.CreateTextFile(owner);
        }
        //ADD E 20141007 税率対応
        #endregion

        #endregion

        #region Text出力
        //ADD S 2011/06/07 テキスト出力対応
        #region Text関連

        /// <summary>
        /// テキスト出力用の出力ドキュメントを取得します。
        /// </summary>
        /// <returns>テキスト出力用の出力ドキュメント</returns>
        protected override OutputDocument GetOutputDocumentText()
        {
            // Text output has its own document type; AddEntityList casts the engine's document to
            // it when it sets the rate list.
            return new ReportOutputDocumentText();
        }
        //ADD S 20141007 税率対応

        /// <summary>
        /// 各コントローラー固有のバックグラウンド処理実行本体
        /// </summary>
        /// <param name="context"></param>
        /// <param name="workerState"></param>
        /// <param name="outputEngine"></param>
        /// <param name="textFileCreator"></param>
        protected override void ExecuteOutputHelperTextFile(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine, TextFileCreator textFileCreator)
        {
            //データを出力する
            if (!OutputHelper(context, (OutputWorkerState)workerState, textFileCreator, AddEntityList)) //ADD 税率対応 20141007
                workerState.Cancel = true;
        }//ADD E 2011/06/07 テキスト出力対応

        //ADD S 2012/07/26 障害票対応
        /// <summary>
        /// 出力処理(アプリケーション固有)
        /// </summary>
        /// <param name="context"></param>
        /// <param name="state"></param>
        /// <param name="document"></param>
        /// <param name="addH7400List"></param>
        /// <returns></returns>
        private bool OutputHelper<T>(WaitContext context,
                               OutputWorkerState state,
                               T document,
                               Func<T, List<BEH7400>, OutputZeiData, bool> addH7400List)
        {
            #region 帳票明細作成
            // Generic over the document, so the text path can pass its TextFileCreator with
            // AddEntityList as the add step. Returns false on cancel, on an Error result or when
            // the add step fails; on false, ExecuteOutputHelperTextFile marks the worker
            // cancelled.
            bool isSuccess = false;

            BEH7400Condition condition = state.Condition;
            OutputConditionEx outputCondition = state.OutputCondition;
            OutputZeiData data = ((OutputWorkerState)state).OutputZeiData;


            //キャンセルされていたら戻る
            if (context.Cancel)
            {
                return isSuccess;
            }

            var reportList = new BusinessEntityResult<List<BEH7400>>();
            // Unlike ExecuteOutputHelper, the cached result is used whenever it is present, with
            // no check of the output type.
            if (data.CalculateOutputResultExcel != null)//変更「Excel出力では、取得済のデータから帳票明細を作成」
            {
                reportList = data.CalculateOutputResultExcel;
            }
            else
            {
                // Without a cached result, the query runs with the worker's condition, just as the
                // print path does.
                reportList = CPH7400Factory.Create().CalculateOutput(CallerId, condition);
            }

            //キャンセルされていたら戻る
            if (context.Cancel)
            {
                return isSuccess;
            }

            #region 抽出結果出力
            if (reportList.Status == BusinessStatus.Ok)
            {
                // An Ok result with a null Target is still passed on; AddEntityList treats a null
                // list as no rows and still executes the document.
                if (!addH7400List(document, reportList.Target, data))
                {
                    return isSuccess;
                }
            }
            else if (reportList.Status == BusinessStatus.Error)
            {
                // The error result is kept in ErrorInfo for the caller, and the false return makes
                // the text worker cancel.
                state.ErrorInfo = reportList;
                return isSuccess;
            }

            //キャンセルされていたら戻る
            if (context.Cancel)
            {
                return isSuccess;
            }

            // Statuses other than Ok and Error also reach this point and count as success.
            isSuccess = true;
            #endregion

            #endregion
            return isSuccess;
        }
        //ADD E 2012/07/26 障害票対応

        protected override void CreateTextFormat(OutputTextFormat textFormat)
        {
            // Builds the text columns in output order. The four flags are set once from the
            // display type and used for both the total and the per-rate amount columns, matching
            // the columns GetInvisibleTypeList leaves visible.
            bool Uriagedaka = false;
            bool SyohizeiTo = false;
            bool ZeikomiUriage = false;
            bool UchiSyohizeiTo = false;

            #region 売上金額
            switch (CurrentCondition.AmountDisplayType)
            {
                case AmountDisplayType.None:
                    {
                        ZeikomiUriage = true;
                        break;
                    }
                case AmountDisplayType.ZeiKomi:
                    {
                        Uriagedaka = true;
                        SyohizeiTo = true;
                        break;
                    }
                case AmountDisplayType.ZeiNuki:
                    {
                        Uriagedaka = true;
                        SyohizeiTo = true;
                        ZeikomiUriage = true;
                        break;
                    }
                case AmountDisplayType.Both:
                    {
                        ZeikomiUriage = true;
                        UchiSyohizeiTo = true;
                        break;
                    }
            }
            #endregion

            #region 得意先集計・抽出項目見出し
            // Code (width 16) and name (width 30) columns are added only for the listed grouping
            // keys; None, or any key outside the list, adds neither.
            switch (CurrentCondition.Key1)
            {
                case KomokuID.Bumon:
                case KomokuID.Tanto:
                case KomokuID.TorihikiKinyu:
                case KomokuID.Eigyosho:
                case KomokuID.Area:
                case KomokuID.TokuisakiKubun1:
                case KomokuID.TokuisakiKubun2:
                case KomokuID.TokuisakiKubun3:
                    {
                        textFormat.Items.Add(new OutputTools.TextItem("Key1Code",
                                                                      SetTextKeyCodeCaption(
                                                                          CurrentCondition.Key1, SysInfo),
                                                        16,
                                                        TextItemType.String));
                        textFormat.Items.Add(new OutputTools.TextItem("Key1Mei1",
                                                                      SetTextKeyMei1Caption(CurrentCondition.Key1,
                                                                                            SysInfo),
                                                        30,
                                                        TextItemType.String));
                        break;
                    }
            }

            // Same rule for the second grouping level. Its columns come after the Key1 pair, so a
            // file grouped on both keys starts with four key columns.
            switch (CurrentCondition.Key2)
            {
                case KomokuID.Bumon:
                case KomokuID.Tanto:
                case KomokuID.TorihikiKinyu:
                case KomokuID.Eigyosho:
                case KomokuID.Area:
                case KomokuID.TokuisakiKubun1:
                case KomokuID.TokuisakiKubun2:
                case KomokuID.TokuisakiKubun3:
                    {
                        textFormat.Items.Add(new OutputTools.TextItem("Key2Code",
                                                                      SetTextKeyCodeCaption(
                                                                          CurrentCondition.Key2, SysInfo),
                                                        16,
                                                        TextItemType.String));
                        textFormat.Items.Add(new OutputTools.TextItem("Key2Mei1",
                                                                      SetTextKeyMei1Caption(CurrentCondition.Key2,
                                                                                            SysInfo),
                                                        30,
                                                        TextItemType.String));
                        break;
                    }
            }

            #endregion

            // Fixed columns follow: the row kind, the customer code and two name parts.
            // TokuisakiMei1 also carries the subtotal labels that AddEntityList writes for text
            // output.
            textFormat.Items.Add(new OutputTools.TextItem("DataKubun", "データ区分", 2, TextItemType.Numeric));
            textFormat.Items.Add(new OutputTools.TextItem("TokuisakiCode", "得意先コード", 16, TextItemType.String));
            textFormat.Items.Add(new OutputTools.TextItem("TokuisakiMei1", "得意先名１", 40, TextItemType.String));
            textFormat.Items.Add(new OutputTools.TextItem("TokuisakiMei2", "得意先名２", 36, TextItemType.String));

            // Amount columns use {0:f0}, which writes them with no decimal places.
            textFormat.Items.Add(new OutputTools.TextItem("KurikoshiZandaka", "繰越残高", 14, TextItemType.Numeric) { Format = "{0:f0}" });

            #region 入金額
            //入金
            if (CurrentCondition.IsNyukin)
            {
                // Only named payment entries become columns, so gaps are closed up: if only
                // entries 0 and 2 have names, the file has NyukinUchiwake1 and then
                // NyukinUchiwake3.
                var uchiwakeList = CurrentCondition.UchiwakeList;
                Action<string, string> AddItem = (name, display) =>
                {
                    if (!string.IsNullOrEmpty(display))
                    {
                        textFormat.Items.Add(new OutputTools.TextItem(name, display, 14, TextItemType.Numeric)
                        { Format = "{0:f0}" });
                    }
                };

                int i = 0;
                AddItem("NyukinUchiwake1", uchiwakeList[i++].Name);
                AddItem("NyukinUchiwake2", uchiwakeList[i++].Name);
                AddItem("NyukinUchiwake3", uchiwakeList[i++].Name);
                AddItem("NyukinUchiwake4", uchiwakeList[i++].Name);
                AddItem("NyukinUchiwake5", uchiwakeList[i++].Name);
                AddItem("NyukinUchiwake6", uchiwakeList[i++].Name);
                AddItem("NyukinUchiwake7", uchiwakeList[i++].Name);
                AddItem("NyukinUchiwake8", uchiwakeList[i++].Name);
            }
            #endregion

            // The payment total is always written, even when IsNyukin is off and no breakdown
            // columns appear.
            textFormat.Items.Add(new OutputTools.TextItem("NyukinGokei", "入金合計", 14, TextItemType.Numeric) { Format = "{0:f0}" });

            #region 未回収残高

            if (CurrentCondition.IsMisyu)
            {
                textFormat.Items.Add(new OutputTools.TextItem("MikaisyuZandaka", "未回収残高", 14, TextItemType.Numeric) { Format = "{0:f0}" });
            }
            #endregion

            #region 売上金額
            // The four flags set above decide which total amount columns appear, in a fixed order:
            // pre-tax sales, tax, tax-included sales, included tax.
            if (Uriagedaka)
            {
                textFormat.Items.Add(new OutputTools.TextItem("Uriagedaka", "税抜売上高", 14, TextItemType.Numeric) { Format = "{0:f0}" });
            }
            if (SyohizeiTo)
            {
                textFormat.Items.Add(new OutputTools.TextItem("SyohizeiTo", "消費税等", 14, TextItemType.Numeric) { Format = "{0:f0}" });
            }
            if (ZeikomiUriage)
            {
                textFormat.Items.Add(new OutputTools.TextItem("ZeikomiUriage", "税込売上高", 14, TextItemType.Numeric) { Format = "{0:f0}" });
            }
            if (UchiSyohizeiTo)
            {
                textFormat.Items.Add(new OutputTools.TextItem("UchiSyohizeiTo", "内消費税等", 14, TextItemType.Numeric) { Format = "{0:f0}" });
            }
            //ADD S 20141007 税率対応
            #region 税率内訳
            if (CurrentCondition.IsZeiritsuUchiwake == true)
            {
                // Numbering starts at 1, like the Excel column suffixes. For each rate, the rate
                // itself (width 5, one decimal) and its mark are added, followed by the amount
                // columns that the flags allow.
                int zeiritsuIdx = 1;
                // UsingZeiritsuList is only filled by SetUsingZeiritsuList. If that call found no
                // rows, the list is empty and no per-rate items are added.
                foreach (ZeiritsuUchiwakeSet item in this.UsingZeiritsuList)
                {
                    // Item names carry the suffix with no format string, and captions use
                    // ToString("0"); both give 1, 2, 3 and so on for a rate list in its sorted
                    // order.
                    textFormat.Items.Add(new OutputTools.TextItem("Zeiritsu" + zeiritsuIdx, "税率" + zeiritsuIdx.ToString("0"),
                        5, TextItemType.Numeric) { Format = "{0:f1}" });
                    textFormat.Items.Add(new OutputTools.TextItem("KeigenZeiritsuMark" + zeiritsuIdx, "軽減税率マーク" + zeiritsuIdx.ToString("0"),
                        2, TextItemType.String));
                    if (Uriagedaka)
                    {
                        textFormat.Items.Add(new OutputTools.TextItem("Uriagedaka" + zeiritsuIdx, "税抜売上高" + zeiritsuIdx.ToString("0"),
                            14, TextItemType.Numeric) { Format = "{0:f0}" });
                    }
                    if (SyohizeiTo)
                    {
                        textFormat.Items.Add(new OutputTools.TextItem("SyohizeiTo" + zeiritsuIdx, "消費税等" + zeiritsuIdx.ToString("0"),
                            14, TextItemType.Numeric) { Format = "{0:f0}" });
                    }
                    if (ZeikomiUriage)
                    {
                        textFormat.Items.Add(new OutputTools.TextItem("ZeikomiUriage" + zeiritsuIdx, "税込売上高" + zeiritsuIdx.ToString("0"),
                            14, TextItemType.Numeric) { Format = "{0:f0}" });
                    }
                    if (UchiSyohizeiTo)
                    {
                        textFormat.Items.Add(new OutputTools.TextItem("UchiSyohizeiTo" + zeiritsuIdx, "内消費税等" + zeiritsuIdx.ToString("0"),
                            14, TextItemType.Numeric) { Format = "{0:f0}" });
                    }
                    zeiritsuIdx++;
                }
            }
            #endregion
            //ADD E 20141007 税率対応

            #endregion
            textFormat.Items.Add(new OutputTools.TextItem("SashihikiZandaka",
                                                          "差引残高",
                                                          14,
                                                          TextItemType.Numeric)
            { Format = "{0:f0}" });

            #region 手形残高
            // The caption is built from two payment-kind names held in SysInfo, joined around a
            // separator and followed by the balance suffix.
            if (CurrentCondition.IsTegata)
            {
                textFormat.Items.Add(new OutputTools.TextItem("TegataZandaka",
                                                              string.Format("{0}・{1}残高", SysInfo.NyukinSyubetsuTegataMei,
                                                                            SysInfo.NyukinSyubetsuDensaiMei),
                                                              14,
                                                              TextItemType.Numeric)
                { Format = "{0:f0}" });
            }


            #endregion

            #region 売上債権
            if (CurrentCondition.IsUriage)
            {
                // The sales receivables column follows IsUriage, just as ColUriageSaiken does in
                // the Excel layout.
                textFormat.Items.Add(new OutputTools.TextItem("UriageSaiken", "売上債権", 14, TextItemType.Numeric) { Format = "{0:f0}" });
            }
            #endregion

        }

        /// <summary>
        /// Bumon uses a fixed department-group caption, and other keys take their configured name
        /// from SysInfo; either way the code suffix is appended, so Bumon gives 部門グループコード.
        /// </summary>
        private string SetTextKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            string caption;
            if (key == KomokuID.Bumon)
            {
                caption = "部門グループ";
            }
            else
            {
                caption = sysInfo.GetName(key, false);
            }
            return caption + "コード";
        }

        /// <summary>
        /// Same caption rule as SetTextKeyCodeCaption, but with the name suffix.
        /// </summary>
        private string SetTextKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            string caption;
            if (key == KomokuID.Bumon)
            {
                caption = "部門グループ";
            }
            else
            {
                caption = sysInfo.GetName(key, false);
            }
            return caption + "名";
        }
        //ADD E 2011/06/07 テキスト出力対応
        #endregion

        #region 電子帳簿対応
        /// <summary>
        /// EDocument用のダイジェストを作成
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        protected override string MakeEDocSummary(BEH7400Condition condition)
        {
            // The summary is a fixed report title; it does not change with the condition.
            return "売掛金残高表";
        }
        #endregion

        #endregion

        #endregion

        #region 集計する時間軸
        /// <summary>
        /// Maps CurrentCondition.AmountDisplayType to a list position: ZeiNuki 0, ZeiKomi 1, Both
        /// 2, None 3. GetUriageAmountDisplayType maps the other way.
        /// </summary>
        internal int GetUriageSelectedIndex(AmountDisplayType displayType)
        {
            int index = -1;
            switch (CurrentCondition.AmountDisplayType)
            {
                case AmountDisplayType.ZeiNuki:
                    index = 0;
                    break;
                case AmountDisplayType.ZeiKomi:
                    index = 1;
                    break;
                case AmountDisplayType.Both:
                    index = 2;
                    break;
                case AmountDisplayType.None:
                    index = 3;
                    break;
                default:
                    // An unmapped display type throws rather than falling through, so the initial
                    // -1 is never returned.
                    throw new TormetoArgumentException();

            }
            return index;
        }

        /// <summary>
        /// Inverse of GetUriageSelectedIndex; any index outside 0 to 3 throws.
        /// </summary>
        internal AmountDisplayType GetUriageAmountDisplayType(int selectedIndex)
        {
            switch (selectedIndex)
            {
                case 0:
                    return AmountDisplayType.ZeiNuki;
                case 1:
                    return AmountDisplayType.ZeiKomi;
                case 2:
                    return AmountDisplayType.Both;
                case 3:
                    return AmountDisplayType.None;
                default:
                    throw new TormetoArgumentException();

            }
        }

        #endregion
        #region 計算処理
        /// <summary>
        /// 入金内訳の計算処理
        /// </summary>
        /// <param name="report"></param>
        /// <param name="uchiwake"></param>
        /// <returns></returns>
        public decimal CalcUchiwakeKingaku(BEH7400 report, BEH7400Condition.Uchiwake uchiwake)
        {
            //Linq to Entitiesを使用したサーバー側の処理にしてもいいのだが、簡易な処理なので、
            //一人用システムのサーバー側のスレッドを浪費させることもないだろうからクライアントで処理してしまえ

            decimal ret = default(decimal);

            // Adds every payment kind whose flag is set in the entry; the flags are independent,
            // and with none set the result is 0. Example: Genkin and Tegata flagged, with Genkin
            // 1000 and Tegata 2500, gives 3500. A kind flagged in two entries is counted in both
            // columns.
            if (uchiwake.Genkin)
            {
                ret += report.Genkin;
            }
            if (uchiwake.Kogitte)
            {
                ret += report.Kogitte;
            }
            if (uchiwake.Furikomi)
            {
                ret += report.Furikomi;
            }
            if (uchiwake.Tegata)
            {
                ret += report.Tegata;
            }
            if (uchiwake.Sosai)
            {
                ret += report.Sosai;
            }
            if (uchiwake.Nebiki)
            {
                ret += report.Nebiki;
            }
            if (uchiwake.Sonota)
            {
                ret += report.Sonota;
            }
            if (uchiwake.Densai)
            {
                ret += report.Densai;
            }


            return ret;
        }
        #endregion

        #region ADD 税率対応
        /// <summary>
        /// Carries the rate list and the cached query result into the background worker. The
        /// private setters fix both references once the object is built, but the list and result
        /// objects themselves are shared with the controller.
        /// </summary>
        private class OutputZeiData
        {
            /// <summary>
            /// 対象期間内の売上データの使用税率一覧
            /// </summary>
            public List<ZeiritsuUchiwakeSet> UsingZeiritsuList { get; private set; }
            /// <summary>
            /// 表示日付によりEBXmlを再計算する
            /// </summary>
            public BusinessEntityResult<List<BEH7400>> CalculateOutputResultExcel { get; private set; }
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public OutputZeiData(List<ZeiritsuUchiwakeSet> usingZeiritsuList, BusinessEntityResult<List<BEH7400>> calculateOutputResultExcelOrText)
            {
                this.UsingZeiritsuList = usingZeiritsuList;
                this.CalculateOutputResultExcel = calculateOutputResultExcelOrText;
            }
        }
        #endregion
        /// <summary>
        /// Worker state for this report: alongside the base condition data, it holds a ViewDocument
        /// for screen results and the OutputZeiData used for export.
        /// </summary>
        private class OutputWorkerState
            : OutputWorkerStateBase
        {
            #region コンストラクタ

            public OutputWorkerState(
                BEH7400Condition condition, 
                OutputConditionEx outputCondition, 
                OutputZeiData outputZeiData) //ADD 税率対応
                : base(condition, outputCondition)
            {
                // Each state starts with its own empty ViewDocument, so results from an earlier
                // run are not carried into it.
                this.ViewDocument = new ViewDocument();
                this.OutputZeiData = outputZeiData; //ADD 税率対応
            }

            #endregion

            #region プロパティ

            public ViewDocument ViewDocument
            {
                // Typed wrapper over the base ViewDocument; a document of another type stored
                // through the base would make this cast fail.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            public OutputZeiData OutputZeiData { get; private set; } //ADD 税率対応
            #endregion
        }
    }
}
