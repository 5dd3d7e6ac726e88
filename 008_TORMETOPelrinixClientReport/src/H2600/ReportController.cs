/*
 * Runs the H2600 report screen and its printed and Excel output, as a controller derived from
 * PelrinixReportControllerBase over BEH2600Condition. Application metadata and report data come
 * from the server through proxies made by CPH2600Factory. Screen results are stored raw in the
 * ViewDocument of the nested OutputWorkerState. They become display rows by cloning and, when key
 * 3 is the product, by inserting extra product-detail rows. Printing calls the server again in
 * OutputHelper and maps each returned row to an H2600OutputEntity, whose captions, key text and
 * tax-included or tax-excluded amounts depend on the condition, the layout mode and whether the
 * target is Excel. The key lists, column list, color slots, design names and hidden Excel columns
 * all read CurrentCondition and OutputCondition, so a change to one of them usually needs a
 * matching change in the others.
 */
namespace TORMETO.Pelrinix.Client.Report.H2600
{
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
    using TORMETO.OutputTools;
    using TORMETO.UITools;

    /// <summary>
    /// 帳票のコントローラです。
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BEH2600Condition>
    {
        #region Property

        /// <summary>
        /// 画面表示用のワーカーに渡される状態を取得したり、設定したりします。
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            // Narrows the base state to this controller's nested OutputWorkerState so callers such
            // as FindDisplayEntity get a typed ViewDocument; this class creates state objects only
            // through CreateDisplayViewState, which returns that type.
            get
            {
                // A direct cast, so a stored state of any other type raises InvalidCastException
                // here instead of yielding null.
                return (OutputWorkerState)base.DisplayViewState;
            }

            set
            {
                // Stores the value unchanged in the base property; the getter above is what later
                // narrows it.
                base.DisplayViewState = value;
            }
        }

