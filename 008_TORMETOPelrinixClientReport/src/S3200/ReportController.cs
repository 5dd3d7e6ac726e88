/*
 * Drives a report screen: it fetches computed rows from a service proxy, shows them on screen and
 * sends them to print or spreadsheet output. Load reads the tax-rate master for the condition
 * dialog. Condition lists are read from and written back to AMC storage; the width settings are
 * shared from the first condition and zeroed on close for other program keys. CalculateOutput
 * results reach the view through ReflectedViewDocument and CreateDisplayData, which keeps or drops
 * each row by its DataKubun and the current condition's flags. The output path runs the
 * calculation again in OutputHelper and builds S3200OutputEntity records in AddEntityList. Both
 * paths use a DenkeiCondition queue: the first slip-level row that finds the queue cleared fills
 * it, and later slip rows each take one note text from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S3200
{
    /// <summary>
    /// 発注一覧表コントローラー
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES3200Condition>
    {
        #region プロパティ

        /// <summary>
        /// Re-types the base view state as the nested OutputWorkerState with a cast; the getter
        /// relies on the base holding that type, which CreateDisplayViewState in this class
        /// supplies.
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// メインフォーム
        /// </summary>
        public MainForm MainForm
        {
            // Typed view of the base main form; Load uses it as the owner of the error message box
            // and closes it when the tax search fails.
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>
        /// 色項目名
        /// </summary>
        public override string ColorItemName
        {
            // Slot names are read by position. SetColor reads ColorSetting indices 0 to 5, 7 and
            // 8, which line up with the non-empty slots here. Slot 6 and every slot after 8 are
            // empty and have no SetColor assignment.
            get { return @"罫線,タイトル行,明細行,伝票計,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,"; } 
        }

        /// <summary>
        /// 金額行を見てよいか
        /// </summary>
        private bool m_ViewKingakuRow;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 発注一覧表コントローラーのコンストラクタ
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="container">コンポーネント集合</param>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs receive this controller. Load later casts m_ConditionDialog back to
            // ConditionDialog to hand it the tax list, so that field has to keep holding a
            // ConditionDialog.
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }
        #endregion

        #region イベントハンドラ

        /// <summary>
        /// 起動時処理
        /// </summary>
        /// <returns>起動の成功／失敗</returns>
        public override bool Load()
        {
            bool result;

            // The base load runs first and its result is held. It is returned only if the tax
            // search below succeeds; a failed search returns false whatever the base reported.
            result = base.Load();

            //出力には不要な画面項目　初期化
            base.OutputCondition.TextFileVisible = false;
            // Turns off two choices of the shared output-condition screen for this report: the
            // text-file option is hidden and the tabular option is disabled, before any data is
            // fetched.
            base.OutputCondition.TabularEnabled = false;

            // The tax search passes a freshly constructed BETAXCondition with no fields set, and
            // the whole returned list goes to the condition dialog.
            BusinessEntityResult<List<BETAX>> resultTax;
            //出力の条件項目で使用する税率マスタの情報を検索し、税率コンボボックスに値を設定する
            resultTax = CPTAXFactory.Create().Find(this.CallerId, new BETAXCondition());
            // On a failed search the form is closed and the load reports failure.
            if (resultTax.Status != BusinessStatus.Normal)
            {
                // Any status other than Normal counts as failure here; the message box shows the
                // proxy's ErrorMessage under this screen's caption.
                TormetoMessageBox.ShowExclamation(this.MainForm, resultTax.ErrorMessage, this.Caption);
                //検索中止
                this.MainForm.Close();
                return false;
            }

            //条件画面に税率情報を設定する
            ((ConditionDialog)m_ConditionDialog).Initialize(resultTax.Target);

            // Reached only after the tax list has been handed to the condition dialog; a false
            // result from base.Load still comes out here even though the tax search ran.
            return result;
        }
        #endregion

        #region AMC制御

        /// <summary>
        /// AMcontrol取得
        /// </summary>
        /// <returns>AMC</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Loads the saved AMC entries for this report through the proxy under this caller's
            // id; SaveAMC writes them back through the same proxy.
            return CPS3200Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// AMcontrol保存
        /// </summary>
        /// <param name="amcList">AMC配列</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // The proxy call's return value, if any, is not inspected here.
            CPS3200Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// 条件リストの生成
        /// </summary>
        /// <param name="amcCollection">AMcontrolから取得した条件リスト</param>
        /// <returns>条件リスト</returns>
        protected override List<BES3200Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // The base builds the list from the AMC entries; this override then copies six width
            // settings from the first condition onto every other condition.
            List<BES3200Condition> conditionList = base.CreateConditionList(amcCollection);
            // First throws InvalidOperationException when the list is empty, so this override
            // requires the base to return at least one condition.
            BES3200Condition firstCondition = conditionList.First();
            // Skip(1) leaves the first condition untouched. Example: the first condition has
            // TorihikisakiDisplayDigits 30 and a later one was zeroed by Closing; after loading,
            // the later one also has 30.
            foreach (BES3200Condition condition in conditionList.Skip(1))
            {
                condition.TorihikisakiDisplayDigits = firstCondition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = firstCondition.TorihikisakiWidthDigits;
                condition.SyohinMeiDisplayDigits = firstCondition.SyohinMeiDisplayDigits;
                condition.SyohinMeiWidthDigits = firstCondition.SyohinMeiWidthDigits;
                condition.SyohinMei2DisplayDigits = firstCondition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = firstCondition.KikakuKatabanDisplayDigits;
            }
            return conditionList;
        }

        /// <summary>
        /// 画面の終了イベントハンドラ
        /// </summary>
        /// <returns>
        /// 終了処理を行うか否か([true:継続、false:中止])
        /// </returns>
        public override bool Closing()
        {
            //S320001以外の条件は表示文字数を初期化する
            //表示文字数以外の条件を保存する 次起動時の初期値のため
            foreach (BES3200Condition condition 
                in this.ConditionCollection.Where(condition => condition.ProgramKey != "S320001").ToList())
            {
                // Zeroes the same six width settings that CreateConditionList copies from the
                // first condition, on every condition whose ProgramKey is not S320001, before
                // base.Closing runs. ToList takes the filtered set first; the loop changes only
                // fields, not the collection.
                condition.TorihikisakiDisplayDigits = 0;
                condition.TorihikisakiWidthDigits = 0;
                condition.SyohinMeiDisplayDigits = 0;
                condition.SyohinMeiWidthDigits = 0;
                condition.SyohinMei2DisplayDigits = 0;
                condition.KikakuKatabanDisplayDigits = 0;
            }

            // The zeroing above has already run, whatever the base returns.
            return base.Closing();
        }

        /// <summary>
        /// 表示データ作成処理
        /// </summary>
        /// <param name="beS3200Collection">検索結果</param>
        /// <returns>表示データ</returns>
        public List<BES3200> CreateDisplayData(List<BES3200> beS3200Collection)
        {
            // Computed from CurrentCondition once per call and stored in m_ViewKingakuRow.
            // GetDisplayCollection reads that field to decide which total rows to keep, so it must
            // be set before GetDisplayCollection runs.
            m_ViewKingakuRow = CheckKingakuRow();

            //データをクローン
            List<BES3200> cloneCollection = new List<BES3200>();
            // GetDisplayCollection receives the Clone() results, so its Tani, Key1Mei1 and
            // SyohinMei assignments are made on those and not on the listed entities.
            // ReflectedViewDocument also stores the listed entities in AllResult.
            beS3200Collection.ForEach(entity =>
                {
                    cloneCollection.Add(entity.Clone());
                });

            return GetDisplayCollection(cloneCollection);
        }

        /// <summary>
        /// 金額行を見ていいかどうか
        /// </summary>
        /// <returns>true:見る／false:見ない</returns>
        public bool CheckKingakuRow()
        {
            // Uses CurrentCondition. AddEntityList calls the private overload with the condition
            // taken from the output document header instead.
            return CheckKingakuRow(base.CurrentCondition);
        }

        /// <summary>
        /// 金額行を見ていいかどうか
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>true:見る／false:見ない</returns>
        private bool CheckKingakuRow(BES3200Condition condition)
        {
            // When InjiTypeSyohin is true, total rows are shown unconditionally. Otherwise at
            // least one amount-type column must be on: order amount, tax or order balance
            // directly, or one of the item columns whose matching SysInfo total setting is also
            // On. Example: IsSKomoku2 true but SyohinKomoku2Gokei not On does not count.
            if (condition.InjiTypeSyohin == true)
            {
                return true;
            }
            else if (condition.IsHacKingaku == true
                || condition.IsZei == true
                || condition.IsHacZandaka == true
                || (condition.IsSKomoku1 == true && base.SysInfo.SyohinKomoku1Gokei == OnOffType.On)
                || (condition.IsSKomoku2 == true && base.SysInfo.SyohinKomoku2Gokei == OnOffType.On)
                || (condition.IsSKomoku3 == true && base.SysInfo.SyohinKomoku3Gokei == OnOffType.On)
                || (condition.IsRKomoku1 == true && base.SysInfo.ShireKomoku1Gokei == OnOffType.On)
                || (condition.IsRKomoku2 == true && base.SysInfo.ShireKomoku2Gokei == OnOffType.On)
                || (condition.IsRKomoku3 == true && base.SysInfo.ShireKomoku3Gokei == OnOffType.On))
            {
                return true;
            }

            // Returns false when none of the flags apply, for example when IsHacZansu is the only
            // column flag set.
            return false;
        }

        /// <summary>
        /// 金額行を見ていいかどうか(期間の小計、合計)
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns> TRUE:全部見る/FALSE:見ない </returns>
        public bool CheckKingakuRowKikankei(BES3200Condition condition)
        {
            // Applies the same test as CheckKingakuRow to the passed condition.
            // GetDisplayCollection and AddEntityList use it for KikanKei and
            // KikanKeiZeiritsuUchiwake rows, so a change to one test leaves the other as it is.
            if (condition.InjiTypeSyohin == true)
            {
                return true;
            }
            else if (condition.IsHacKingaku == true
                || condition.IsZei == true
                || condition.IsHacZandaka == true
                || (condition.IsSKomoku1 == true && base.SysInfo.SyohinKomoku1Gokei == OnOffType.On)
                || (condition.IsSKomoku2 == true && base.SysInfo.SyohinKomoku2Gokei == OnOffType.On)
                || (condition.IsSKomoku3 == true && base.SysInfo.SyohinKomoku3Gokei == OnOffType.On)
                || (condition.IsRKomoku1 == true && base.SysInfo.ShireKomoku1Gokei == OnOffType.On)
                || (condition.IsRKomoku2 == true && base.SysInfo.ShireKomoku2Gokei == OnOffType.On)
                || (condition.IsRKomoku3 == true && base.SysInfo.ShireKomoku3Gokei == OnOffType.On))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Logic
        /// <summary>
        /// Denkeiの条件を設定する
        /// </summary>
        /// <param name="beS3200">発注一覧表エンティティ</param>
        /// <param name="denkeiCondition">電計条件</param>
        /// <param name="isPrint">印刷か</param>
        private void SetDenkeiCondition(BES3200 beS3200, DenkeiCondition denkeiCondition, bool isPrint)
        {
            // Every caller in this class passes its own non-null queue.
            if (denkeiCondition == null)
            {
                return;
            }

            // Clearing first sets IsDefault to true. It becomes false again only if a type is
            // added below, so a row that yields no notes leaves the queue in its default state and
            // the next slip row calls this method again.
            denkeiCondition.Clear();

            // With InjiTypeSyohin true no notes are queued. Every GetNextDenkeiDataType call then
            // yields None, which GetDenkeiText turns into an empty string.
            if (this.CurrentCondition.InjiTypeSyohin == true)
            {
                return;
            }

            if (base.CurrentCondition.IsTekiyo == true)
            {
                //摘要
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.Tekiyo);
            }
            // The delivery-destination note needs IsYms, Key2 set to Shiiresaki and a non-empty
            // ChokusosakiCode on this row.
            if (base.CurrentCondition.IsYms == true && base.CurrentCondition.Key2 == KomokuID.Shiiresaki && beS3200.ChokusosakiCode != string.Empty)
            {
                //直送先コード
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.Chokusosaki);
            }
            // The spot note needs a non-zero AitesakiId and some text left after SpotMei1 and
            // SpotMei2 are joined and trailing spaces are trimmed. Example: SpotMei1 "   " with an
            // empty SpotMei2 trims to empty, so no spot note is queued.
            if (beS3200.AitesakiId != 0 && PelrinixStringTool.IsNullOrEmpty((beS3200.SpotMei1 + beS3200.SpotMei2).TrimEnd()) == false)
            {
                //スポット名
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.Spot);
            }
            // The second order-number note is queued only when isPrint is true;
            // GetDisplayCollection passes false, so this note appears in printed output but never
            // on screen.
            if (isPrint == true && beS3200.DenpyoNo2 != string.Empty && this.CurrentCondition.IsChumonNo2 == true)
            {
                //注文番号２
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.ChumonNo2);
            }
            // Types are queued in the order of these checks, and that order decides the order of
            // the note texts. Example: a row with both a summary and a project code yields the
            // summary text first and the project text second.
            if (base.CurrentCondition.IsProject == true && beS3200.ProCode != string.Empty)
            {
                //プロジェクトコード
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.Project);
            }
        }

        /// <summary>
        /// 表示リストを取得する
        /// </summary>
        /// <param name="targetCollection">対象リスト</param>
        /// <returns>表示リスト</returns>
        private List<BES3200> GetDisplayCollection(List<BES3200> targetCollection)
        {
            // The Key1Kei rows are indexed next by Key1Code so that detail rows can take their
            // Key1Mei1. ToDictionary throws ArgumentException if two Key1Kei rows share a
            // Key1Code, so the input may hold at most one such row per code.
            List<BES3200> resultCollection = new List<BES3200>();

            //名称を上書きするキー1のデータリスト
            Dictionary<string, string> key1Mei1Collection =
                targetCollection.Where(target => target.DataKubun == BES3200.DataKubunType.Key1Kei)
                                .ToDictionary(key => key.Key1Code, value => value.Key1Mei1);

            // One queue serves the whole pass and carries note types from the slip row that fills
            // it to the later slip rows that consume them. It starts with IsDefault false, so no
            // row fills it until a Kubun1 or MeisaiRow row has cleared it.
            DenkeiCondition denkeiCondition = new DenkeiCondition();

            // Rows are handled in input order, and that order matters: each slip-level row reads
            // the queue state left by the rows before it.
            targetCollection.ForEach(beS3200 =>
            {
                // DataKubun values that have no case here are dropped from the result.
                switch (beS3200.DataKubun)
                {
                    // Kubun1 rows are always kept and reset the note queue.
                    case BES3200.DataKubunType.Kubun1:
                        //行区分が１の場合
                        denkeiCondition.Clear();
                        resultCollection.Add(beS3200);
                        break;
                    case BES3200.DataKubunType.MeisaiRow:
                        //行区分が１０の場合
                        denkeiCondition.Clear();
                        // For ZaikoMaster rows with a non-zero Hachusu, the unit column is
                        // replaced by a fixed string. When Hachusu is 0, Tani is left as it came;
                        // AddEntityList clears it in that case.
                        if (beS3200.MasterKubun == MasterType.ZaikoMaster && beS3200.Hachusu != 0)
                        {
                            //在庫マスタの時数量が0ではなかったら
                            beS3200.Tani = "％ﾚｽ";
                        }
                        string key1Mei;
                        // Detail rows take the Key1Mei1 of the Key1Kei row with the same Key1Code
                        // when one exists; otherwise their own name stays.
                        if (key1Mei1Collection.TryGetValue(beS3200.Key1Code, out key1Mei))
                        {
                            beS3200.Key1Mei1 = key1Mei;
                        }
                        resultCollection.Add(beS3200);
                        break;
                    // Key2Kei and Key1Kei rows need IsGokei plus m_ViewKingakuRow. The Key2 and
                    // Key1 tax-rate breakdown rows need IsZeiRitsu, IsZeiRitsuBetsuUchiwake and
                    // m_ViewKingakuRow.
                    case BES3200.DataKubunType.Key2Kei:
                        //小計行を見る条件＋金額行を見てよい場合
                        if (base.CurrentCondition.IsGokei == true && m_ViewKingakuRow == true)
                        {
                            resultCollection.Add(beS3200);
                        }
                        break;

                    case BES3200.DataKubunType.Key2ZeiritsuUchiwake:
                        //税率別内訳を印字する条件＋金額行を見てよい場合
                        if (base.CurrentCondition.IsZeiRitsu == true && base.CurrentCondition.IsZeiRitsuBetsuUchiwake == true && m_ViewKingakuRow == true)
                        {
                            resultCollection.Add(beS3200);
                        }
                        break;
                    case BES3200.DataKubunType.Key1Kei:
                        //行区分が３０
                        //小計行を見る条件＋金額行を見てよい場合
                        if (base.CurrentCondition.IsGokei == true && m_ViewKingakuRow == true)
                        {
                            resultCollection.Add(beS3200);
                        }
                        break;
                    // KikanKei rows recompute the amount test through CheckKingakuRowKikankei on
                    // CurrentCondition, which gives the same answer as m_ViewKingakuRow while the
                    // condition is unchanged.
                    case BES3200.DataKubunType.KikanKei:
                        //行区分が４０
                        //期間の小計で金額行を見てよい場合
                        if (base.CurrentCondition.IsGokei == true && CheckKingakuRowKikankei(base.CurrentCondition) == true)
                        {
                            resultCollection.Add(beS3200);
                        }
                        break;
                    case BES3200.DataKubunType.Key1ZeiritsuUchiwake:
                        //税率別内訳を印字する条件＋金額行を見てよい場合
                        if (base.CurrentCondition.IsZeiRitsu == true && base.CurrentCondition.IsZeiRitsuBetsuUchiwake == true && m_ViewKingakuRow == true)
                        {
                            resultCollection.Add(beS3200);
                        }
                        break;
                    case BES3200.DataKubunType.KikanKeiZeiritsuUchiwake:
                        //期間計・税率別内訳
                        //税率別内訳を印字する条件＋金額行を見てよい場合
                        if (base.CurrentCondition.IsZeiRitsu == true && base.CurrentCondition.IsZeiRitsuBetsuUchiwake == true && CheckKingakuRowKikankei(base.CurrentCondition) == true)
                        {
                            resultCollection.Add(beS3200);
                        }
                        break;
                    // These three tax rows need IsGokei and IsZei but not m_ViewKingakuRow. The
                    // slip tax row further down requires all three.
                    case BES3200.DataKubunType.Key2Shohizei:
                    case BES3200.DataKubunType.Key1Shohizei:
                    case BES3200.DataKubunType.KikanKeiShohizei:
                        //小計行にする＋税区分あり
                        if (base.CurrentCondition.IsGokei == true && base.CurrentCondition.IsZei == true)
                        {
                            resultCollection.Add(beS3200);
                        }
                        break;
                    // The per-rate tax rows need both tax-rate flags and IsZei, again without the
                    // amount-row test.
                    case BES3200.DataKubunType.Key2ZeiritsuShohizei:
                    case BES3200.DataKubunType.Key1ZeiritsuShohizei:
                    case BES3200.DataKubunType.KikanKeiZeiritsuShohizei:
                        //税率別内訳する＋税率別内訳を印字する＋税区分あり
                        if (base.CurrentCondition.IsZeiRitsu == true && base.CurrentCondition.IsZeiRitsuBetsuUchiwake == true && base.CurrentCondition.IsZei == true)
                        {
                            resultCollection.Add(beS3200);
                        }
                        break;
                    // A slip total fills the queue only when the queue is still in its cleared
                    // state, so the first slip-level row after the details decides the notes for
                    // the whole slip.
                    case BES3200.DataKubunType.DenpyoKei:
                        if (denkeiCondition.IsDefault)
                        {
                            SetDenkeiCondition(beS3200, denkeiCondition, false);
                        }
                        // When this row is shown, it consumes one queued note and writes that text
                        // to SyohinMei. When it is hidden, the note stays queued for the next slip
                        // row.
                        if (base.CurrentCondition.IsGokei == true && m_ViewKingakuRow == true)
                        {
                            beS3200.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beS3200, false);
                            resultCollection.Add(beS3200);
                        }
                        break;
                    case BES3200.DataKubunType.DenpyoShohizei:
                        // The slip tax row also takes the next note into SyohinMei when shown, but
                        // it never fills the queue itself; it depends on an earlier slip row
                        // having done so.
                        if (base.CurrentCondition.IsGokei == true && base.CurrentCondition.IsZei == true && m_ViewKingakuRow == true)
                        {
                            beS3200.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beS3200, false);
                            resultCollection.Add(beS3200);
                        }
                        break;
                    // Emits one synthetic row for each note still queued, carrying only Key1Code,
                    // HeaderId, DataKubun and the note text; the incoming DenpyoDenkei row itself
                    // is not added. Example: with three notes queued and only the slip total
                    // shown, two are left, so two rows are added here.
                    case BES3200.DataKubunType.DenpyoDenkei:
                        // The loop ends because each GetNextDenkeiDataType call removes one entry
                        // and lowers RowCount. This case does not fill the queue, so with a
                        // still-cleared queue it adds nothing.
                        while (denkeiCondition.RowCount > 0)
                        {
                            resultCollection.Add(new BES3200() 
                            { 
                                Key1Code = beS3200.Key1Code,
                                HeaderId = beS3200.HeaderId,
                                DataKubun = BES3200.DataKubunType.DenpyoDenkei,
                                SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beS3200, false) });
                        }
                        break;
                    // Uses the same filling rule as the slip total; each breakdown row that is
                    // shown takes the next note.
                    case BES3200.DataKubunType.DenpyoZeiritsuUchiwake:
                        if (denkeiCondition.IsDefault)
                        {
                            SetDenkeiCondition(beS3200, denkeiCondition, false);
                        }
                        //税率別内訳する＋税率別内訳を印字する＋金額行を見てよい場合
                        if (base.CurrentCondition.IsZeiRitsu == true && base.CurrentCondition.IsZeiRitsuBetsuUchiwake == true && m_ViewKingakuRow == true)
                        {
                            beS3200.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beS3200, false);
                            resultCollection.Add(beS3200);
                        }
                        break;
                    // Needs only the tax-rate flags and IsZei. It does not check m_ViewKingakuRow
                    // and does not fill the queue.
                    case BES3200.DataKubunType.DenpyoZeiritsuShohizei:
                        //税率別内訳する＋税率別内訳を印字する＋税区分あり
                        if (base.CurrentCondition.IsZeiRitsu == true && base.CurrentCondition.IsZeiRitsuBetsuUchiwake == true && base.CurrentCondition.IsZei == true)
                        {
                            beS3200.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beS3200, false);
                            resultCollection.Add(beS3200);
                        }
                        break;
                }
            });

            return resultCollection;
        }

        /// <summary>
        /// 電計備考のタイプから文字列を取得する
        /// </summary>
        /// <param name="type">電計備考のタイプ</param>
        /// <param name="beS3200">検索結果</param>
        /// <param name="forPrint">印刷用か</param>
        /// <returns>電計備考の文字列</returns>
        private string GetDenkeiText(DenkeiDataType type, BES3200 beS3200, bool forPrint)
        {
            string key = string.Empty;
            string text = string.Empty;

            switch (type)
            {
                // None, which means an empty queue, yields an empty string with no label or colon.
                // Every other type yields label, colon and text; example: Tekiyo with value "ABC"
                // returns "摘要:ABC".
                case DenkeiDataType.None:
                    return string.Empty;
                case DenkeiDataType.Tekiyo:
                    key = "摘要";
                    text = beS3200.Tekiyo;
                    break;
                case DenkeiDataType.Spot:
                    // The spot text is SpotMei1 and SpotMei2 joined by one space, without
                    // trimming.
                    key = "スポ";
                    text = beS3200.SpotMei1 + " " + beS3200.SpotMei2;
                    break;
                case DenkeiDataType.Chokusosaki:
                    // Only the label depends on ChokusosakiFlag; the text is the same
                    // code-and-names edit in both branches.
                    if (beS3200.ChokusosakiFlag == DirectSendingType.ChokuSosaki)
                    {
                        key = "直送"; 
                    }
                    else
                    {
                        key = "得意";
                    }
                    text = KomokuEdit.EditCode(KomokuID.KokyakuChokusosaki, base.SysInfo, 
                        beS3200.ChokusosakiCode, beS3200.ChokusosakiMei1, beS3200.ChokusosakiMei2);
                    break;
                case DenkeiDataType.ChumonNo2:
                    // The label comes from the system's configured name for this field, passed
                    // through GetStartSubString with a limit of 4, so a change to that setting
                    // changes the note label.
                    key = StringTool.GetStartSubString(base.SysInfo.ChumonNo2Mei, 4);
                    text = beS3200.DenpyoNo2;
                    break;
                case DenkeiDataType.Project:
                    key = StringTool.GetStartSubString(base.SysInfo.ProjectMei, 4);
                    text = KomokuEdit.EditCode(KomokuID.Project, base.SysInfo, beS3200.ProCode, beS3200.ProMei);
                    break;
            }

            return key + ":" + text; 
        }

        /// <summary>
        /// 消費税を取得する
        /// </summary>
        /// <param name="s3200">発注一覧表ワーク</param>
        /// <param name="condition">出力条件</param>
        /// <returns>消費税</returns>
        private decimal? GetShohizei(BES3200 s3200, BES3200Condition condition)
        {
            // A null result means no tax figure. The text helpers turn it into an empty string or
            // a non-taxable label, depending on the row type.
            decimal? value = null;

            // Rows with MasterKubun Sesho never carry a tax value.
            if (s3200.MasterKubun == MasterType.Sesho)
            {
                return value;
            }

            // blnSkt chooses between the Gokei fields and the Zeigaku fields below. It follows
            // CanUseDenkei but is forced to false when either Noki date bound is non-zero.
            // Example: CanUseDenkei true with both bounds 0 stays true; NokiDateTo set to any
            // non-zero value makes it false.
            bool blnSkt = condition.CanUseDenkei;
            if (condition.NokiDateFrom != 0 || condition.NokiDateTo != 0)
            {
                blnSkt = false;
            }
            switch (s3200.DataKubun)
            {
                // Detail rows: a zero ZeiRitsu gives null. Otherwise SotoZei rows report
                // SotoZeigaku, and every other ZeikomiKubun reports UchiZeigaku.
                case BES3200.DataKubunType.MeisaiRow:
                    if (s3200.ZeiRitsu != 0)
                    {
                        if (s3200.ZeikomiKubun == TaxType.SotoZei)
                        {
                            value = s3200.SotoZeigaku;
                        }
                        else
                        {
                            value = s3200.UchiZeigaku;
                        }
                    }
                    break;
                case BES3200.DataKubunType.DenpyoKei:
                case BES3200.DataKubunType.DenpyoZeiritsuUchiwake:
                case BES3200.DataKubunType.Key2Kei:
                case BES3200.DataKubunType.Key2ZeiritsuUchiwake:
                case BES3200.DataKubunType.Key1Kei:
                case BES3200.DataKubunType.Key1ZeiritsuUchiwake:
                case BES3200.DataKubunType.KikanKei:
                case BES3200.DataKubunType.KikanKeiZeiritsuUchiwake:
                    // Total rows report nothing for UchiZeiNaiNoToru. SotoZeiTakasyo takes
                    // UchiZeiGokei or UchiZeigaku, and every other setting takes SotoZeiGokei or
                    // SotoZeigaku; blnSkt picks between the two in each pair.
                    if (s3200.ZeiCalcOutput != ZeiCalcOutputType.UchiZeiNaiNoToru)
                    {
                        if (s3200.ZeiCalcOutput == ZeiCalcOutputType.SotoZeiTakasyo)
                        {
                            if (blnSkt)
                            {
                                value = s3200.UchiZeiGokei;
                            }
                            else
                            {
                                value = s3200.UchiZeigaku;
                            }
                        }
                        else
                        {
                            if (blnSkt)
                            {
                                value = s3200.SotoZeiGokei;
                            }
                            else
                            {
                                value = s3200.SotoZeigaku;
                            }
                        }
                    }
                    break;
                case BES3200.DataKubunType.DenpyoShohizei:
                case BES3200.DataKubunType.DenpyoZeiritsuShohizei:
                case BES3200.DataKubunType.Key2Shohizei:
                case BES3200.DataKubunType.Key2ZeiritsuShohizei:
                case BES3200.DataKubunType.Key1Shohizei:
                case BES3200.DataKubunType.Key1ZeiritsuShohizei:
                case BES3200.DataKubunType.KikanKeiShohizei:
                case BES3200.DataKubunType.KikanKeiZeiritsuShohizei:
                    // Tax rows carry a value only for SotoZeiNoToru, taken from the Uchi fields.
                    // Under any other ZeiCalcOutput they return null and print as blank.
                    if (s3200.ZeiCalcOutput == ZeiCalcOutputType.SotoZeiNoToru)
                    {
                        if (blnSkt)
                        {
                            value = s3200.UchiZeiGokei;
                        }
                        else
                        {
                            value = s3200.UchiZeigaku;
                        }
                    }
                    break;
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// 印刷用の消費税を取得する
        /// </summary>
        /// <param name="outputEntity">発注一覧表帳票エンティティ</param>
        /// <param name="dataKubunType">データ区分</param>
        /// <param name="condition">出力条件</param>
        /// <returns>消費税</returns>
        public string GetShohizeiPrintText(S3200OutputEntity outputEntity, BES3200.DataKubunType dataKubunType, 
            BES3200Condition condition)
        {
            var text = string.Empty;

            // Reads the Syohizei already stored on the entity instead of recomputing it;
            // AddEntityList sets that value just before calling this. A null value prints blank on
            // tax rows and as the non-taxable label on every other row type.
            if (outputEntity.Syohizei == null)
            {
                switch (dataKubunType)
                {
                    case BES3200.DataKubunType.DenpyoShohizei:
                    case BES3200.DataKubunType.DenpyoZeiritsuShohizei:
                    case BES3200.DataKubunType.Key2Shohizei:
                    case BES3200.DataKubunType.Key2ZeiritsuShohizei:
                    case BES3200.DataKubunType.Key1Shohizei:
                    case BES3200.DataKubunType.Key1ZeiritsuShohizei:
                    case BES3200.DataKubunType.KikanKeiShohizei:
                    case BES3200.DataKubunType.KikanKeiZeiritsuShohizei:
                        text = "";
                        break;
                    default:
                        text = "非課税";
                        break; 
                }
            }
            else
            {
                // Non-null values are formatted with isPrint true and isCopy false.
                text = GetShohizeiText(outputEntity, (decimal)outputEntity.Syohizei, false, true, condition);
            }

            return text;
        }

        /// <summary>
        /// 画面上の消費税を取得する
        /// </summary>
        /// <param name="s3200">発注一覧表ワーク</param>
        /// <param name="dataKubunType">データ区分</param>
        /// <param name="isCopy">コピー文字列か</param>
        /// <returns>消費税</returns>
        public string GetShohizeiDisplayText(BES3200 s3200, BES3200.DataKubunType dataKubunType, bool isCopy)
        {
            string displayString = string.Empty;

            // Recomputes the tax from CurrentCondition rather than reading a stored value, so the
            // screen follows the current condition's date bounds and CanUseDenkei.
            decimal? value = GetShohizei(s3200, this.CurrentCondition);

            if (value == null)
            {
                switch (dataKubunType)
                {
                    case BES3200.DataKubunType.DenpyoShohizei:
                    case BES3200.DataKubunType.DenpyoZeiritsuShohizei:
                    case BES3200.DataKubunType.Key2Shohizei:
                    case BES3200.DataKubunType.Key2ZeiritsuShohizei:
                    case BES3200.DataKubunType.Key1Shohizei:
                    case BES3200.DataKubunType.Key1ZeiritsuShohizei:
                    case BES3200.DataKubunType.KikanKeiShohizei:
                    case BES3200.DataKubunType.KikanKeiZeiritsuShohizei:
                        displayString = "";
                        break;
                    default:
                        displayString = "非課税";
                        break;
                }
            }
            else
            {
                // isPrint is false here, so the copy format is used when isCopy is set and the
                // screen format otherwise.
                displayString = GetShohizeiText(s3200, (decimal)value, isCopy, false, base.CurrentCondition);
            }

            return displayString;
        }
        
        /// <summary>
        /// 消費税の文字列を取得する
        /// </summary>
        /// <param name="s3200">発注一覧表ワーク</param>
        /// <param name="zei">消費税</param>
        /// <param name="isCopy">コピー文字列か</param>
        /// <param name="isPrint">印刷用か</param>
        /// <param name="condition">出力条件</param>
        /// <returns>消費税の文字列</returns>
        private string GetShohizeiText(BES3200 s3200, decimal zei, bool isCopy
                                    , bool isPrint, BES3200Condition condition)
        {
            var shohizeiText = string.Empty;
            var displayText = string.Empty;

            // Uses the same blnSkt rule as GetShohizei. In the branches below, both of its
            // branches build the same bracket string, so the text depends only on DataKubun,
            // ZeiCalcOutput and ZeikomiKubun.
            bool blnSkt = condition.CanUseDenkei;
            if (condition.NokiDateFrom != 0 || condition.NokiDateTo != 0)
            {
                blnSkt = false;
            }
            // The copy format wins over the print format when both flags are true.
            if (isCopy)
            {
                displayText = ClTool.GetCopyValueString(zei, Digit.Zero);
                // Right-aligns the copy value in 15 characters: a 4-character value gets 11
                // leading spaces, and a value longer than 15 is left as it is.
                displayText = displayText.PadLeft(15, ' ');
            }
            else if (isPrint)
            {
                // The print and screen formats both use MinusWithSeparater with zero decimals,
                // through different helpers.
                displayText =
                    PelrinixStringTool.UsingData(zei, Digit.Zero, NumericEditType.MinusWithSeparater);
            }
            else
            {
                displayText = ClTool.GetDisplayString(zei, Digit.Zero, NumericEditType.MinusWithSeparater);
            }

            switch (s3200.DataKubun)
            {
                // Detail rows wrap SotoZei amounts in angle brackets and the others in
                // parentheses. A zero rate leaves the text empty, but GetShohizei already returns
                // null in that case, so neither caller reaches this with a zero rate.
                case BES3200.DataKubunType.MeisaiRow:
                    if (s3200.ZeiRitsu != 0)
                    {
                        if (s3200.ZeikomiKubun == TaxType.SotoZei)
                        {
                            shohizeiText = "<" + displayText + ">";
                        }
                        else
                        {
                            shohizeiText = "(" + displayText + ")";
                        }
                    }
                    break;
                case BES3200.DataKubunType.DenpyoKei:
                case BES3200.DataKubunType.DenpyoZeiritsuUchiwake:
                case BES3200.DataKubunType.Key2Kei:
                case BES3200.DataKubunType.Key2ZeiritsuUchiwake:
                case BES3200.DataKubunType.Key1Kei:
                case BES3200.DataKubunType.Key1ZeiritsuUchiwake:
                case BES3200.DataKubunType.KikanKei:
                case BES3200.DataKubunType.KikanKeiZeiritsuUchiwake:
                    // Total rows: SotoZeiTakasyo gives parentheses, and every other setting except
                    // UchiZeiNaiNoToru gives angle brackets. This matches which fields GetShohizei
                    // picked, so the bracket style marks Uchi figures against Soto figures.
                    if (s3200.ZeiCalcOutput != ZeiCalcOutputType.UchiZeiNaiNoToru)
                    {
                        if (s3200.ZeiCalcOutput == ZeiCalcOutputType.SotoZeiTakasyo)
                        {
                            if (blnSkt)
                            {
                                shohizeiText = "(" + displayText + ")";
                            }
                            else
                            {
                                shohizeiText = "(" + displayText + ")";
                            }
                        }
                        else
                        {
                            if (blnSkt)
                            {
                                shohizeiText = "<" + displayText + ">";
                            }
                            else
                            {
                                shohizeiText = "<" + displayText + ">";
                            }
                        }
                    }
                    break;
                case BES3200.DataKubunType.DenpyoShohizei:
                case BES3200.DataKubunType.DenpyoZeiritsuShohizei:
                case BES3200.DataKubunType.Key2Shohizei:
                case BES3200.DataKubunType.Key2ZeiritsuShohizei:
                case BES3200.DataKubunType.Key1Shohizei:
                case BES3200.DataKubunType.Key1ZeiritsuShohizei:
                case BES3200.DataKubunType.KikanKeiShohizei:
                case BES3200.DataKubunType.KikanKeiZeiritsuShohizei:
                    // Tax rows get parentheses only for SotoZeiNoToru, the one case in which
                    // GetShohizei returns a value for them.
                    if (s3200.ZeiCalcOutput == ZeiCalcOutputType.SotoZeiNoToru)
                    {
                        if (blnSkt)
                        {
                            shohizeiText = "(" + displayText + ")";
                        }
                        else
                        {
                            shohizeiText = "(" + displayText + ")";
                        }
                    }
                    break;
                default:
                    break;
            }

            // Returns an empty string for any DataKubun not listed above.
            return shohizeiText;
        }

        /// <summary>
        /// 印刷用の消費税率テキストを取得する。
        /// </summary>
        /// <param name="source">発注一覧表</param>
        /// <returns>印刷用の消費税率</returns>
        private string GetZeiRitsuPrintText(BES3200 source)
        {
            string text;
            // Detail rows with a non-zero rate print the rate in percentage format. Breakdown rows
            // do the same, or print the non-taxable label for a zero rate unless ZeiCalcOutput is
            // UchiZeiNaiNoToru. All other rows print nothing.
            if (source.DataKubun == BES3200.DataKubunType.MeisaiRow &&
                    source.ZeiRitsu != 0)
            {
                text = ClTool.GetDisplayString(source.ZeiRitsu, Digit.Zero,
                                                        NumericEditType.Percentage);

            }
            else if (source.DataKubun == BES3200.DataKubunType.DenpyoZeiritsuUchiwake ||
                     source.DataKubun == BES3200.DataKubunType.Key2ZeiritsuUchiwake ||
                     source.DataKubun == BES3200.DataKubunType.Key1ZeiritsuUchiwake ||
                    source.DataKubun == BES3200.DataKubunType.KikanKeiZeiritsuUchiwake)
            {
                if (source.ZeiRitsu != 0)
                {
                    text = ClTool.GetDisplayString(source.ZeiRitsu, Digit.Zero,
                                                        NumericEditType.Percentage);
                }
                else if (source.ZeiCalcOutput != ZeiCalcOutputType.UchiZeiNaiNoToru)
                {
                    text = "非課税";
                }
                else
                {
                    text = string.Empty;
                }
            }
            else
            {
                text = string.Empty;
            }
            return text;
        }

        /// <summary>
        /// 消費税率を取得する。
        /// </summary>
        /// <param name="source">発注一覧表</param>
        /// <returns>消費税率</returns>
        public string GetZeiRitsuDisplayText(BES3200 source)
        {
            string text;
            // Follows the same branches as GetZeiRitsuPrintText, but formats the rate through
            // EditZeiSyubetsuWithoutPercent, which also receives the row's ShireZeiSyubetsu and
            // the system's reduced-rate mark.
            if (source.DataKubun == BES3200.DataKubunType.MeisaiRow &&
                    source.ZeiRitsu != 0)
            {
                text = KomokuEdit.EditZeiSyubetsuWithoutPercent(source.ZeiRitsu,
                       source.ShireZeiSyubetsu, base.SysInfo.KeigenZeiritsuMark);
            }
            else if (source.DataKubun == BES3200.DataKubunType.DenpyoZeiritsuUchiwake ||
                             source.DataKubun == BES3200.DataKubunType.Key2ZeiritsuUchiwake ||
                             source.DataKubun == BES3200.DataKubunType.Key1ZeiritsuUchiwake ||
                    source.DataKubun == BES3200.DataKubunType.KikanKeiZeiritsuUchiwake)
            {
                if (source.ZeiRitsu != 0)
                {
                    text = KomokuEdit.EditZeiSyubetsuWithoutPercent(source.ZeiRitsu,
                                                            source.ShireZeiSyubetsu, base.SysInfo.KeigenZeiritsuMark);
                }
                else if (source.ZeiCalcOutput != ZeiCalcOutputType.UchiZeiNaiNoToru)
                {
                    text = "非課税";
                }
                else
                {
                    text = string.Empty;
                }
            }
            else
            {
                text = string.Empty;
            }
            return text;
        }
        #endregion

        #region 出力

        /// <summary>
        /// 改ページのキーとなるIDリスト：１
        /// </summary>
        /// <returns>改ページのキーとなるIDリスト：１</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Key1 choices for this report. Compared with GetOutputRangeIDList, this list adds
            // Torihikisaki, TorihikisakiFurigana and ShohinFurigana.
            return new List<KomokuID>()
            {
                KomokuID.NoNashi,
                KomokuID.Torihikisaki,
                KomokuID.TorihikisakiFurigana,
                KomokuID.Shiiresaki,
                KomokuID.Shohin,
                KomokuID.ShohinFurigana,
                KomokuID.Kanjyokamoku,
                KomokuID.Zaiko,
                KomokuID.SyohinKubun,
                KomokuID.ZeiKubun,
                KomokuID.ShohinBunrui1,
                KomokuID.ShohinBunrui2,
                KomokuID.ShohinBunrui3,
                KomokuID.ShohinBunrui4,
                KomokuID.ShohinBunrui5,
                KomokuID.ShiiresakiBunrui1,
                KomokuID.ShiiresakiBunrui2,
                KomokuID.ShiiresakiBunrui3,
                KomokuID.ShiiresakiBunrui4,
                KomokuID.ShiiresakiBunrui5,
                KomokuID.Soko,
                KomokuID.Kikaku,
                KomokuID.SyohinKomoku1,
                KomokuID.SyohinKomoku2,
                KomokuID.SyohinKomoku3,
                KomokuID.Project,
                KomokuID.Color,
                KomokuID.Size,
                KomokuID.Bumon,
            };
        }

        /// <summary>
        /// 改ページのキーとなるIDリスト：２
        /// </summary>
        /// <returns>改ページのキーとなるIDリスト：２</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Key2 has two choices. AddEntityList treats Shohin one way and anything else the
            // other way when building the Key3 columns, and GetInvisibleTypeList checks each
            // choice by name.
            return new List<KomokuID>()
            {
                KomokuID.Shiiresaki,
                KomokuID.Shohin,
            };
        }

        /// <summary>
        /// 改ページのキーとなるIDリスト：３
        /// </summary>
        /// <returns>改ページのキーとなるIDリスト：３</returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            // No Key3 choices are offered.
            return new List<KomokuID>()
            {
            };
        }

        /// <summary>
        /// 集計の単位となるキーの列挙
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID>()
            {
                KomokuID.NoNashi,
                KomokuID.Shiiresaki,
                KomokuID.Shohin,
                KomokuID.Kanjyokamoku,
                KomokuID.Zaiko,
                KomokuID.SyohinKubun,
                KomokuID.ZeiKubun,
                KomokuID.ShohinBunrui1,
                KomokuID.ShohinBunrui2,
                KomokuID.ShohinBunrui3,
                KomokuID.ShohinBunrui4,
                KomokuID.ShohinBunrui5,
                KomokuID.ShiiresakiBunrui1,
                KomokuID.ShiiresakiBunrui2,
                KomokuID.ShiiresakiBunrui3,
                KomokuID.ShiiresakiBunrui4,
                KomokuID.ShiiresakiBunrui5,
                KomokuID.Soko,
                KomokuID.Kikaku,
                KomokuID.SyohinKomoku1,
                KomokuID.SyohinKomoku2,
                KomokuID.SyohinKomoku3,
                KomokuID.Project,
                KomokuID.Color,
                KomokuID.Size,
                KomokuID.Bumon
            };
        }

        /// <summary>
        /// コラム項目名リストを取得する
        /// </summary>
        /// <returns>コラム項目名リスト</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // A new list is built on each call, so a caller's changes do not carry into later
            // calls.
            return new List<KomokuItem>()
            {
                new KomokuItem("TreeView"),                         /* ツリービューのイメージ */
                new KomokuItem("HachusakiKey"),                     /* 発注先キー */
                new KomokuItem("SyohinKey"),                        /* 商品キー */
                new KomokuItem("HachusakiHoho"),                    /* 発注方法 */
                new KomokuItem("Hachubi"),                          /* 発注日 */
                new KomokuItem("Noki"),                             /* 納期 */
                new KomokuItem("ChumonNo"),                         /* 注文番号 */
                new KomokuItem("ChumonNo2"),                        /* 注文番号2 */
                new KomokuItem("BumonCode"),                        /* 部門コード */
                new KomokuItem("TantousyaCode"),                    /* 担当者コード */
                new KomokuItem("SokoCode"),                         /* 倉庫コード */
                new KomokuItem("TaniKubun"),                        /* 単位区分 */
                new KomokuItem("Irisu"),                            /* 入数 */
                new KomokuItem("Hakosu"),                           /* 箱数 */
                new KomokuItem("Hachusu"),                          /* 発注数 */
                new KomokuItem("Tani"),                             /* 単位 */
                new KomokuItem("TaniKubun1JuchuHachuSu"),           /* 「発注数」　「受注数」 */
                new KomokuItem("TaniKubun1Tani"),                   /* 「単位」　「受注単位」 */
                new KomokuItem("Tanka"),                            /* 単価 */
                new KomokuItem("HachuKingaku_ZeikomiMark"),         /* 発注金額・税込マーク */
                new KomokuItem("ZeiRitsu_KeigenZeiRitsuMark"),      /* 税率・軽減税率マーク */
                new KomokuItem("Syohizei"),                         /* 消費税 */
                new KomokuItem("NyukaMark"),                        /* 入荷マーク */
                new KomokuItem("HachuZansu"),                       /* 発注残数 */
                new KomokuItem("TaniKubun1JuchuHachuZansu"),        /* 「発注残数」　「受注残数」 */
                new KomokuItem("HachuZandaka"),                     /* 発注残高 */
                new KomokuItem("SyohinKomoku1"),                    /* 商品項目１ */
                new KomokuItem("SyohinKomoku2"),                    /* 商品項目２ */
                new KomokuItem("SyohinKomoku3"),                    /* 商品項目３ */
                new KomokuItem("ShireKomoku1"),                     /* 仕入項目１ */
                new KomokuItem("ShireKomoku2"),                     /* 仕入項目２ */
                new KomokuItem("ShireKomoku3"),                     /* 仕入項目３ */
                new KomokuItem("SyohinMei2"),                       /* 商品名２ */
                new KomokuItem("Biko"),                             /* 備考 */
                new KomokuItem("Kikaku"),                           /* 規格 */
                new KomokuItem("Color"),                            /* カラー */
                new KomokuItem("Size"),                             /* サイズ */ 
            };
        }

        /// <summary>
        /// 帳票ビュー状態用個別ワーカー生成
        /// </summary>
        /// <param name="condition">抽出条件</param>
        /// <param name="outputCondition">帳票出力条件</param>
        /// <returns>帳票ビュー状態用個別ワーカー</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BES3200Condition condition,
                                                                     ClTools.OutputConditionEx outputCondition)
        {
            // Each display run gets a fresh OutputWorkerState holding the condition and the output
            // settings; the DisplayViewState property casts back to this type.
            return new OutputWorkerState(condition, outputCondition);
        }


        /// <summary>
        /// 集計処理実行
        /// </summary>
        /// <param name="condition">抽出条件</param>
        /// <returns>集計処理結果</returns>
        protected override BusinessResult CalculateOutput(BES3200Condition condition)
        {
            // Serves the screen path; the print path calls the same proxy method again from
            // OutputHelper.
            return CPS3200Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// <summary>
        /// 起動メインビュー生成
        /// </summary>
        /// <param name="view">帳票起動メインビュー</param>
        /// <param name="resultBase">結果情報</param>
        /// <param name="state">バックグラウンド処理から引き継がれる情報</param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            var result = resultBase as BusinessEntityResult<List<BES3200>>;
            var document = (ViewDocument)view;

            // AllResult keeps the rows as returned, and ReportResult gets the filtered and edited
            // rows from CreateDisplayData. Both lists are cleared before they are refilled, so a
            // rerun replaces their contents instead of appending.
            document.AllResult.Clear();
            document.AllResult.AddRange(result.Target);

            document.ReportResult.Clear();
            document.ReportResult.AddRange(this.CreateDisplayData(result.Target));
        }

        /// <summary>
        /// 帳票出力ドキュメントの取得
        /// </summary>
        /// <param name="OutputCondition"></param>
        /// <returns></returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The document class follows InjiTypeSyohin, the same switch that
            // GetOutputDesignLayout and GetOutputDesignLayoutExcel use.
            if (base.CurrentCondition.InjiTypeSyohin == true)
            {
                return new ReportOutputDocumentSyohin();
            }
            else
            {
                //仕入
                return new ReportOutputDocumentShire();
            }
        }

        /// <summary>
        /// 帳票出力実行ヘルパメソッド
        /// </summary>
        /// <param name="context">ワーカー処理の状態を持つオブジェクト</param>
        /// <param name="workerState">ワーカー側の状態</param>
        /// <param name="outputEngine"></param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            bool returnValue;
            // The engine itself is the document handed to OutputHelper, and AddEntityList is the
            // callback that feeds it. A false result (cancel, error or failed feed) sets
            // outputEngine.Cancel.
            returnValue = OutputHelper(context, (OutputWorkerState)workerState, outputEngine, AddEntityList);
            if (returnValue == false)
            {
                outputEngine.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// 出力ヘルパ
        /// </summary>
        /// <typeparam name="T">出力形式</typeparam>
        /// <param name="context">ワーカー処理の状態を持つオブジェクト</param>
        /// <param name="state">ワーカー側の状態</param>
        /// <param name="document">帳票出力ドキュメント</param>
        /// <param name="addS3200List">出力するSQLの結果</param>
        /// <returns>処理結果</returns>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document,
                                                                   Func<T, List<BES3200>, bool> addS3200List)
        {
            // Returns true only when none of the three cancel checks fired, the calculation did
            // not report Error, and the feed callback succeeded.
            bool returnValue = false;

            BES3200Condition condition = state.Condition;

            // Cancel is checked before the proxy call, after it and after feeding; a cancel during
            // the call discards that call's result.
            if (context.Cancel)
            {
                return returnValue;
            }

            // Runs the calculation again with the worker state's condition rather than reusing the
            // rows shown on screen.
            var result = CPS3200Factory.Create().CalculateOutput(this.CallerId, condition);
            if (context.Cancel)
            {
                return returnValue;
            }

            if (result.Status == BusinessStatus.Normal)
            {
                // The progress maximum is the raw row count, taken before AddEntityList drops any
                // rows.
                context.MaximumProgressValue = result.Target.Count;

                if (addS3200List(document, result.Target) == false)
                {
                    return returnValue;
                }
            }
            else if (result.Status == BusinessStatus.Error)
            {
                // The error result is stored on the state. A status that is neither Normal nor
                // Error skips both branches and still ends with true, having fed no rows.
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
        /// レイアウトエディタ生成
        /// </summary>
        /// <returns>帳票デザイン</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string settingKey;
            PelrinixReportLayoutEditor editor;
            // The setting key and the editor class both follow InjiTypeSyohin.
            if (this.CurrentCondition.InjiTypeSyohin == true)
            {
                //商品
                settingKey = "TORMETO.Pelrinix.S3200.Syohin.OutputDesign";
                editor = new LayoutEditorS3200Syohin(this.CurrentCondition);
            }
            else
            {
                //仕入
                settingKey = "TORMETO.Pelrinix.S3200.Shire.OutputDesign";
                editor = new LayoutEditorS3200Shire(this.CurrentCondition);
            }

            // The footer line is shown when the user or the date is output, and hidden when
            // neither is.
            var designLayout = editor.Edit(this.CallerId, settingKey);
            //レイアウト上の都合で日時･ﾕｰｻﾞで処理を切る
            designLayout.FooterLineVisible = this.OutputCondition.OtherOutputCondition.IsOutputUser ||
                                     this.OutputCondition.OtherOutputCondition.IsOutputDate;

            return designLayout;
        }

        /// <summary>
        /// 色を設定
        /// </summary>
        /// <param name="outputEngine">帳票印刷エンジン</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Maps ColorSetting positions onto named pen and colour types in the design layout.
            // Index 6 is not used, matching the empty slot in ColorItemName, and ColorSetting must
            // hold at least nine entries.
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["DenpyoTotal"].ForeColor = this.OutputCondition.ColorSetting[3];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = this.OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = this.OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
        }

        #endregion

        #region 発注一覧表

        /// <summary>
        /// 発注一覧表出力形式データ流し込み
        /// </summary>
        /// <param name="engine">帳票印刷エンジン</param>
        /// <param name="addList">発注一覧表リスト</param>
        /// <returns>出力形式データ流し込みが成功したか</returns>
        private bool AddEntityList(OutputEngine engine, List<BES3200> addList)
        {
            // Builds the records for one engine document. Rows are added to OutputTarget in input
            // order and sent in a single AddRecords call at the end.
            List<S3200OutputEntity> OutputTarget = new List<S3200OutputEntity>();

            // The condition is the first element of the document header, which must be a
            // List<BES3200Condition>. It can differ from CurrentCondition, so every check below
            // uses it.
            BES3200Condition condition = ((List<BES3200Condition>)engine.Document.Header)[0];

            // viewKingakuRow, isExcel and blnSkt are computed once for the whole list.
            bool viewKingakuRow = CheckKingakuRow(condition);
            // Spreadsheet output leaves out title rows, every tax-amount row and the extra note
            // rows; detail rows and the total rows are kept.
            bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;
            // Uses the same blnSkt rule as GetShohizei; here it decides whether total rows print
            // Gokei in the HachuKingaku column.
            bool blnSkt = condition.CanUseDenkei;
            if (condition.NokiDateFrom != 0 || condition.NokiDateTo != 0)
            {
                blnSkt = false;
            }

            // A null list still reaches AddRecords and ExecuteCurrentDocument, with no records.
            if (addList != null)
            {
                // A fresh note queue for this call; it starts with IsDefault false until the first
                // Kubun1 or MeisaiRow clears it. isOutputDenpyoTotalUchiwake records whether a
                // slip tax-rate breakdown row has been printed since the last detail row.
                DenkeiCondition denkeiCondition = new DenkeiCondition();
                bool isOutputDenpyoTotalUchiwake = false;
                addList.ForEach(S3200 =>
                {
                    //出力用エンティティに出力用の値を設定
                    S3200OutputEntity OutputEntity = new S3200OutputEntity(S3200);

                    // Each case decides whether OutputEntity is added; kinds not listed fall to
                    // default and are left out.
                    switch (OutputEntity.DataKubun)
                    {
                        case BES3200.DataKubunType.Kubun1:
                            //行区分が１の場合
                            denkeiCondition.Clear();
                            OutputEntity.IsKingakuRow = viewKingakuRow;
                            // Title rows are skipped entirely for spreadsheet output. For other
                            // outputs, Key2Title is a marker followed by the edited Key2 code and
                            // names.
                            if (isExcel == false)
                            {
                                OutputEntity.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2,
                                                base.SysInfo, OutputEntity.Key2Code, OutputEntity.Key2Mei1, OutputEntity.Key2Mei2);
                                OutputTarget.Add(OutputEntity);
                            }
                            break;
                        case BES3200.DataKubunType.MeisaiRow:
                            //行区分が１０の場合
                            denkeiCondition.Clear();
                            // ZeikoMaster rows: a non-zero Hachusu sets the fixed unit string, and
                            // a zero Hachusu clears Tani.
                            if (OutputEntity.MasterKubun == MasterType.ZaikoMaster)
                            {
                                //在庫マスタの時
                                if (OutputEntity.Hachusu != 0)
                                {
                                    //発注数が0ではなかったら
                                    OutputEntity.Tani = "％ﾚｽ";
                                }
                                else
                                {
                                    OutputEntity.Tani = string.Empty;
                                }
                            }

                            //名称の設定
                            if (condition.Key2 == KomokuID.Shohin)
                            {
                                //キー２が商品のとき
                                // 集計キー2Mei2の初期化
                                var mei2 = string.Empty;

                                // 商品→発注先
                                OutputEntity.Key3Code = OutputEntity.HachusakiCode;
                                // With Key2 Shohin, Key3 holds the ordering party. Spreadsheet
                                // output keeps the raw names; other outputs join the code with
                                // name 1 and indent name 2.
                                if (isExcel)
                                {
                                    /* 出力先がEXCELの場合 */
                                    OutputEntity.Key3Mei1 = OutputEntity.HachusakiMei1;
                                    OutputEntity.Key3Mei2 = OutputEntity.HachusakiMei2;
                                }
                                else
                                {
                                    /* 出力先がEXCEL以外の場合 */
                                    /* 発注先名１と発注先名2を編集して設定する */
                                    OutputEntity.Key3Mei1 = KomokuEdit.EditCode(KomokuID.Shiiresaki, base.SysInfo, OutputEntity.HachusakiCode, OutputEntity.HachusakiMei1);
                                    // mei2 is empty, so PadLeft yields ShireKeta + 6 spaces ahead
                                    // of HachusakiMei2. Example: ShireKeta 5 gives 11 spaces.
                                    OutputEntity.Key3Mei2 = mei2.PadLeft(SysInfo.ShireKeta + 2 + 4) + OutputEntity.HachusakiMei2;
                                }
                            }
                            else
                            {
                                /* 発注先→商品となる場合 */
                                OutputEntity.Key3Code = OutputEntity.SyohinCode;
                                // Otherwise Key3 holds the product, and the code is joined to the
                                // name only for non-spreadsheet output with IsScd set.
                                // GetInvisibleTypeList likewise hides ColKey3Code for Key2
                                // Shiiresaki when IsScd is false.
                                if (isExcel == false && condition.IsScd == true)
                                {
                                    /* 出力先がEXCEL以外で商品コードを印字する場合 */
                                    OutputEntity.Key3Mei1 = KomokuEdit.EditCode(KomokuID.Shohin, base.SysInfo, OutputEntity.SyohinCode, OutputEntity.SyohinMei);
                                }
                                else
                                {
                                    /* 出力先がEXCELの場合もしくは商品コードを印字しない場合 */
                                    OutputEntity.Key3Mei1 = OutputEntity.SyohinMei;
                                }
                                OutputEntity.Key3Mei2 = string.Empty;
                            }
                            // Detail rows are always added. They also reset
                            // isOutputDenpyoTotalUchiwake, so one slip's breakdown state does not
                            // carry into the next slip.
                            OutputTarget.Add(OutputEntity);
                            //明細行を出力したので、ﾌﾗｸﾞを降ろす
                            isOutputDenpyoTotalUchiwake = false;
                            break;
                        //ここから下が制御行
                        case BES3200.DataKubunType.DenpyoZeiritsuUchiwake:
                            //税率別内訳を印字する条件が立っていたら
                            if (condition.IsZeiRitsu == true && condition.IsZeiRitsuBetsuUchiwake == true)
                            {
                                //1.電計備考があったら備考を出力する
                                if (denkeiCondition.IsDefault && viewKingakuRow == true)
                                {
                                    // The queue is filled here only when the amount rows are
                                    // visible. Otherwise it stays empty, GetNextDenkeiDataType
                                    // returns None and DenpyoTotal is empty.
                                    SetDenkeiCondition(OutputEntity, denkeiCondition, true);
                                }

                                // Breakdown rows print their note in DenpyoTotal, taking the next
                                // queued type.
                                OutputEntity.IsDispDenpyoTotal = true;
                                OutputEntity.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), OutputEntity, true);

                                // With blnSkt set, total rows print Gokei in the HachuKingaku
                                // column; the later total cases repeat this.
                                if (blnSkt)
                                {
                                    OutputEntity.HachuKingaku = OutputEntity.Gokei;
                                }

                                if (viewKingakuRow == true)
                                {
                                    //2.金額行を見てよいなら出力する
                                    OutputTarget.Add(OutputEntity);
                                    // Set only when the breakdown row is actually added; the
                                    // DenpyoKei case reads it.
                                    isOutputDenpyoTotalUchiwake = true;
                                }
                            }
                            break;
                        case BES3200.DataKubunType.DenpyoKei:
                            //小計行を見る条件が立っていたら
                            if (condition.IsGokei == true)
                            {
                                //1.電計備考があったら備考を出力する
                                if (denkeiCondition.IsDefault && viewKingakuRow == true)
                                {
                                    SetDenkeiCondition(OutputEntity, denkeiCondition, true);
                                }
                                //2.税率別内訳する条件が立っていなかったら見ない
                                if (isExcel == false && condition.IsZeiRitsu == true &&
                                                     condition.IsZeiRitsuBetsuUchiwake == true &&
                                                     isOutputDenpyoTotalUchiwake == true)
                                {
                                    //前に見てたら小計電計行を見る
                                    OutputEntity.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), OutputEntity, true);
                                    // When a breakdown row was printed earlier, a separate record
                                    // built from this entity carries one note before the total
                                    // row. Example: with Tekiyo, Spot and Project queued, the
                                    // breakdown row took Tekiyo, this extra record gets Spot, and
                                    // the total row below gets Project.
                                    OutputTarget.Add(new S3200OutputEntity(OutputEntity));
                                }

                                OutputEntity.IsDispDenpyoTotal = true;
                                // The total row then takes the following note; with no notes left,
                                // it gets an empty DenpyoTotal.
                                OutputEntity.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), OutputEntity, true);

                                if (blnSkt)
                                {
                                    OutputEntity.HachuKingaku = OutputEntity.Gokei;
                                }

                                if (viewKingakuRow == true)
                                {
                                    //3.金額行を見てよいなら出力する
                                    OutputTarget.Add(OutputEntity);
                                }
                            }
                            break;
                        case BES3200.DataKubunType.DenpyoZeiritsuShohizei:
                            //税率別内訳する＋税率別内訳を印字する＋税区分あり
                            if (isExcel == false && condition.IsZeiRitsu == true &&
                                                          condition.IsZeiRitsuBetsuUchiwake == true &&
                                                          condition.IsZei == true)
                            {
                                // Slip tax rows consume a note only when they are printed and
                                // never fill the queue; spreadsheet output drops them.
                                OutputEntity.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), OutputEntity, true);
                                OutputTarget.Add(OutputEntity);
                            }
                            break;
                        case BES3200.DataKubunType.DenpyoShohizei:
                            //税区分あり＋小計行を見る条件
                            if (isExcel == false && condition.IsZei == true && condition.IsGokei == true)
                            {
                                OutputEntity.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), OutputEntity, true);
                                OutputTarget.Add(OutputEntity);
                            }
                            break;
                        case BES3200.DataKubunType.DenpyoDenkei:
                            //残りの電計備考を出力する
                            if (denkeiCondition.IsDefault)
                            {
                                // Fills the queue if it is still cleared, for example when IsGokei
                                // was false and the total row did nothing. Unlike the total rows,
                                // this case does not check viewKingakuRow.
                                SetDenkeiCondition(OutputEntity, denkeiCondition, true);
                            }
                            if (isExcel == false)
                            {
                                // Each remaining note becomes its own record built from the
                                // current entity, with DenpyoTotal set to that note; the
                                // DenpyoDenkei row itself is not added. In spreadsheet output the
                                // notes stay queued until the next Kubun1 or MeisaiRow clears
                                // them.
                                while (denkeiCondition.RowCount > 0)
                                {
                                    OutputEntity.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), OutputEntity, true);
                                    OutputTarget.Add(new S3200OutputEntity(OutputEntity));
                                }
                            }
                            break;
                        case BES3200.DataKubunType.Key2ZeiritsuUchiwake:
                            //税率別以下を印刷する条件＋金額行を見てよい場合
                            if (condition.IsZeiRitsu == true && 
                                condition.IsZeiRitsuBetsuUchiwake == true && 
                                viewKingakuRow == true)
                            {
                                if (blnSkt)
                                {
                                    OutputEntity.HachuKingaku = OutputEntity.Gokei;
                                }
                                // Key-level captions come from the Key2 or Key1 item through
                                // EditBunruiId; each key-level breakdown row and total row also
                                // needs viewKingakuRow.
                                OutputEntity.Key2TotalCaption =
                                    KomokuEdit.EditBunruiId(condition.Key2, base.SysInfo, true);
                                OutputTarget.Add(OutputEntity);
                            }
                            break;
                        case BES3200.DataKubunType.Key2Kei:
                            //小計行を見る条件＋金額行を見てよい場合
                            if (condition.IsGokei == true && viewKingakuRow == true)
                            {
                                if (blnSkt)
                                {
                                    OutputEntity.HachuKingaku = OutputEntity.Gokei;
                                }
                                OutputEntity.Key2TotalCaption =
                                        KomokuEdit.EditBunruiId(condition.Key2, base.SysInfo, true);
                                OutputTarget.Add(OutputEntity);
                            }
                            break;
                        case BES3200.DataKubunType.Key1ZeiritsuUchiwake:
                            //税率別内訳する＋税率別内訳を印字する＋金額行を見てよい場合
                            if (condition.IsZeiRitsu == true && 
                                condition.IsZeiRitsuBetsuUchiwake == true && 
                                viewKingakuRow == true)
                            {
                                if (blnSkt)
                                {
                                    OutputEntity.HachuKingaku = OutputEntity.Gokei;
                                }
                                OutputEntity.Key1TotalCaption = 
                                        KomokuEdit.EditBunruiId(condition.Key1, base.SysInfo, true);
                                OutputTarget.Add(OutputEntity);
                            }
                            break;
                        case BES3200.DataKubunType.Key1Kei:
                            //小計行を見る条件＋金額行を見てよい場合
                            if (condition.IsGokei == true && viewKingakuRow == true)
                            {
                                if (blnSkt)
                                {
                                    OutputEntity.HachuKingaku = OutputEntity.Gokei;
                                }
                                OutputEntity.Key1TotalCaption = 
                                        KomokuEdit.EditBunruiId(condition.Key1, base.SysInfo, true);
                                OutputTarget.Add(OutputEntity);
                            }
                            break;
                        // Period rows use CheckKingakuRowKikankei on the header condition instead
                        // of viewKingakuRow, and set no caption.
                        case BES3200.DataKubunType.KikanKeiZeiritsuUchiwake:
                            //税率別内訳する＋税率別内訳を印字する＋期間の小計
                            if (condition.IsZeiRitsu == true &&
                                condition.IsZeiRitsuBetsuUchiwake == true &&
                                CheckKingakuRowKikankei(condition) == true)
                            {
                                if (blnSkt)
                                {
                                    OutputEntity.HachuKingaku = OutputEntity.Gokei;
                                }
                                OutputTarget.Add(OutputEntity);
                            }
                            break;
                        case BES3200.DataKubunType.KikanKei:
                            //小計行を見る＋期間の小計
                            if (condition.IsGokei == true && CheckKingakuRowKikankei(condition) == true)
                            {
                                if (blnSkt)
                                {
                                    OutputEntity.HachuKingaku = OutputEntity.Gokei;
                                }
                                OutputTarget.Add(OutputEntity);
                            }
                            break;
                        // These tax rows need IsGokei and IsZei, print only outside spreadsheet
                        // output, and do not consult viewKingakuRow.
                        case BES3200.DataKubunType.Key2Shohizei:
                        case BES3200.DataKubunType.Key1Shohizei:
                        case BES3200.DataKubunType.KikanKeiShohizei:
                            //小計行を見る条件＋税区分ありの場合
                            if (condition.IsGokei == true && condition.IsZei == true)
                            {
                                if (isExcel == false)
                                {
                                    OutputTarget.Add(OutputEntity);
                                }
                            }
                            break;
                        case BES3200.DataKubunType.Key2ZeiritsuShohizei:
                        case BES3200.DataKubunType.Key1ZeiritsuShohizei:
                        case BES3200.DataKubunType.KikanKeiZeiritsuShohizei:
                            //税率別内訳する＋税率別内訳を印字する＋税区分ありの場合
                            if (isExcel == false && condition.IsZeiRitsu == true &&
                                                          condition.IsZeiRitsuBetsuUchiwake == true &&
                                                          condition.IsZei == true)
                            {
                                OutputTarget.Add(OutputEntity);
                            }
                            break;
                        default:
                            //印刷しない
                            break;
                    }

                    // The tax fields are filled after the switch for every row, whether or not it
                    // was added. GetShohizeiPrintText reads the Syohizei assigned just before it,
                    // so those two lines must stay in this order.
                    OutputEntity.Syohizei = this.GetShohizei(S3200, condition);
                    OutputEntity.SyohizeiTo = this.GetShohizeiPrintText(OutputEntity, OutputEntity.DataKubun, condition);
                    OutputEntity.ZeiRitsuTo = this.GetZeiRitsuPrintText(OutputEntity);
                });
            }

            // All records go into the document in one call before the engine runs.
            engine.Document.AddRecords(OutputTarget);

            // Success means the engine reported Normal; OutputHelper turns false into a cancelled
            // output.
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Normal;
        }

        /// <summary>
        /// 表計算出力用のデザインレイアウトを取得する
        /// </summary>
        /// <returns>表計算出力用のデザインレイアウト</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // The spreadsheet design key follows InjiTypeSyohin, as the print layout does.
            if (base.CurrentCondition.InjiTypeSyohin == true)
            {
                //商品
                return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.S3200.Syohin.ExcelDesign");
            }
            else
            {
                //仕入
                return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.S3200.Shire.ExcelDesign");
            }
        }

        /// <summary>
        /// 表計算で表示しないデータタイプのリストを取得する
        /// </summary>
        /// <returns>非表示データタイプのリスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Collects the design column names to hide in spreadsheet output, based on
            // CurrentCondition; a name absent from the list stays visible.
            List<string> invisibleTypeList = new List<string>();

            // Key1 NoNashi hides both the Key1 code and name 1, and the listed key kinds hide only
            // name 1. Independently, any Key1 other than Shiiresaki hides name 2. Example: Key1
            // Torihikisaki hides ColKey1Mei1 and ColKey1Mei2 but keeps ColKey1Code.
            if (this.CurrentCondition.Key1 == KomokuID.NoNashi)
            {
                invisibleTypeList.Add("ColKey1Code");
                invisibleTypeList.Add("ColKey1Mei1");
            }
            else if (this.CurrentCondition.Key1 == KomokuID.Torihikisaki
                     || this.CurrentCondition.Key1 == KomokuID.TorihikisakiFurigana
                     || this.CurrentCondition.Key1 == KomokuID.Kikaku
                     || this.CurrentCondition.Key1 == KomokuID.SyohinKomoku1
                     || this.CurrentCondition.Key1 == KomokuID.SyohinKomoku2
                     || this.CurrentCondition.Key1 == KomokuID.SyohinKomoku3
                     || this.CurrentCondition.Key1 == KomokuID.Color
                     || this.CurrentCondition.Key1 == KomokuID.Size)
            {
                //キー１と違うフィールドを非表示対象にする
                invisibleTypeList.Add("ColKey1Mei1");
            }

            if (this.CurrentCondition.Key1 != KomokuID.Shiiresaki)
            {
                //キー１と違うフィールドを非表示対象にする
                invisibleTypeList.Add("ColKey1Mei2");
            }

            //集計項目２
            if (this.CurrentCondition.Key2 == KomokuID.Shohin)
            {
                //キー２と違うフィールドを非表示対象にする
                invisibleTypeList.Add("ColKey2Mei2");
            }
            else if (this.CurrentCondition.Key2 == KomokuID.Shiiresaki)
            {
                //キー２と違うフィールドを非表示対象にする
                invisibleTypeList.Add("ColKey3Mei2");

                // For Key2 Shiiresaki, ColKey3Code follows IsScd, matching AddEntityList, which
                // joins the product code into Key3Mei1 only when IsScd is set.
                if (this.CurrentCondition.IsScd == false)
                {
                    invisibleTypeList.Add("ColKey3Code");
                }
            }

            if (this.CurrentCondition.IsChumonNo2 == false)
            {
                //注文番号２欄は、印字するか否かの条件で制御する
                invisibleTypeList.Add("ColDenpyoNo2");
            }

            if (this.CurrentCondition.IsBmnTan == false)
            {
                invisibleTypeList.Add("ColBumonCode");
                invisibleTypeList.Add("ColTantosyaCode");
            }

            if (this.CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.On ||
                this.CurrentCondition.IsSoko == false)
            {
                //倉庫を出力しない場合は非表示にする
                invisibleTypeList.Add("ColSokoCode");
            }


            //画面上の印刷条件を見るフィールド
            if (this.CurrentCondition.InjiTypeSyohin == false)
            {
                // These three column groups depend on their flags only when InjiTypeSyohin is
                // false; with it true, they stay visible whatever the flags.
                if (this.CurrentCondition.IsTekiyo == false)
                {
                    invisibleTypeList.Add("ColTekiyo");
                }

                if (this.CurrentCondition.IsYms == false)
                {
                    invisibleTypeList.Add("ColChokusosakiCode");
                    invisibleTypeList.Add("ColChokusosakiMei1");
                    invisibleTypeList.Add("ColChokusosakiMei2");
                }

                if (this.CurrentCondition.IsProject == false)
                {
                    invisibleTypeList.Add("ColProCode");
                    invisibleTypeList.Add("ColProMei");
                }
            }

            if (this.CurrentCondition.IsTaniKubun == false)
            {
                invisibleTypeList.Add("ColTaniKubun");
            }
            if (this.CurrentCondition.IsIriHako == false)
            {
                invisibleTypeList.Add("ColIrisu");
                invisibleTypeList.Add("ColHakosu");
            }
            if (this.CurrentCondition.IsTani == false)
            {
                invisibleTypeList.Add("ColTani");
            }
            if (this.CurrentCondition.IsTaniKubun1HachusuTani == false)
            {
                //「発注数」　「受注数」と「発注単位」「受注単位」
                invisibleTypeList.Add("ColTaniKubun1JuchuHachuSu");
                invisibleTypeList.Add("ColTaniKubun1Tani");
            }
            if (this.CurrentCondition.IsHacKingaku == false)
            {
                invisibleTypeList.Add("ColHachuKingaku_ZeikomiMark");
                invisibleTypeList.Add("ColHachuKingakuZeikomiMark");
            }
            // ColHachuKingakuZeikomiMark is hidden when either IsHacKingaku or
            // IsZeikomiKingakuMark is false, and it is added twice when both are. Example:
            // IsHacKingaku true and IsZeikomiKingakuMark false hides only that mark column.
            if (this.CurrentCondition.IsZeikomiKingakuMark == false)
            {
                invisibleTypeList.Add("ColHachuKingakuZeikomiMark");
            }

            if (this.CurrentCondition.IsZeiRitsu == false)
            {
                invisibleTypeList.Add("ColZeiRitsu_KeigenZeiRitsuMark");
                //軽減税率領域を抜かして表示する項目
                invisibleTypeList.Add("ColZeiRitsuMark");
            }
            if (this.CurrentCondition.IsZei == false)
            {
                //消費税欄は課税区分により文字列を組み替えて使用している。よって境界として消費税の入ったデータ列を非表示にする
                invisibleTypeList.Add("ColSotoZeigaku");
                invisibleTypeList.Add("ColUchiZeigaku");
            }

            if (this.CurrentCondition.IsNyukaMark == false)
            {
                //入荷マーク
                invisibleTypeList.Add("ColNyukaMark");
            }
            if (this.CurrentCondition.IsHacZansu == false)
            {
                invisibleTypeList.Add("ColHachuZansu");
            }
            if (this.CurrentCondition.IsTaniKubun1HacZansu == false)
            {
                //「発注残数」　「受注残数」
                invisibleTypeList.Add("ColTaniKubun1JuchuHachuZansu");
            }
            if (this.CurrentCondition.IsHacZandaka == false)
            {
                invisibleTypeList.Add("ColHachuZandaka");
            }
            if (this.CurrentCondition.IsSKomoku1 == false)
            {
                //商品項目１
                invisibleTypeList.Add("ColSyohinKomoku1");
            }
            if (this.CurrentCondition.IsSKomoku2 == false)
            {
                invisibleTypeList.Add("ColSyohinKomoku2");
            }
            if (this.CurrentCondition.IsSKomoku3 == false)
            {
                invisibleTypeList.Add("ColSyohinKomoku3");
            }
            if (this.CurrentCondition.IsRKomoku1 == false)
            {
                //仕入項目１
                invisibleTypeList.Add("ColShireKomoku1");
            }
            if (this.CurrentCondition.IsRKomoku2 == false)
            {
                invisibleTypeList.Add("ColShireKomoku2");
            }
            if (this.CurrentCondition.IsRKomoku3 == false)
            {
                invisibleTypeList.Add("ColShireKomoku3");
            }

            if (this.CurrentCondition.IsSyohinMei2 == false)
            {
                invisibleTypeList.Add("ColSyohinMei2");
            }
            if (this.CurrentCondition.IsKikaku == false)
            {
                invisibleTypeList.Add("ColKikakuKataban");
            }
            if (this.CurrentCondition.IsColor == false)
            {
                invisibleTypeList.Add("ColColor");
            }
            if (this.CurrentCondition.IsSize == false)
            {
                invisibleTypeList.Add("ColSize");
            }
            if (this.CurrentCondition.IsBiko == false)
            {
                invisibleTypeList.Add("ColBiko");
            }

            return invisibleTypeList;
        }
        #endregion

        #region 帳票起動メイン用出力ワーカー状態クラス
        /// <summary>
        /// 帳票起動メイン用出力ワーカー状態クラス
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            #region プロパティ
            /// <summary>
            /// 帳票起動メインビュー
            /// </summary>
            public ViewDocument ViewDocument
            {
                // Typed access to the base ViewDocument; the getter's cast relies on
                // CreateViewDocument below returning a ViewDocument.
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

            #region コンストラクタ
            /// <summary>
            /// 帳票起動メイン用出力ワーカー状態のコンストラクタ
            /// </summary>
            /// <param name="condition">抽出条件</param>
            /// <param name="outputCondition">帳票出力条件</param>
            public OutputWorkerState(BES3200Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }
            #endregion

            #region メソッド
            /// <summary>
            /// 帳票起動メインビュー生成デリゲート
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                // Gives the base a ViewDocument, whose AllResult and ReportResult lists
                // ReflectedViewDocument fills.
                return new ViewDocument();
            }
            #endregion
        }
        #endregion

        #region 電計備考クラス
        /// <summary>
        /// 電計備考のタイプ
        /// </summary>
        private enum DenkeiDataType
        {
            /// <summary>
            /// GetNextDenkeiDataType returns None for an empty queue, and GetDenkeiText maps it to
            /// an empty string. The order of the other members does not set the note order; that
            /// comes from the order of the adds in SetDenkeiCondition.
            /// </summary>
            None = 0,
            Tekiyo,
            Spot,
            Chokusosaki,
            ChumonNo2,
            Project
        }

        /// <summary>
        /// 電計備考
        /// </summary>
        private class DenkeiCondition
        {
            /// <summary>
            /// A first-in, first-out list of note types: AddDenkeiDataType appends and
            /// GetNextDenkeiDataType removes from the front.
            /// </summary>
            List<DenkeiDataType> m_DenkeiOutputTypes = new List<DenkeiDataType>();

            /// <summary>
            /// 行数
            /// </summary>
            public int RowCount
            {
                get
                {
                    return m_DenkeiOutputTypes.Count;
                }
            }

            /// <summary>
            /// 初期状態か
            /// </summary>
            public bool IsDefault
            {
                // False when the object is constructed, true after Clear, and false after any add.
                // Taking entries does not change it, so a drained queue still reports non-default
                // and callers do not refill it until the next Clear.
                get;
                private set;
            }

            /// <summary>
            /// 出力対象を増やす。
            /// </summary>
            /// <param name="target">増やす対象</param>
            public void AddDenkeiDataType(DenkeiDataType target)
            {
                // Any add marks the queue as no longer default, so callers that check IsDefault
                // will not fill it again until Clear.
                m_DenkeiOutputTypes.Add(target);
                this.IsDefault = false;
            }

            /// <summary>
            /// 次に出力されるタイプを取得する。
            /// </summary>
            /// <returns>次に出力されるタイプ</returns>
            public DenkeiDataType GetNextDenkeiDataType()
            {
                // An empty queue returns None rather than throwing, so callers can take one entry
                // per row without checking RowCount.
                if (m_DenkeiOutputTypes.Any() == false)
                {
                    return DenkeiDataType.None;
                }

                // Takes the oldest entry first. Example: after Tekiyo and then Project are added,
                // the first call returns Tekiyo, the second Project and the third None.
                DenkeiDataType nextType = m_DenkeiOutputTypes.First();
                m_DenkeiOutputTypes.RemoveAt(0);
                return nextType;
            }

            /// <summary>
            /// クリアする。
            /// </summary>
            public void Clear()
            {
                // Empties the queue and marks it default, so the next slip-level row that checks
                // IsDefault refills it.
                m_DenkeiOutputTypes.Clear();
                this.IsDefault = true;
            }
        }
        #endregion
    }
}
