/*
 * Runs one report screen end to end: it fetches report rows from the server through the client
 * proxy, turns them into on-screen rows, printable rows, Excel rows and text-file rows, and adds
 * per-tax-rate breakdown amounts to detail and total rows. Printing goes through
 * ExecuteOutputHelper, then OutputHelper, then CreateOutputData, and the tax-rate totals are
 * rebuilt from the rows just fetched. Excel and text export must call SetUsingZeiritsuList first:
 * it fetches the result once and groups the breakdown rows into tax-rate sets,
 * CreateDisplayViewState hands both to the worker state, and the layout, hidden-column and
 * text-format methods size their per-rate columns from the distinct rates. The closing-day dialogs
 * and SetShimebi share one TMSJyoken condition object, and they fill its closing day and billing
 * period together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
    /// <summary>請求一覧表の制御を行います</summary>
    internal class ReportController : PelrinixReportControllerBase<BEH5200Condition>
    {
        /// <summary>引数を受け取るdisplayViewState</summary>
        private OutputWorkerState DisplayViewState
        {
            get
            {
                // The cast throws InvalidCastException if the base holds any other state type, so
                // every state must come from CreateDisplayViewState, which builds only the nested
                // OutputWorkerState.
                return (OutputWorkerState)base.DisplayViewState;
            }
            set
            {
                base.DisplayViewState = value;
            }
        }

        /// <summary>色設定で使用する設定項目名の取得</summary>
        /// <value>色設定で使用する設定項目名</value>
        public override string ColorItemName
        {
            // Comma-separated color slot names, sixteen entries counting the empty ones. Positions
            // matter because SetColor reads ColorSetting by index (0 line, 1 title, 2 detail, 4,
            // 5, 7 period total, 8 minus). The empty entries keep those slots aligned, so
            // inserting or removing a comma shifts every later color.
            get { return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,"; }
        }

        /// <summary>MainFormの取得</summary>
        /// <value>MainForm</value>
        public new MainForm MainForm
        {
            // Hides the base property with the concrete form type; the cast succeeds because the
            // constructor only accepts this MainForm type.
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>第4指定子ＴＭＳの条件の取得</summary>
        /// <value>第4指定子ＴＭＳの条件</value>
        internal TMSCondition TMSJyoken
        {
            // One condition instance lives for the controller's whole lifetime, and the field is
            // readonly. ShowRangeSelectDialog, ShowShimebiSelectDialog, SetShimebi and
            // SetShimebiRireki only change its properties, so callers holding this reference
            // always see the latest closing day and period.
            get { return this.m_TMSJyoken; }
        }
        /// <summary>第4指定子ＴＭＳの条件</summary>
        private readonly TMSCondition m_TMSJyoken = new TMSCondition();

        /// <summary>利用するレイアウトの税率勘定設定リストを取得/設定します</summary>
        private List<ZeiritsuUchiwakeSet> UsingZeiritsuList
        {
            // SetUsingZeiritsuList replaces this list with a new object. CreateDisplayViewState,
            // GetOutputDesignLayoutExcel, GetInvisibleTypeList and CreateTextFormat read it, so
            // until SetUsingZeiritsuList runs it stays empty and no per-rate columns are produced.
            get;
            set;
        } = new List<ZeiritsuUchiwakeSet>();

        // 元データにアクセスしない場合はBusinessEntityResultで保持する。
        private BusinessEntityResult<List<BEH5200>> m_CalculateOutputResultExcelOrText = new ();

        /// <summary>コンストラクタ</summary>
        /// <param name="mainForm">MainForm</param>
        /// <param name="container">IContainer</param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs receive this controller, so they can call back into it, for example
            // into the closing-day selection methods.
            this.m_ConditionDialog = new ConditionDialog(this);
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>第4指定子ＴＭＳの締日を選択画面を表示します</summary>
        /// <param name="parent">親フォーム</param>
        /// <param name="referButton">参照ボタンのコントロールインスタンス</param>
        /// <returns>ダイアログボックスの戻り値</returns>
        public DialogResult ShowRangeSelectDialog(Form parent, Control referButton)
        {
            // A closing day of 0 means none is chosen yet; the period picker needs a closing day
            // to filter on, so the method returns Cancel without opening anything.
            if (TMSJyoken.SeikyuShimebi == 0)
            {
                return DialogResult.Cancel;
            }

            // A new reference controller is built on each call from the current system and client
            // info.
            PelrinixRefController refcontroller = new PelrinixRefController(SysInfo, ClientInfo);

            // 締日参照画面の場合、締日を指定して呼び出す
            PelrinixRefResult<BESMBR> returnTarget = refcontroller.ShowSmbr(parent, referButton, PelrinixKanApplicationType.Pelrinix, (short)TMSJyoken.SeikyuShimebi);
            // The period is copied only when the picker returned OK with a row. On any other
            // outcome TMSJyoken keeps its previous period.
            if (returnTarget.DialogStatus == DialogResult.OK && returnTarget.Target != null)
            {
                TMSJyoken.SeikyuKikanFrom = returnTarget.Target.smbr_sseiymd;
                TMSJyoken.SeikyuKikanTo = returnTarget.Target.smbr_eseiymd;
            }

            // The return is OK whenever a closing day was set, whatever the picker returned, so
            // callers cannot tell from this value whether the period changed.
            return DialogResult.OK;
        }

        /// <summary>第4指定子ＴＭＳの締日選択画面を表示します</summary>
        /// <param name="parent">親フォーム</param>
        /// <param name="referButton">参照ボタンのコントロールインスタンス</param>
        /// <returns>ダイアログボックスの戻り値</returns>
        public DialogResult ShowShimebiSelectDialog(Form parent, Control referButton)
        {
            // A new reference controller is created for each call; the closing-day list is limited
            // with BumonOutputType.Target.
            PelrinixRefController refController = new PelrinixRefController(SysInfo, ClientInfo);

            PelrinixRefResult<BESMB> returnTarget = refController.ShowSmb(parent, referButton, PelrinixKanApplicationType.Pelrinix, BumonOutputType.Target);

            // A cancelled picker or an empty selection leaves TMSJyoken untouched and reports
            // Cancel.
            if (returnTarget.DialogStatus != DialogResult.OK || returnTarget.Target == null)
            {
                return DialogResult.Cancel;
            }

            // 締日履歴にあるかをチェック
            bool isFind = this.SetShimebiRireki(parent, returnTarget.Target.smb_smb);
            // SetShimebiRireki has already written the period into TMSJyoken when it finds
            // history. When it finds none, it shows its own message, and the closing day below is
            // not stored.
            if (!isFind)
            {
                return DialogResult.Cancel;
            }

            // The closing day and its name are stored only after the history check succeeded, so
            // the closing day and the period in TMSJyoken always come from the same selection.
            TMSJyoken.SeikyuShimebi = returnTarget.Target.smb_smb;
            TMSJyoken.SeikyuShimebiMei = returnTarget.Target.smb_mei;

            // Only OK can reach this point, because of the earlier check.
            return returnTarget.DialogStatus;
        }

        /// <summary>抽出条件情報の使用可否を読み込みます。</summary>
        /// <returns>結果フラグ</returns>
        public override bool Load()
        {
            // No extra loading beyond the base class.
            return base.Load();
        }

        /// <summary>印刷項目情報リスト取得</summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Loads the saved print item list for this caller through a new proxy instance from
            // the factory.
            return TORMETO.Pelrinix.ClientProxy.CPH5200Factory.Create().LoadPelrinixApp(CallerId);
        }

        /// <summary>印刷項目情報を保存します</summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Saves the print item list through a new proxy instance, keyed by CallerId like
            // GetAMC.
            TORMETO.Pelrinix.ClientProxy.CPH5200Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>表示用のデータを作成します</summary>
        /// <param name="beH5200Collection">作成元になる請求一覧表のデータ</param>
        /// <returns>請求一覧表の表示データ</returns>
        public List<BEH5200> CreateDisplayData(List<BEH5200> beH5200Collection)
        {
            // The result is a new list. Changes are made on the objects returned by Clone, so
            // blanking codes here does not alter the entities in the input list, which
            // ReflectedViewDocument also stores unchanged in AllResult.
            List<BEH5200> cloneCollection = new List<BEH5200>();
            // Last customer code shown. Consecutive rows with the same code display it only once.
            string tokuisakiCode = string.Empty;
            // Closing day of the most recent detail row. The breakdown rows that follow it carry
            // it forward.
            int shimebi = 0;

            beH5200Collection.ForEach(entity =>
            {
                // Every later change in the loop is applied to this clone.
                BEH5200 clone = entity.Clone();
                // Copied before the code may be blanked below, so a blanked row still knows which
                // customer to zoom to.
                clone.ZoomKeyCode = clone.TokuisakiCode;

                // Example: a detail row with closing day 20 followed by two detail breakdown rows
                // gives both breakdown clones SeikyuShimebi 20.
                if (clone.DataKubun == BEH5200.DataKubunType.MeisaiRow)
                {
                    shimebi = clone.SeikyuShimebi;
                }
                else if (clone.DataKubun == BEH5200.DataKubunType.MeisaiUchiwakeRow)
                {
                    clone.SeikyuShimebi = shimebi;
                }
                // Compares the clone's own code before any blanking. Rows A, A, B show codes A,
                // empty, B. This applies to every row kind, so a total row with the same code as
                // the row above is blanked too.
                if (tokuisakiCode != clone.TokuisakiCode)
                {
                    tokuisakiCode = clone.TokuisakiCode;
                }
                else
                {
                    // Only the displayed code and names are cleared; ZoomKeyCode, set above, keeps
                    // the real code.
                    clone.TokuisakiCode = string.Empty;
                    clone.TokuisakiMei1 = string.Empty;
                    clone.TokuisakiMei2 = string.Empty;
                }
                // Breakdown rows at detail, key-2, key-1 and period level are shown only when the
                // breakdown option is on.
                if (clone.DataKubun == BEH5200.DataKubunType.MeisaiUchiwakeRow || clone.DataKubun == BEH5200.DataKubunType.Key2UchiwakeRow || clone.DataKubun == BEH5200.DataKubunType.Key1UchiwakeRow || clone.DataKubun == BEH5200.DataKubunType.KikanUchiwakeRow)
                {
                    // The shimebi and customer tracking above has already run, so a hidden
                    // breakdown row still updates them. This matters only when hidden and visible
                    // rows would disagree.
                    if (CurrentCondition.IsZeiRitsuBetsuUchiwake)
                    {
                        cloneCollection.Add(clone);
                    }

                    // Returning from the lambda skips to the next entity, like continue in a loop.
                    return;
                }

                // Every row kind other than the four breakdown kinds is always kept.
                cloneCollection.Add(clone);
            });

            // The list has the same order as the input, minus any breakdown rows dropped by the
            // option.
            return cloneCollection;
        }

        /// <summary>出力用のデータを作成します</summary>
        /// <param name="addList">作成元になる請求一覧表のデータ</param>
        /// <param name="isNormalPrint">非表なしのフラグ</param>
        /// <param name="condition">出力条件</param>
        /// <param name="usingZeiritsuList">レイアウト用税率リスト</param>
        /// <param name="isOutputTotalRow">全社合計行を出力する</param>
        /// <returns>請求一覧表の出力データ</returns>
        private List<H5200OutputEntity> CreateOutputData(List<BEH5200> addList, bool isNormalPrint, BEH5200Condition condition, List<ZeiritsuUchiwakeSet> usingZeiritsuList, bool isOutputTotalRow)
        {
            // One output entity is built per input row that passes the filters. Row kinds not
            // named in the switch below produce nothing.
            List<H5200OutputEntity> outputTarget = new List<H5200OutputEntity>();
            // Holds the latest key-2 heading row. When the breakdown option is on, the first key
            // total after that heading is appended to this heading's breakdown list.
            H5200OutputEntity key2MeiRow = new H5200OutputEntity(new BEH5200());
            // Cleared at each key-2 heading and set by the first key-2 or key-1 total after it, so
            // that only one total is attached to the heading. If that total's customer code is
            // empty the marker stays empty, and the next total is attached as well.
            string firstMeisaiTokuisakiCode = string.Empty;

            // A null input gives an empty list rather than an exception.
            if (addList == null)
            {
                return outputTarget;
            }

            // Padding of TokuisakiKeta plus 6 spaces. For example, a customer code width of 6
            // gives 12 spaces. It is set on detail rows and breakdown rows.
            string tokuisakiMei2Blank = string.Empty.PadLeft(SysInfo.TokuisakiKeta + 2 + 4, ' ');

            addList.ForEach(h5200 =>
            {
                // For Excel and text, where isNormalPrint is false, and with total rows turned
                // off, only detail rows and detail breakdown rows survive. Headings, all totals
                // and the other breakdown rows are skipped. Normal print always reaches the
                // switch.
                if (!isNormalPrint && !isOutputTotalRow && (h5200.DataKubun != BEH5200.DataKubunType.MeisaiRow && h5200.DataKubun != BEH5200.DataKubunType.MeisaiUchiwakeRow))
                {
                    return;
                }

                // The entity wraps the source row; the cases below only add formatted text and
                // breakdown lists.
                H5200OutputEntity entity = new H5200OutputEntity(h5200);

                // There is no default case, so a row kind that is not listed is silently left out
                // of the output.
                switch (h5200.DataKubun)
                {
                    case BEH5200.DataKubunType.Key2Row:
                        if (isNormalPrint)
                        {
                            // Department keys use the department group format with BumonKeta;
                            // every other key uses the generic code formatter for that key ID.
                            if (condition.Key2 == KomokuID.Bumon)
                            {
                                entity.Key2Title = "■" + KomokuEdit.EditFormBumonGroupCode(this.SysInfo.BumonKeta, h5200.Key2Code, h5200.Key2Mei1);
                            }
                            else
                            {
                                entity.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, this.SysInfo, h5200.Key2Code, h5200.Key2Mei1);
                            }

                            // With the breakdown option on, this heading becomes the row that
                            // later totals attach to, and it starts with an empty breakdown list.
                            if (condition.IsZeiRitsuBetsuUchiwake)
                            {
                                firstMeisaiTokuisakiCode = string.Empty;
                                key2MeiRow = entity;
                                key2MeiRow.ZeiritsuUchiwakeList = new List<BEH5200>();
                            }

                            // Key-2 headings appear only in normal print; for Excel and text they
                            // are dropped.
                            outputTarget.Add(entity);
                        }
                        break;

                    case BEH5200.DataKubunType.MeisaiRow:
                        // The tax-rate sets matched here are the detail-level sets with the same
                        // billing period start and end and the same customer code. Because the
                        // input list is sorted, they come out in rate order.
                        entity.TokuisakiMei2Blank = tokuisakiMei2Blank;
                        entity.InsatuMark = GetInsatuMark(h5200, condition);
                        entity.KaisyuHohoText = GetKaisyuHoho(h5200);
                        // The sets come from usingZeiritsuList, not from the raw breakdown rows.
                        // For Excel and text this is the only way detail rows get rate amounts,
                        // because OutputHelper strips the breakdown rows before this method runs.
                        entity.ZeiritsuUchiwakeList = new List<BEH5200>(this.GetUchiwakeEntity(usingZeiritsuList.Where(zei => zei.SeikyuKikanKaishi == h5200.SeikyuKikanKaishi && zei.SeikyuKikanSyuryo == h5200.SeikyuKikanSyuryo && zei.TokuisakiCode == h5200.TokuisakiCode && zei.DataKubun == BEH5200.DataKubunType.MeisaiRow)));
                        outputTarget.Add(entity);
                        break;

                    case BEH5200.DataKubunType.Key2GokeiRow:
                        // A fresh list each time, so that the heading attachment below and the
                        // AddRange further down fill the same list object.
                        entity.ZeiritsuUchiwakeList = new List<BEH5200>();

                        if (condition.IsZeiRitsuBetsuUchiwake)
                        {
                            // The first key-2 total under a heading is attached to the heading
                            // only in normal print with a second key chosen. The heading stores a
                            // reference to this entity, so the rate lines appended to it
                            // afterwards are visible through the heading too.
                            if (isNormalPrint && string.IsNullOrEmpty(firstMeisaiTokuisakiCode) && condition.Key2 != KomokuID.None)
                            {
                                firstMeisaiTokuisakiCode = entity.TokuisakiCode;
                                key2MeiRow.ZeiritsuUchiwakeList.Add(entity);
                            }
                        }

                        // Label for the key-2 total, built from the key-2 item ID.
                        entity.Key2Kei = KomokuEdit.EditBunruiId(condition.Key2, this.SysInfo, true);
                        entity.InsatuMark = GetInsatuMark(h5200, condition);

                        // Key-2 sets match on both key codes. For example, a total for key1 A and
                        // key2 X picks only sets grouped under (A, X).
                        entity.ZeiritsuUchiwakeList.AddRange(GetUchiwakeEntity(usingZeiritsuList.Where(zei => zei.Key1Code == h5200.Key1Code && zei.Key2Code == h5200.Key2Code && zei.DataKubun == BEH5200.DataKubunType.Key2GokeiRow)));
                        outputTarget.Add(entity);
                        break;

                    case BEH5200.DataKubunType.Key1GokeiRow:
                        // Same attachment rule as the key-2 total. A key-1 total can become the
                        // heading's first attached total when no key-2 total came before it.
                        entity.ZeiritsuUchiwakeList = new List<BEH5200>();
                        if (condition.IsZeiRitsuBetsuUchiwake)
                        {
                            if (isNormalPrint && string.IsNullOrEmpty(firstMeisaiTokuisakiCode) && condition.Key2 != KomokuID.None)
                            {
                                firstMeisaiTokuisakiCode = entity.TokuisakiCode;
                                key2MeiRow.ZeiritsuUchiwakeList.Add(entity);
                            }
                        }

                        entity.Key1Kei = KomokuEdit.EditBunruiId(condition.Key1, this.SysInfo, true);
                        entity.InsatuMark = GetInsatuMark(h5200, condition);
                        // Key-1 sets match on Key1Code alone, because CreateKey1UchiwakeSet does
                        // not group by the second key.
                        entity.ZeiritsuUchiwakeList.AddRange(GetUchiwakeEntity(usingZeiritsuList.Where(zei => zei.Key1Code == h5200.Key1Code && zei.DataKubun == BEH5200.DataKubunType.Key1GokeiRow)));
                        outputTarget.Add(entity);
                        break;

                    case BEH5200.DataKubunType.KikanGokeiRow:
                        entity.InsatuMark = GetInsatuMark(h5200, condition);
                        // Period-total sets are grouped only by rate and kind, so every
                        // period-total set belongs to this row.
                        entity.ZeiritsuUchiwakeList = new List<BEH5200>(this.GetUchiwakeEntity(usingZeiritsuList.Where(zei => zei.DataKubun == BEH5200.DataKubunType.KikanGokeiRow)));
                        outputTarget.Add(entity);
                        break;

                    case BEH5200.DataKubunType.MeisaiUchiwakeRow:
                    case BEH5200.DataKubunType.Key2UchiwakeRow:
                    case BEH5200.DataKubunType.Key1UchiwakeRow:
                    case BEH5200.DataKubunType.KikanUchiwakeRow:
                        // Breakdown rows get the same padding as detail rows, so their text lines
                        // up under the detail columns.
                        entity.TokuisakiMei2Blank = tokuisakiMei2Blank;

                        // Breakdown rows are emitted only with the option on. Without it they are
                        // dropped even in normal print.
                        if (condition.IsZeiRitsuBetsuUchiwake)
                        {
                            // Sets only the rate label; the amounts stay on the wrapped source
                            // row.
                            this.SetUchiwakeEntity(entity, h5200);
                            outputTarget.Add(entity);
                        }

                        break;
                }
            });

            return outputTarget;
        }

        /// <summary>税率別内訳を追加する。</summary>
        /// <param name="outputEntity">出力Entityに対して</param>
        /// <param name="h5200">抽出結果</param>
        private void SetUchiwakeEntity(H5200OutputEntity outputEntity, BEH5200 h5200)
        {
            // A rate of exactly 0 is labelled as non-taxable. Any other rate is formatted from the
            // rate, the sales tax kind and the system's reduced-rate mark.
            outputEntity.ZeiRitsuTo = h5200.ZeiRitsu == 0 ? "非課税" : KomokuEdit.EditZeiSyubetsu(h5200.ZeiRitsu, h5200.UriageZeiSyubetsu, SysInfo.KeigenZeiritsuMark);
        }

        /// <summary>利用する税率リストから出力用の税別合計をを生成する</summary>
        /// <param name="source">利用する税率リスト</param>
        /// <returns>出力用の税別合計</returns>
        private IEnumerable<BEH5200> GetUchiwakeEntity(IEnumerable<ZeiritsuUchiwakeSet> source)
        {
            // Maps each set to a new row that carries only the rate, the kind and the four summed
            // amounts, stored in the breakdown amount fields. The Select is lazy; it runs when the
            // caller's List constructor or AddRange enumerates it.
            return source.Select(zei => new BEH5200() { ZeiRitsu = zei.ZeiRitsu, UriageZeiSyubetsu = zei.UriageZeiSyubetsu, UriagedakaUchiwake = zei.Uriagedaka, ZeikomiUriagedakaUchiwake = zei.ZeikomiUriage, SyohizeiToUchiwake = zei.SyohizeiTo, UchiZeigakuUchiwake = zei.UchiSyohizeiTo });
        }

        /// <summary>印刷マークを取得します</summary>
        /// <param name="h5200">抽出結果列</param>
        public string GetInsatuMark(BEH5200 h5200)
        {
            // Uses the condition currently set on the controller instead of a passed-in one.
            return this.GetInsatuMark(h5200, CurrentCondition);
        }

        /// <summary>印刷マークを取得します</summary>
        /// <param name="h5200">抽出結果列</param>
        /// <param name="condition">条件</param>
        public string GetInsatuMark(BEH5200 h5200, BEH5200Condition condition)
        {
            // With the print-flag option off the mark column is empty for every row.
            if (!condition.IsInsatsuFlg)
            {
                return string.Empty;
            }

            // A single space is the default, so marked and unmarked rows take the same width.
            string insatuMark = " ";

            // Only detail rows whose print flag is Off get the asterisk; a null row or any other
            // row kind keeps the space.
            if (h5200 != null && h5200.DataKubun == BEH5200.DataKubunType.MeisaiRow && h5200.InsatsuFlg == OnOffType.Off)
            {
                insatuMark = "*";
            }

            return insatuMark;
        }

        /// <summary>回収方法を取得します</summary>
        /// <param name="h5200">抽出結果列</param>
        public string GetKaisyuHoho(BEH5200 h5200)
        {
            string kaisyuHoho = string.Empty;

            // Only detail rows carry a payment method; null or any other row kind gives an empty
            // string.
            if (h5200 == null || h5200.DataKubun != BEH5200.DataKubunType.MeisaiRow)
            {
                return kaisyuHoho;
            }

            // Payment methods outside the three listed cases leave the text empty.
            switch (h5200.KaisyuHoho)
            {
                case PaymentMethod.Fun:
                    kaisyuHoho = "集金";
                    break;
                case PaymentMethod.Yu:
                    kaisyuHoho = "郵送";
                    break;
                case PaymentMethod.Ta:
                    kaisyuHoho = "他";
                    break;
            }

            return kaisyuHoho;
        }

        /// <summary>
        /// 請求締日に指定された締日が存在するかと保持しています。
        /// </summary>
        /// <param name="owner">ダイアログオーナー</param>
        /// <param name="code">請求締日</param>
        /// <returns>締日が見つかる true 見つからない false</returns>
        public bool SetShimebi(Form owner, string code)
        {
            // Replaced by the parse below.
            short shimebiCode = -1;

            // Empty input shows a message using the caption and stops before any lookup.
            if (code.IsNullOrEmpty())
            {
                TormetoMessageBox.ShowExclamation(owner, string.Format("{0}締日が未入力です。", "請求"), this.Caption);
                return false;
            }

            // The parse result is not checked. On failure TryParse sets the value to 0, so
            // non-numeric input is looked up as closing day 0. Input with spaces, such as " 20 ",
            // is trimmed and becomes 20.
            short.TryParse(code.Trim(), out shimebiCode);

            // 指定した締日が締日に登録されているかをチェック
            BESMBCondition param = new BESMBCondition()
            {
                smb_sys = PelrinixKanApplicationType.Pelrinix,
                smb_smb = shimebiCode,
            };

            // First check: the closing day must exist in the closing-day master for this
            // application type.
            var tmsResult = new TORMETO.Pelrinix.ClientProxy.CPSMB().Find(this.CallerId, param);

            // A null or empty result means the closing day is not registered; TMSJyoken is left
            // unchanged.
            if (tmsResult.Target == null || tmsResult.Target.Count == 0)
            {
                // エラーメッセージ出力
                TormetoMessageBox.ShowExclamation(owner, string.Format("{0}締日が未登録です。", "請求"), this.Caption);
                return false;
            }

            // Second check, the same closing day but filtered with BumonOutputType.Target. It can
            // fail even when the first check passed, which the message below reports as only
            // customers with departments the user may not view.
            BESakuinCondition condition = new BESakuinCondition();
            condition.SystemKubun = PelrinixKanApplicationType.Pelrinix;
            condition.Shimebi = shimebiCode;
            condition.BumonOutputType = BumonOutputType.Target;

            // 指定した判定フラグで、締日テーブルを索引します。
            BusinessEntityResult<List<BESMB>> sResult = new TORMETO.Pelrinix.ClientProxy.CPSakuin().FindSmb(this.CallerId, condition);

            // This message is owned by the condition dialog and uses Title, unlike the other
            // messages in this method, which use owner and Caption.
            if (sResult.Target == null || sResult.Target.Count == 0)
            {
                TormetoMessageBox.ShowExclamation(this.ConditionDialog, "指定した締日には参照権限のない部門が設定された得意先しか存在しません。", this.Title);
                return false;
            }

            // 履歴検索
            if (this.SetShimebiRireki(owner, shimebiCode))
            {
                // Reached only after the history lookup has already stored the period. The closing
                // day and its name come from the first master row.
                this.TMSJyoken.SeikyuShimebi = tmsResult.Target[0].smb_smb;
                this.TMSJyoken.SeikyuShimebiMei = tmsResult.Target[0].smb_mei;
                return true;
            }

            // History was missing; SetShimebiRireki already showed its message.
            return false;
        }

        /// <summary>請求締日に指定された締日が存在するかと保持しています。</summary>
        /// <param name="owner">ダイアログオーナー</param>
        /// <returns>締日が見つかる true 見つからない false</returns>
        private bool SetShimebiRireki(Form owner, short shimebiCode)
        {
            // 指定した締日が締日に登録されているかをチェック
            BESakuinCondition condition = new BESakuinCondition()
            {
                HyojiKensu = 1,
                SystemKubun = PelrinixKanApplicationType.Pelrinix,
                Shimebi = shimebiCode,
            };

            // 指定した判定フラグで、締日テーブルを索引します。
            BusinessEntityResult<List<BESMBR>> sResult = new TORMETO.Pelrinix.ClientProxy.CPSakuin().FindSmbr(this.CallerId, condition);
            // With no history row the message is shown and false returned, and neither the period
            // nor the closing day in TMSJyoken changes.
            if (sResult.Target == null || sResult.Target.Count == 0)
            {
                // エラーメッセージ出力
                TormetoMessageBox.ShowExclamation(owner, string.Format("指定した締日の{0}履歴が存在しません。", "請求"), this.Caption);
                return false;
            }

            // 抽出結果が1件であることが求められる
            this.TMSJyoken.SeikyuKikanFrom = sResult.Target[0].smbr_sseiymd;
            // Both period bounds come from the first row only, with the lookup limited to one row.
            // These writes happen before the caller stores the closing day, so the caller must do
            // nothing else when this returns false.
            this.TMSJyoken.SeikyuKikanTo = sResult.Target[0].smbr_eseiymd;
            return true;
        }

        /// <summary>1階層目のキー集計となる項目IDのリストを取得 </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            // 印刷する順番に指定
            return new List<KomokuID>()
            {
                KomokuID.None,
                KomokuID.Bumon,
                KomokuID.Groupcd_kmk,
                KomokuID.gcod_kmk,
                KomokuID.Tani_kmn,
                KomokuID.Tcod_kmk,
                KomokuID.Jtan_kmk,
                KomokuID.Tokui_chiku_code,
                KomokuID.Tokui_chiku_area_code,
            };
        }

        /// <summary>2階層目のキー集計となる項目IDのリストを取得 </summary>
        protected override List<KomokuID> GetKey2IDList()
        {
            // 印刷する順番に指定
            return new List<KomokuID>()
            {
                KomokuID.None,
                KomokuID.Bumon,
                KomokuID.Groupcd_kmk,
                KomokuID.gcod_kmk,
                KomokuID.Tani_kmn,
                KomokuID.Tcod_kmk,
                KomokuID.Jtan_kmk,
                KomokuID.Tokui_chiku_code,
                KomokuID.Tokui_chiku_area_code,
            };
        }

        /// <summary>対象範囲集計となる項目IDのリストを取得 </summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // 印刷する順番に指定
            return new List<KomokuID>()
            {
                KomokuID.None,
                KomokuID.All,
                KomokuID.Groupcd_kmk,
                KomokuID.gcod_kmk,
                KomokuID.Tani_kmn,
                KomokuID.Tcod_kmk,
                KomokuID.Jtan_kmk,
                KomokuID.Tokui_chiku_code,
                KomokuID.Tokui_chiku_area_code,
            };
        }

        /// <summary>数値項目をListで取得 </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // A new list is built on each call; the string names must match item names used
            // elsewhere, because they are matched as text.
            List<KomokuItem> lstItem = new List<KomokuItem>();
            lstItem.Add(new KomokuItem("TreeView"));
            lstItem.Add(new KomokuItem("TokuisakiKey"));
            lstItem.Add(new KomokuItem("Seikyubi"));
            lstItem.Add(new KomokuItem("ZenkaiSeikyugaku"));
            lstItem.Add(new KomokuItem("NyukinGaku"));
            lstItem.Add(new KomokuItem("NyukinChoseigaku"));
            lstItem.Add(new KomokuItem("KurikoshiKingaku"));
            lstItem.Add(new KomokuItem("ZeiRitsu_KeigenZeiRitsuMark"));
            lstItem.Add(new KomokuItem("Uriagedaka"));
            lstItem.Add(new KomokuItem("Syohizei"));
            lstItem.Add(new KomokuItem("ZeikomiUriagedaka"));
            lstItem.Add(new KomokuItem("UchiSyohizei"));
            lstItem.Add(new KomokuItem("SeikyuZandaka"));
            lstItem.Add(new KomokuItem("ZandakaChosei"));
            lstItem.Add(new KomokuItem("KaisyuYoteibi"));
            lstItem.Add(new KomokuItem("KaisyuHoho"));
            lstItem.Add(new KomokuItem("DenpyoMaisu"));
            lstItem.Add(new KomokuItem("SyohizeiChoseigaku"));

            return lstItem;
        }

        /// <summary>引数を受け取るdisplayViewStateを取得します</summary>
        /// <param name="condition"></param>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH5200Condition condition, OutputConditionEx outputCondition)
        {
            // Takes the current UsingZeiritsuList and result object by reference.
            // SetUsingZeiritsuList assigns new objects, so a state created before that call keeps
            // the old, possibly empty, data; ExportExcel and CreateTextFile therefore call it
            // first.
            return new OutputWorkerState(condition, outputCondition, new OutputZeiData(this.UsingZeiritsuList, this.m_CalculateOutputResultExcelOrText));
        }

        /// <summary>出力処理の一覧表にデータを出力します</summary>
        protected override BusinessResult CalculateOutput(BEH5200Condition condition)
        {
            // A fresh server call with the given condition; the controller stores nothing here.
            return TORMETO.Pelrinix.ClientProxy.CPH5200Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// <summary>出力データを表示用のドキュメントに設定します</summary>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // The "as" cast yields null for any other result type, and the AddRange below would
            // then throw.
            var result = resultBase as BusinessEntityResult<List<BEH5200>>;
            ViewDocument viewDocument = (ViewDocument)view;
            // Cleared before adding, so a repeated run replaces the previous rows instead of
            // appending to them.
            viewDocument.AllResult.Clear();
            viewDocument.AllResult.AddRange(result.Target);
            // ReportResult gets the display clones, with repeated customer codes blanked and
            // breakdown rows shown only when the option is on. AllResult keeps the raw rows.
            viewDocument.ReportResult.Clear();
            viewDocument.ReportResult.AddRange(this.CreateDisplayData(result.Target));
        }

        /// <summary>
        /// PelrinixReportControllerBase用の出力条件をオーバーライド
        /// </summary>
        /// <see cref="PelrinixReportControllerBase"/>
        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {
            // Base settings are applied first, then the total-row option is forced on for this
            // report.
            base.SetOutputCondition(OutputCondition);

            // Turns on the total-row option that CreateOutputData later reads as IsOutputTotalRow.
            OutputCondition.OutputTotalRowEnabled = true;
        }

        /// <summary>
        /// OutputDocumentを取得
        /// </summary>
        /// <param name="OutputCondition"></param>
        /// <returns></returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The tabular option picks the table document; otherwise the normal document is used.
            if (OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new ReportOutputDocumentTable();
            }
            else
            {
                return new ReportOutputDocumentNormal();
            }
        }

        /// <summary>
        /// 読込んだデータを使用して、ワークテーブルへ出力します。
        /// </summary>
        /// <see cref="PelrinixReportControllerBase.OutputWorkerStateBase"/>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // The condition is read from the worker state captured at start, not from
            // CurrentCondition, which may have changed since.
            BEH5200Condition condition = workerState.Condition;
            OutputWorkerState state = (OutputWorkerState)workerState;
            OutputZeiData outputZeiData = state.OutputZeiData;


            // OutputEngineに対する登録処理
            Func<OutputEngine, List<BEH5200>, bool> outputEngineFunc = (engine, reportList) =>
            {
                // Every output type except Excel counts as normal print: headings and totals are
                // emitted, and the tax-rate sets are rebuilt from the rows just fetched.
                bool usePreCalc = engine.DocumentHeader.OutputType != OutputType.Excel;

                List<ZeiritsuUchiwakeSet> usingZeiritsuList;
                if (usePreCalc)
                {
                    // Rebuilds the sets from the fetched rows, which include breakdown rows only
                    // when OutputHelper fetched fresh data.
                    usingZeiritsuList = this.GetUsingZeiritsuList(reportList);
                }
                else
                {
                    // Excel uses the sets that SetUsingZeiritsuList computed before the run, the
                    // same sets its layout columns were sized from.
                    usingZeiritsuList = outputZeiData.UsingZeiritsuList;
                }

                // usePreCalc doubles as isNormalPrint, so Excel output omits key-2 headings and,
                // unless total rows are on, all total rows.
                List<H5200OutputEntity> rows = this.CreateOutputData(reportList, usePreCalc, condition, usingZeiritsuList, state.OutputCondition.OtherOutputCondition.IsOutputTotalRow);
                engine.Document.AddRecords(rows);

                // ExcelのためだけのUsingZeiritsuListSetter
                // 事前処理で取得したデータならそれをそのまま渡さないと合計値と元データRowTypeの整合がずれる
                if (engine.DocumentHeader.OutputType == OutputType.Excel)
                {
                    // Document側は継承しているが型名を指定できないので明示的に書いている
                    ((H5200ReportOutputDocumentBase)engine.Document).UsingZeiritsuList = outputZeiData.UsingZeiritsuList;
                }

                // Runs the document with the rows already added; any status other than OK makes
                // the callback return false.
                BusinessResult resultBase = engine.ExecuteCurrentDocument();
                return resultBase.Status == BusinessStatus.OK;
            };

            // OutputEngineに対する登録処理実行
            if (!this.OutputHelper(context, state, outputEngine, outputEngineFunc, outputEngine.DocumentHeader.OutputType))
            {
                // Any false result from OutputHelper, whether from cancel, NG status or a failed
                // callback, cancels the engine.
                outputEngine.Cancel = true;
                return;
            }
        }

        /// <summary>利用する税率レイアウトの作成に使用するリストを、合計もれなく(分類項目の合計列のために全て)作る</summary>
        private void SetUsingZeiritsuList()
        {
            // The result is kept in a field because CreateDisplayViewState hands it to the worker
            // as the data source for Excel and text output. If the status is not OK or the list is
            // empty, UsingZeiritsuList is left empty.
            this.m_CalculateOutputResultExcelOrText = TORMETO.Pelrinix.ClientProxy.CPH5200Factory.Create().CalculateOutput(this.CallerId, this.CurrentCondition);
            // Reset first, so that a failed or empty result leaves an empty list rather than stale
            // sets from an earlier run.
            this.UsingZeiritsuList = new List<ZeiritsuUchiwakeSet>();

            // All three conditions are needed: OK status, a non-null Target and at least one row.
            if (this.m_CalculateOutputResultExcelOrText.Status == BusinessStatus.OK && this.m_CalculateOutputResultExcelOrText.Target != null && this.m_CalculateOutputResultExcelOrText.Target.Count >= 1)
            {
                // Concatenates the detail, key-2, key-1 and period sets. Each group is built only
                // from the matching breakdown row kind, and each set is tagged with the row kind
                // it attaches to.
                var tmp =
                    this.CreateMeisaiUchiwakeSet(this.m_CalculateOutputResultExcelOrText.Target.Where(entity => entity.DataKubun == BEH5200.DataKubunType.MeisaiUchiwakeRow)).Concat(
                    this.CreateKey2UchiwakeSet(this.m_CalculateOutputResultExcelOrText.Target.Where(entity => entity.DataKubun == BEH5200.DataKubunType.Key2UchiwakeRow))).Concat(
                    this.CreateKey1UchiwakeSet(this.m_CalculateOutputResultExcelOrText.Target.Where(entity => entity.DataKubun == BEH5200.DataKubunType.Key1UchiwakeRow))).Concat(
                    this.CreateKikanUchiwakeSet(this.m_CalculateOutputResultExcelOrText.Target.Where(entity => entity.DataKubun == BEH5200.DataKubunType.KikanUchiwakeRow)));
                this.UsingZeiritsuList = tmp.ToList();
                // List.Sort is not stable, so sets that share a rate and kind may change order
                // among themselves; CreateOutputData keeps them apart by filtering on DataKubun
                // and keys.
                this.UsingZeiritsuList.Sort((x, y) =>
                {
                    // Equal rates are ordered by sales tax kind, descending.
                    if (y.ZeiRitsu.CompareTo(x.ZeiRitsu) == 0)
                    {
                        return y.UriageZeiSyubetsu.CompareTo(x.UriageZeiSyubetsu);
                    }
                    else
                    {
                        // Different rates are ordered descending, with 0 treated as 100. For
                        // example, rates 10, 8 and 0 sort as 0, 10, 8, so non-taxable sets come
                        // first.
                        return (y.ZeiRitsu == 0 ? 100 : y.ZeiRitsu).CompareTo(x.ZeiRitsu == 0 ? 100 : x.ZeiRitsu);
                    }
                });
            }
        }

#nullable enable
        /// <summary>出力データから利用する税率リストを作成します</summary>
        private List<ZeiritsuUchiwakeSet> GetUsingZeiritsuList(List<BEH5200> sources)
        {
            // アーカイブ関数を実行せず、必要なデータのみ作成する
            var tmp =
                    this.CreateMeisaiUchiwakeSet(sources.Where(entity => entity.DataKubun == BEH5200.DataKubunType.MeisaiUchiwakeRow)).Concat(
                    this.CreateKey2UchiwakeSet(sources.Where(entity => entity.DataKubun == BEH5200.DataKubunType.Key2UchiwakeRow))).Concat(
                    this.CreateKey1UchiwakeSet(sources.Where(entity => entity.DataKubun == BEH5200.DataKubunType.Key1UchiwakeRow))).Concat(
                    this.CreateKikanUchiwakeSet(sources.Where(entity => entity.DataKubun == BEH5200.DataKubunType.KikanUchiwakeRow)));
            // Same construction and sort as SetUsingZeiritsuList, but from rows already in hand,
            // with no server call and no fields changed.
            List<ZeiritsuUchiwakeSet> usingZeiritsuList = tmp.ToList();
            // Same comparator as SetUsingZeiritsuList. Both must stay identical so that printed
            // and exported rate order match.
            usingZeiritsuList.Sort((x, y) =>
            {
                if (y.ZeiRitsu.CompareTo(x.ZeiRitsu) == 0)
                {
                    return y.UriageZeiSyubetsu.CompareTo(x.UriageZeiSyubetsu);
                }
                else
                {
                    return (y.ZeiRitsu == 0 ? 100 : y.ZeiRitsu).CompareTo(x.ZeiRitsu == 0 ? 100 : x.ZeiRitsu);
                }
            });

            return usingZeiritsuList;
        }
#nullable restore

        /// <summary>明細行の税率別内訳rowを生成する</summary>
        /// <param name="sources">税率別内訳元</param>
        /// <returns>明細行の税率分類項目合計set</returns>
        private List<ZeiritsuUchiwakeSet> CreateMeisaiUchiwakeSet(IEnumerable<BEH5200> sources)
        {
            // One set per customer, billing period, key pair, rate and kind. For example, two
            // breakdown rows for one customer and period at the same rate with amounts 1000 and
            // 500 give one set with Uriagedaka 1500.
            var t2k =
                from entity in sources
                group entity by new { entity.Key1Code, entity.Key2Code, entity.SeikyuKikanKaishi, entity.SeikyuKikanSyuryo, entity.TokuisakiCode, entity.ZeiRitsu, entity.UriageZeiSyubetsu }
                    into entity
                    select new ZeiritsuUchiwakeSet()
                    {
                        // Tagged as MeisaiRow, not as a breakdown kind, because CreateOutputData
                        // looks sets up by the kind of the row they attach to.
                        Key1Code = entity.Key.Key1Code,
                        Key2Code = entity.Key.Key2Code,
                        SeikyuKikanKaishi = entity.Key.SeikyuKikanKaishi,
                        SeikyuKikanSyuryo = entity.Key.SeikyuKikanSyuryo,
                        TokuisakiCode = entity.Key.TokuisakiCode,
                        DataKubun = BEH5200.DataKubunType.MeisaiRow,
                        ZeiRitsu = entity.Key.ZeiRitsu,
                        UriageZeiSyubetsu = entity.Key.UriageZeiSyubetsu,
                        Uriagedaka = entity.Sum(be => be.UriagedakaUchiwake),
                        ZeikomiUriage = entity.Sum(be => be.ZeikomiUriagedakaUchiwake),
                        SyohizeiTo = entity.Sum(be => be.SyohizeiToUchiwake),
                        UchiSyohizeiTo = entity.Sum(be => be.UchiZeigakuUchiwake)
                    };

            // ToList runs the grouping at once, so later changes to the sources do not affect the
            // sets.
            return t2k.ToList();
        }

        /// <summary>第2キー合計行の税率別内訳rowを生成する</summary>
        /// <param name="sources">税率別内訳元</param>
        /// <returns>第2キー合計行の税率別内訳set</returns>
        private List<ZeiritsuUchiwakeSet> CreateKey2UchiwakeSet(IEnumerable<BEH5200> sources)
        {
            // Grouped by both key codes plus rate and kind; period and customer are dropped, which
            // merges every customer under the same key pair.
            var t2k =
                from entity in sources
                group entity by new { entity.Key1Code, entity.Key2Code, entity.ZeiRitsu, entity.UriageZeiSyubetsu }
                    into entity
                    select new ZeiritsuUchiwakeSet()
                    {
                        // The key codes are copied so CreateOutputData can match each set to its
                        // key-2 total row.
                        Key1Code = entity.Key.Key1Code,
                        Key2Code = entity.Key.Key2Code,
                        DataKubun = BEH5200.DataKubunType.Key2GokeiRow,
                        ZeiRitsu = entity.Key.ZeiRitsu,
                        UriageZeiSyubetsu = entity.Key.UriageZeiSyubetsu,
                        Uriagedaka = entity.Sum(be => be.UriagedakaUchiwake),
                        ZeikomiUriage = entity.Sum(be => be.ZeikomiUriagedakaUchiwake),
                        SyohizeiTo = entity.Sum(be => be.SyohizeiToUchiwake),
                        UchiSyohizeiTo = entity.Sum(be => be.UchiZeigakuUchiwake)
                    };

            return t2k.ToList();
        }

        /// <summary>第1キー合計行の税率別内訳rowを生成する</summary>
        /// <param name="sources">税率別内訳元</param>
        /// <returns>第1キー合計行の税率別内訳set</returns>
        private List<ZeiritsuUchiwakeSet> CreateKey1UchiwakeSet(IEnumerable<BEH5200> sources)
        {
            // Grouped by the first key, rate and kind only, so sets cover every key-2 value under
            // one key-1 value.
            var t2k =
                from entity in sources
                group entity by new { entity.Key1Code, entity.ZeiRitsu, entity.UriageZeiSyubetsu }
                    into entity
                    select new ZeiritsuUchiwakeSet()
                    {
                        // Key2Code stays at its default here; CreateOutputData matches key-1 sets
                        // on Key1Code alone.
                        Key1Code = entity.Key.Key1Code,
                        DataKubun = BEH5200.DataKubunType.Key1GokeiRow,
                        ZeiRitsu = entity.Key.ZeiRitsu,
                        UriageZeiSyubetsu = entity.Key.UriageZeiSyubetsu,
                        Uriagedaka = entity.Sum(be => be.UriagedakaUchiwake),
                        ZeikomiUriage = entity.Sum(be => be.ZeikomiUriagedakaUchiwake),
                        SyohizeiTo = entity.Sum(be => be.SyohizeiToUchiwake),
                        UchiSyohizeiTo = entity.Sum(be => be.UchiZeigakuUchiwake)
                    };

            return t2k.ToList();
        }

        /// <summary>期間合計行の税率別内訳rowを生成する</summary>
        /// <param name="sources">税率別内訳元</param>
        /// <returns>期間合計行の税率別内訳set</returns>
        private List<ZeiritsuUchiwakeSet> CreateKikanUchiwakeSet(IEnumerable<BEH5200> sources)
        {
            // Grouped by rate and kind only: one set per rate and kind for the whole output.
            var t2k = sources.
                GroupBy(entity => new { entity.ZeiRitsu, entity.UriageZeiSyubetsu }).
                Select(entity => new ZeiritsuUchiwakeSet()
                {
                    DataKubun = BEH5200.DataKubunType.KikanGokeiRow,
                    ZeiRitsu = entity.Key.ZeiRitsu,
                    UriageZeiSyubetsu = entity.Key.UriageZeiSyubetsu,
                    Uriagedaka = entity.Sum(be => be.UriagedakaUchiwake),
                    ZeikomiUriage = entity.Sum(be => be.ZeikomiUriagedakaUchiwake),
                    SyohizeiTo = entity.Sum(be => be.SyohizeiToUchiwake),
                    UchiSyohizeiTo = entity.Sum(be => be.UchiZeigakuUchiwake),
                })
                .ToList();

            return t2k;
        }

        /// <summary>税率別内訳用レイアウトを作成する</summary>
        /// <param name="uchiwakeSet">税率別内訳合計</param>
        private List<ZeiritsuUchiwakeSet> GetZeiritsuUchiwakeLayout(List<ZeiritsuUchiwakeSet> uchiwakeSet)
        {
            // Keeps the first set for each rate and kind pair in input order, which is the sorted
            // order. The count is the number of per-rate column groups. For example, sets (10, A,
            // detail), (10, A, key-1) and (8, B, period) give two entries.
            List<ZeiritsuUchiwakeSet> usingZeiritsuList = new List<ZeiritsuUchiwakeSet>();

            foreach (var zei in uchiwakeSet)
            {
                // Exists is a linear scan, so the method compares every set with each entry kept
                // so far.
                if (!usingZeiritsuList.Exists(zei2 => zei2.ZeiRitsu == zei.ZeiRitsu && zei2.UriageZeiSyubetsu == zei.UriageZeiSyubetsu))
                {
                    usingZeiritsuList.Add(zei);
                }
            }

            return usingZeiritsuList;
        }
        /// <summary>
        /// PelrinixReportControllerBase用のレイアウトデザイナーを起動
        /// </summary>
        /// <see cref="PelrinixReportControllerBase"/>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // The layout ID chosen depends on the tabular option in OutputCondition.
            string layoutID = string.Empty;

            // 表形式ならTableを使う
            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                layoutID = "TORMETO.Pelrinix.H5200.Table.OutputDesign";
            }
            else
            {
                layoutID = "TORMETO.Pelrinix.H5200.OutputDesign";
            }

            // The editor gets the current condition, so the layout reflects the options chosen at
            // the time of the call.
            H5200LayoutEditor layoutEditor = new H5200LayoutEditor(CurrentCondition);
            return layoutEditor.Edit(this.CallerId, layoutID);
        }

        /// <summary>PelrinixReportControllerBase用の色設定を行う</summary>
        /// <see cref="PelrinixReportControllerBase"/>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Indexes match the slot order in ColorItemName. Slots 3 and 6 are empty names and are
            // not read here.
            outputEngine.DesignLayout.PenTypes["Line"].Color = base.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = base.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = base.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Betsu"].ForeColor = base.OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Goto"].ForeColor = base.OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = base.OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = base.OutputCondition.ColorSetting[8];
        }

        /// <summary>Excel出力</summary>
        public override void ExportExcel(Form parent)
        {
            // Excelレイアウト用のデータを取得
            this.SetUsingZeiritsuList();
            // base.CreateExcelで最終的に基底のExcute..が呼ばれるが、そこで(出力結果の取得直後に)出力内容の条件分岐や除外をしているため
            // それ以前に取得する必要がある
            base.ExportExcel(parent);
        }

        /// <summary>
        /// PelrinixReportControllerBase用のExcel出力用デザイナー起動
        /// </summary>
        /// <see cref="PelrinixReportControllerBase"/>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // With the breakdown option off no rate columns are requested, even when
            // UsingZeiritsuList has sets.
            List<ZeiritsuUchiwakeSet> usingZeiritsuList = this.CurrentCondition.IsZeiRitsuBetsuUchiwake ? this.GetZeiritsuUchiwakeLayout(this.UsingZeiritsuList) : new List<ZeiritsuUchiwakeSet>();
            // Decides whether the Excel layout gets the extra item-name column.
            bool isInsertKomokuNameColumn = this.OutputCondition.OtherOutputCondition.IsKomokuName;

            // The layout editor receives the distinct rate list, so the Excel template has one
            // column group per rate and kind pair.
            H5200LayoutEditorExcel layoutEditor = new H5200LayoutEditorExcel(this.CurrentCondition.IsZeiRitsuBetsuUchiwake, usingZeiritsuList, isInsertKomokuNameColumn);
            return layoutEditor.Edit(this.CallerId, "TORMETO.Pelrinix.H5200.ExcelDesign");
        }

        /// <summary>Excel用の見えなくするセルを取得します</summary>
        /// <returns>削除リスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Returns column names to hide. Most names are added only when an option is off.
            List<string> returnList = new List<string>();

            // A closing-day report (Pelrinix) hides the single bill-date column. A TMS report hides the
            // closing day and period columns.
            if (this.CurrentCondition.OutputTarget == OutputTargetTMSJ.Pelrinix)
            {
                returnList.Add("ColSeikyubi");
            }
            else
            {
                returnList.Add("ColSeikyuShimebi");
                returnList.Add("ColSeikyuKikanKaishi");
                returnList.Add("ColSeikyuKikanSyuryo");
            }

            // With no first key, its code and name columns are hidden; the same applies to the
            // second key below.
            if (this.CurrentCondition.Key1 == KomokuID.None)
            {
                returnList.Add("ColKey1Code");
                returnList.Add("ColKey1Mei1");
            }

            // Same rule as the first key, applied to the second key's code and name columns.
            if (this.CurrentCondition.Key2 == KomokuID.None)
            {
                returnList.Add("ColKey2Code");
                returnList.Add("ColKey2Mei1");
            }

            if (!this.CurrentCondition.IsZenkaiSeikyugaku)
            {
                returnList.Add("ColZenkaiSeikyugaku");
            }

            // With incoming payments off, both the payment and adjustment columns are hidden. With
            // payments on but adjustment off, only the adjustment column is hidden.
            if (!this.CurrentCondition.IsNyukingaku)
            {
                returnList.Add("ColNyukingaku");
                returnList.Add("ColNyukinChoseigaku");
            }
            else if (!this.CurrentCondition.IsNyukinChoseigaku)
            {
                returnList.Add("ColNyukinChoseigaku");
            }

            if (!this.CurrentCondition.IsKurikoshiKingaku)
            {
                returnList.Add("ColKurikoshiKingaku");
            }
            // UchiTax keeps only the tax-included sales column; Included also keeps the inner-tax
            // column.
            if (this.CurrentCondition.UriagedakaType == AmountDisplayType.UchiTax)
            {
                returnList.Add("ColUriagedaka");
                returnList.Add("ColSyohizeiTo");
                returnList.Add("ColUchiSyohizeiTo");
            }
            else if (this.CurrentCondition.UriagedakaType == AmountDisplayType.Included)
            {
                // Included hides the tax-excluded sales and tax columns, leaving tax-included
                // sales and inner tax.
                returnList.Add("ColUriagedaka");
                returnList.Add("ColSyohizeiTo");
            }
            else
            {
                // The remaining types, All and Excluded, both hide inner tax; Excluded
                // additionally hides tax-included sales.
                returnList.Add("ColUchiSyohizeiTo");

                // Only Excluded hides tax-included sales; All keeps it.
                if (this.CurrentCondition.UriagedakaType == AmountDisplayType.Excluded)
                {
                    returnList.Add("ColZeikomiUriagedaka");
                }
            }

            // With no breakdown option or no sets, only the template's single rate group, numbered
            // 1, is hidden.
            if (!this.CurrentCondition.IsZeiRitsuBetsuUchiwake || this.UsingZeiritsuList.Count == 0)
            {
                // The suffix 1 names the template's single rate group that is hidden in this case.
                returnList.Add("ColZeiritsu1");
                returnList.Add("ColKeigenZeiritsuMark1");
                returnList.Add("ColUriagedaka1");
                returnList.Add("ColSyohizeiTo1");
                returnList.Add("ColZeikomiUriagedaka1");
                returnList.Add("ColUchiSyohizeiTo1");
            }
            else
            {
                // The count of distinct rate and kind pairs gives how many numbered groups exist.
                int zeiritsuCount = this.GetZeiritsuUchiwakeLayout(this.UsingZeiritsuList).Count;

                // Same rule as for the summary columns, applied to each numbered group.
                switch (this.CurrentCondition.UriagedakaType)
                {
                    case AmountDisplayType.Excluded:
                        // For example, with two rates and Excluded this hides
                        // ColZeikomiUriagedaka1, ColUchiSyohizeiTo1, ColZeikomiUriagedaka2 and
                        // ColUchiSyohizeiTo2.
                        for (int i = 1; i <= zeiritsuCount; i++)
                        {
                            returnList.Add("ColZeikomiUriagedaka" + i.ToString("0"));
                            returnList.Add("ColUchiSyohizeiTo" + i.ToString("0"));
                        }

                        break;

                    case AmountDisplayType.All:
                        for (int i = 1; i <= zeiritsuCount; i++)
                        {
                            returnList.Add("ColUchiSyohizeiTo" + i.ToString("0"));
                        }

                        break;

                    case AmountDisplayType.Included:
                        for (int i = 1; i <= zeiritsuCount; i++)
                        {
                            returnList.Add("ColUriagedaka" + i.ToString("0"));
                            returnList.Add("ColSyohizeiTo" + i.ToString("0"));
                        }

                        break;

                    case AmountDisplayType.UchiTax:
                        for (int i = 1; i <= zeiritsuCount; i++)
                        {
                            returnList.Add("ColUriagedaka" + i.ToString("0"));
                            returnList.Add("ColSyohizeiTo" + i.ToString("0"));
                            returnList.Add("ColUchiSyohizeiTo" + i.ToString("0"));
                        }

                        break;
                }
            }

            // The columns from here on are hidden one-for-one when their option is off.
            if (!this.CurrentCondition.IsZandakaChosei)
            {
                returnList.Add("ColZandakaChosei");
            }

            if (!this.CurrentCondition.IsKaisyuYoteibi)
            {
                returnList.Add("ColKaisyuYoteibi");
            }

            if (!this.CurrentCondition.IsKaisyuHoho)
            {
                returnList.Add("ColKaisyuHoho");
            }

            if (!this.CurrentCondition.IsDenpyoMaisu)
            {
                returnList.Add("ColDenpyoMaisu");
            }

            if (!this.CurrentCondition.IsSyohizeiChoseigaku)
            {
                returnList.Add("ColSyohizeiChoseigaku");
            }

            return returnList;
        }

        /// <summary>
        /// 読込んだデータを使用して、ファイル出力を行う
        /// </summary>
        /// <param name="context">処理中かどうか</param>
        /// <param name="state">検索条件</param>
        /// <param name="document">ドキュメント本体</param>
        /// <param name="addAccountList">ドキュメントに検索条件を渡す処理</param>
        /// <param name="outputType">出力種類</param>
        /// <returns>処理結果</returns>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BEH5200>, bool> addAccountList, OutputType outputType)
        {
            // Stays false on every early exit, whether from cancel, NG status or callback failure.
            bool outputResult = false;
            BEH5200Condition condition = state.Condition;
            OutputZeiData outputZeiData = state.OutputZeiData;

            //中断もしくは取消しされていたら抜ける
            if (context.Cancel)
            {
                // A cancel before the fetch skips both the server call and the document work.
                return outputResult;
            }

            BusinessEntityResult<List<BEH5200>>? result;
            // Excel and text reuse the result fetched by SetUsingZeiritsuList, so the rows match
            // the rate sets the layout was built from. Printing fetches again.
            if ((outputType == OutputType.Excel || outputType == OutputType.Text) && outputZeiData.CalculateOutputResultExcelOrText != null)
            {
                // Removes breakdown rows and writes the filtered list back into the object shared
                // with the controller field. A second run filters an already filtered list, and a
                // null Target stays null.
                outputZeiData.CalculateOutputResultExcelOrText.Target = outputZeiData.CalculateOutputResultExcelOrText.Target?.Where(h5200 => !h5200.IsZeiUchiwake()).ToList();
                result = outputZeiData.CalculateOutputResultExcelOrText;
            }
            else
            {
                // A fresh server call using the condition captured in the worker state.
                result = TORMETO.Pelrinix.ClientProxy.CPH5200Factory.Create().CalculateOutput(this.CallerId, condition);
            }
            //中断もしくは取消しされていたら抜ける
            if (context.Cancel)
            {
                return outputResult;
            }

            //抽出処理は成功したとき
            if (result.Status == BusinessStatus.OK)
            {
                // Documentに実データをセットする前処理
                bool processResult = addAccountList(document, result.Target);
                // A callback that fails, such as a document run with a status other than OK, ends
                // with false.
                if (!processResult)
                {
                    return outputResult;
                }
            }
            //エラーが発生したとき
            else if (result.Status == BusinessStatus.NG)
            {
                // Only NG stores the error. Any other non-OK status skips the callback and still
                // ends with true unless cancelled.
                state.ErrorInfo = result;
                return outputResult;
            }

            // Checked again after the document work, so a cancel during output also returns false.
            if (context.Cancel)
            {
                return outputResult;
            }

            // Reached after an OK callback, or after a status that is neither OK nor NG.
            outputResult = true;
            return outputResult;
        }

        /// <summary>テキスト出力</summary>
        public override void CreateTextFile(Form owner)
        {
            // テキスト出力用のデータを取得
            this.SetUsingZeiritsuList();
            base.CreateTextFile(owner);
        }

        /// <summary>
        /// OutputDocumentを取得
        /// </summary>
        /// <returns></returns>
        protected override OutputDocument GetOutputDocumentText()
        {
            // Text output always uses the text document, whatever the tabular option is set to.
            return new ReportOutputDocumentText();
        }

        /// <summary>
        /// 読込んだデータを使用して、ワークテーブルへ出力する
        /// </summary>
        /// <param name="context">処理中かどうか</param>
        /// <param name="workerState">検索条件状態</param>
        /// <param name="outputEngine">出力エンジン</param>
        /// <param name="textFileCreator">テキスト出力エンジン</param>
        protected override void ExecuteOutputHelperTextFile(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine, TextFileCreator textFileCreator)
        {
            // Reads the condition and rate data captured in the worker state at start.
            BEH5200Condition condition = workerState.Condition;
            OutputWorkerState state = (OutputWorkerState)workerState;
            OutputZeiData outputZeiData = state.OutputZeiData;

            // OutputEngineに対する登録処理
            Func<TextFileCreator, List<BEH5200>, bool> outputEngineFunc = (creater, reportList) =>
            {
                // Text always passes false for normal print, so headings are never written and
                // totals appear only when total rows are on. Rate amounts come from the
                // precomputed sets.
                List<H5200OutputEntity> rows = this.CreateOutputData(reportList, false, condition, outputZeiData.UsingZeiritsuList, state.OutputCondition.OtherOutputCondition.IsOutputTotalRow);
                creater.Document.AddRecords(rows);

                // The cast assumes GetOutputDocumentText supplied the document; it throws for any
                // other document type.
                var doc = ((ReportOutputDocumentText)creater.Document);

                // The document gets the same sets that CreateTextFormat sized its per-rate fields
                // from.
                doc.UsingZeiritsuList = outputZeiData.UsingZeiritsuList;
                BusinessResult resultBase = creater.ExecuteCurrentDocument();
                return resultBase.Status == BusinessStatus.OK;
            };

            // OutputEngineに対する登録処理実行
            if (!this.OutputHelper(context, state, textFileCreator, outputEngineFunc, OutputType.Text))
            {

                // Here the worker state is cancelled, while the print path cancels the output
                // engine instead.
                workerState.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// txtファイル出力用フォーマットの作成
        /// </summary>
        protected override void CreateTextFormat(OutputTextFormat textFormat)
        {
            // 締日と期間情報
            if (this.CurrentCondition.OutputTarget == OutputTargetTMSJ.Pelrinix)
            {
                // Closing day as 2 characters, zero-padded: 5 becomes "05". The period bounds
                // follow as 8-digit integers.
                textFormat.Items.Add(new TextItem("SeikyuShimebi", "請求締日", 2, TextItemType.Char) { Format = "{0:00}" });
                textFormat.Items.Add(new TextItem("SeikyuKikanKaishi", "請求期間開始", 8, TextItemType.Int));
                textFormat.Items.Add(new TextItem("SeikyuKikanSyuryo", "請求期間終了", 8, TextItemType.Int));
            }

            // キー情報
            if (this.CurrentCondition.Key1 != KomokuID.None)
            {
                // Key code is 13 wide and name 30 wide; the captions come from the key item.
                textFormat.Items.Add(new TextItem("Key1Code", this.SetTextKeyCodeCaption(this.CurrentCondition.Key1, this.SysInfo), 13, TextItemType.Char));
                textFormat.Items.Add(new TextItem("Key1Mei1", this.SetTextKeyMei1Caption(this.CurrentCondition.Key1, this.SysInfo), 30, TextItemType.Char));
            }

            // 集計項目情報
            if (this.CurrentCondition.Key2 != KomokuID.None)
            {
                textFormat.Items.Add(new TextItem("Key2Code", this.SetTextKeyCodeCaption(this.CurrentCondition.Key2, this.SysInfo), 13, TextItemType.Char));
                textFormat.Items.Add(new TextItem("Key2Mei1", this.SetTextKeyMei1Caption(this.CurrentCondition.Key2, this.SysInfo), 30, TextItemType.Char));
            }

            // 得意先情報
            textFormat.Items.Add(new TextItem("DataKubun", "データ区分", 2, TextItemType.Int));
            // The customer fields are always written, regardless of the output options.
            textFormat.Items.Add(new TextItem("TokuisakiCode", "得意先コード", 13, TextItemType.Char));
            textFormat.Items.Add(new TextItem("TokuisakiMei1", "得意先名１", 40, TextItemType.Char));
            textFormat.Items.Add(new TextItem("TokuisakiMei2", "得意先名２", 36, TextItemType.Char));

            // 請求に期間指定はないので締日
            if (this.CurrentCondition.OutputTarget == OutputTargetTMSJ.TMS)
            {
                // For the TMS target the period end field is written as a 2-wide column under the
                // bill-date caption.
                textFormat.Items.Add(new TextItem("SeikyuKikanSyuryo", "請求日", 2, TextItemType.Int));
            }

            // 計算対象項目
            if (this.CurrentCondition.IsZenkaiSeikyugaku)
            {
                // Amount fields use {0:f0}, a whole number with no decimal places.
                textFormat.Items.Add(new TextItem("ZenkaiSeikyugaku", "前回請求額", 14, TextItemType.Int) { Format = "{0:f0}" });
            }

            // The adjustment field is written only when incoming payments are on.
            if (this.CurrentCondition.IsNyukingaku)
            {
                // With adjustment on, payment is read from the Nyukingaku2 property and adjustment
                // follows; otherwise Nyukingaku is used. The property names are matched as
                // strings.
                if (this.CurrentCondition.IsNyukinChoseigaku)
                {
                    textFormat.Items.Add(new TextItem("Nyukingaku2", "入金額", 14, TextItemType.Int) { Format = "{0:f0}" });
                    textFormat.Items.Add(new TextItem("NyukinChoseigaku", "入金調整額", 14, TextItemType.Int) { Format = "{0:f0}" });
                }
                else
                {
                    textFormat.Items.Add(new TextItem("Nyukingaku", "入金額", 14, TextItemType.Int) { Format = "{0:f0}" });
                }
            }

            if (this.CurrentCondition.IsKurikoshiKingaku)
            {
                textFormat.Items.Add(new TextItem("KurikoshiKingaku", "繰越金額", 14, TextItemType.Int) { Format = "{0:f0}" });
            }

            // These flags record which amounts the summary uses, so that each per-rate group below
            // repeats the same set.
            var isUriage = false;
            var isSyohi = false;
            var isZeikomiUri = false;
            var isUchiSyohi = false;
            // An UriagedakaType not among the four cases adds no sales fields, and every flag
            // stays false.
            switch (base.CurrentCondition.UriagedakaType)
            {
                case AmountDisplayType.All:
                    textFormat.Items.Add(new TextItem("Uriagedaka", "税抜売上高", 14, TextItemType.Int) { Format = "{0:f0}" });
                    textFormat.Items.Add(new TextItem("SyohizeiTo", "消費税等", 14, TextItemType.Int) { Format = "{0:f0}" });
                    textFormat.Items.Add(new TextItem("ZeikomiUriagedaka", "税込売上高", 14, TextItemType.Int) { Format = "{0:f0}" });
                    isUriage = true;
                    isSyohi = true;
                    isZeikomiUri = true;
                    break;

                case AmountDisplayType.Excluded:
                    textFormat.Items.Add(new TextItem("Uriagedaka", "税抜売上高", 14, TextItemType.Int) { Format = "{0:f0}" });
                    textFormat.Items.Add(new TextItem("SyohizeiTo", "消費税等", 14, TextItemType.Int) { Format = "{0:f0}" });
                    isUriage = true;
                    isSyohi = true;
                    break;

                // Included writes the SyohizeiTo property under the inner-tax caption, while the
                // per-rate groups use the UchiSyohizeiTo fields.
                case AmountDisplayType.Included:
                    textFormat.Items.Add(new TextItem("ZeikomiUriagedaka", "税込売上高", 14, TextItemType.Int) { Format = "{0:f0}" });
                    textFormat.Items.Add(new TextItem("SyohizeiTo", "内消費税等", 14, TextItemType.Int) { Format = "{0:f0}" });
                    isZeikomiUri = true;
                    isUchiSyohi = true;
                    break;
                // UchiTax writes tax-included sales only; the per-rate groups then carry the rate,
                // the mark and tax-included sales.
                case AmountDisplayType.UchiTax:
                    textFormat.Items.Add(new TextItem("ZeikomiUriagedaka", "税込売上高", 14, TextItemType.Int) { Format = "{0:f0}" });
                    isZeikomiUri = true;
                    break;
            }

            // 税別内訳
            if (this.CurrentCondition.IsZeiRitsuBetsuUchiwake)
            {
                // One group per distinct rate and kind pair. For example, two rates with All give
                // Zeiritsu1, KeigenZeiritsuMark1, Uriagedaka1, SyohizeiTo1, ZeikomiUriagedaka1,
                // then the same five fields with suffix 2.
                for (int i = 1; i <= this.GetZeiritsuUchiwakeLayout(this.UsingZeiritsuList).Count; i++)
                {
                    // The rate is written with one decimal place, 5 wide.
                    textFormat.Items.Add(new TextItem($"Zeiritsu{i}", "税率" + i.ToString("0"), 5, TextItemType.Int) { Format = "{0:f1}" });
                    textFormat.Items.Add(new TextItem($"KeigenZeiritsuMark{i}", "軽減税率マーク" + i.ToString("0"), 2, TextItemType.Char));
                    if (isUriage)
                    {
                        textFormat.Items.Add(new TextItem($"Uriagedaka{i}", "税抜売上高" + i.ToString("0"), 14, TextItemType.Int) { Format = "{0:f0}" });
                    }
                    if (isSyohi)
                    {
                        textFormat.Items.Add(new TextItem($"SyohizeiTo{i}", "消費税等" + i.ToString("0"), 14, TextItemType.Int) { Format = "{0:f0}" });
                    }
                    if (isZeikomiUri)
                    {
                        textFormat.Items.Add(new TextItem($"ZeikomiUriagedaka{i}", "税込売上高" + i.ToString("0"), 14, TextItemType.Int) { Format = "{0:f0}" });
                    }
                    if (isUchiSyohi)
                    {
                        textFormat.Items.Add(new TextItem($"UchiSyohizeiTo{i}", "内消費税等" + i.ToString("0"), 14, TextItemType.Int) { Format = "{0:f0}" });
                    }
                }
            }

            // 共通
            textFormat.Items.Add(new TextItem("SeikyuZandaka", "請求残高", 14, TextItemType.Int) { Format = "{0:f0}" });
            if (this.CurrentCondition.IsZandakaChosei)
            {
                // The "#" format writes nothing for 0, so an adjustment of zero leaves the field
                // empty.
                textFormat.Items.Add(new TextItem("ZandakaChosei", "残高調整", 3, TextItemType.Int) { Format = "{0:#}" });
            }

            if (this.CurrentCondition.IsKaisyuYoteibi)
            {
                textFormat.Items.Add(new TextItem("KaisyuYoteibi", "回収予定日", 8, TextItemType.Int));
            }

            if (this.CurrentCondition.IsKaisyuHoho)
            {
                // The field name refers to the text set by GetKaisyuHoho, not to the raw payment
                // method value.
                textFormat.Items.Add(new TextItem("KaisyuHohoText", "回収方法", 4, TextItemType.Char));
            }

            if (this.CurrentCondition.IsDenpyoMaisu)
            {
                textFormat.Items.Add(new TextItem("DenpyoMaisu", "伝票枚数", 6, TextItemType.Int) { Format = "{0:f0}" });
            }

            if (this.CurrentCondition.IsSyohizeiChoseigaku)
            {
                // Same "#" format, so a zero adjustment is written as an empty field.
                textFormat.Items.Add(new TextItem("Hosei", "消費税調整額", 14, TextItemType.Int) { Format = "{0:#}" });
            }
        }

        /// <summary>テキスト用キー項目キャプションの設定</summary>
        private string SetTextKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // Department keys get a fixed group caption. Other keys take the system's name for the
            // item plus a code suffix.
            if (key == KomokuID.Bumon)
            {
                return "部門グループコード";
            }
            else
            {
                return sysInfo.GetName(key, false) + "コード";
            }
        }

        /// <summary>テキスト用キー項目キャプションの設定</summary>
        private string SetTextKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            // Same split as the code caption, with a name suffix instead.
            if (key == KomokuID.Bumon)
            {
                return "部門グループ名";
            }
            else
            {
                return sysInfo.GetName(key, false) + "名";
            }
        }

        /// <summary>電子帳簿概要設定</summary>
        /// <param name="condition">条件</param>
        protected override string MakeEDocSummary(BEH5200Condition condition)
        {
            // The summary is a fixed string; the condition is not used.
            return "請求一覧表";
        }

        /// <summary>利用する税率レイアウト用リスト</summary>
        private class OutputZeiData
        {
            /// <summary>利用する税率レイアウトの作成に使用するリストを</summary>
            public List<ZeiritsuUchiwakeSet> UsingZeiritsuList
            {
                // Set only in the constructor, but the list itself is the controller's object,
                // shared by reference.
                get;
                private set;
            }

            /// <summary>
            /// The same object as the controller's result field. OutputHelper replaces its Target,
            /// so the change is visible through both references.
            /// </summary>
            public BusinessEntityResult<List<BEH5200>> CalculateOutputResultExcelOrText
            {
                get;
                private set;
            }

            /// <summary>
            /// Stores both references as given; nothing is copied.
            /// </summary>
            public OutputZeiData(List<ZeiritsuUchiwakeSet> usingZeiritsuList, BusinessEntityResult<List<BEH5200>> calculateOutputResultExcelOrText)
            {
                this.UsingZeiritsuList = usingZeiritsuList;
                this.CalculateOutputResultExcelOrText = calculateOutputResultExcelOrText;
            }
        }

        /// <summary>引数を受け取る関数</summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>出力用ドキュメント</summary>
            public new ViewDocument ViewDocument
            {
                // The cast holds for documents made by CreateViewDocument below, which creates
                // only ViewDocument.
                get
                {
                    return (ViewDocument)base.ViewDocument;
                }
                set
                {
                    base.ViewDocument = value;
                }
            }

            /// <summary>利用する税率レイアウト用リスト</summary>
            public OutputZeiData OutputZeiData
            {
                // Set once in the constructor and read by the output helpers on the worker side.
                get;
                private set;
            }

            /// <summary>コンストラクタ</summary>
            public OutputWorkerState(BEH5200Condition condition, OutputConditionEx outputCondition, OutputZeiData outputZeiData)
                : base(condition, outputCondition)
            {
                OutputZeiData = outputZeiData;
            }

            /// <summary>
            /// Supplies the concrete document type that ReflectedViewDocument and the ViewDocument
            /// property cast to.
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }
    }

}
