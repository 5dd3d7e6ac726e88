/*
 * Runs the print output of a sales ledger: it limits the output options the screen offers, loads
 * and saves application settings through the H7600 client proxy, and turns the server-computed
 * result into printable records. ExecuteOutputHelper calls CalculateOutput, and AddEntityList then
 * picks one of three record builders by the header condition's DetailType. Each builder maps
 * source rows to output entities, folds breakdown rows into one entity per group, and tags total
 * rows with layout row names. CurrentCondition's DetailType also selects the design resource, the
 * document class and the colour slots, so these must stay in step with the builders.
 */
namespace TORMETO.Pelrinix.Client.Report.H7600
{
    using TORMETO.OutputTools;
    using TORMETO.BaseFramework;
    using TORMETO.EBTool;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.Common;
    using TORMETO.Pelrinix.ClientProxy;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.UITools;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Text;
    using TORMETO.ClientTemplates.OutputClients;

    /// <summary>
    /// 売上帳のReportControllerです。
    /// </summary>
    public class ReportController : PelrinixReportOutputControllerBase<BEH7600Condition>
    {
        #region  メンバー
        /// <summary>
        /// 荒利用ユーザかどうか
        /// </summary>
        public bool IsArarieki { get; set; }
        /// <summary>
        /// 色項目名称を取得
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // Sixteen comma-separated slots, empty ones included. Slots 0 to 5, 7 and 8 line
                // up with the ColorSetting indices that SetColor reads for line, title, detail,
                // slip total, day total, Key1, period total and minus colours. Slot 6 and slots 9
                // to 15 are empty and are never read there.
                return "罫線,タイトル行,明細行,伝票計,日計,毎名,,期間合計,マイナス値,,,,,,,";
            }
        }
        #endregion
        #region  生成
        /// <summary>
        /// 親コンテナから ReportController クラスの新しいインスタンスを生成します。
        /// </summary>
        /// <param name="mainForm">OutputBaseFormの実装クラス</param>
        /// <param name="container">コンテナ</param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
        }
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <returns>処理結果(True：正常、False：異常)</returns>
        public override bool Load()
        {
            // The base load runs first and its result is passed back unchanged. IsArarieki is
            // copied from SysInfo even when the base load reports failure.
            bool result = base.Load();
            //売上帳のみ
            this.IsArarieki = base.SysInfo.IsArariekiUser;

            return result;
        }
        #endregion
        #region  SetOutputCondition
        /// <summary>
        /// 画面表示用出力条件の設定
        /// </summary>
        /// <param name="OutputCondition">画面表示用出力条件</param>
        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {
            // Only print output is offered for this report: tabular mode is switched off, and the
            // Excel, text-file, preview and print-settings controls are hidden.
            base.OutputCondition.TabularEnabled = false;
            base.OutputCondition.ExcelVisible = false;
            base.OutputCondition.TextFileVisible = false;
            base.OutputCondition.PreviewVisible = false;
            base.OutputCondition.ButtonPrintSettingsVisible = false;
        }
        #endregion
        #region  GetKey1IDList
        /// <summary>
        /// ソート条件集計枠をリストで取得
        /// </summary>
        /// <returns>ソート条件集計枠のリスト</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Seven Key1 candidates. HinmeiSyukeiKamoku1 appears here but not in the output range
            // list, which has the five HinmeiSyukeiHani entries instead.
            return new List<KomokuID>()
            {
                KomokuID.SeikyusakiBushoCode,
                KomokuID.HinmeiSyukeiKamoku1,
                KomokuID.TokuisakiBushoCode,
                KomokuID.HinmeiSyukeiTantosya1,
                KomokuID.TokuisakiTantosya1,
                KomokuID.HinmeiSyukeiSeikyusaki1,
                KomokuID.TokuisakiCode
            };
        }
        #endregion
        #region  GetOutputRangeIDList
        /// <summary>
        /// 出力対象範囲に入力する項目のリスト
        /// </summary>
        /// <returns>出力対象範囲リスト</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Eleven range items: the Key1 list without HinmeiSyukeiKamoku1, plus
            // HinmeiSyukeiHani1 to HinmeiSyukeiHani5 placed just before TokuisakiCode.
            return new List<KomokuID>()
            {
                KomokuID.SeikyusakiBushoCode,
                KomokuID.TokuisakiBushoCode,
                KomokuID.HinmeiSyukeiTantosya1,
                KomokuID.TokuisakiTantosya1,
                KomokuID.HinmeiSyukeiSeikyusaki1,
                KomokuID.HinmeiSyukeiHani1,
                KomokuID.HinmeiSyukeiHani2,
                KomokuID.HinmeiSyukeiHani3,
                KomokuID.HinmeiSyukeiHani4,
                KomokuID.HinmeiSyukeiHani5,
                KomokuID.TokuisakiCode
            };
        }
        #endregion
        #region  GetAMC
        /// <summary>
        /// アプリケーション設定を取得
        /// </summary>
        /// <returns>アプリケーション設定情報リスト</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // The factory makes a new proxy for each call, and the settings are loaded for this
            // controller's CallerId. The result wrapper is returned as is, so the base class can
            // read its status.
            return CPH7600Factory.Create().LoadPelrinixApp(base.CallerId);
        }
        #endregion
        #region  SaveAMC
        /// <summary>
        /// アプリケーション設定を保存
        /// </summary>
        /// <param name="amcList">アプリケーション設定情報リスト</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Saves through a new proxy under the same CallerId that GetAMC reads with, so the
            // loaded and saved settings belong to the same caller.
            CPH7600Factory.Create().SavePelrinixApp(base.CallerId, amcList);
        }
        #endregion
        #region  CreateDisplayViewState
        /// <summary>
        /// プレビュー表示用の OutputWorkerStateBase クラスの派生クラスを生成します。
        /// </summary>
        /// <param name="condition">抽出条件</param>
        /// <param name="outputCondition">画面表示用出力条件</param>
        /// <returns>OutputWorkerStateBase</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH7600Condition condition, OutputConditionEx outputCondition)
        {
            // 派生クラスを作る場合はここでインスタンスを作成して返してください
            return new OutputWorkerStateBase(condition, outputCondition);
        }
        #endregion
        #region  ExecuteOutputHelper
        /// <summary>
        /// 出力用のヘルパー(売上帳)
        /// </summary>
        /// <param name="context">WaitContext</param>
        /// <param name="workerState">状態を保存するオブジェクト</param>
        /// <param name="outputEngine">OutputEngineのインスタンス</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // The extraction condition sent to the server is the one held by the worker state, not
            // CurrentCondition.
            BEH7600Condition condition = workerState.Condition;
            // Checked before the server call, so a cancel requested while the work was waiting
            // skips the calculation entirely and marks the engine as cancelled.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }
            // 売上帳出力
            BusinessEntityResult<BEH7600CL> result = CPH7600Factory.Create().CalculateOutput(base.CallerId, condition);

            // Checked again after CalculateOutput returns. A cancel made during the call discards
            // the result before any records are built.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }

            // A normal result with a null target produces nothing and is not treated as cancelled.
            // A warning or any other status is stored for the caller and stops the work without
            // cancelling.
            if (result.Status == BusinessStatus.Normal)
            {
                // With a Normal status and a Target, records are built and the document is run.
                // AddEntityList returns false for a null list or a document run whose status is
                // not Normal, and either case cancels the engine.
                if (result.Target != null)
                {
                    if (!this.AddEntityList(outputEngine, result.Target))
                    {
                        outputEngine.Cancel = true;
                        return;
                    }
                }
            }
            // 警告
            else
            {
                // The whole result object is kept in ErrorInfo, so its status is still available
                // with the worker state after this helper returns.
                workerState.ErrorInfo = result;
                return;
            }

            // A final check after the document has run. Nothing follows it in this method, so its
            // only effect is to mark the engine cancelled when the cancel came late.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// アウトプットエンジンに構築するリストへ各項目を設定
        /// </summary>
        /// <param name="engine">アウトプットエンジン</param>
        /// <param name="addList">処理対象のリスト</param>
        private bool AddEntityList(OutputEngine engine, BEH7600CL addList)
        {
            // A null list returns false, and ExecuteOutputHelper turns that into a cancel.
            if (addList == null)
            {
                return false;
            }

            // DetailType is read from the first element of the document header. The header must
            // therefore be a List<BEH7600Condition> with at least one entry. This is the
            // document's copy of the condition, not CurrentCondition.
            BEH7600Condition condition = ((List<BEH7600Condition>)engine.Document.Header)[0];

            // Hinmei reads BEHinmeiCollection, while Denpyo and Nikkei read BEGokeiCollection.
            // This matches the record types that the document classes returned by
            // GetOutputDocument are built for.
            switch (condition.DetailType)
            {
                case DetailType.Hinmei:
                    // 品名別
                    AddEntityListHinmei(engine, addList);
                    break;
                case DetailType.Denpyo:
                    // 伝票別
                    AddEntityListDenpyo(engine, addList);
                    break;
                case DetailType.Nikkei:
                    // 日計
                    AddEntityListNikkei(engine, addList);
                    break;
                // Any other DetailType adds no records, but the current document is still executed
                // afterwards, and its status alone decides the return value.
                default:
                    break;
            }

            // 戻り値0：出力処理成功
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Normal ? true : false;
        }
        /// <summary>
        /// アウトプットエンジンに構築する売上帳品名別リストへの設定処理
        /// </summary>
        /// <param name="engine">アウトプットエンジン</param>
        /// <param name="addList">処理対象の売上帳品名別リスト</param>
        private void AddEntityListHinmei(OutputEngine engine, BEH7600CL addList)
        {
            // 条件指定に合致したデータを格納
            List<H7600OutputEntityHinmei> outputTargetHinmei = new List<H7600OutputEntityHinmei>();
            // Holds the entity made by the latest Uriage breakdown row. Later Henpin, Nebiki,
            // Zatsuuriage and Syozapi rows write their amounts into it, so each breakdown group
            // must begin with an Uriage row.
            H7600OutputEntityHinmei uchiwakeHinmei = null;

            // Starts at -1 and is incremented first in the lambda, so inside each pass it equals
            // the current row's index in BEHinmeiCollection. Incrementing first keeps it right
            // even when the breakdown branch returns early. count - 1 is then the preceding source
            // row, breakdown rows included.
            int count = -1;

            addList.BEHinmeiCollection.ForEach(H7600Hinmei =>
            {
                count++;
                // Every source row gets a new output entity, but breakdown rows drop it and never
                // reach the list.
                H7600OutputEntityHinmei wk = new H7600OutputEntityHinmei(H7600Hinmei);
                // データ区分別にリストへ格納する。構築処理
                switch (H7600Hinmei.DataKubun)
                {
                    // 伝票ヘッダの場合
                    case BEH7600.DataKubunType.DenpyoHeader:
                        // A slip header gets the '*' mark only when its denku is Yotei and its
                        // Uriagebi differs from its Seikyubi. A Yotei header whose two dates match
                        // stays unmarked.
                        if (H7600Hinmei.denku == Denku.Yotei && H7600Hinmei.Uriagebi != H7600Hinmei.Seikyubi)
                        {
                            wk.Raikan = "*";
                        }
                        // 伝票として印字するヘッダ部分作成
                        wk.DenpyoHeader = GetDenpyoHeader(H7600Hinmei, this.SysInfo);
                        break;
                    // 伝票計の場合
                    case BEH7600.DataKubunType.DenpyoGoukeiRT1:
                        // && binds tighter than ||, so the mark is set when the adjustment flag is
                        // Shokei with a non-zero Hosei, or when the inner-tax flag is Shokei with
                        // a non-zero UchiZeiHosei. For example, Hosei 0 with UchiZeiHosei 5 under
                        // a Shokei inner flag still gets the mark.
                        if (H7600Hinmei.ChoseigakuFlag == BEH7600.ChoseigakuType.Shokei && H7600Hinmei.Hosei != decimal.Zero ||
                            H7600Hinmei.UchiZeiChoseigakuFlag == BEH7600.ChoseigakuType.Shokei && H7600Hinmei.UchiZeiHosei != decimal.Zero)
                        {
                            wk.CyoseigakuFla = "*";
                        }
                        // The row type depends on the preceding source row. It must be set before
                        // SetHinmeiPrintableRowName, because that method copies wk.RowType into
                        // this row and into its listed predecessors.
                        SetHinmeiRowTypeDenpyoTotal(wk, addList.BEHinmeiCollection[count - 1]);
                        SetHinmeiPrintableRowName(wk, outputTargetHinmei);
                        break;
                    // 小計の場合
                    case BEH7600.DataKubunType.DenpyoGoukeiRT2:
                        // Uses the same adjustment-mark rule as the slip total row above.
                        if (H7600Hinmei.ChoseigakuFlag == BEH7600.ChoseigakuType.Shokei && H7600Hinmei.Hosei != decimal.Zero ||
                            H7600Hinmei.UchiZeiChoseigakuFlag == BEH7600.ChoseigakuType.Shokei && H7600Hinmei.UchiZeiHosei != decimal.Zero)
                        {
                            wk.CyoseigakuFla = "*";
                        }
                        // The row type is set first and the printable names second. Every total
                        // kind below uses the same pairing.
                        SetHinmeiRowTypeDenpyoTotalizer(wk, addList.BEHinmeiCollection[count - 1]);
                        SetHinmeiPrintableRowName(wk, outputTargetHinmei);
                        break;
                    // 日計の場合
                    case BEH7600.DataKubunType.HidukeGoukeiRT3:
                        // Day totals take a RowDayTotal name, chosen from the previous row's kind
                        // and this row's tax type.
                        SetHinmeiRowTypeDateTotal(wk, addList.BEHinmeiCollection[count - 1]);
                        SetHinmeiPrintableRowName(wk, outputTargetHinmei);
                        break;
                    // 小計の場合
                    case BEH7600.DataKubunType.HidukeGoukeiRT4:
                        // Day subtotals take a RowDayTotalizer name, and their Uriage test also
                        // accepts Hikazei.
                        SetHinmeiRowTypeDateTotalizer(wk, addList.BEHinmeiCollection[count - 1]);
                        SetHinmeiPrintableRowName(wk, outputTargetHinmei);
                        break;
                    // 期間計の場合
                    case BEH7600.DataKubunType.KikanGoukeiRT5:
                        // Period totals use the Key1 helper, which gives RowKikanTotal names.
                        SetHinmeiRowTypeKey1Total(wk, addList.BEHinmeiCollection[count - 1]);
                        SetHinmeiPrintableRowName(wk, outputTargetHinmei);
                        break;
                    // 小計の場合
                    case BEH7600.DataKubunType.KikanGoukeiRT6:
                        // Period subtotals take RowKikanTotalizer names, and their Uriage test
                        // also accepts Hikazei.
                        SetHinmeiRowTypeKey1Totalizer(wk, addList.BEHinmeiCollection[count - 1]);
                        SetHinmeiPrintableRowName(wk, outputTargetHinmei);
                        break;
                    // 内訳行の場合
                    case BEH7600.DataKubunType.UchiwakeGyo:
                        // Breakdown rows are folded into one output entity per group. Each kind
                        // stores the source row's kingaku in its own field.
                        switch (H7600Hinmei.UchiwakeSyubetsu)
                        {
                            // 売上の場合
                            case BEH7600.UchiwakeType.Uriage:
                                // The Uriage row opens a group. Its entity is listed at once, at
                                // the Uriage row's place, and the later kinds fill fields on this
                                // same object after it is already in the list.
                                uchiwakeHinmei = new H7600OutputEntityHinmei(H7600Hinmei);
                                outputTargetHinmei.Add(uchiwakeHinmei);
                                uchiwakeHinmei.Uriage = H7600Hinmei.kingaku;//売上
                                break;
                            // 返品の場合
                            case BEH7600.UchiwakeType.Henpin:
                                // Writes to the entity of the most recent Uriage row.
                                uchiwakeHinmei.Henpin = H7600Hinmei.kingaku;//返品
                                break;
                            // 値引の場合
                            case BEH7600.UchiwakeType.Nebiki:
                                uchiwakeHinmei.Nebiki = H7600Hinmei.kingaku;//値引
                                break;
                            // 雑売上の場合
                            case BEH7600.UchiwakeType.Zatsuuriage:
                                uchiwakeHinmei.ZatsuUriage = H7600Hinmei.kingaku;//雑売上
                                break;
                            // 諸掛費金額の場合
                            case BEH7600.UchiwakeType.Syozapi:
                                uchiwakeHinmei.Syozapi = H7600Hinmei.kingaku;//諸掛費金額
                                break;
                        }
                        // 内訳行はリストに登録しない
                        return;
                }

                // リストに登録
                outputTargetHinmei.Add(wk);
            });
            // All records are added in a single call after the loop, in source order, with each
            // breakdown group collapsed into one record.
            engine.Document.AddRecords(outputTargetHinmei);
        }
        /// <summary>
        /// アウトプットエンジンに構築する売上帳伝票別リストへの設定処理
        /// </summary>
        /// <param name="engine">アウトプットエンジン</param>
        /// <param name="addList">処理対象の売上帳伝票別リスト</param>
        private void AddEntityListDenpyo(OutputEngine engine, BEH7600CL addList)
        {
            // 条件指定に合致したデータを格納
            List<H7600OutputEntityGokei> outputTargetDenpyo = new List<H7600OutputEntityGokei>();
            // Follows the same group rule as the item builder: the entity of the latest Uriage
            // breakdown row receives the other kinds' amounts.
            H7600OutputEntityGokei uchiwakeDenpyo = null;

            // Starts at 0 and is incremented at the end of every pass. Breakdown rows are counted
            // too, because they set addFlag instead of returning, so count always equals the
            // current index.
            int count = 0;

            addList.BEGokeiCollection.ForEach(H7600Denpyo =>
            {
                H7600OutputEntityGokei wk = new H7600OutputEntityGokei(H7600Denpyo);
                // The previous source row, or null for the first row. A null predecessor always
                // yields the '1' row type in the cases below.
                BEH7600Gokei preUriUria = count != 0 ? addList.BEGokeiCollection[count - 1] : null;
                // データ区分別にリストへ格納する。構築処理
                bool addFlag = true;
                switch (H7600Denpyo.DataKubun)
                {
                    // 日計の場合
                    case BEH7600.DataKubunType.HidukeGoukeiRT3:
                        // Row type 1 when this day total opens a run, 2 when the row just before
                        // was also a day total. For example, the rows detail, RT3, RT3 give
                        // RowDayTotal1 and then RowDayTotal2.
                        wk.RowType = preUriUria == null || preUriUria.DataKubun != BEH7600.DataKubunType.HidukeGoukeiRT3 ? "RowDayTotal1" : "RowDayTotal2";
                        // Extra names are listed only when there is an adjustment period: the row
                        // type plus RowDayTotal3, and RowDayTotal4 as well when
                        // HasHoseiKikanNaiAndGai is set. For example, an RT3 row after another RT3
                        // with both flags gets RowDayTotal2, RowDayTotal3 and RowDayTotal4.
                        // Without HasHoseiKikan nothing is added here.
                        if (wk.HasHoseiKikan)
                        {
                            wk.PrintableRowNames.Add(wk.RowType);
                            wk.PrintableRowNames.Add("RowDayTotal3");
                            if (wk.HasHoseiKikanNaiAndGai)
                            {
                                wk.PrintableRowNames.Add("RowDayTotal4");
                            }
                        }
                        break;
                    // 日計小計の場合
                    case BEH7600.DataKubunType.HidukeGoukeiRT4:
                        // Day subtotals follow the same run rule, comparing the previous row
                        // against RT4, with names 3 and 4 added under the same flags.
                        wk.RowType = preUriUria == null || preUriUria.DataKubun != BEH7600.DataKubunType.HidukeGoukeiRT4 ? "RowDayTotalizer1" : "RowDayTotalizer2";
                        if (wk.HasHoseiKikan)
                        {
                            wk.PrintableRowNames.Add(wk.RowType);
                            wk.PrintableRowNames.Add("RowDayTotalizer3");
                            if (wk.HasHoseiKikanNaiAndGai)
                            {
                                wk.PrintableRowNames.Add("RowDayTotalizer4");
                            }
                        }
                        break;
                    // 期間計の場合
                    case BEH7600.DataKubunType.KikanGoukeiRT5:
                        // Period totals follow the same run rule, comparing the previous row
                        // against RT5.
                        wk.RowType = preUriUria == null || preUriUria.DataKubun != BEH7600.DataKubunType.KikanGoukeiRT5 ? "RowKikanTotal1" : "RowKikanTotal2";
                        if (wk.HasHoseiKikan)
                        {
                            wk.PrintableRowNames.Add(wk.RowType);
                            wk.PrintableRowNames.Add("RowKikanTotal3");
                            if (wk.HasHoseiKikanNaiAndGai)
                            {
                                wk.PrintableRowNames.Add("RowKikanTotal4");
                            }
                        }
                        break;
                    // 期間小計の場合
                    case BEH7600.DataKubunType.KikanGoukeiRT6:
                        // Period subtotals follow the same run rule, comparing the previous row
                        // against RT6.
                        wk.RowType = preUriUria == null || preUriUria.DataKubun != BEH7600.DataKubunType.KikanGoukeiRT6 ? "RowKikanTotalizer1" : "RowKikanTotalizer2";
                        if (wk.HasHoseiKikan)
                        {
                            wk.PrintableRowNames.Add(wk.RowType);
                            wk.PrintableRowNames.Add("RowKikanTotalizer3");
                            if (wk.HasHoseiKikanNaiAndGai)
                            {
                                wk.PrintableRowNames.Add("RowKikanTotalizer4");
                            }
                        }
                        break;
                    // 内訳行の場合
                    case BEH7600.DataKubunType.UchiwakeGyo:
                        // Each kind copies MenZeiUriage, SotoZeiUriage, UchiZeiUriage,
                        // HiKazeiUriage and Gokei into the five fields prefixed with that kind's
                        // name on the group entity.
                        switch (H7600Denpyo.UchiwakeSyubetsu)
                        {
                            // 売上の場合
                            case BEH7600.UchiwakeType.Uriage:
                                // Uriage creates the group entity and lists it immediately. The
                                // later kinds in the group update it in place.
                                uchiwakeDenpyo = new H7600OutputEntityGokei(H7600Denpyo);
                                outputTargetDenpyo.Add(uchiwakeDenpyo);
                                uchiwakeDenpyo.UriageMenZeiUriage = H7600Denpyo.MenZeiUriage; //売上
                                uchiwakeDenpyo.UriageSotoZeiUriage = H7600Denpyo.SotoZeiUriage;
                                uchiwakeDenpyo.UriageUchiZeiUriage = H7600Denpyo.UchiZeiUriage;
                                uchiwakeDenpyo.UriageHiKazeiUriage = H7600Denpyo.HiKazeiUriage;
                                uchiwakeDenpyo.UriageGokei = H7600Denpyo.Gokei;
                                break;
                            // 返品の場合
                            case BEH7600.UchiwakeType.Henpin:
                                uchiwakeDenpyo.HenpinMenZeiUriage = H7600Denpyo.MenZeiUriage;
                                uchiwakeDenpyo.HenpinSotoZeiUriage = H7600Denpyo.SotoZeiUriage;
                                uchiwakeDenpyo.HenpinUchiZeiUriage = H7600Denpyo.UchiZeiUriage;
                                uchiwakeDenpyo.HenpinHiKazeiUriage = H7600Denpyo.HiKazeiUriage;
                                uchiwakeDenpyo.HenpinGokei = H7600Denpyo.Gokei;
                                break;
                            // 値引の場合
                            case BEH7600.UchiwakeType.Nebiki:
                                uchiwakeDenpyo.NebikiMenZeiUriage = H7600Denpyo.MenZeiUriage;
                                uchiwakeDenpyo.NebikiSotoZeiUriage = H7600Denpyo.SotoZeiUriage;
                                uchiwakeDenpyo.NebikiUchiZeiUriage = H7600Denpyo.UchiZeiUriage;
                                uchiwakeDenpyo.NebikiHiKazeiUriage = H7600Denpyo.HiKazeiUriage;
                                uchiwakeDenpyo.NebikiGokei = H7600Denpyo.Gokei;
                                break;
                            // 雑売上の場合
                            case BEH7600.UchiwakeType.Zatsuuriage:
                                uchiwakeDenpyo.ZatsuUriageMenZeiUriage = H7600Denpyo.MenZeiUriage;
                                uchiwakeDenpyo.ZatsuUriageSotoZeiUriage = H7600Denpyo.SotoZeiUriage;
                                uchiwakeDenpyo.ZatsuUriageUchiZeiUriage = H7600Denpyo.UchiZeiUriage;
                                uchiwakeDenpyo.ZatsuUriageHiKazeiUriage = H7600Denpyo.HiKazeiUriage;
                                uchiwakeDenpyo.ZatsuUriageGokei = H7600Denpyo.Gokei;
                                break;
                            // 諸掛費金額の場合
                            case BEH7600.UchiwakeType.Syozapi:
                                uchiwakeDenpyo.SyozapiMenZeiUriage = H7600Denpyo.MenZeiUriage;
                                uchiwakeDenpyo.SyozapiSotoZeiUriage = H7600Denpyo.SotoZeiUriage;
                                uchiwakeDenpyo.SyozapiUchiZeiUriage = H7600Denpyo.UchiZeiUriage;
                                uchiwakeDenpyo.SyozapiHiKazeiUriage = H7600Denpyo.HiKazeiUriage;
                                uchiwakeDenpyo.SyozapiGokei = H7600Denpyo.Gokei;
                                break;
                        }
                        addFlag = false; // 売上帳伝票別では出力しないため読み飛ばし。
                        break;
                }
                // リストに登録
                if (addFlag)
                {
                    outputTargetDenpyo.Add(wk);
                }
                // Runs for every row, so count - 1 in the next pass points at this row.
                count++;
            });
            // Records are added once, after every source row has been read.
            engine.Document.AddRecords(outputTargetDenpyo);
        }
        /// <summary>
        /// アウトプットエンジンに構築する売上帳日計リストへの設定処理
        /// </summary>
        /// <param name="engine">アウトプットエンジン</param>
        /// <param name="addList">処理対象の売上帳日計リスト</param>
        private void AddEntityListNikkei(OutputEngine engine, BEH7600CL addList)
        {
            // 条件指定に合致したデータを格納
            List<H7600OutputEntityGokei> outputTargetNikkei = new List<H7600OutputEntityGokei>();
            // The entity of the latest Uriage breakdown row. The other kinds in the group write
            // their amounts into it.
            H7600OutputEntityGokei uchiwakeNikkei = null;

            // Like the slip builder, count equals the current row's index throughout each pass.
            int count = 0;

            addList.BEGokeiCollection.ForEach(H7600Nikkei =>
            {
                H7600OutputEntityGokei wk = new H7600OutputEntityGokei(H7600Nikkei);
                // The previous source row, or null for the first one.
                BEH7600Gokei preUriUria = count != 0 ? addList.BEGokeiCollection[count - 1] : null;
                // データ区分別にリストへ格納する。構築処理
                bool addFlag = true;
                // This builder handles only RT3, RT5, RT6 and breakdown rows. Any other DataKubun,
                // RT4 included, is added without setting a RowType or printable names here.
                switch (H7600Nikkei.DataKubun)
                {
                    // 日計の場合
                    case BEH7600.DataKubunType.HidukeGoukeiRT3:
                        // A day total is RowDefault1 unless the previous source row has the same
                        // Uriagebi, the same DataKubun and the same Key1Code, in which case it is
                        // RowDefault2. For example, two RT3 rows for one date and key give
                        // RowDefault1 and then RowDefault2. A change of date or Key1Code starts
                        // again at RowDefault1.
                        if (preUriUria?.Uriagebi != wk.Uriagebi
                            || preUriUria?.DataKubun != wk.DataKubun
                            || preUriUria.Key1Code != wk.Key1Code)
                        {
                            wk.RowType = "RowDefault1";
                        }
                        else
                        {
                            wk.RowType = "RowDefault2";
                        }
                        // With an adjustment period, the row lists its type and RowDefault3, and
                        // RowDefault4 as well when HasHoseiKikanNaiAndGai is set.
                        if (wk.HasHoseiKikan)
                        {
                            wk.PrintableRowNames.Add(wk.RowType);
                            wk.PrintableRowNames.Add("RowDefault3");
                            if (wk.HasHoseiKikanNaiAndGai)
                            {
                                wk.PrintableRowNames.Add("RowDefault4");
                            }
                        }
                        break;
                    // 期間計の場合
                    case BEH7600.DataKubunType.KikanGoukeiRT5:
                        // Period totals use the same run rule as the slip builder, so a second
                        // consecutive RT5 row becomes RowKikanTotal2.
                        wk.RowType = preUriUria == null || preUriUria.DataKubun != BEH7600.DataKubunType.KikanGoukeiRT5 ? "RowKikanTotal1" : "RowKikanTotal2";
                        if (wk.HasHoseiKikan)
                        {
                            wk.PrintableRowNames.Add(wk.RowType);
                            wk.PrintableRowNames.Add("RowKikanTotal3");
                            if (wk.HasHoseiKikanNaiAndGai)
                            {
                                wk.PrintableRowNames.Add("RowKikanTotal4");
                            }
                        }
                        break;
                    // 期間小計の場合
                    case BEH7600.DataKubunType.KikanGoukeiRT6:
                        // Period subtotals use the run rule against RT6.
                        wk.RowType = preUriUria == null || preUriUria.DataKubun != BEH7600.DataKubunType.KikanGoukeiRT6 ? "RowKikanTotalizer1" : "RowKikanTotalizer2";
                        if (wk.HasHoseiKikan)
                        {
                            wk.PrintableRowNames.Add(wk.RowType);
                            wk.PrintableRowNames.Add("RowKikanTotalizer3");
                            if (wk.HasHoseiKikanNaiAndGai)
                            {
                                wk.PrintableRowNames.Add("RowKikanTotalizer4");
                            }
                        }
                        break;
                    // 内訳行の場合
                    case BEH7600.DataKubunType.UchiwakeGyo:
                        // Breakdown rows fill the group entity with the same field mapping as the
                        // slip builder, and are then skipped through addFlag.
                        switch (H7600Nikkei.UchiwakeSyubetsu)
                        {
                            // 売上の場合
                            case BEH7600.UchiwakeType.Uriage:
                                // Uriage opens the group entity and lists it at once.
                                uchiwakeNikkei = new H7600OutputEntityGokei(H7600Nikkei);
                                outputTargetNikkei.Add(uchiwakeNikkei);
                                uchiwakeNikkei.UriageMenZeiUriage = H7600Nikkei.MenZeiUriage; //売上
                                uchiwakeNikkei.UriageSotoZeiUriage = H7600Nikkei.SotoZeiUriage;
                                uchiwakeNikkei.UriageUchiZeiUriage = H7600Nikkei.UchiZeiUriage;
                                uchiwakeNikkei.UriageHiKazeiUriage = H7600Nikkei.HiKazeiUriage;
                                uchiwakeNikkei.UriageGokei = H7600Nikkei.Gokei;
                                break;
                            // 返品の場合
                            case BEH7600.UchiwakeType.Henpin:
                                uchiwakeNikkei.HenpinMenZeiUriage = H7600Nikkei.MenZeiUriage;
                                uchiwakeNikkei.HenpinSotoZeiUriage = H7600Nikkei.SotoZeiUriage;
                                uchiwakeNikkei.HenpinUchiZeiUriage = H7600Nikkei.UchiZeiUriage;
                                uchiwakeNikkei.HenpinHiKazeiUriage = H7600Nikkei.HiKazeiUriage;
                                uchiwakeNikkei.HenpinGokei = H7600Nikkei.Gokei;
                                break;
                            // 値引の場合
                            case BEH7600.UchiwakeType.Nebiki:
                                uchiwakeNikkei.NebikiMenZeiUriage = H7600Nikkei.MenZeiUriage;
                                uchiwakeNikkei.NebikiSotoZeiUriage = H7600Nikkei.SotoZeiUriage;
                                uchiwakeNikkei.NebikiUchiZeiUriage = H7600Nikkei.UchiZeiUriage;
                                uchiwakeNikkei.NebikiHiKazeiUriage = H7600Nikkei.HiKazeiUriage;
                                uchiwakeNikkei.NebikiGokei = H7600Nikkei.Gokei;
                                break;
                            // 雑売上の場合
                            case BEH7600.UchiwakeType.Zatsuuriage:
                                uchiwakeNikkei.ZatsuUriageMenZeiUriage = H7600Nikkei.MenZeiUriage;
                                uchiwakeNikkei.ZatsuUriageSotoZeiUriage = H7600Nikkei.SotoZeiUriage;
                                uchiwakeNikkei.ZatsuUriageUchiZeiUriage = H7600Nikkei.UchiZeiUriage;
                                uchiwakeNikkei.ZatsuUriageHiKazeiUriage = H7600Nikkei.HiKazeiUriage;
                                uchiwakeNikkei.ZatsuUriageGokei = H7600Nikkei.Gokei;
                                break;
                            // 諸掛費金額の場合
                            case BEH7600.UchiwakeType.Syozapi:
                                uchiwakeNikkei.SyozapiMenZeiUriage = H7600Nikkei.MenZeiUriage;
                                uchiwakeNikkei.SyozapiSotoZeiUriage = H7600Nikkei.SotoZeiUriage;
                                uchiwakeNikkei.SyozapiUchiZeiUriage = H7600Nikkei.UchiZeiUriage;
                                uchiwakeNikkei.SyozapiHiKazeiUriage = H7600Nikkei.HiKazeiUriage;
                                uchiwakeNikkei.SyozapiGokei = H7600Nikkei.Gokei;
                                break;
                        }
                        addFlag = false; // 売上帳日計では出力しないため読み飛ばし。
                        break;
                }
                // リストに登録
                if (addFlag)
                {
                    outputTargetNikkei.Add(wk);
                }
                // Counting every row, breakdown rows included, keeps count - 1 pointing at the
                // true predecessor.
                count++;
            });
            // Records are added in one call after the loop.
            engine.Document.AddRecords(outputTargetNikkei);
        }
        /// <summary>
        /// 伝票ヘッダ部作成処理
        /// </summary>
        /// <param name="h7600Hinmei">対象Entity</param>
        /// <param name="beSysInfo">システム情報</param>
        /// <returns>戻り値：伝票ヘッダ部文字列</returns>
        private static string GetDenpyoHeader(BEH7600 h7600Hinmei, BESysInfo beSysInfo)
        {
            // The switch below sets this width to 6 or 8 according to DenpyoNoKeta.
            int denpyoKeta = -1;
            int bukenketa = -1;

            string sDenpyo = null;
            string sBuken = null;
            string sTanto = null;
            string sTokui = null;

            switch (beSysInfo.DenpyoNoKeta)
            {
                case DenpyoNoKetaType.SixKeta:
                    denpyoKeta = 6;
                    break;
                case DenpyoNoKetaType.EightKeta:
                    denpyoKeta = 8;
                    break;
                default:
                    break;
            }
            // The slip number is right-aligned to the chosen width. For example, 123 with SixKeta
            // becomes three spaces followed by 123.
            sDenpyo = h7600Hinmei.DenpyoNo.ToString().PadLeft(denpyoKeta);
            // The department width never drops below 4: BumonKeta 3 gives 4, and BumonKeta 6 gives
            // 6. The code is left-aligned within that width.
            bukenketa = beSysInfo.BumonKeta >= 4 ? beSysInfo.BumonKeta : 4;
            sBuken = h7600Hinmei.BumonCode.PadRight(bukenketa);
            // The person code is left-aligned to TantosyaKeta characters.
            sTanto = h7600Hinmei.TantosyaCode.PadRight(beSysInfo.TantosyaKeta);
            // KomokuEdit.EditCode builds the customer part from the code and both name fields,
            // using the system settings.
            sTokui = KomokuEdit.EditCode(KomokuID.TokuisakiCode, beSysInfo, h7600Hinmei.TokuisakiCode, h7600Hinmei.TokuisakiMei1, h7600Hinmei.TokuisakiMei2);

            StringBuilder sb = new StringBuilder();
            // The four parts are joined with single spaces, so the fixed widths above keep the
            // header columns aligned from one slip to the next.
            sb.AppendFormat("{0} {1} {2} {3}", sDenpyo, sBuken, sTanto, sTokui);
            return sb.ToString();
        }
        /// <summary>
        /// 伝票計に値する明細の種別を設定（明細）
        /// </summary>
        /// <param name="outputEntity">印刷対象Entity</param>
        /// <param name="preEntity">印刷対象Entityの1つ前に出力されたEntity</param>
        private void SetHinmeiRowTypeDenpyoTotal(H7600OutputEntityHinmei outputEntity, BEH7600 preEntity)
        {
            // True when the previous source row is not a slip total, which means this is the first
            // slip total of its run.
            bool isHinmeiDetail = preEntity.DataKubun != BEH7600.DataKubunType.DenpyoGoukeiRT1 ? true : false;
            // A row counts as Uriage for the No and Soto tax types, and for Uchi only when
            // SotoZeigaku2 is non-zero.
            bool isUriage = outputEntity.ZeiKubun == BEH7600.ZeiType.No ||
                            outputEntity.ZeiKubun == BEH7600.ZeiType.Soto ||
                           (outputEntity.ZeiKubun == BEH7600.ZeiType.Uchi && outputEntity.SotoZeigaku2 != decimal.Zero);

            // The two flags pick one of four names: first and Uriage gives 1, first and not Uriage
            // gives 2, repeat and Uriage gives 3, repeat and not Uriage gives 4. For example, an
            // Uchi row with SotoZeigaku2 0 right after detail rows gets RowDenpyoTotal2.
            if (isHinmeiDetail && isUriage)
            {
                outputEntity.RowType = "RowDenpyoTotal1";
            }
            else if (isHinmeiDetail && !isUriage)
            {
                outputEntity.RowType = "RowDenpyoTotal2";
            }
            else if (!isHinmeiDetail && isUriage)
            {
                outputEntity.RowType = "RowDenpyoTotal3";
            }
            else if (!isHinmeiDetail && !isUriage)
            {
                outputEntity.RowType = "RowDenpyoTotal4";
            }
        }
        /// <summary>
        /// 小計に値する明細の種別を設定（明細）
        /// </summary>
        /// <param name="outputEntity">印刷対象Entity</param>
        /// <param name="preEntity">印刷対象Entityの1つ前に出力されたEntity</param>
        private void SetHinmeiRowTypeDenpyoTotalizer(H7600OutputEntityHinmei outputEntity, BEH7600 preEntity)
        {
            // True when the previous source row is not a slip subtotal.
            bool isDenpyoTotal = preEntity.DataKubun != BEH7600.DataKubunType.DenpyoGoukeiRT2 ? true : false;
            // Here Uriage means No or Soto only. Uchi never counts, whatever SotoZeigaku2 holds.
            bool isUriage = outputEntity.ZeiKubun == BEH7600.ZeiType.No ||
                            outputEntity.ZeiKubun == BEH7600.ZeiType.Soto;

            // The same four-way choice. For example, a Soto subtotal that follows another RT2 row
            // gets RowDenpyoTotalizer3.
            if (isDenpyoTotal && isUriage)
            {
                outputEntity.RowType = "RowDenpyoTotalizer1";
            }
            else if (isDenpyoTotal && !isUriage)
            {
                outputEntity.RowType = "RowDenpyoTotalizer2";
            }
            else if (!isDenpyoTotal && isUriage)
            {
                outputEntity.RowType = "RowDenpyoTotalizer3";
            }
            else if (!isDenpyoTotal && !isUriage)
            {
                outputEntity.RowType = "RowDenpyoTotalizer4";
            }
        }
        /// <summary>
        /// 日計に値する日付の種別を設定（明細）
        /// </summary>
        /// <param name="outputEntity">印刷対象Entity</param>
        /// <param name="preEntity">印刷対象Entityの1つ前に出力されたEntity</param>
        private void SetHinmeiRowTypeDateTotal(H7600OutputEntityHinmei outputEntity, BEH7600 preEntity)
        {
            // True when the previous row is not a day total, even though the local is named after
            // slip totals.
            bool isDenpyoTotal = preEntity.DataKubun != BEH7600.DataKubunType.HidukeGoukeiRT3 ? true : false;
            // Uses the same Uriage test as slip totals: No, Soto, or Uchi with a non-zero
            // SotoZeigaku2.
            bool isUriage = outputEntity.ZeiKubun == BEH7600.ZeiType.No ||
                            outputEntity.ZeiKubun == BEH7600.ZeiType.Soto ||
                           (outputEntity.ZeiKubun == BEH7600.ZeiType.Uchi && outputEntity.SotoZeigaku2 != decimal.Zero);

            // For example, a No-tax day total after a detail row gets RowDayTotal1. The next RT3
            // row, with Uchi and SotoZeigaku2 0, gets RowDayTotal4.
            if (isDenpyoTotal && isUriage)
            {
                outputEntity.RowType = "RowDayTotal1";
            }
            else if (isDenpyoTotal && !isUriage)
            {
                outputEntity.RowType = "RowDayTotal2";
            }
            else if (!isDenpyoTotal && isUriage)
            {
                outputEntity.RowType = "RowDayTotal3";
            }
            else if (!isDenpyoTotal && !isUriage)
            {
                outputEntity.RowType = "RowDayTotal4";
            }
        }

        /// <summary>
        /// 小計に値する日付の種別を設定（明細）
        /// </summary>
        /// <param name="outputEntity">印刷対象Entity</param>
        /// <param name="preEntity">印刷対象Entityの1つ前に出力されたEntity</param>
        private void SetHinmeiRowTypeDateTotalizer(H7600OutputEntityHinmei outputEntity, BEH7600 preEntity)
        {
            // True when the previous row is not a day subtotal.
            bool isDateTotal = preEntity.DataKubun != BEH7600.DataKubunType.HidukeGoukeiRT4 ? true : false;
            // For day subtotals, Hikazei also counts as Uriage, while Uchi does not.
            bool isUriage = outputEntity.ZeiKubun == BEH7600.ZeiType.No ||
                            outputEntity.ZeiKubun == BEH7600.ZeiType.Soto ||
                            outputEntity.ZeiKubun == BEH7600.ZeiType.Hikazei;

            // For example, a Hikazei subtotal after another RT4 row gets RowDayTotalizer3, and an
            // Uchi one in that place gets RowDayTotalizer4.
            if (isDateTotal && isUriage)
            {
                outputEntity.RowType = "RowDayTotalizer1";
            }
            else if (isDateTotal && !isUriage)
            {
                outputEntity.RowType = "RowDayTotalizer2";
            }
            else if (!isDateTotal && isUriage)
            {
                outputEntity.RowType = "RowDayTotalizer3";
            }
            else if (!isDateTotal && !isUriage)
            {
                outputEntity.RowType = "RowDayTotalizer4";
            }
        }

        /// <summary>
        /// 期間計に値するKey1区分の種別を設定（明細）
        /// </summary>
        /// <param name="outputEntity">印刷対象Entity</param>
        /// <param name="preEntity">印刷対象Entityの1つ前に出力されたEntity</param>
        private void SetHinmeiRowTypeKey1Total(H7600OutputEntityHinmei outputEntity, BEH7600 preEntity)
        {
            // True when the previous row is not a period total.
            bool isKikanTotal = preEntity.DataKubun != BEH7600.DataKubunType.KikanGoukeiRT5 ? true : false;
            // Uses the same Uriage test as slip and day totals.
            bool isUriage = outputEntity.ZeiKubun == BEH7600.ZeiType.No ||
                            outputEntity.ZeiKubun == BEH7600.ZeiType.Soto ||
                           (outputEntity.ZeiKubun == BEH7600.ZeiType.Uchi && outputEntity.SotoZeigaku2 != decimal.Zero);

            // For example, a Soto period total that opens its run gets RowKikanTotal1.
            if (isKikanTotal && isUriage)
            {
                outputEntity.RowType = "RowKikanTotal1";
            }
            else if (isKikanTotal && !isUriage)
            {
                outputEntity.RowType = "RowKikanTotal2";
            }
            else if (!isKikanTotal && isUriage)
            {
                outputEntity.RowType = "RowKikanTotal3";
            }
            else if (!isKikanTotal && !isUriage)
            {
                outputEntity.RowType = "RowKikanTotal4";
            }
        }
        /// <summary>
        /// 小計に値するKey1区分の種別を設定（明細）
        /// </summary>
        /// <param name="outputEntity">印刷対象Entity</param>
        /// <param name="preEntity">印刷対象Entityの1つ前に出力されたEntity</param>
        private void SetHinmeiRowTypeKey1Totalizer(H7600OutputEntityHinmei outputEntity, BEH7600 preEntity)
        {
            // True when the previous row is not a period subtotal.
            bool isKikanTotal = preEntity.DataKubun != BEH7600.DataKubunType.KikanGoukeiRT6 ? true : false;
            // As with day subtotals, No, Soto and Hikazei count as Uriage.
            bool isUriage = outputEntity.ZeiKubun == BEH7600.ZeiType.No ||
                            outputEntity.ZeiKubun == BEH7600.ZeiType.Soto ||
                            outputEntity.ZeiKubun == BEH7600.ZeiType.Hikazei;

            // For example, an Uchi subtotal that opens its run gets RowKikanTotalizer2.
            if (isKikanTotal && isUriage)
            {
                outputEntity.RowType = "RowKikanTotalizer1";
            }
            else if (isKikanTotal && !isUriage)
            {
                outputEntity.RowType = "RowKikanTotalizer2";
            }
            else if (!isKikanTotal && isUriage)
            {
                outputEntity.RowType = "RowKikanTotalizer3";
            }
            else if (!isKikanTotal && !isUriage)
            {
                outputEntity.RowType = "RowKikanTotalizer4";
            }
        }
        /// <summary>
        /// 当該行および直前の同じデータ区分の行に、印刷したい罫線行を一覧に保存
        /// </summary>
        /// <param name="outputEntity">印刷対象Entity</param>
        /// <param name="outputTargetHinmei">登録済みの印刷対象リスト</param>
        private void SetHinmeiPrintableRowName(H7600OutputEntityHinmei outputEntity, List<H7600OutputEntityHinmei> outputTargetHinmei)
        {
            // The current row's kind is what the loop matches: the walk goes back from the end of
            // the list while the entries have this same DataKubun.
            BEH7600.DataKubunType preDataKubun = outputEntity.DataKubun;
            // The row always lists its own type first.
            outputEntity.PrintableRowNames.Add(outputEntity.RowType);
            // Every earlier entry in the unbroken run of the same kind also gains this row's type.
            // For example, if the list ends with detail, RT1 (RowDenpyoTotal1), a new RT1 typed
            // RowDenpyoTotal3 is not in the list yet, so the earlier RT1 gets RowDenpyoTotal3
            // appended and the walk stops at the detail row.
            for (int beforeCount = outputTargetHinmei.Count - 1;
                 outputTargetHinmei[beforeCount].DataKubun == preDataKubun;
                 beforeCount--)
            {
                outputTargetHinmei[beforeCount].PrintableRowNames.Add(outputEntity.RowType);
            }

        }
        #endregion
        #region  GetOutputDesignLayout
        /// <summary>
        /// 出力用レイアウトを取得
        /// </summary>
        /// <returns>レイアウト情報</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // A DetailType outside the three cases leaves resourceName null when it is passed to
            // Edit.
            string resourceName = null;
            switch (this.CurrentCondition.DetailType)
            {
                case DetailType.Denpyo:
                    resourceName = "TORMETO.Pelrinix.H7600.Denpyo.OutputDesign";
                    break;
                case DetailType.Hinmei:
                    resourceName = "TORMETO.Pelrinix.H7600.Hinmei.OutputDesign";
                    break;
                case DetailType.Nikkei:
                    resourceName = "TORMETO.Pelrinix.H7600.Nikkei.OutputDesign";
                    break;
            }
            // LayoutEditorH7600 is given the current condition and edits the design resource named
            // above for this CallerId.
            return new LayoutEditorH7600(base.CurrentCondition).Edit(CallerId, resourceName);
        }
        #endregion
        #region  GetOutputDocument
        /// <summary>
        /// 出力用帳票クラスの取得
        /// </summary>
        /// <param name="OutputCondition">出力条件情報</param>
        /// <returns>帳票クラス</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // Hinmei records go to the item document. Denpyo and Nikkei share the Gokei document,
            // which matches the H7600OutputEntityGokei records from their builders. Any other
            // DetailType throws TormetoException.
            switch (this.CurrentCondition.DetailType)
            {
                // 品名明細の場合
                case DetailType.Hinmei:
                    return new ReportOutputDocumentHinmei();
                // 伝票明細・日計の場合
                case DetailType.Nikkei:
                case DetailType.Denpyo:
                    return new ReportOutputDocumentGokei();
                default:
                    throw new TormetoException();
            }
        }
        #endregion
        #region  SetColor
        /// <summary>
        /// 色情報を設定
        /// </summary>
        /// <param name="outputEngine">OutputEngineのインスタンス</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Each detail type sets only the colour slots its layout uses. All three set line,
            // title, detail, Key1, period total and minus. Hinmei also sets slip total (3) and day
            // total (4), Denpyo sets day total only, and Nikkei sets neither. Slot 6 is never
            // read.
            switch (this.CurrentCondition.DetailType)
            {
                // 品名明細の場合
                case DetailType.Hinmei:
                    // The indices follow the slot positions in ColorItemName, and the names index
                    // the layout's PenTypes and ColorTypes tables.
                    outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
                    outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
                    outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
                    outputEngine.DesignLayout.ColorTypes["DenpyoTotal"].ForeColor = this.OutputCondition.ColorSetting[3];
                    outputEngine.DesignLayout.ColorTypes["DayTotal"].ForeColor = this.OutputCondition.ColorSetting[4];
                    outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];
                    outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = this.OutputCondition.ColorSetting[7];
                    outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
                    break;
                // 伝票明細の場合
                case DetailType.Denpyo:
                    // Same slots as Hinmei, except that there is no DenpyoTotal colour for the
                    // slip layout.
                    outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
                    outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
                    outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
                    outputEngine.DesignLayout.ColorTypes["DayTotal"].ForeColor = this.OutputCondition.ColorSetting[4];
                    outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];
                    outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = this.OutputCondition.ColorSetting[7];
                    outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
                    break;
                // 日計の場合
                case DetailType.Nikkei:
                    // The day summary layout takes neither DenpyoTotal nor DayTotal colours.
                    outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
                    outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
                    outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
                    outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];
                    outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = this.OutputCondition.ColorSetting[7];
                    outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
                    break;
                // Other detail types change no colours, so the layout keeps its own.
                default:
                    break;
            }
        }
        #endregion
        #region  GetOutputDesignLayoutExcel
        /// <summary>
        /// 出力用レイアウトを取得
        /// </summary>
        /// <returns>レイアウト情報</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // No Excel layout is supplied. The Excel option is already hidden in
            // SetOutputCondition.
            return null;
        }
        #endregion
        /// <summary>
        /// 概要取得処理
        /// </summary>
        /// <returns>概要</returns>
        protected override string MakeEDocSummary(BEH7600Condition condition)
        {
            // The summary is the same fixed text, whatever the condition holds.
            return "売上帳";
        }
    }
}
