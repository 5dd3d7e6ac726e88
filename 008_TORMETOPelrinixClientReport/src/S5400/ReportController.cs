/*
 * Drives one report for the reporting framework, from the server call to the rows handed to the
 * output document. Rows come from CPS5400Factory's CalculateOutput and are stored in the view
 * document twice: raw, and as a cloned copy filtered for display. FindDisplayEntity filters those
 * rows by key1 and records which payment types occur for each tax rate and tax kind.
 * ExecuteOutputHelper walks the rows with four sets of per-rate and per-kind payment-type
 * counters: schedule date, key2, key1 and grand total. It uses these counts to decide which amount
 * columns a subtotal shows and which rows reach the document. ExportExcel must call
 * SetUsingZeiList first, because that call refreshes the two fields that CreateDisplayViewState,
 * the Excel layout and the hidden-column lists read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.ApplicationIntegration;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix;
using TORMETO.ClientTemplates;

namespace TORMETO.Pelrinix.Client.Report.S5400
{
    /// <summary>
    /// S5400帳票コントローラクラス
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES5400Condition>
    {
        /// <summary>
        /// 表示区分が「区分(毎)＋小計」、「区分(別)＋小計」、「区分(期間)＋小計」のレコードの配列
        /// </summary>
        /// <remarks>
        /// 支払種別が存在するきには区分(毎)・区分(別)・区分(期間)を出力し、なければ出力しません。
        /// </remarks>
        public List<PaymentType> IsDisplayListGoto { get; set; }

        /// <summary>
        /// 表示区分が「内訳(毎)＋小計」のレコードの配列
        /// </summary>
        /// <remarks>
        /// 支払種別が存在し、そのレコードの支払先・支払予定日の組み合わせの小計を表示するとき
        /// に出力します。
        /// </remarks>
        /// <example>
        /// (支払予定日)1:○･････････0
        ///              :
        ///      (支払先)A:○･････････1
        ///      (支払先)B:×
        ///      (支払先)C:○･････････2
        /// (支払予定日)2:○･････････0
        ///              :
        ///      (支払先)A:×
        ///      (支払先)B:○･････････1
        ///      (支払先)C:○･････････2
        ///上記の様な構造のレコードがあった場合
        ///値が0のレコードは区分(毎)を、
        ///値が1のレコードは内訳(毎)を、
        ///値が2のレコードは区分(毎)・内訳(毎)を出力します。
        /// </example>
        public Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>> IsDisplayListGotoUchiwake { get; set; }

        /// <summary>
        /// 表示区分が「区分(期間)＋小計」のレコードの配列
        /// </summary>
        /// <remarks>
        /// 支払種別が存在するきには支払方法の小計を表示するときに出力し、
        /// 支払方法の小計を表示しないときには出力しません。
        /// </remarks>
        public List<PaymentType> IsDisplayListKikan { get; set; }

        /// <summary>
        /// 表示区分が「内訳(期間)＋小計」のレコードの配列
        /// </summary>
        /// <remarks>
        /// 支払種別が存在するきには支払方法の小計を表示するときに出力し、
        /// 支払方法の小計を表示しないときには出力しません。
        /// </remarks>
        public Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>> IsDisplayListKikanUchiwake { get; set; }

        /// <summary>
        /// Exposes the base state as the nested OutputWorkerState. This is a direct cast, so a base
        /// value of any other type throws, while null passes through unchanged.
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

        /// <summary>
        /// Sixteen comma-separated slots, indexed 0 to 15, where slot 6 and slots 9 to 15 are
        /// blank. SetColor reads ColorSetting at exactly the non-blank positions 0 to 5, 7 and 8,
        /// so the labels and that method must stay aligned if either changes.
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                return "罫線,タイトル行,明細行,支払予定日計,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,";
            }
        }

        /// <summary>
        /// Distinct pairs of tax rate and tax kind taken from 内訳データ rows. The list starts empty and
        /// is refilled only by SetUsingZeiList. The Excel layout editor and the two
        /// invisible-column helpers read it.
        /// </summary>
        private List<Tuple<decimal, TaxKind>> m_UsingZeiList = new List<Tuple<decimal, TaxKind>>();

        /// <summary>
        /// 帳票データ格納用変数
        /// </summary>
        private BusinessEntityResult<List<BES5400>> m_CalculateOutputResultExcel = new BusinessEntityResult<List<BES5400>>();

        /// <summary>
        /// All four display collections are created here so that FindDisplayEntity can call Clear
        /// on them, or rebuild them, without null checks.
        /// </summary>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            //条件入力画面生成
            m_ConditionDialog = new ConditionDialog(this);
            IsDisplayListGoto = new List<PaymentType>();
            IsDisplayListGotoUchiwake = new Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>>();
            IsDisplayListKikan = new List<PaymentType>();
            IsDisplayListKikanUchiwake = new Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>>();
        }

        /// <summary>
        /// The base Load runs first, and the text-file option is hidden afterwards. The base return
        /// value is passed back unchanged.
        /// </summary>
        public override bool Load()
        {
            bool returnValue = base.Load();

            //範囲指定の条件は出力条件に持たない
            this.OutputCondition.TextFileVisible = false;

            return returnValue;
        }

        #region 共通条件指定の設定・取得

        #region ＡＭＣ登録・取得

        /// <summary>
        /// 共通情報設定テーブル取得処理を実行します。
        /// </summary>
        /// <returns>ＡＭＣリスト</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Creates a new proxy on each call and loads the common settings keyed by CallerId.
            return CPS5400Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// 共通情報設定テーブル登録処理を実行します。
        /// </summary>
        /// <param name="amcList">ＡＭＣリスト</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Saves the settings through a new proxy, under the same CallerId that GetAMC reads
            // with.
            CPS5400Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }
        #endregion

        #region 区分ＩＤ取得

        /// <summary>
        /// 区分ＩＤ取得処理を実行します。
        /// </summary>
        /// <returns>指定可能な区分ＩＤリスト</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Offers nine grouping choices for key 1, with なし as the first entry.
            return new List<KomokuID>
                   {
                       KomokuID.なし,
                       KomokuID.部門グループ,
                       KomokuID.地区,
                       KomokuID.小分類,
                       KomokuID.中分類,
                       KomokuID.大分類,
                       KomokuID.取引先グループ1,
                       KomokuID.取引先グループ2,
                       KomokuID.取引先グループ3
                   };
        }

        /// <summary>
        /// 区分ＩＤ取得処理を実行します。
        /// </summary>
        /// <returns>指定可能な区分ＩＤリスト</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Offers the same nine choices for key 2 as GetKey1IDList returns, in the same order.
            return new List<KomokuID>
                   {
                       KomokuID.なし,
                       KomokuID.部門グループ,
                       KomokuID.地区,
                       KomokuID.小分類,
                       KomokuID.中分類,
                       KomokuID.大分類,
                       KomokuID.取引先グループ1,
                       KomokuID.取引先グループ2,
                       KomokuID.取引先グループ3
                   };
        }

        #endregion
        #region 範囲ＩＤ取得

        /// <summary>
        /// 範囲ＩＤ取得処理を実行します。
        /// </summary>
        /// <returns>指定可能な範囲ＩＤリスト</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Differs from the key lists only by offering 支払先 in place of 部門グループ.
            return new List<KomokuID>
                   {
                       KomokuID.なし,
                       KomokuID.支払先,
                       KomokuID.地区,
                       KomokuID.小分類,
                       KomokuID.中分類,
                       KomokuID.大分類,
                       KomokuID.取引先グループ1,
                       KomokuID.取引先グループ2,
                       KomokuID.取引先グループ3
                   };
        }
        #endregion
        #region 列位置設定

        /// <summary>
        /// 列位置設定処理を実行します。
        /// </summary>
        /// <returns>指定可能な列位置種別リスト</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Fifteen column keys. The six from Genkin to Densai match the six PaymentType cases
            // that SetPaymentTypeValue and SetKingakuOutputValue handle.
            return new List<KomokuItem>
            {
                new KomokuItem("TreeView"),
                new KomokuItem("ShiharaiYoteibi"),
                new KomokuItem("ShiharaisakiKey"),
                new KomokuItem("KurikoshiZandaka"),
                new KomokuItem("Seisanbi"),
                new KomokuItem("ShiharaiYoteigaku"),
                new KomokuItem("Genkin"),
                new KomokuItem("Kogite"),
                new KomokuItem("Furikomi"),
                new KomokuItem("Tegata"),
                new KomokuItem("Sosai"),
                new KomokuItem("Densai"),
                new KomokuItem("MibaraiZandaka"),
                new KomokuItem("ShiharaiSyubetsu"),
                new KomokuItem("ShiharaiHoho"),
            };
        }
        #endregion
        #endregion

        /// <summary>
        /// 帳票実行スレッドから呼ばれるワーカーを返す必須メソッド
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="outputCondition">出力条件</param>
        /// <returns>帳票出力スレッドに渡すワーカー</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(
            BES5400Condition condition,
            OutputConditionEx outputCondition)
        {
            // Packs the current references of m_UsingZeiList and m_CalculateOutputResultExcel into
            // OutputZeiData. SetUsingZeiList assigns new objects to both fields, so a worker state
            // made before that call keeps the older objects. OutputHelper later reuses the
            // prefetched result for Excel output.
            return new OutputWorkerState(
                condition,
                outputCondition,
                new OutputZeiData(m_UsingZeiList, this.m_CalculateOutputResultExcel));
        }

        #region サーバ処理呼び出し
        protected override BusinessResult CalculateOutput(BES5400Condition condition)
        {
            // Makes the server call whose result the framework passes to ReflectedViewDocument.
            return CPS5400Factory.Create().CalculateOutput(this.CallerId, condition);
        }
        #endregion

        /// <summary>帳票ドキュメント設定処理</summary>
        /// <param name="view">ビュードキュメント</param>
        /// <param name="resultBase">サーバ呼出しの戻り値</param>
        /// <param name="state">出力スレッドのワーカー状態</param>
        protected override void ReflectedViewDocument(
            IViewDocument view,
            BusinessResult resultBase,
            object state)
        {
            BusinessEntityResult<List<BES5400>> result = resultBase as BusinessEntityResult<List<BES5400>>;

            ViewDocument viewDocument = (ViewDocument)view;

            // Clearing before AddRange keeps a repeated run from piling up rows. AllResult keeps
            // every server row as returned.
            viewDocument.AllResult.Clear();
            viewDocument.AllResult.AddRange(result.Target);

            // ReportResult receives cloned rows from CreateDisplayData. Breakdown rows are dropped
            // there unless IsZeiritsuUchiwake is set.
            viewDocument.ReportResult.Clear();
            viewDocument.ReportResult.AddRange(CreateDisplayData(result.Target));

            //帳票データが存在する場合のみ表示用データを作成
            if (result.Target.Any())
            {
                // The two dictionaries are built by separate calls, so they are distinct objects
                // that FindDisplayEntity fills independently. On an empty result the previous
                // dictionaries are left in place.
                IsDisplayListGotoUchiwake = CreateDisplayListUchiwake(result.Target);
                IsDisplayListKikanUchiwake = CreateDisplayListUchiwake(result.Target);
            }
        }

        /// <summary>
        /// 帳票表示用の判定をするデータ構造を作成します。
        /// </summary>
        /// <remarks>
        /// 支払予定額が「内訳＋小計」の場合に使用します。
        /// </remarks>
        /// <param name="targets">帳票データ</param>
        /// <returns>表示用判定データ</returns>
        private Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>> CreateDisplayListUchiwake(List<BES5400> targets)
        {
            // Builds a skeleton keyed by rate, then by kind, with an empty payment-type list at
            // each leaf, using only 内訳計 rows. Repeated pairs are skipped. For example, 内訳計 rows
            // (10, K1), (8, K2) and (10, K1) give {10: {K1: []}, 8: {K2: []}}.
            var returnValue = new Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>>();

            foreach (var targetZeiritsuGroup in (from target in targets
                                                 where target.DataKubun == BES5400.DataKubunType.内訳計
                                                 select new { target.ZeiRitsu, target.ZeiSyubetsu }))
            {
                // A rate is added once. Its inner dictionary then collects every kind seen with
                // that rate.
                if (!returnValue.ContainsKey(targetZeiritsuGroup.ZeiRitsu))
                {
                    returnValue.Add(targetZeiritsuGroup.ZeiRitsu, new Dictionary<TaxKind, List<PaymentType>>());
                }

                if (!returnValue[targetZeiritsuGroup.ZeiRitsu].ContainsKey(targetZeiritsuGroup.ZeiSyubetsu))
                {
                    returnValue[targetZeiritsuGroup.ZeiRitsu].Add(targetZeiritsuGroup.ZeiSyubetsu, new List<PaymentType>());
                }
            }

            return returnValue;
        }

        /// <summary>
        /// 表示用の判定をするデータ構造を作成します。
        /// </summary>
        /// <param name="source">判定データソース</param>
        /// <returns>判定データ</returns>
        /// <remarks>
        /// 判定データソースと同じ消費税率・消費税種別の構成で、支払種別が空の判定データを作成します。
        /// </remarks>
        private Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>> CreateDisplayListUchiwake(
            Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>> source)
        {
            // Rebuilds the same rate and kind keys with fresh empty lists. This clears the
            // recorded payment types but keeps every key that FindDisplayEntity indexes.
            var returnValue = new Dictionary<decimal, Dictionary<TaxKind, List<PaymentType>>>();
            foreach (var zeiritsuKvp in source)
            {
                returnValue.Add(zeiritsuKvp.Key, new Dictionary<TaxKind, List<PaymentType>>());
                foreach (var zeiSyubetsuKvp in zeiritsuKvp.Value)
                {
                    returnValue[zeiritsuKvp.Key].Add(zeiSyubetsuKvp.Key, new List<PaymentType>());
                }
            }

            return returnValue;
        }

        #region 表示用
        public List<BES5400> CreateDisplayData(List<BES5400> source)
        {
            // Each row is cloned before filtering, so ReportResult holds separate objects from the
            // rows placed in AllResult.
            List<BES5400> clone = new List<BES5400>();

            source.ForEach(target => clone.Add(target.Clone()));

            return GetDisplayCollection(clone);
        }

        /// <summary>表示用に編集したBES5400コレクションを返します。</summary>
        /// <returns>表示用のコレクション</returns>
        private List<BES5400> GetDisplayCollection(List<BES5400> source)
        {
            // Keeps the input order. The five breakdown kinds are kept only when
            // IsZeiritsuUchiwake is true, and every other kind is always kept.
            List<BES5400> result = new List<BES5400>();

            source.ForEach(target =>
            {
                switch (target.DataKubun)
                {
                    case BES5400.DataKubunType.内訳データ:
                    case BES5400.DataKubunType.支払予定日内訳:
                    case BES5400.DataKubunType.信用区分２内訳:
                    case BES5400.DataKubunType.信用区分１内訳:
                    case BES5400.DataKubunType.内訳計:
                        // When the rate breakdown is off, these rows are left out of the display
                        // entirely.
                        if (this.CurrentCondition.IsZeiritsuUchiwake)
                        {
                            result.Add(target);
                        }
                        break;
                    default:
                        result.Add(target);
                        break;
                }
            });

            return result;
        }

        /// <summary>
        /// Returns the rows for one key1 group and, as a side effect, records which payment types
        /// appear. The four display collections are reset first, so state from an earlier call
        /// never carries over.
        /// </summary>
        public List<BES5400> FindDisplayEntity(string key1)
        {
            this.IsDisplayListGoto.Clear();
            this.IsDisplayListGotoUchiwake = CreateDisplayListUchiwake(this.IsDisplayListGotoUchiwake);

            this.IsDisplayListKikan.Clear();
            this.IsDisplayListKikanUchiwake = CreateDisplayListUchiwake(this.IsDisplayListKikanUchiwake);

            List<BES5400> returnValue = new List<BES5400>();

            //支払予定額(表示区分 = 合計の場合)の場合「区分(毎)＋小計」及び「区分(期間)＋小計」は表示しない
            if (key1 == null)
            {
                // With a null key1 this returns the ReportResult list itself, not a copy, so
                // changes the caller makes reach the view document.
                returnValue = DisplayViewState.ViewDocument.ReportResult;
            }
            else
            {
                // For one group, this drops the key1 subtotal and breakdown rows and the grand
                // total and breakdown rows.
                returnValue = DisplayViewState.ViewDocument.ReportResult.Where(
                    be => be.Key1Code == key1 &&
                          be.DataKubun != BES5400.DataKubunType.信用区分１小計 &&
                          be.DataKubun != BES5400.DataKubunType.信用区分１内訳 &&
                          be.DataKubun != BES5400.DataKubunType.合計 &&
                          be.DataKubun != BES5400.DataKubunType.内訳計)
                          .ToList();
            }

            // In 合計 display mode the method returns here, so the four display collections stay
            // empty.
            if (this.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.合計)
            {
                return returnValue;
            }

            // This scans the whole ReportResult, not only the filtered rows. The Goto collections
            // take only rows whose Key1Code equals key1, while the Kikan collections take rows
            // from every group.
            this.DisplayViewState.ViewDocument.ReportResult.ForEach(entity =>
            {
                switch (entity.DataKubun)
                {
                    case BES5400.DataKubunType.支払予定日詳細:
                        // Adds each payment type at most once, so the list acts as a set in
                        // first-seen order.
                        if (entity.Key1Code == key1 && !this.IsDisplayListGoto.Contains(entity.ShiharaiSyubetsu))
                        {
                            IsDisplayListGoto.Add(entity.ShiharaiSyubetsu);
                        }

                        if (!this.IsDisplayListKikan.Contains(entity.ShiharaiSyubetsu))
                        {
                            IsDisplayListKikan.Add(entity.ShiharaiSyubetsu);
                        }
                        break;

                    case BES5400.DataKubunType.内訳データ:
                        // Indexing assumes the row's rate and kind exist as keys. Those keys come
                        // from the 内訳計 rows in ReflectedViewDocument, and a missing pair throws
                        // KeyNotFoundException.
                        if (entity.Key1Code == key1 &&
                            !this.IsDisplayListGotoUchiwake[entity.ZeiRitsu][entity.ZeiSyubetsu].Contains(entity.ShiharaiSyubetsu))
                        {
                            IsDisplayListGotoUchiwake[entity.ZeiRitsu][entity.ZeiSyubetsu].Add(entity.ShiharaiSyubetsu);
                        }
                        if (!IsDisplayListKikanUchiwake[entity.ZeiRitsu][entity.ZeiSyubetsu].Contains(entity.ShiharaiSyubetsu))
                        {
                            IsDisplayListKikanUchiwake[entity.ZeiRitsu][entity.ZeiSyubetsu].Add(entity.ShiharaiSyubetsu);
                        }
                        break;

                    default:
                        break;
                }
            });

            return returnValue;
        }
        #endregion

        #region Excel出力

        #region Excel設計書用消費税率取得
        /// <summary>
        /// Excel設計書用消費税率を取得します。
        /// </summary>
        private void SetUsingZeiList()
        {
            // Fetches the full result for the current condition ahead of time. OutputHelper reuses
            // it for Excel output instead of calling the server again.
            this.m_CalculateOutputResultExcel = CPS5400Factory.Create().CalculateOutput(this.CallerId, this.CurrentCondition);

            // Resets the list, so an error result or an empty result leaves it empty and the rate
            // columns hidden.
            this.m_UsingZeiList = new List<Tuple<decimal, TaxKind>>();
            if (this.m_CalculateOutputResultExcel.Status != BusinessStatus.Error &&
                this.m_CalculateOutputResultExcel.Target != null &&
                this.m_CalculateOutputResultExcel.Target.Any())
            {
                this.m_UsingZeiList = new List<Tuple<decimal, TaxKind>>();
                // Only 内訳データ rows supply pairs. Duplicates are removed by a linear search, so the
                // first occurrence of each pair is kept.
                foreach (var item in (from target in this.m_CalculateOutputResultExcel.Target
                                      where target.DataKubun == BES5400.DataKubunType.内訳データ
                                      select new Tuple<decimal, TaxKind>(target.ZeiRitsu, target.ZeiSyubetsu)))
                {
                    //対象データがリストに存在しない場合リストに追加
                    if (!this.m_UsingZeiList.Any(target => target.Item1 == item.Item1 && target.Item2 == item.Item2))
                    {
                        this.m_UsingZeiList.Add(item);
                    }
                }

                // Sorts in descending order by rate, treating a rate of 0 as 100 so it comes
                // first. Ties on rate sort by kind in descending order. For example, (10, K), (8,
                // K) and (0, K) sort to (0, K), (10, K), (8, K).
                this.m_UsingZeiList.Sort((x, y) =>
                {
                    if (y.Item1.CompareTo(x.Item1) == 0)
                    {
                        return y.Item2.CompareTo(x.Item2);
                    }
                    return (y.Item1 == 0 ? 100M : y.Item1).CompareTo(x.Item1 == 0 ? 100M : x.Item1);
                });
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 出力タイプの数
        /// </summary>
        /// <remarks>
        /// 支払予定日小計・内訳計用[0],支払区分小計・内訳計[1],区分合計・内訳計[2],総合計・内訳計[3]
        /// </remarks>
        private const int CountOfSyubetsuOutputs = 4;

        /// <summary>
        /// Chooses the tabular document class or the ordinary one based on the IsTabular flag.
        /// </summary>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            if (OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new S5400OutputDocumentTable();
            }
            else
            {
                return new S5400OutputDocument();
            }
        }


        /// <summary>
        /// Builds the row-processing delegate and hands it to OutputHelper, which fetches the data.
        /// If any step fails or is cancelled, the engine is marked as cancelled.
        /// </summary>
        protected override void ExecuteOutputHelper(
            WaitContext context,
            OutputWorkerStateBase workerState,
            OutputEngine outputEngine)
        {
            BES5400Condition condition = workerState.Condition;
            ReportController.OutputZeiData outputZeiData = ((OutputWorkerState)workerState).OutputZeiData;

            // Returns true only when the document runs with Ok status. All counters and row
            // pointers below are local to one invocation.
            System.Func<OutputEngine, List<BES5400>, bool> addS5400List = (engine, reportList) =>
            {
                //消費税増減
                /// <summary>
                ///　出力対象区分(支払予定日小計または支払予定日内訳計、支払区分小計または内訳計  、区分合計または内訳計、総合計または内訳計)
                /// </summary>
                ///  <remarks>0=支払予定日小計, 1=支払区分小計, 2=区分合計, 3=総合計  ・・・のそれぞれの支払予定日または支払区分または区分または全体合計するため、
                ///     支払予定日小計+内訳計、支払区分小計+内訳計、区分合計+内訳計、総合計+内訳計を保持する配列を[0],[1],[2],[3]対応で作る。
                /// </remarks>
                Dictionary<decimal, Dictionary<TaxKind, BES5400>>[] isSyubetsuOutputs;

                // Collects the rows actually passed to the document. Some rows are used only for
                // counting and never land here.
                List<S5400OutputEntity> outputTarget = new List<S5400OutputEntity>();

                // Excel output never includes key2 heading rows. In breakdown mode it also leaves
                // out breakdown rows as separate rows, attaching them only to mainRow.
                bool isExcel = (engine.DocumentHeader.OutputType == OutputType.Excel);

                // 行構成情報リストに追加する基準行
                var mainRow = new S5400OutputEntity(new BES5400());
                var key2MeiRow = new S5400OutputEntity(new BES5400());

                // Holds the payee code of the first main-level row after a key2 heading. Breakdown
                // rows with the same payee are also attached to that heading.
                string firstMeisaiShiharaisakiCode = string.Empty;

                // Each flag is set when a subtotal of its level is met. The next row that is
                // neither that level's subtotal nor its breakdown clears the flag and zeroes that
                // level's counters.
                var isShiharaiYoteibiOutput = false; // 支払予定日小計or内訳計出力条件
                var isKey2Output = false; // 信要区分2小計or内訳計出力条件
                var isKey1Output = false; // 信要区分1小計or内訳計出力条件
                
                // With a null list nothing is counted and the document still runs with no records.
                if (reportList != null)
                {
                    #region 消費税増減指定有無初期化処理
                    // The entries remain null outside 詳細 mode. Every read is guarded by the 詳細
                    // check, either directly or through a flag that is only set under it.
                    isSyubetsuOutputs = new Dictionary<decimal, Dictionary<TaxKind, BES5400>>[CountOfSyubetsuOutputs];

                    //消費税増減指定の場合
                    if (condition.KingakuDisplayType == PaymentsDisplayType.詳細)
                    {
                        //合計を出す出力対象を消費税率・付加区分順で並べ替える
                        var grouping = (from meisai in reportList
                                        group meisai by new
                                        {
                                            meisai.ZeiRitsu,
                                            meisai.ZeiSyubetsu
                                        })
                                       .OrderBy(
                                           zeiGroup => new ZeiRitsuComparerKey(zeiGroup.Key.ZeiRitsu, zeiGroup.Key.ZeiSyubetsu),
                                           new ZeiRitsuComparer());

                        // Each of the four levels gets its own set of counter objects, so counting
                        // into one level never changes another.
                        for (int i = 0; i < CountOfSyubetsuOutputs; i++)
                        {
                            isSyubetsuOutputs[i] = new Dictionary<decimal, Dictionary<TaxKind, BES5400>>();
                            foreach (var group in grouping)
                            {
                                // The first time a rate is seen, its inner dictionary is created
                                // already holding this kind. The check below then adds only the
                                // second and later kinds for that rate.
                                if (!isSyubetsuOutputs[i].ContainsKey(group.Key.ZeiRitsu))
                                {
                                    isSyubetsuOutputs[i].Add(
                                        group.Key.ZeiRitsu,
                                        new Dictionary<TaxKind, BES5400>
                                        {
									        { group.Key.ZeiSyubetsu, new BES5400() }
								        });
                                }

                                if (!isSyubetsuOutputs[i][group.Key.ZeiRitsu].ContainsKey(group.Key.ZeiSyubetsu))
                                {
                                    isSyubetsuOutputs[i][group.Key.ZeiRitsu].Add(group.Key.ZeiSyubetsu, new BES5400());
                                }
                            }
                        }
                    }
                    #endregion
                    reportList.ForEach(S5400 =>
                    {
                        S5400OutputEntity outputEntity = new S5400OutputEntity(S5400);

                        #region 出力対象行を書式に渡す前に合計を出す処理
                        /// <note>
                        /// データ区分が支払予定日内訳計または支払予定日小計の次の行が
                        /// 支払予定日内訳計または支払予定日小計以外の場合に集計をクリアする
						/// </note>
                        if (isShiharaiYoteibiOutput
                         && S5400.DataKubun != BES5400.DataKubunType.支払予定日小計
                         && S5400.DataKubun != BES5400.DataKubunType.支払予定日内訳)
                        {
                            isShiharaiYoteibiOutput = false;
                            // 支払予定日内訳計 + 支払予定日小訳計（消費税別、消費税増減有りの二つ）
                            isSyubetsuOutputs[0] = CreateSyubetsuOutputs(isSyubetsuOutputs[0]);
                        }

                        // The key2 level is reset only after its own subtotal block. It therefore
                        // keeps counting across schedule-date blocks until then.
                        if (isKey2Output
                            && S5400.DataKubun != BES5400.DataKubunType.信用区分２小計
                            && S5400.DataKubun != BES5400.DataKubunType.信用区分２内訳)
                        {
                            isKey2Output = false;
                            // 支払予定日内訳計 + 支払予定日小訳計（消費税別、消費税増減有りの二つ）
                            isSyubetsuOutputs[1] = CreateSyubetsuOutputs(isSyubetsuOutputs[1]);
                        }

                        // The key1 level works the same way. The grand-total level, index 3, is
                        // never reset.
                        if (isKey1Output
                        && S5400.DataKubun != BES5400.DataKubunType.信用区分１小計
                        && S5400.DataKubun != BES5400.DataKubunType.信用区分１内訳)
                        {
                            //支払予定日内訳計 + 支払予定日小訳計（消費税別、消費税増減有りの二つ）
                            isKey1Output = false;
                            isSyubetsuOutputs[2] = CreateSyubetsuOutputs(isSyubetsuOutputs[2]);
                        }
                        #endregion

                        #region 合計処理
                        switch (S5400.DataKubun)
                        {
                            // Only non-Excel output gets a title here. Department groups are
                            // formatted with BumonKeta, and other keys go through EditCode.
                            case BES5400.DataKubunType.信用区分２合計取引先: //　区分２見出し
                                //Excel出力でない場合
                                if (!isExcel)
                                {
                                    //帳票出力で見出しが必要な場合は■(ｸﾛﾎﾟﾂ)を付ける
                                    if (condition.Key2 == KomokuID.部門グループ)
                                    {
                                        outputEntity.Key2Title = "■" + KomokuEdit.EditFormBumonGroupCode(SysInfo.BumonKeta, S5400.Key2Code, S5400.Key2Mei1);
                                    }
                                    else
                                    {
                                        outputEntity.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, SysInfo, S5400.Key2Code, S5400.Key2Mei1);
                                    }
                                }
                                break;

                            case BES5400.DataKubunType.支払予定日詳細:   //　区分(毎)[支払先＋支払予定日]

                                if (condition.KingakuDisplayType == PaymentsDisplayType.詳細)
                                {
                                    // A detail row increments the counter for its own payment type
                                    // at all four levels. SetPaymentTypeValue takes the
                                    // S5400OutputEntity where a BES5400 is expected.
                                    for (int i = 0; i < CountOfSyubetsuOutputs; i++)
                                    {
                                        SetPaymentTypeValue(
                                            isSyubetsuOutputs[i],
                                            outputEntity);
                                    }

                                    // A detail row shows an amount only in the column for its own
                                    // payment type.
                                    SetKingakuOutputValue(
                                        outputEntity.ShiharaiSyubetsu,
                                        outputEntity);
                                }

                                // Both text columns are filled in every display mode, not only 詳細.
                                outputEntity.ShiharaiSyubetsuText = this.GetShiharaiSyubetsu(S5400);
                                outputEntity.ShiharaiHohoText = this.GetShiharaiHoho(S5400, true);

                                break;

                            case BES5400.DataKubunType.内訳データ:  //　区分詳細データ
                                // Breakdown data rows are counted as well, so the counters reflect
                                // both detail rows and 内訳データ rows.
                                if (condition.KingakuDisplayType == PaymentsDisplayType.詳細)
                                {
                                    for (int i = 0; i < CountOfSyubetsuOutputs; i++)
                                    {
                                        SetPaymentTypeValue(
                                            isSyubetsuOutputs[i],
                                            outputEntity);
                                    }

                                    SetKingakuOutputValue(
                                        outputEntity.ShiharaiSyubetsu,
                                        outputEntity);
                                }
                                break;

                            case BES5400.DataKubunType.支払予定日小計:    //　支払予定日小計+内訳計[支払先＋支払予定日]
                                if (condition.KingakuDisplayType == PaymentsDisplayType.詳細)
                                {
                                    // Marks the schedule-date block as started, so its counters
                                    // are cleared when the block ends.
                                    isShiharaiYoteibiOutput = true;

                                    // A subtotal shows a column if any rate and kind at this level
                                    // counted that payment type. For example, one 現金 row and one
                                    // 振込 row set GenkinKingaku and FurikomiKingaku from the
                                    // subtotal's own amounts and leave the other four columns
                                    // unset.
                                    SetKingakuOutputValueTotal(
                                        isSyubetsuOutputs[0],
                                        outputEntity);
                                }
                                break;

                            case BES5400.DataKubunType.支払予定日内訳:    // 支払予定日小訳計+内訳計（消費税増減有）[支払先＋支払予定日＋消費税付加区分]
                                if (condition.KingakuDisplayType == PaymentsDisplayType.詳細)
                                {
                                    // A breakdown subtotal is checked only against its own rate
                                    // and kind counter at level 0.
                                    SetKingakuOutputValueUchiwake(
                                        isSyubetsuOutputs[0][outputEntity.ZeiRitsu][outputEntity.ZeiSyubetsu],
                                        outputEntity);
                                }
                                break;

                            case BES5400.DataKubunType.信用区分２小計: // 信要区分２小計（指定しない場合は出力しない）［支払予定＋in 信用区分２グループコード］
                                if (condition.KingakuDisplayType == PaymentsDisplayType.詳細)
                                {
                                    isKey2Output = true;
                                    SetKingakuOutputValueTotal(
                                        isSyubetsuOutputs[1],
                                        outputEntity);
                                }
                                // The caption is set in every mode, even when no amount columns
                                // are filled.
                                outputEntity.Key2TotalCaption =
                                    KomokuEdit.EditBunruiId(condition.Key2, SysInfo, true);  //合計見出し
                                break;

                            case BES5400.DataKubunType.信用区分２内訳:  //　信要区分２付加区分小計（指定しない場合は出力しない）［支払予定＋in 信用区分２グループコード＋ 消費税付加区分
                                if (condition.KingakuDisplayType == PaymentsDisplayType.詳細)
                                {
                                    SetKingakuOutputValueUchiwake(
                                        isSyubetsuOutputs[1][outputEntity.ZeiRitsu][outputEntity.ZeiSyubetsu],
                                        outputEntity);
                                }
                                break;

                            case BES5400.DataKubunType.信用区分１小計: //　区分小計（区分ｺｰﾄﾞ入力時のみ出力） + 全体合計[区分]
                                if (condition.KingakuDisplayType == PaymentsDisplayType.詳細)
                                {
                                    isKey1Output = true;
                                    // Uses level 2, the key1 counters. This block resets as
                                    // described above.
                                    SetKingakuOutputValueTotal(
                                        isSyubetsuOutputs[2],
                                        outputEntity);
                                }
                                outputEntity.Key1TotalCaption =
                                    KomokuEdit.EditBunruiId(condition.Key1, SysInfo, true); //合計見出し
                                break;

                            case BES5400.DataKubunType.信用区分１内訳:      // 区分付加区分小計
                                if (condition.KingakuDisplayType == PaymentsDisplayType.詳細)
                                {
                                    SetKingakuOutputValueUchiwake(
                                        isSyubetsuOutputs[2][outputEntity.ZeiRitsu][outputEntity.ZeiSyubetsu],
                                        outputEntity);
                                }
                                break;

                            case BES5400.DataKubunType.合計:    //総合計
                                if (condition.KingakuDisplayType == PaymentsDisplayType.詳細)
                                {
                                    // Uses level 3, which has counted every row since output
                                    // began.
                                    SetKingakuOutputValueTotal(
                                        isSyubetsuOutputs[3],
                                        outputEntity);
                                }
                                break;

                            case BES5400.DataKubunType.内訳計:
                                if (condition.KingakuDisplayType == PaymentsDisplayType.詳細)
                                {
                                    SetKingakuOutputValueUchiwake(
                                        isSyubetsuOutputs[3][outputEntity.ZeiRitsu][outputEntity.ZeiSyubetsu],
                                        outputEntity);
                                }
                                break;

                            default:
                                break;
                        }

                        #endregion

                        #region 書式に渡します
                        // Without the rate breakdown, the five breakdown kinds only feed the
                        // counters and are never output.
                        if (!condition.IsZeiritsuUchiwake)
                        {
                            switch (S5400.DataKubun)
                            {
                                case BES5400.DataKubunType.支払予定日内訳:
                                case BES5400.DataKubunType.信用区分２内訳:
                                case BES5400.DataKubunType.信用区分１内訳:
                                case BES5400.DataKubunType.内訳データ:
                                case BES5400.DataKubunType.内訳計:
                                    //内部計算用
                                    break;

                                case BES5400.DataKubunType.信用区分２合計取引先:
                                    if (isExcel)
                                    {
                                        break;
                                    }

                                    outputTarget.Add(outputEntity);
                                    break;

                                // Every other kind is output here, including kinds that no case in
                                // this branch names.
                                default:
                                    //集計対象行
                                    outputTarget.Add(outputEntity);
                                    break;
                            }
                        }
                        else
                        //消費税増減有
                        {
                            switch (S5400.DataKubun)
                            {
                                // Excel drops the key2 heading row. Otherwise the heading becomes
                                // the new key2MeiRow whenever Key2 is set.
                                case BES5400.DataKubunType.信用区分２合計取引先:
                                    if (isExcel)
                                    {
                                        break;
                                    }

                                    //区分小計出力判定
                                    ///<remarks>区分合計(表示対象行)を渡す</remarks>
                                    if (condition.Key2 != KomokuID.なし)
                                    {
                                        // Clearing the code lets the next main-level row register
                                        // as the first payee under this heading.
                                        firstMeisaiShiharaisakiCode = string.Empty;
                                        key2MeiRow = outputEntity;
                                        key2MeiRow.UchiwakeList = new List<S5400UchiwakeEntity>();
                                    }

                                    //集計対象行
                                    outputTarget.Add(outputEntity);
                                    break;

                                case BES5400.DataKubunType.支払予定日内訳:
                                case BES5400.DataKubunType.信用区分２内訳:
                                case BES5400.DataKubunType.信用区分１内訳:
                                case BES5400.DataKubunType.内訳データ:
                                case BES5400.DataKubunType.内訳計:
                                    // Each breakdown row is attached to the most recent main-level
                                    // row. This also happens for Excel, where it is the only place
                                    // the breakdown row appears.
                                    mainRow.UchiwakeList.Add(new S5400UchiwakeEntity(outputEntity));

                                    if (!isExcel)
                                    {
                                        // The row is attached to the heading only when Key2 is set
                                        // and its payee matches the first payee under that
                                        // heading.
                                        if (firstMeisaiShiharaisakiCode == outputEntity.ShiharaisakiCode && condition.Key2 != KomokuID.なし)
                                        {
                                            key2MeiRow.UchiwakeList.Add(new S5400UchiwakeEntity(outputEntity));
                                        }

                                        // 出力
                                        outputTarget.Add(outputEntity);
                                    }

                                    break;

                                case BES5400.DataKubunType.支払予定日詳細:
                                case BES5400.DataKubunType.支払予定日小計:
                                case BES5400.DataKubunType.信用区分２小計:
                                case BES5400.DataKubunType.信用区分１小計:
                                case BES5400.DataKubunType.合計:
                                    // This row becomes the anchor for the breakdown rows that
                                    // follow it, starting with an empty list.
                                    mainRow = outputEntity;
                                    mainRow.UchiwakeList = new List<S5400UchiwakeEntity>();

                                    // 先頭行で消費税増減単位出力時
                                    if (!isExcel
                                        && string.IsNullOrEmpty(firstMeisaiShiharaisakiCode)
                                        && condition.Key2 != KomokuID.なし)
                                    {
                                        firstMeisaiShiharaisakiCode = outputEntity.ShiharaisakiCode;
                                        key2MeiRow.UchiwakeList.Add(new S5400UchiwakeEntity(outputEntity));
                                    }

                                    // 出力
                                    outputTarget.Add(outputEntity);
                                    break;

                                // In breakdown mode, kinds not named above are dropped. The
                                // non-breakdown branch outputs them instead.
                                default:
                                    break;
                            }
                        }
                        #endregion
                    });
                }
                // For Excel with the rate breakdown, the document receives the sorted rate list.
                // The document must derive from S5400OutputDocumentBase for the cast to succeed.
                if (isExcel)
                {
                    //消費税増減別かつ消費税増減有りの場合
                    if (condition.IsZeiritsuUchiwake)
                    {
                        ((S5400OutputDocumentBase)engine.Document).UsingZeiritsuList = outputZeiData.UsingZeiritsuList;
                    }
                }

                // Rows are added in input order and then the document is run once.
                engine.Document.AddRecords(outputTarget);

                return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;
            };

            /// <summary>
            /// 帳票出力実行
            /// </summary>
            if (!OutputHelper(
                context,
                workerState,
                outputEngine,
                addS5400List))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// 出力対象行で使用する行ごとの合計欄を初期化します。
        /// </summary>
        /// <param name="source">初期化対象ソース</param>
        /// <returns>初期化結果</returns>
        private Dictionary<decimal, Dictionary<TaxKind, BES5400>> CreateSyubetsuOutputs(
            Dictionary<decimal, Dictionary<TaxKind, BES5400>> source)
        {
            // Copies the key structure with new counter objects, which resets one level while
            // keeping every rate and kind key that later rows index.
            var returnValue = new Dictionary<decimal, Dictionary<TaxKind, BES5400>>();
            foreach (var zeiRitsuKvp in source)
            {
                returnValue.Add(zeiRitsuKvp.Key, new Dictionary<TaxKind, BES5400>());
                foreach (var zeiSyubetsuKvp in zeiRitsuKvp.Value)
                {
                    returnValue[zeiRitsuKvp.Key].Add(zeiSyubetsuKvp.Key, new BES5400());
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 支払種別に応じた内訳合計を作成します。
        /// </summary>
        /// <param name="source">内訳合計ソース</param>
        /// <param name="target">内訳合計</param>
        private void SetPaymentTypeValue(Dictionary<decimal, Dictionary<TaxKind, BES5400>> source, BES5400 target)
        {
            // Payment types outside the six cases are not counted. The keys always exist because
            // setup grouped every row of the list.
            switch (target.ShiharaiSyubetsu)
            {
                case PaymentType.現金:
                    source[target.ZeiRitsu][target.ZeiSyubetsu].Genkin++;
                    break;

                case PaymentType.小切手:
                    source[target.ZeiRitsu][target.ZeiSyubetsu].Kogite++;
                    break;

                case PaymentType.振込:
                    source[target.ZeiRitsu][target.ZeiSyubetsu].Furikomi++;
                    break;

                case PaymentType.手形:
                    source[target.ZeiRitsu][target.ZeiSyubetsu].Tegata++;
                    break;

                case PaymentType.相殺:
                    source[target.ZeiRitsu][target.ZeiSyubetsu].Sosai++;
                    break;

                case PaymentType.伝票債務:
                    source[target.ZeiRitsu][target.ZeiSyubetsu].Densai++;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 帳票出力実行
        /// </summary>
        /// <param name="context">待機状態のコンテキスト</param>
        /// <param name="state">出力スレッドのワーカー状態</param>
        /// <param name="engine">出力エンジン</param>
        /// <param name="addS5400List">支払予定表個別の出力を行うためのデリゲ－卜</param>
        private bool OutputHelper(
            WaitContext context,
            OutputWorkerStateBase state,
            OutputEngine engine,
            System.Func<OutputEngine, List<BES5400>, bool> addS5400List)
        {
            // Checks cancellation before the fetch, after it, and after the rows are processed.
            // Each check returns false.
            bool returnValue = false;
            BES5400Condition condition = state.Condition;

            OutputConditionEx outputCondition = state.OutputCondition;
            ReportController.OutputZeiData outputZeiData = ((OutputWorkerState)state).OutputZeiData;

            if (context.Cancel)
            {
                return returnValue;
            }

            BusinessEntityResult<List<BES5400>> result;
            // Excel reuses the result prefetched by SetUsingZeiList when one exists. Other output
            // types always call the server.
            if (engine.DocumentHeader.OutputType == OutputType.Excel
             && outputZeiData.CalculateOutputResultExcel != null)
            {
                result = outputZeiData.CalculateOutputResultExcel;
            }
            else
            {
                result = CPS5400Factory.Create().CalculateOutput(this.CallerId, condition);
            }

            if (context.Cancel)
            {
                return returnValue;
            }

            // An Ok status with a null Target skips the delegate and still counts as success.
            if (result.Status == BusinessStatus.Ok)
            {
                if (result.Target != null)
                {
                    if (!addS5400List(engine, result.Target))
                    {
                        return returnValue;
                    }
                }
            }
            else if (result.Status == BusinessStatus.Error)
            {
                state.ErrorInfo = result;
                return returnValue;
            }

            if (context.Cancel)
            {
                return returnValue;
            }

            returnValue = true;
            return returnValue;
        }
        /// <summary>
        /// 消費税増減がない場合の計算
        /// </summary>
        /// <param name="syubetsuOutput">消費税増減無の計算結果</param>
        /// <param name="outputEntity">S5400表示用Entity</param>
        private void SetKingakuOutputValueTotal(Dictionary<decimal, Dictionary<TaxKind, BES5400>> syubetsuOutput, S5400OutputEntity outputEntity)
        {
            // Applies the per-column rule for every rate and kind pair. Each assignment copies the
            // same entity field, so a column set by several pairs ends with the same value.
            foreach (KeyValuePair<decimal, Dictionary<TaxKind, BES5400>> kvp in syubetsuOutput)
            {
                foreach (KeyValuePair<TaxKind, BES5400> kvpUchiwake in kvp.Value)
                {
                    SetKingakuOutputValueUchiwake(kvpUchiwake.Value, outputEntity);
                }
            }

        }

        /// <summary>
        /// 消費税増減がある場合の計算
        /// </summary>
        /// <param name="syubetsuOutput">消費税増減有の計算結果</param>
        /// <param name="outputEntity">S5400表示用Entity</param>
        private void SetKingakuOutputValueUchiwake(BES5400 syubetsuOutput, S5400OutputEntity outputEntity)
        {
            // Copies the row's raw amount into the display field only when the counter is
            // non-zero. A zero counter leaves the field as it was.
            if (syubetsuOutput.Genkin != 0)
            {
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
        /// 各支払種別の支払予定額を出力対象行に設定します
        /// </summary>
        /// <param name="paymentType">対象となるS5400Entity支払予定種別</param>
        /// <param name="outputEntity">出力対象行</param>
        /// <remarks>集計結果に出力書式に渡すデータを作成します。</remarks>
        private void SetKingakuOutputValue(PaymentType paymentType, S5400OutputEntity outputEntity)
        {
            // Fills only the one column that matches the row's payment type. Other types leave
            // every display column as it was.
            switch (paymentType)
            {
                case PaymentType.現金:
                    outputEntity.GenkinKingaku = outputEntity.Genkin;
                    break;

                case PaymentType.小切手:
                    outputEntity.KogiteKingaku = outputEntity.Kogite;
                    break;

                case PaymentType.振込:
                    outputEntity.FurikomiKingaku = outputEntity.Furikomi;
                    break;

                case PaymentType.手形:
                    outputEntity.TegataKingaku = outputEntity.Tegata;
                    break;

                case PaymentType.相殺:
                    outputEntity.SosaiKingaku = outputEntity.Sosai;
                    break;

                case PaymentType.伝票債務:
                    outputEntity.DensaiKingaku = outputEntity.Densai;
                    break;

                default:
                    break;
            }
        }

        #region Layout
        /// <summary>
        /// Layoutエディタ用フォームで使用するレイアウト設計書のファイル名を返します
        /// </summary>
        /// <remarks>拡張子は含めません</remarks>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // Picks one of four layout names, using the tabular flag and whether the display is 詳細
            // or 合計. No rate list is passed for this layout.
            string outputDesignName;
            //表出力
            if (OutputCondition.OtherOutputCondition.IsTabular)
            {
                //詳細(消費税増減)
                if (this.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.詳細)
                {
                    outputDesignName = "TORMETO.Pelrinix.S5400.SyubetsuTable.OutputDesign";
                }
                //合計
                else
                {
                    outputDesignName = "TORMETO.Pelrinix.S5400.DoretsuTable.OutputDesign";
                }
            }
            //表出力以外
            else
            {
                //詳細(消費税増減)
                if (this.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.詳細)
                {
                    outputDesignName = "TORMETO.Pelrinix.S5400.Syubetsu.OutputDesign";
                }
                //　合計
                else
                {
                    outputDesignName = "TORMETO.Pelrinix.S5400.Doretsu.OutputDesign";
                }
            }

            // Passes null as the rate list, so this layout does not depend on SetUsingZeiList.
            return new LayoutEditorS5400(CurrentCondition, null).Edit(CallerId, outputDesignName);
        }

        /// <summary>出力設計書に色添付する処理</summary>
        protected override void SetColor(OutputEngine outputEngine)
        {

            //罫線
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];

            //タイトル行
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];

            //明細行
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];

            //支払予定日計
            outputEngine.DesignLayout.ColorTypes["DenpyoTotal"].ForeColor = OutputCondition.ColorSetting[3];

            //別名／別計
            outputEngine.DesignLayout.ColorTypes["Betsu"].ForeColor = OutputCondition.ColorSetting[4];

            //毎名／毎計
            outputEngine.DesignLayout.ColorTypes["Goto"].ForeColor = OutputCondition.ColorSetting[5];

            //期間合計
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];

            //マイナス値
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        public override void ExportExcel(Form parent)
        {
            // This call must come first: GetOutputDesignLayoutExcel, the invisible-column helpers
            // and CreateDisplayViewState all read the fields it refreshes.
            SetUsingZeiList();
            base.ExportExcel(parent);
        }

        /// <summary>
        /// Excel設計書用Layout情報を返します
        /// </summary>
        /// <remarks>
        /// 設計書ファイルは「アプリケーション名.ExcelDesign」としなければなりません
        /// 例）「m10511A.ExcelDesign」
        /// </remarks>
        /// <returns>Layout情報</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // The name depends only on the display mode. The rate breakdown flag chooses which
            // Edit overload receives it.
            string excelOutputDesignName = "";

            //詳細
            if (this.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.詳細)
            {
                excelOutputDesignName = "TORMETO.Pelrinix.S5400.Syubetsu.ExcelDesign";
            }
            //合計
            else
            {
                excelOutputDesignName = "TORMETO.Pelrinix.S5400.Doretsu.ExcelDesign";
            }

            //消費税増減があるものか
            if (this.CurrentCondition.IsZeiritsuUchiwake)
            {
                // The breakdown overload also receives KingakuDisplayType together with the sorted
                // rate list.
                return new LayoutEditorS5400(CurrentCondition, this.m_UsingZeiList).
                    Edit(CallerId, excelOutputDesignName, CurrentCondition.KingakuDisplayType);
            }
            //ないもの
            else
            {
                return new LayoutEditorS5400(CurrentCondition, this.m_UsingZeiList).Edit(CallerId, excelOutputDesignName);
            }
        }

        /// <summary>
        /// 非表示にする列のリストを取得します
        /// </summary>
        /// <returns>非表示にする列名リストを返します。</returns>
        /// <remarks>
        /// 基底クラスでオーバーライドされるメソッド
        /// 抽出条件より指定できるリストを変更
        /// 例）金額
        /// </remarks>
        protected override List<string> GetInvisibleTypeList()
        {
            // Key2Mei2 is hidden in every case. The key columns are hidden only when their key is
            // なし.
            List<string> returnValue = new List<string>();

            //区分ＩＤ１
            if (this.CurrentCondition.Key1 == KomokuID.なし)
            {
                returnValue.Add("ColKey1Code");
                returnValue.Add("ColKey1Mei1");
            }

            //二段目名称
            returnValue.Add("ColKey2Mei2");

            //区分ＩＤ２
            if (this.CurrentCondition.Key2 == KomokuID.なし)
            {
                returnValue.Add("ColKey2Code");
                returnValue.Add("ColKey2Mei1");
            }

            //詳細
            if (this.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.詳細)
            {
                //分類
                returnValue.AddRange(GetInvisibleTypeListCategory());
            }
            //合計
            else
            {
                //合計
                returnValue.AddRange(GetInvisibleTypeListSame());
            }

            return returnValue;
        }

        /// <summary>
        /// Excel出力時の表示、非表示を設定
        /// </summary>
        /// <returns>Excel出力時、非表示にするリスト</returns>
        private List<string> GetInvisibleTypeListCategory()
        {
            // The rate-split detail columns are hidden unless the breakdown is on and the rate
            // list is non-empty. Because only SetUsingZeiList fills that list, these columns stay
            // hidden before an Excel export.
            var returnValue = new List<string>();

            //消費税率非表示
            if (!this.CurrentCondition.IsZeiritsuUchiwake
                || m_UsingZeiList == null
                || m_UsingZeiList.Count == 0)
            {
                returnValue.Add("ColZeiritsu1");
                returnValue.Add("ColKeigenZeiritsuMark1");
                returnValue.Add("ColGenkin1");
                returnValue.Add("ColKogite1");
                returnValue.Add("ColFurikomi1");
                returnValue.Add("ColTegata1");
                returnValue.Add("ColSosai1");
                returnValue.Add("ColDensai1");
            }
            return returnValue;
        }

        /// <summary>
        /// Excel出力時の表示、非表示を設定
        /// </summary>
        /// <returns>Excel出力時、非表示にするリスト</returns>
        private List<string> GetInvisibleTypeListSame()
        {
            // Does the same for 合計 mode, where the only rate-split amount column is the scheduled
            // amount.
            var returnValue = new List<string>();

            //消費税率非表示
            if (!this.CurrentCondition.IsZeiritsuUchiwake
                || m_UsingZeiList == null
                || m_UsingZeiList.Count == 0)
            {
                returnValue.Add("ColZeiritsu1");
                returnValue.Add("ColKeigenZeiritsuMark1");
                returnValue.Add("ColShiharaiYoteigaku1");
            }

            return returnValue;
        }
        #endregion

        #region EDocument
        protected override string MakeEDocSummary(BES5400Condition condition)
        {
            // Returns the same summary text for every condition.
            return "支払予定表";
        }
        #endregion

        #region private関数郡

        /// <summary>
        /// 支払種別取得
        /// </summary>
        /// <param name="beS5400">S5400帳票データ</param>
        /// <returns>支払種別</returns>
        /// <remarks>帳票印刷時に使用します</remarks>
        public string GetShiharaiSyubetsu(BES5400 beS5400)
        {
            string returnValue = string.Empty;

            // Null input, or any row other than a detail row, gives an empty string, so subtotal
            // rows print no payment type.
            if (beS5400 == null || beS5400.DataKubun != BES5400.DataKubunType.支払予定日詳細)
            {
                return returnValue; ;
            }

            return KomokuEdit.GetShiharaiSyubetsuString(beS5400.ShiharaiSyubetsu, this.SysInfo);
        }

        /// <summary>
        /// 支払方法取得
        /// </summary>
        /// <param name="beS5400">S5400帳票データ</param>
        /// <returns>支払方法</returns>
        /// <remarks>帳票印刷時に使用します</remarks>
        public string GetShiharaiHoho(BES5400 beS5400, bool isPrint)
        {
            // Only detail rows are mapped. A null row, any other row, or an unlisted method gives
            // an empty string.
            string returnValue = string.Empty;

            if (beS5400 == null || beS5400.DataKubun != BES5400.DataKubunType.支払予定日詳細)
            {
                return returnValue;
            }

            switch (beS5400.ShiharaiHoho)
            {
                case PaymentMethod.手渡:
                    returnValue = "手渡";
                    break;

                case PaymentMethod.郵送:
                    returnValue = "郵送";
                    break;

                case PaymentMethod.他:
                    returnValue = "他";
                    break;

                default:
                    break;
            }

            return returnValue;
        }
        #endregion

        /// <summary>
        /// Carries the rate list and the prefetched result to the output thread. Its setters are
        /// private, so the references cannot be replaced after construction.
        /// </summary>
        private class OutputZeiData
        {
            public List<Tuple<decimal, TaxKind>> UsingZeiritsuList { get; private set; }
            public BusinessEntityResult<List<BES5400>> CalculateOutputResultExcel
            {
                get; private set;
            }

            /// <summary>
            /// Stores the references it receives without copying the list or the result.
            /// </summary>
            public OutputZeiData(
                List<Tuple<decimal, TaxKind>> usingZeiritsuList,
                BusinessEntityResult<List<BES5400>> calculateOutputResultExcelOrText)
            {
                this.UsingZeiritsuList = usingZeiritsuList;
                this.CalculateOutputResultExcel = calculateOutputResultExcelOrText;
            }
        }

        /// <summary>帳票出力スレッドに渡すワーカークラス</summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>データ部を持っているビュードキュメント</summary>
            public ViewDocument ViewDocument { get { return (ViewDocument)base.ViewDocument; } set { base.ViewDocument = value; } }

            /// <summary>
            /// Set once in the constructor and read by ExecuteOutputHelper and OutputHelper.
            /// </summary>
            public OutputZeiData OutputZeiData { get; private set; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="condition">共通条件</param>
            /// <param name="outputCondition">出力条件</param>
            /// <param name="outputZeiData">消費税率データ</param>
            public OutputWorkerState(
                BES5400Condition condition,
                OutputConditionEx outputCondition,
                OutputZeiData outputZeiData)
                : base(condition, outputCondition)
            {
                // ビュードキュメントプロパティの生成
                this.ViewDocument = new ViewDocument();

                // The view document is created before this assignment. ReflectedViewDocument later
                // casts it to ViewDocument and fills it.
                this.OutputZeiData = outputZeiData;
            }
        }
    }
}
