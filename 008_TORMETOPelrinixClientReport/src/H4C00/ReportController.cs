/*
 * Specialises the shared report controller for the BEH4C00 report. It supplies the key choices,
 * column names, layout and color mapping, and sends loading, saving and calculation through the
 * CPH4C00 proxy. Load reads tax categories into the condition dialog before anything is shown.
 * CreateConditionList and Closing work as a pair: the first copies the first condition's digit
 * settings onto every other condition, and the second zeroes those settings on conditions whose
 * ProgramKey is not "H4C0001" before the base Closing runs. On screen, ReflectedViewDocument
 * copies the CalculateOutput rows into the ViewDocument. For printed or Excel output,
 * ExecuteOutputHelper runs OutputHelper, which recalculates and passes the rows to AddEntityList;
 * AddEntityList formats the Key3 text with GetKey3CodeMei1 or GetKey3CodeMei1Junigai before the
 * engine runs, and GetInvisibleTypeList chooses which layout columns are hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Client.Report.H4C00
{
    /// <summary>
    ///     ReportControllerのオーバーライドクラス
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BEH4C00Condition>
    {
        #region フィールド

        /// <summary>第４キーの一覧</summary>
        private readonly List<KomokuID> m_Key4IDList;

        #endregion

        #region プロパティ

        /// <summary>
        ///     表示状態を取得します
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            // Casts the base state to the nested OutputWorkerState. CreateDisplayViewState only
            // ever creates that type here, so the cast holds for any state this controller builds;
            // a state of another subtype put there by other code would throw InvalidCastException.
            get { return (OutputWorkerState) base.DisplayViewState; }
            // Stores into the same base slot that the getter reads, so the typed and untyped views
            // always refer to one object.
            set { base.DisplayViewState = value; }
        }
        /// <summary>
        ///     色設定の項目名を返します
        ///     項目の区切り文字はカンマです
        /// </summary>
        public override string ColorItemName => "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,,";


        /// <summary>
        ///     メインフォームを取得します
        /// </summary>
        public new MainForm MainForm => (MainForm) base.MainForm;

        /// <summary>第４キーの一覧</summary>
        public List<KomokuID> Key4IDList => m_Key4IDList;

        #endregion

        #region コンストラクタ

        /// <summary>
        ///     <see cref="ReportController" />
        ///     クラスの新しいインスタンスを、指定したメインフォームの実装と表示コンポーネントを指定して初期化します
        /// </summary>
        /// <param name="mainForm">このデータビューで使用するメインフォームの実装</param>
        /// <param name="container">表示コンポーネントの情報を格納する<see cref="IContainer" /></param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs get this controller and are kept in base-class fields. Load later casts
            // m_ConditionDialog back to ConditionDialog, so it has to stay that type.
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);

            // Builds the Key4 list once per controller. Key4IDList returns this same instance
            // every time, so any caller that changes it changes what every later reader sees.
            m_Key4IDList = GetKey4IDList();
        }

        #endregion

        #region public メソッド

        /// <summary>
        ///     このビューに関する初期化処理を記述します
        /// </summary>
        /// <returns></returns>
        public override bool Load()
        {
            // The base Load result is kept, not checked. The tax lookup below runs even when the
            // base reports failure, and ret is returned only when the lookup does not fail.
            var ret = base.Load();

            //消費税区分を取得
            var taxResult = CPTAXFactory.Create().Find(CallerId, new BETAXCondition());
            // On a tax lookup error the form is closed and loading stops with a failure result.
            if (taxResult.Status == BusinessStatus.Error)
            {
                TormetoMessageBox.ShowExclamation(MainForm, taxResult.ErrorMessage, Caption);
                MainForm.Close();
                return false;
            }
            ((ConditionDialog) m_ConditionDialog).Initialize(taxResult.Target);

            // The company name comes from CurrentCondition.SysInfo, while the calendar mode comes
            // from the controller's own SysInfo. These are two separate sources that are read at
            // the same moment.
            DocumentHeader.CompanyName = CurrentCondition.SysInfo.CompanyName;
            DocumentHeader.KoyomiMode = SysInfo.Nengo;

            // Hides the text-file output choice for this report. It is set after base.Load, so it
            // overrides any value the base set while loading.
            OutputCondition.TextFileVisible = false;

            return ret;
        }

        /// <summary>
        /// データの条件を読み込み行います
        /// </summary>
        /// <returns>コマンドの実行結果</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Each call asks the factory for a proxy and loads the saved application data for this
            // CallerId. The result, including its status, goes back to the base unchanged.
            return CPH4C00Factory.Create().LoadPelrinixApp(CallerId);
        }

        /// <summary>
        /// AMCデータの保存を行います
        /// </summary>
        /// <param name="amcList">データ</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // The return value of the save call is not read, so a failed save is not reported from
            // this method.
            CPH4C00Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// 条件リストを作成する(別名：別計、別名：毎名、別名：毎名／別計)
        /// </summary>
        /// <param name="amcCollection">AMC保存データ</param>
        /// <returns>表示条件クラス</returns>
        protected override List<BEH4C00Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // The base turns the saved AMC data into one condition per entry. Everything after
            // this only adjusts that list.
            List<BEH4C00Condition> ret = base.CreateConditionList(amcCollection);
            // Needs at least one condition; First throws InvalidOperationException on an empty
            // list.
            BEH4C00Condition firstCondition = ret.First();
            // Every condition after the first gets the first condition's display and width digit
            // values, so all titles share one set of column widths. For example, if the first has
            // TorihikisakiDisplayDigits 30 and the third was saved with 0 by Closing, the third
            // gets 30 here.
            foreach (var condition in ret.Skip(1))
            {
                condition.TorihikisakiDisplayDigits = firstCondition.TorihikisakiDisplayDigits;
                condition.SyohinMeiDisplayDigits = firstCondition.SyohinMeiDisplayDigits;
                condition.SyohinMei2DisplayDigits = firstCondition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = firstCondition.KikakuKatabanDisplayDigits;
                condition.BumonDisplayDigits = firstCondition.BumonDisplayDigits;
                condition.TantosyaDisplayDigits = firstCondition.TantosyaDisplayDigits;
                condition.TorihikisakiKubunDisplayDigits = firstCondition.TorihikisakiKubunDisplayDigits;
                condition.SyohinKubunDisplayDigits = firstCondition.SyohinKubunDisplayDigits;
                condition.TekiyoDisplayDigits = firstCondition.TekiyoDisplayDigits;
                condition.Key3KikakuKatabanDisplayDigits = firstCondition.Key3KikakuKatabanDisplayDigits;
                condition.ChokusosakiDisplayDigits = firstCondition.ChokusosakiDisplayDigits;
                condition.ProjectDisplayDigits = firstCondition.ProjectDisplayDigits;
                condition.TorihikisakiWidthDigits = firstCondition.TorihikisakiWidthDigits;
                condition.SyohinInfoWidthDigits = firstCondition.SyohinInfoWidthDigits;
                condition.BumonWidthDigits = firstCondition.BumonWidthDigits;
                condition.TantosyaWidthDigits = firstCondition.TantosyaWidthDigits;
                condition.TorihikisakiKubunWidthDigits = firstCondition.TorihikisakiKubunWidthDigits;
                condition.SyohinKubunWidthDigits = firstCondition.SyohinKubunWidthDigits;
                condition.TekiyoWidthDigits = firstCondition.TekiyoWidthDigits;
                condition.Key3KikakuKatabanWidthDigits = firstCondition.Key3KikakuKatabanWidthDigits;
                condition.ChokusosakiWidthDigits = firstCondition.ChokusosakiWidthDigits;
                condition.ProjectWidthDigits = firstCondition.ProjectWidthDigits;
                condition.SonotaWidthDigits = firstCondition.SonotaWidthDigits;
            }
            // The returned list is the base's list instance, with its conditions changed in place.
            return ret;
        }

        /// <summary>
        ///     第一キーの一覧を<see cref="List{KomokuID}" />で返します
        /// </summary>
        /// <returns>第一キーの一覧</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // The Key1 and Key2 lists begin with KomokuID.Nashi, but the Key3 list does not. The
            // list order is the order returned to the base.
            return new List<KomokuID>()
            {
                KomokuID.Nashi,
                KomokuID.UriagebiKey, // 売上日
                KomokuID.TokuisakiKey, // 得意先
                KomokuID.SyohinKey, // 商品
                KomokuID.BumonGroupKey, // 部門グループ
                KomokuID.BumonKey, // 部門
                KomokuID.TantousyaKey, // 担当者
                KomokuID.SyuBumonKey, // 主部門
                KomokuID.SyuTantousyaKey, // 主担当者
                KomokuID.TokuisakiKubun1Key, // 得意先区分１
                KomokuID.TokuisakiKubun2Key, // 得意先区分２
                KomokuID.TokuisakiKubun3Key, // 得意先区分３
                KomokuID.TokuisakiKubun4Key, // 得意先区分４
                KomokuID.TokuisakiKubun5Key, // 得意先区分５
                KomokuID.SyohinKubun1Key, // 商品区分１
                KomokuID.SyohinKubun2Key, // 商品区分２
                KomokuID.SyohinKubun3Key, // 商品区分３
                KomokuID.SyohinKubun4Key, // 商品区分４
                KomokuID.SyohinKubun5Key, // 商品区分５
                KomokuID.TekiyocodeKey, // 摘要
                KomokuID.BikoKey, // 備考コード
                KomokuID.KikakuKey, // 企画・品番
                KomokuID.ColorKey, // カラー
                KomokuID.SizeKey, // サイズ
                KomokuID.ChokusousakiKey, // 直送先
                KomokuID.ProjectKey, // プロジェクト
                KomokuID.TekiyomeiKey, // 摘要コード
                KomokuID.DenkuGoto, //伝区毎
                KomokuID.ZeiritsuBetsu // 税率別
            };
        }

        /// <summary>
        ///     第二キーの一覧を<see cref="List{KomokuID}" />で返します
        /// </summary>
        /// <returns>
        ///     第二キーの一覧
        /// </returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Same members, in the same order, as the Key1 list. A key added to one list must be
            // added to the other on its own.
            return new List<KomokuID>()
            {
                KomokuID.Nashi,
                KomokuID.UriagebiKey, // 売上日
                KomokuID.TokuisakiKey, // 得意先
                KomokuID.SyohinKey, // 商品
                KomokuID.BumonGroupKey, // 部門グループ
                KomokuID.BumonKey, // 部門
                KomokuID.TantousyaKey, // 担当者
                KomokuID.SyuBumonKey, // 主部門
                KomokuID.SyuTantousyaKey, // 主担当者
                KomokuID.TokuisakiKubun1Key, // 得意先区分１
                KomokuID.TokuisakiKubun2Key, // 得意先区分２
                KomokuID.TokuisakiKubun3Key, // 得意先区分３
                KomokuID.TokuisakiKubun4Key, // 得意先区分４
                KomokuID.TokuisakiKubun5Key, // 得意先区分５
                KomokuID.SyohinKubun1Key, // 商品区分１
                KomokuID.SyohinKubun2Key, // 商品区分２
                KomokuID.SyohinKubun3Key, // 商品区分３
                KomokuID.SyohinKubun4Key, // 商品区分４
                KomokuID.SyohinKubun5Key, // 商品区分５
                KomokuID.TekiyocodeKey, // 摘要
                KomokuID.BikoKey, // 備考コード
                KomokuID.KikakuKey, // 企画・品番
                KomokuID.ColorKey, // カラー
                KomokuID.SizeKey, // サイズ
                KomokuID.ChokusousakiKey, // 直送先
                KomokuID.ProjectKey, // プロジェクト
                KomokuID.TekiyomeiKey, // 摘要コード
                KomokuID.DenkuGoto, //伝区毎
                KomokuID.ZeiritsuBetsu // 税率別
            };
        }

        /// <summary>
        ///     第三キーの一覧を<see cref="List{KomokuID}" />で返します
        /// </summary>
        /// <returns>
        ///     第三キーの一覧
        /// </returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            // Has no Nashi entry. GetKey3CodeMei1 and GetKey3CodeMei1Junigai each have a case for
            // every value listed here; a Key3 value outside this list reaches their default branch
            // and throws TormetoArgumentException, so a new entry here needs a case in both.
            return new List<KomokuID>()
            {
                KomokuID.UriagebiKey, // 売上日
                KomokuID.TokuisakiKey, // 得意先
                KomokuID.SyohinKey, // 商品
                KomokuID.BumonGroupKey, // 部門グループ
                KomokuID.BumonKey, // 部門
                KomokuID.TantousyaKey, // 担当者
                KomokuID.SyuBumonKey, // 主部門
                KomokuID.SyuTantousyaKey, // 主担当者
                KomokuID.TokuisakiKubun1Key, // 得意先区分１
                KomokuID.TokuisakiKubun2Key, // 得意先区分２
                KomokuID.TokuisakiKubun3Key, // 得意先区分３
                KomokuID.TokuisakiKubun4Key, // 得意先区分４
                KomokuID.TokuisakiKubun5Key, // 得意先区分５
                KomokuID.SyohinKubun1Key, // 商品区分１
                KomokuID.SyohinKubun2Key, // 商品区分２
                KomokuID.SyohinKubun3Key, // 商品区分３
                KomokuID.SyohinKubun4Key, // 商品区分４
                KomokuID.SyohinKubun5Key, // 商品区分５
                KomokuID.TekiyocodeKey, // 摘要
                KomokuID.BikoKey, // 備考コード
                KomokuID.KikakuKey, // 企画・品番
                KomokuID.ColorKey, // カラー
                KomokuID.SizeKey, // サイズ
                KomokuID.ChokusousakiKey, // 直送先
                KomokuID.ProjectKey, // プロジェクト
                KomokuID.TekiyomeiKey, // 摘要コード
                KomokuID.DenkuGoto, //伝区毎
                KomokuID.ZeiritsuBetsu // 税率別
            };
        }

        /// <summary>
        /// 第４キーの一覧を返します
        /// </summary>
        /// <returns>第４キーの一覧</returns>
        protected List<KomokuID> GetKey4IDList()
        {
            // Called once from the constructor. The three entries are the only Key4 choices that
            // Key4IDList exposes.
            return new List<KomokuID>()
            {
                KomokuID.Key4Kijyun1,
                KomokuID.Key4Kijyun2,
                KomokuID.Key4Kijyun3
            };
        }

        /// <summary>
        /// 出力範囲IDリストを頁と小計毎に作る
        /// </summary>
        /// <returns>表示条件クラス</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Same as the Key1 list except that UriagebiKey and BumonGroupKey are left out. Nashi
            // stays first.
            return new List<KomokuID>()
            {
                KomokuID.Nashi,
                KomokuID.TokuisakiKey, // 得意先
                KomokuID.SyohinKey, // 商品
                KomokuID.BumonKey, // 部門
                KomokuID.TantousyaKey, // 担当者
                KomokuID.SyuBumonKey, // 主部門
                KomokuID.SyuTantousyaKey, // 主担当者
                KomokuID.TokuisakiKubun1Key, // 得意先区分１
                KomokuID.TokuisakiKubun2Key, // 得意先区分２
                KomokuID.TokuisakiKubun3Key, // 得意先区分３
                KomokuID.TokuisakiKubun4Key, // 得意先区分４
                KomokuID.TokuisakiKubun5Key, // 得意先区分５
                KomokuID.SyohinKubun1Key, // 商品区分１
                KomokuID.SyohinKubun2Key, // 商品区分２
                KomokuID.SyohinKubun3Key, // 商品区分３
                KomokuID.SyohinKubun4Key, // 商品区分４
                KomokuID.SyohinKubun5Key, // 商品区分５
                KomokuID.TekiyocodeKey, // 摘要
                KomokuID.BikoKey, // 備考コード
                KomokuID.KikakuKey, // 企画・品番
                KomokuID.ColorKey, // カラー
                KomokuID.SizeKey, // サイズ
                KomokuID.ChokusousakiKey, // 直送先
                KomokuID.ProjectKey, // プロジェクト
                KomokuID.TekiyomeiKey, // 摘要コード
                KomokuID.DenkuGoto, //伝区毎
                KomokuID.ZeiritsuBetsu // 税率別
            };
        }

        /// <summary>
        /// 科目と摘要の列幅を作る
        /// </summary>
        /// <returns>列幅リスト</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Columns are named by string. The list starts with TreeView, then the key columns
            // (UriageNo2Key is listed where the key lists have DenkuGoto), then the figure columns
            // from Juni to KoseiRitsuArariRuikei, and ends with the SyohinMei2, Kikaku, Color and
            // Size detail columns.
            return new List<KomokuItem>()
            {
                new KomokuItem("TreeView"),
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
                new KomokuItem("Juni"),
                new KomokuItem("Suryo"),
                new KomokuItem("Uriage"),
                new KomokuItem("KoseiRitsuUriage"),
                new KomokuItem("UriageRuikei"),
                new KomokuItem("KoseiRitsuUriageRuikei"),
                new KomokuItem("Ararieki"),
                new KomokuItem("KoseiRitsuArarieki"),
                new KomokuItem("ArariRuikei"),
                new KomokuItem("KoseiRitsuArariRuikei"),
                new KomokuItem("SyohinMei2"),
                new KomokuItem("Kikaku"),
                new KomokuItem("Color"),
                new KomokuItem("Size")
            };
        }

        /// <summary>
        /// Closingの処理を拡張。
        /// 基準に対しては余白レングスを0に設定する
        /// </summary>
        /// <returns>true:正常終了、false:異常終了</returns>
        public override bool Closing()
        {
            // Zeroes every display and width digit value on every condition whose ProgramKey is
            // not "H4C0001". Those conditions get their values back from the first condition in
            // CreateConditionList on the next load, so only "H4C0001" keeps values of its own.
            // ToList takes a snapshot of the matches before the loop body runs.
            foreach (var bh4c00Condition in ConditionCollection.Where(condition => condition.ProgramKey != "H4C0001").ToList())
            {
                bh4c00Condition.TorihikisakiDisplayDigits = 0;
                bh4c00Condition.SyohinMeiDisplayDigits = 0;
                bh4c00Condition.SyohinMei2DisplayDigits = 0;
                bh4c00Condition.KikakuKatabanDisplayDigits = 0;
                bh4c00Condition.BumonDisplayDigits = 0;
                bh4c00Condition.TantosyaDisplayDigits = 0;
                bh4c00Condition.TorihikisakiKubunDisplayDigits = 0;
                bh4c00Condition.SyohinKubunDisplayDigits = 0;
                bh4c00Condition.TekiyoDisplayDigits = 0;
                bh4c00Condition.Key3KikakuKatabanDisplayDigits = 0;
                bh4c00Condition.ChokusosakiDisplayDigits = 0;
                bh4c00Condition.ProjectDisplayDigits = 0;
                bh4c00Condition.TorihikisakiWidthDigits = 0;
                bh4c00Condition.SyohinInfoWidthDigits = 0;
                bh4c00Condition.BumonWidthDigits = 0;
                bh4c00Condition.TantosyaWidthDigits = 0;
                bh4c00Condition.TorihikisakiKubunWidthDigits = 0;
                bh4c00Condition.SyohinKubunWidthDigits = 0;
                bh4c00Condition.TekiyoWidthDigits = 0;
                bh4c00Condition.Key3KikakuKatabanWidthDigits = 0;
                bh4c00Condition.ChokusosakiWidthDigits = 0;
                bh4c00Condition.ProjectWidthDigits = 0;
                bh4c00Condition.SonotaWidthDigits = 0;
            }
            // Runs after the zeroing, so whatever the base Closing does with the conditions sees
            // the zeroed values.
            return base.Closing();
        }

        /// <summary>
        /// 表示状態を作成します（サブクラスで実装してください）
        /// </summary>
        /// <param name="condition">表示状態を作成するための条件</param>
        /// <param name="outputCondition">表示状態を作成するための出力条件</param>
        /// <returns>表示状態</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH4C00Condition condition, OutputConditionEx outputCondition)
        {
            // DisplayViewState and ExecuteOutputHelper cast to OutputWorkerState, so this method
            // must keep returning that nested type.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 結果を計算する
        /// </summary>
        /// <param name="condition">出力条件</param>
        /// <returns>処理結果</returns>
        protected override BusinessResult CalculateOutput(BEH4C00Condition condition)
        {
            // Used for the on-screen view. OutputHelper calls the same proxy method again for
            // output, so a single display-and-print cycle calculates twice with the same
            // condition.
            return CPH4C00Factory.Create().CalculateOutput(CallerId, condition);
        }

        /// <summary>
        /// ビューに結果を表示します
        /// </summary>
        /// <param name="view">結果を表示するビュー</param>
        /// <param name="resultBase">結果</param>
        /// <param name="state">処理に渡す値</param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // Expects the display calculation to return a BusinessEntityResult of List<BEH4C00>.
            // The as-cast gives null for any other type, and Target is then read without a check.
            var resultCollection = resultBase as BusinessEntityResult<List<BEH4C00>>;
            // The view is a ViewDocument because OutputWorkerState.CreateViewDocument creates that
            // type.
            var document = (ViewDocument) view;
            // Clearing before AddRange makes a repeated call replace the earlier rows instead of
            // adding to them.
            document.H4C00Result.Clear();
            document.H4C00Result.AddRange(resultCollection.Target);
        }

        /// <summary>
        /// 品番の時は商品名２と画面上表示上の規格列を加える
        /// </summary>
        /// <param name="beH4C00Collection">既存のlist</param>
        /// <returns>出力対象のlist</returns>
        public List<BEH4C00> CreateSyohinMei2Kikaku(List<BEH4C00> beH4C00Collection)
        {
            // Builds a new list in which every source row is kept in order. Only when Key3 is
            // SyohinKey and the row is Postings or FourthInquiryOutside, up to two extra rows
            // follow it. For example, three posting rows with IsSyohinMei2 and IsColor set become
            // nine rows: each original, then its SyohinMei2 row, then its KikakuKataban row.
            List<BEH4C00> ret = new List<BEH4C00>();
            var display = new BEH4C00();
            beH4C00Collection
                .ForEach(beH4C00 =>
                {
                    // The source object itself is added, not a copy, so the returned list shares
                    // those rows with beH4C00Collection.
                    display = beH4C00;
                    ret.Add(display);
                    // The check reads CurrentCondition on every row, so the condition current at
                    // call time decides the expansion for the whole list.
                    if (CurrentCondition.Key3 == KomokuID.SyohinKey)
                    {
                        if (beH4C00.DataKubun == BEH4C00.DataKubunType.Postings ||
                            beH4C00.DataKubun == BEH4C00.DataKubunType.FourthInquiryOutside)
                        {
                            if (CurrentCondition.IsSyohinMei2)
                            {
                                // The added row carries only Key1Code, the second product name and
                                // the SyohinMei2 kind. Every other field is left at the BEH4C00
                                // default.
                                display = new BEH4C00
                                {
                                    Key1Code = beH4C00.Key1Code,
                                    SyohinMei2 = beH4C00.SyohinMei2,
                                    DataKubun = BEH4C00.DataKubunType.SyohinMei2
                                };
                                ret.Add(display);
                            }
                            // One row holds all three values, so it is added once if any of the
                            // three flags is set. Which values are shown is left to the column
                            // settings in GetInvisibleTypeList.
                            if (CurrentCondition.IsKikaku || CurrentCondition.IsColor || CurrentCondition.IsSize)
                            {
                                // Copies KikakuKataban, Color and Size together with Key1Code and
                                // marks the row as KikakuKataban.
                                display = new BEH4C00
                                {
                                    Key1Code = beH4C00.Key1Code,
                                    KikakuKataban = beH4C00.KikakuKataban,
                                    Color = beH4C00.Color,
                                    Size = beH4C00.Size,
                                    DataKubun = BEH4C00.DataKubunType.KikakuKataban
                                };
                                ret.Add(display);
                            }
                        }
                    }
                });
            // Rows keep the order original, then SyohinMei2, then KikakuKataban, within each
            // source row.
            return ret;
        }
		
        /// <summary>
        /// 出力ドキュメントの基となるインスタンスを取得する
        /// </summary>
        /// <param name="OutputCondition">出力条件</param>
        /// <returns>出力ドキュメントの基</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The parameter name hides the controller's OutputCondition property, so this checks
            // the condition passed in, not the stored one.
            if (OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new ReportOutputDocumentTable();
            }
            return new ReportOutputDocument();
        }



        #endregion

        #region private メソッド

        /// <summary>
        /// 出力文章の設定を行う
        /// </summary>
        /// <typeparam name="T">ドキュメントタイプ</typeparam>
        /// <param name="context">プログレス状態</param>
        /// <param name="state">表示状態</param>
        /// <param name="document">出力対象</param>
        /// <param name="addH4C00List">文章の設定関数</param>
        /// <returns>成否フラグ</returns>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document,
            Func<T, List<BEH4C00>, OutputConditionEx, bool> addH4C00List)
        {
            // Returns false for a cancel, an Error status or a failed add, and true otherwise. It
            // checks context.Cancel three times: before calculating, after calculating and after
            // adding. A status that is neither Ok nor Error skips the add but still returns true
            // if nothing was cancelled.
            bool ret = false;

            var condition = state.Condition;
            var outputCondition = state.OutputCondition;

            if (context.Cancel)
            {
                return ret;
            }
            // Recalculates through a new proxy with the state's condition instead of reusing the
            // rows from ReflectedViewDocument.
            var result = CPH4C00Factory.Create().CalculateOutput(CallerId, condition);
            if (context.Cancel)
            {
                return ret;
            }
            if (result.Status == BusinessStatus.Ok)
            {
                // The delegate gets the document, the calculated rows and the state's output
                // condition. A false result ends the method with false, without a further cancel
                // check.
                if (!addH4C00List(document, result.Target, outputCondition))
                {
                    return ret;
                }
            }
            else if (result.Status == BusinessStatus.Error)
            {
                // Only an Error status is stored in ErrorInfo, so the caller can report it. A
                // cancel or a failed add leaves ErrorInfo unset.
                state.ErrorInfo = result;
                return ret;
            }
            if (context.Cancel)
            {
                return ret;
            }

            ret = true;

            return ret;
        }

        /// <summary>
        /// 呼び出し元それぞれの要素リストをコアに渡す
        /// </summary>
        /// <param name="engine">出力エンジン</param>
        /// <param name="addList">呼び出し元それぞれの要素リスト</param>
        /// <param name="outputCondition">出力条件</param>
        /// <returns>成否フラグ</returns>
        private bool AddEntityList(
            OutputEngine engine, List<BEH4C00> addList, OutputConditionEx outputCondition)
        {
            // Turns each BEH4C00 into an H4C00OutputEntity, decides per row kind whether to keep
            // it and how to format its Key3 text, then adds the kept rows and runs the document.
            // Rows of kinds with no case below, including the SyohinMei2 and KikakuKataban rows
            // made by CreateSyohinMei2Kikaku, are not added.
            List<H4C00OutputEntity> outputTarget = new List<H4C00OutputEntity>();
            // Formatting uses the first condition in the document header, not CurrentCondition.
            var condition = ((List<BEH4C00Condition>) engine.Document.Header)[0];
            bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel ? true : false;
            // With a null list nothing is added, but the document is still executed, and its
            // status decides the result.
            if (addList != null)
            {
                addList.ForEach(H4C00 =>
                {
                    var entity = new H4C00OutputEntity(H4C00);

                    switch (entity.DataKubun)
                    {
                        // The return inside the lambda skips only this row, so Begin rows are left
                        // out of Excel output and kept for the other output types.
                        case BEH4C00.DataKubunType.Begin:
                            if (isExcel) return;
                            outputTarget.Add(entity);
                            break;
                        // Excel posting rows are added without any text editing; only the other
                        // output types get the mark and padding.
                        case BEH4C00.DataKubunType.Postings:
                            if (!isExcel)
                            {
                                // The mark is "*" when JisekiKanri is Rev and Key3 is TokuisakiKey
                                // or SyohinKey, and a space otherwise. The ChokusousakiKey branch
                                // always uses a space.
                                string mark = " ";
                                if (condition.Key3 == KomokuID.TokuisakiKey)
                                {
                                    if (H4C00.JisekiKanri == RevOnOffType.Rev)
                                    {
                                        mark = "*";
                                    }

                                    entity.Key3CodeMei1 = mark +
                                                          GetKey3CodeMei1(condition, entity);
                                    // The second line starts with one space and TokuisakiKeta + 2
                                    // + 4 spaces, then name 2 fitted to TorihikisakiDisplayDigits
                                    // - 4. With TokuisakiKeta 6 and TorihikisakiDisplayDigits 30,
                                    // that is 1 + 12 spaces followed by name 2 fitted to 26.
                                    entity.Key3CodeMei2 =
                                        " " +
                                        String.Empty.PadLeft(
                                            condition.SysInfo.TokuisakiKeta + 2 + 4) +
                                        KomokuEdit.GetDisplayDigitText(
                                            entity.Key3Mei2,
                                            condition.TorihikisakiDisplayDigits - 4);
                                }
                                else if (condition.Key3 == KomokuID.ChokusousakiKey)
                                {
                                    entity.Key3CodeMei1 = " " +
                                                          GetKey3CodeMei1(condition, entity);
                                    // Same layout as the customer branch, using ChokusosakiKeta
                                    // for the padding and ChokusosakiDisplayDigits - 4 for name 2.
                                    entity.Key3CodeMei2 =
                                        " " +
                                        String.Empty.PadLeft(
                                            condition.SysInfo.ChokusosakiKeta + 2 + 4) +
                                        KomokuEdit.GetDisplayDigitText(
                                            entity.Key3Mei2,
                                            condition.ChokusosakiDisplayDigits - 4);
                                }
                                else
                                {
                                    if (condition.Key3 == KomokuID.SyohinKey && H4C00.JisekiKanri == RevOnOffType.Rev)
                                    {
                                        mark = "*";
                                    }
                                    // In the tabular layout the formatted text goes into
                                    // Key3CodeMei2, and in the normal layout into Key3CodeMei1.
                                    // The customer and delivery branches above always write both
                                    // fields.
                                    if (outputCondition.OtherOutputCondition.IsTabular)
                                    {
                                        entity.Key3CodeMei2 = mark + GetKey3CodeMei1(condition, entity);
                                    }
                                    else
                                    {
                                        entity.Key3CodeMei1 = mark +
                                                              GetKey3CodeMei1(condition, entity);
                                    }
                                }
                            }
                            outputTarget.Add(entity);
                            break;
                        case BEH4C00.DataKubunType.FourthInquiryOutside:
                            // Excel gets the plain label in Key3Mei1. The other types get the
                            // padded label from GetKey3CodeMei1Junigai, in Key3CodeMei2 when
                            // tabular and in Key3CodeMei1 otherwise.
                            if (isExcel)
                            {
                                entity.Key3Mei1 = "順  位  外";
                            }
                            else if (outputCondition.OtherOutputCondition.IsTabular)
                            {
                                entity.Key3CodeMei2 = " " + GetKey3CodeMei1Junigai(
                                    condition, entity);
                            }
                            else
                            {
                                entity.Key3CodeMei1 = " " + GetKey3CodeMei1Junigai(
                                    condition, entity);
                            }
                            outputTarget.Add(entity);
                            break;
                        case BEH4C00.DataKubunType.Key2Total:
                            // The Key2 total caption comes from EditBunruiId for the first
                            // condition's Key2, with trailing whitespace trimmed. The Key1 case
                            // below does the same with Key1.
                            entity.Key2TotalCaption =
                                KomokuEdit.EditBunruiId(condition.Key2,
                                    SysInfo, true).TrimEnd();
                            outputTarget.Add(entity);
                            break;
                        case BEH4C00.DataKubunType.Key1Total:
                            entity.Key1TotalCaption =
                                KomokuEdit.EditBunruiId(condition.Key1,
                                    SysInfo, true).TrimEnd();
                            outputTarget.Add(entity);
                            break;
                        case BEH4C00.DataKubunType.EndRange:
                            // End-of-range rows are added without any change.
                            outputTarget.Add(entity);
                            break;
                    }
                });
            }
            // All kept rows are added in one call, and then the document is run. Only an Ok status
            // counts as success.
            engine.Document.AddRecords(outputTarget);
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;
        }

        /// <summary>
        /// 出力設計をデータから取得する
        /// </summary>
        /// <returns>出力設計</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string designName;
            PelrinixReportLayoutEditor editor;
            // The tabular and normal paths differ only in the design name. Both use a
            // LayoutEditorH4C00 built from the current condition and output condition.
            if (OutputCondition.OtherOutputCondition.IsTabular)
            {
                designName = "TORMETO.Pelrinix.H4C00.Table.OutputDesign";
                editor = new LayoutEditorH4C00(CurrentCondition, OutputCondition);
            }
            else
            {
                designName = "TORMETO.Pelrinix.H4C00.OutputDesign";
                editor = new LayoutEditorH4C00(CurrentCondition, OutputCondition);
            }

            // The editor loads the named design for this CallerId and returns the edited layout.
            return editor.Edit(CallerId, designName);
        }

        /// <summary>
        /// 色を設定する
        /// </summary>
        /// <param name="outputEngine">出力エンジン</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // ColorSetting is indexed by the positions in ColorItemName: 0 罫線 goes to the Line
            // pen, 1 タイトル行 to Title, 2 明細行 to Detail, 4 別名／別計 to Key2, 5 毎名／毎計 to Key1, 7 期間合計 to
            // KikanTotal and 8 マイナス値 to Minus. Positions 3 and 6 are empty names and are not read.
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor
                = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor
                = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor
                = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor
                = OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor
                = OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor
                = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// 出力処理（手動別ファイルからも行って良い部分）
        /// </summary>
        /// <param name="context">経過表示</param>
        /// <param name="workerState">ワーカーの状態</param>
        /// <param name="outputEngine">出力先</param>
        protected override void ExecuteOutputHelper(
            WaitContext context, OutputWorkerStateBase workerState,
            OutputEngine outputEngine)
        {
            // AddEntityList is passed as the delegate, with the engine as the document. Any false
            // result from OutputHelper, whether a cancel, an error or a failed add, sets Cancel on
            // the engine.
            if (!OutputHelper(context, (OutputWorkerState) workerState, outputEngine,
                AddEntityList))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// 文字列の調整を行う
        /// </summary>
        /// <param name="beCondition">条件</param>
        /// <param name="dataRow">出力形式用others格納クラス</param>
        /// <returns>文字列</returns>
        private static string GetKey3CodeMei1(
            BEH4C00Condition beCondition, BEH4C00 dataRow)
        {
            // Builds the Key3 code and name text for a posting row according to Key3. Most cases
            // fit only the name to a display-digit setting and then let EditCode combine it with
            // the code. Customer and delivery instead fit the whole combined string. Kikaku and
            // Tekiyomei pass only the code to EditKakkoMei.
            string key3CodeMei1 = string.Empty;
            switch (beCondition.Key3)
            {
                case KomokuID.KikakuKey: // 企画・品番
                    key3CodeMei1 =
                        KomokuEdit.EditKakkoMei(dataRow.Key3Code,
                            beCondition.Key3KikakuKatabanDisplayDigits);
                    break;
                case KomokuID.TekiyomeiKey: // 摘要コード
                    key3CodeMei1 =
                        KomokuEdit.EditKakkoMei(dataRow.Key3Code,
                            beCondition.TekiyoDisplayDigits);
                    break;
                case KomokuID.DenkuGoto: // 伝区毎
                case KomokuID.ColorKey: // カラー
                case KomokuID.SizeKey: // サイズ
                case KomokuID.BikoKey: // 備考コード
                case KomokuID.ZeiritsuBetsu: // 税率別
                    // These kinds pass the code and both names to EditCode without any digit
                    // fitting.
                    key3CodeMei1 = KomokuEdit.EditCode(beCondition.Key3,
                        beCondition.SysInfo, dataRow.Key3Code,
                        dataRow.Key3Mei1, dataRow.Key3Mei2);
                    break;
                case KomokuID.UriagebiKey: // 売上日
                    // Only the code is passed, with no name.
                    key3CodeMei1 = KomokuEdit.EditCode(beCondition.Key3,
                        beCondition.SysInfo, dataRow.Key3Code);
                    break;
                case KomokuID.SyohinKey: // 商品
                    // With IsScd the code is shown before the fitted name; without it only the
                    // name is returned. GetInvisibleTypeList hides ColKey3Code in the second case.
                    if (beCondition.IsScd)
                    {
                        key3CodeMei1 = KomokuEdit.EditCode(beCondition.Key3,
                            beCondition.SysInfo, dataRow.Key3Code,
                            KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1,
                                beCondition.SyohinMeiDisplayDigits));
                    }
                    else
                    {
                        key3CodeMei1 = KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1,
                            beCondition.SyohinMeiDisplayDigits);
                    }
                    break;
                case KomokuID.TokuisakiKey: // 得意先
                    // The combined code and name is fitted to TorihikisakiDisplayDigits +
                    // TokuisakiKeta + 2. For example, 30 digits with a code length of 6 gives a
                    // width of 38 for the whole string.
                    key3CodeMei1 = KomokuEdit.GetDisplayDigitText(KomokuEdit.EditCode(
                        beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code,
                        dataRow.Key3Mei1), beCondition.TorihikisakiDisplayDigits +
                                           beCondition.SysInfo.TokuisakiKeta + 2);
                    break;
                case KomokuID.BumonGroupKey: // 部門グループ
                    // Uses the group-specific editor with BumonKeta instead of EditCode, and fits
                    // the name to BumonDisplayDigits.
                    key3CodeMei1 =
                        KomokuEdit.EditFormBumonGroupCode(
                            beCondition.SysInfo.BumonKeta, dataRow.Key3Code,
                            KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1,
                                beCondition.BumonDisplayDigits));
                    break;
                case KomokuID.BumonKey: // 部門
                case KomokuID.SyuBumonKey: // 主部門
                    key3CodeMei1 = KomokuEdit.EditCode(beCondition.Key3,
                        beCondition.SysInfo, dataRow.Key3Code,
                        KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1,
                            beCondition.BumonDisplayDigits));
                    break;
                case KomokuID.TantousyaKey: // 担当者
                case KomokuID.SyuTantousyaKey: // 主担当者
                    key3CodeMei1 = KomokuEdit.EditCode(beCondition.Key3,
                        beCondition.SysInfo, dataRow.Key3Code,
                        KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1,
                            beCondition.TantosyaDisplayDigits));
                    break;
                case KomokuID.TokuisakiKubun1Key: // 得意先区分１
                case KomokuID.TokuisakiKubun2Key: // 得意先区分２
                case KomokuID.TokuisakiKubun3Key: // 得意先区分３
                case KomokuID.TokuisakiKubun4Key: // 得意先区分４
                case KomokuID.TokuisakiKubun5Key: // 得意先区分５
                    key3CodeMei1 = KomokuEdit.EditCode(beCondition.Key3,
                        beCondition.SysInfo, dataRow.Key3Code,
                        KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1,
                            beCondition.TorihikisakiKubunDisplayDigits));
                    break;
                case KomokuID.SyohinKubun1Key: // 商品区分１
                case KomokuID.SyohinKubun2Key: // 商品区分２
                case KomokuID.SyohinKubun3Key: // 商品区分３
                case KomokuID.SyohinKubun4Key: // 商品区分４
                case KomokuID.SyohinKubun5Key: // 商品区分５
                    key3CodeMei1 = KomokuEdit.EditCode(beCondition.Key3,
                        beCondition.SysInfo, dataRow.Key3Code,
                        KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1,
                            beCondition.SyohinKubunDisplayDigits));
                    break;
                case KomokuID.TekiyocodeKey: // 摘要
                    key3CodeMei1 = KomokuEdit.EditCode(beCondition.Key3,
                        beCondition.SysInfo, dataRow.Key3Code,
                        KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1,
                            beCondition.TekiyoDisplayDigits));
                    break;
                case KomokuID.ChokusousakiKey: // 直送先
                    // Same scheme as the customer case: ChokusosakiDisplayDigits + ChokusosakiKeta
                    // + 2 limits the combined text.
                    key3CodeMei1 = KomokuEdit.GetDisplayDigitText(KomokuEdit.EditCode(
                        beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code,
                        dataRow.Key3Mei1), beCondition.ChokusosakiDisplayDigits +
                                           beCondition.SysInfo.ChokusosakiKeta + 2);
                    break;
                case KomokuID.ProjectKey: // プロジェクト
                    key3CodeMei1 = KomokuEdit.EditCode(beCondition.Key3,
                        beCondition.SysInfo, dataRow.Key3Code,
                        KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1,
                            beCondition.ProjectDisplayDigits));
                    break;
                default:
                    // Reached for Key3 values with no case, such as Nashi, which the Key3 list
                    // does not offer.
                    throw new TormetoArgumentException();
            }
            return key3CodeMei1;
        }

        /// <summary>
        /// 順位外のフォーマッティングを行う
        /// </summary>
        /// <param name="beCondition">条件</param>
        /// <param name="dataRow">出力形式関連など</param>
        /// <returns>文字列</returns>
        private static string GetKey3CodeMei1Junigai(BEH4C00Condition beCondition, BEH4C00 dataRow)
        {
            // Builds the out-of-rank label for Key3. leftMargin is usually the code length plus 2
            // for that key, and key3Keta is the name's display digits. The label is moved right by
            // leftMargin and fitted to key3Keta + leftMargin. For example, with TantosyaKeta 4 and
            // TantosyaDisplayDigits 20, six spaces precede the label and the result is fitted to
            // 26.
            string key3CodeMei1 = string.Empty;
            int leftMargin = 0;
            int key3Keta = 0;
            bool isRight = false;
            switch (beCondition.Key3)
            {
                case KomokuID.KikakuKey: // 企画・品番
                    leftMargin = 0;
                    key3Keta = beCondition.Key3KikakuKatabanDisplayDigits;
                    break;
                case KomokuID.TekiyomeiKey: // 摘要コード
                    leftMargin = 0;
                    key3Keta = beCondition.TekiyoDisplayDigits;
                    break;
                case KomokuID.DenkuGoto: // 伝区毎
                case KomokuID.ColorKey: // カラー
                case KomokuID.SizeKey: // サイズ
                case KomokuID.BikoKey: // 備考コード
                case KomokuID.UriagebiKey: // 売上日
                case KomokuID.ZeiritsuBetsu: // 税率別
                    // For these kinds the bare label is returned, with no margin and no fitting.
                    isRight = true;
                    break;
                case KomokuID.SyohinKey: // 商品
                    if (beCondition.IsScd)
                    {
                        // With IsScd the margin uses GetCodeLength for the key plus 2; without it
                        // the margin is 0, as in GetKey3CodeMei1, where the name is shown alone.
                        leftMargin = beCondition.SysInfo.GetCodeLength(beCondition.Key3) + 2;
                    }
                    else
                    {
                        leftMargin = 0;
                    }
                    key3Keta = beCondition.SyohinMeiDisplayDigits;
                    break;
                case KomokuID.TokuisakiKey: // 得意先
                    leftMargin = beCondition.SysInfo.TokuisakiKeta + 2;
                    key3Keta = beCondition.TorihikisakiDisplayDigits;
                    break;
                case KomokuID.BumonGroupKey: // 部門グループ
                    // The group case adds one more column than the plain department case, which
                    // uses BumonKeta + 2.
                    leftMargin = beCondition.SysInfo.BumonKeta + 2 + 1;
                    key3Keta = beCondition.BumonDisplayDigits;
                    break;
                case KomokuID.BumonKey: // 部門
                case KomokuID.SyuBumonKey: // 主部門
                    leftMargin = beCondition.SysInfo.BumonKeta + 2;
                    key3Keta = beCondition.BumonDisplayDigits;
                    break;
                case KomokuID.TantousyaKey: // 担当者
                case KomokuID.SyuTantousyaKey: // 主担当者
                    leftMargin = beCondition.SysInfo.TantosyaKeta + 2;
                    key3Keta = beCondition.TantosyaDisplayDigits;
                    break;
                case KomokuID.TokuisakiKubun1Key: // 得意先区分１
                case KomokuID.TokuisakiKubun2Key: // 得意先区分２
                case KomokuID.TokuisakiKubun3Key: // 得意先区分３
                case KomokuID.TokuisakiKubun4Key: // 得意先区分４
                case KomokuID.TokuisakiKubun5Key: // 得意先区分５
                    leftMargin = beCondition.SysInfo.TokuisakiKubunKeta + 2;
                    key3Keta = beCondition.TorihikisakiKubunDisplayDigits;
                    break;
                case KomokuID.SyohinKubun1Key: // 商品区分１
                case KomokuID.SyohinKubun2Key: // 商品区分２
                case KomokuID.SyohinKubun3Key: // 商品区分３
                case KomokuID.SyohinKubun4Key: // 商品区分４
                case KomokuID.SyohinKubun5Key: // 商品区分５
                    leftMargin = beCondition.SysInfo.SyohinKubunKeta + 2;
                    key3Keta = beCondition.SyohinKubunDisplayDigits;
                    break;
                case KomokuID.TekiyocodeKey: // 摘要
                    leftMargin = beCondition.SysInfo.TekiyoKeta + 2;
                    key3Keta = beCondition.TekiyoDisplayDigits;
                    break;
                case KomokuID.ChokusousakiKey: // 直送先
                    leftMargin = beCondition.SysInfo.ChokusosakiKeta + 2;
                    key3Keta = beCondition.ChokusosakiDisplayDigits;
                    break;
                case KomokuID.ProjectKey: // プロジェクト
                    // The margin is the fixed value 18, not a SysInfo code length as in the other
                    // cases.
                    int projectKeta = 18;
                    leftMargin = projectKeta;
                    key3Keta = beCondition.ProjectDisplayDigits;
                    break;
                default:
                    // Any Key3 value without a case throws, as in GetKey3CodeMei1.
                    throw new TormetoArgumentException();
            }

            if (isRight)
            {
                // Returned unpadded, so its placement is left to the layout column.
                key3CodeMei1 = "順  位  外";
            }
            else
            {
                key3CodeMei1 = KomokuEdit.GetDisplayDigitText(
                    String.Empty.PadLeft(leftMargin) + "順  位  外",
                    key3Keta + leftMargin);
            }
            return key3CodeMei1;
        }

        /// <summary>
        /// Excel出力用の出力設計を返す
        /// </summary>
        /// <returns>出力設計</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Loads the fixed Excel design by name. Unlike GetOutputDesignLayout, no
            // LayoutEditorH4C00 is applied.
            return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.H4C00.ExcelDesign");
        }

        /// <summary>
        /// 不可視対象リストを返す
        /// </summary>
        /// <returns>不可視対象リスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Collects the names of layout columns to hide for the current condition. Each rule
            // adds names independently, and nothing stops the same name being added twice.
            var retList = new List<string>();

            // 伝区毎
            if (!CurrentCondition.IsDenkuGoto)
            {
                // The tax-category column is hidden unless IsDenkuGoto is set.
                retList.Add("ColKey0Denku");
            }
            // 得意先・直送先以外は名称２を非表示にする
            if (ConditionCollection[(int)TitleNo].Key1 != KomokuID.TokuisakiKey
                && CurrentCondition.Key1 != KomokuID.ChokusousakiKey)
            {
                // Name 2 is hidden unless the title condition's Key1 is TokuisakiKey or
                // CurrentCondition's Key1 is ChokusousakiKey. The two halves read different
                // conditions.
                retList.Add("ColKey1Mei2");
                if (ConditionCollection[(int)TitleNo].Key1 == KomokuID.Nashi)
                {
                    // For Nashi the whole Key1 column set is hidden: code, name 1 and name 2.
                    retList.Add("ColKey1Code");
                    retList.Add("ColKey1Mei1");
                }
                else if (CurrentCondition.Key1 == KomokuID.UriagebiKey // 売上日
                         || (CurrentCondition.Key1 == KomokuID.BikoKey) // 備考コード
                         || (CurrentCondition.Key1 == KomokuID.KikakuKey) // 企画・品番
                         || (CurrentCondition.Key1 == KomokuID.ColorKey) // カラー
                         || (CurrentCondition.Key1 == KomokuID.SizeKey) // サイズ
                         || CurrentCondition.Key1 == KomokuID.TekiyomeiKey // 摘要コード
                         || CurrentCondition.Key1 == KomokuID.DenkuGoto) // 伝区毎
                {
                    // For these kinds only name 1 is hidden and the code column stays visible.
                    retList.Add("ColKey1Mei1");
                }
            }
            if (ConditionCollection[(int)TitleNo].Key2 != KomokuID.TokuisakiKey
                && CurrentCondition.Key2 != KomokuID.ChokusousakiKey)
            {
                // Same rules as for Key1, applied to Key2.
                retList.Add("ColKey2Mei2");
                if (ConditionCollection[(int)TitleNo].Key2 == KomokuID.Nashi)
                {
                    retList.Add("ColKey2Code");
                    retList.Add("ColKey2Mei1");
                }
                else if (CurrentCondition.Key2 == KomokuID.UriagebiKey // 売上日
                         || (CurrentCondition.Key2 == KomokuID.BikoKey) // 備考コード
                         || (CurrentCondition.Key2 == KomokuID.KikakuKey) // 企画・品番
                         || (CurrentCondition.Key2 == KomokuID.ColorKey) // カラー
                         || (CurrentCondition.Key2 == KomokuID.SizeKey) // サイズ
                         || CurrentCondition.Key2 == KomokuID.TekiyomeiKey // 摘要コード
                         || CurrentCondition.Key2 == KomokuID.DenkuGoto) // 伝区毎
                {
                    retList.Add("ColKey2Mei1");
                }
            }
            if (ConditionCollection[(int)TitleNo].Key3 != KomokuID.TokuisakiKey
                && CurrentCondition.Key3 != KomokuID.ChokusousakiKey)
            {
                // Key3 gets only the name 2 rule; its name 1 column stays.
                retList.Add("ColKey3Mei2");
            }
            if (CurrentCondition.Key3 ==  KomokuID.SyohinKey && // 商品
                !CurrentCondition.IsScd)
            {
                // Matches GetKey3CodeMei1, which shows only the product name when IsScd is off.
                retList.Add("ColKey3Code");
            }

            if (!CurrentCondition.IsSuryo || !CurrentCondition.InjiTypeSyohin)
            {
                // Quantity shows only when both IsSuryo and InjiTypeSyohin are set.
                retList.Add("ColSuryo");
            }
            if (!CurrentCondition.IsUriageRuikei)
            {
                // The running sales total and its share are hidden together.
                retList.Add("ColUriageRuikei");
                retList.Add("ColKoseiRitsuUriageRuikei");
            }
            if (!SysInfo.IsArariekiUser || !CurrentCondition.IsArarieki)
            {
                // Gross profit needs both the system-wide IsArariekiUser flag and the condition's
                // own flag.
                retList.Add("ColArarieki");
                retList.Add("ColKoseiRitsuArarieki");
            }
            if (!SysInfo.IsArariekiUser || !CurrentCondition.IsArariRuikei)
            {
                retList.Add("ColArariRuikei");
                retList.Add("ColKoseiRitsuArariRuikei");
            }
            if (CurrentCondition.Key3 != KomokuID.SyohinKey ||
                !CurrentCondition.IsSyohinMei2)
            {
                // The four detail columns show only when Key3 is SyohinKey and their own flag is
                // set. CreateSyohinMei2Kikaku uses the same rule to add the matching rows.
                retList.Add("ColSyohinMei2");
            }
            if (CurrentCondition.Key3 != KomokuID.SyohinKey ||
                !CurrentCondition.IsKikaku)
            {
                retList.Add("ColKikakuKataban");
            }
            if (CurrentCondition.Key3 != KomokuID.SyohinKey ||
                !CurrentCondition.IsColor)
            {
                retList.Add("ColColor");
            }
            if (CurrentCondition.Key3 != KomokuID.SyohinKey ||
                !CurrentCondition.IsSize)
            {
                retList.Add("ColSize");
            }
            return retList;
        }

        #endregion

        #region OutputHelperの為の引数を格納するStateクラス
        /// <summary>
        /// OutputHelperの為の引数を格納するStateクラス
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// このドキュメント表示状態で使用するViewDocumentを取得します
            /// </summary>
            public new ViewDocument ViewDocument {
                get
                {
                    // Casts the base document. CreateViewDocument below creates a ViewDocument, so
                    // the cast holds for documents this state builds itself.
                    return (ViewDocument)base.ViewDocument;
                }
                set
                {
                    // Writes to the base slot the getter reads.
                    base.ViewDocument = value;
                }
            }
            /// <summary>
            /// Passes the condition and output condition straight to the base without any further
            /// setup.
            /// </summary>
            public OutputWorkerState(BEH4C00Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            { }
            /// <summary>
            /// このドキュメント表示状態で使用するViewDocumentを作成します（サブクラスで実装してください）
            /// </summary>
            /// <returns>作成したViewDocument</returns>
            protected override IViewDocument CreateViewDocument()
            {
                // This is the document type that ReflectedViewDocument casts to and fills with
                // H4C00Result rows.
                return new ViewDocument();
            }
        }
        #endregion

    }
}
