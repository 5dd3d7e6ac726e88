/*
 * Builds a purchase report from rows fetched through CPS4A00Factory and shapes them in two ways:
 * GetDisplayCollection filters and edits cloned rows for the preview, and AddEntityList wraps rows
 * in S4A00OutputEntity, filters them again with Excel-specific rules and hands them to the output
 * engine. Which rows survive depends on each row's DataKubun and on the flags of the active
 * condition. Within a slip, a DenkeiCondition queue hands out footer texts one at a time to the
 * slip's rows, so rows must arrive in slip order. InjiTypeSyohin picks the document and layout
 * variant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.EBTool;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;
using ST = TORMETO.BaseFramework.StringTool;

namespace TORMETO.Pelrinix.Client.Report.S4A00
{

    /// <summary>
    /// 仕入逐次表コントローラクラスです。
    /// </summary>
    class ReportController : PelrinixReportControllerBase<BES4A00Condition>
    {
        /// <summary>
        /// Typed view of the base state. The getter's cast throws InvalidCastException if the base
        /// holds any other state type; CreateDisplayViewState in this class creates only
        /// OutputWorkerState.
        /// </summary>
        new private OutputWorkerState DisplayViewState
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
        /// 仕入逐次表コントローラのインスタンスを生成します。
        /// </summary>
        /// <param name="mainForm">親フォーム</param>
        /// <param name="container">親コンテナ</param>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs get this controller. Load later casts m_ConditionDialog back to
            // ConditionDialog, so this field must keep holding that type.
            this.m_ConditionDialog = new ConditionDialog(this);
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>
        /// MainForm を取得します。
        /// </summary>
        /// <value>
        /// MainForm。
        /// </value>
        public new MainForm MainForm
        {
            get
            {
                // The cast throws if the base form is not this project's MainForm.
                return (MainForm)base.MainForm;
            }
        }

        /// <summary>
        /// カラー項目名を返します。
        /// </summary>
        /// <value>カラー項目名</value>
        public override string ColorItemName
        {
            get
            {
                // Seventeen comma-separated positions, several of them empty. SetColor reads
                // ColorSetting by position: 0 for ruled lines through 5, then 7 for period totals
                // and 8 for minus values. The empty name at position 6 is never read there.
                return "罫線,タイトル行,明細行,伝票計,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,,";
            }
        }

        /// <summary>
        /// 起動時処理を行います。
        /// </summary>
        /// <returns>
        /// 常に true。
        /// MainFormClosed イベントのハンドラからは、
        /// <see cref="System.Windows.Forms.Application.Exit"/> メソッドで
        /// アプリケーションを終了してください。
        /// </returns>
        public override bool Load()
        {
            // The base load runs first, and its result is returned unchanged at the end whatever
            // happens with the tax lookup below.
            var result = base.Load();

            // 全ての出力形式で不要
            this.OutputCondition.TextFileVisible = false;
            // Tabular output is disabled along with the text-file option just above, for every
            // output format.
            this.OutputCondition.TabularEnabled = false;
            // ----------------------------
            // 消費税情報取得
            // ----------------------------
            var beTAXCollection = CPTAXFactory.Create().Find(this.CallerId, new BETAXCondition());
            // On a non-Ok status the message is shown and the main form is asked to close.
            // Execution still continues past this block: the dialog below is initialized with the
            // returned Target, and result is returned.
            if (beTAXCollection.Status != BusinessStatus.Ok)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, beTAXCollection.ErrorMessage, this.Caption);
                ((Form)this.MainForm).Close();
            }

            // The cast relies on the ConditionDialog created in the constructor.
            var conditionDialog = (ConditionDialog)base.m_ConditionDialog;
            conditionDialog.Initialize(beTAXCollection.Target);
            return result;
        }

        /// <summary>
        /// アプリケーション管理情報を取得します。
        /// </summary>
        /// <returns>
        /// アプリケーション管理情報の検索結果。
        /// (<c>TORMETO.BaseFramework.BusinessEntityResult&lt;List&lt;BEAMC&gt;&gt;</c>)
        /// </returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // The settings loaded here feed CreateConditionList through the base class. SaveAMC
            // writes them back through the same proxy factory and CallerId.
            return CPS4A00Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// アプリケーション管理情報を保存します。
        /// </summary>
        /// <param name="amcList">アプリケーション管理情報リスト</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Counterpart of GetAMC: writes the settings list through the same factory with the
            // same CallerId.
            CPS4A00Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// 条件情報リストを生成します。
        /// </summary>
        /// <param name="amcCollection">アプリケーション管理情報リスト</param>
        /// <returns>
        /// 生成した条件情報リスト。
        /// (<c>List&lt;TORMETO.Pelrinix.BusinessEntity.BES4A00Condition&gt;</c>)
        /// </returns>
        protected override List<BES4A00Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // First() throws InvalidOperationException on an empty list, so the base must return
            // at least one condition.
            var result = base.CreateConditionList(amcCollection);
            var firstCondition = result.First();
            // Copies six width and digit settings from the first condition to every later one, so
            // all conditions in the list share them. Closing zeroes these same six fields on every
            // condition whose ProgramKey is not "S4A0001", and this loop spreads the first
            // condition's values again on the next load.
            foreach (var condition in result.Skip(1))
            {
                condition.TorihikisakiDisplayDigits = firstCondition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = firstCondition.TorihikisakiWidthDigits;
                condition.SyohinMeiDisplayDigits = firstCondition.SyohinMeiDisplayDigits;
                condition.SyohinMeiWidthDigits = firstCondition.SyohinMeiWidthDigits;
                condition.SyohinMei2DisplayDigits = firstCondition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = firstCondition.KikakuKatabanDisplayDigits;
            }

            return result;
        }

        /// <summary>
        /// Unit text written into Tani for discount rows with a nonzero quantity. Both the preview
        /// path (GetDisplayCollection) and the output path (AddEntityList) use it.
        /// </summary>
        private const string DISCOUNT_TANI = "％ﾚｽ";		//値引の単位を設定

        // 非課税の表示文字列
        private const string NO_TAX = "非課税";

        /// <summary>
        /// 終了時の処理を行います。
        /// </summary>
        /// <returns>
        /// 常に true。
        /// </returns>
        public override bool Closing()
        {
            // ToList takes a snapshot of the matching conditions before they are modified. Only
            // the condition with ProgramKey "S4A0001" keeps its width and digit values. The base
            // Closing runs after the zeroing, so anything it does with ConditionCollection sees
            // zeroes on the others.
            var list = base.ConditionCollection.Where(condition => condition.ProgramKey != "S4A0001").ToList();
            foreach (var condition in list)
            {
                condition.TorihikisakiDisplayDigits = 0;
                condition.TorihikisakiWidthDigits = 0;
                condition.SyohinMeiDisplayDigits = 0;
                condition.SyohinMeiWidthDigits = 0;
                condition.SyohinMei2DisplayDigits = 0;
                condition.KikakuKatabanDisplayDigits = 0;

            }

            return base.Closing();
        }

        /// <summary>
        /// 条件情報リストを初期化します。
        /// </summary>
        /// <returns>
        /// 成功 true。
        /// 失敗 false。
        /// </returns>
        protected override bool InitializeConditionData()
        {
            // If the base initialization fails, false is returned before any lot-related
            // adjustment.
            if (!base.InitializeConditionData()) return false;

            // ロット管理なし時の値変換
            if (this.SysInfo.LotOption == OnOffType.Off)
            {
                // Runs only when the lot option is Off. Stored ids 146 or 152 in a grouping key,
                // or 146 in a range slot, are replaced. Key1 drops to 0. A match in Key2 also
                // clears Key1 whatever it held, and moves Key2 to Key2_Shire. Example: Key1 =
                // Key1_Bumon with Key2 = 152 ends as Key1 = 0 and Key2 = Key2_Shire. The range
                // slots are compared with 146 only. The same raw ids are tested in AddEntityList
                // and GetInvisibleTypeList.
                base.ConditionCollection.ForEach(condition =>
                {
                    if ((int)condition.Key1 == 146 || (int)condition.Key1 == 152)
                    {
                        condition.Key1 = 0;
                    }
                    if ((int)condition.Key2 == 146 || (int)condition.Key2 == 152)
                    {
                        condition.Key1 = 0;
                        condition.Key2 = KomokuID.Key2_Shire;
                    }
                    if ((int)condition.Hani1 == 146)
                    {
                        condition.Hani1 = KomokuID.None;
                    }
                    if ((int)condition.Hani2 == 146)
                    {
                        condition.Hani2 = KomokuID.None;
                    }
                    if ((int)condition.Hani3 == 146)
                    {
                        condition.Hani3 = KomokuID.None;
                    }
                });
            }

            // Returns true whether or not any condition was changed.
            return true;
        }

        /// <summary>
        /// 表示用のリストを作成します。
        /// </summary>
        /// <param name="beS4A00Collection">取得した結果リストデータ</param>
        /// <returns>画面表示用リスト</returns>
        public List<BES4A00> CreateDisplayData(List<BES4A00> beS4A00Collection)
        {
            // 表示データの作成
            List<BES4A00> cloneCollection = new List<BES4A00>();
            // GetDisplayCollection assigns Tani, Key1Mei1 and SyohinMei on the rows it receives.
            // Passing Clone() results keeps those assignments off the entities in
            // beS4A00Collection, which ReflectedViewDocument stores unchanged in AllResult.
            beS4A00Collection.ForEach(entity => cloneCollection.Add(entity.Clone()));

            return GetDisplayCollection(cloneCollection);
        }

        /*
         *見出し原価の表示金額欄の表示判定
         *
         *押下した印刷条件により見出し原価の金額欄の表示有無を判定する。
         *判定条件は以下の通り
         *消費税：’印刷条件が「消費税ON」(BES4A00Condition.IsSyohizei)の場合’ = TRUE
         *品１項目計：’印刷条件が「品１項目計ON」(BES4A00Condition.IsSyohinKomoku1) and ’
         *            ’システム管理情報の品１項目計(SysInfo.SyohinKomoku1Gokei)がONの場合’ = TRUE
         *品２項目計：’印刷条件が「品２項目計ON」(BES4A00Condition.IsSyohinKomoku2) and ’
         *            ’システム管理情報の品２項目計(SysInfo.SyohinKomoku2Gokei)がONの場合’ = TRUE
         *品３項目計：’印刷条件が「品３項目計ON」(BES4A00Condition.IsSyohinKomoku3) and ’
         *            ’システム管理情報の品３項目計(SysInfo.SyohinKomoku3Gokei)がONの場合’ = TRUE
         *仕１項目計：’印刷条件が「仕１項目計ON」(BES4A00Condition.IsShireKomoku1) and ’
         *            ’システム管理情報の仕１項目計(SysInfo.ShireKomoku1Gokei)がONの場合’ = TRUE
         *仕２項目計：’印刷条件が「仕２項目計ON」(BES4A00Condition.IsShireKomoku2) and ’
         *            ’システム管理情報の仕２項目計(SysInfo.ShireKomoku2Gokei)がONの場合’ = TRUE
         *仕３項目計：’印刷条件が「仕３項目計ON」(BES4A00Condition.IsShireKomoku3) and ’
         *            ’システム管理情報の仕３項目計(SysInfo.ShireKomoku3Gokei)がONの場合’ = TRUE
        */
        public bool CheckKingakuRow()
        {
            // Reads CurrentCondition, so the answer reflects whichever condition is current at the
            // time of the call. IsSyohizei alone is enough. Each item-total flag counts only when
            // its matching SysInfo switch is also On; for example, IsShireKomoku2 with
            // ShireKomoku2Gokei Off adds nothing.
            if (CurrentCondition.IsSyohizei || (CurrentCondition.IsSyohinKomoku1 &&
                this.SysInfo.SyohinKomoku1Gokei == OnOffType.On) ||
                (CurrentCondition.IsSyohinKomoku2 && this.SysInfo.SyohinKomoku2Gokei == OnOffType.On) ||
                 (CurrentCondition.IsSyohinKomoku3 && this.SysInfo.SyohinKomoku3Gokei == OnOffType.On) ||
                (CurrentCondition.IsShireKomoku1 && this.SysInfo.ShireKomoku1Gokei == OnOffType.On) ||
                (CurrentCondition.IsShireKomoku2 && this.SysInfo.ShireKomoku2Gokei == OnOffType.On) ||
                 (CurrentCondition.IsShireKomoku3 && this.SysInfo.ShireKomoku3Gokei == OnOffType.On))
                return true;

            return false;
        }

        /// <summary>
        /// 摘要、スポット、仕入伝票番号2、プロジェクトの設定を行います。
        /// </summary>
        /// <param name="beS4A00">仕入逐次表の情報</param>
        /// <param name="denkeiCondition">伝票の選択肢</param>
        /// <param name="isPrint">印刷時はTrue、画面表だときはFalse</param>
        /// <param name="condition">抽出条件</param>
        private void SetDenkeiCondition(BES4A00 beS4A00, DenkeiCondition denkeiCondition, bool isPrint, BES4A00Condition condition)
        {

            // With a null queue nothing happens. Otherwise the queue is cleared, which sets
            // IsDefault to true. For the Syohin layout it stays empty, so IsDefault stays true,
            // callers call this again on every slip row, and every text they take is empty.
            // Otherwise entries are queued in the fixed order Tekiyo, Spot, ShireNo2, Project.
            // That order decides which slip row shows which text. ShireNo2 is queued only when
            // isPrint is true, so the preview never shows it. Spot needs a nonzero AitesakiId and
            // non-blank spot names.
            if (denkeiCondition == null) return;

            // 初期化
            denkeiCondition.Clear();

            // 移動票のときはすべてのみ指定
            if (condition.InjiTypeSyohin) return;
            // 順に確認して、指定されているものをデンケイに追加していく。
            // 摘要欄
            if (condition.IsTekiyo)
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.Tekiyo);

            // スポット
            if (beS4A00.AitesakiId != 0 && !((beS4A00.SpotMei1 + beS4A00.SpotMei2).TrimEnd().IsNullOrEmpty()))
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.Spot);

            // 仕入伝票番号2
            if (beS4A00.DenpyoNo2 != "" & isPrint && condition.IsShireNo2)
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.ShireNo2);

            // プロジェクト
            if (condition.IsProject && (beS4A00.ProCode != string.Empty))
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.Project);
        }

        /// <summary>
        /// 集計単位１に指定可能な項目のリストを取得します。
        /// </summary>
        /// <returns>指定可能な項目のリスト</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Choices for the first grouping key, in the order they are listed here. Shire and
            // Syohin appear under their Key1 ids here.
            return new List<KomokuID>(){
                KomokuID.None,
                KomokuID.Key1_DenpyoNo
                ,KomokuID.Key1_Shiresaki
                ,KomokuID.Key1_Syohin
                ,KomokuID.TreeView
                ,KomokuID.Key1_Bumon
                ,KomokuID.Key1_Tantosya
                ,KomokuID.Key1_Ku
                ,KomokuID.Key1_Denku
                ,KomokuID.Key1_ShireKamoku1
                ,KomokuID.Key1_ShireKamoku2
                ,KomokuID.Key1_ShireKamoku3
                ,KomokuID.Key1_ShireKamoku4
                ,KomokuID.Key1_ShireKamoku5
                ,KomokuID.Key1_SyElem1
                ,KomokuID.Key1_SyElem2
                ,KomokuID.Key1_SyElem3
                ,KomokuID.Key1_SyElem4
                ,KomokuID.Key1_SyElem5
                ,KomokuID.Key1_Shirebi
                ,KomokuID.Key1_Chuumon
                ,KomokuID.Key1_Spot
                ,KomokuID.Key1_ShireNo2
                ,KomokuID.Key1_SyMemo
                ,KomokuID.Key1_Pro
                ,KomokuID.Key1_Country
                ,KomokuID.Key1_Soko
                ,KomokuID.Key1_Biko
                ,KomokuID.Key1_Lot
                ,KomokuID.Key1_Soko2
            };
        }

        /// <summary>
        /// 集計単位２に指定可能な項目のリストを取得します。
        /// </summary>
        /// <returns>指定可能な項目のリスト</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Besides the two Key2 ids, the Key1_Lot and Key1_Soko2 ids are offered as second
            // grouping keys.
            return new List<KomokuID>(){
                KomokuID.Key2_Shire
                ,KomokuID.Key2_Syohin
                ,KomokuID.Key1_Lot
                ,KomokuID.Key1_Soko2
            };
        }

        /// <summary>
        /// 集計単位３に指定可能な項目のリストを取得します。
        /// </summary>
        /// <returns>指定可能な項目のリスト</returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            // An empty list: no third grouping key can be chosen for this report.
            return new List<KomokuID>();
        }

        /// <summary>
        /// 出力範囲に指定可能な項目のリストを取得します。
        /// </summary>
        /// <returns>指定可能な項目のリスト</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Shire and Syohin are offered here under their Key2 ids. Key1_DenpyoNo, TreeView and
            // Key1_Soko2 from the first-key list are not offered as output ranges.
            return new List<KomokuID>(){
                KomokuID.None
                ,KomokuID.Key2_Shire
                ,KomokuID.Key2_Syohin
                ,KomokuID.Key1_Bumon
                ,KomokuID.Key1_Tantosya
                ,KomokuID.Key1_Ku
                ,KomokuID.Key1_Denku
                ,KomokuID.Key1_ShireKamoku1
                ,KomokuID.Key1_ShireKamoku2
                ,KomokuID.Key1_ShireKamoku3
                ,KomokuID.Key1_ShireKamoku4
                ,KomokuID.Key1_ShireKamoku5
                ,KomokuID.Key1_SyElem1
                ,KomokuID.Key1_SyElem2
                ,KomokuID.Key1_SyElem3
                ,KomokuID.Key1_SyElem4
                ,KomokuID.Key1_SyElem5
                ,KomokuID.Key1_Shirebi
                ,KomokuID.Key1_Chuumon
                ,KomokuID.Key1_Spot
                ,KomokuID.Key1_ShireNo2
                ,KomokuID.Key1_SyMemo
                ,KomokuID.Key1_Pro
                ,KomokuID.Key1_Country
                ,KomokuID.Key1_Soko
                ,KomokuID.Key1_Biko
                ,KomokuID.Key1_Lot
            };
        }

        /// <summary>
        /// 項目カラムリストを取得します。
        /// </summary>
        /// <returns>
        /// 項目カラムリスト。
        /// (<c>List&lt;TORMETO.Pelrinix.ClTools.KomokuItem&gt;</c>)
        /// </returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem>(){
                new KomokuItem("TreeView")
                ,new KomokuItem("ShiresakiKey")
                ,new KomokuItem("SyohinKey")
                ,new KomokuItem("Shirebi")
                ,new KomokuItem("ShireNo")
                ,new KomokuItem("ShireNo2")
                ,new KomokuItem("Ku")
                ,new KomokuItem("Denku")
                ,new KomokuItem("Seisanbi")
                ,new KomokuItem("ChumonNo")
                ,new KomokuItem("BumonCode")
                ,new KomokuItem("TantousyaCode")
                ,new KomokuItem("TaniKubun")
                ,new KomokuItem("SokoCode")
                ,new KomokuItem("LotNo")
                ,new KomokuItem("LotYukoKigen")
                ,new KomokuItem("Irisu")
                ,new KomokuItem("Hakosu")
                ,new KomokuItem("Suryo")
                ,new KomokuItem("Tani")
                ,new KomokuItem("TaniKubun1Suryo")
                ,new KomokuItem("TaniKubun1Tani")
                ,new KomokuItem("Tanka")
                ,new KomokuItem("ShireKingaku_ZeikomiMark")
                ,new KomokuItem("ZeiRitsu_KeigenZeiRitsuMark")
                ,new KomokuItem("Syohizei")
                ,new KomokuItem("SyohinKomoku1")
                ,new KomokuItem("SyohinKomoku2")
                ,new KomokuItem("SyohinKomoku3")
                ,new KomokuItem("ShireKomoku1")
                ,new KomokuItem("ShireKomoku2")
                ,new KomokuItem("ShireKomoku3")
                ,new KomokuItem("Biko")
                ,new KomokuItem("SyohinMei2")
                ,new KomokuItem("Kikaku")
                ,new KomokuItem("Color")
                ,new KomokuItem("Size")
            };
        }

        /// <summary>
        /// 表示用リストを作成します。
        /// </summary>
        /// <param name="targetCollection">取得したリストデータの集合</param>
        /// <returns>画面表示用リスト</returns>
        private List<BES4A00> GetDisplayCollection(List<BES4A00> targetCollection)
        {
            // 集計の１が科目の場合科目名を表示するようにする為の辞書
            var resultCollection = new List<BES4A00>();
            // Maps Key1Code to Key1Mei1, taken from 計２ rows, so that spot detail rows can show the
            // name carried on their group total. Distinct drops repeated (code, name) pairs. One
            // code with two different names makes ToDictionary throw ArgumentException. Example: a
            // 計２ row with Key1Code "10" and name "A" gives every スポット row with code "10" the name
            // "A". Codes with no 計２ row keep the row's own name.
            Dictionary<string, string> key1Mei1Collection = targetCollection.Where(target => target.DataKubun == BES4A00.DataKubunType.計２)
                .Select(target => new { Key = target.Key1Code, Value = target.Key1Mei1 }).Distinct()
                .ToDictionary(key => key.Key, value => value.Value);

            // One queue serves the whole pass. Detail rows clear it, which ends the previous slip.
            // The first slip row that finds IsDefault true refills it, and later slip rows take
            // entries from it in order.
            DenkeiCondition denkeiCondition = new DenkeiCondition();

            // Rows are handled in list order; the queue state carried from one row to the next
            // makes that order part of the result.
            targetCollection.ForEach(beS4A00 =>
            {

                switch (beS4A00.DataKubun)
                {
                    #region 明細
                    // Plain detail rows are always kept, with no condition flag checked.
                    case BES4A00.DataKubunType.通常:
                        denkeiCondition.Clear();
                        resultCollection.Add(beS4A00);
                        break;
                    case BES4A00.DataKubunType.スポット:
                        denkeiCondition.Clear();
                        // Discount rows get the percent-style unit only when the quantity is
                        // nonzero; with a zero quantity the fetched Tani stays.
                        if (beS4A00.MasterKubun == MasterType.値引
                            && beS4A00.Suryo != 0)
                            beS4A00.Tani = DISCOUNT_TANI;

                        string text = string.Empty;
                        // Overwrites the row's name only when a 計２ row exists for its code.
                        if (key1Mei1Collection.TryGetValue(beS4A00.Key1Code, out text))
                        {
                            beS4A00.Key1Mei1 = text;
                        }
                        resultCollection.Add(beS4A00);
                        break;
                        #endregion
                        #region 計
                    // Group totals of all three levels are shown only when IsGokei is set.
                    case BES4A00.DataKubunType.計１:
                    case BES4A00.DataKubunType.計２:
                    case BES4A00.DataKubunType.計３:
                        {
                            if (CurrentCondition.IsGokei)
                                resultCollection.Add(beS4A00);
                        }
                        break;
                    // Per-rate break totals need both the tax-rate column and the per-rate
                    // breakdown flag.
                    case BES4A00.DataKubunType.ブレイク１計:
                    case BES4A00.DataKubunType.ブレイク２計:
                    case BES4A00.DataKubunType.ブレイク３計:
                        {
                            if (CurrentCondition.IsZeiRitsu && CurrentCondition.IsZeiRitsuBetsuUchiwake)
                                resultCollection.Add(beS4A00);
                        }
                        break;
                    // Break subtotals need totals and the consumption-tax column together.
                    case BES4A00.DataKubunType.ブレイク１小:
                    case BES4A00.DataKubunType.ブレイク２小:
                    case BES4A00.DataKubunType.ブレイク３小:
                        {
                            if (CurrentCondition.IsGokei && CurrentCondition.IsSyohizei)
                                resultCollection.Add(beS4A00);
                        }
                        break;
                    // Per-rate subtotals need the tax-rate column, the per-rate breakdown and the
                    // consumption-tax column.
                    case BES4A00.DataKubunType.ブレイク１税率小:
                    case BES4A00.DataKubunType.ブレイク２税率小:
                    case BES4A00.DataKubunType.ブレイク３税率小:
                        {
                            if (CurrentCondition.IsZeiRitsu && CurrentCondition.IsZeiRitsuBetsuUchiwake && CurrentCondition.IsSyohizei)
                                resultCollection.Add(beS4A00);
                        }
                        break;
                    #endregion
                    #region 伝票用
                    case BES4A00.DataKubunType.伝票１行目:
                        {
                            // The queue is filled before the IsGokei check. When IsGokei is false
                            // nothing is taken here, and the 伝票計行 row later emits every queued
                            // text.
                            if (denkeiCondition.IsDefault) SetDenkeiCondition(beS4A00, denkeiCondition, false, CurrentCondition);

                            if (CurrentCondition.IsGokei)
                            {
                                // Takes the first queued footer text, for example "摘要:" plus the
                                // row's Tekiyo. It replaces the row's SyohinMei on the clone.
                                beS4A00.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beS4A00, false);
                                resultCollection.Add(beS4A00);
                            }
                        }
                        break;
                    case BES4A00.DataKubunType.伝票２行目:
                        {
                            // Does not fill the queue itself. If no earlier slip row filled it,
                            // GetNextDenkeiDataType returns None and the text is empty.
                            if (CurrentCondition.IsGokei && CurrentCondition.IsSyohizei)
                            {
                                beS4A00.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beS4A00, false);
                                resultCollection.Add(beS4A00);
                            }
                        }
                        break;
                    case BES4A00.DataKubunType.伝票計行:
                        // The fetched total row itself is never added. It becomes one new row per
                        // footer text still queued, and each new row carries only Key1Code,
                        // HeaderId, ShireKamoku, the kind and the text. Example: queue Tekiyo,
                        // Spot, Project, with the first two taken by the slip's first and second
                        // lines, leaves one row with the project text. With nothing left, the slip
                        // gets no rows here.
                        if (denkeiCondition.IsDefault) SetDenkeiCondition(beS4A00, denkeiCondition, false, CurrentCondition);

                        // The loop ends because each GetNextDenkeiDataType call removes one entry.
                        while (denkeiCondition.RowCount > 0)
                        {
                            resultCollection.Add(new BES4A00()
                            {

                                Key1Code = beS4A00.Key1Code,
                                HeaderId = beS4A00.HeaderId,
                                ShireKamoku = beS4A00.ShireKamoku,
                                DataKubun = BES4A00.DataKubunType.伝票計行,
                                SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beS4A00, false)
                            });
                        }
                        break;
                    case BES4A00.DataKubunType.伝票１行目税率:
                        {
                            // Per-rate first lines fill the queue the same way as plain first
                            // lines. The fill happens even when the row is not shown.
                            if (denkeiCondition.IsDefault) SetDenkeiCondition(beS4A00, denkeiCondition, false, CurrentCondition);

                            if (CurrentCondition.IsZeiRitsu && CurrentCondition.IsZeiRitsuBetsuUchiwake)
                            {
                                beS4A00.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beS4A00, false);
                                resultCollection.Add(beS4A00);
                            }
                        }
                        break;
                    case BES4A00.DataKubunType.伝票２行目税率:
                        {
                            // Takes the next footer text only when the row is shown, so hidden
                            // per-rate second lines leave the queue untouched.
                            if (CurrentCondition.IsZeiRitsu && CurrentCondition.IsZeiRitsuBetsuUchiwake && CurrentCondition.IsSyohizei)
                            {
                                beS4A00.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beS4A00, false);
                                resultCollection.Add(beS4A00);
                            }
                        }
                        break;
                    #endregion


                }

            });
            return resultCollection;
        }

        /// <summary>
        /// 伝票下段欄テキストを取得します。
        /// </summary>
        /// <param name="type">伝票データタイプ</param>
        /// <param name="beS4A00">仕入逐次表の情報</param>
        /// <param name="forPrint">印刷かどうか</param>
        /// <returns>構成した伝票下段欄テキスト</returns>
        private string GetDenkeiText(DenkeiDataType type, BES4A00 beS4A00, bool forPrint)
        {
            // Builds "header:content"; for example Tekiyo "ABC" gives "摘要:ABC". None returns an
            // empty string with no colon.
            var header = string.Empty;
            var content = string.Empty;

            switch (type)
            {
                case DenkeiDataType.None:
                    return string.Empty;
                case DenkeiDataType.Tekiyo:
                    header = "摘要";
                    content = beS4A00.Tekiyo;
                    break;
                case DenkeiDataType.Spot:
                    header = "スポ";
                    // The two spot names are joined with one space between them.
                    content = beS4A00.SpotMei1 + " " + beS4A00.SpotMei2;
                    break;
                case DenkeiDataType.ShireNo2:
                    // The header comes from ST.GetStartSubString applied with 4 to the
                    // system-configured name. The project content is formatted by
                    // KomokuEdit.EditCode from code and name.
                    header = ST.GetStartSubString(this.SysInfo.ShireNo2Mei, 4);
                    content = beS4A00.DenpyoNo2;
                    break;
                case DenkeiDataType.Project:
                    header = ST.GetStartSubString(this.SysInfo.ProjectMei, 4);
                    content = KomokuEdit.EditCode(KomokuID.Key1_Pro, this.SysInfo, beS4A00.ProCode, beS4A00.ProMei);
                    break;
            }

            return header + ":" + content;
        }

        /// <summary>
        /// 消費税額を取得します。
        /// </summary>
        /// <param name="S4A00">仕入逐次表の情報</param>
        /// <param name="condition">仕入逐次表の印刷条件クラス</param>
        /// <returns>取得した消費税額</returns>
        public decimal? GetShohizei(BES4A00 S4A00, BES4A00Condition condition)
        {
            // null means the row has no tax amount, as distinct from a zero amount. Rows with
            // master kind 明細スポット return null before any kind check. So do kinds not listed below,
            // such as 通常 and 伝票計行.
            decimal? zei = null;
            // システム管理情報取得後仕様変更
            if ((S4A00.MasterKubun == MasterType.明細スポット)) return zei;
            switch (S4A00.DataKubun)
            {
                // Spot details with a zero rate get null. With TaxType.None they get the added
                // tax, otherwise the included tax.
                case BES4A00.DataKubunType.スポット:
                    if (S4A00.ZeiRitsu != 0)
                    {
                        if (S4A00.ZeikomiKubun == TaxType.None)
                        {
                            zei = S4A00.SotoZeigaku;
                        }
                        else
                        {
                            zei = S4A00.UchiZeigaku;
                        }
                    }
                    break;
                case BES4A00.DataKubunType.伝票１行目:
                case BES4A00.DataKubunType.伝票１行目税率:
                case BES4A00.DataKubunType.計１:
                case BES4A00.DataKubunType.ブレイク１計:
                case BES4A00.DataKubunType.計２:
                case BES4A00.DataKubunType.ブレイク２計:
                case BES4A00.DataKubunType.計３:
                case BES4A00.DataKubunType.ブレイク３計:
                    // First lines and totals get nothing when output is Nonprint. UchizeiPrint
                    // picks the included tax, and any other printing mode picks the added tax.
                    // CanUseDenkei chooses the Gokei amounts over the per-row Zeigaku amounts.
                    if (S4A00.ZeiCalcOutput != ZeiCalcOutputType.Nonprint)
                    {
                        if (S4A00.ZeiCalcOutput == ZeiCalcOutputType.UchizeiPrint)
                            zei = condition.CanUseDenkei ? S4A00.UchiZeiGokei : S4A00.UchiZeigaku;
                        else
                            zei = condition.CanUseDenkei ? S4A00.SotoZeiGokei : S4A00.SotoZeigaku;
                    }
                    break;
                case BES4A00.DataKubunType.伝票２行目:
                case BES4A00.DataKubunType.伝票２行目税率:
                case BES4A00.DataKubunType.ブレイク１小:
                case BES4A00.DataKubunType.ブレイク１税率小:
                case BES4A00.DataKubunType.ブレイク２小:
                case BES4A00.DataKubunType.ブレイク２税率小:
                case BES4A00.DataKubunType.ブレイク３小:
                case BES4A00.DataKubunType.ブレイク３税率小:
                    // Second lines and subtotals carry an amount only in the UchizeiPrintOutSum
                    // mode, and then only the included tax.
                    if (S4A00.ZeiCalcOutput == ZeiCalcOutputType.UchizeiPrintOutSum)
                    {
                        zei = condition.CanUseDenkei ? S4A00.UchiZeiGokei : S4A00.UchiZeigaku;
                    }
                    break;
            }
            return zei;
        }

        /// <summary>
        /// 明細データの消費税額欄の情報をカッコつきで取得します。
        /// </summary>
        /// <param name="s4A00">仕入逐次表の情報</param>
        /// <param name="dataKubunType">データ区分</param>
        /// <param name="isCopy">コピーかどうか</param>
        /// <returns>処理結果</returns>
        public string GetShohizeiDisplayText(BES4A00 s4A00, BES4A00.DataKubunType dataKubunType, bool isCopy)
        {
            var result = string.Empty;
            // システム管理情報取得後仕様変更
            var zei = this.GetShohizei(s4A00, this.CurrentCondition);
            if (zei == null)
            {
                // With no amount, second lines and subtotals show nothing. Every other kind shows
                // NO_TAX; for example a 通常 row gets that text, because GetShohizei returns null
                // for it.
                switch (dataKubunType)
                {
                    case BES4A00.DataKubunType.伝票２行目:
                    case BES4A00.DataKubunType.伝票２行目税率:
                    case BES4A00.DataKubunType.ブレイク１小:
                    case BES4A00.DataKubunType.ブレイク１税率小:
                    case BES4A00.DataKubunType.ブレイク２小:
                    case BES4A00.DataKubunType.ブレイク２税率小:
                    case BES4A00.DataKubunType.ブレイク３小:
                    case BES4A00.DataKubunType.ブレイク３税率小:
                        result = "";
                        break;
                    default:
                        result = NO_TAX;
                        break;
                }
            }
            else
            {
                // A value from GetShohizei is bracketed by GetShohizeiText according to the same
                // row-kind rules.
                result = this.GetShohizeiText(s4A00, zei.Value, isCopy);
            }

            return result;
        }


        /// <summary>
        /// 消費税額欄の情報を取得します。
        /// (入力形式を変更するときは修正する必要有)
        /// </summary>
        /// <param name="S4A00">仕入逐次表の情報</param>
        /// <param name="zei">消費税額</param>
        /// <param name="isCopy">コピーかどうか</param>
        /// <returns>消費税額</returns>
        private string GetShohizeiText(BES4A00 S4A00, decimal zei, bool isCopy)
        {
            string result = string.Empty;
            string text = string.Empty;

            // Copy text is padded on the left to 15 characters. Display text uses ClTool's
            // tax-amount edit type instead.
            if (isCopy)
                text = ClTool.GetCopyValueString(zei, Digit.Zei).PadLeft(15, ' ');
            else
                text = ClTool.GetDisplayString(zei, Digit.Zei, NumericEditType.ShohizeiGakuMark, false, false);

            // Angle brackets mark added tax and round brackets mark included tax. The case split
            // mirrors GetShohizei. A kind or setting that GetShohizei would give null for leaves
            // the result empty here.
            switch (S4A00.DataKubun)
            {
                case BES4A00.DataKubunType.スポット:
                    if (S4A00.ZeiRitsu != 0)
                    {
                        if (S4A00.ZeikomiKubun == TaxType.None)
                        {
                            // Example: a spot row with a nonzero rate, TaxType.None and formatted
                            // text "80" yields "<80>".
                            result = "<" + text + ">";
                        }
                        else
                        {
                            result = "(" + text + ")";
                        }
                    }
                    break;
                case BES4A00.DataKubunType.伝票１行目:
                case BES4A00.DataKubunType.伝票１行目税率:
                case BES4A00.DataKubunType.計１:
                case BES4A00.DataKubunType.ブレイク１計:
                case BES4A00.DataKubunType.計２:
                case BES4A00.DataKubunType.ブレイク２計:
                case BES4A00.DataKubunType.計３:
                case BES4A00.DataKubunType.ブレイク３計:
                    if (S4A00.ZeiCalcOutput != ZeiCalcOutputType.Nonprint)
                    {
                        // Both arms of the CanUseDenkei choice build the same string, so only
                        // ZeiCalcOutput decides the bracket.
                        if (S4A00.ZeiCalcOutput == ZeiCalcOutputType.UchizeiPrint)
                            result = this.CurrentCondition.CanUseDenkei ? "(" + text + ")" : "(" + text + ")";
                        else
                            result = this.CurrentCondition.CanUseDenkei ? "<" + text + ">" : "<" + text + ">";
                    }
                    break;
                case BES4A00.DataKubunType.伝票２行目:
                case BES4A00.DataKubunType.伝票２行目税率:
                case BES4A00.DataKubunType.ブレイク１小:
                case BES4A00.DataKubunType.ブレイク１税率小:
                case BES4A00.DataKubunType.ブレイク２小:
                case BES4A00.DataKubunType.ブレイク２税率小:
                case BES4A00.DataKubunType.ブレイク３小:
                case BES4A00.DataKubunType.ブレイク３税率小:
                    // Only UchizeiPrintOutSum gives a value for these kinds, always in round
                    // brackets.
                    if (S4A00.ZeiCalcOutput == ZeiCalcOutputType.UchizeiPrintOutSum)
                        result = this.CurrentCondition.CanUseDenkei ? "(" + text + ")" : "(" + text + ")";
                    break;
            }

            return result;
        }

        /// <summary>
        /// 税率欄の情報を返します。
        /// </summary>
        /// <param name="source">仕入逐次表の情報</param>
        /// <returns>税率欄の情報</returns>
        public string GetZeiRitsuDisplayText(BES4A00 source)
        {
            // Spot rows show the rate with its tax-kind mark only when the rate is nonzero. Among
            // total kinds, only per-rate first lines and the three break totals get a rate. A zero
            // rate there shows NO_TAX unless output is Nonprint. All other rows get an empty
            // string.
            if (source.DataKubun == BES4A00.DataKubunType.スポット && source.ZeiRitsu != 0)
                return KomokuEdit.EditZeiSyubetsuWithoutPercent(source.ZeiRitsu, source.ShireZeiSyubetsu, this.SysInfo.KeigenZeiritsuMark);
            else if (source.DataKubun == BES4A00.DataKubunType.伝票１行目税率 || source.DataKubun == BES4A00.DataKubunType.ブレイク１計 || source.DataKubun == BES4A00.DataKubunType.ブレイク２計 || source.DataKubun == BES4A00.DataKubunType.ブレイク３計)
            {
                if (source.ZeiRitsu != 0)
                    return KomokuEdit.EditZeiSyubetsuWithoutPercent(source.ZeiRitsu, source.ShireZeiSyubetsu, this.SysInfo.KeigenZeiritsuMark);
                else if (source.ZeiCalcOutput != ZeiCalcOutputType.Nonprint)
                    return NO_TAX;
            }
            return string.Empty;
        }

        /// <summary>
        /// 印刷用の税率欄の情報を返します。単位なし。
        /// </summary>
        /// <param name="source">仕入逐次表の情報</param>
        /// <returns>単位無しの税率欄の情報</returns>
        private string GetZeiRitsuPrintText(BES4A00 source)
        {
            // Same decisions as GetZeiRitsuDisplayText, formatted through ClTool with the purchase
            // tax-rate edit type. Changing one method's row kinds without the other makes the
            // preview and the print disagree.
            if (source.DataKubun == BES4A00.DataKubunType.スポット && source.ZeiRitsu != 0)
                return ClTool.GetDisplayString(source.ZeiRitsu, Digit.Zei, NumericEditType.ShireZeiRitsu, false, false);
            else if (source.DataKubun == BES4A00.DataKubunType.伝票１行目税率 || source.DataKubun == BES4A00.DataKubunType.ブレイク１計 || source.DataKubun == BES4A00.DataKubunType.ブレイク２計 || source.DataKubun == BES4A00.DataKubunType.ブレイク３計)
            {
                if (source.ZeiRitsu != 0)
                    return ClTool.GetDisplayString(source.ZeiRitsu, Digit.Zei, NumericEditType.ShireZeiRitsu, false, false);
                else if (source.ZeiCalcOutput != ZeiCalcOutputType.Nonprint)
                    return NO_TAX;
            }
            return string.Empty;
        }

        #region IReportControllerの実装
        /// <summary>
        /// 表示画面の描写状態の生成を行います。
        /// </summary>
        /// <param name="condition">仕入逐次表の印刷条件クラス</param>
        /// <param name="outputCondition">出力条件クラス</param>
        /// <returns>生成した表示画面の描写状態</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BES4A00Condition condition, OutputConditionEx outputCondition)
        {
            // Creates the nested state type that the DisplayViewState property and
            // ExecuteOutputHelper cast to.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 印刷データの作成処理を行います。
        /// </summary>
        /// <param name="condition">仕入逐次表の印刷条件クラス</param>
        /// <returns>処理結果</returns>
        protected override BusinessResult CalculateOutput(BES4A00Condition condition)
        {
            // The proxy result is returned as is, including a non-Ok status; ReflectedViewDocument
            // casts it to the entity-list result.
            var beS4A00Collection = CPS4A00Factory.Create().CalculateOutput(this.CallerId, condition);
            return beS4A00Collection;
        }

        /// <summary>
        /// プレビューに情報を反映します。
        /// </summary>
        /// <param name="view">プレビューのViewDocument</param>
        /// <param name="resultBase">取得した結果リスト</param>
        /// <param name="state">UIスレッドに渡す描写用状態</param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // resultBase must be the list result CalculateOutput returns; the as cast gives null
            // for any other type, and result.Target below then cannot be read.
            var result = resultBase as BusinessEntityResult<List<TORMETO.Pelrinix.BusinessEntity.BES4A00>>;

            var viewDocument = (ViewDocument)view;

            // Both lists are cleared first, so a repeated reflection replaces the contents instead
            // of appending. AllResult receives the fetched rows. ReportResult receives the
            // filtered, edited clones.
            viewDocument.AllResult.Clear();
            viewDocument.AllResult.AddRange(result.Target);

            viewDocument.ReportResult.Clear();
            viewDocument.ReportResult.AddRange(this.CreateDisplayData(result.Target));
        }

        /// <summary>
        /// 使用するOutputDocumentを取得します。
        /// </summary>
        /// <param name="OutputCondition">出力条件クラス</param>
        /// <returns>使用するOutputDocument</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The same InjiTypeSyohin flag picks the layouts in GetOutputDesignLayout and
            // GetOutputDesignLayoutExcel, so all three must agree.
            if (this.CurrentCondition.InjiTypeSyohin)
                return new ReportOutputDocumentSyohin();

            return new ReportOutputDocumentShire();
        }

        /// <summary>
        /// 出力データ作成処理を行います。
        /// </summary>
        /// <param name="context">WaitContext</param>
        /// <param name="workerState">描写に必要なデータ</param>
        /// <param name="outputEngine">出力エンジン</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // AddEntityList is the callback that fills and runs the document. Any false result
            // cancels the engine.
            var executeResult = this.OutputHelper<OutputEngine>(context, (OutputWorkerState)workerState, outputEngine, AddEntityList);

            if (!executeResult)
            {
                outputEngine.Cancel = true;
            }
        }


        /// <summary>
        /// ExecuteOutputHelperの処理を行います。
        /// </summary>
        /// <typeparam name="T">出力に利用するクラス</typeparam>
        /// <param name="context">WaitContext</param>
        /// <param name="state">描写に必要なデータ</param>
        /// <param name="document">出力に利用するクラス</param>
        /// <param name="addS4A00List">出力処理</param>
        /// <returns>処理結果</returns>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BES4A00>, bool> addS4A00List)
        {
            // Cancellation is checked before the fetch, after it and after adding records; each
            // check returns false. The data is fetched again here with the state's own condition,
            // not with CurrentCondition.
            bool result = false;
            var condition = state.Condition;

            if (context.Cancel) return result;

            var entityResult = CPS4A00Factory.Create().CalculateOutput(this.CallerId, condition);

            // 処理中断チェック
            if (context.Cancel) return result;

            // Any non-Ok status stores the result for the caller and fails.
            if (entityResult.Status == BusinessStatus.Ok)
            {
                // A false return from the callback fails without setting ErrorInfo. Only a non-Ok
                // fetch status is recorded.
                if (!addS4A00List(document, entityResult.Target)) return result;
            }
            else
            {
                // The failed result is kept on the state for the caller to report.
                state.ErrorInfo = entityResult;
                return result;
            }

            // 処理中断チェック
            if (context.Cancel) return result;

            // Reached only when the fetch succeeded, the callback returned true and no cancel was
            // requested.
            result = true;
            return result;
        }

        /// <summary>
        /// 出力対象のリストを作成し、出力を実行します。
        /// </summary>
        /// <param name="engine">OutputEngine</param>
        /// <param name="addList">追加リスト</param>
        /// <returns>処理結果</returns>
        private bool AddEntityList(OutputEngine engine, List<BES4A00> addList)
        {
            List<S4A00OutputEntity> outputTarget = new List<S4A00OutputEntity>();

            // The filter flags come from the first condition in the document header, not from
            // CurrentCondition. The header must be a List<BES4A00Condition> with at least one
            // item, or this line throws.
            BES4A00Condition condition = ((List<BES4A00Condition>)engine.Document.Header)[0];
            // Excel output drops plain details, second lines and subtotals, and skips the padded
            // and code-prefixed name formats.
            bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;

            // With a null list no records are added, but the document is still executed below.
            if (addList != null)
            {
                DenkeiCondition denkeiCondition = new DenkeiCondition();
                // isOutputDenpyoTotalUchiwake turns true after a per-rate first line is output and
                // false after each spot row. When it is true, the next plain first line in
                // non-Excel output emits an extra row first.
                bool isOutputDenpyoTotalUchiwake = false;

                addList.ForEach(S4A00 =>
                {
                    S4A00OutputEntity output = new S4A00OutputEntity(S4A00);

                    switch (output.DataKubun)
                    {
                        // Clearing ends the previous slip's footer queue. Plain details are
                        // printed only outside Excel.
                        case BES4A00.DataKubunType.通常:
                            denkeiCondition.Clear();
                            if (!isExcel)
                                outputTarget.Add(output);
                            break;
                        case BES4A00.DataKubunType.スポット:
                            denkeiCondition.Clear();
                            // The discount unit needs a nonzero quantity on both the fetched
                            // entity and its output wrapper.
                            if (output.MasterKubun == MasterType.値引
                                && S4A00.Suryo != 0
                                && output.Suryo != 0)
                                output.Tani = DISCOUNT_TANI;

                            // Grouping by product, or by raw key 146 or 152, lists the supplier in
                            // the key-3 column; otherwise the product is listed.
                            if (condition.Key2 == KomokuID.Key2_Syohin || (int)condition.Key2 == 146 || (int)condition.Key2 == 152)
                            {
                                output.Key3Code = output.ShiresakiCode;
                                if (isExcel)
                                {
                                    output.Key3Mei1 = output.ShiresakiMei1;
                                    output.Key3Mei2 = output.ShiresakiMei2;
                                }
                                else
                                {
                                    //Excel以外(自動|プレビュー)
                                    string space = "";
                                    output.Key3Mei1 = KomokuEdit.EditCode(KomokuID.Key1_Shiresaki, this.SysInfo, output.ShiresakiCode, output.ShiresakiMei1);
                                    //Key2_Syohinの場合、コードの表示が邪魔なのでスペースで表示
                                    output.Key3Mei2 = space.PadLeft(this.SysInfo.ShireKeta + 2 + 4) + output.ShiresakiMei2;
                                }
                            }
                            else
                            {
                                output.Key3Code = output.SyohinCode;
                                if (!isExcel && condition.IsScd)
                                {
                                    output.Key3Mei1 = KomokuEdit.EditCode(KomokuID.Key2_Syohin, this.SysInfo, output.SyohinCode, output.SyohinMei);
                                    output.Key3Mei2 = string.Empty;
                                }
                                else
                                {
                                    output.Key3Mei1 = output.SyohinMei;
                                    output.Key3Mei2 = string.Empty;
                                }
                            }
                            // 移動票のときは印刷しない
                            if (!condition.InjiTypeSyohin && output.Shirebi == output.Seisanbi)
                                output.Seisanbi = IntDate.Empty;
                            // Spot rows are added whatever the flags. The delivery date was
                            // blanked just above when it equals the purchase date, except in the
                            // Syohin layout.
                            outputTarget.Add(output);
                            isOutputDenpyoTotalUchiwake = false;
                            break;
                        case BES4A00.DataKubunType.伝票１行目税率:
                            if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake)
                            {
                                // Fills the queue with isPrint true, so the second slip number can
                                // be queued here.
                                if (denkeiCondition.IsDefault) SetDenkeiCondition(output, denkeiCondition, true, condition);

                                output.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), output, true);
                                outputTarget.Add(output);
                                isOutputDenpyoTotalUchiwake = true;
                            }
                            break;
                        case BES4A00.DataKubunType.伝票２行目税率:
                            if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake && condition.IsSyohizei && !isExcel)
                            {
                                // Unlike the first lines, this row never refills the queue; it
                                // only takes the next entry.
                                output.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), output, true);
                                outputTarget.Add(output);
                            }
                            break;
                        case BES4A00.DataKubunType.伝票１行目:
                            if (condition.IsGokei)
                            {
                                // Fills the queue even when no per-rate first line came before.
                                if (denkeiCondition.IsDefault) SetDenkeiCondition(output, denkeiCondition, true, condition);
                                // 名称編集印刷エリアに追加
                                if (!isExcel && condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake && isOutputDenpyoTotalUchiwake)
                                {
                                    // Trace with queue Tekiyo, Spot after a per-rate first line
                                    // took Tekiyo: this row gets the spot text in an added entity,
                                    // and the original row below takes None, which gives an empty
                                    // text.
                                    output.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), output, true);
                                    outputTarget.Add(new S4A00OutputEntity(output));
                                }
                                output.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), output, true);
                                outputTarget.Add(output);
                            }
                            break;
                        case BES4A00.DataKubunType.伝票２行目:
                            // Second lines are printed only outside Excel, with tax and totals on.
                            if (!isExcel && condition.IsSyohizei && condition.IsGokei)
                            {
                                output.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), output, true);
                                outputTarget.Add(output);
                            }
                            break;
                        case BES4A00.DataKubunType.伝票計行:
                            // As in the preview, the fetched total row is not printed itself.
                            // Outside Excel, each remaining queued text becomes its own entity
                            // built from this row. For Excel the queue stays as it is until the
                            // next detail row clears it.
                            if (denkeiCondition.IsDefault) SetDenkeiCondition(output, denkeiCondition, true, condition);

                            if (!isExcel)
                            {
                                while (denkeiCondition.RowCount > 0)
                                {
                                    output.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), output, true);
                                    outputTarget.Add(new S4A00OutputEntity(output));
                                }
                            }
                            break;
                        case BES4A00.DataKubunType.ブレイク１計:
                            if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake)
                            {
                                // Level-1 rows are captioned from the second grouping key and
                                // level-2 rows from the first. The caption comes from
                                // KomokuEdit.EditBunruiId with trailing spaces trimmed.
                                output.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, this.SysInfo, true).TrimEnd();
                                outputTarget.Add(output);
                            }
                            break;
                        case BES4A00.DataKubunType.計１:
                            if (condition.IsGokei)
                            {
                                output.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, this.SysInfo, true).TrimEnd();
                                outputTarget.Add(output);
                            }
                            break;
                        case BES4A00.DataKubunType.ブレイク２計:
                            if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake)
                            {
                                output.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, this.SysInfo, true).TrimEnd();
                                outputTarget.Add(output);
                            }
                            break;
                        case BES4A00.DataKubunType.計２:
                            if (condition.IsGokei)
                            {
                                output.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, this.SysInfo, true).TrimEnd();
                                outputTarget.Add(output);
                            }
                            break;
                        case BES4A00.DataKubunType.ブレイク３計:
                            if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake)
                            {
                                // Level-3 totals get no caption.
                                outputTarget.Add(output);
                            }
                            break;
                        case BES4A00.DataKubunType.計３:
                            if (condition.IsGokei)
                                outputTarget.Add(output);
                            break;
                        case BES4A00.DataKubunType.ブレイク１小:
                        case BES4A00.DataKubunType.ブレイク２小:
                        case BES4A00.DataKubunType.ブレイク３小:
                            // Subtotals of any level need totals and tax on, and are never printed
                            // to Excel.
                            if (condition.IsGokei && condition.IsSyohizei && !isExcel)
                                outputTarget.Add(output);
                            break;
                        case BES4A00.DataKubunType.ブレイク１税率小:
                        case BES4A00.DataKubunType.ブレイク２税率小:
                        case BES4A00.DataKubunType.ブレイク３税率小:
                            if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake && condition.IsSyohizei && !isExcel)
                                outputTarget.Add(output);
                            break;
                    }
                    // 消費税金額欄
                    if (GetShohizei(output, condition) != null)
                    {
                        output.SyohizeiTo = GetShohizei(output, condition).Value;
                    }

                    // 税率に単位付きで表示されている為単位なしの物を設定
                    output.ZeiRitsuTo = GetZeiRitsuPrintText(output);
                });
            }

            // All records are added in one call after the loop; success means an Ok status from
            // executing the current document.
            engine.Document.AddRecords(outputTarget);

            var bResult = engine.ExecuteCurrentDocument();

            return (bResult.Status == BusinessStatus.Ok);
        }
        
        /// <summary>
        /// 印刷用の出力設計レイアウトを取得します。
        /// </summary>
        /// <returns>OutputDesignLayoutオブジェクト</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string key;
            PelrinixReportLayoutEditor layout;
            // The layout key and its editor are chosen together, and each editor receives the
            // current condition.
            if (this.CurrentCondition.InjiTypeSyohin)
            {
                key = "TORMETO.Pelrinix.S4A00.Syohin.OutputDesign";
                layout = new LayoutEditorS4A00Syohin(base.CurrentCondition);
            }
            else
            {
                key = "TORMETO.Pelrinix.S4A00.Shire.OutputDesign";
                layout = new LayoutEditorS4A00Shire(base.CurrentCondition);
            }
            return layout.Edit(this.CallerId, key);
        }

        /// <summary>
        /// 指定レポートに色を設定します。
        /// </summary>
        /// <param name="outputEngine">OutputEngine</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Each color comes from a fixed ColorSetting position: 0 lines, 1 title, 2 detail, 3
            // slip total, 4 Key2, 5 Key1.
            outputEngine.DesignLayout.PenTypes["Line"].Color = base.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = base.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = base.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["DenpyoTotal"].ForeColor = base.OutputCondition.ColorSetting[3];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = base.OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = base.OutputCondition.ColorSetting[5];
            // Position 6 is skipped. 7 colors period totals, and 8 colors minus values.
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = base.OutputCondition.ColorSetting[7];

            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = base.OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// 出力ファイル(Excel径)作成用の文字表示設計情報XML設計情報を取得します。
        /// </summary>
        /// <returns>OutputDesignLayout(Excel用)</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Picks the Excel design by a fixed key, following the same flag as GetOutputDocument.
            if (this.CurrentCondition.InjiTypeSyohin) return PelrinixOutputControllerBase.GetDesign(this.CallerId, "TORMETO.Pelrinix.S4A00.Syohin.ExcelDesign");
            else return PelrinixOutputControllerBase.GetDesign(this.CallerId, "TORMETO.Pelrinix.S4A00.Shire.ExcelDesign");
        }

        /// <summary>
        /// 対象のタイプリストを取得します。
        /// </summary>
        /// <returns>取得したタイプリスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            List<string> invisibleTypeList = new List<string>();

            // Without a first key, both its code and name columns are hidden. For the key types
            // listed next, including raw id 130, only the name column is hidden.
            if (this.CurrentCondition.Key1 == KomokuID.None)
            {
                invisibleTypeList.Add("ColKey1Code");
                invisibleTypeList.Add("ColKey1Mei1");
            }
            else if (this.CurrentCondition.Key1 == KomokuID.Key1_DenpyoNo ||
                this.CurrentCondition.Key1 == KomokuID.Key1_Chuumon ||
                this.CurrentCondition.Key1 == KomokuID.Key1_Spot ||
                this.CurrentCondition.Key1 == KomokuID.Key1_ShireNo2 ||
                this.CurrentCondition.Key1 == KomokuID.Key1_SyMemo ||
                (int)this.CurrentCondition.Key1 == 130 ||
                this.CurrentCondition.Key1 == KomokuID.Key1_Soko
               )
            {
                invisibleTypeList.Add("ColKey1Mei1");
            }

            // The second name line is shown only for the supplier key or the raw ids 146 and 152.
            // The same ids make AddEntityList fill supplier names.
            if (this.CurrentCondition.Key1 != KomokuID.Key1_Shiresaki
                && (int)this.CurrentCondition.Key1 != 146
                && (int)this.CurrentCondition.Key1 != 152
            )
            {
                invisibleTypeList.Add("ColKey1Mei2");
            }

            // Grouping by product hides the second key-2 name line. Grouping by supplier hides the
            // second key-3 name line, and also the key-3 code unless IsScd is set.
            if (this.CurrentCondition.Key2 == KomokuID.Key2_Syohin)
            {
                invisibleTypeList.Add("ColKey2Mei2");
            }
            else if (this.CurrentCondition.Key2 == KomokuID.Key2_Shire)
            {
                invisibleTypeList.Add("ColKey3Mei2");
                if (!this.CurrentCondition.IsScd)
                {
                    invisibleTypeList.Add("ColKey3Code");
                }

            }

            if (!this.CurrentCondition.IsDenku)
            {
                invisibleTypeList.Add("ColDenku");
            }

            if (!this.CurrentCondition.IsSeisanbi)
            {
                invisibleTypeList.Add("ColSeisanbi");
            }

            if (!this.CurrentCondition.IsChumonNo)
            {
                invisibleTypeList.Add("ColChumonNo");
            }

            if (!this.CurrentCondition.IsBumonTanto)
            {
                invisibleTypeList.Add("ColBumonCode");
                invisibleTypeList.Add("ColTantosyaCode");
            }

            // The warehouse column is hidden when its flag is off or when ZaikoKanri is
            // RevOnOffType.On.
            if (!this.CurrentCondition.IsSoko || this.CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                invisibleTypeList.Add("ColSokoCode");
            }

            //ロット在庫オプションOFFの時、グーレーアウトする
            if (this.CurrentCondition.SysInfo.LotOption == OnOffType.Off || !this.CurrentCondition.IsLotNo)
            {
                // Lot columns are hidden when the lot option is Off, whatever the condition flags
                // say; this matches the key reset in InitializeConditionData.
                invisibleTypeList.Add("ColLotNo");
            }

            if (this.CurrentCondition.SysInfo.LotOption == OnOffType.Off || !this.CurrentCondition.IsLotYukoKigen)
            {
                invisibleTypeList.Add("ColLotLimit");
            }

            if (!this.CurrentCondition.IsIriHako)
            {
                invisibleTypeList.Add("ColIrisu");
                invisibleTypeList.Add("ColHakosu");
            }

            if (!this.CurrentCondition.IsTani)
            {
                invisibleTypeList.Add("ColTani");
            }

            if (!this.CurrentCondition.IsZeikomiKingakuMark)
            {
                invisibleTypeList.Add("ColKingakuZeikomiMark");
            }

            // Turning the rate off hides both rate columns.
            if (!this.CurrentCondition.IsZeiRitsu)
            {
                invisibleTypeList.Add("ColZeiRitsu_KeigenZeiRitsuMark");
                invisibleTypeList.Add("ColZeiRitsuMark");
            }

            // Turning tax off hides the printed tax column and both raw tax amount columns.
            if (!this.CurrentCondition.IsSyohizei)
            {
                invisibleTypeList.Add("ColSyohizeiTo");
                invisibleTypeList.Add("ColSotoZeigaku");
                invisibleTypeList.Add("ColUchiZeigaku");
            }

            if (!this.CurrentCondition.IsSyohinKomoku1)
            {
                invisibleTypeList.Add("ColSyohinKomoku1");
            }

            if (!this.CurrentCondition.IsSyohinKomoku2)
            {
                invisibleTypeList.Add("ColSyohinKomoku2");
            }

            if (!this.CurrentCondition.IsSyohinKomoku3)
            {
                invisibleTypeList.Add("ColSyohinKomoku3");
            }

            if (!this.CurrentCondition.IsShireKomoku1)
            {
                invisibleTypeList.Add("ColShireKomoku1");
            }

            if (!this.CurrentCondition.IsShireKomoku2)
            {
                invisibleTypeList.Add("ColShireKomoku2");
            }

            if (!this.CurrentCondition.IsShireKomoku3)
            {
                invisibleTypeList.Add("ColShireKomoku3");
            }

            if (!this.CurrentCondition.IsBiko)
            {
                invisibleTypeList.Add("ColBiko");
            }

            if (!this.CurrentCondition.IsSyohinMei2)
            {
                invisibleTypeList.Add("ColSyohinMei2");
            }

            if (!this.CurrentCondition.IsKikaku)
            {
                invisibleTypeList.Add("ColKikakuKataban");
            }

            if (!this.CurrentCondition.IsColor)
            {
                invisibleTypeList.Add("ColColor");
            }

            if (!this.CurrentCondition.IsSize)
            {
                invisibleTypeList.Add("ColSize");
            }

            if (!this.CurrentCondition.IsTaniKubun)
            {
                invisibleTypeList.Add("ColTaniKubun");
            }

            // Hides the quantity and unit of unit-class 1 as a pair.
            if (!this.CurrentCondition.IsTaniKubun1SuryoTani)
            {
                invisibleTypeList.Add("ColTaniKubun1Suryo");
                invisibleTypeList.Add("ColTaniKubun1Tani");
            }

            if (!this.CurrentCondition.IsTekiyo)
            {
                invisibleTypeList.Add("ColTekiyo");
            }

            //コントロールの表示を判定
            if (!this.CurrentCondition.IsShireNo2)
            {
                invisibleTypeList.Add("ColDenpyoNo2");
            }

            // Project code and name are hidden together.
            if (!this.CurrentCondition.IsProject)
            {
                invisibleTypeList.Add("ColProCode");
                invisibleTypeList.Add("ColProMei");
            }

            return invisibleTypeList;
        }
        #endregion
        /// <summary>
        /// 出力処理の状態を保持するクラスです。
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// The cast holds for documents made by CreateViewDocument; any other IViewDocument
            /// stored in the base would throw here.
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

            /// <summary>
            /// 出力処理の状態のインスタンスを生成します。
            /// </summary>
            /// <param name="condition">抽出条件</param>
            /// <param name="outputCondition">OutputCondition</param>
            public OutputWorkerState(BES4A00Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }

        /// <summary>
        /// FIFO queue of footer text kinds for one slip. IsDefault starts false and becomes true
        /// only through Clear. So a slip row that appears before any detail row of the pass never
        /// fills the queue, and gets only empty texts.
        /// </summary>
        private class DenkeiCondition
        {
            private List<DenkeiDataType> m_DenkeiOutputTypes = new List<DenkeiDataType>();

            /// <summary>
            /// 新しいデンケイの行の初期値のときTrue
            /// </summary>
            public bool IsDefault { get; private set; }

            /// <summary>
            /// デンケイデータの行の数
            /// </summary>
            public int RowCount
            {
                get
                {
                    return m_DenkeiOutputTypes.Count;
                }
            }
            /// <summary>
            /// 指定の項目をデンケイに追加します。　
            /// </summary>
            /// <param name="target"></param>
            public void AddDenkeiDataType(DenkeiDataType target)
            {
                // Adding any entry clears IsDefault, so callers stop refilling the queue until the
                // next Clear.
                m_DenkeiOutputTypes.Add(target);
                this.IsDefault = false;
            }

            /// <summary>
            /// 次に指定のデンケイデータのタイプを返却し、リストから削除します
            /// </summary>
            /// <returns>データがない場合Noneを返却</returns>
            public DenkeiDataType GetNextDenkeiDataType()
            {
                // An empty queue returns None, which GetDenkeiText turns into an empty string.
                if (!m_DenkeiOutputTypes.Any())
                {
                    return DenkeiDataType.None;
                }

                var result = m_DenkeiOutputTypes.First();
                // The first entry is removed after it is read, so each footer text is handed out
                // once.
                m_DenkeiOutputTypes.RemoveAt(0);
                return result;
            }

            /// <summary>
            /// 指定のデンケイの出力データ一覧をクリアします。
            /// </summary>
            public void Clear()
            {
                // Resets the queue and marks it ready to be refilled by the next slip row.
                m_DenkeiOutputTypes.Clear();
                this.IsDefault = true;
            }

        }
        private enum DenkeiDataType
        {
            /// <summary>
            /// None is the first member and so the default value; GetDenkeiText returns an empty
            /// string for it.
            /// </summary>
            None, Tekiyo, Spot, ShireNo2, Project
        }

    }

}
