/*
 * Drives the H4B00 sales analysis report screen on top of PelrinixReportControllerBase. It loads
 * the saved report conditions and normalizes them, supplies the lists of selectable grouping keys
 * and columns, and turns the current condition into layouts, hidden-column lists, text-file
 * formats and colors. Output goes through OutputHelper. That method fetches rows from the H4B00
 * service and checks for cancellation between steps. It then hands the rows to AddEntityList,
 * which formats the Key3 captions per row type and picks tax-inclusive or tax-exclusive amounts
 * through SetEntities before executing the engine. GetInvisibleTypeList, CreateTextFormat and the
 * caption helpers all read the same condition fields (Key1–Key3, InjiTypeSyohin, the Is* flags and
 * the digit widths), so a column rule changed in one of them usually needs the matching change in
 * the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.EBTool;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H4B00
{
    /// <summary>
    /// 売上分析表の画面制御を行うコントローラークラス
    /// </summary>
    /// <remarks>
    /// </remarks>
    internal class ReportController : PelrinixReportControllerBase<BEH4B00Condition>
    {
        #region プロパティ

        /// <summary>
        /// 印刷用のワーカー情報を取得・設定します
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            get
            {
                // The base keeps this state as a general type, and here it is cast back. In this
                // class CreateDisplayViewState only ever builds OutputWorkerState instances, which
                // is what keeps the cast valid.
                return (OutputWorkerState)base.DisplayViewState;
            }
            set
            {
                base.DisplayViewState = value;
            }
        }

        /// <summary>
        /// ページ設定画面で設定した色項目の名称を取得します
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // A comma-separated list of 17 color slot names. A slot's position is the index
                // SetColor reads from OutputCondition.ColorSetting: 0 for lines, 1 for the title
                // row, 2 for detail rows, 4 and 5 for the two subtotal levels, 7 for the period
                // total and 8 for negative values. The empty names at 3, 6 and 9 onward are slots
                // SetColor never reads.
                return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,,";
            }
        }

        /// <summary>
        /// メインフォームにアクセスする時に使用するプロパティ
        /// </summary>
        public new MainForm MainForm
        {
            get
            {
                // Hides the base property with the report's own MainForm type, so callers get the
                // concrete form without casting themselves.
                return (MainForm)base.MainForm;
            }
        }

        #endregion

        #region 標準メソッド

        /// <summary>
        /// ReportControllerクラスのインスタンスを初期化します。
        /// </summary>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs are created here, before Load runs. Load later casts m_ConditionDialog
            // back to ConditionDialog to hand it the tax data, so this field must keep holding a
            // ConditionDialog.
            this.m_ConditionDialog = new ConditionDialog(this);
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>
        /// コンポーネントの初期設定をし、データベースからデータを読み込みます
        /// </summary>
        public override bool Load()
        {
            // The base load runs first, and its result is what this method returns on the success
            // path. A false from the base does not stop the tax lookup below.
            bool load = base.Load();

            // 課税区分データの初期化
            BusinessEntityResult<List<BETAX>> taxEntityResult = CPTAXFactory.Create().Find(this.CallerId, new BETAXCondition());
            // On an error status the main form is closed and loading stops before Initialize runs.
            if (taxEntityResult.Status == BusinessStatus.Error)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, taxEntityResult.ErrorMessage, this.Caption);
                this.MainForm.Close();
                return false;
            }
            ((ConditionDialog)this.m_ConditionDialog).Initialize(taxEntityResult.Target);

            // Any tax status other than Error reaches Initialize with the returned Target list.
            // The value returned is the base load's result, not the tax lookup's.
            return load;
        }

        #endregion

        #region 設定条件変更時に使用されるメソッド

        /// <summary>
        /// 設定条件の初期化をおこないます
        /// </summary>
        protected override bool InitializeConditionData()
        {
            // If the base setup fails, nothing below runs, including the lot cleanup and
            // CorrectForClient.
            if (!base.InitializeConditionData())
            {
                return false;
            }

            // When the lot option is off, every stored condition in the collection, not just the
            // current one, is stripped of lot-based keys. Without this, a saved condition could
            // still select a lot grouping or range.
            if (this.SysInfo.LotOption == OnOffType.Off)
            {
                // プログラム全般でロットオプション判定必要
                this.ConditionCollection.ForEach(delegate(BEH4B00Condition condition)
                {
                    // A lot key in Key1 or Key2 simply becomes None, which both key lists offer as
                    // their first entry.
                    if ((int)condition.Key1 == (int)KomokuID.LotNoKey ||
                        (int)condition.Key1 == (int)KomokuID.LotYukoKigenKey)
                    {
                        condition.Key1 = KomokuID.None;
                    }

                    if ((int)condition.Key2 == (int)KomokuID.LotNoKey ||
                        (int)condition.Key2 == (int)KomokuID.LotYukoKigenKey)
                    {
                        condition.Key2 = KomokuID.None;
                    }

                    if ((int)condition.Key3 == (int)KomokuID.LotNoKey ||
                        (int)condition.Key3 == (int)KomokuID.LotYukoKigenKey)
                    {
                        // GetKey3IDList has no None entry, so a lot key in Key3 cannot be blanked.
                        // Instead Key3 is reset to UriagebiKey and Key1 and Key2 are cleared as
                        // well. Example: Key1=TokuisakiKey, Key2=SyohinKey, Key3=LotNoKey ends as
                        // None, None, UriagebiKey.
                        condition.Key1 = KomokuID.None;
                        condition.Key2 = KomokuID.None;
                        condition.Key3 = KomokuID.UriagebiKey;
                    }

                    // Ranges are only checked for LotNoKey, because GetOutputRangeIDList never
                    // offers LotYukoKigenKey.
                    if ((int)condition.Hani1 == (int)KomokuID.LotNoKey)
                    {
                        condition.Hani1 = KomokuID.None;
                    }

                    if ((int)condition.Hani2 == (int)KomokuID.LotNoKey)
                    {
                        condition.Hani2 = KomokuID.None;
                    }

                    if ((int)condition.Hani3 == (int)KomokuID.LotNoKey)
                    {
                        condition.Hani3 = KomokuID.None;
                    }

                });
            }

            // Runs on the current condition whether or not the lot option is on. It is the last
            // step before success is reported.
            this.CurrentCondition.CorrectForClient();

            return true;
        }

        /// <summary>
        /// 印字タイプを基にアプリケーションスペック一覧データを取得します
        /// </summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Reads the saved application spec rows for this caller through the H4B00 service,
            // without checking the result here.
            return CPH4B00Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// 設定条件をアプリケーションスペックに保存します
        /// </summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Writes the spec rows back through the same service. The call's result is not
            // inspected.
            CPH4B00Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// 設定条件一覧を作成します
        /// </summary>
        /// <param name="amcCollection">保存された設定条件</param>
        protected override List<BEH4B00Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // list.First() below throws InvalidOperationException if the base returns an empty
            // list, so at least one saved condition is required.
            List<BEH4B00Condition> list = base.CreateConditionList(amcCollection);

            // AMC_0の設定条件で更新
            BEH4B00Condition firstCondition = list.First();
            // Every condition after the first takes the first's display-digit and width-digit
            // settings, so all conditions share one set of widths. Example: if the first has
            // TorihikisakiDisplayDigits 40 and the third has 0, the third ends with 40. Fields not
            // listed here keep their own values.
            foreach (BEH4B00Condition condition in list.Skip(1))
            {
                condition.TorihikisakiDisplayDigits = firstCondition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = firstCondition.TorihikisakiWidthDigits;
                condition.SyohinMeiDisplayDigits = firstCondition.SyohinMeiDisplayDigits;
                condition.SyohinInfoWidthDigits = firstCondition.SyohinInfoWidthDigits;
                condition.SyohinMei2DisplayDigits = firstCondition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = firstCondition.KikakuKatabanDisplayDigits;
                condition.BumonDisplayDigits = firstCondition.BumonDisplayDigits;
                condition.BumonWidthDigits = firstCondition.BumonWidthDigits;
                condition.TantosyaDisplayDigits = firstCondition.TantosyaDisplayDigits;
                condition.TantosyaWidthDigits = firstCondition.TantosyaWidthDigits;
                condition.TorihikisakiKubunDisplayDigits = firstCondition.TorihikisakiKubunDisplayDigits;
                condition.TorihikisakiKubunWidthDigits = firstCondition.TorihikisakiKubunWidthDigits;
                condition.SyohinKubunDisplayDigits = firstCondition.SyohinKubunDisplayDigits;
                condition.SyohinKubunWidthDigits = firstCondition.SyohinKubunWidthDigits;
                condition.TekiyoDisplayDigits = firstCondition.TekiyoDisplayDigits;
                condition.TekiyoWidthDigits = firstCondition.TekiyoWidthDigits;
                condition.Key3KikakuKatabanDisplayDigits = firstCondition.Key3KikakuKatabanDisplayDigits;
                condition.Key3KikakuKatabanWidthDigits = firstCondition.Key3KikakuKatabanWidthDigits;
                condition.ChokusosakiDisplayDigits = firstCondition.ChokusosakiDisplayDigits;
                condition.ChokusosakiWidthDigits = firstCondition.ChokusosakiWidthDigits;
                condition.ProjectDisplayDigits = firstCondition.ProjectDisplayDigits;
                condition.ProjectWidthDigits = firstCondition.ProjectWidthDigits;
                condition.SonotaWidthDigits = firstCondition.SonotaWidthDigits;
            }

            return list;
        }

        #endregion

        /// <summary>
        /// Closingイベントの時に使用されるメソッドです。
        /// </summary>
        /// <returns></returns>
        public override bool Closing()
        {
            // Picks every condition whose ProgramKey is not "H4B0001". The comparison is an exact,
            // case-sensitive string match.
            List<BEH4B00Condition> sonotaList = this.ConditionCollection.Where(condition => condition.ProgramKey != "H4B0001").ToList();
            sonotaList.ForEach(delegate(BEH4B00Condition condition)
            {
                // Zeroes the same 23 digit and width fields that CreateConditionList copies. After
                // closing, only the "H4B0001" conditions keep their own widths, and the next
                // CreateConditionList refills the others from the list's first entry.
                condition.TorihikisakiDisplayDigits = 0;
                condition.TorihikisakiWidthDigits = 0;
                condition.SyohinMeiDisplayDigits = 0;
                condition.SyohinInfoWidthDigits = 0;
                condition.SyohinMei2DisplayDigits = 0;
                condition.KikakuKatabanDisplayDigits = 0;
                condition.BumonDisplayDigits = 0;
                condition.BumonWidthDigits = 0;
                condition.TantosyaDisplayDigits = 0;
                condition.TantosyaWidthDigits = 0;
                condition.TorihikisakiKubunDisplayDigits = 0;
                condition.TorihikisakiKubunWidthDigits = 0;
                condition.SyohinKubunDisplayDigits = 0;
                condition.SyohinKubunWidthDigits = 0;
                condition.TekiyoDisplayDigits = 0;
                condition.TekiyoWidthDigits = 0;
                condition.Key3KikakuKatabanDisplayDigits = 0;
                condition.Key3KikakuKatabanWidthDigits = 0;
                condition.ChokusosakiDisplayDigits = 0;
                condition.ChokusosakiWidthDigits = 0;
                condition.ProjectDisplayDigits = 0;
                condition.ProjectWidthDigits = 0;
                condition.SonotaWidthDigits = 0;
            });

            // base.Closing runs only after the clearing, so whatever the base does at close sees
            // the zeroed values.
            return base.Closing();
        }

        /// <summary>
        /// 集計項目１のコレクションを作成します。
        /// </summary>
        /// <returns>集計項目コレクション</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Key1 offers 31 entries, starting with None and ending with the two lot keys.
            // InitializeConditionData removes lot selections again when the lot option is off.
            return new List<KomokuID>{KomokuID.None,
                                        KomokuID.UriagebiKey,
                                        KomokuID.TokuisakiKey,
                                        KomokuID.SyohinKey,
                                        KomokuID.BumonGroupKey,
                                        KomokuID.BumonKey,
                                        KomokuID.TantousyaKey,
                                        KomokuID.SyuBumonKey,
                                        KomokuID.SyuTantousyaKey,
                                        KomokuID.TokuisakiKubun1Key,
                                        KomokuID.TokuisakiKubun2Key,
                                        KomokuID.TokuisakiKubun3Key,
                                        KomokuID.TokuisakiKubun4Key,
                                        KomokuID.TokuisakiKubun5Key,
                                        KomokuID.SyohinKubun1Key,
                                        KomokuID.SyohinKubun2Key,
                                        KomokuID.SyohinKubun3Key,
                                        KomokuID.SyohinKubun4Key,
                                        KomokuID.SyohinKubun5Key,
                                        KomokuID.TekiyocodeKey,
                                        KomokuID.BikoKey,
                                        KomokuID.KikakuKey,
                                        KomokuID.ColorKey,
                                        KomokuID.SizeKey,
                                        KomokuID.ChokusousakiKey,
                                        KomokuID.ProjectKey,
                                        KomokuID.TekiyomeiKey,
                                        KomokuID.UriageNo2Key,
                                        KomokuID.ZeiritsuBetsu,
                                        KomokuID.LotNoKey,
                                        KomokuID.LotYukoKigenKey};
        }

        /// <summary>
        /// 集計項目２のコレクションを作成します。
        /// </summary>
        /// <returns>集計項目コレクション</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Key2 offers exactly the same 31 entries as Key1, so any key valid for one grouping
            // level is valid for the other.
            return new List<KomokuID> { KomokuID.None,
                                        KomokuID.UriagebiKey,
                                        KomokuID.TokuisakiKey,
                                        KomokuID.SyohinKey,
                                        KomokuID.BumonGroupKey,
                                        KomokuID.BumonKey,
                                        KomokuID.TantousyaKey,
                                        KomokuID.SyuBumonKey,
                                        KomokuID.SyuTantousyaKey,
                                        KomokuID.TokuisakiKubun1Key,
                                        KomokuID.TokuisakiKubun2Key,
                                        KomokuID.TokuisakiKubun3Key,
                                        KomokuID.TokuisakiKubun4Key,
                                        KomokuID.TokuisakiKubun5Key,
                                        KomokuID.SyohinKubun1Key,
                                        KomokuID.SyohinKubun2Key,
                                        KomokuID.SyohinKubun3Key,
                                        KomokuID.SyohinKubun4Key,
                                        KomokuID.SyohinKubun5Key,
                                        KomokuID.TekiyocodeKey,
                                        KomokuID.BikoKey,
                                        KomokuID.KikakuKey,
                                        KomokuID.ColorKey,
                                        KomokuID.SizeKey,
                                        KomokuID.ChokusousakiKey,
                                        KomokuID.ProjectKey,
                                        KomokuID.TekiyomeiKey,
                                        KomokuID.UriageNo2Key,
                                        KomokuID.ZeiritsuBetsu,
                                        KomokuID.LotNoKey,
                                        KomokuID.LotYukoKigenKey};
        }

        /// <summary>
        /// 指定先のコレクションを作成します。
        /// </summary>
        /// <returns>集計項目コレクション</returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            // Key3 offers 30 entries with no None, so a Key3 must always be chosen. This is why
            // InitializeConditionData falls back to UriagebiKey rather than None.
            return new List<KomokuID> { KomokuID.UriagebiKey,
                                        KomokuID.TokuisakiKey,
                                        KomokuID.SyohinKey,
                                        KomokuID.BumonGroupKey,
                                        KomokuID.BumonKey,
                                        KomokuID.TantousyaKey,
                                        KomokuID.SyuBumonKey,
                                        KomokuID.SyuTantousyaKey,
                                        KomokuID.TokuisakiKubun1Key,
                                        KomokuID.TokuisakiKubun2Key,
                                        KomokuID.TokuisakiKubun3Key,
                                        KomokuID.TokuisakiKubun4Key,
                                        KomokuID.TokuisakiKubun5Key,
                                        KomokuID.SyohinKubun1Key,
                                        KomokuID.SyohinKubun2Key,
                                        KomokuID.SyohinKubun3Key,
                                        KomokuID.SyohinKubun4Key,
                                        KomokuID.SyohinKubun5Key,
                                        KomokuID.TekiyocodeKey,
                                        KomokuID.BikoKey,
                                        KomokuID.KikakuKey,
                                        KomokuID.ColorKey,
                                        KomokuID.SizeKey,
                                        KomokuID.ChokusousakiKey,
                                        KomokuID.ProjectKey,
                                        KomokuID.TekiyomeiKey,
                                        KomokuID.UriageNo2Key,
                                        KomokuID.ZeiritsuBetsu,
                                        KomokuID.LotNoKey,
                                        KomokuID.LotYukoKigenKey};
        }

        /// <summary>
        /// 集計範囲のコレクションを作成します。
        /// </summary>
        /// <returns>集計項目コレクション</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Ranges offer 28 entries. Unlike the key lists there is no UriagebiKey, BumonGroupKey
            // or LotYukoKigenKey, so only LotNoKey needs stripping in InitializeConditionData.
            return new List<KomokuID> { KomokuID.None,
                                        KomokuID.TokuisakiKey,
                                        KomokuID.SyohinKey,
                                        KomokuID.BumonKey,
                                        KomokuID.TantousyaKey,
                                        KomokuID.SyuBumonKey,
                                        KomokuID.SyuTantousyaKey,
                                        KomokuID.TokuisakiKubun1Key,
                                        KomokuID.TokuisakiKubun2Key,
                                        KomokuID.TokuisakiKubun3Key,
                                        KomokuID.TokuisakiKubun4Key,
                                        KomokuID.TokuisakiKubun5Key,
                                        KomokuID.SyohinKubun1Key,
                                        KomokuID.SyohinKubun2Key,
                                        KomokuID.SyohinKubun3Key,
                                        KomokuID.SyohinKubun4Key,
                                        KomokuID.SyohinKubun5Key,
                                        KomokuID.TekiyocodeKey,
                                        KomokuID.BikoKey,
                                        KomokuID.KikakuKey,
                                        KomokuID.ColorKey,
                                        KomokuID.SizeKey,
                                        KomokuID.ChokusousakiKey,
                                        KomokuID.ProjectKey,
                                        KomokuID.TekiyomeiKey,
                                        KomokuID.UriageNo2Key,
                                        KomokuID.ZeiritsuBetsu,
                                        KomokuID.LotNoKey};
        }

        /// <summary>
        /// 集計項目カラムのリストを作成します
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // The column list starts with TreeView, then one item per grouping key in the same
            // order as GetKey1IDList without None, then the amount columns, ending with the three
            // product and three sales extra items.
            return new List<KomokuItem>{new KomokuItem("TreeView"),
                                        new KomokuItem("UriagebiKey"),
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
                                        new KomokuItem("TekiyocodeKey"),
                                        new KomokuItem("BikoKey"),
                                        new KomokuItem("KikakuKey"),
                                        new KomokuItem("ColorKey"),
                                        new KomokuItem("SizeKey"),
                                        new KomokuItem("ChokusousakiKey"),
                                        new KomokuItem("ProjectKey"),
                                        new KomokuItem("TekiyomeiKey"),
                                        new KomokuItem("UriageNo2Key"),
                                        new KomokuItem("ZeiritsuBetsu"),
                                        new KomokuItem("LotNoKey"),
                                        new KomokuItem("LotYukoKigenKey"),
                                        new KomokuItem("Syukasu"),
                                        new KomokuItem("Henpinsu"),
                                        new KomokuItem("JunUriagesu"),
                                        new KomokuItem("KariNohinsu"),
                                        new KomokuItem("Uriagedaka"),
                                        new KomokuItem("Henpindaka"),
                                        new KomokuItem("Nebikidaka"),
                                        new KomokuItem("ZatsuUriagedaka"),
                                        new KomokuItem("JunUriagedaka"),
                                        new KomokuItem("Syozapi"),
                                        new KomokuItem("TorihikiGokei"),
                                        new KomokuItem("Syohizei"),
                                        new KomokuItem("HeikinBaika"),
                                        new KomokuItem("Genka"),
                                        new KomokuItem("Ararieki"),
                                        new KomokuItem("Riekiritsu"),
                                        new KomokuItem("SyohinKomoku1"),
                                        new KomokuItem("SyohinKomoku2"),
                                        new KomokuItem("SyohinKomoku3"),
                                        new KomokuItem("UriageKomoku1"),
                                        new KomokuItem("UriageKomoku2"),
                                        new KomokuItem("UriageKomoku3")};
        }

        /// <summary>
        /// 集計項目リストのインスタンスを生成します
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        protected override PelrinixReportControllerBase<BEH4B00Condition>.OutputWorkerStateBase CreateDisplayViewState(BEH4B00Condition condition, OutputConditionEx outputCondition)
        {
            // The only place worker states are created. The DisplayViewState cast and the casts in
            // ExecuteOutputHelper and ExecuteOutputHelperTextFile rely on this returning an
            // OutputWorkerState.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 出力データを取得する
        /// </summary>
        protected override BusinessResult CalculateOutput(BEH4B00Condition condition)
        {
            // Serves the base class's calculation path. OutputHelper calls the same service method
            // directly to get the typed list result.
            return CPH4B00Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// <summary>
        /// 印刷用データをビューに反映させる
        /// </summary>
        /// <param name="view"></param>
        /// <param name="resultBase"></param>
        /// <param name="state"></param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // Expects the typed List<BEH4B00> result that the H4B00 service returns from
            // CalculateOutput.
            BusinessEntityResult<List<BEH4B00>> result = resultBase as BusinessEntityResult<List<BEH4B00>>;

            ViewDocument viewD = (ViewDocument)view;
            // The view's collection is cleared before the new rows are added, so it holds only the
            // latest calculation and never accumulates across runs.
            viewD.H4B00Result.Clear();
            viewD.H4B00Result.AddRange(result.Target);
        }

        /// <summary>
        /// 商品明細と規格を商品、規格毎に切り分けます。
        /// </summary>
        /// <param name="beH4B00Collection">売上分析表集計用明細情報コレクション</param>
        public List<BEH4B00> CreateSyohinMei2Kikaku(List<BEH4B00> beH4B00Collection)
        {
            // Builds a new list. The input list itself is not modified, and the original row
            // objects are placed into the result unchanged.
            List<BEH4B00> target = new List<BEH4B00>();
            BEH4B00 beDisplay = new BEH4B00();

            // Each input row is added in order. Only when Key3 is SyohinKey do KeyTotal and
            // KeyKanrigai rows get extra display rows directly after them. Example: two KeyTotal
            // rows with IsSyohinMei2 and IsColor both true give six rows in total (row, name2 row,
            // spec row, twice).
            beH4B00Collection.ForEach(delegate(BEH4B00 beH4B00)
            {
                beDisplay = beH4B00;
                target.Add(beDisplay);

                if (this.CurrentCondition.Key3 == KomokuID.SyohinKey)
                {
                    if (beH4B00.DataKubun == BEH4B00.DataKubunType.KeyTotal
                        || beH4B00.DataKubun == BEH4B00.DataKubunType.KeyKanrigai)
                    {
                        // 商品・規格明細
                        if (this.CurrentCondition.IsSyohinMei2)
                        {
                            // 商品明細
                            beDisplay = new BEH4B00
                            {
                                Key1Code = beH4B00.Key1Code,
                                SyohinMei2 = beH4B00.SyohinMei2,
                                DataKubun = BEH4B00.DataKubunType.SyohinMei2
                            };
                            // The name-2 row carries only Key1Code, SyohinMei2 and its DataKubun.
                            // Its amount fields keep their defaults.
                            target.Add(beDisplay);
                        }

                        // One combined spec row is added when any of the spec, color or size flags
                        // is on. It carries all three values whichever flag caused it.
                        if (this.CurrentCondition.IsKikaku || this.CurrentCondition.IsColor || this.CurrentCondition.IsSize)
                        {
                            // 規格明細
                            beDisplay = new BEH4B00
                            {
                                Key1Code = beH4B00.Key1Code,
                                KikakuKataban = beH4B00.KikakuKataban,
                                Color = beH4B00.Color,
                                Size = beH4B00.Size,
                                DataKubun = BEH4B00.DataKubunType.KikakuKataban
                            };
                            target.Add(beDisplay);
                        }
                    }
                }
            });

            // Rows for other Key3 values and other DataKubun types pass through unchanged, so with
            // Key3 not SyohinKey the result has the same rows as the input.
            return target;
        }

        /// <summary>
        /// 印刷ドキュメントの取得
        /// </summary>
        /// <param name="OutputCondition"></param>
        /// <returns></returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The tabular setting alone picks the document type. The layout for either type is
            // chosen separately in GetOutputDesignLayout.
            if (OutputCondition.OtherOutputCondition.IsTabular)
            {
                // 出力ケース：表形式
                return new ReportOutputDocumentTable();
            }
            else
            {
                return new ReportOutputDocument();
            }
        }

        #region Outputメインメソッド

        /// <summary>
        /// 印刷用ビューのデータ設定と取得処理
        /// </summary>
        /// <param name="state"></param>
        /// <returns>
        /// true  -> 成功
        /// false -> 失敗, state.ErrorInfoにエラーデータ設定済み
        /// </returns>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BEH4B00>, OutputConditionEx, bool> addH4B00List)
        {
            // isNormal stays false until the very end, so every early return reports failure to
            // ExecuteOutputHelper or ExecuteOutputHelperTextFile, which then cancel output.
            bool isNormal = false;
            BEH4B00Condition condition = state.Condition;
            OutputConditionEx outputCondition = state.OutputCondition;

            // 中止ボタン押下時はここで処理を中断
            if (context.Cancel)
            {
                // Cancellation is checked before the service call, right after it, and once more
                // after the rows are written. A stop request during the call therefore takes
                // effect as soon as the call returns.
                return isNormal;
            }

            // データを取得
            BusinessEntityResult<List<BEH4B00>> result = CPH4B00Factory.Create().CalculateOutput(this.CallerId, condition);

            // 中止ボタン押下時はここで処理を中断
            if (context.Cancel)
            {
                return isNormal;
            }

            // A Normal result is handed to the callback, and a callback failure returns false
            // without setting ErrorInfo. An Error result records ErrorInfo. Any other status skips
            // the callback and still succeeds unless cancelled.
            if (result.Status == BusinessStatus.Normal)
            {
                if (!addH4B00List(document, result.Target, outputCondition))
                {
                    return isNormal;
                }
            }
            else if (result.Status == BusinessStatus.Error)
            {
                // Only a service Error sets ErrorInfo. Cancellation and callback failure both
                // return false with ErrorInfo left as it was.
                state.ErrorInfo = result;
                return isNormal;
            }

            // 中止ボタン押下時はここで処理を中断
            if (context.Cancel)
            {
                return isNormal;
            }

            isNormal = true;
            return isNormal;
        }

        /// <summary>
        /// 印刷用ビューのデータ作成
        /// </summary>
        /// <param name="engine"></param>
        /// <param name="addList"></param>
        /// <param name="outputCondition"></param>
        private bool AddEntityList(IOutputEngine engine, List<BEH4B00> addList, OutputConditionEx outputCondition)
        {
            List<H4B00OutputEntity> outputTarget = new List<H4B00OutputEntity>();

            // The condition that drives formatting is the first entry of the document header list,
            // not CurrentCondition. The header must therefore be a non-empty
            // List<BEH4B00Condition>.
            BEH4B00Condition condition = ((List<BEH4B00Condition>)engine.Document.Header)[0];

            // Excel・テキスト出力の場合	true
            bool isExcelorText = (engine.DocumentHeader.OutputType == OutputType.Excel
                                    || engine.DocumentHeader.OutputType == OutputType.Text);

            // A null row list adds no records, but the engine is still executed below with
            // whatever the document holds.
            if (addList != null)
            {
                addList.ForEach(delegate(BEH4B00 h4B00)
                {
                    H4B00OutputEntity entity = new H4B00OutputEntity(h4B00);

                    switch (entity.DataKubun)
                    {
                        // Syousai (detail) rows appear only in printed output. Excel and text
                        // output skip them entirely.
                        case BEH4B00.DataKubunType.Syousai:
                            if (isExcelorText)
                            {
                                break;
                            }
                            outputTarget.Add(this.SetEntities(entity, condition));
                            break;
                        // For Excel and text output, KeyTotal rows keep their raw code and name
                        // fields. The printed layouts get preformatted captions built below.
                        case BEH4B00.DataKubunType.KeyTotal:
                            if (!isExcelorText)
                            {
                                if (condition.Key3 == KomokuID.TokuisakiKey)
                                {
                                    entity.Key3CodeMei1 = GetKey3CodeMei1(condition, entity); //帳票の場合、項目を空白にしている
                                    // The second name line is padded to sit under the first.
                                    // Example: TokuisakiKeta 6 gives 6+2+4=12 spaces, and
                                    // TorihikisakiDisplayDigits 40 cuts the name to 36, for 48
                                    // characters. That is the same width as GetKey3CodeMei1's
                                    // 40+6+2.
                                    entity.Key3CodeMei2 = new string(' ',
                                                            condition.SysInfo.TokuisakiKeta + 2 + 4) +
                                                             KomokuEdit.GetDisplayDigitText(entity.Key3Mei2, condition.TorihikisakiDisplayDigits - 4);
                                }
                                else if (condition.Key3 == KomokuID.ChokusousakiKey)
                                {
                                    entity.Key3CodeMei1 = GetKey3CodeMei1(condition, entity);
                                    // Same padding as the customer case, but using the
                                    // delivery-destination code width and its display digits.
                                    entity.Key3CodeMei2 = new string(' ',
                                                            condition.SysInfo.ChokusosakiKeta + 2 + 4) +
                                                            KomokuEdit.GetDisplayDigitText(entity.Key3Mei2, condition.ChokusosakiDisplayDigits - 4);
                                }
                                else if (outputCondition.OtherOutputCondition.IsTabular)
                                {
                                    // For other keys the tabular layout receives the caption in
                                    // Key3CodeMei2, while the non-tabular layout uses
                                    // Key3CodeMei1.
                                    entity.Key3CodeMei2 = GetKey3CodeMei1(condition, entity);
                                }
                                else
                                {
                                    entity.Key3CodeMei1 = GetKey3CodeMei1(condition, entity);
                                }
                            }

                            outputTarget.Add(this.SetEntities(entity, condition));
                            break;
                        case BEH4B00.DataKubunType.KeyKanrigai:
                            // Excel and text output clear the code and put fixed text in Mei1, so
                            // no width formatting applies to these rows.
                            if (isExcelorText)
                            {
                                entity.Key3Code = "";
                                entity.Key3Mei1 = "管  理  外";
                            }
                            else
                            {
                                //帳票の場合、項目を空白にしている
                                if (outputCondition.OtherOutputCondition.IsTabular)
                                {
                                    // The printed caption comes from GetKey3CodeMei1Kanrigai. That
                                    // method throws for Key3 values it has no case for.
                                    entity.Key3CodeMei2 = GetKey3CodeMei1Kanrigai(condition, entity);
                                }
                                else
                                {
                                    entity.Key3CodeMei1 = GetKey3CodeMei1Kanrigai(condition, entity);
                                }
                            }

                            outputTarget.Add(this.SetEntities(entity, condition));

                            break;
                        case BEH4B00.DataKubunType.Key1Total:
                            // Key1Total rows are labelled with Key2's trimmed name, while Kikan
                            // rows below are labelled with Key1's name.
                            entity.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, this.SysInfo, true).TrimEnd();
                            outputTarget.Add(this.SetEntities(entity, condition));
                            break;
                        case BEH4B00.DataKubunType.Kikan:
                            entity.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, this.SysInfo, true).TrimEnd();
                            outputTarget.Add(this.SetEntities(entity, condition));
                            break;
                        // Zeritsu rows are passed through with only the tax-mode amount selection.
                        case BEH4B00.DataKubunType.Zeritsu:
                            outputTarget.Add(this.SetEntities(entity, condition));
                            break;
                    }
                });
            }

            // Rows are added only after all formatting. Any DataKubun not named in the switch
            // never reaches the document. The method returns true only when execution reports
            // Normal.
            engine.Document.AddRecords(outputTarget);

            // 印刷実行
            return (engine.ExecuteCurrentDocument().Status == BusinessStatus.Normal);
        }

        /// <summary>
        /// 税込・税抜の判定を行う
        /// </summary>
        /// <param name="target"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        private H4B00OutputEntity SetEntities(H4B00OutputEntity target, BEH4B00Condition condition)
        {
            // Works on a copy, so the entity passed in keeps its original amounts.
            H4B00OutputEntity entity = new H4B00OutputEntity(target);

            // When InKomiFlg equals OnOff, each of the nine amounts takes its Zeikomi value;
            // otherwise it takes its Zeinuki value. A new amount pair needs its own line here.
            entity.UriageSyohin = (condition.InKomiFlg == InKomiFlg.OnOff) ? entity.UriageSyohinZeikomi : entity.UriageSyohinZeinuki;
            entity.UriageTokuisaki = (condition.InKomiFlg == InKomiFlg.OnOff) ? entity.UriageTokuisakiZeikomi : entity.UriageTokuisakiZeinuki;
            entity.Henpin = (condition.InKomiFlg == InKomiFlg.OnOff) ? entity.HenpinZeikomi : entity.HenpinZeinuki;
            entity.TeiseiNebiki = (condition.InKomiFlg == InKomiFlg.OnOff) ? entity.TeiseiNebikiZeikomi : entity.TeiseiNebikiZeinuki;
            entity.ZatsuUriage = (condition.InKomiFlg == InKomiFlg.OnOff) ? entity.ZatsuUriageZeikomi : entity.ZatsuUriageZeinuki;
            entity.JunUriage = (condition.InKomiFlg == InKomiFlg.OnOff) ? entity.JunUriageZeikomi : entity.JunUriageZeinuki;
            entity.Syozapi = (condition.InKomiFlg == InKomiFlg.OnOff) ? entity.SyozapiZeikomi : entity.SyozapiZeinuki;
            entity.TorihikiGokei = (condition.InKomiFlg == InKomiFlg.OnOff) ? entity.TorihikiGokeiZeikomi : entity.TorihikiGokeiZeinuki;
            entity.HeikinBaika = (condition.InKomiFlg == InKomiFlg.OnOff) ? entity.HeikinBaikaZeikomi : entity.HeikinBaikaZeinuki;

            return entity;
        }

        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string outputDesignString = string.Empty;
            PelrinixReportLayoutEditor layoutEditor = null;

            // InjiTypeSyohin and IsTabular together select one of four design resource names. Both
            // branches set the editor and the name, so Edit below always has an editor.
            if (this.CurrentCondition.InjiTypeSyohin)
            {
                if (this.OutputCondition.OtherOutputCondition.IsTabular)
                {
                    outputDesignString = "TORMETO.Pelrinix.H4B00.SyohinTable.OutputDesign";
                    // The product editor is built with false in both tabular and non-tabular
                    // cases. Only the resource name differs between them.
                    layoutEditor = new LayoutEditorH4B00Syohin(this.CurrentCondition, this.OutputCondition, false);
                }
                else
                {
                    outputDesignString = "TORMETO.Pelrinix.H4B00.Syohin.OutputDesign";
                    layoutEditor = new LayoutEditorH4B00Syohin(this.CurrentCondition, this.OutputCondition, false);
                }
            }
            else
            {
                if (this.OutputCondition.OtherOutputCondition.IsTabular)
                {
                    outputDesignString = "TORMETO.Pelrinix.H4B00.TokuiTable.OutputDesign";
                    layoutEditor = new LayoutEditorH4B00Tokui(this.CurrentCondition);
                }
                else
                {
                    outputDesignString = "TORMETO.Pelrinix.H4B00.Tokui.OutputDesign";
                    layoutEditor = new LayoutEditorH4B00Tokui(this.CurrentCondition);
                }
            }

            // The editor adjusts the named design for the current condition and caller. The result
            // is the layout the base class uses for printing.
            return layoutEditor.Edit(this.CallerId, outputDesignString);
        }

        protected override void SetColor(OutputEngine outputEngine)
        {
            // Each design element takes its color from the slot index matching its name in
            // ColorItemName. ColorSetting must have at least nine entries for index 8.
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = this.OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = this.OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// 印刷用ビューのデータ設定と取得処理
        /// </summary>
        /// <param name="workerState"></param>
        protected override void ExecuteOutputHelper(WaitContext context, PelrinixReportControllerBase<BEH4B00Condition>.OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // A false result from OutputHelper sets the engine's Cancel flag. The output run is
            // stopped there.
            if (!OutputHelper<OutputEngine>(context, (OutputWorkerState)workerState, outputEngine, AddEntityList))
            {
                outputEngine.Cancel = true;
            }
        }

        #endregion

        #region EntitySet

        private static string GetKey3CodeMei1(BEH4B00Condition beCondition, BEH4B00 dataRow)
        {
            string ret = string.Empty;
            // Builds the first caption line of a total row from the Key3 code and name, using the
            // condition's display widths. Any Key3 without a case, such as None, throws.
            switch (beCondition.Key3)
            {
                case KomokuID.KikakuKey:
                    // For spec and summary-name keys the code itself is the displayed value. It is
                    // bracketed and limited to the key's own display digits.
                    ret = KomokuEdit.EditKakkoMei(dataRow.Key3Code, beCondition.Key3KikakuKatabanDisplayDigits);
                    break;
                case KomokuID.TekiyomeiKey:
                    ret = KomokuEdit.EditKakkoMei(dataRow.Key3Code, beCondition.TekiyoDisplayDigits);
                    break;
                case KomokuID.UriageNo2Key:
                case KomokuID.ColorKey:
                case KomokuID.SizeKey:
                case KomokuID.BikoKey:
                case KomokuID.ZeiritsuBetsu:
                    // These keys pass code and both names straight to EditCode with no
                    // display-digit limit.
                    ret = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1, dataRow.Key3Mei2);
                    break;

                case KomokuID.UriagebiKey:
                    // For sales date only the code is edited.
                    ret = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code);
                    break;

                case KomokuID.SyohinKey:
                    // 商品マスタのスコードオプションがONの場合にはコードからスコードを取得し、
                    // OFFの場合には商品名を取得します
                    if (beCondition.IsScd)
                    {
                        // With IsScd the caption combines the code with the product name cut to
                        // SyohinMeiDisplayDigits. Without it, the caption is just the cut name.
                        ret = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
                    }
                    else
                    {
                        ret = KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits);
                    }
                    break;
                case KomokuID.TokuisakiKey:
                    // Code and name are combined first, and the whole caption is cut afterwards.
                    // Example: TokuisakiKeta 6 and TorihikisakiDisplayDigits 40 allow 48
                    // characters.
                    ret = KomokuEdit.GetDisplayDigitText(KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1), beCondition.TorihikisakiDisplayDigits + beCondition.SysInfo.TokuisakiKeta + 2);
                    break;
                case KomokuID.BumonGroupKey:
                    // 部門グループ用書き出し経由メソッドに変更
                    ret = KomokuEdit.EditFormBumonGroupCode(beCondition.SysInfo.BumonKeta, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.BumonDisplayDigits));

                    break;
                case KomokuID.BumonKey:
                case KomokuID.SyuBumonKey:
                    ret = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.BumonDisplayDigits));

                    break;
                case KomokuID.TantousyaKey:
                case KomokuID.SyuTantousyaKey:
                    ret = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.TantosyaDisplayDigits));

                    break;
                case KomokuID.TokuisakiKubun1Key:
                case KomokuID.TokuisakiKubun2Key:
                case KomokuID.TokuisakiKubun3Key:
                case KomokuID.TokuisakiKubun4Key:
                case KomokuID.TokuisakiKubun5Key:
                    ret = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.TorihikisakiKubunDisplayDigits));
                    break;
                case KomokuID.SyohinKubun1Key:
                case KomokuID.SyohinKubun2Key:
                case KomokuID.SyohinKubun3Key:
                case KomokuID.SyohinKubun4Key:
                case KomokuID.SyohinKubun5Key:
                    ret = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinKubunDisplayDigits));
                    break;
                case KomokuID.TekiyocodeKey:
                    ret = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.TekiyoDisplayDigits));
                    break;
                case KomokuID.ChokusousakiKey:
                    // Same combined-then-cut scheme as the customer case, using the
                    // delivery-destination widths.
                    ret = KomokuEdit.GetDisplayDigitText(KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1), beCondition.ChokusosakiDisplayDigits + beCondition.SysInfo.ChokusosakiKeta + 2);
                    break;
                case KomokuID.ProjectKey:
                    ret = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.ProjectDisplayDigits));
                    break;
                case KomokuID.LotNoKey:
                case KomokuID.LotYukoKigenKey:
                    // The lot caption form is used only when neither Key1 nor Key2 is the product
                    // or a lot key. Otherwise plain EditCode is used, with the product name width.
                    if (beCondition.Key1 != KomokuID.SyohinKey && beCondition.Key2 != KomokuID.SyohinKey && !beCondition.Key1ContainsLotKey && !beCondition.Key2ContainsLotKey)
                    {
                        ret = KomokuEdit.EditLotCaption(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
                    }
                    else
                    {
                        ret = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
                    }
                    break;
                default:
                    // Reached for Key3 values with no case above, including None.
                    throw new TormetoArgumentException();
            }

            return ret;
        }

        /// <summary>
        /// 集計項目1/2が指定先以外で、指定先が"管理外"の場合の集計項目を取得する
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        private static string GetKey3CodeMei1Kanrigai(BEH4B00Condition beCondition, BEH4B00 dataRow)
        {
            string ret = string.Empty;

            // The caption is a fixed text indented by codeLength spaces and cut to codeLength plus
            // lenght, so it lines up with where names start in GetKey3CodeMei1.
            int codeLength = 0;
            int lenght = 0;
            var isKanrigai = false;

            switch (beCondition.Key3)
            {
                case KomokuID.KikakuKey:
                    codeLength = 0;
                    lenght = beCondition.Key3KikakuKatabanDisplayDigits;
                    break;
                case KomokuID.TekiyomeiKey:
                    codeLength = 0;
                    lenght = beCondition.TekiyoDisplayDigits;
                    break;
                case KomokuID.UriageNo2Key:
                case KomokuID.ColorKey:
                case KomokuID.SizeKey:
                case KomokuID.BikoKey:
                case KomokuID.UriagebiKey:
                case KomokuID.ZeiritsuBetsu:
                    // These keys have no code column, so the fixed text is returned without
                    // padding or cutting.
                    isKanrigai = true;
                    break;
                case KomokuID.SyohinKey:
                    if (beCondition.IsScd)
                    {
                        // The product code width is reserved only when IsScd is on; otherwise the
                        // text starts at column zero.
                        codeLength = beCondition.SysInfo.GetCodeLength(beCondition.Key3) + 2;
                    }
                    else
                    {
                        codeLength = 0;
                    }
                    lenght = beCondition.SyohinMeiDisplayDigits;
                    break;
                case KomokuID.TokuisakiKey:
                    // Code width plus 2 matches the code-plus-separator width in the normal
                    // captions, as with the other code-based keys below.
                    codeLength = beCondition.SysInfo.TokuisakiKeta + 2;
                    lenght = beCondition.TorihikisakiDisplayDigits;
                    break;
                case KomokuID.BumonKey:
                case KomokuID.SyuBumonKey:
                case KomokuID.BumonGroupKey:
                    codeLength = beCondition.SysInfo.BumonKeta + 2;
                    lenght = beCondition.BumonDisplayDigits;
                    break;
                case KomokuID.TantousyaKey:
                case KomokuID.SyuTantousyaKey:
                    codeLength = beCondition.SysInfo.TantosyaKeta + 2;
                    lenght = beCondition.TantosyaDisplayDigits;

                    break;
                case KomokuID.TokuisakiKubun1Key:
                case KomokuID.TokuisakiKubun2Key:
                case KomokuID.TokuisakiKubun3Key:
                case KomokuID.TokuisakiKubun4Key:
                case KomokuID.TokuisakiKubun5Key:
                    codeLength = beCondition.SysInfo.TokuisakiKubunKeta + 2;
                    lenght = beCondition.TorihikisakiKubunDisplayDigits;
                    break;
                case KomokuID.SyohinKubun1Key:
                case KomokuID.SyohinKubun2Key:
                case KomokuID.SyohinKubun3Key:
                case KomokuID.SyohinKubun4Key:
                case KomokuID.SyohinKubun5Key:
                    codeLength = beCondition.SysInfo.SyohinKubunKeta + 2;
                    lenght = beCondition.SyohinKubunDisplayDigits;
                    break;
                case KomokuID.TekiyocodeKey:
                    codeLength = beCondition.SysInfo.TekiyoKeta + 2;
                    lenght = beCondition.TekiyoDisplayDigits;
                    break;
                case KomokuID.ChokusousakiKey:
                    codeLength = beCondition.SysInfo.ChokusosakiKeta + 2;
                    lenght = beCondition.ChokusosakiDisplayDigits;
                    break;
                case KomokuID.ProjectKey:
                    // The project code width is fixed here instead of being read from SysInfo.
                    codeLength = 18; // 規定値とのこと
                    lenght = beCondition.ProjectDisplayDigits;
                    break;
                default:
                    // Any Key3 not listed, the lot keys included, throws here.
                    throw new TormetoArgumentException();
            }

            if (isKanrigai)
            {
                ret = "管  理  外";
            }
            else
            {
                // Example: TokuisakiKeta 6 and TorihikisakiDisplayDigits 30 give 8 spaces plus the
                // text, limited to 38 characters.
                ret = KomokuEdit.GetDisplayDigitText(new string(' ', codeLength) + "管  理  外", lenght + codeLength);
            }

            return ret;
        }

        #endregion

        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // The Excel design depends only on InjiTypeSyohin. The tabular setting plays no part
            // here.
            if (this.CurrentCondition.InjiTypeSyohin)
            {
                return TORMETO.Pelrinix.Common.PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.H4B00.Syohin.ExcelDesign");
            }
            else
            {
                return TORMETO.Pelrinix.Common.PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.H4B00.Tokui.ExcelDesign");
            }
        }

        protected override List<string> GetInvisibleTypeList()
        {
            // Returns the column names to hide. The rules mirror the columns CreateTextFormat
            // adds, so a change to one usually needs the matching change in the other.
            List<string> ret = new List<string>();

            // 各列非表示条件の判定として使用
            // 判定条件：各項目の出力設定、項目・印字属性の設定
            if (!this.CurrentCondition.IsDenkuGoto)
            {
                // The slip-type column is hidden unless per-slip-type totals are on.
                ret.Add("ColKey0Denku");
            }

            if (this.CurrentCondition.Key1 != KomokuID.TokuisakiKey &&
                this.CurrentCondition.Key1 != KomokuID.ChokusousakiKey &&
                this.CurrentCondition.Key1 != KomokuID.LotNoKey &&
                this.CurrentCondition.Key1 != KomokuID.LotYukoKigenKey)
            {
                // Only the customer, delivery-destination and lot keys show a second name. None
                // also hides the code and first name, and the date-like keys hide the first name.
                // Example: Key1=UriagebiKey hides Mei2 and Mei1 but keeps the code.
                ret.Add("ColKey1Mei2");
                if (this.CurrentCondition.Key1 == KomokuID.None)
                {
                    ret.Add("ColKey1Code");
                    ret.Add("ColKey1Mei1");
                }
                else if (this.CurrentCondition.Key1 == KomokuID.UriagebiKey
                    || this.CurrentCondition.Key1 == KomokuID.BikoKey
                    || this.CurrentCondition.Key1 == KomokuID.KikakuKey
                    || this.CurrentCondition.Key1 == KomokuID.ColorKey
                    || this.CurrentCondition.Key1 == KomokuID.SizeKey
                    || this.CurrentCondition.Key1 == KomokuID.TekiyomeiKey
                    || this.CurrentCondition.Key1 == KomokuID.UriageNo2Key)
                {
                    ret.Add("ColKey1Mei1");
                }
            }

            if (this.CurrentCondition.Key2 != KomokuID.TokuisakiKey &&
                this.CurrentCondition.Key2 != KomokuID.ChokusousakiKey &&
                this.CurrentCondition.Key2 != KomokuID.LotNoKey &&
                this.CurrentCondition.Key2 != KomokuID.LotYukoKigenKey)
            {
                // Key2 follows exactly the same rules as Key1.
                ret.Add("ColKey2Mei2");
                if (this.CurrentCondition.Key2 == KomokuID.None)
                {
                    ret.Add("ColKey2Code");
                    ret.Add("ColKey2Mei1");
                }
                else if (this.CurrentCondition.Key2 == KomokuID.UriagebiKey
                    || this.CurrentCondition.Key2 == KomokuID.BikoKey
                    || this.CurrentCondition.Key2 == KomokuID.KikakuKey
                    || this.CurrentCondition.Key2 == KomokuID.ColorKey
                    || this.CurrentCondition.Key2 == KomokuID.SizeKey
                    || this.CurrentCondition.Key2 == KomokuID.TekiyomeiKey
                    || this.CurrentCondition.Key2 == KomokuID.UriageNo2Key)
                {
                    ret.Add("ColKey2Mei1");
                }
            }

            if (this.CurrentCondition.Key3 != KomokuID.TokuisakiKey &&
                this.CurrentCondition.Key3 != KomokuID.ChokusousakiKey &&
                this.CurrentCondition.Key3 != KomokuID.LotNoKey &&
                this.CurrentCondition.Key3 != KomokuID.LotYukoKigenKey)
            {
                // Key3 can never be None, so only its second-name column is governed here.
                ret.Add("ColKey3Mei2");
            }

            if (this.CurrentCondition.Key3 == KomokuID.SyohinKey &&
                !this.CurrentCondition.IsScd)
            {
                // Matches CreateTextFormat, which omits Key3Code for products unless IsScd is set.
                ret.Add("ColKey3Code");
            }

            // 商品時
            if (this.CurrentCondition.InjiTypeSyohin)
            {

                // The quantity and average-price columns are governed only in product mode. In
                // customer mode none of these names is added by this block.
                if (!this.CurrentCondition.IsSyukaSu)
                {
                    ret.Add("ColSyukasu");
                }

                if (!this.CurrentCondition.IsHenpinSu)
                {
                    ret.Add("ColHenpinsu");
                }

                if (!this.CurrentCondition.IsJunUriageSu)
                {
                    ret.Add("ColJunUriagesu");
                }

                // Provisional delivery quantity is hidden when per-slip-type totals or IsKariNohin
                // are on, or when the flag is off. This is the exact negation of
                // CreateTextFormat's condition.
                if (this.CurrentCondition.IsDenkuGoto || this.CurrentCondition.IsKariNohin || !this.CurrentCondition.IsKariNohinsu)
                {
                    ret.Add("ColKariNohinsu");
                }

                if (!this.CurrentCondition.IsHeikinBaika)
                {
                    ret.Add("ColHeikinBaika");
                }
            }

            // Both sales columns are hidden together, since only one of them applies per print
            // type.
            if (!this.CurrentCondition.IsUriage)
            {
                ret.Add("ColUriageTokuisaki");
                ret.Add("ColUriageSyohin");
            }

            if (!this.CurrentCondition.IsHenpin)
            {
                ret.Add("ColHenpin");
            }

            if (!this.CurrentCondition.IsTeiseiNebiki)
            {
                ret.Add("ColTeiseiNebiki");
            }

            if (!this.CurrentCondition.IsZatsuUriage)
            {
                ret.Add("ColZatsuUriage");
            }

            if (!this.CurrentCondition.IsJunUriage)
            {
                ret.Add("ColJunUriage");
            }

            if (!this.CurrentCondition.IsSyozapi)
            {
                ret.Add("ColSyozapi");
            }

            if (!this.CurrentCondition.IsTorihikiGokei)
            {
                ret.Add("ColTorihikiGokei");
            }

            if (!this.CurrentCondition.IsSyohizei)
            {
                ret.Add("ColSyohizeiTo");
            }

            //粗利益ユーザでない場合はすべて非表示
            if (!this.SysInfo.IsArariekiUser || !this.CurrentCondition.IsGenka)
            {
                // Cost, gross profit and profit rate each need both the system-level user flag and
                // their own condition flag to stay visible.
                ret.Add("ColGenka");
            }

            if (!this.SysInfo.IsArariekiUser || !this.CurrentCondition.IsArarieki)
            {
                ret.Add("ColArarieki");
            }

            if (!this.SysInfo.IsArariekiUser || !this.CurrentCondition.IsRiekiritsu)
            {
                ret.Add("ColRiekiRitsu");
            }

            if (this.CurrentCondition.SysInfo.SyohinKomoku1Gokei == OnOffType.Off
                || !this.CurrentCondition.IsSyohinKomoku1)
            {
                // Each extra item column needs its SysInfo total switch on as well as its own
                // condition flag.
                ret.Add("ColSyohinKomoku1");
            }

            if (this.CurrentCondition.SysInfo.SyohinKomoku2Gokei == OnOffType.Off
                || !this.CurrentCondition.IsSyohinKomoku2)
            {
                ret.Add("ColSyohinKomoku2");
            }

            if (this.CurrentCondition.SysInfo.SyohinKomoku3Gokei == OnOffType.Off
                || !this.CurrentCondition.IsSyohinKomoku3)
            {
                ret.Add("ColSyohinKomoku3");
            }

            if (this.CurrentCondition.SysInfo.UriageKomoku1Gokei == OnOffType.Off
                || !this.CurrentCondition.IsUriageKomoku1)
            {
                ret.Add("ColUriageKomoku1");
            }

            if (this.CurrentCondition.SysInfo.UriageKomoku2Gokei == OnOffType.Off
                || !this.CurrentCondition.IsUriageKomoku2)
            {
                ret.Add("ColUriageKomoku2");
            }

            if (this.CurrentCondition.SysInfo.UriageKomoku3Gokei == OnOffType.Off
                || !this.CurrentCondition.IsUriageKomoku3)
            {
                ret.Add("ColUriageKomoku3");
            }

            // 商品名2/規格は指定先で商品を選択した場合のみ表示
            if (!this.CurrentCondition.IsSyohinMei2
                || this.CurrentCondition.Key3 != KomokuID.SyohinKey)
            {
                // These four columns stay visible only for a product Key3 with their own flag on.
                ret.Add("ColSyohinMei2");
            }

            if (!this.CurrentCondition.IsKikaku
                || this.CurrentCondition.Key3 != KomokuID.SyohinKey)
            {
                ret.Add("ColKikakuKataban");
            }

            if (!this.CurrentCondition.IsColor
                || this.CurrentCondition.Key3 != KomokuID.SyohinKey)
            {
                ret.Add("ColColor");
            }

            if (!this.CurrentCondition.IsSize
                || this.CurrentCondition.Key3 != KomokuID.SyohinKey)
            {
                ret.Add("ColSize");
            }

            return ret;
        }

        protected override TORMETO.OutputTools.OutputDocument GetOutputDocumentText()
        {
            // Text output always uses the text document type, whatever the tabular setting.
            return new ReportOutputDocumentText();
        }

        protected override void ExecuteOutputHelperTextFile(WaitContext context, PelrinixReportControllerBase<BEH4B00Condition>.OutputWorkerStateBase workerState, TORMETO.OutputTools.OutputEngine outputEngine, TORMETO.OutputTools.TextFileCreator textFileCreator)
        {
            // A failure here sets the worker state's Cancel rather than the engine's, unlike
            // ExecuteOutputHelper.
            if (!OutputHelper<TORMETO.OutputTools.TextFileCreator>(context, (OutputWorkerState)workerState, textFileCreator, AddEntityList))
            {
                workerState.Cancel = true;
            }
        }

        protected override void CreateTextFormat(OutputTextFormat textFormat)
        {
            // 伝区
            if (this.CurrentCondition.IsDenkuGoto)
            {
                // Columns are added in output order. Each TextItem gives field name, header, width
                // and type.
                textFormat.Items.Add(new TextItem("Key0Denku", "伝区", 1, TextItemType.Normal));
            }

            // 集計項目１、２のコード・名称

            // 集計項目１
            if (this.CurrentCondition.Key1 != KomokuID.None)
            {
                // The customer, delivery-destination and lot keys get code and both names. Widths
                // are 36 for codes and 40 for names.
                if (this.CurrentCondition.Key1 == KomokuID.TokuisakiKey
                    || this.CurrentCondition.Key1 == KomokuID.ChokusousakiKey
                    || this.CurrentCondition.Key1 == KomokuID.LotNoKey
                    || this.CurrentCondition.Key1 == KomokuID.LotYukoKigenKey)
                {
                    textFormat.Items.Add(new TextItem("Key1Code", this.SetTextKeyCodeCaption(this.CurrentCondition.Key1, this.SysInfo), 36, TextItemType.Code));
                    textFormat.Items.Add(new TextItem("Key1Mei1", this.SetTextKeyMei1Caption(this.CurrentCondition.Key1, this.SysInfo), 40, TextItemType.Code));
                    textFormat.Items.Add(new TextItem("Key1Mei2", this.SetTextKeyMei2Caption(this.CurrentCondition.Key1, this.SysInfo), 40, TextItemType.Code));
                }
                else if (this.CurrentCondition.Key1 == KomokuID.UriagebiKey
                    || this.CurrentCondition.Key1 == KomokuID.BikoKey
                    || this.CurrentCondition.Key1 == KomokuID.KikakuKey
                    || this.CurrentCondition.Key1 == KomokuID.ColorKey
                    || this.CurrentCondition.Key1 == KomokuID.SizeKey
                    || this.CurrentCondition.Key1 == KomokuID.TekiyomeiKey
                    || this.CurrentCondition.Key1 == KomokuID.UriageNo2Key)
                {
                    // The date-like keys get only a code column, matching the hidden Mei1 in
                    // GetInvisibleTypeList.
                    textFormat.Items.Add(new TextItem("Key1Code", this.SetTextKeyCodeCaption(this.CurrentCondition.Key1, this.SysInfo), 36, TextItemType.Code));
                }
                else
                {
                    // Every other key gets a code and one name column.
                    textFormat.Items.Add(new TextItem("Key1Code", this.SetTextKeyCodeCaption(this.CurrentCondition.Key1, this.SysInfo), 36, TextItemType.Code));
                    textFormat.Items.Add(new TextItem("Key1Mei1", this.SetTextKeyMei1Caption(this.CurrentCondition.Key1, this.SysInfo), 40, TextItemType.Code));
                }
            }

            // 集計項目２
            if (this.CurrentCondition.Key2 != KomokuID.None)
            {
                if (this.CurrentCondition.Key2 == KomokuID.TokuisakiKey
                    || this.CurrentCondition.Key2 == KomokuID.ChokusousakiKey
                    || this.CurrentCondition.Key2 == KomokuID.LotNoKey
                    || this.CurrentCondition.Key2 == KomokuID.LotYukoKigenKey)
                {
                    textFormat.Items.Add(new TextItem("Key2Code", this.SetTextKeyCodeCaption(this.CurrentCondition.Key2, this.SysInfo), 36, TextItemType.Code));
                    textFormat.Items.Add(new TextItem("Key2Mei1", this.SetTextKeyMei1Caption(this.CurrentCondition.Key2, this.SysInfo), 40, TextItemType.Code));
                    textFormat.Items.Add(new TextItem("Key2Mei2", this.SetTextKeyMei2Caption(this.CurrentCondition.Key2, this.SysInfo), 40, TextItemType.Code));
                }
                else if (this.CurrentCondition.Key2 == KomokuID.UriagebiKey
                    || this.CurrentCondition.Key2 == KomokuID.BikoKey
                    || this.CurrentCondition.Key2 == KomokuID.KikakuKey
                    || this.CurrentCondition.Key2 == KomokuID.ColorKey
                    || this.CurrentCondition.Key2 == KomokuID.SizeKey
                    || this.CurrentCondition.Key2 == KomokuID.TekiyomeiKey
                    || this.CurrentCondition.Key2 == KomokuID.UriageNo2Key)
                {
                    textFormat.Items.Add(new TextItem("Key2Code", this.SetTextKeyCodeCaption(this.CurrentCondition.Key2, this.SysInfo), 36, TextItemType.Code));
                }
                else
                {
                    textFormat.Items.Add(new TextItem("Key2Code", this.SetTextKeyCodeCaption(this.CurrentCondition.Key2, this.SysInfo), 36, TextItemType.Code));
                    textFormat.Items.Add(new TextItem("Key2Mei1", this.SetTextKeyMei1Caption(this.CurrentCondition.Key2, this.SysInfo), 40, TextItemType.Code));
                }
            }

            // データ区分
            textFormat.Items.Add(new TextItem("DataKubun", "データ区分", 2, TextItemType.Normal));

            // 指定先
            if (this.CurrentCondition.Key3 != KomokuID.SyohinKey || this.CurrentCondition.IsScd)
            {
                // The Key3 code column is left out for products unless IsScd is on.
                textFormat.Items.Add(new TextItem("Key3Code", this.SetTextKeyCodeCaption(this.CurrentCondition.Key3, this.SysInfo), 36, TextItemType.Code));
            }
            // Key3Mei1 is always added, even for keys whose caption helper returns an empty
            // header.
            textFormat.Items.Add(new TextItem("Key3Mei1", this.SetTextKeyMei1Caption(this.CurrentCondition.Key3, this.SysInfo), 40, TextItemType.Code));
            if (this.CurrentCondition.Key3 == KomokuID.TokuisakiKey
                || this.CurrentCondition.Key3 == KomokuID.ChokusousakiKey
                || this.CurrentCondition.Key3 == KomokuID.LotNoKey
                || this.CurrentCondition.Key3 == KomokuID.LotYukoKigenKey)
            {
                textFormat.Items.Add(new TextItem("Key3Mei2", this.SetTextKeyMei2Caption(this.CurrentCondition.Key3, this.SysInfo), 40, TextItemType.Code));
            }

            // 商品名2、＋規格色サイズ
            if (this.CurrentCondition.Key3 == KomokuID.SyohinKey)
            {
                if (this.CurrentCondition.IsSyohinMei2)
                {
                    // The product extra columns only apply when Key3 is SyohinKey. Widths are 256
                    // for name 2, 36 for spec, 7 for color and 5 for size.
                    textFormat.Items.Add(new TextItem("SyohinMei2", this.SysInfo.SyohinMei2Mei, 256, TextItemType.Code));
                }
                if (this.CurrentCondition.IsKikaku)
                {
                    textFormat.Items.Add(new TextItem("KikakuKataban", this.SysInfo.KikakuMei, 36, TextItemType.Code));
                }
                if (this.CurrentCondition.IsColor)
                {
                    textFormat.Items.Add(new TextItem("Color", this.SysInfo.ColorMei, 7, TextItemType.Code));
                }
                if (this.CurrentCondition.IsSize)
                {
                    textFormat.Items.Add(new TextItem("Size", this.SysInfo.SizeMei, 5, TextItemType.Code));
                }
            }


            //商品時
            if (this.CurrentCondition.InjiTypeSyohin)
            {
                if (this.CurrentCondition.IsSyukaSu)
                {
                    // Quantity columns use width 18 and are written only in product mode.
                    textFormat.Items.Add(new TextItem("Syukasu", "出荷数", 18, TextItemType.Normal));
                }

                if (this.CurrentCondition.IsHenpinSu)
                {
                    textFormat.Items.Add(new TextItem("Henpinsu", "返品数", 18, TextItemType.Normal));
                }

                if (this.CurrentCondition.IsJunUriageSu)
                {
                    textFormat.Items.Add(new TextItem("JunUriagesu", "純売上数", 18, TextItemType.Normal));
                }

                if (!this.CurrentCondition.IsDenkuGoto && !this.CurrentCondition.IsKariNohin && this.CurrentCondition.IsKariNohinsu)
                {
                    // The exact inverse of the hide rule in GetInvisibleTypeList.
                    textFormat.Items.Add(new TextItem("KariNohinsu", "仮納品数", 18, TextItemType.Normal));
                }
            }

            if (this.CurrentCondition.IsUriage)
            {
                // One sales column is added, with the field name chosen by print type but the same
                // header. Amounts are written as whole numbers.
                textFormat.Items.Add(new TextItem((this.CurrentCondition.InjiTypeSyohin ? "UriageSyohin" : "UriageTokuisaki"), "売上", 14, TextItemType.Normal) { Format = "{0:f0}" });
            }

            if (this.CurrentCondition.IsHenpin)
            {
                textFormat.Items.Add(new TextItem("Henpin", "返品", 14, TextItemType.Normal) { Format = "{0:f0}" });
            }

            if (this.CurrentCondition.IsTeiseiNebiki)
            {
                textFormat.Items.Add(new TextItem("TeiseiNebiki", "訂正・値引", 14, TextItemType.Normal) { Format = "{0:f0}" });
            }

            // Miscellaneous sales, net sales and sundry expenses are written only in customer
            // mode.
            if (!this.CurrentCondition.InjiTypeSyohin)
            {
                if (this.CurrentCondition.IsZatsuUriage)
                {
                    textFormat.Items.Add(new TextItem("ZatsuUriage", "雑売上", 14, TextItemType.Normal) { Format = "{0:f0}" });
                }

                if (this.CurrentCondition.IsJunUriage)
                {
                    textFormat.Items.Add(new TextItem("JunUriage", "純売上高", 14, TextItemType.Normal) { Format = "{0:f0}" });
                }

                if (this.CurrentCondition.IsSyozapi)
                {
                    textFormat.Items.Add(new TextItem("Syozapi", "諸雑費", 14, TextItemType.Normal) { Format = "{0:f0}" });
                }
            }

            if (this.CurrentCondition.IsTorihikiGokei)
            {
                textFormat.Items.Add(new TextItem("TorihikiGokei", "取引合計", 14, TextItemType.Normal) { Format = "{0:f0}" });
            }

            if (this.CurrentCondition.IsSyohizei)
            {
                textFormat.Items.Add(new TextItem("SyohizeiTo", "消費税", 14, TextItemType.Normal) { Format = "{0:f0}" });
            }

            if (this.CurrentCondition.InjiTypeSyohin)
            {
                if (this.CurrentCondition.IsHeikinBaika)
                {
                    // Average price uses a narrower width of 10 and exists only in product mode.
                    textFormat.Items.Add(new TextItem("HeikinBaika", "平均売価", 10, TextItemType.Normal) { Format = "{0:f0}" });
                }
            }

            //粗利益ユーザの場合
            if (this.SysInfo.IsArariekiUser)
            {
                if (this.CurrentCondition.IsGenka)
                {
                    textFormat.Items.Add(new TextItem("Genka", "原価", 14, TextItemType.Normal) { Format = "{0:f0}" });
                }

                if (this.CurrentCondition.IsArarieki)
                {
                    textFormat.Items.Add(new TextItem("Ararieki", "粗利益", 14, TextItemType.Normal) { Format = "{0:f0}" });
                }

                if (this.CurrentCondition.IsRiekiritsu)
                {
                    // The profit rate is the one column written with one decimal place, in width
                    // 6.
                    textFormat.Items.Add(new TextItem("RiekiRitsu", "利益率", 6, TextItemType.Normal) { Format = "{0:f1}" });
                }
            }
            // Each extra item column needs its SysInfo total switch On and its condition flag. Its
            // header is the configured item name.
            if (this.SysInfo.SyohinKomoku1Gokei == OnOffType.On && this.CurrentCondition.IsSyohinKomoku1)
            {
                textFormat.Items.Add(new TextItem("SyohinKomoku1", this.SysInfo.SyohinKomoku1Mei, 18, TextItemType.Normal) { Format = "{0:f0}" });
            }
            if (this.SysInfo.SyohinKomoku2Gokei == OnOffType.On && this.CurrentCondition.IsSyohinKomoku2)
            {
                textFormat.Items.Add(new TextItem("SyohinKomoku2", this.SysInfo.SyohinKomoku2Mei, 18, TextItemType.Normal) { Format = "{0:f0}" });
            }
            if (this.SysInfo.SyohinKomoku3Gokei == OnOffType.On && this.CurrentCondition.IsSyohinKomoku3)
            {
                textFormat.Items.Add(new TextItem("SyohinKomoku3", this.SysInfo.SyohinKomoku3Mei, 18, TextItemType.Normal) { Format = "{0:f0}" });
            }
            if (this.SysInfo.UriageKomoku1Gokei == OnOffType.On && this.CurrentCondition.IsUriageKomoku1)
            {
                textFormat.Items.Add(new TextItem("UriageKomoku1", this.SysInfo.UriageKomoku1Mei, 18, TextItemType.Normal) { Format = "{0:f0}" });
            }
            if (this.SysInfo.UriageKomoku2Gokei == OnOffType.On && this.CurrentCondition.IsUriageKomoku2)
            {
                textFormat.Items.Add(new TextItem("UriageKomoku2", this.SysInfo.UriageKomoku2Mei, 18, TextItemType.Normal) { Format = "{0:f0}" });
            }
            if (this.SysInfo.UriageKomoku3Gokei == OnOffType.On && this.CurrentCondition.IsUriageKomoku3)
            {
                textFormat.Items.Add(new TextItem("UriageKomoku3", this.SysInfo.UriageKomoku3Mei, 18, TextItemType.Normal) { Format = "{0:f0}" });
            }
        }

        private string SetTextKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // The caption starts from the key's trimmed category name. Date, lot and
            // department-group keys get fixed captions, and most other keys append the code
            // suffix.
            string moji = KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd();
            string ret = string.Empty;

            switch (key)
            {
                case KomokuID.UriagebiKey:
                    ret = "売上日";
                    break;

                case KomokuID.UriageNo2Key:
                case KomokuID.TekiyocodeKey:
                case KomokuID.KikakuKey:
                case KomokuID.ColorKey:
                case KomokuID.SizeKey:
                case KomokuID.BikoKey:
                case KomokuID.TekiyomeiKey:
                case KomokuID.ZeiritsuBetsu:
                    ret = moji;
                    break;

                case KomokuID.LotNoKey:
                case KomokuID.LotYukoKigenKey:
                    // Lot keys are captioned as product code in text output.
                    ret = "商品コード";
                    break;
                case KomokuID.BumonGroupKey:
                    ret = "部門グループコード";
                    break;
                default:
                    ret = moji + "コード";
                    break;
            }

            return ret;
        }

        private string SetTextKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            string moji = string.Empty;

            // Summary code keys take a fixed summary word. The other keys take their configured
            // names from SysInfo.
            if (key == KomokuID.TekiyocodeKey)
            {
                moji = "摘要";
            }
            else
            {
                moji = sysInfo.GetName(key, false);
            }

            if (key == KomokuID.LotNoKey
                || key == KomokuID.LotYukoKigenKey)
            {
                // The lot override comes after the name lookup, so lot keys always end up with the
                // product word.
                moji = "商品";
            }

            string ret = string.Empty;

            switch (key)
            {
                case KomokuID.UriageNo2Key:
                case KomokuID.KikakuKey:
                case KomokuID.ColorKey:
                case KomokuID.SizeKey:
                case KomokuID.BikoKey:
                case KomokuID.UriagebiKey:
                case KomokuID.TekiyomeiKey:
                    // These keys have no first-name header. For Key3 this still yields a column
                    // with an empty header.
                    ret = string.Empty;
                    break;

                case KomokuID.ZeiritsuBetsu:
                    ret = "軽減税率マーク";
                    break;

                case KomokuID.ChokusousakiKey:
                case KomokuID.TokuisakiKey:
                    // Only the customer and delivery-destination keys get the first-name suffix,
                    // matching the second-name caption below.
                    ret = moji + "名１";
                    break;

                case KomokuID.BumonGroupKey:
                    ret = "部門グループ名";
                    break;

                default:
                    ret = moji + "名";
                    break;
            }

            return ret;
        }

        private string SetTextKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            string moji = KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd();

            if (key == KomokuID.LotNoKey
                || key == KomokuID.LotYukoKigenKey)
            {
                // Lot keys use the bare category name, and every other key gets the second-name
                // suffix.
                return moji;
            }

            return moji + "名２";
        }

        /// <summary>
        /// 売上分析表の印刷用のワーカー情報を格納するクラスです
        /// </summary>
        private class OutputWorkerState : PelrinixReportControllerBase<BEH4B00Condition>.OutputWorkerStateBase
        {
            /// <summary>
            /// Exposes the base view document as this report's ViewDocument. It holds because
            /// CreateViewDocument below creates that type.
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

            public OutputWorkerState(BEH4B00Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            /// <summary>
            /// Creates the view document type that ReflectedViewDocument casts to when it fills
            /// H4B00Result.
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }
    }
}