        /// <summary>
        /// カラー設定の項目名を取得します。
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // Sixteen comma-separated slots whose positions are the indexes SetColor reads
                // from ColorSetting: 0 罫線, 1 タイトル行, 2 明細行, 4 別名／別計, 5 毎名／毎計, 7 期間合計, 8 マイナス値.
                // Slots 3, 6 and 9 to 15 are empty and SetColor never reads them. Reordering this
                // string without changing SetColor would paint the wrong parts of the layout.
                return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,";
            }
        }
        #endregion

        #region 初期化処理

        /// <summary>
        /// ReportController クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="mainForm">メイン画面クラスです。</param>
        /// <param name="container">コンポーネント一式を格納しているコンテナです。</param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs are built once, at construction, and are handed this controller
            // instance.
            this.m_ConditionDialog = new ConditionDialog(this);
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        /// <returns>初期化の成否。</returns>
        public override bool Load()
        {
            // The base load runs first so that OutputCondition is available before the text-file
            // option is hidden.
            var result = base.Load();
            // Hides the text-file output choice for this report; the line runs even when the base
            // load reported failure, and that failure is still returned unchanged.
            this.OutputCondition.TextFileVisible = false;
            return result;
        }

        /// <summary>
        /// 抽出条件一覧を作成します。
        /// </summary>
        /// <param name="amcCollection">ＡＭＣクラスコレクションです。</param>
        /// <returns>作成された抽出条件のリスト</returns>
        protected override List<BEH2600Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // First() raises InvalidOperationException if the base returns an empty list, so at
            // least one condition must come back from the AMC data.
            var result = base.CreateConditionList(amcCollection);
            var first = result.First();
            // Every condition after the first takes the first one's display-digit and width-digit
            // settings, so all saved conditions show names at the same widths. Example: if the
            // first has TorihikisakiDisplayDigits = 20 and a second had 30, the second ends with
            // 20.
            foreach (var con in result.Skip(1))
            {
                con.TorihikisakiDisplayDigits = first.TorihikisakiDisplayDigits;
                con.SyohinMeiDisplayDigits = first.SyohinMeiDisplayDigits;
                con.SyohinMei2DisplayDigits = first.SyohinMei2DisplayDigits;
                con.KikakuKatabanDisplayDigits = first.KikakuKatabanDisplayDigits;
                con.BumonDisplayDigits = first.BumonDisplayDigits;
                con.TantosyaDisplayDigits = first.TantosyaDisplayDigits;
                con.TorihikisakiKubunDisplayDigits = first.TorihikisakiKubunDisplayDigits;
                con.SyohinKubunDisplayDigits = first.SyohinKubunDisplayDigits;
                con.YokenDisplayDigits = first.YokenDisplayDigits;
                con.ProjectDisplayDigits = first.ProjectDisplayDigits;
                con.TorihikisakiWidthDigits = first.TorihikisakiWidthDigits;
                con.SyohinInfoWidthDigits = first.SyohinInfoWidthDigits;
                con.BumonWidthDigits = first.BumonWidthDigits;
                con.TantosyaWidthDigits = first.TantosyaWidthDigits;
                con.TorihikisakiKubunWidthDigits = first.TorihikisakiKubunWidthDigits;
                con.SyohinKubunWidthDigits = first.SyohinKubunWidthDigits;
                con.YokenWidthDigits = first.YokenWidthDigits;
                con.ProjectWidthDigits = first.ProjectWidthDigits;
                con.SonotaWidthDigits = first.SonotaWidthDigits;
            }

            return result;
        }

        /// <summary>
        /// 終了処理を行います。
        /// </summary>
        /// <returns>終了できるかどうか</returns>
        public override bool Closing()
        {
            // Zeroes the digit settings copied in CreateConditionList on every condition except
            // the one with ProgramKey "H260001", leaving only that condition's own values set when
            // base.Closing runs. ToList takes a snapshot so the collection is not enumerated
            // lazily while its items are changed.
            foreach (BEH2600Condition con in this.ConditionCollection.Where(condition => condition.ProgramKey != "H260001").ToList())
            {
                con.TorihikisakiDisplayDigits = 0;
                con.SyohinMeiDisplayDigits = 0;
                con.SyohinMei2DisplayDigits = 0;
                con.KikakuKatabanDisplayDigits = 0;
                con.BumonDisplayDigits = 0;
                con.TantosyaDisplayDigits = 0;
                con.TorihikisakiKubunDisplayDigits = 0;
                con.SyohinKubunDisplayDigits = 0;
                con.YokenDisplayDigits = 0;
                con.ProjectDisplayDigits = 0;
                con.TorihikisakiWidthDigits = 0;
                con.SyohinInfoWidthDigits = 0;
                con.BumonWidthDigits = 0;
                con.TantosyaWidthDigits = 0;
                con.TorihikisakiKubunWidthDigits = 0;
                con.SyohinKubunWidthDigits = 0;
                con.YokenWidthDigits = 0;
                con.ProjectWidthDigits = 0;
                con.SonotaWidthDigits = 0;
            }

            // Runs after the reset so the base closing sees the zeroed values.
            return base.Closing();
        }
        #endregion 初期化処理

        #region コントローラ共通処理

        /// <summary>
        /// アプリケーションメタ情報を取得します。
        /// </summary>
        /// <returns>取得したアプリケーションメタ情報。</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // A new proxy is created on each call, and CallerId identifies this screen to the
            // server.
            return CPH2600Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// アプリケーションメタ情報を設定します。
        /// </summary>
        /// <param name="amcList">ＡＭＣリスト</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Writes the metadata back through a fresh proxy, under the same CallerId used by
            // GetAMC.
            CPH2600Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// キー１の項目コレクションを取得します。
        /// </summary>
        /// <returns>KomokuID のコレクション</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Twenty-three choices, starting with None so key 1 can be left empty.
            // GetInvisibleTypeList hides both key 1 code and name columns when None is chosen.
            return new List<KomokuID>
            {
                KomokuID.None,
                KomokuID.Tokuisaki,
                KomokuID.Syohin,
                KomokuID.BumonGroup,
                KomokuID.Bumon,
                KomokuID.Tantousya,
                KomokuID.SyuBumon,
                KomokuID.SyuTantousya,
                KomokuID.TokuisakiKubun1,
                KomokuID.TokuisakiKubun2,
                KomokuID.TokuisakiKubun3,
                KomokuID.TokuisakiKubun4,
                KomokuID.TokuisakiKubun5,
                KomokuID.SyohinKubun1,
                KomokuID.SyohinKubun2,
                KomokuID.SyohinKubun3,
                KomokuID.SyohinKubun4,
                KomokuID.SyohinKubun5,
                KomokuID.Yoken,
                KomokuID.Bikou,
                KomokuID.Project,
                KomokuID.Yokenmei,
                KomokuID.MitsumoriNo2,
            };
        }

        /// <summary>
        /// キー２の項目コレクションを取得します。
        /// </summary>
        /// <returns>KomokuID のコレクション</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Identical to the key 1 list, so key 2 can also be None. ExecuteOutputHelper then
            // skips the title rows, and GetInvisibleTypeList hides the key 2 code and name
            // columns.
            return new List<KomokuID>
            {
                KomokuID.None,
                KomokuID.Tokuisaki,
                KomokuID.Syohin,
                KomokuID.BumonGroup,
                KomokuID.Bumon,
                KomokuID.Tantousya,
                KomokuID.SyuBumon,
                KomokuID.SyuTantousya,
                KomokuID.TokuisakiKubun1,
                KomokuID.TokuisakiKubun2,
                KomokuID.TokuisakiKubun3,
                KomokuID.TokuisakiKubun4,
                KomokuID.TokuisakiKubun5,
                KomokuID.SyohinKubun1,
                KomokuID.SyohinKubun2,
                KomokuID.SyohinKubun3,
                KomokuID.SyohinKubun4,
                KomokuID.SyohinKubun5,
                KomokuID.Yoken,
                KomokuID.Bikou,
                KomokuID.Project,
                KomokuID.Yokenmei,
                KomokuID.MitsumoriNo2,
            };
        }

        /// <summary>
        /// キー３の項目コレクションを取得します。
        /// </summary>
        /// <returns>KomokuID のコレクション</returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            // Unlike keys 1 and 2, there is no None here, so key 3 is always a real item. Each
            // entry here must have a case in GetKey3CodeAndMei1, whose default branch throws
            // TormetoArgumentException.
            return new List<KomokuID>
            {
                KomokuID.Tokuisaki,
                KomokuID.Syohin,
                KomokuID.BumonGroup,
                KomokuID.Bumon,
                KomokuID.Tantousya,
                KomokuID.SyuBumon,
                KomokuID.SyuTantousya,
                KomokuID.TokuisakiKubun1,
                KomokuID.TokuisakiKubun2,
                KomokuID.TokuisakiKubun3,
                KomokuID.TokuisakiKubun4,
                KomokuID.TokuisakiKubun5,
                KomokuID.SyohinKubun1,
                KomokuID.SyohinKubun2,
                KomokuID.SyohinKubun3,
                KomokuID.SyohinKubun4,
                KomokuID.SyohinKubun5,
                KomokuID.Yoken,
                KomokuID.Bikou,
                KomokuID.Project,
                KomokuID.Yokenmei,
                KomokuID.MitsumoriNo2,
            };
        }

        /// <summary>
        /// 出力範囲の項目コレクションを取得します。
        /// </summary>
        /// <returns>KomokuID のコレクション</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Twenty-two entries: None is allowed, but BumonGroup, present in all three key lists,
            // is not offered as an output range.
            return new List<KomokuID>
            {
                KomokuID.None,
                KomokuID.Tokuisaki,
                KomokuID.Syohin,
                KomokuID.Bumon,
                KomokuID.Tantousya,
                KomokuID.SyuBumon,
                KomokuID.SyuTantousya,
                KomokuID.TokuisakiKubun1,
                KomokuID.TokuisakiKubun2,
                KomokuID.TokuisakiKubun3,
                KomokuID.TokuisakiKubun4,
                KomokuID.TokuisakiKubun5,
                KomokuID.SyohinKubun1,
                KomokuID.SyohinKubun2,
                KomokuID.SyohinKubun3,
                KomokuID.SyohinKubun4,
                KomokuID.SyohinKubun5,
                KomokuID.Yoken,
                KomokuID.Bikou,
                KomokuID.Project,
                KomokuID.Yokenmei,
                KomokuID.MitsumoriNo2,
            };
        }

        /// <summary>
        /// DataGridViewに表示される列情報を取得します。
        /// </summary>
        /// <returns>表示される列情報のリスト</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // TreeView first, then one key column for each non-None key item in the same order as
            // the key lists. These are followed by the six count and amount columns and the six
            // product and sales item columns that GetInvisibleTypeList can hide.
            return new List<KomokuItem>
            {
                new KomokuItem("TreeView"),
                new KomokuItem("TokuisakiKey"),
                new KomokuItem("SyohinKey"),
                new KomokuItem("BumonGroupKey"),
                new KomokuItem("BumonKey"),
                new KomokuItem("TantousyaKey"),
                new KomokuItem("SyuBumonKey"),
                new KomokuItem("SyuTantousyaKey"),
                new KomokuItem("TokuisakiKubun1Key"),
                new KomokuItem("TokuisakiKubun2Key"),
                new KomokuItem("TokuisakiKubun3Key"),
                new KomokuItem("TokuisakiKubun4Key"),
                new KomokuItem("TokuisakiKubun5Key"),
                new KomokuItem("SyohinKubun1Key"),
                new KomokuItem("SyohinKubun2Key"),
                new KomokuItem("SyohinKubun3Key"),
                new KomokuItem("SyohinKubun4Key"),
                new KomokuItem("SyohinKubun5Key"),
                new KomokuItem("YokencodeKey"),
                new KomokuItem("BikoKey"),
                new KomokuItem("ProjectKey"),
                new KomokuItem("YokenmeiKey"),
                new KomokuItem("MitsumoriNo2Key"),
                new KomokuItem("SeiyakuKensu"),
                new KomokuItem("Seiyakudaka"),
                new KomokuItem("CancelKensu"),
                new KomokuItem("Canceldaka"),
                new KomokuItem("MitsumoriZanKensu"),
                new KomokuItem("MitsumoriZandaka"),
                new KomokuItem("SyohinKomoku1"),
                new KomokuItem("SyohinKomoku2"),
                new KomokuItem("SyohinKomoku3"),
                new KomokuItem("UriageKomoku1"),
                new KomokuItem("UriageKomoku2"),
                new KomokuItem("UriageKomoku3"),
            };
        }
        #endregion

        #region コントローラ別処理

        /// <summary>
        /// 画面表示用のワーカーに渡される状態を作成します。
        /// </summary>
        /// <param name="condition">抽出条件</param>
        /// <param name="outputCondition">出力条件</param>
        /// <returns>出力状態クラスのインスタンス</returns>
        protected override PelrinixReportControllerBase<BEH2600Condition>.OutputWorkerStateBase CreateDisplayViewState(BEH2600Condition condition, OutputConditionEx outputCondition)
        {
            // Each call makes a new state holding the given conditions and an empty ViewDocument,
            // created in the OutputWorkerState constructor.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 集計結果をサーバーから取得します。
        /// </summary>
        /// <param name="condition">抽出条件</param>
        /// <returns>取得結果</returns>
        protected override BusinessResult CalculateOutput(BEH2600Condition condition)
        {
            // Screen-side fetch; OutputHelper makes its own separate call with the same proxy
            // method when printing.
            return CPH2600Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// <summary>
        /// ビューにデータを設定する処理です。
        /// </summary>
        /// <param name="view">設定する対象となるビュー</param>
        /// <param name="resultBase">ＢＬで取得した結果</param>
        /// <param name="state">作業エンジンに渡す値</param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // The view must be this report's ViewDocument; any other type makes the cast throw.
            var document = (ViewDocument)view;
            // Expects the business result to carry a List<BEH2600>, the type that CPH2600Factory's
            // CalculateOutput result is read as in OutputHelper.
            var result = resultBase as BusinessEntityResult<List<BEH2600>>;
            // The raw server rows are kept even when null, because FindDisplayEntity rebuilds
            // display rows from this field on every call.
            document.H2600Result = result.Target;
            if (result.Target != null)
            {
                // DisplayEntity is replaced only when rows came back; with a null target it keeps
                // whatever it held before.
                document.DisplayEntity = this.CreateDisplayData(result.Target);
            }
        }
        #endregion
        #region 帳票出力

        /// <summary>
        /// サーバーから取得した結果から表示用のデータを作成します。
        /// </summary>
        /// <param name="beH2600Collection">サーバーから取得した結果</param>
        /// <returns>表示用のデータ</returns>
        private List<BEH2600> CreateDisplayData(List<BEH2600> beH2600Collection)
        {
            // 取得結果を書き換えないように、クローンしたものから表示用のデータを作成する。
            var resultCollection = new List<BEH2600>();
            // The new list holds a clone of every entity, so neither H2600Result nor its rows are
            // changed. FindDisplayEntity relies on that, since it rebuilds from the same
            // H2600Result each time.
            resultCollection.AddRange(beH2600Collection.Select(entity => (BEH2600)entity.Clone()));
            return this.GetDisplayCollection(resultCollection);
        }

        /// <summary>
        /// ターゲットとなる表示用の BEH2600 行のコレクションを取得します。
        /// </summary>
        /// <param name="targetCollection">　ターゲットとなる　BEH2600　のコレクション</param>
        /// <returns> キー３が商品の場合は商品名２・規格等の行を追加したコレクション。それ以外の場合は、元のコレクション </returns>
        private List<BEH2600> GetDisplayCollection(List<BEH2600> targetCollection)
        {
            // Collects the expanded rows when key 3 is the product; the early return below
            // bypasses it.
            var resultCollection = new List<BEH2600>();
            var beDisplay = new BEH2600();

            // キー３が商品でない場合は早く帰る。
            if (this.CurrentCondition.Key3 != KomokuID.Syohin)
            {
                // Returns the cloned list unfiltered, so rows of every DataKubun are kept. The
                // product path below instead drops any kind it does not list.
                return targetCollection;
            }

            // Trace with IsSyohinMei2 and IsColor both true: a Data row A yields A, then a
            // ProjectSyohinMei2 row with A's Key1Code and SyohinMei2, then a ProjectKikakuEtc row
            // with A's KikakuKataban, Color and Size. A Kanrigai row yields the same three rows
            // with empty texts. Copying Key1Code keeps these extra rows with their parent when
            // FindDisplayEntity filters by key 1.
            targetCollection.ForEach(
                beH2600 =>
                    {
                        // The row added is the clone itself; beDisplay is only reassigned
                        // afterwards for the extra rows.
                        beDisplay = beH2600;

                        switch (beH2600.DataKubun)
                        {
                            // タイトル行・合計行の場合は、そのままの情報を追加する。
                            case BEH2600.DataKubunType.Title:
                            case BEH2600.DataKubunType.Key2Kei:
                            case BEH2600.DataKubunType.Key1Kei:
                            case BEH2600.DataKubunType.Gokei:
                                resultCollection.Add(beDisplay);
                                break;

                            // 明細行・管理外行の場合は、商品名２・規格等の行を追加する。
                            case BEH2600.DataKubunType.Data:
                            case BEH2600.DataKubunType.Kanrigai:
                                {
                                    resultCollection.Add(beDisplay);
                                    // The product-name-2 row is added only when that item was
                                    // chosen, and it always directly follows its parent row.
                                    if (this.CurrentCondition.IsSyohinMei2)
                                    {
                                        // For Kanrigai rows the name is forced to an empty string,
                                        // so the extra row shows no product text.
                                        beDisplay = new BEH2600() { Key1Code = beH2600.Key1Code, SyohinMei2 = beH2600.DataKubun == BEH2600.DataKubunType.Data ? beH2600.SyohinMei2 : string.Empty, DataKubun = BEH2600.DataKubunType.ProjectSyohinMei2 };
                                        resultCollection.Add(beDisplay);
                                    }

                                    // One row carries all three of spec, color and size whenever
                                    // any one of them is chosen. Unchosen values are still filled,
                                    // and GetInvisibleTypeList hides their Excel columns.
                                    if (this.CurrentCondition.IsKikaku || this.CurrentCondition.IsColor || this.CurrentCondition.IsSize)
                                    {
                                        beDisplay = new BEH2600() { Key1Code = beH2600.Key1Code, KikakuKataban = beH2600.DataKubun == BEH2600.DataKubunType.Data ? beH2600.KikakuKataban : string.Empty, Color = beH2600.DataKubun == BEH2600.DataKubunType.Data ? beH2600.Color : string.Empty, Size = beH2600.DataKubun == BEH2600.DataKubunType.Data ? beH2600.Size : string.Empty, DataKubun = BEH2600.DataKubunType.ProjectKikakuEtc };
                                        resultCollection.Add(beDisplay);
                                    }

                                    break;
                                }

                            // それ以外の行は追加しない。
                            default:
                                break;
                        }
                    });

           // Row order is the input order, with each detail row's extra rows placed directly after
           // it.
           return resultCollection;
        }

        /// <summary>
        /// 表示用コレクションから表示ターゲットを抜き出して返します。key1 が null の場合はすべての行を返します。
        /// </summary>
        /// <param name="key1">現在どの行を参照しているか</param>
        /// <returns>抜き出されたターゲット行</returns>
        public List<BEH2600> FindDisplayEntity(string key1)
        {
            // The rows are cloned and expanded again from the stored server result on every call,
            // using CurrentCondition as it is at call time.
            var be = this.CreateDisplayData(this.DisplayViewState.ViewDocument.H2600Result);
            if (key1 == null)
            {
                // A null key returns every display row, including the key 1 and grand total rows.
                return be;
            }
            else
            {
                // Keeps the rows of one key 1 value but drops that value's key 1 total and all
                // grand total rows. Title, key 2 total, detail, Kanrigai and generated product
                // rows remain. Example: key1 "001" returns the rows whose Key1Code is "001", minus
                // the Key1Kei and Gokei rows. Only null means all rows; an empty string is
                // compared like any other code.
                return be.Where(be1 => be1.Key1Code == key1 && be1.DataKubun != BEH2600.DataKubunType.Key1Kei && be1.DataKubun != BEH2600.DataKubunType.Gokei).ToList();
            }
        }

        /// <summary>
        /// 帳票の出力ドキュメントを取得します。
        /// </summary>
        /// <param name="outputCondition">出力条件</param>
        /// <returns>帳票の出力ドキュメント</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx outputCondition)
        {
            // A new output document is made for each call, built from the given output condition.
            return new ReportOutputDocument(outputCondition);
        }

        /// <summary>
        /// 帳票出力の実処理を行います。
        /// </summary>
        /// <param name="context">ワーカーから渡されるデータ</param>
        /// <param name="workerState">ワーカーの状態</param>
        /// <param name="outputEngine">帳票出力エンジン</param>
        protected override void ExecuteOutputHelper(WaitContext context, PelrinixReportControllerBase<BEH2600Condition>.OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // Both values are captured by the lambda below, so its formatting follows the
            // conditions stored in the worker state rather than CurrentCondition.
            var condition = workerState.Condition;
            var outputCondition = workerState.OutputCondition;

            // 帳票にレコードを追加して出力する処理
            Func<OutputEngine, List<BEH2600>, bool> addH2600List = (engine, reportList) =>
            {
                // An `as` cast, so document is null unless the engine holds the
                // ReportOutputDocument that GetOutputDocument creates.
                ReportOutputDocument document = engine.Document as ReportOutputDocument;
                // Only the EXCELSelectCell output type counts as Excel; every other type takes the
                // print formatting branches below.
                var isExcel = engine.DocumentHeader.OutputType == OutputType.EXCELSelectCell;
                var outputTarget = new List<H2600OutputEntity>();

                reportList.ForEach(
                    report =>
                    {
                        var outputEntity = new H2600OutputEntity(report);
                        // ZeiKomi selects the tax-included amounts; any other InKomiFlg value
                        // selects the tax-excluded ones. Only the three amounts are switched, not
                        // the counts.
                        if (condition.InKomiFlg == InKomiFlg.ZeiKomi)
                        {
                            outputEntity.Seiyakudaka = report.SeiyakudakaZeikomi;
                            outputEntity.Canceldaka = report.CanceldakaZeikomi;
                            outputEntity.MitsumoriZandaka = report.MitsumoriZandakaZeikomi;
                        }
                        else
                        {
                            outputEntity.Seiyakudaka = report.SeiyakudakaZeinuki;
                            outputEntity.Canceldaka = report.CanceldakaZeinuki;
                            outputEntity.MitsumoriZandaka = report.MitsumoriZandakaZeinuki;
                        }

                        switch (report.DataKubun)
                        {
                            case BEH2600.DataKubunType.Key2Kei:
                                // Caption for a key 2 total row, derived from the key 2 item and
                                // system settings.
                                outputEntity.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, condition.SysInfo, true);
                                break;

                            case BEH2600.DataKubunType.Key1Kei:
                                // Caption for a key 1 total row, built the same way from the key 1
                                // item.
                                outputEntity.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, condition.SysInfo, true);
                                break;

                            case BEH2600.DataKubunType.Title:
                                {
                                    // The return ends only this row's lambda call, working like
                                    // continue, so title rows are left out of Excel output and of
                                    // reports without key 2.
                                    if (isExcel || condition.Key2 == KomokuID.None)
                                    {
                                        // EXCEL の場合やキー２が無い場合は、タイトル行を出力しない
                                        return;
                                    }

                                    if (condition.Key2 == KomokuID.BumonGroup)
                                    {
                                        // Department groups are formatted with the department code
                                        // width and the entity's Key2Code and Key2Mei1. Other key
                                        // 2 items use the generic code formatter below with the
                                        // row's code and both names.
                                        outputEntity.Key2Title = "■" + KomokuEdit.EditFormBumonGroupCode(this.SysInfo.BumonKeta, outputEntity.Key2Code, outputEntity.Key2Mei1);
                                    }
                                    else
                                    {
                                        outputEntity.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, condition.SysInfo, report.Key2Code, report.Key2Mei1, report.Key2Mei2);
                                    }

                                    break;
                                }

                            case BEH2600.DataKubunType.Data:
                                {
                                    // In tabular layout with key 3 the customer, code and name
                                    // share one field and name 2 is indented beneath it. With any
                                    // other key 3, the formatted text moves to the Key3Mei2 field
                                    // and Key3CodeAndMei1 is left empty.
                                    if (outputCondition.OtherOutputCondition.IsTabular)
                                    {
                                        if (condition.Key3 == KomokuID.Tokuisaki)
                                        {
                                            outputEntity.Key3CodeAndMei1 = ReportController.GetKey3CodeAndMei1(condition, report);
                                            if (!isExcel)
                                            {
                                                // Padding of TokuisakiKeta + 2 + 4 spaces; with
                                                // TokuisakiKeta = 8, name 2 is preceded by 14
                                                // spaces. Excel output gets no second name here.
                                                outputEntity.Key3Mei2 = new string(' ', condition.SysInfo.TokuisakiKeta + 2 + 4) + report.Key3Mei2;
                                            }
                                        }
                                        else
                                        {
                                            outputEntity.Key3CodeAndMei1 = string.Empty;
                                            outputEntity.Key3Mei2 = ReportController.GetKey3CodeAndMei1(condition, report);
                                        }
                                    }
                                    else
                                    {
                                        // In the non-tabular layout, code and name always go in
                                        // one field, and only a customer key 3 gets the indented
                                        // name 2 on print output.
                                        outputEntity.Key3CodeAndMei1 = ReportController.GetKey3CodeAndMei1(condition, report);
                                        if (!isExcel)
                                        {
                                            if (condition.Key3 == KomokuID.Tokuisaki)
                                            {
                                                outputEntity.Key3Mei2 = new string(' ', condition.SysInfo.TokuisakiKeta + 2 + 4) + report.Key3Mei2;
                                            }
                                        }
                                    }

                                    break;
                                }

                            case BEH2600.DataKubunType.Kanrigai:
                                {
                                    // Excel always gets the plain 管  理  外 text in Key3Mei1,
                                    // whatever key 3 is and whatever the layout.
                                    if (isExcel)
                                    {
                                        outputEntity.Key3Mei1 = "管  理  外";
                                    }
                                    else if (outputCondition.OtherOutputCondition.IsTabular)
                                    {
                                        // Tabular, customer key: the Kanrigai text is formatted to
                                        // the customer code width. Other keys put the text in
                                        // Key3Mei2, formatted to the product code width when IsScd
                                        // is set, plain otherwise.
                                        if (condition.Key3 == KomokuID.Tokuisaki)
                                        {
                                            outputEntity.Key3CodeAndMei1 = KomokuEdit.EditKanrigai(this.SysInfo.TokuisakiKeta);
                                        }
                                        else
                                        {
                                            if (condition.IsScd)
                                            {
                                                outputEntity.Key3Mei2 = KomokuEdit.EditKanrigai(this.SysInfo.SyohinKeta);
                                            }
                                            else
                                            {
                                                outputEntity.Key3Mei2 = "管  理  外";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Non-tabular: only product and customer keys get Kanrigai
                                        // text; for other key 3 items the fields keep what the
                                        // H2600OutputEntity constructor set.
                                        if (condition.Key3 == KomokuID.Syohin)
                                        {
                                            if (condition.IsScd)
                                            {
                                                outputEntity.Key3CodeAndMei1 = KomokuEdit.EditKanrigai(this.SysInfo.SyohinKeta);
                                            }
                                            else
                                            {
                                                outputEntity.Key3CodeAndMei1 = "管  理  外";
                                            }
                                        }
                                        else if (condition.Key3 == KomokuID.Tokuisaki)
                                        {
                                            outputEntity.Key3CodeAndMei1 = KomokuEdit.EditKanrigai(this.SysInfo.TokuisakiKeta);
                                        }
                                    }

                                    break;
                                }

                            // Grand total rows need nothing beyond the amounts chosen above.
                            case BEH2600.DataKubunType.Gokei:
                                break;
                        }

                        // Every row except a skipped title row becomes one output record, in
                        // server order.
                        outputTarget.Add(outputEntity);
                    });

                // All records are added in one batch before the document is executed once.
                document.AddRecords(outputTarget);

                return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;
            };

            // False from OutputHelper covers cancellation, a server error and a failed document
            // run; each of them marks the engine as cancelled.
            if (!this.OutputHelper(context, workerState, outputEngine, addH2600List))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// レコード出力するために出力データを整形する
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <param name="dataRow">行　Entity</param>
        /// <returns>出力データ</returns>
        private static string GetKey3CodeAndMei1(BEH2600Condition beCondition, BEH2600 dataRow)
        {
            // Formats key 3 by item. MitsumoriNo2 and Bikou give the code alone, and Yokenmei
            // gives EditKakkoMei of the code with YokenDisplayDigits. A product gives code and
            // name with IsScd, or the bare name without it. BumonGroup trims the name with
            // BumonDisplayDigits before group formatting, and the other listed items give code and
            // name. Any unlisted item, None included, throws TormetoArgumentException.
            string result = null;

            switch (beCondition.Key3)
            {
                case KomokuID.MitsumoriNo2:
                case KomokuID.Bikou:
                    result = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code);
                    break;

                case KomokuID.Yokenmei:
                    result = KomokuEdit.EditKakkoMei(dataRow.Key3Code, beCondition.YokenDisplayDigits);
                    break;

                case KomokuID.Syohin:
                    if (beCondition.IsScd)
                    {
                        result = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1);
                    }
                    else
                    {
                        // Without IsScd only the product name is printed; GetInvisibleTypeList
                        // likewise hides ColKey3Code in that case.
                        result = dataRow.Key3Mei1;
                    }

                    break;

                case KomokuID.Tokuisaki:
                case KomokuID.TokuisakiKubun1:
                case KomokuID.TokuisakiKubun2:
                case KomokuID.TokuisakiKubun3:
                case KomokuID.TokuisakiKubun4:
                case KomokuID.TokuisakiKubun5:
                case KomokuID.SyohinKubun1:
                case KomokuID.SyohinKubun2:
                case KomokuID.SyohinKubun3:
                case KomokuID.SyohinKubun4:
                case KomokuID.SyohinKubun5:
                case KomokuID.SyuTantousya:
                case KomokuID.Tantousya:
                case KomokuID.SyuBumon:
                case KomokuID.Bumon:
                case KomokuID.Yoken:
                case KomokuID.Project:
                    result = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1);
                    break;

                case KomokuID.BumonGroup:
                    // The department code width shapes the group code, and GetDisplayDigitText
                    // applies BumonDisplayDigits to the name first.
                    result = KomokuEdit.EditFormBumonGroupCode(beCondition.SysInfo.BumonKeta, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.BumonDisplayDigits));
                    break;

                default:
                    throw new TormetoArgumentException();
            }

            return result;
        }

        /// <summary>
        /// 帳票出力処理の共通処理
        /// </summary>
        /// <typeparam name="T">ドキュメント出力エンジンの型</typeparam>
        /// <param name="context">ワーカーから渡されるデータ</param>
        /// <param name="state">工程を作成するための状態</param>
        /// <param name="document">出力帳票</param>
        /// <param name="addH2600List">帳票にレコードを追加して出力する処理</param>
        /// <returns>成功したかどうか</returns>
        private bool OutputHelper<T>(WaitContext context, PelrinixReportControllerBase<BEH2600Condition>.OutputWorkerStateBase state, T document, Func<T, List<BEH2600>, bool> addH2600List)
        {
            // Cancellation is checked before the server call, after it, and after output, so a
            // cancel requested during the call still stops the run before any records are added.
            var result = false;

            // 抽出条件を取得する
            var condition = state.Condition;

            // キャンセルされていた場合、処理を終了する
            if (context.Cancel)
            {
                return result;
            }

            // A fresh server call with the worker's condition; the result held by the screen is
            // not reused, so output reflects the data at print time.
            var res = CPH2600Factory.Create().CalculateOutput(this.CallerId, condition);

            // キャンセルされていた場合、処理を終了する
            if (context.Cancel)
            {
                return result;
            }

            // An Ok status with a null target adds nothing yet still returns true if not
            // cancelled.
            if (res.Status == BusinessStatus.Ok)
            {
                if (res.Target != null)
                {
                    // A false return from the record callback ends the run without setting
                    // ErrorInfo.
                    if (!addH2600List(document, res.Target))
                    {
                        return result;
                    }
                }
            }
            else if (res.Status == BusinessStatus.Error)
            {
                // Only the Error status records the result for the caller. A status that is
                // neither Ok nor Error skips both branches and, unless cancelled, still returns
                // true.
                state.ErrorInfo = res;
                return result;
            }

            // キャンセルされていた場合、処理を終了する
            if (context.Cancel)
            {
                return result;
            }

            // Reached only when no cancellation, error or failed output occurred.
            result = true;

            return result;
        }

        /// <summary>
        /// 帳票出力用のデザインレイアウトを取得します。
        /// </summary>
        /// <returns>取得結果</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string design;

            // The tabular flag selects the table design; otherwise the standard design is used.
            // The same flag also drives key 3 placement in ExecuteOutputHelper.
            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                design = "TORMETO.Pelrinix.H2600.Table.OutputDesign";
            }
            else
            {
                design = "TORMETO.Pelrinix.H2600.OutputDesign";
            }

            // The named design is adjusted by H2600LayoutEditor for the current condition and the
            // tabular flag before it is returned.
            var editor = new H2600LayoutEditor(this.CurrentCondition, this.OutputCondition.OtherOutputCondition.IsTabular);
            return editor.Edit(this.CallerId, design);
        }

        /// <summary>
        /// 帳票出力エンジンに色を設定します。
        /// </summary>
        /// <param name="outputEngine">設定先の帳票出力エンジン</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Uses the ColorSetting indexes that match the slot names in ColorItemName; indexes 3
            // and 6, whose names are empty, are never read.
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Betsu"].ForeColor = this.OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Goto"].ForeColor = this.OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = this.OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// EXCEL出力用のデザインレイアウトを取得します。
        /// </summary>
        /// <returns>EXCEL出力用のデザインレイアウト</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            string design;
            // The Excel design depends only on InjiTypeSyohin: the product design when it is set,
            // the customer design otherwise. The tabular flag plays no part here.
            if (this.CurrentCondition.InjiTypeSyohin)
            {
                design = "TORMETO.Pelrinix.H2600.Syohin.ExcelDesign";
            }
            else
            {
                design = "TORMETO.Pelrinix.H2600.Tokui.ExcelDesign";
            }

            // The chosen design is loaded under CallerId, without the layout editing done for
            // print output.
            return GetDesign(this.CallerId, design);
        }
        #endregion
        #region EXCEL出力

        /// <summary>
        /// 非表示にする項目IDを取得します。
        /// </summary>
        /// <returns> 非表示のリスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Collects Excel column names to hide; each name is added at most once. Example: Key1
            // None, Key2 Bumon, Key3 Syohin without IsScd and only IsSyohinMei2 on gives
            // ColKey1Mei2, ColKey1Code, ColKey1Mei1, ColKey2Mei2, ColKey3Mei2, ColKey3Code,
            // ColKikakuKataban, ColColor, ColSize, followed by the amount columns.
            var result = new List<string>();
            if (this.CurrentCondition.Key1 != KomokuID.Tokuisaki)
            {
                // Only customer keys carry a second name column.
                result.Add("ColKey1Mei2");
                if (this.CurrentCondition.Key1 == KomokuID.None)
                {
                    result.Add("ColKey1Code");
                    result.Add("ColKey1Mei1");
                }
                else if (this.CurrentCondition.Key1 == KomokuID.MitsumoriNo2 || this.CurrentCondition.Key1 == KomokuID.Bikou || this.CurrentCondition.Key1 == KomokuID.Yokenmei)
                {
                    // These three items print a code only, so their name column is hidden while
                    // the code column stays.
                    result.Add("ColKey1Mei1");
                }
            }

            if (this.CurrentCondition.Key2 != KomokuID.Tokuisaki)
            {
                result.Add("ColKey2Mei2");
                if (this.CurrentCondition.Key2 == KomokuID.None)
                {
                    result.Add("ColKey2Code");
                    result.Add("ColKey2Mei1");
                }
                else if (this.CurrentCondition.Key2 == KomokuID.MitsumoriNo2 || this.CurrentCondition.Key2 == KomokuID.Bikou || this.CurrentCondition.Key2 == KomokuID.Yokenmei)
                {
                    result.Add("ColKey2Mei1");
                }
            }

            if (this.CurrentCondition.Key3 != KomokuID.Tokuisaki)
            {
                // Key 3 is never None, so unlike keys 1 and 2 its code and name columns are not
                // hidden for an empty key.
                result.Add("ColKey3Mei2");
                if (this.CurrentCondition.Key3 == KomokuID.Syohin && !this.CurrentCondition.IsScd)
                {
                    // Matches GetKey3CodeAndMei1, which prints only the product name when IsScd is
                    // off.
                    result.Add("ColKey3Code");
                }
            }

            // The product detail columns show only when key 3 is the product and the matching item
            // is chosen, the same rule GetDisplayCollection uses for its extra rows.
            if (this.CurrentCondition.Key3 != KomokuID.Syohin)
            {
                result.Add("ColSyohinMei2");
                result.Add("ColKikakuKataban");
                result.Add("ColColor");
                result.Add("ColSize");
            }
            else
            {
                if (!this.CurrentCondition.IsSyohinMei2)
                {
                    result.Add("ColSyohinMei2");
                }

                if (!this.CurrentCondition.IsKikaku)
                {
                    result.Add("ColKikakuKataban");
                }

                if (!this.CurrentCondition.IsColor)
                {
                    result.Add("ColColor");
                }

                if (!this.CurrentCondition.IsSize)
                {
                    result.Add("ColSize");
                }
            }

            // Each count and amount column is hidden when its item is not chosen in the condition.
            if (!this.CurrentCondition.IsSeiyakusu)
            {
                result.Add("ColSeiyakusu");
            }

            if (!this.CurrentCondition.IsSeiyakudaka)
            {
                result.Add("ColSeiyakudaka");
            }

            if (!this.CurrentCondition.IsCancelsu)
            {
                result.Add("ColCancelsu");
            }

            if (!this.CurrentCondition.IsCanceldaka)
            {
                result.Add("ColCanceldaka");
            }

            if (!this.CurrentCondition.IsMitsumoriZansu)
            {
                result.Add("ColMitsumoriZansu");
            }

            if (!this.CurrentCondition.IsMitsumoriZandaka)
            {
                result.Add("ColMitsumoriZandaka");
            }

            // Product and sales item columns need both the condition flag and the system-wide
            // total setting; either one off hides the column.
            if (!this.CurrentCondition.IsSyohinKomoku1 || this.SysInfo.SyohinKomoku1Gokei == OnOffType.Off)
            {
                result.Add("ColSyohinKomoku1");
            }

            if (!this.CurrentCondition.IsSyohinKomoku2 || this.SysInfo.SyohinKomoku2Gokei == OnOffType.Off)
            {
                result.Add("ColSyohinKomoku2");
            }

            if (!this.CurrentCondition.IsSyohinKomoku3 || this.SysInfo.SyohinKomoku3Gokei == OnOffType.Off)
            {
                result.Add("ColSyohinKomoku3");
            }

            if (!this.CurrentCondition.IsUriageKomoku1 || this.SysInfo.UriageKomoku1Gokei == OnOffType.Off)
            {
                result.Add("ColUriageKomoku1");
            }

            if (!this.CurrentCondition.IsUriageKomoku2 || this.SysInfo.UriageKomoku2Gokei == OnOffType.Off)
            {
                result.Add("ColUriageKomoku2");
            }

            if (!this.CurrentCondition.IsUriageKomoku3 || this.SysInfo.UriageKomoku3Gokei == OnOffType.Off)
            {
                result.Add("ColUriageKomoku3");
            }

            // An empty list means every column is shown.
            return result;
        }

        #endregion
        #region ワーカー用クラス

        /// <summary>
        /// ワーカーに渡される状態クラスです
        /// </summary>
        private class OutputWorkerState : PelrinixReportControllerBase<BEH2600Condition>.OutputWorkerStateBase
        {
            #region Property

            /// <summary>
            /// 表示したビューを取得します。
            /// </summary>
            public new ViewDocument ViewDocument
            {
                // Hides the base property with `new`, so code holding an OutputWorkerState sees
                // this report's ViewDocument type.
                get
                {
                    // A direct cast; any other stored document type raises InvalidCastException.
                    return (ViewDocument)base.ViewDocument;
                }

                set
                {
                    // Stores the value unchanged in the base property, which the getter above
                    // casts back.
                    base.ViewDocument = value;
                }
            }
            #endregion

            #region 初期化

            /// <summary>
            /// OutputWorkerState クラスの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="condition">抽出条件</param>
            /// <param name="outputCondition">出力条件</param>
            public OutputWorkerState(BEH2600Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
                // Every new state starts with an empty ViewDocument, so the ViewDocument getter
                // has an instance from construction on.
                this.ViewDocument = new ViewDocument();
            }
            #endregion
        }
        #endregion
    }
}
