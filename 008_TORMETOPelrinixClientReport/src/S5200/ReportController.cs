/*
 * Controls the payee settlement list report. It collects report conditions through dialogs,
 * fetches rows from the S5200 client proxy, and turns them into print, preview, Excel and
 * fixed-width text output. Fetched rows go through CreateDisplayData for the on-screen view and
 * through CreateOutputData for documents. In CreateOutputData, tax-rate breakdown rows are grouped
 * into ZeiritsuUchiwakeSet totals and attached to payee, key-total and period-total rows. For
 * Excel and text, SetUsingZeiritsuList runs before the base export so the prefetched result and
 * rate list exist when worker states and column layouts are built. OutputHelper is the
 * fetch-and-fill step shared by the document and text paths, and it checks for cancellation
 * between stages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    /// <summary>
    /// S5200_仕入先精算一覧表のコントローラクラス
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES5200Condition>
    {
        /// <summary>
        /// 出力処理の状態
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// 印刷処理もしくはExcelファイル作成のとき用のデータ
            /// </summary>
            public ViewDocument ViewDocument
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

            /// <summary>
            /// 印刷処理やExcelに出力するときに使い回す税別データ
            /// </summary>
            public OutputZeiData OutputZeiData
            {
                get;
                private set;
            }

            /// <summary>
            /// Keeps the tax data captured at construction, so a running output uses the rate list
            /// and prefetched result from that moment even if the controller later assigns new
            /// objects to its own fields.
            /// </summary>
            public OutputWorkerState(BES5200Condition condition, OutputConditionEx outputCondition, OutputZeiData outputZeiData)
                : base(condition, outputCondition)
            {
                OutputZeiData = outputZeiData;
            }

            /// <summary>
            /// The ViewDocument property casts the base document to this report's ViewDocument
            /// type, and that cast holds for documents made by this override.
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }

        private OutputWorkerState DisplayViewState
        {
            get
            {
                // The cast holds for states made by CreateDisplayViewState, which always builds an
                // OutputWorkerState.
                return (OutputWorkerState)base.DisplayViewState;
            }
            set
            {
                base.DisplayViewState = value;
            }
        }

        #region 定義情報
        /// <summary>
        /// ユーザが設定できる罫線や文字色の項目名
        /// </summary>
        public override string ColorItemName
        {
            // Comma-separated slots in which indices 0, 1, 2, 4, 5, 7 and 8 hold names, slots 3
            // and 6 are empty, and everything after index 8 is empty. SetColor reads ColorSetting
            // at exactly those seven named indices, so inserting or moving a name here changes
            // which colour each layout element receives.
            get { return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,"; }
        }
        #endregion

        /// <summary>
        /// フォームを取得する
        /// </summary>
        public MainForm MainForm
        {
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>
        /// Holds the chosen settlement closing day, its name and the settlement period.
        /// ShowShimebiSelectDialog, SetShimebi and SetShimebiRireki write it, and
        /// ShowRangeSelectDialog reads the closing day to filter its lookup.
        /// </summary>
        internal RMSCondition RMSJyoken { get { return this.m_RMSJyoken; } }
        private readonly RMSCondition m_RMSJyoken = new RMSCondition();

        /// <summary>
        /// 含まれる税率リスト
        /// </summary>
        private List<ZeiritsuUchiwakeSet> UsingZeiritsuList { get; set; } = new List<ZeiritsuUchiwakeSet>();

        /// <summary>
        /// Prefetched server result for Excel and text output. It starts as an empty result and is
        /// replaced by SetUsingZeiritsuList. OutputHelper later filters breakdown rows out of its
        /// Target in place.
        /// </summary>
        private BusinessEntityResult<List<BES5200>> m_CalculateOutputResultExcelOrText = new BusinessEntityResult<List<BES5200>>();

        /// <summary>
        /// 仕入先精算一覧表のレポートクラス
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="container">ダイアログのコンポーネントの作成者</param>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            this.m_ConditionDialog = new ConditionDialog(this);
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        #region パブリックメソッド

        /// <summary>
        /// 精算期間選択ダイアログの表示
        /// </summary>
        /// <param name="parent">親ウィンドウ</param>
        /// <param name="referButton">詳細ボタン</param>
        /// <returns>DialogResult</returns>
        public DialogResult ShowRangeSelectDialog(Form parent, Control referButton)
        {
            // With no closing day chosen yet there is nothing to look up, so the history dialog is
            // not shown and Cancel is returned.
            if (this.RMSJyoken.SeisanShimebi == 0)
            {
                return DialogResult.Cancel;
            }

            var sakuinResult = new PelrinixRefController(base.SysInfo, this.ClientInfo).ShowSmbr(parent, referButton, PelrinixKanApplicationType.TORMETO, (short)this.RMSJyoken.SeisanShimebi);
            // Only a confirmed choice with a target updates the period. A cancelled lookup leaves
            // SeisanKikanFrom and SeisanKikanTo as they were.
            if (sakuinResult.DialogStatus == DialogResult.OK && sakuinResult.Target != null)
            {
                this.RMSJyoken.SeisanKikanFrom = sakuinResult.Target.smbr_sseiymd;
                this.RMSJyoken.SeisanKikanTo = sakuinResult.Target.smbr_eseiymd;
            }

            // Returns OK whenever a closing day exists, including when the lookup was cancelled,
            // so the result alone does not tell a caller whether the range changed.
            return DialogResult.OK;
        }

        /// <summary>
        /// 精算締日選択ダイアログの表示
        /// </summary>
        /// <param name="parent">親ウィンドウ</param>
        /// <param name="referButton">詳細ボタン</param>
        /// <returns>DialogResult</returns>
        public DialogResult ShowShimebiSelectDialog(Form parent, Control referButton)
        {
            var sakuinCntr = new PelrinixRefController(base.SysInfo, this.ClientInfo);
            PelrinixRefResult<BESMB> sakuinResult = sakuinCntr.ShowSmb(parent, referButton, PelrinixKanApplicationType.TORMETO, BumonOutputType.Bumon);
            if (sakuinResult.DialogStatus == DialogResult.OK && sakuinResult.Target != null)
            {
                // SetShimebiRireki runs first and loads the latest period for the new day. If no
                // history exists, Cancel is returned and the stored closing day and name stay
                // unchanged. The day and name are written only after the period has been loaded.
                if (!this.SetShimebiRireki(parent, sakuinResult.Target.smb_smb)) { return DialogResult.Cancel; }
                this.RMSJyoken.SeisanShimebi = sakuinResult.Target.smb_smb;
                this.RMSJyoken.SeisanShimebiMei = sakuinResult.Target.smb_mei;
            }
            else
            {
                return DialogResult.Cancel;
            }

            return DialogResult.OK;
        }

        public override bool Load()
        {
            return base.Load();
        }

        /// <summary>
        /// Loads this report's saved application settings for the caller through a new S5200 proxy.
        /// SaveAMC writes them back through the same kind of proxy.
        /// </summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            return ClientProxy.CPS5200Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList)
        {
            ClientProxy.CPS5200Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 印刷プレビューや印刷処理用のレポートデータの作成
        /// </summary>
        /// <param name="beS5200Collection">仕入先精算一覧表印刷用データ</param>
        /// <returns>印刷用リスト</returns>
        public List<BES5200> CreateDisplayData(List<BES5200> beS5200Collection)
        {
            //印刷データの仕入先名の編集
            List<BES5200> cloneCollection = new List<BES5200>();

            //直前の仕入先コード
            string tokuisakiCode = string.Empty;
            // Carries the closing day of the most recent payee row down to the payee-breakdown
            // rows that follow it. Those rows take the value from the last payee row seen before
            // them.
            int shimebi = 0;
            // Each row is cloned before it is edited, and the edited clones form the returned
            // list. ReflectedViewDocument stores the fetched list and this result side by side.
            beS5200Collection.ForEach(entity =>
            {
                var cloneEntity = entity.Clone();
                // ZoomKeyCode is copied before the blanking below, so a row whose payee code is
                // hidden still carries its key.
                cloneEntity.ZoomKeyCode = cloneEntity.ShiharaisakiCode;
                if (cloneEntity.DataKubun == BES5200.DataKubunType.Shiharaisaki)
                {
                    shimebi = cloneEntity.ShiharaiShimebi;
                }
                else if (cloneEntity.DataKubun == BES5200.DataKubunType.ShiharaisakiUchiwake)
                {
                    cloneEntity.ShiharaiShimebi = shimebi;
                }

                // Only the first row of a run with the same payee code shows the code and names.
                // Example: payee A, A breakdown, A breakdown, payee B gives blank code and names
                // on rows 2 and 3. The comparison uses the code before blanking, so runs are still
                // detected.
                if (tokuisakiCode != cloneEntity.ShiharaisakiCode)
                {
                    tokuisakiCode = cloneEntity.ShiharaisakiCode;
                }
                else
                {
                    cloneEntity.ShiharaisakiCode = string.Empty;
                    cloneEntity.ShiharaisakiMei1 = string.Empty;
                    cloneEntity.ShiharaisakiMei2 = string.Empty;
                }

                // Payee, Key2 and Key1 breakdown rows are kept only when tax-rate breakdown is on.
                // Period-total breakdown rows are not part of this test and are always kept.
                if (cloneEntity.DataKubun == BES5200.DataKubunType.ShiharaisakiUchiwake || cloneEntity.DataKubun == BES5200.DataKubunType.Key2KeiUchiwake || cloneEntity.DataKubun == BES5200.DataKubunType.Key1KeiUchiwake)
                {
                    if (base.CurrentCondition.IsZeiRitsuBetsuUchiwake) { cloneCollection.Add(cloneEntity); }
                }
                else
                {
                    cloneCollection.Add(cloneEntity);
                }
            });
            return cloneCollection;
        }

        /// <summary>
        /// 出力帳票に出力するデータの作成
        /// </summary>
        /// <param name="addList">作成するデータ（仕入先精算一覧表データ用）</param>
        /// <param name="isNormalPrint">印刷かどうか</param>
        /// <param name="condition">条件の内容</param>
        /// <returns>帳票出力データ</returns>
        private List<S5200OutputEntity> CreateOutputData(List<BES5200> addList, bool isNormalPrint, BES5200Condition condition, List<ZeiritsuUchiwakeSet> usingZeiritsuList, bool isOutputTotalRow)
        {
            //帳票出力データソース作成
            List<S5200OutputEntity> outputTarget = new List<S5200OutputEntity>();
            // key2MeiRow starts as a placeholder entity that is never added to the output. It is
            // replaced by each Key2 heading when breakdown is on. firstMeisaiShiharaisakiCode
            // records whether the current heading has already taken a total row.
            S5200OutputEntity key2MeiRow = new S5200OutputEntity(new BES5200());
            string firstMeisaiShiharaisakiCode = string.Empty;
            // A null list yields an empty output list rather than an error.
            if (addList == null)
            {
                return outputTarget;
            }

            // Blank filler for the second payee-name column, made of ShireKeta plus 6 spaces. For
            // example, a ShireKeta of 8 gives 14 spaces.
            string shiharaisakiMei2Blank = string.Empty.PadLeft(base.SysInfo.ShireKeta + 2 + 4, ' ');

            // For Excel and text (isNormalPrint false) with the total-row option off, only payee
            // and payee-breakdown rows pass this first test. Headings, key totals and period
            // totals are dropped before the switch.
            addList.ForEach(s5200 =>
            {
                //印刷ではない場合は期間集計行は無視する
                if (!isNormalPrint && !isOutputTotalRow && s5200.DataKubun != BES5200.DataKubunType.Shiharaisaki && s5200.DataKubun != BES5200.DataKubunType.ShiharaisakiUchiwake)
                { return; }

                var outputEntity = new S5200OutputEntity(s5200);

                switch (s5200.DataKubun)
                {
                    case BES5200.DataKubunType.Key2Mei:
                        // Key2 headings appear only in print and preview output, never in Excel or
                        // text.
                        if (!isNormalPrint) { return; }
                        // Department-group keys use the group-code format with the department
                        // digit count. Other keys use the generic code editor for the chosen item.
                        if (condition.Key2 == KomokuID.None_Bumon)
                        {
                            outputEntity.Key2Title = "■" + KomokuEdit.EditFormBumonGroupCode(base.SysInfo.BumonKeta, s5200.Key2Code, s5200.Key2Mei1);
                        }
                        else
                        {
                            outputEntity.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, base.SysInfo, s5200.Key2Code, s5200.Key2Mei1);
                        }

                        // With breakdown on, this heading becomes the row that collects the first
                        // key total after it, and the tracking code is cleared for the new group.
                        if (condition.IsZeiRitsuBetsuUchiwake)
                        {
                            firstMeisaiShiharaisakiCode = string.Empty;
                            key2MeiRow = outputEntity;
                            key2MeiRow.ZeiritsuUchiwakeList = new List<BES5200>();
                        }
                        outputTarget.Add(outputEntity);

                        break;
                    case BES5200.DataKubunType.Shiharaisaki:
                        outputEntity.ShiharaisakiMei2Blank = shiharaisakiMei2Blank;
                        // Rate sets are matched to this payee by period start, period end and
                        // payee code. Only sets that CreateMeisaiUchiwakeSet tagged as
                        // Shiharaisaki are considered.
                        outputEntity.InsatuMark = this.GetInsatuMark(s5200, condition);
                        outputEntity.ShiharaiHohoText = GetShiharaiHoho(s5200);
                        outputEntity.ZeiritsuUchiwakeList = new List<BES5200>(GetUchiwakeEntity(usingZeiritsuList.Where(zei => zei.SeisanKikanKaishi == s5200.SeisanKikanKaishi && zei.SeisanKikanSyuryo == s5200.SeisanKikanSyuryo && zei.ShiharaisakiCode == s5200.ShiharaisakiCode && zei.DataKubun == BES5200.DataKubunType.Shiharaisaki)));
                        outputTarget.Add(outputEntity);
                        break;
                    case BES5200.DataKubunType.Key2Kei:
                        // The list is created first because the breakdown branch may attach this
                        // total row to the heading before the rate sets are appended below.
                        outputEntity.ZeiritsuUchiwakeList = new List<BES5200>();
                        if (condition.IsZeiRitsuBetsuUchiwake)
                        {
                            // Only the first total after a heading is attached to it, and only in
                            // print output with a Key2 set. Once firstMeisaiShiharaisakiCode holds
                            // a non-empty code, later totals under that heading are not added.
                            if (isNormalPrint && String.IsNullOrEmpty(firstMeisaiShiharaisakiCode) && condition.Key2 != KomokuID.None)
                            {
                                firstMeisaiShiharaisakiCode = outputEntity.ShiharaisakiCode;
                                key2MeiRow.ZeiritsuUchiwakeList.Add(outputEntity);
                            }
                        }
                        outputEntity.Key2Kei = KomokuEdit.EditBunruiId(condition.Key2, base.SysInfo, true);
                        outputEntity.InsatuMark = this.GetInsatuMark(s5200, condition);
                        // Key2 totals match rate sets on both key codes. Key1 totals, below, match
                        // on Key1Code alone. Each uses only sets tagged with its own data kind.
                        outputEntity.ZeiritsuUchiwakeList.AddRange(GetUchiwakeEntity(usingZeiritsuList.Where(zei => zei.Key1Code == s5200.Key1Code && zei.Key2Code == s5200.Key2Code && zei.DataKubun == BES5200.DataKubunType.Key2Kei)));
                        outputTarget.Add(outputEntity);

                        break;
                    case BES5200.DataKubunType.Key1Kei:
                        outputEntity.ZeiritsuUchiwakeList = new List<BES5200>();
                        if (condition.IsZeiRitsuBetsuUchiwake)
                        {
                            if (isNormalPrint && String.IsNullOrEmpty(firstMeisaiShiharaisakiCode) && condition.Key2 != KomokuID.None)
                            {
                                firstMeisaiShiharaisakiCode = outputEntity.ShiharaisakiCode;
                                key2MeiRow.ZeiritsuUchiwakeList.Add(outputEntity);
                            }
                        }
                        outputEntity.Key1Kei = KomokuEdit.EditBunruiId(condition.Key1, base.SysInfo, true);
                        outputEntity.InsatuMark = this.GetInsatuMark(s5200, condition);
                        outputEntity.ZeiritsuUchiwakeList.AddRange(GetUchiwakeEntity(usingZeiritsuList.Where(zei => zei.Key1Code == s5200.Key1Code && zei.DataKubun == BES5200.DataKubunType.Key1Kei)));
                        outputTarget.Add(outputEntity);
                        break;
                    case BES5200.DataKubunType.KikanGokei:
                        outputEntity.InsatuMark = this.GetInsatuMark(s5200, condition);
                        // The period total takes every set built by CreateKikanUchiwakeSet,
                        // because those sets are grouped by rate and tax type only.
                        outputEntity.ZeiritsuUchiwakeList = new List<BES5200>(GetUchiwakeEntity(usingZeiritsuList.Where(zei => zei.DataKubun == BES5200.DataKubunType.KikanGokei)));
                        outputTarget.Add(outputEntity);
                        break;
                    // All four breakdown kinds, including period-total breakdown, are emitted only
                    // with breakdown on. Each is labelled with its rate text by SetUchiwakeEntity.
                    case BES5200.DataKubunType.ShiharaisakiUchiwake:
                    case BES5200.DataKubunType.Key2KeiUchiwake:
                    case BES5200.DataKubunType.Key1KeiUchiwake:
                    case BES5200.DataKubunType.KikanGokeiUchiwake:
                        outputEntity.ShiharaisakiMei2Blank = shiharaisakiMei2Blank;
                        if (condition.IsZeiRitsuBetsuUchiwake)
                        {
                            this.SetUchiwakeEntity(outputEntity, s5200);
                            outputTarget.Add(outputEntity);
                        }

                        break;
                    // Any other data kind is left out of the output.
                    default:
                        break;
                }
            });
            return outputTarget;
        }

        /// <summary>
        /// 内訳用エンティティに値を入れる
        /// </summary>
        private void SetUchiwakeEntity(S5200OutputEntity outputEntity, BES5200 s5200)
        {
            // A zero rate is shown as tax-exempt text. Any other rate is formatted together with
            // its tax type and the system's reduced-rate mark.
            outputEntity.ZeiRitsuTo = s5200.ZeiRitsu == 0 ? "非課税" : KomokuEdit.EditZeiSyubetsu(s5200.ZeiRitsu, s5200.ShireZeiSyubetsu, base.SysInfo.KeigenZeiritsuMark);
        }

        /// <summary>
        /// 内訳項目に値を入れる
        /// </summary>
        private IEnumerable<BES5200> GetUchiwakeEntity(IEnumerable<ZeiritsuUchiwakeSet> source)
        {
            // Projects each rate set into a new BES5200 that carries only the rate, the tax type
            // and the four breakdown amounts. The sequence is lazy, and every caller here
            // materializes it at once through new List or AddRange.
            return source.Select(zei => new BES5200()
            {
                ZeiRitsu = zei.ZeiRitsu,
                ShireZeiSyubetsu = zei.ShireZeiSyubetsu,
                ShiredakaUchiwake = zei.Shiredaka,
                ZeikomiShiredakaUchiwake = zei.ZeikomiShire,
                SyohizeiToUchiwake = zei.SyohizeiTo,
                UchiZeigakuUchiwake = zei.UchiSyohizeiTo,
            });
        }

        /// <summary>
        /// 印刷マークの取得
        /// </summary>
        /// <param name="h5200">仕入先精算一覧表印刷用データ</param>
        /// <returns>印刷マーク</returns>
        public string GetInsatuMark(BES5200 h5200)
        {
            // Uses the controller's current condition, whereas CreateOutputData passes the
            // condition held in the worker state.
            return this.GetInsatuMark(h5200, this.CurrentCondition);
        }

        /// <summary>
        /// 印刷マークの作成
        /// </summary>
        /// <param name="h5200">仕入先精算一覧表印刷用データ</param>
        /// <param name="condition">条件</param>
        /// <returns>印刷マークの出力用データ</returns>
        private string GetInsatuMark(BES5200 h5200, BES5200Condition condition)
        {
            // With the print-flag option off, the mark is empty. With it on, each row gets one
            // space, and a payee row whose print flag is Off gets an asterisk, so the mark is
            // always one character wide.
            if (!condition.IsInsatsuFlg) { return string.Empty; }

            string insatuMark = " ";

            if (h5200 != null && h5200.DataKubun == BES5200.DataKubunType.Shiharaisaki && h5200.InsatsuFlg == OnOffType.Off)
            {
                insatuMark = "*";
            }
            return insatuMark;
        }

        /// <summary>
        /// 支払方法の作成
        /// </summary>
        /// <param name="h5200">仕入先精算一覧表印刷用データ</param>
        /// <returns>支払方法の出力用データ</returns>
        public string GetShiharaiHoho(BES5200 h5200)
        {
            string shiharaihoho = string.Empty;

            // Null input and non-payee rows get empty text. Only three payment methods map to
            // text; any other method also yields empty text.
            if (h5200 == null || h5200.DataKubun != BES5200.DataKubunType.Shiharaisaki) { return shiharaihoho; }

            switch (h5200.ShiharaiHoho)
            {
                case PaymentMethod.Teiwataseishikyu:
                    shiharaihoho = "手渡";
                    break;
                case PaymentMethod.Yubin:
                    shiharaihoho = "郵送";
                    break;
                case PaymentMethod.Sonota:
                    shiharaihoho = "他";
                    break;
                default:
                    break;
            }
            return shiharaihoho;
        }

        public bool SetShimebi(Form owner, string code)
        {
            short shimebi = -1;
            // An empty code stops with a warning before any server lookup.
            if (PelrinixStringTool.IsNullOrEmpty(code))
            {
                TormetoMessageBox.ShowExclamation(owner, string.Format("{0}締日が未入力です。", "支払"), base.Caption);
                return false;
            }
            short.TryParse(code.Trim(), out shimebi);
            var befShimebi = new BESMBCondition();
            befShimebi.smb_sys = PelrinixKanApplicationType.TORMETO;
            befShimebi.smb_smb = shimebi;
            // Confirms that the closing day exists in the master. The code and name stored at the
            // end come from the first row of this result.
            var befResult = new ClientProxy.CPSMB().Find(this.CallerId, befShimebi);
            if (befResult.Target == null || befResult.Target.Count <= 0)
            {
                TormetoMessageBox.ShowExclamation(owner, string.Format("{0}締日が未登録です。", "支払"), base.Caption);
                return false;
            }

            var sakuinCondition = new BESakuinCondition();
            sakuinCondition.SystemKubun = PelrinixKanApplicationType.TORMETO;
            sakuinCondition.Shimebi = shimebi;
            sakuinCondition.BumonOutputType = BumonOutputType.Bumon;

            // Checks that the day has at least one payee visible under department permissions. An
            // empty result stops with a warning.
            var sakuinResult = new ClientProxy.CPSakuin().FindSmb(this.CallerId, sakuinCondition);
            if (sakuinResult.Target == null || sakuinResult.Target.Count == 0)
            {
                TormetoMessageBox.ShowExclamation(this.ConditionDialog, "指定した締日には参照権限のない部門が設定された" + "仕入先" + "しか存在しません。", this.Title);
                return false;
            }

            // Loads the latest settlement period last. Closing day and name are written only after
            // that succeeds, so on any failure RMSJyoken keeps its previous closing day.
            if (this.SetShimebiRireki(owner, shimebi))
            {
                this.RMSJyoken.SeisanShimebi = befResult.Target[0].smb_smb;
                this.RMSJyoken.SeisanShimebiMei = befResult.Target[0].smb_mei;
                return true;
            }
            return false;
        }

        private bool SetShimebiRireki(Form owner, short shimebiCode)
        {
            //------------------------------------------
            //作動日を取得
            //------------------------------------------
            var sakuinCondition = new BESakuinCondition();
            // Limits the history lookup to one row. The start and end dates of the first returned
            // row become the settlement period.
            sakuinCondition.HyojiKensu = 1;
            sakuinCondition.SystemKubun = PelrinixKanApplicationType.TORMETO;
            sakuinCondition.Shimebi = shimebiCode;

            var sakuinResult = new ClientProxy.CPSakuin().FindSmbr(this.CallerId, sakuinCondition);

            // Without any history, the period is left as it was and false is returned after a
            // warning.
            if (sakuinResult.Target == null || sakuinResult.Target.Count <= 0)
            {
                TormetoMessageBox.ShowExclamation(owner, string.Format("指定した締日の{0}履歴が存在しません。", "精算"), Caption);
                return false;
            }

            this.RMSJyoken.SeisanKikanFrom = sakuinResult.Target[0].smbr_sseiymd;
            this.RMSJyoken.SeisanKikanTo = sakuinResult.Target[0].smbr_eseiymd;

            return true;
        }
        #endregion

        #region 指定部
        /// <summary>
        /// 範囲指定項目１になることのできるコードのリスト取得
        /// </summary>
        /// <returns>項目のリスト</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Key1 and Key2 offer the same nine items, so a change here usually belongs in
            // GetKey2IDList as well.
            return new List<KomokuID>()
            {
                KomokuID.None,
                KomokuID.None_Bumon,
                KomokuID.Tantou,
                KomokuID.Shiharaisaki,
                KomokuID.KazeiKubun,
                KomokuID.KeigenZeiritsuOnOff,
                KomokuID.ZeiRitsu,
                KomokuID.ZeikomiKeisanGyoHasuShori,
                KomokuID.ZeikinHasuShori,
            };
        }

        /// <summary>
        /// 範囲指定項目２になることのできるコードのリスト取得
        /// </summary>
        /// <returns>項目のリスト</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>()
            {
                KomokuID.None,
                KomokuID.None_Bumon,
                KomokuID.Tantou,
                KomokuID.Shiharaisaki,
                KomokuID.KazeiKubun,
                KomokuID.KeigenZeiritsuOnOff,
                KomokuID.ZeiRitsu,
                KomokuID.ZeikomiKeisanGyoHasuShori,
                KomokuID.ZeikinHasuShori,
            };
        }

        /// <summary>
        /// 出力範囲指定できる項目のリスト取得
        /// </summary>
        /// <returns>項目のリスト</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Matches the key lists except that None_AllComments takes the place of None_Bumon.
            return new List<KomokuID>()
            {
                KomokuID.None,
                KomokuID.None_AllComments,
                KomokuID.Tantou,
                KomokuID.Shiharaisaki,
                KomokuID.KazeiKubun,
                KomokuID.KeigenZeiritsuOnOff,
                KomokuID.ZeiRitsu,
                KomokuID.ZeikomiKeisanGyoHasuShori,
                KomokuID.ZeikinHasuShori,
            };
        }

        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Column items in display order: a tree-view column first, then the payee key, dates,
            // amounts, rate and payment fields.
            return new List<KomokuItem>
            {
                new KomokuItem("TreeView"),         //□
                new KomokuItem("ShiharaisakiKey"),//支払先
                new KomokuItem("Seisanbi"),         //精算日
                new KomokuItem("ZengetsuZandaka"),  //前月残高
                new KomokuItem("ShiharaiGaku"),     //支払額
                new KomokuItem("ShiharaiChoseigaku"), //支払調整額
                new KomokuItem("KurikoshiKingaku"), //繰越金額
                new KomokuItem("ZeiRitsu_KeigenZeiRitsuMark"),//税率／軽減税率マーク
                new KomokuItem("Shiredaka"),//税抜活動費
                new KomokuItem("Syohizei"),//消費税等
                new KomokuItem("ZeikomiShiredaka"),//税込活動費
                new KomokuItem("UchiSyohizei"),//内消費税
                new KomokuItem("SashihikiZandaka"),//差引残高
                new KomokuItem("ZandakaChosei"),//残高調整
                new KomokuItem("ShiharaiYoteibi"),//支払予定日
                new KomokuItem("ShiharaiHoho"),//支払方法
                new KomokuItem("DenpyoMaisu"),//伝票枚数
                new KomokuItem("SyohizeiChoseigaku"),//消費税調整額
            };
        }

        #endregion

        #region 出力ビュー ドキュメント

        /// <summary>
        /// Pairs the rate list with the prefetched result for a worker state. Both properties are
        /// set only by the constructor, and they hold references to the same objects the controller
        /// held at that time.
        /// </summary>
        private class OutputZeiData
        {
            public List<ZeiritsuUchiwakeSet> UsingZeiritsuList { get; private set; }
            public BusinessEntityResult<List<BES5200>> CalculateOutputResultExcelOrText { get; private set; }

            public OutputZeiData(List<ZeiritsuUchiwakeSet> usingZeiritsuList, BusinessEntityResult<List<BES5200>> calculateOutputResultExcelOrText)
            {
                UsingZeiritsuList = usingZeiritsuList;
                CalculateOutputResultExcelOrText = calculateOutputResultExcelOrText;
            }
        }

        protected override OutputWorkerStateBase CreateDisplayViewState(BES5200Condition condition, OutputConditionEx outputCondition)
        {
            // Captures the current UsingZeiritsuList and m_CalculateOutputResultExcelOrText
            // references. SetUsingZeiritsuList assigns new objects, so a state created before it
            // keeps the older ones.
            return new OutputWorkerState(condition, outputCondition, new OutputZeiData(UsingZeiritsuList, this.m_CalculateOutputResultExcelOrText));
        }

        /// <summary>
        /// 出力用レポートの計算処理。（サーバーからデータベースの情報を取得）
        /// </summary>
        protected override BusinessResult CalculateOutput(BES5200Condition condition)
        {
            // Fetches report rows from the server for the given condition through a new proxy.
            return ClientProxy.CPS5200Factory.Create().CalculateOutput(base.CallerId, condition);
        }

        /// <summary>
        /// 取得した情報をビューに反映。
        /// </summary>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // The view keeps two lists. AllResult holds the rows as fetched. ReportResult holds
            // the rows from CreateDisplayData, with repeated payee names blanked and breakdown
            // rows filtered. Both lists are cleared first, so a repeated fetch replaces their
            // contents rather than appending.
            var result = resultBase as BusinessEntityResult<List<BES5200>>;

            var nView = (ViewDocument)view;

            nView.AllResult.Clear();
            nView.AllResult.AddRange(result.Target);

            nView.ReportResult.Clear();
            nView.ReportResult.AddRange(CreateDisplayData(result.Target));
        }

        #region プレビュー項目選択

        /// <summary>
        /// 条件からプレビュー設定
        /// </summary>
        /// <param name="OutputCondition">出力条件</param>
        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {
            base.SetOutputCondition(OutputCondition);
            // After the base sets up the condition, the total-row option is always enabled for
            // this report.
            OutputCondition.OutputTotalRowEnabled = true;
        }

        /// <summary>
        /// 条件から出力ドキュメントの取得
        /// </summary>
        /// <param name="OutputCondition">出力条件</param>
        /// <returns>出力ドキュメント</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // Chooses the tabular or normal document from the controller's OutputCondition tabular
            // flag. GetOutputDesignLayout uses the same flag to pick the layout name.
            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new ReportOutputDocumentTable();
            }
            else
            {
                return new ReportOutputDocumentNormal();
            }
        }

        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            var condition = workerState.Condition;
            var state = (OutputWorkerState)workerState;
            var outputZeiData = state.OutputZeiData;

            // OutputHelper calls this delegate once with the fetched rows. Returning false makes
            // OutputHelper fail, and the engine is then cancelled.
            Func<OutputEngine, List<BES5200>, bool> addS5200List = (engine, reportList) =>
            {
                //印刷、エクセル以外は税別処理をかけるため、使用する税率のリストの作成
                bool isNormalPrint = engine.DocumentHeader.OutputType != OutputType.Excel;
                // Every output type except Excel counts as normal print. Normal print rebuilds the
                // rate list from the rows just fetched. Excel reuses the list from
                // SetUsingZeiritsuList, built from the same prefetched result that OutputHelper
                // hands to Excel output.
                List<ZeiritsuUchiwakeSet> usingZeiritsuList;
                if (isNormalPrint)
                {
                    //このusingZeiritsuListはEntityのプロパティに入れるので
                    //出力時と印刷処理の時確実にリセットしている
                    usingZeiritsuList = GetUsingZeiritsuList(reportList);
                }
                else
                {
                    usingZeiritsuList = outputZeiData.UsingZeiritsuList;
                }

                //帳票出力データソース作成
                List<S5200OutputEntity> outputTarget = CreateOutputData(reportList, isNormalPrint, condition, usingZeiritsuList, state.OutputCondition.OtherOutputCondition.IsOutputTotalRow);

                // Records are added before ExecuteCurrentDocument, so that call renders them.
                engine.Document.AddRecords(outputTarget);

                // For Excel, the document also receives the rate list after the rows are built.
                // The cast requires the Excel document to derive from
                // S5200ReportOutputDocumentBase.
                if (engine.DocumentHeader.OutputType == OutputType.Excel)
                {
                    //帳票の計算が終わった後に使用する税率リストをドキュメントに伝える
                    ((S5200ReportOutputDocumentBase)engine.Document).UsingZeiritsuList = outputZeiData.UsingZeiritsuList;
                }

                var executeResult = engine.ExecuteCurrentDocument();

                // Only a Normal status from the engine counts as success.
                return executeResult.Status == BusinessStatus.Normal;
            };

            // A failed fetch, a false delegate result or a cancellation sets the output engine's
            // Cancel flag.
            if (!OutputHelper(context, state, outputEngine, addS5200List, outputEngine.DocumentHeader.OutputType))
            {
                outputEngine.Cancel = true;
            }
        }

        #region 税別出力用処理

        private void SetUsingZeiritsuList()
        {
            // Fetches with the controller's current condition rather than a worker state's, and
            // stores the whole result for OutputHelper to reuse.
            m_CalculateOutputResultExcelOrText = ClientProxy.CPS5200Factory.Create().CalculateOutput(this.CallerId, this.CurrentCondition);
            // On a failed or empty fetch UsingZeiritsuList is left empty.
            UsingZeiritsuList = new List<ZeiritsuUchiwakeSet>();
            if (m_CalculateOutputResultExcelOrText.Status == BusinessStatus.Normal && m_CalculateOutputResultExcelOrText.Target != null && m_CalculateOutputResultExcelOrText.Target.Count >= 1)
            {
                // Each breakdown kind is grouped by its own builder. The groups are concatenated
                // in payee, Key2, Key1, period order and then sorted.
                var allList = CreateMeisaiUchiwakeSet(m_CalculateOutputResultExcelOrText.Target.Where(entity => entity.DataKubun == BES5200.DataKubunType.ShiharaisakiUchiwake))
                    .Concat(CreateKey2UchiwakeSet(m_CalculateOutputResultExcelOrText.Target.Where(entity => entity.DataKubun == BES5200.DataKubunType.Key2KeiUchiwake)))
                    .Concat(CreateKey1UchiwakeSet(m_CalculateOutputResultExcelOrText.Target.Where(entity => entity.DataKubun == BES5200.DataKubunType.Key1KeiUchiwake)))
                    .Concat(CreateKikanUchiwakeSet(m_CalculateOutputResultExcelOrText.Target.Where(entity => entity.DataKubun == BES5200.DataKubunType.KikanGokeiUchiwake)));

                UsingZeiritsuList = allList.ToList();
                // Sorts by rate, highest first, with a rate of 0 ranked as 100, so tax-exempt sets
                // come first. Example: rates 10, 0, 8 become 0, 10, 8. Equal rates sort by
                // ShireZeiSyubetsu, highest first. GetZeiritsuUchiwakeLayout keeps this order, so
                // the numbered rate columns follow it.
                UsingZeiritsuList.Sort((x, y) =>
                {
                    if (y.ZeiRitsu.CompareTo(x.ZeiRitsu) == 0)
                    {
                        return y.ShireZeiSyubetsu.CompareTo(x.ShireZeiSyubetsu);
                    }
                    else
                    {
                        return (y.ZeiRitsu == 0 ? 100 : y.ZeiRitsu).CompareTo(x.ZeiRitsu == 0 ? 100 : x.ZeiRitsu);
                    }
                });
            }
        }

        /// <summary>
        /// out使うメソッドではなく、内部処理で使い回すメソッド
        /// グリッドの行分のデータを作る前に、リストを作る処理を呼ぶ
        /// </summary>
        private List<ZeiritsuUchiwakeSet> GetUsingZeiritsuList(List<BES5200> sources)
        {
            // Same grouping and sort as SetUsingZeiritsuList, but over a given row list and
            // without a server call. ExecuteOutputHelper uses it for every non-Excel document.
            var allList = CreateMeisaiUchiwakeSet(sources.Where(entity => entity.DataKubun == BES5200.DataKubunType.ShiharaisakiUchiwake))
                    .Concat(CreateKey2UchiwakeSet(sources.Where(entity => entity.DataKubun == BES5200.DataKubunType.Key2KeiUchiwake)))
                    .Concat(CreateKey1UchiwakeSet(sources.Where(entity => entity.DataKubun == BES5200.DataKubunType.Key1KeiUchiwake)))
                    .Concat(CreateKikanUchiwakeSet(sources.Where(entity => entity.DataKubun == BES5200.DataKubunType.KikanGokeiUchiwake)));

            var list = allList.ToList();
            list.Sort((x, y) =>
            {
                if (y.ZeiRitsu.CompareTo(x.ZeiRitsu) == 0)
                {
                    return y.ShireZeiSyubetsu.CompareTo(x.ShireZeiSyubetsu);
                }
                else
                {
                    return (y.ZeiRitsu == 0 ? 100 : y.ZeiRitsu).CompareTo(x.ZeiRitsu == 0 ? 100 : x.ZeiRitsu);
                }
            });

            return list;
        }

        private List<ZeiritsuUchiwakeSet> CreateMeisaiUchiwakeSet(IEnumerable<BES5200> sources)
        {
            // Builds one set per payee, period, key codes, rate and tax type, summing the four
            // breakdown amounts. Example: two rows for the same payee, period and keys at rate 10
            // with Shiredaka 1000 and 500 give one set with Shiredaka 1500. The Shiharaisaki tag
            // lets CreateOutputData match the set to payee rows.
            return sources
                .GroupBy(entity => new { entity.Key1Code, entity.Key2Code, entity.SeisanKikanKaishi, entity.SeisanKikanSyuryo, entity.ShiharaisakiCode, entity.ZeiRitsu, entity.ShireZeiSyubetsu })
                .Select(entity => new ZeiritsuUchiwakeSet()
                {
                    Key1Code = entity.Key.Key1Code,
                    Key2Code = entity.Key.Key2Code,
                    SeisanKikanKaishi = entity.Key.SeisanKikanKaishi,
                    SeisanKikanSyuryo = entity.Key.SeisanKikanSyuryo,
                    ShiharaisakiCode = entity.Key.ShiharaisakiCode,
                    DataKubun = BES5200.DataKubunType.Shiharaisaki,
                    ZeiRitsu = entity.Key.ZeiRitsu,
                    ShireZeiSyubetsu = entity.Key.ShireZeiSyubetsu,
                    Shiredaka = entity.Sum(be => be.ShiredakaUchiwake),
                    ZeikomiShire = entity.Sum(be => be.ZeikomiShiredakaUchiwake),
                    SyohizeiTo = entity.Sum(be => be.SyohizeiToUchiwake),
                    UchiSyohizeiTo = entity.Sum(be => be.UchiZeigakuUchiwake)
                }).ToList();
        }

        private List<ZeiritsuUchiwakeSet> CreateKey2UchiwakeSet(IEnumerable<BES5200> sources)
        {
            // Groups by both key codes, rate and tax type, and tags the sets Key2Kei so that they
            // match Key2 total rows.
            return sources
                .GroupBy(entity => new { entity.Key1Code, entity.Key2Code, entity.ZeiRitsu, entity.ShireZeiSyubetsu })
                .Select(entity => new ZeiritsuUchiwakeSet()
                {
                    Key1Code = entity.Key.Key1Code,
                    Key2Code = entity.Key.Key2Code,
                    DataKubun = BES5200.DataKubunType.Key2Kei,
                    ZeiRitsu = entity.Key.ZeiRitsu,
                    ShireZeiSyubetsu = entity.Key.ShireZeiSyubetsu,
                    Shiredaka = entity.Sum(be => be.ShiredakaUchiwake),
                    ZeikomiShire = entity.Sum(be => be.ZeikomiShiredakaUchiwake),
                    SyohizeiTo = entity.Sum(be => be.SyohizeiToUchiwake),
                    UchiSyohizeiTo = entity.Sum(be => be.UchiZeigakuUchiwake)
                }).ToList();
        }

        private List<ZeiritsuUchiwakeSet> CreateKey1UchiwakeSet(IEnumerable<BES5200> sources)
        {
            // Groups by Key1Code, rate and tax type, and tags the sets Key1Kei so that they match
            // Key1 total rows.
            return sources
                .GroupBy(entity => new { entity.Key1Code, entity.ZeiRitsu, entity.ShireZeiSyubetsu })
                .Select(entity => new ZeiritsuUchiwakeSet()
                {
                    Key1Code = entity.Key.Key1Code,
                    DataKubun = BES5200.DataKubunType.Key1Kei,
                    ZeiRitsu = entity.Key.ZeiRitsu,
                    ShireZeiSyubetsu = entity.Key.ShireZeiSyubetsu,
                    Shiredaka = entity.Sum(be => be.ShiredakaUchiwake),
                    ZeikomiShire = entity.Sum(be => be.ZeikomiShiredakaUchiwake),
                    SyohizeiTo = entity.Sum(be => be.SyohizeiToUchiwake),
                    UchiSyohizeiTo = entity.Sum(be => be.UchiZeigakuUchiwake)
                }).ToList();
        }

        private List<ZeiritsuUchiwakeSet> CreateKikanUchiwakeSet(IEnumerable<BES5200> sources)
        {
            // Groups only by rate and tax type, giving one set per rate combination for the period
            // total, tagged KikanGokei.
            return sources
                .GroupBy(entity => new { entity.ZeiRitsu, entity.ShireZeiSyubetsu })
                .Select(entity => new ZeiritsuUchiwakeSet()
                {
                    DataKubun = BES5200.DataKubunType.KikanGokei,
                    ZeiRitsu = entity.Key.ZeiRitsu,
                    ShireZeiSyubetsu = entity.Key.ShireZeiSyubetsu,
                    Shiredaka = entity.Sum(be => be.ShiredakaUchiwake),
                    ZeikomiShire = entity.Sum(be => be.ZeikomiShiredakaUchiwake),
                    SyohizeiTo = entity.Sum(be => be.SyohizeiToUchiwake),
                    UchiSyohizeiTo = entity.Sum(be => be.UchiZeigakuUchiwake)
                }).ToList();
        }

        /// <summary>
        /// 税率と税種別の組み合わせごとに重複を除いた税率リストを作成
        /// </summary>
        /// <param name="uchiwakeSet">税率内訳のリスト</param>
        /// <returns>レイアウト用の税率リスト</returns>
        private List<ZeiritsuUchiwakeSet> GetZeiritsuUchiwakeLayout(List<ZeiritsuUchiwakeSet> uchiwakeSet)
        {
            var layoutList = new List<ZeiritsuUchiwakeSet>();
            foreach (var zei in uchiwakeSet)
            {
                // Keeps the first set seen for each rate and tax-type pair, so the result's count
                // is the number of distinct rate columns and their order follows the input.
                // Example: sets (10, type A), (10, type A), (8, type B) give two entries, which
                // become columns 1 and 2.
                if (!layoutList.Exists(zei2 => zei2.ZeiRitsu == zei.ZeiRitsu && zei2.ShireZeiSyubetsu == zei.ShireZeiSyubetsu))
                {
                    layoutList.Add(zei);
                }
            }
            return layoutList;
        }

        #endregion

        /// <summary>
        /// 出力帳票用のデータ出力定義を取得
        /// </summary>
        /// <returns>出力帳票用のデータ出力定義</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string layoutName = string.Empty;

            // Tabular output uses its own layout name, matching the tabular document chosen in
            // GetOutputDocument.
            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                layoutName = "TORMETO.Pelrinix.S5200.Table.OutputDesign";
            }
            else
            {
                layoutName = "TORMETO.Pelrinix.S5200.OutputDesign";
            }

            // S5200LayoutEditor is built with the current condition and then asked for the layout
            // of the chosen name for this caller.
            var editor = new S5200LayoutEditor(this.CurrentCondition);
            return editor.Edit(CallerId, layoutName);
        }

        protected override void SetColor(OutputEngine outputEngine)
        {
            // Reads ColorSetting at indices 0, 1, 2, 4, 5, 7 and 8, the positions of the non-empty
            // names in ColorItemName.
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Betsu"].ForeColor = this.OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Goto"].ForeColor = this.OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = this.OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
        }

        #region エクセル作成

        public override void ExportExcel(Form parent)
        {
            //帳票ではない場合には印刷用を計算するための条件をセットしない
            SetUsingZeiritsuList();
            base.ExportExcel(parent);
        }

        /// <summary>
        /// Excelに出力用するときのレイアウトを作るクラスを取得
        /// </summary>
        /// <returns>出力帳票用のデータ出力定義</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            //税別、科目名に応じて出力列を可変長にする

            List<ZeiritsuUchiwakeSet> zeiUchiwake =
                (this.CurrentCondition.IsZeiRitsuBetsuUchiwake ? GetZeiritsuUchiwakeLayout(this.UsingZeiritsuList) : new List<ZeiritsuUchiwakeSet>());

            // With breakdown off, the Excel layout editor receives an empty rate list. With
            // breakdown on, it receives one entry per distinct rate and tax type, along with the
            // item-name flag.
            bool isOutputKomokuName = OutputCondition.OtherOutputCondition.IsKomokuName;

            return new S5200LayoutEditorExcel(CurrentCondition.IsZeiRitsuBetsuUchiwake, zeiUchiwake, isOutputKomokuName).Edit(CallerId, "TORMETO.Pelrinix.S5200.ExcelDesign");
        }

        /// <summary>
        /// Excelに出力しない列のリストを作る
        /// </summary>
        /// <returns>Excelに出力しない列のリスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Every condition that switches a field off adds the name of the matching Excel column
            // to this list.
            List<string> invisibleTypeList = new List<string>();

            // RMS output hides the settlement-day column. Any other target hides the closing-day
            // and period columns instead.
            if (this.CurrentCondition.OutputTarget == OutputTargetRMSJ.RMS)
            {
                invisibleTypeList.Add("ColSeisanbi");
            }
            else
            {
                invisibleTypeList.Add("ColShiharaiShimebi");
                invisibleTypeList.Add("ColSeisanKikanKaishi");
                invisibleTypeList.Add("ColSeisanKikanSyuryo");
            }

            // A key slot set to None hides its code and name columns.
            if (this.CurrentCondition.Key1 == KomokuID.None)
            {
                invisibleTypeList.Add("ColKey1Code");
                invisibleTypeList.Add("ColKey1Mei1");
            }
            if (this.CurrentCondition.Key2 == KomokuID.None)
            {
                invisibleTypeList.Add("ColKey2Code");
                invisibleTypeList.Add("ColKey2Mei1");
            }

            //文字設定が前月残高
            if (!this.CurrentCondition.IsZengetsuZandaka)
            {
                invisibleTypeList.Add("ColZengetsuZandaka");
            }

            //支払額
            if (!this.CurrentCondition.IsShiharaigaku)
            {
                // Hiding the payment amount also hides its adjustment. The adjustment can be
                // hidden on its own only while the amount is shown.
                invisibleTypeList.Add("ColShiharaigaku");
                invisibleTypeList.Add("ColShiharaiChoseigaku");
            }
            else if (!this.CurrentCondition.IsShiharaiChoseigaku)
            {
                invisibleTypeList.Add("ColShiharaiChoseigaku");
            }
            //繰越金額
            if (!this.CurrentCondition.IsKurikoshiKingaku)
            {
                invisibleTypeList.Add("ColKurikoshiKingaku");
            }

            //税込仕入、税抜仕入、消費税

            if (this.CurrentCondition.ShiredakaType == Pelrinix.BusinessEntity.AmountDisplayType.Uchi)
            {
                // The display type decides which amounts stay visible. Uchi keeps only the
                // tax-inclusive amount. ZeikomiUchiSyohizeiTo keeps the tax-inclusive amount and
                // included tax. Nuki keeps the pre-tax amount and tax. Any other type, such as
                // All, hides only included tax.
                invisibleTypeList.Add("ColShiredaka");
                invisibleTypeList.Add("ColSyohizeiTo");
                invisibleTypeList.Add("ColUchiSyohizeiTo");
            }
            else if (this.CurrentCondition.ShiredakaType == Pelrinix.BusinessEntity.AmountDisplayType.ZeikomiUchiSyohizeiTo)
            {
                invisibleTypeList.Add("ColShiredaka");
                invisibleTypeList.Add("ColSyohizeiTo");
            }
            else
            {
                invisibleTypeList.Add("ColUchiSyohizeiTo");

                if (this.CurrentCondition.ShiredakaType == Pelrinix.BusinessEntity.AmountDisplayType.Nuki)
                {
                    invisibleTypeList.Add("ColZeikomiShiredaka");
                }
            }

            //税率別印刷でないか、対象となるデータがなかった場合
            if (!this.CurrentCondition.IsZeiRitsuBetsuUchiwake || UsingZeiritsuList.Count == 0)
            {
                // Without breakdown, or with no rate sets, only the first numbered set of rate
                // columns is listed as hidden.
                invisibleTypeList.Add("ColZeiritsu1");
                invisibleTypeList.Add("ColKeigenZeiritsuMark1");
                invisibleTypeList.Add("ColShiredaka1");
                invisibleTypeList.Add("ColSyohizeiTo1");
                invisibleTypeList.Add("ColZeikomiShiredaka1");
                invisibleTypeList.Add("ColUchiSyohizeiTo1");
            }
            else
            {
                // With breakdown, there is one numbered column set per distinct rate and tax type.
                // Example: two distinct rates under Nuki hide ColZeikomiShiredaka1,
                // ColUchiSyohizeiTo1, ColZeikomiShiredaka2 and ColUchiSyohizeiTo2.
                var zeiUchiwake = GetZeiritsuUchiwakeLayout(this.UsingZeiritsuList);
                var zeiKeta = zeiUchiwake.Count;

                //非表示となる列の作成
                switch (this.CurrentCondition.ShiredakaType)
                {
                    case AmountDisplayType.All:
                        for (int i = 1; i <= zeiKeta; i++)
                        {
                            invisibleTypeList.Add("ColUchiSyohizeiTo" + i.ToString("0"));
                        }
                        break;
                    case AmountDisplayType.Nuki:
                        for (int i = 1; i <= zeiKeta; i++)
                        {
                            invisibleTypeList.Add("ColZeikomiShiredaka" + i.ToString("0"));
                            invisibleTypeList.Add("ColUchiSyohizeiTo" + i.ToString("0"));
                        }
                        break;
                    case AmountDisplayType.ZeikomiUchiSyohizeiTo:
                        for (int i = 1; i <= zeiKeta; i++)
                        {
                            invisibleTypeList.Add("ColShiredaka" + i.ToString("0"));
                            invisibleTypeList.Add("ColSyohizeiTo" + i.ToString("0"));
                        }
                        break;
                    case AmountDisplayType.Uchi:
                        for (int i = 1; i <= zeiKeta; i++)
                        {
                            invisibleTypeList.Add("ColShiredaka" + i.ToString("0"));
                            invisibleTypeList.Add("ColSyohizeiTo" + i.ToString("0"));
                            invisibleTypeList.Add("ColUchiSyohizeiTo" + i.ToString("0"));
                        }
                        break;
                    default:
                        break;
                }
            }

            //残高調整
            if (!this.CurrentCondition.IsZandakaChosei)
            {
                invisibleTypeList.Add("ColZandakaChosei");
            }
            //支払予定
            if (!this.CurrentCondition.IsShiharaiYoteibi)
            {
                invisibleTypeList.Add("ColShiharaiYoteibi");
            }
            //支払方法
            if (!this.CurrentCondition.IsShiharaiHoho)
            {
                invisibleTypeList.Add("ColShiharaiHoho");
            }
            //伝票枚数
            if (!this.CurrentCondition.IsDenpyoMaisu)
            {
                invisibleTypeList.Add("ColDenpyoMaisu");
            }
            //消費税調整額
            if (!this.CurrentCondition.IsSyohizeiChoseigaku)
            {
                invisibleTypeList.Add("ColSyohizeiChoseigaku");
            }
                       
            return invisibleTypeList;
        }
        #endregion
        #region テキスト作成

        public override void CreateTextFile(Form owner)
        {
            //帳票ではない場合には印刷用を計算するための条件をセットしない
            SetUsingZeiritsuList();
            base.CreateTextFile(owner);
        }

        /// <summary>
        /// テキスト出力用のドキュメント生成
        /// </summary>
        protected override OutputDocument GetOutputDocumentText()
        {
            return new ReportOutputDocumentText();
        }

        protected override void ExecuteOutputHelperTextFile(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine, TextFileCreator textFileCreator)
        {
            var condition = workerState.Condition;
            var state = (OutputWorkerState)workerState;
            var outputZeiData = state.OutputZeiData;

            Func<TextFileCreator, List<BES5200>, bool> addS5200List = (creater, reportList) =>
            {
                // Text output always passes isNormalPrint false, so Key2 headings are never
                // written and totals appear only with the total-row option. The rate list is the
                // one captured in the worker state, and it is handed to the text document after
                // the records are added.
                List<S5200OutputEntity> outputTarget = CreateOutputData(reportList, false, condition, outputZeiData.UsingZeiritsuList, state.OutputCondition.OtherOutputCondition.IsOutputTotalRow);

                creater.Document.AddRecords(outputTarget);

                ((ReportOutputDocumentText)creater.Document).UsingZeiritsuList = outputZeiData.UsingZeiritsuList;

                var executeResult = creater.ExecuteCurrentDocument();

                return executeResult.Status == BusinessStatus.Normal;
            };

            // On failure the worker state is cancelled, whereas the document path cancels the
            // output engine.
            if (!OutputHelper(context, state, textFileCreator, addS5200List, OutputType.Text))
            {
                workerState.Cancel = true;
            }
        }

        /// <summary>
        /// 出力項目を作成
        /// </summary>
        protected override void CreateTextFormat(OutputTextFormat textFormat)
        {
            // Fields are appended in file order, so the order of these checks fixes the column
            // order of each text line.
            if (this.CurrentCondition.OutputTarget == OutputTargetRMSJ.RMS)
            {
                // RMS output starts with the closing day, zero-padded to two digits, followed by
                // the 8-digit period start and end.
                textFormat.Items.Add(new TextItem("ShiharaiShimebi", "支払締日", 2, TextItemType.Text) { Format = "{0:00}" });
                textFormat.Items.Add(new TextItem("SeisanKikanKaishi", "精算期間開始", 8, TextItemType.Number));
                textFormat.Items.Add(new TextItem("SeisanKikanSyuryo", "精算期間終了", 8, TextItemType.Number));
            }
            if (this.CurrentCondition.Key1 != KomokuID.None)
            {
                textFormat.Items.Add(new TextItem("Key1Code", SetTextKeyCodeCaption(this.CurrentCondition.Key1, this.SysInfo), 13, TextItemType.Text));
                textFormat.Items.Add(new TextItem("Key1Mei1", SetTextKeyMei1Caption(this.CurrentCondition.Key1, this.SysInfo), 30, TextItemType.Text));
            }
            if (this.CurrentCondition.Key2 != KomokuID.None)
            {
                textFormat.Items.Add(new TextItem("Key2Code", SetTextKeyCodeCaption(this.CurrentCondition.Key2, this.SysInfo), 13, TextItemType.Text));
                textFormat.Items.Add(new TextItem("Key2Mei1", SetTextKeyMei1Caption(this.CurrentCondition.Key2, this.SysInfo), 30, TextItemType.Text));
            }
            textFormat.Items.Add(new TextItem("DataKubun", "データ区分", 2, TextItemType.Number));
            textFormat.Items.Add(new TextItem("ShiharaisakiCode", "支払先コード", 13, TextItemType.Text));
            textFormat.Items.Add(new TextItem("ShiharaisakiMei1", "支払先名１", 40, TextItemType.Text));
            textFormat.Items.Add(new TextItem("ShiharaisakiMei2", "支払先名２", 36, TextItemType.Text));
            // Hontai output writes SeisanKikanSyuryo two characters wide under the settlement-day
            // caption.
            if (this.CurrentCondition.OutputTarget == OutputTargetRMSJ.Hontai)
            {
                textFormat.Items.Add(new TextItem("SeisanKikanSyuryo", "精算日", 2, TextItemType.Number));
            }
            if (this.CurrentCondition.IsZengetsuZandaka)
            {
                textFormat.Items.Add(new TextItem("ZengetsuZandaka", "前月残高", 14, TextItemType.Number) { Format = "{0:f0}" });
            }
            if (this.CurrentCondition.IsShiharaigaku)
            {
                // With the adjustment shown, the payment amount is taken from Shiharaigaku2 and
                // placed beside the adjustment; otherwise it is taken from Shiharaigaku.
                if (this.CurrentCondition.IsShiharaiChoseigaku)
                {
                    textFormat.Items.Add(new TextItem("Shiharaigaku2", "支払額", 14, TextItemType.Number) { Format = "{0:f0}" });
                    textFormat.Items.Add(new TextItem("ShiharaiChoseigaku", "支払調整額", 14, TextItemType.Number) { Format = "{0:f0}" });
                }
                else
                {
                    textFormat.Items.Add(new TextItem("Shiharaigaku", "支払額", 14, TextItemType.Number) { Format = "{0:f0}" });
                }
            }
            if (this.CurrentCondition.IsKurikoshiKingaku)
            {
                textFormat.Items.Add(new TextItem("KurikoshiKingaku", "繰越金額", 14, TextItemType.Number) { Format = "{0:f0}" });
            }
            // These flags record which amounts the display type writes, so the numbered rate
            // fields below repeat exactly those amounts: c for pre-tax, s for tax, u for
            // tax-inclusive and n for included tax.
            bool cUchiwake = false;
            bool sUchiwake = false;
            bool uUchiwake = false;
            bool nUchiwake = false;
            switch (this.CurrentCondition.ShiredakaType)
            {
                case Pelrinix.BusinessEntity.AmountDisplayType.All:
                    textFormat.Items.Add(new TextItem("Shiredaka", "税抜仕入高", 14, TextItemType.Number) { Format = "{0:f0}" });
                    textFormat.Items.Add(new TextItem("SyohizeiTo", "消費税等", 14, TextItemType.Number) { Format = "{0:f0}" });
                    textFormat.Items.Add(new TextItem("ZeikomiShiredaka", "税込仕入高", 14, TextItemType.Number) { Format = "{0:f0}" });
                    cUchiwake = true;
                    sUchiwake = true;
                    uUchiwake = true;
                    break;
                case Pelrinix.BusinessEntity.AmountDisplayType.Nuki:
                    textFormat.Items.Add(new TextItem("Shiredaka", "税抜仕入高", 14, TextItemType.Number) { Format = "{0:f0}" });
                    textFormat.Items.Add(new TextItem("SyohizeiTo", "消費税等", 14, TextItemType.Number) { Format = "{0:f0}" });
                    cUchiwake = true;
                    sUchiwake = true;
                    break;
                case Pelrinix.BusinessEntity.AmountDisplayType.ZeikomiUchiSyohizeiTo:
                    textFormat.Items.Add(new TextItem("ZeikomiShiredaka", "税込仕入高", 14, TextItemType.Number) { Format = "{0:f0}" });
                    textFormat.Items.Add(new TextItem("SyohizeiTo", "内消費税等", 14, TextItemType.Number) { Format = "{0:f0}" });
                    uUchiwake = true;
                    nUchiwake = true;
                    break;
                case Pelrinix.BusinessEntity.AmountDisplayType.Uchi:
                    textFormat.Items.Add(new TextItem("ZeikomiShiredaka", "税込仕入高", 14, TextItemType.Number) { Format = "{0:f0}" });
                    uUchiwake = true;
                    break;
                default:
                    break;
            }

            if (this.CurrentCondition.IsZeiRitsuBetsuUchiwake)
            {
                // Adds one group of rate fields per distinct rate and tax type. Example: rates 10
                // and 8 under All give Zeiritsu1, KeigenZeiritsuMark1, Shiredaka1, SyohizeiTo1,
                // ZeikomiShiredaka1, then the same names with suffix 2.
                for (int i = 1; i <= GetZeiritsuUchiwakeLayout(this.UsingZeiritsuList).Count; i++)
                {
                    textFormat.Items.Add(new TextItem(string.Format("Zeiritsu{0}", i), "税率" + i.ToString("0"), 5, TextItemType.Number) { Format = "{0:f1}" });
                    textFormat.Items.Add(new TextItem(string.Format("KeigenZeiritsuMark{0}", i), "軽減税率マーク" + i.ToString("0"), 2, TextItemType.Text));

                    if (cUchiwake)
                    {
                        textFormat.Items.Add(new TextItem(string.Format("Shiredaka{0}", i), "税抜仕入高" + i.ToString("0"), 14, TextItemType.Number) { Format = "{0:f0}" });
                    }
                    if (sUchiwake)
                    {
                        textFormat.Items.Add(new TextItem(string.Format("SyohizeiTo{0}", i), "消費税等" + i.ToString("0"), 14, TextItemType.Number) { Format = "{0:f0}" });
                    }
                    if (uUchiwake)
                    {
                        textFormat.Items.Add(new TextItem(string.Format("ZeikomiShiredaka{0}", i), "税込仕入高" + i.ToString("0"), 14, TextItemType.Number) { Format = "{0:f0}" });
                    }
                    if (nUchiwake)
                    {
                        textFormat.Items.Add(new TextItem(string.Format("UchiSyohizeiTo{0}", i), "内消費税等" + i.ToString("0"), 14, TextItemType.Number) { Format = "{0:f0}" });
                    }
                }
            }

            // The remaining balance is always written; each of the trailing fields after it
            // follows its own condition flag.
            textFormat.Items.Add(new TextItem("SashihikiZandaka", "差引残高", 14, TextItemType.Number) { Format = "{0:f0}" });
            if (this.CurrentCondition.IsZandakaChosei)
            {
                textFormat.Items.Add(new TextItem("ZandakaChosei", "残高調整", 3, TextItemType.Number) { Format = "{0:#}" });
            }
            if (this.CurrentCondition.IsShiharaiYoteibi)
            {
                textFormat.Items.Add(new TextItem("ShiharaiYoteibi", "支払予定日", 8, TextItemType.Number));
            }
            if (this.CurrentCondition.IsShiharaiHoho)
            {
                textFormat.Items.Add(new TextItem("ShiharaiHohoText", "支払方法", 4, TextItemType.Text));
            }
            if (this.CurrentCondition.IsDenpyoMaisu)
            {
                textFormat.Items.Add(new TextItem("DenpyoMaisu", "伝票枚数", 6, TextItemType.Number) { Format = "{0:f0}" });
            }
            if (this.CurrentCondition.IsSyohizeiChoseigaku)
            {
                textFormat.Items.Add(new TextItem("Hosei", "消費税調整額", 14, TextItemType.Number) { Format = "{0:#}" });
            }
        }

        #region テキスト_可変長項目
        /// <summary>
        /// 文字列 コード名 設定
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="sysInfo">データ共通情報</param>
        private string SetTextKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // Department-group keys have a fixed caption. Any other key takes its name from
            // SysInfo with a code suffix, and SetTextKeyMei1Caption does the same with a name
            // suffix.
            if (key == KomokuID.None_Bumon)
            {
                return "部門グループコード";
            }
            else
            {
                return sysInfo.GetName(key, false) + "コード";
            }
        }

        /// <summary>
        /// 文字列 名1 設定
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="sysInfo">データ共通情報</param>
        private string SetTextKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            if (key == KomokuID.None_Bumon)
            {
                return "部門グループ名";
            }
            else
            {
                return sysInfo.GetName(key, false) + "名";
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Generic over the target, so the document engine and the text creator share one fetch
        /// step. T is whatever the delegate accepts.
        /// </summary>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BES5200>, bool> addS5200List, OutputType outputType)
        {
            bool returnValue = false;

            var condition = state.Condition;
            var outputZeiData = state.OutputZeiData;

            // Cancellation is checked before the fetch, after it and after the delegate. Any
            // cancel returns false without setting ErrorInfo.
            if (context.Cancel) { return returnValue; }

            BusinessEntityResult<List<BES5200>> result;

            // Excel and text reuse the prefetched result instead of calling the server again. Rows
            // for which IsZeiUchiwake returns true are removed from its Target in place, because
            // these types take their rate breakdown from UsingZeiritsuList. Other types, or a null
            // prefetched result, fetch fresh rows with the worker state's condition.
            if ((outputType == OutputType.Excel || outputType == OutputType.Text) && outputZeiData.CalculateOutputResultExcelOrText != null)
            {
                outputZeiData.CalculateOutputResultExcelOrText.Target = outputZeiData.CalculateOutputResultExcelOrText.Target?.Where(s5200 => !s5200.IsZeiUchiwake()).ToList();

                result = outputZeiData.CalculateOutputResultExcelOrText;
            }
            else
            {
                result = ClientProxy.CPS5200Factory.Create().CalculateOutput(base.CallerId, condition);
            }

            if (context.Cancel) { return returnValue; }
            // A status other than Normal stores ErrorInfo and reports failure.
            if (result.Status == BusinessStatus.Normal)
            {
                // A false result from the delegate returns false without setting ErrorInfo.
                if (!addS5200List(document, result.Target)) { return returnValue; }
            }
            else
            {
                state.ErrorInfo = result;
                return returnValue;
            }

            if (context.Cancel) { return returnValue; }

            returnValue = true;
            return returnValue;
        }
        #endregion

        #endregion

        #region EDocEmbedderクラスのメソッドのオーバーライド
        protected override string MakeEDocSummary(BES5200Condition condition)
        {
            // The summary text is fixed and does not depend on the condition.
            return "精算一覧表";
        }
        #endregion
    }
}
