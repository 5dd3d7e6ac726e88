/*
 * Builds the H5400 report, whose e-document summary is 回収予定表. It declares the selectable grouping
 * keys, column items and colour items, fetches rows through proxies created by CPH5400Factory, and
 * turns those rows into screen, print or Excel output. ReflectedViewDocument stores the fetched
 * rows and a filtered list built from clones; FindDisplayEntity later reads that list to pick rows
 * for one key-1 value and to collect which payment types appear. ExportExcel first runs
 * SetUsingZeiList, whose sorted tax-rate list and fetched result feed the Excel layout and,
 * through OutputZeiData in the worker state, the output pass. ExecuteOutputHelper walks the rows
 * in server order, counts payment types per tax rate and kind at four total levels to decide which
 * amount columns each total row shows, and nests tax-breakdown rows under their main rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using TORMETO.UITools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H5400
{
    /// <summary>
    /// Besides the inherited behaviour, the instance holds the four payment-type lists that
    /// FindDisplayEntity fills for the view, plus the Excel-only tax-rate list and prefetched
    /// result that SetUsingZeiList prepares. All of this is instance state shared between calls, so
    /// what these members hold depends on which of those methods ran last.
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BEH5400Condition>
    {
        #region プロパティ

        /// <summary>
        /// 出力する対象キーの入金種別のリスト
        /// </summary>
        public List<PaymentType> IsDisplayListGoto
        {
            // FindDisplayEntity clears this list and refills it with the distinct KaisyuSyubetsu
            // values of detail rows whose Key1Code equals the requested key, in first-seen order.
            // It is left empty when amounts are shown in one column (Doretsu).
            get;
            set;
        }

        /// <summary>
        /// 出力する対象キーの入金種別のリスト(税率内訳)
        /// </summary>
        public Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>> IsDisplayListGotoUchiwake
        {
            // The outer key is the tax rate and the inner key the tax kind. ReflectedViewDocument
            // builds the key set from KikanKaisyuymd rows. FindDisplayEntity keeps those keys,
            // empties the lists and refills them from the GokeiGoto rows of the requested key.
            get;
            set;
        }

        /// <summary>
        /// 出力する期間の入金種別のリスト
        /// </summary>
        public List<PaymentType> IsDisplayListKikan
        {
            // Filled like IsDisplayListGoto, but from the detail rows of every key, so it reflects
            // the whole period whatever key FindDisplayEntity was given.
            get;
            set;
        }

        /// <summary>
        /// 出力する期間の入金種別のリスト(税率内訳)
        /// </summary>
        public Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>> IsDisplayListKikanUchiwake
        {
            // Has the same key set as IsDisplayListGotoUchiwake but is a separate dictionary
            // instance. FindDisplayEntity fills it from the GokeiGoto rows of every key.
            get;
            set;
        }

        /// <summary>
        /// 再呼出し時の状態
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            // Casts the base state to this file's OutputWorkerState, whose ViewDocument gives
            // FindDisplayEntity access to ReportResult. A base state of any other type makes this
            // cast throw InvalidCastException.
            get { return (OutputWorkerState)base.DisplayViewState;}
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// カラー出力設定の背景色設定の色項目名
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // The positions in this comma-separated list match the ColorSetting indexes that
                // SetColor reads. There are sixteen positions: 0 to 5 are named, 6 is empty, 7 is
                // the period total, 8 is negative values, and 9 to 15 are empty. SetColor reads
                // indexes 0 to 5, 7 and 8 only, so index 7, not 6, sets the period-total colour.
                return "罫線,タイトル行,明細行,回収予定日計,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,";
            }
        }
        #endregion

        /// <summary>
        /// 指定範囲のデータで使用している税率リスト(Excel出力用)
        /// </summary>
        private List<Tuple<decimal, TaxKind>> m_UsingZeiList = new List<Tuple<decimal, TaxKind>>();

        /// <summary>
        /// 指定範囲の印刷データ(Excel出力用)
        /// </summary>
        private BusinessEntityResult<List<BEH5400>> m_CalculateOutputResultExcel = new BusinessEntityResult<List<BEH5400>>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm">印刷用コントローラに対するウィンドウボードフォーム</param>
        /// <param name="container">コンポーネントコンテナ</param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            //条件設定ダイアログ
            m_ConditionDialog = new TORMETO.Pelrinix.Client.Report.H5400.ConditionDialog(this);

            //出力する入金種別のリスト
            this.IsDisplayListGoto = new List<PaymentType>();
            // All four lists start empty, so FindDisplayEntity can clear them and
            // CreateDisplayListUchiwake can enumerate them even before any fetched data has been
            // reflected.
            this.IsDisplayListGotoUchiwake = new Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>>();
            this.IsDisplayListKikan = new List<PaymentType>();
            this.IsDisplayListKikanUchiwake = new Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>>();
        }

        /// <summary>
        /// 画面起動時の処理
        /// </summary>
        /// <returns>起動に成功した場合はtrue。起動に成功しなかった場合はfalse。</returns>
        public override bool Load()
        {
            // The base load runs first and the text-file flag is set afterwards, so this value
            // replaces whatever the base load set up. The base result is returned unchanged.
            bool ret = base.Load();

            this.OutputCondition.TextFileVisible = false;

            return ret;
        }

        /// <summary>
        /// 自アプリの実行情報を取得する
        /// </summary>
        /// <returns>対象の実行情報</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Loads this report's saved run settings for CallerId through a freshly created proxy.
            // SaveAMC writes them back through another new proxy in the same way.
            return CPH5400Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// 自アプリの実行情報を保存する
        /// </summary>
        /// <param name="amcList">対象の実行情報</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPH5400Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// 集計１の取得可能項目を取得する
        /// </summary>
        /// <returns>取得可能項目</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Key 1 and key 2 (GetKey2IDList) offer the same nine items with None first. Only the
            // output-range list differs, offering TorihikisakiGroup in place of BumonGroup.
            return new List<KomokuID>{KomokuID.None,
                                      KomokuID.BumonGroup,
                                      KomokuID.Torihikisaki,
                                      KomokuID.Syain,
                                      KomokuID.Keiri1,
                                      KomokuID.Keiri2,
                                      KomokuID.Keiri3,
                                      KomokuID.Keiri4,
                                      KomokuID.Keiri5};
        }

        /// <summary>
        /// 集計２の取得可能項目を取得する
        /// </summary>
        /// <returns>取得可能項目</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>{KomokuID.None,
                                      KomokuID.BumonGroup,
                                      KomokuID.Torihikisaki,
                                      KomokuID.Syain,
                                      KomokuID.Keiri1,
                                      KomokuID.Keiri2,
                                      KomokuID.Keiri3,
                                      KomokuID.Keiri4,
                                      KomokuID.Keiri5};
        }

        /// <summary>
        /// 出力範囲の取得可能項目を取得する
        /// </summary>
        /// <returns>取得可能項目</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID>{KomokuID.None,
                                      KomokuID.TorihikisakiGroup,
                                      KomokuID.Torihikisaki,
                                      KomokuID.Syain,
                                      KomokuID.Keiri1,
                                      KomokuID.Keiri2,
                                      KomokuID.Keiri3,
                                      KomokuID.Keiri4,
                                      KomokuID.Keiri5};
        }

        /// <summary>
        /// 帳票の各列に設定する値の取得元を定義した列の定義データを取得する
        /// </summary>
        /// <returns>次のデータディクショナリで定義した列の定義データ
        /// (1)KaisyuYoteibi
        /// (2)TokuisakiKey
        /// (3)KurikoshiZandaka
        /// (4)Seikyubi
        /// (5)KaisyuYoteigaku
        /// (6)Genkin
        /// (7)Kogite
        /// (8)Furikomi
        /// (9)Tegata
        /// (10)Sosai
        /// (11)Densai
        /// (12)MisyuZandaka
        /// (13)KaisyuSyubetsu
        /// (14)KaisyuHoho</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Returns fifteen items: a leading TreeView entry followed by the fourteen data
            // columns named in the returns tag, in that order.
            return new List<KomokuItem>{new KomokuItem("TreeView"),
                                        new KomokuItem("KaisyuYoteibi"),
                                        new KomokuItem("TokuisakiKey"),
                                        new KomokuItem("KurikoshiZandaka"),
                                        new KomokuItem("Seikyubi"),
                                        new KomokuItem("KaisyuYoteigaku"),
                                        new KomokuItem("Genkin"),
                                        new KomokuItem("Kogite"),
                                        new KomokuItem("Furikomi"),
                                        new KomokuItem("Tegata"),
                                        new KomokuItem("Sosai"),
                                        new KomokuItem("Densai"),
                                        new KomokuItem("MisyuZandaka"),
                                        new KomokuItem("KaisyuSyubetsu"),
                                        new KomokuItem("KaisyuHoho")};
        }

        /// <summary>
        /// 明細再取得時の再呼出し情報ステートを作成する
        /// </summary>
        /// <param name="condition">事前に構築した印刷条件</param>
        /// <param name="outputCondition">出力条件</param>
        /// <returns>印刷条件から作られた明細再取得時の再呼出し情報</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH5400Condition condition, OutputConditionEx outputCondition)
        {
            // OutputZeiData receives the current list and result objects themselves, not copies.
            // SetUsingZeiList later assigns new objects to both fields, so a state created before
            // that call keeps the earlier objects.
            return new OutputWorkerState(condition, outputCondition, new OutputZeiData(m_UsingZeiList, m_CalculateOutputResultExcel));
        }

        /// <summary>
        /// 印刷データを取得する
        /// </summary>
        /// <param name="condition">印刷条件</param>
        /// <returns>印刷データ取得を実行した印刷処理の処理結果リスト</returns>
        protected override BusinessResult CalculateOutput(BEH5400Condition condition)
        {
            // Fetches the report rows for the given condition through a new proxy.
            // ReflectedViewDocument then receives this result and treats it as a list of BEH5400.
            return CPH5400Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// <summary>
        /// 取得したデータを帳票に反映する
        /// </summary>
        /// <param name="view">帳票表示用ビューのView</param>
        /// <param name="resultBase">印刷データの取得結果</param>
        /// <param name="state">ステート</param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // The result is expected to be a BEH5400 list result. For any other type the as-cast
            // yields null, and the Target reads below throw NullReferenceException.
            var result = resultBase as BusinessEntityResult<List<BEH5400>>;
            var viewDocument = (ViewDocument)view;

            //明細再取得のために、取得直後のデータを保持する
            viewDocument.AllResult.Clear();
            // Both lists are cleared before they are filled, so each call replaces the previous
            // fetch instead of appending to it.
            viewDocument.AllResult.AddRange(result.Target);

            //帳票表示用のデータをAllResultをもとに作成する
            viewDocument.ReportResult.Clear();
            // CreateDisplayData leaves out the tax-breakdown row kinds unless the current
            // condition asks for the breakdown.
            viewDocument.ReportResult.AddRange(CreateDisplayData(result.Target));

            // With no rows, both breakdown dictionaries keep their previous keys. With rows, each
            // is rebuilt as its own dictionary, so filling one never touches the other.
            if (result.Target.Any())
            {
                //出力する税率内訳の入金種別のリスト
                this.IsDisplayListGotoUchiwake = this.CreateDisplayListUchiwake(result.Target);
                this.IsDisplayListKikanUchiwake = this.CreateDisplayListUchiwake(result.Target);
            }
        }

        /// <summary>
        /// 税率内訳ごとの入金種別のリスト辞書を生成
        /// </summary>
        /// <param name="targets"></param>
        /// <returns></returns>
        private Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>> CreateDisplayListUchiwake(List<BEH5400> targets)
        {
            // Only KikanKaisyuymd rows supply keys, and each distinct pair of tax rate and tax
            // kind among them gets an empty payment-type list. Example: rows (10, A), (8, A), (10,
            // A) give {10: {A: []}, 8: {A: []}}. FindDisplayEntity later indexes these entries by
            // GokeiGoto rows, so each such row's pair must appear here or the indexer throws
            // KeyNotFoundException.
            Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>> list = new Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>>();
            foreach (var zeiritsuSyubetsu in targets
                                            .Where(target => target.DataKubun == BEH5400.DataKubunType.KikanKaisyuymd)
                                            .Select(target => new { ZeiRitsu = target.ZeiRitsu, ZeiSyubetsu = target.ZeiSyubetsu }))
            {
                if (!list.ContainsKey(zeiritsuSyubetsu.ZeiRitsu))
                {
                    list.Add(zeiritsuSyubetsu.ZeiRitsu, new Dictionary<TaxKind, List<PaymentType>>());
                }
                if (!list[zeiritsuSyubetsu.ZeiRitsu].ContainsKey(zeiritsuSyubetsu.ZeiSyubetsu))
                {
                    list[zeiritsuSyubetsu.ZeiRitsu].Add(zeiritsuSyubetsu.ZeiSyubetsu, new List<PaymentType>());
                }
            }
            return list;
        }

        /// <summary>
        /// 税率内訳ごとの入金種別リスト辞書を空の状態で生成
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>> CreateDisplayListUchiwake(Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>> source)
        {
            // Copies only the key structure of source: the same rates and tax kinds, each with a
            // new empty list. This is how FindDisplayEntity clears the breakdown lists without
            // losing the keys taken from the fetched rows.
            Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>> dispayList = new Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>>();
            foreach (var zeiritsuPair in source)
            {
                dispayList.Add(zeiritsuPair.Key, new Dictionary<TaxKind, List<PaymentType>>());
                foreach (var zeiSyubetsuPair in zeiritsuPair.Value)
                {
                    dispayList[zeiritsuPair.Key].Add(zeiSyubetsuPair.Key, new List<PaymentType>());
                }
            }

            return dispayList;
        }

        /// <summary>
        /// 帳票表示用のデータを作る
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public List<BEH5400> CreateDisplayData(List<BEH5400> source)
        {
            // Each row is passed through Clone before filtering. The source list is not modified,
            // and the returned list is a new one.
            List<BEH5400> clone = new List<BEH5400>();
            source.ForEach(target => clone.Add(target.Clone()));
            return this.GetDisplayCollection(clone);
        }

        /// <summary>
        /// 表示対象のデータのみを抽出する
        /// </summary>
        /// <param name="source">全データ</param>
        /// <returns>帳票表示用のデータ</returns>
        private List<BEH5400> GetDisplayCollection(List<BEH5400> source)
        {
            List<BEH5400> result = new List<BEH5400>();
            source.ForEach(target =>
            {
                // The five tax-breakdown kinds are kept only while
                // CurrentCondition.IsZeiritsuUchiwake is set. Every other kind is always kept, and
                // input order is preserved.
                switch (target.DataKubun)
                {
                    case BEH5400.DataKubunType.GokeiGoto:
                    case BEH5400.DataKubunType.GokeiGotoGoto:
                    case BEH5400.DataKubunType.GoukeiGokei:
                    case BEH5400.DataKubunType.GoukeiGodo:
                    case BEH5400.DataKubunType.KikanKaisyuymd:
                        if (this.CurrentCondition.IsZeiritsuUchiwake) { result.Add(target); } break;
                    default: result.Add(target); break;
                }
            });
            return result;
        }

        /// <summary>
        /// 指定したキー（集計１）に属するデータを抽出する
        /// </summary>
        /// <param name="key1"></param>
        /// <returns></returns>
        public List<BEH5400> FindDisplayEntity(string key1)
        {
            //出力する対象キーの入金種別のリスト
            IsDisplayListGoto.Clear();

            //出力する対象キーの入金種別のリスト(税率内訳)
            this.IsDisplayListGotoUchiwake = this.CreateDisplayListUchiwake(IsDisplayListGotoUchiwake);

            //出力する期間の入金種別のリスト
            IsDisplayListKikan.Clear();

            //出力する期間の入金種別のリスト(税率内訳)
            this.IsDisplayListKikanUchiwake = this.CreateDisplayListUchiwake(IsDisplayListKikanUchiwake);

            // At this point all four payment-type lists are empty. The breakdown dictionaries
            // still have their rate and kind keys, because they were rebuilt from their own
            // previous contents.
            List<BEH5400> collection = new List<BEH5400>();

            // A null key returns the ReportResult list object itself, not a copy. Otherwise the
            // rows of that key are taken without key-1 totals, their breakdowns and the period
            // rows (Goto, GoukeiGodo, Kikan, KikanKaisyuymd).
            if (key1 == null)
            {
                //表示用リスト全件表示
                collection = this.DisplayViewState.ViewDocument.ReportResult;
            }
            else
            {
                //データ抽出
                collection = this.DisplayViewState.ViewDocument.ReportResult
                    .Where(be => be.Key1Code == key1 &&
                          be.DataKubun != BEH5400.DataKubunType.Goto &&
                          be.DataKubun != BEH5400.DataKubunType.GoukeiGodo &&
                          be.DataKubun != BEH5400.DataKubunType.Kikan &&
                          be.DataKubun != BEH5400.DataKubunType.KikanKaisyuymd)
                    .ToList();
            }

            //同列表示の場合は、出力対象の入金種別を抽出しない
            if (this.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Doretsu)
            {
                // For Doretsu the four lists stay empty after the resets above.
                return collection;
            }

            // Scans the whole ReportResult, not just collection. The period lists therefore gather
            // payment types from every key, while the Goto lists take only rows of key1. With key1
            // null, only rows whose Key1Code is null count toward the Goto lists.
            this.DisplayViewState.ViewDocument.ReportResult.ForEach(entity =>
            {
                switch (entity.DataKubun)
                {
                    // Each payment type is added at most once, in order of first appearance.
                    case BEH5400.DataKubunType.Meisai:
                        //対象のキーの明細の場合
                        if (entity.Key1Code == key1 &&
                            !this.IsDisplayListGoto.Contains(entity.KaisyuSyubetsu))
                        {
                            this.IsDisplayListGoto.Add(entity.KaisyuSyubetsu);
                        }

                        if (!this.IsDisplayListKikan.Contains(entity.KaisyuSyubetsu))
                        {
                            this.IsDisplayListKikan.Add(entity.KaisyuSyubetsu);
                        }
                        break;
                    // GokeiGoto rows are in ReportResult only if the breakdown was requested when
                    // that list was built; without them the breakdown lists stay empty. The row's
                    // rate and kind must exist as keys, or the indexer throws
                    // KeyNotFoundException.
                    case BEH5400.DataKubunType.GokeiGoto:
                        //対象のキーの明細の場合(内訳)
                        if (entity.Key1Code == key1 &&
                            !this.IsDisplayListGotoUchiwake[entity.ZeiRitsu][entity.ZeiSyubetsu].Contains(entity.KaisyuSyubetsu))
                        {
                            this.IsDisplayListGotoUchiwake[entity.ZeiRitsu][entity.ZeiSyubetsu].Add(entity.KaisyuSyubetsu);
                        }

                        if (!this.IsDisplayListKikanUchiwake[entity.ZeiRitsu][entity.ZeiSyubetsu].Contains(entity.KaisyuSyubetsu))
                        {
                            this.IsDisplayListKikanUchiwake[entity.ZeiRitsu][entity.ZeiSyubetsu].Add(entity.KaisyuSyubetsu);
                        }
                        break;
                }
            });

            return collection;
        }

        /// <summary>
        /// Excel用の使用している税率を抽出する
        /// </summary>
        private void SetUsingZeiList()
        {
            // Fetches again with CurrentCondition and keeps the whole result, so an Excel output
            // pass holding this object in OutputZeiData can reuse it instead of fetching a second
            // time.
            this.m_CalculateOutputResultExcel = CPH5400Factory.Create().CalculateOutput(this.CallerId, this.CurrentCondition);

            // On error or empty data this returns with m_UsingZeiList left empty, and
            // m_CalculateOutputResultExcel already holds the new result.
            this.m_UsingZeiList = new List<Tuple<decimal, TaxKind>>();
            if (this.m_CalculateOutputResultExcel.Status == BusinessStatus.Error ||
                this.m_CalculateOutputResultExcel.Target == null ||
                !(this.m_CalculateOutputResultExcel.Target.Any()))
            {
                return;
            }

            this.m_UsingZeiList = new List<Tuple<decimal, TaxKind>>();
            // Only GokeiGoto rows contribute. Each distinct pair of rate and tax kind is kept
            // once, in first-seen order until the sort below.
            foreach (var item in m_CalculateOutputResultExcel.Target
                                            .Where(target => target.DataKubun == BEH5400.DataKubunType.GokeiGoto)
                                            .Select(target => new Tuple<decimal, TaxKind>(target.ZeiRitsu, target.ZeiSyubetsu)))
            {
                //追加済みの税率・税種別ならば、重複を防ぐために追加しない
                if ((this.m_UsingZeiList.Any(target => target.Item1 == item.Item1 && target.Item2 == item.Item2)))
                {
                    continue;
                }
                m_UsingZeiList.Add(item);
            }

            // Sorts by rate descending with a zero rate treated as 100, so zero comes first, and
            // within one rate by tax kind descending. Example: pairs with rates 8, 0 and 10
            // compare as 8, 100 and 10 and come out in the order 0, 10, 8.
            m_UsingZeiList.Sort((x, y) =>
            {
                decimal ret = y.Item1;
                // Equal raw rates, including two zeros, go straight to the tax-kind comparison.
                if (ret.CompareTo(x.Item1) == 0)
                {
                    return y.Item2.CompareTo(x.Item2);
                }

                ret = (y.Item1 == 0) ? 100 : y.Item1;
                return ret.CompareTo((x.Item1 == 0) ? 100 : x.Item1);

            });
        }

        /// <summary>
        /// 印刷用ドキュメントを取得する
        /// </summary>
        /// <param name="OutputCondition">出力条件</param>
        /// <returns>印刷用ドキュメント</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The tabular flag chooses the document type here, and GetOutputDesignLayout makes the
            // same choice between its layout names.
            if (OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new H5400OutputDocumentTable();
            }
            else
            {
                return new H5400OutputDocument();
            }
        }

        /// <summary>
        /// 印刷処理を実行する
        /// </summary>
        /// <param name="context">進捗ダイアログに使用するプロパティを保持したクラス</param>
        /// <param name="workerState">印刷データを取得するために必要なステート</param>
        /// <param name="outputEngine">印刷ドキュメント作成のためのエンジン</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            //印刷用に必要な情報をステートから取り出す
            OutputWorkerState state = (OutputWorkerState)workerState;
            // Carries the tax-rate list captured when the state was created. The lambda reads it
            // only for Excel output with the breakdown.
            OutputZeiData outputZeiData = state.OutputZeiData;

            // OutputHelper calls this with the fetched rows. It returns false when the engine run
            // does not end in BusinessStatus.Ok, and OutputHelper then reports failure.
            Func<OutputEngine, List<BEH5400>, bool> addH5400List = (engine, reportList) =>
            {
                //印刷対象リスト
                List<H5400OutputEntity> outputTarget = new List<H5400OutputEntity>();

                //各種情報
                BEH5400Condition condition = ((List<BEH5400Condition>)engine.Document.Header)[0];
                // The condition is the first element of the document header. Excel output leaves
                // out the key-2 name rows and emits breakdown rows only inside their main rows'
                // UchiwakeList.
                bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;

                // mainRow and key2MeiRow start as placeholders and are replaced as the rows are
                // walked. Each breakdown row is attached to whichever main row came last.
                H5400OutputEntity mainRow = new H5400OutputEntity(new BEH5400());//内訳を関連付ける集計行
                H5400OutputEntity key2MeiRow = new H5400OutputEntity(new BEH5400());//集計２の名称行
                String firstMeisaiTokuisakiCode = string.Empty;//集計２の名称行に内訳を関連付ける得意先コード

                // Each flag records that a total row of one level has been seen, so that level's
                // counters can be reset once the following rows are no longer its breakdown rows.
                bool isKaisyuYoteibiOutput = false;//回収予定日内訳出力判定
                bool isKey2Output = false;//中分類内訳出力判定
                bool isKey1Output = false;//大分類内訳出力判定

                if (reportList != null)
                {

                    // There are four counter tables, one per level: 0 for collection-date totals
                    // (GokeiKaisyuYoteibi, GokeiGotoGoto), 1 for key-2 totals (ToKaisyu,
                    // GoukeiGokei), 2 for key-1 totals (Goto, GoukeiGodo), and 3 for period totals
                    // (Kikan, KikanKaisyuymd). They are created only for Syubetsu display. Every
                    // read sits inside a Syubetsu check or behind a flag set only under Syubetsu,
                    // so null entries are never read.
                    Dictionary<decimal, Dictionary<TaxKind, BEH5400>>[] isSyubetsuOutputs;
                    isSyubetsuOutputs = new Dictionary<decimal, Dictionary<TaxKind, BEH5400>>[4];

                    //出力内容の種別別出力方法出力フィールド作成
                    if (condition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                    {
                        //出力内容の内訳を課税区分ごとに(税率=0対応のため税率の降順、課税区分の昇順)ソートして取得する
                        var syubetsuRowList = reportList.GroupBy(meisai => new { meisai.ZeiRitsu, meisai.ZeiSyubetsu })
                                            .OrderBy(group => new ZeiRitsuComparerKey(group.Key.ZeiRitsu, group.Key.ZeiSyubetsu), new ZeiRitsuComparer());
                        // Every table gets an entry for each pair of rate and tax kind that occurs
                        // in any row of reportList. Each entry holds a new BEH5400 whose Genkin to
                        // Densai fields serve as per-payment-type counters. Because all rows were
                        // grouped, each row's own pair is present when SetPaymentTypeValue and the
                        // breakdown cases index it.
                        for (int i = 0; i < 4; i++)
                        {
                            isSyubetsuOutputs[i] = new Dictionary<decimal, Dictionary<TaxKind, BEH5400>>();
                            foreach (var syubetsuRow in syubetsuRowList)
                            {
                                if (!isSyubetsuOutputs[i].ContainsKey(syubetsuRow.Key.ZeiRitsu))
                                {

                                    // A new rate is added together with its first tax kind. The
                                    // check below adds further kinds under a rate that already
                                    // exists.
                                    isSyubetsuOutputs[i].Add(syubetsuRow.Key.ZeiRitsu,
                                                             new Dictionary<TaxKind, BEH5400>
                                                             {
                                                                { 
                                                                    syubetsuRow.Key.ZeiSyubetsu, 
                                                                    new BEH5400() 
                                                                }
                                                             });
                                }
                                if (!isSyubetsuOutputs[i][syubetsuRow.Key.ZeiRitsu].ContainsKey(syubetsuRow.Key.ZeiSyubetsu))
                                {
                                    isSyubetsuOutputs[i][syubetsuRow.Key.ZeiRitsu].Add(syubetsuRow.Key.ZeiSyubetsu, new BEH5400());
                                }
                            }
                        }
                    }

                    //レポートを回す
                    reportList.ForEach(H5400 =>
                    {
                        //印刷用データオブジェクトの生成
                        H5400OutputEntity addEntityRow = new H5400OutputEntity(H5400);

                        //集計行とその内訳の出力が終わったら、入金種別ごとの集計をリセットする
                        if (isKaisyuYoteibiOutput &&
                            H5400.DataKubun != BEH5400.DataKubunType.GokeiKaisyuYoteibi &&
                            H5400.DataKubun != BEH5400.DataKubunType.GokeiGotoGoto)
                        {
                            // The reset checks run before the current row is handled, so the
                            // breakdown rows that follow a total row still read the same counters.
                            // The first row of any other kind clears the flag and rebuilds that
                            // level's table without the previous counts.
                            isKaisyuYoteibiOutput = false;
                            isSyubetsuOutputs[0] = CreateSyubetsuOutputs(isSyubetsuOutputs[0]);
                        }
                        if (isKey2Output &&
                            H5400.DataKubun != BEH5400.DataKubunType.ToKaisyu &&
                            H5400.DataKubun != BEH5400.DataKubunType.GoukeiGokei)
                        {
                            // Same pattern for the key-2 level, whose breakdown rows are
                            // GoukeiGokei.
                            isKey2Output = false;
                            isSyubetsuOutputs[1] = CreateSyubetsuOutputs(isSyubetsuOutputs[1]);
                        }
                        if (isKey1Output &&
                            H5400.DataKubun != BEH5400.DataKubunType.Goto &&
                            H5400.DataKubun != BEH5400.DataKubunType.GoukeiGodo)
                        {
                            // Same pattern for the key-1 level. Level 3 (period) has no flag and
                            // is never reset, so period totals see counts from every row.
                            isKey1Output = false;
                            isSyubetsuOutputs[2] = CreateSyubetsuOutputs(isSyubetsuOutputs[2]);
                        }

                        #region 特殊値の設定
                        //特殊レイアウトに対して入金種別ごとの金額の出力
                        switch (H5400.DataKubun)
                        {
                            //集計２の名称行
                            case BEH5400.DataKubunType.Goukei:
                                // On the key-2 name row, the title gets a ■ prefix and a code
                                // formatted by KomokuEdit, using the department-group formatter
                                // when the key is BumonGroup. Excel output leaves the title unset.
                                if (!isExcel)
                                {
                                    if (condition.Key2 == KomokuID.BumonGroup)
                                    {
                                        addEntityRow.Key2Title = "■" + KomokuEdit.EditFormBumonGroupCode(SysInfo.BumonKeta, H5400.Key2Code, H5400.Key2Mei1);
                                    }
                                    else
                                    {
                                        addEntityRow.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, SysInfo, H5400.Key2Code, H5400.Key2Mei1);
                                    }
                                }
                                break;
                            case BEH5400.DataKubunType.Meisai:
                                if (condition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                                {
                                    // Detail rows add their payment type to all four levels, then
                                    // show only the amount of their own type through
                                    // SetKingakuOutputValue.
                                    for (int i = 0; i < 4; i++)
                                    {
                                        this.SetPaymentTypeValue(isSyubetsuOutputs[i], addEntityRow);
                                    }
                                    SetKingakuOutputValue(addEntityRow.KaisyuSyubetsu, addEntityRow);
                                }

                                addEntityRow.KaisyuSyubetsuText = this.GetKaisyuSyubetsu(H5400);
                                addEntityRow.KaisyuHohoText = this.GetKaisyuHoho(H5400, true);
                                break;
                            case BEH5400.DataKubunType.GokeiGoto:
                                if (condition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                                {
                                    // GokeiGoto rows count into all four levels exactly as detail
                                    // rows do.
                                    for (int i = 0; i < 4; i++)
                                    {
                                        this.SetPaymentTypeValue(isSyubetsuOutputs[i], addEntityRow);
                                    }
                                    SetKingakuOutputValue(addEntityRow.KaisyuSyubetsu, addEntityRow);
                                }
                                break;
                            case BEH5400.DataKubunType.GokeiKaisyuYoteibi:
                                if (condition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                                {
                                    isKaisyuYoteibiOutput = true;
                                    // Copies this row's amount for every payment type counted
                                    // under any rate and kind since the last reset. Example:
                                    // detail rows paid by Genkin and by Furikomi, then this row:
                                    // GenkinKingaku and FurikomiKingaku take this row's Genkin and
                                    // Furikomi, and the other amount fields are not written.
                                    SetKingakuOutputValueTotal(isSyubetsuOutputs[0], addEntityRow);
                                }
                                break;
                            case BEH5400.DataKubunType.GokeiGotoGoto:
                                if (condition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                                {
                                    // A breakdown row looks only at the counters for its own rate
                                    // and tax kind within level 0.
                                    SetKingakuOutputValueUchiwake(isSyubetsuOutputs[0][addEntityRow.ZeiRitsu][addEntityRow.ZeiSyubetsu], addEntityRow);
                                }
                                break;
                            case BEH5400.DataKubunType.ToKaisyu:
                                if (condition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                                {
                                    isKey2Output = true;
                                    SetKingakuOutputValueTotal(isSyubetsuOutputs[1], addEntityRow);
                                }
                                // Unlike the counters, the caption is set on ToKaisyu rows in
                                // every display type.
                                addEntityRow.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, SysInfo, true);
                                break;
                            case BEH5400.DataKubunType.GoukeiGokei:
                                if (condition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                                {
                                    SetKingakuOutputValueUchiwake(isSyubetsuOutputs[1][addEntityRow.ZeiRitsu][addEntityRow.ZeiSyubetsu], addEntityRow);
                                }
                                break;
                            case BEH5400.DataKubunType.Goto:
                                if (condition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                                {
                                    isKey1Output = true;
                                    SetKingakuOutputValueTotal(isSyubetsuOutputs[2], addEntityRow);
                                }
                                addEntityRow.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, SysInfo, true);
                                break;
                            case BEH5400.DataKubunType.GoukeiGodo:
                                if (condition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                                {
                                    SetKingakuOutputValueUchiwake(isSyubetsuOutputs[2][addEntityRow.ZeiRitsu][addEntityRow.ZeiSyubetsu], addEntityRow);
                                }
                                break;
                            case BEH5400.DataKubunType.Kikan:
                                if (condition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                                {
                                    // The period total uses level 3, which accumulates counts over
                                    // all rows.
                                    SetKingakuOutputValueTotal(isSyubetsuOutputs[3], addEntityRow);
                                }
                                break;
                            case BEH5400.DataKubunType.KikanKaisyuymd:
                                if (condition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                                {
                                    SetKingakuOutputValueUchiwake(isSyubetsuOutputs[3][addEntityRow.ZeiRitsu][addEntityRow.ZeiSyubetsu], addEntityRow);
                                }
                                break;
                        }
                        #endregion

                        #region 出力リストに追加する
                        //課税率内訳
                        if (!condition.IsZeiritsuUchiwake)
                        {
                            // Without the breakdown, the five breakdown kinds are dropped, the
                            // key-2 name row is kept only for non-Excel output, and every other
                            // row goes out in order.
                            switch (H5400.DataKubun)
                            {
                                //税率内訳非出力
                                case BEH5400.DataKubunType.GokeiGoto:
                                case BEH5400.DataKubunType.GokeiGotoGoto:
                                case BEH5400.DataKubunType.GoukeiGokei:
                                case BEH5400.DataKubunType.GoukeiGodo:
                                case BEH5400.DataKubunType.KikanKaisyuymd:
                                    break;
                                case BEH5400.DataKubunType.Goukei:
                                    if (!isExcel)
                                    {
                                        outputTarget.Add(addEntityRow);
                                    }
                                    break;
                                default:
                                    outputTarget.Add(addEntityRow);
                                    break;
                            }
                        }
                        //税率内訳
                        else
                        {
                            switch (H5400.DataKubun)
                            {
                                case BEH5400.DataKubunType.Goukei:
                                    if (!isExcel)
                                    {
                                        // A key-2 name row becomes key2MeiRow with an empty
                                        // UchiwakeList and restarts the search for the first
                                        // customer below it. When Key2 is None the row is still
                                        // output but gets no breakdown.
                                        if (condition.Key2 != KomokuID.None)
                                        {
                                            firstMeisaiTokuisakiCode = string.Empty;
                                            key2MeiRow = addEntityRow;
                                            key2MeiRow.UchiwakeList = new List<H5400UchiwakeEntity>();
                                        }
                                        outputTarget.Add(addEntityRow);
                                    }
                                    break;
                                case BEH5400.DataKubunType.Meisai:
                                case BEH5400.DataKubunType.GokeiKaisyuYoteibi:
                                case BEH5400.DataKubunType.ToKaisyu:
                                case BEH5400.DataKubunType.Goto:
                                case BEH5400.DataKubunType.Kikan:
                                    // Each main row starts its own UchiwakeList, and the breakdown
                                    // rows that follow are attached to it until the next main row.
                                    mainRow = addEntityRow;
                                    mainRow.UchiwakeList = new List<H5400UchiwakeEntity>();
                                    // The first main row after a key-2 name row records its
                                    // TokuisakiCode and is also added to that name row's
                                    // breakdown. Later main rows skip this step once the code is
                                    // non-empty.
                                    if (!isExcel &&
                                        string.IsNullOrEmpty(firstMeisaiTokuisakiCode) &&
                                        condition.Key2 != KomokuID.None)
                                    {
                                        firstMeisaiTokuisakiCode = addEntityRow.TokuisakiCode;
                                        key2MeiRow.UchiwakeList.Add(new H5400UchiwakeEntity(addEntityRow));
                                    }
                                    outputTarget.Add(addEntityRow);
                                    break;
                                case BEH5400.DataKubunType.GokeiGoto:
                                case BEH5400.DataKubunType.GokeiGotoGoto:
                                case BEH5400.DataKubunType.GoukeiGokei:
                                case BEH5400.DataKubunType.GoukeiGodo:
                                case BEH5400.DataKubunType.KikanKaisyuymd:
                                    // Breakdown rows always go into the current main row's
                                    // UchiwakeList. Only non-Excel output also emits them as rows
                                    // of their own and copies those of the first customer into the
                                    // key-2 name row.
                                    mainRow.UchiwakeList.Add(new H5400UchiwakeEntity(addEntityRow));
                                    if (!isExcel)
                                    {
                                        if (firstMeisaiTokuisakiCode == addEntityRow.TokuisakiCode &&
                                            condition.Key2 != KomokuID.None)
                                        {
                                            key2MeiRow.UchiwakeList.Add(new H5400UchiwakeEntity(addEntityRow));
                                        }
                                        outputTarget.Add(addEntityRow);
                                    }
                                    break;
                            }
                        }
                        #endregion
                    });
                }
                //Excel出力の場合は使用している税率リストをセットする
                if (isExcel && condition.IsZeiritsuUchiwake)
                {
                    ((H5400OutputDocumentBase)engine.Document).UsingZeiritsuList = outputZeiData.UsingZeiritsuList;
                }

                //印刷用リストを印刷エンジンに渡し出力処理を実行する
                engine.Document.AddRecords(outputTarget);
                // Records are handed to the engine only after the whole list has been walked, so
                // every attached UchiwakeList is complete when the document runs.
                return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;
            };

            //印刷データ取得から印刷ドキュメント作成まで
            if (!OutputHelper(context, state, outputEngine, addH5400List))
            {
                // Any false from OutputHelper, whether from cancellation, a fetch error or a
                // failed document run, marks the engine as cancelled.
                outputEngine.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// 入金種別ごとの集計フィールドを初期化して作成する
        /// </summary>
        /// <returns>種別ごとの集計フィールド</returns>
        private Dictionary<decimal, Dictionary<TaxKind, BEH5400>> CreateSyubetsuOutputs(Dictionary<decimal, Dictionary<TaxKind, BEH5400>> source)
        {
            // Keeps the rate and tax-kind keys of source but puts a new BEH5400 under each key, so
            // the counts from the previous block of rows are dropped for that level.
            Dictionary<decimal, Dictionary<TaxKind, BEH5400>> dispayList = new Dictionary<decimal, Dictionary<TaxKind, BEH5400>>();
            foreach (var zeiritsuPair in source)
            {
                dispayList.Add(zeiritsuPair.Key, new Dictionary<TaxKind, BEH5400>());
                foreach (var zeiSyubetsuPair in zeiritsuPair.Value)
                {
                    dispayList[zeiritsuPair.Key].Add(zeiSyubetsuPair.Key, new BEH5400());
                }
            }
            return dispayList;
        }

        /// <summary>
        /// 入金種別の値をセットする
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        private void SetPaymentTypeValue(Dictionary<decimal, Dictionary<TaxKind, BEH5400>> source, BEH5400 target)
        {
            // Adds one to the counter field for the row's payment type, in the entry for the row's
            // own rate and tax kind. Other payment types leave the counts unchanged. In these
            // objects the Genkin to Densai fields hold counts, not amounts.
            switch (target.KaisyuSyubetsu)
            {
                case PaymentType.GenkinNyukin://現金入金
                    source[target.ZeiRitsu][target.ZeiSyubetsu].Genkin = source[target.ZeiRitsu][target.ZeiSyubetsu].Genkin + 1;
                    break;
                case PaymentType.KogiteNyukin://小切手入金
                    source[target.ZeiRitsu][target.ZeiSyubetsu].Kogite = source[target.ZeiRitsu][target.ZeiSyubetsu].Kogite + 1;
                    break;
                case PaymentType.FurikomiNyukin://振込入金
                    source[target.ZeiRitsu][target.ZeiSyubetsu].Furikomi = source[target.ZeiRitsu][target.ZeiSyubetsu].Furikomi + 1;
                    break;
                case PaymentType.Tegata://手形入金
                    source[target.ZeiRitsu][target.ZeiSyubetsu].Tegata = source[target.ZeiRitsu][target.ZeiSyubetsu].Tegata + 1;
                    break;
                case PaymentType.Sosai://相殺入金
                    source[target.ZeiRitsu][target.ZeiSyubetsu].Sosai = source[target.ZeiRitsu][target.ZeiSyubetsu].Sosai + 1;
                    break;
                case PaymentType.Densai://電子記録債権
                    source[target.ZeiRitsu][target.ZeiSyubetsu].Densai = source[target.ZeiRitsu][target.ZeiSyubetsu].Densai + 1;
                    break;
            }
        }

        /// <summary>
        /// 印刷データ取得から印刷ドキュメント作成までを実行する
        /// </summary>
        /// <param name="state">印刷処理に必要な情報を持ったステート</param>
        /// <param name="engine">印刷エンジン</param>
        /// <param name="addH5400List">引数のOutputEngineにBEH5400情報を渡してドキュメントを追加する処理</param>
        /// <returns>処理結果。true:正常終了、false:異常終了</returns>
        private bool OutputHelper(WaitContext context, OutputWorkerState state, OutputEngine engine, Func<OutputEngine, List<BEH5400>, bool> addH5400List)
        {
            // Returns false on cancellation at any of three checkpoints, on a fetch error recorded
            // in state.ErrorInfo, or when building the document fails.
            bool ret = false;
            BEH5400Condition condition = state.Condition;
            OutputZeiData outputZeiData = state.OutputZeiData;

            //ダイアログを閉じられていたら印刷処理中断
            if (context.Cancel) { return ret; }

            //印刷データ取得
            BusinessEntityResult<List<BEH5400>> result;
            // For Excel, the result stored in OutputZeiData is reused, so the rows and the
            // tax-rate list come from the same fetch. Other output types fetch again with the
            // state's condition.
            if (engine.DocumentHeader.OutputType == TORMETO.BaseFramework.OutputType.Excel &&
                outputZeiData.CalculateOutputResultExcel != null)
            {
                //指定範囲の印刷データ(Excel出力用)
                result = outputZeiData.CalculateOutputResultExcel;
            }
            else
            {
                result = CPH5400Factory.Create().CalculateOutput(this.CallerId, condition);
            }

            //ダイアログを閉じられていたら印刷処理中断
            if (context.Cancel) { return ret; }

            //データの取得OK？
            if (result.Status == BusinessStatus.Ok)
            {
                // An Ok result with a null Target adds no records yet still ends in success. A
                // status that is neither Ok nor Error also falls through to success.
                if (result.Target != null)
                {
                    //印刷ドキュメント作成
                    if (!addH5400List(engine, result.Target)) { return ret; }
                }
            }
            else if (result.Status == BusinessStatus.Error)
            {
                // The failed result goes back to the caller through the state.
                state.ErrorInfo = result;
                return ret;
            }

            //ダイアログを閉じられていたら印刷処理中断
            if (context.Cancel) { return ret; }
            // Reached only if no cancellation was seen after the document was built.
            ret = true;
            return ret;
        }

        /// <summary>
        /// 入金種別ごとの金額をOutputEntityにセットする（集計行のセットに使用）
        /// </summary>
        /// <param name="syubetsuOutput">入金種別ごとの出力情報</param>
        /// <param name="outputEntity">セットする行情報</param>
        private void SetKingakuOutputValueTotal(Dictionary<decimal, Dictionary<TaxKind, BEH5400>> syubetsuOutput, H5400OutputEntity outputEntity)
        {
            //入金種別ごとの金額出力値
            foreach (var zerituPair in syubetsuOutput)
            {
                // Applies every rate and tax-kind entry in turn. Since each entry only sets
                // fields, a payment type's amount appears once any entry has a non-zero count for
                // it.
                foreach (var zerituSyubetsuPair in zerituPair.Value)
                {
                    SetKingakuOutputValueUchiwake(zerituSyubetsuPair.Value, outputEntity);
                }
            }
        }

        /// <summary>
        /// 入金種別ごとの金額をOutputEntityにセットする（内訳のセットに使用）
        /// </summary>
        /// <param name="syubetsuOutput">入金種別ごとの出力情報</param>
        /// <param name="outputEntity">セットする行情報</param>
        private void SetKingakuOutputValueUchiwake(BEH5400 syubetsuOutput, H5400OutputEntity outputEntity)
        {
            //入金種別ごとの金額出力値
            if (syubetsuOutput.Genkin != 0)
            {
                // Copies the row's own amount into the display field only for counted types.
                // Fields of uncounted types are not written and keep whatever the entity already
                // held.
                outputEntity.GenkinKingaku = outputEntity.Genkin;
            }

            if (syubetsuOutput.Kogite != 0)
            {
                outputEntity.KogiteKingaku = outputEntity.Kogite;
            }

            if (syubetsuOutput.Furikomi != 0)
            {
                outputEntity.FurikomiKingaku = outputEntity.Furikomi;
            }

            if (syubetsuOutput.Tegata != 0)
            {
                outputEntity.TegataKingaku = outputEntity.Tegata;
            }

            if (syubetsuOutput.Sosai != 0)
            {
                outputEntity.SosaiKingaku = outputEntity.Sosai;
            }

            if (syubetsuOutput.Densai != 0)
            {
                outputEntity.DensaiKingaku = outputEntity.Densai;
            }
        }

        /// <summary>
        /// 入金種別ごとの金額をOutputEntityにセットする（行情報のセットに使用）
        /// </summary>
        /// <param name="paymentType">入金種別</param>
        /// <param name="outputEntity">セットする行情報</param>
        private void SetKingakuOutputValue(PaymentType paymentType, H5400OutputEntity outputEntity)
        {
            // Detail and GokeiGoto rows show only the amount of their own payment type. A type
            // outside these six sets nothing.
            switch (paymentType)
            {
                //入金種別ごとの金額出力値
                case PaymentType.GenkinNyukin://現金入金
                    outputEntity.GenkinKingaku = outputEntity.Genkin;
                    break;
                case PaymentType.KogiteNyukin://小切手入金
                    outputEntity.KogiteKingaku = outputEntity.Kogite;
                    break;
                case PaymentType.FurikomiNyukin://振込入金
                    outputEntity.FurikomiKingaku = outputEntity.Furikomi;
                    break;
                case PaymentType.Tegata://手形入金
                    outputEntity.TegataKingaku = outputEntity.Tegata;
                    break;
                case PaymentType.Sosai://相殺入金
                    outputEntity.SosaiKingaku = outputEntity.Sosai;
                    break;
                case PaymentType.Densai://電子記録債権
                    outputEntity.DensaiKingaku = outputEntity.Densai;
                    break;
            }
        }
        #region OutputDesignLayout


        /// <summary>
        /// 印刷設計情報を取得する
        /// </summary>
        /// <returns>印刷設計情報</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // One of four design names, chosen by the tabular flag and by whether amounts are
            // shown per payment type (Syubetsu) or in one column.
            string name;

            //帳票形式設定値
            if (base.OutputCondition.OtherOutputCondition.IsTabular)
            {
                if (base.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                {
                    name = "TORMETO.Pelrinix.H5400.SyubetsuTable.OutputDesign";
                }
                else
                {
                    name = "TORMETO.Pelrinix.H5400.DoretsuTable.OutputDesign";
                }
            }
            else
            {
                if (base.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                {
                    name = "TORMETO.Pelrinix.H5400.Syubetsu.OutputDesign";
                }
                else
                {
                    name = "TORMETO.Pelrinix.H5400.Doretsu.OutputDesign";
                }
            }

            // Print layouts get no tax-rate list. The Edit called is the two-argument one, reached
            // through the PelrinixReportLayoutEditor type.
            LayoutEditorH5400 layoutEditor = new LayoutEditorH5400(base.CurrentCondition, null);
            return ((PelrinixReportLayoutEditor)layoutEditor).Edit(this.CallerId, name);
        }

        /// <summary>
        /// カラー設定を行う
        /// </summary>
        /// <param name="outputEngine">印刷定義情報。エンジン内で使用する。</param>
        protected override void SetColor(OutputEngine outputEngine)
        {

            //罫線色
            outputEngine.DesignLayout.PenTypes["Line"].Color = base.OutputCondition.ColorSetting[0];

            //見出し文字色
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = base.OutputCondition.ColorSetting[1];

            //明細行文字色
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = base.OutputCondition.ColorSetting[2];

            //回収予定日計文字色
            outputEngine.DesignLayout.ColorTypes["DenpyoTotal"].ForeColor = base.OutputCondition.ColorSetting[3];

            //別名／別計文字色
            outputEngine.DesignLayout.ColorTypes["Betsu"].ForeColor = base.OutputCondition.ColorSetting[4];

            //毎名／毎計文字色
            outputEngine.DesignLayout.ColorTypes["Goto"].ForeColor = base.OutputCondition.ColorSetting[5];

            //期間合計文字色
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = base.OutputCondition.ColorSetting[7];

            //マイナス値文字色
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = base.OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// Excel出力を行う
        /// </summary>
        /// <param name="parent">出力先を宣言したフォーム</param>
        public override void ExportExcel(Form parent)
        {
            //Excel専用情報生成
            this.SetUsingZeiList();

            // SetUsingZeiList runs before the base export, so m_UsingZeiList and the stored result
            // reflect CurrentCondition while the base export proceeds.
            base.ExportExcel(parent);
        }

        /// <summary>
        /// Excel出力時の印刷設計情報を取得する
        /// </summary>
        /// <returns>Excel出力用の印刷設計情報</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel has no tabular variant, so only the display type selects the design.
            string name = "";

            if (base.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
            {
                name = "TORMETO.Pelrinix.H5400.Syubetsu.ExcelDesign";
            }
            else
            {
                name = "TORMETO.Pelrinix.H5400.Doretsu.ExcelDesign";
            }

            //税率内訳ありの場合は、金額表示区分を指定して編集する
            if (this.CurrentCondition.IsZeiritsuUchiwake)
            {
                // With the breakdown, the three-argument Edit also receives the display type. Both
                // branches pass m_UsingZeiList.
                LayoutEditorH5400 layoutEditor = new LayoutEditorH5400(this.CurrentCondition, m_UsingZeiList);
                return layoutEditor.Edit(this.CallerId, name, this.CurrentCondition.KingakuDisplayType);
            }

            return ((PelrinixReportLayoutEditor)new LayoutEditorH5400(this.CurrentCondition, m_UsingZeiList)).Edit(this.CallerId, name);

        }

        /// <summary>
        /// 非表示とする印刷設計情報のリスト
        /// </summary>
        /// <returns>印刷設計情報の非表示とする情報</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // The key-1 columns are hidden when Key1 is None, the key-2 code and name when Key2 is
            // None, and ColKey2Mei2 always. The display type then adds its own hidden columns.
            List<string> invisibleList = new List<string>();

            #region 集計キーの印刷設計情報の設定

            //　明細部条件によっては一部非表示
            if (this.CurrentCondition.Key1 == KomokuID.None)
            {
                invisibleList.Add("ColKey1Code");
                invisibleList.Add("ColKey1Mei1");
            }

            //常に非表示
            invisibleList.Add("ColKey2Mei2");

            if (this.CurrentCondition.Key2 == KomokuID.None)
            {
                invisibleList.Add("ColKey2Code");
                invisibleList.Add("ColKey2Mei1");
            }

            #endregion

            if (this.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
            {
                //入金種別ごとに表示する場合
                invisibleList.AddRange(this.GetInvisibleTypeListCategory());
            }
            else
            {
                //同列に表示する場合
                invisibleList.AddRange(this.GetInvisibleTypeListSame());
            }

            return invisibleList;
        }

        /// <summary>
        /// 非表示とする種別ごと印刷設計情報のリスト
        /// </summary>
        /// <returns>種別ごとの非表示とする印刷設計情報</returns>
        private List<string> GetInvisibleTypeListCategory()
        {
            List<string> invisibleList = new List<string>();

            // The first tax-rate column group is hidden unless the breakdown is requested and
            // m_UsingZeiList has entries. That list changes only in SetUsingZeiList, so before any
            // Excel export it is empty and these columns stay hidden.
            if (!this.CurrentCondition.IsZeiritsuUchiwake || this.m_UsingZeiList == null || this.m_UsingZeiList.Count == 0)
            {
                invisibleList.Add("ColZeiritsu1");
                invisibleList.Add("ColKeigenZeiritsuMark1");
                invisibleList.Add("ColGenkin1");
                invisibleList.Add("ColKogite1");
                invisibleList.Add("ColFurikomi1");
                invisibleList.Add("ColTegata1");
                invisibleList.Add("ColSosai1");
                invisibleList.Add("ColDensai1");
            }

            return invisibleList;
        }

        /// <summary>
        /// 非表示とする同列印刷設計情報のリスト
        /// </summary>
        /// <returns>同列の非表示とする印刷設計情報</returns>
        private List<string> GetInvisibleTypeListSame()
        {
            List<string> invisibleList = new List<string>();

            // The same rule applies to the same-column layout, which hides the rate columns and
            // the first expected-amount column.
            if (!this.CurrentCondition.IsZeiritsuUchiwake || this.m_UsingZeiList == null || this.m_UsingZeiList.Count == 0)
            {
                invisibleList.Add("ColZeiritsu1");
                invisibleList.Add("ColKeigenZeiritsuMark1");
                invisibleList.Add("ColKaisyuYoteigaku1");
            }

            return invisibleList;
        }


        #endregion

        #region E-Docx

        /// <summary>
        /// E-Docで扱う帳票要約データを生成する
        /// </summary>
        /// <param name="condition">印刷条件</param>
        /// <returns>帳票要約データ</returns>
        protected override string MakeEDocSummary(BEH5400Condition condition)
        {
            // Returns a fixed summary whatever the condition.
            return "回収予定表";
        }

        #endregion

        /// <summary>
        /// 回収種別を文字列取得(印刷時で使う)
        /// </summary>
        /// <param name="beH5400"></param>
        /// <returns></returns>
        public string GetKaisyuSyubetsu(BEH5400 beH5400)
        {
            string ret = string.Empty;

            // Only detail rows get a label. A null row or any other row kind gets an empty string.
            if (beH5400 == null || beH5400.DataKubun != BEH5400.DataKubunType.Meisai)
            {
                return ret;
            }

            //回収方法（入金種別）
            return KomokuEdit.GetNyukinSyubetsuString(beH5400.KaisyuSyubetsu, this.SysInfo);
        }

        /// <summary>
        /// 回収方法を文字列取得(印刷時で使う)
        /// </summary>
        /// <param name="beH5400"></param>
        /// <returns></returns>
        public string GetKaisyuHoho(BEH5400 beH5400, bool isPrint)
        {
            string ret = string.Empty;

            if (beH5400 == null || beH5400.DataKubun != BEH5400.DataKubunType.Meisai)
            {
                return ret;
            }

            // Only these three methods have a label. Any other value, and any row that is not a
            // detail row, gives an empty string.
            switch (beH5400.KaisyuHoho)
            {
                case PaymentMethod.Syukin:
                    ret = "集金";
                    break;
                case PaymentMethod.Yuusou:
                    ret = "郵送";
                    break;
                case PaymentMethod.Ta:
                    ret = "他";
                    break;
            }

            return ret;
        }

        #region クラス定義
        /// <summary>
        /// 各種情報
        /// </summary>
        private class OutputZeiData
        {
            /// <summary>
            /// Excel出力の場合に使用する使用税率リスト
            /// </summary>
            public List<Tuple<decimal, TaxKind>> UsingZeiritsuList { get; private set; }

            /// <summary>
            /// 指定範囲の印刷データ(Excel出力用)
            /// </summary>
            public BusinessEntityResult<List<BEH5400>> CalculateOutputResultExcel { get; private set; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="usingZeiritsuList">Excel出力の場合に使用する使用税率リスト</param>
            /// <param name="calculateOutputResultExcelOrText">指定範囲の印刷データ(Excel出力用)</param>
            public OutputZeiData(List<Tuple<decimal, TaxKind>> usingZeiritsuList, BusinessEntityResult<List<BEH5400>> calculateOutputResultExcelOrText)
            {
                // Stores the references passed in, so these properties see the objects that the
                // controller's fields held when this instance was created.
                this.UsingZeiritsuList = usingZeiritsuList;
                this.CalculateOutputResultExcel = calculateOutputResultExcelOrText;
            }
        }

        /// <summary>
        /// 印刷処理および再呼出し時の状態
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// ビューの帳票出力データ
            /// </summary>
            public new ViewDocument ViewDocument
            {
                // Hides the base property behind this file's ViewDocument type. The getter casts,
                // and the setter stores into the base property.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            /// <summary>
            /// 各種情報
            /// </summary>
            public OutputZeiData OutputZeiData
            {
                get; private set;
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="condition">印刷条件</param>
            /// <param name="outputCondition">出力条件</param>
            /// <param name="outputZeiData">各種情報</param>
            public OutputWorkerState(BEH5400Condition condition, OutputConditionEx outputCondition, OutputZeiData outputZeiData)
                : base(condition, outputCondition)
            {
                //必要な初期化を行う
                this.ViewDocument = new ViewDocument();
                // Each state starts with its own empty ViewDocument alongside the tax data it was
                // given.
                this.OutputZeiData = outputZeiData;
            }

        }
        #endregion
    }
}
