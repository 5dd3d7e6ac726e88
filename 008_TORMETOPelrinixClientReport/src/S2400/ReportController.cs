/*
 * Drives a report screen for the S2400 report. It loads saved condition records through the S2400
 * client proxy, builds one BES2400Condition per record, and adjusts them to the system's inventory
 * and lot options. To produce output, it queries the proxy with the current condition and maps
 * each BES2400 row into an S2400OutputEntity for print, preview or Excel. Screen display takes a
 * separate route, where ReflectedViewDocument fills the view document through GetDisplayCollection
 * and CreateDisplayData. The layout, document class, colors and hidden columns all follow the
 * current condition and the tabular flag. Display-digit and width values are copied from the first
 * condition on load and zeroed on close for every record except ProgramKey "S240001".
 */
using TORMETO.BaseFramework;
using TORMETO.ClientProxy;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;


namespace TORMETO.Pelrinix.Client.Report.S2400
{
    /// <summary>
    /// ReportController の概要の説明です。
    /// </summary>
    partial class ReportController : PelrinixReportControllerBase<BES2400Condition>
    {
        #region プロパティ
        /// <summary>
        /// 現在の出力状態を取得します。
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            // The cast expects the OutputWorkerState objects that CreateDisplayViewState builds; a
            // state of another type stored in the base property would make the getter throw
            // InvalidCastException.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }
        /// <summary>
        /// 色変更／各表示色を取得します。
        /// </summary>
        public override string ColorItemName
        {
            // Comma-separated list of 16 labels whose positions are the ColorSetting indexes read
            // by SetColor: 0 line, 1 title row, 2 detail row, 4 and 5 the per-key totals, 7 period
            // total, 8 negative values. Positions 3, 6 and 9 to 15 have empty labels. Reordering
            // or inserting an entry shifts every later index that SetColor uses.
            get { return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,"; }
        }
        /// <summary>
        /// 現在のフォームを取得します。
        /// </summary>
        public MainForm MainForm
        {
            // Narrows the base form to this report's MainForm; it throws if the controller was
            // built with a form of another type.
            get { return (MainForm)base.MainForm; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// ReportController クラスの新しいインスタンスを初期化し、
        /// 指定されたコンテナに追加 します。
        /// </summary>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs receive this controller, so they are bound to it from construction and
            // exist before Load runs.
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }
        #endregion

        #region Loadイベント
        /// <summary>
        /// プログラム起動時の処理
        /// </summary>
        public override bool Load()
        {
            // The base result is kept and returned unchanged, so the output-button settings below
            // are applied even when base.Load reports failure.
            bool ret = base.Load();
            //「画面印刷（プレビュー）」ボタンの表示設定
            base.OutputCondition.PreviewVisible = true;
            //「PDFプレビュー」ボタンの表示設定
            base.OutputCondition.PdfVisible = true;
            //「テキスト出力」ボタンの表示設定
            base.OutputCondition.TextFileVisible = false;
            // 文言整理
            base.OutputCondition.CompanyNameEnabled = true;                           // 会社名
            // Each of these flags enables the matching option on the output settings: company
            // name, creation date, table printing, and, on the last line, output user.
            base.OutputCondition.OutputDateEnabled = true;                            // 作成日時
            base.OutputCondition.TabularEnabled = true;                               // 表印刷
            base.OutputCondition.OutputUserEnabled = true;

            // Only base.Load decides the return value; none of the settings above can make Load
            // fail.
            return ret;
        }
        #endregion

        #region 初期化処理
        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override bool InitializeConditionData()
        {
            // When base initialization fails the conditions are left as they are and no
            // option-based adjustment runs.
            if (!base.InitializeConditionData())
            {
                return false;
            }

            // 在庫管理なしの場合
            if (base.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // Without inventory management, Soko is removed from every key. In Key1 and Key2
                // it becomes None. Key3 cannot be None (see GetKey3IDList), so it becomes
                // Tokuisaki, and any Tokuisaki in Key1 or Key2 is then cleared. Example:
                // Key1=Tokuisaki, Key2=Bumon, Key3=Soko becomes Key1=None, Key2=Bumon,
                // Key3=Tokuisaki.
                base.ConditionCollection.ForEach(condition =>
                {
                    if (condition.Key1 == KomokuID.Soko)
                    {
                        condition.Key1 = KomokuID.None;
                    }
                    if (condition.Key2 == KomokuID.Soko)
                    {
                        condition.Key2 = KomokuID.None;
                    }
                    if (condition.Key3 == KomokuID.Soko)
                    {
                        // The Tokuisaki checks sit inside this branch, so Key1 and Key2 are
                        // cleared only when Key3 is the key that was replaced.
                        condition.Key3 = KomokuID.Tokuisaki;
                        if (condition.Key1 == KomokuID.Tokuisaki)
                        {
                            condition.Key1 = KomokuID.None;
                        }
                        if (condition.Key2 == KomokuID.Tokuisaki)
                        {
                            condition.Key2 = KomokuID.None;
                        }
                    }
                });
            }

            // ロット・有効期限なしの場合
            if (base.SysInfo.LotOption == OnOffType.Off)
            {
                // Without the lot option, both lot keys (HBLotNo and HBLotNoYukoKigen) are removed
                // from the three keys. The Hani range fields are checked only for HBLotNo, which
                // matches GetOutputRangeIDList: that list offers HBLotNo but not HBLotNoYukoKigen.
                base.ConditionCollection.ForEach(condition =>
                {
                    if (condition.Key1 == KomokuID.HBLotNo ||
                        condition.Key1 == KomokuID.HBLotNoYukoKigen)
                    {
                        condition.Key1 = KomokuID.None;
                    }
                    if (condition.Key2 == KomokuID.HBLotNo ||
                        condition.Key2 == KomokuID.HBLotNoYukoKigen)
                    {
                        condition.Key2 = KomokuID.None;
                    }
                    if (condition.Key3 == KomokuID.HBLotNo ||
                        condition.Key3 == KomokuID.HBLotNoYukoKigen)
                    {
                        // A lot key in Key3 clears Key1 and Key2 outright and sets Key3 to
                        // Tokuisaki. Example: Key1=Bumon, Key2=Soko, Key3=HBLotNo becomes None,
                        // None, Tokuisaki.
                        condition.Key1 = KomokuID.None;
                        condition.Key2 = KomokuID.None;
                        condition.Key3 = KomokuID.Tokuisaki;
                    }
                    // Each of the three range selectors is cleared on its own, so a range on a
                    // non-lot item stays set.
                    if (condition.Hani1 == KomokuID.HBLotNo)
                    {
                        condition.Hani1 = KomokuID.None;
                    }
                    if (condition.Hani2 == KomokuID.HBLotNo)
                    {
                        condition.Hani2 = KomokuID.None;
                    }
                    if (condition.Hani3 == KomokuID.HBLotNo)
                    {
                        condition.Hani3 = KomokuID.None;
                    }
                });
            }

            return true;
        }
        #endregion

        #region AMC取得／更新
        /// <summary>
        /// AMCレコード取得処理
        /// </summary>
        /// <returns></returns>
        protected override BusinessEntityResult< List<BusinessEntity.BEAMC>> GetAMC()
        {
            // Each call creates a new proxy through CPS2400Factory and passes the controller's
            // CallerId; the same pattern is used by SaveAMC and by both output-calculation calls.
            return CPS2400Factory.Create().LoadPelrinixApp(base.CallerId);
        }

        /// <summary>
        /// AMCレコード更新処理
        /// </summary>
        /// <returns></returns>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // The list is passed as received; the conditions' values were already written into it
            // by the base class, which calls this method.
            CPS2400Factory.Create().SavePelrinixApp(base.CallerId, amcList);
        }
        #endregion

        #region 条件データ作成
        /// <summary>
        /// コレクションの作成
        /// </summary>
        /// <param name="amcCollection">AMC2000のコレクション</param>
        /// <returns>帳票条件格納の商品台帳エンティティのコレクション</returns>
        protected override List<BES2400Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // 基底クラスで条件作成
            List<BES2400Condition> beConditionCollection = base.CreateConditionList(amcCollection);

            // 一度でも数値をFixしているので、以降を更新
            BES2400Condition condition0 = beConditionCollection.First();
            // First() needs at least one condition, because LINQ's First throws
            // InvalidOperationException on an empty list. Every later condition gets the first
            // one's nine display-digit and eight width-digit values. Example: if the first
            // condition has SyohinMeiDisplayDigits = 30, every other condition also gets 30,
            // whatever its stored value was. Any new digit field has to be added both here and in
            // Closing.
            foreach (BES2400Condition condition in beConditionCollection.Skip(1))
            {
                condition.TorihikisakiDisplayDigits = condition0.TorihikisakiDisplayDigits;
                condition.SyohinMeiDisplayDigits = condition0.SyohinMeiDisplayDigits;
                condition.SyohinMei2DisplayDigits = condition0.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = condition0.KikakuKatabanDisplayDigits;
                condition.BumonDisplayDigits = condition0.BumonDisplayDigits;
                condition.TantosyaDisplayDigits = condition0.TantosyaDisplayDigits;
                condition.SyohinKubunDisplayDigits = condition0.SyohinKubunDisplayDigits;
                condition.SokoDisplayDigits = condition0.SokoDisplayDigits;
                condition.ProjectDisplayDigits = condition0.ProjectDisplayDigits;

                condition.TorihikisakiWidthDigits = condition0.TorihikisakiWidthDigits;
                condition.SyohinInfoWidthDigits = condition0.SyohinInfoWidthDigits;
                condition.BumonWidthDigits = condition0.BumonWidthDigits;
                condition.TantosyaWidthDigits = condition0.TantosyaWidthDigits;
                condition.SyohinKubunWidthDigits = condition0.SyohinKubunWidthDigits;
                condition.SokoWidthDigits = condition0.SokoWidthDigits;
                condition.ProjectWidthDigits = condition0.ProjectWidthDigits;
                condition.SonotaWidthDigits = condition0.SonotaWidthDigits;
            }

            // 戻り値
            return beConditionCollection;
        }
        #endregion

        #region CloseX処理
        /// <summary>
        /// [×]ボタンイベント
        /// </summary>
        /// <returns></returns>
        public override bool Closing()
        {
            // 数値をFIXさせない為全レコード数値0とし保存
            foreach(BES2400Condition condition in base.ConditionCollection.Where(condition => condition.ProgramKey != "S240001").ToList())
            {
                // The Where filter is materialized with ToList before this loop runs, so the set
                // of records being zeroed is fixed in advance. The record with ProgramKey
                // "S240001" keeps its values, and every other record gets 0 in the same nine
                // display-digit and eight width-digit fields that CreateConditionList copies.
                condition.TorihikisakiDisplayDigits = 0;
                condition.SyohinMeiDisplayDigits = 0;
                condition.SyohinMei2DisplayDigits = 0;
                condition.KikakuKatabanDisplayDigits = 0;
                condition.BumonDisplayDigits = 0;
                condition.TantosyaDisplayDigits = 0;
                condition.SyohinKubunDisplayDigits = 0;
                condition.SokoDisplayDigits = 0;
                condition.ProjectDisplayDigits = 0;

                condition.TorihikisakiWidthDigits = 0;
                condition.SyohinInfoWidthDigits = 0;
                condition.BumonWidthDigits = 0;
                condition.TantosyaWidthDigits = 0;
                condition.SyohinKubunWidthDigits = 0;
                condition.SokoWidthDigits = 0;
                condition.ProjectWidthDigits = 0;
                condition.SonotaWidthDigits = 0;
            }

            // Zeroing happens before base.Closing, so whatever the base does with
            // ConditionCollection on close sees the reset values.
            return base.Closing();
        }
        #endregion

        #region 画面描画データ作成
        /// <summary>
        /// 画面描画データ作成
        /// </summary>
        /// <param name="beS2400Collection">検索データ</param>
        public List<BES2400> CreateDisplayData(List<BES2400> beS2400Collection)
        {
            // Clone() is called on each input row, so the rows returned here are separate objects
            // from the caller's list. This holds even when GetDisplayCollection returns its input
            // unchanged.
            List<BES2400> cloneCollection = new List<BES2400>();
            beS2400Collection.ForEach(entity =>
            {
                cloneCollection.Add(entity.Clone());
            });
            // The clones are passed in, so the rows that GetDisplayCollection adds or returns
            // never refer back to beS2400Collection.
            return GetDisplayCollection(cloneCollection);
        }
        /// <summary>
        /// 画面表示データ編集
        /// </summary>
        /// <param name="targetCollection"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private List<BES2400> GetDisplayCollection(List<BES2400> targetCollection)
        {
            // A new list is built only when Key3 is Syohin. The BES2400 created on the next line
            // is replaced before any use, because each iteration first assigns the current row to
            // beDisplay.
            List<BES2400> resultCollection = new List<BES2400>();
            BES2400 beDisplay = new BES2400();

            // When Key3 is not Syohin, the input list itself is returned with no filtering or
            // extra rows, so row kinds that the switch below would drop are kept.
            if (CurrentCondition.Key3 != KomokuID.Syohin)
            {
                return targetCollection;
            }

            // Each input row yields zero to three output rows, in input order. Rows whose
            // DataKubun is not one of the eight listed cases are left out.
            targetCollection.ForEach(beS2400 =>
            {
                beDisplay = beS2400;
                switch (beS2400.DataKubun)
                {
                    // Kei and Key1Kei rows are added first, then optional extra rows that carry
                    // the same Key1Code. Example: a Key1Kei row with IsSyohinMei2 and IsColor both
                    // true gives three rows: the row itself, a Key3SyohinMei2 row and a
                    // Key3KikakuKatabanKikaku row.
                    case BES2400.DataKubunType.Kei:
                    case BES2400.DataKubunType.Key1Kei:
                        {
                            resultCollection.Add(beDisplay);
                            if (CurrentCondition.IsSyohinMei2)
                            {
                                // The extra name row copies SyohinMei2 only from a Key1Kei source;
                                // for a Kei source it gets an empty string.
                                beDisplay = new BES2400
                                {
                                    Key1Code = beS2400.Key1Code,
                                    SyohinMei2 = beS2400.DataKubun == BES2400.DataKubunType.Key1Kei ? beS2400.SyohinMei2 : "",
                                    DataKubun = BES2400.DataKubunType.Key3SyohinMei2
                                };
                                resultCollection.Add(beDisplay);
                            }

                            // One row covers all three flags. Each of its text fields is copied
                            // only from a Key1Kei source and is empty for Kei, whichever flag
                            // switched the row on.
                            if (CurrentCondition.IsKikaku || CurrentCondition.IsColor || CurrentCondition.IsSize)
                            {
                                beDisplay = new BES2400
                                {
                                    Key1Code = beS2400.Key1Code,
                                    KikakuKataban = beS2400.DataKubun == BES2400.DataKubunType.Key1Kei ? beS2400.KikakuKataban : "",
                                    Color = beS2400.DataKubun == BES2400.DataKubunType.Key1Kei ? beS2400.Color : "",
                                    Size = beS2400.DataKubun == BES2400.DataKubunType.Key1Kei ? beS2400.Size : "",
                                    DataKubun = BES2400.DataKubunType.Key3KikakuKatabanKikaku
                                };
                                resultCollection.Add(beDisplay);
                            }
                            break;
                        }
                    // These four total kinds are passed through once, with no extra rows.
                    case BES2400.DataKubunType.SokeiKei:
                    case BES2400.DataKubunType.KanzanKei:
                    case BES2400.DataKubunType.MainasuKei:
                    case BES2400.DataKubunType.SyusenkiKei:
                        {
                            resultCollection.Add(beDisplay);
                            break;
                        }
                }
            });
            // When Key3 is Syohin and the input is empty, the result is an empty list.
            return resultCollection;
        }
        #endregion

        #region 各コントロールIDリスト作成
        /// <summary>
        /// Choices for key 1: None plus 16 items, including Soko and both lot keys, which
        /// InitializeConditionData clears when their options are off.
        /// </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            return new List<KomokuID> {
                     KomokuID.None
                    ,KomokuID.Tokuisaki
                    ,KomokuID.Syohin
                    ,KomokuID.Bumon
                    ,KomokuID.Tantosya
                    ,KomokuID.Bumon1
                    ,KomokuID.Tantosya1
                    ,KomokuID.SyohinKubun1
                    ,KomokuID.SyohinKubun2
                    ,KomokuID.SyohinKubun3
                    ,KomokuID.SyohinKubun4
                    ,KomokuID.SyohinKubun5
                    ,KomokuID.Soko
                    ,KomokuID.Project
                    ,KomokuID.SyuTanaban
                    ,KomokuID.HBLotNo
                    ,KomokuID.HBLotNoYukoKigen
                    };
        }

        /// <summary>
        /// Same 17 choices as key 1, None included.
        /// </summary>
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID> {
                     KomokuID.None
                    ,KomokuID.Tokuisaki
                    ,KomokuID.Syohin
                    ,KomokuID.Bumon
                    ,KomokuID.Tantosya
                    ,KomokuID.Bumon1
                    ,KomokuID.Tantosya1
                    ,KomokuID.SyohinKubun1
                    ,KomokuID.SyohinKubun2
                    ,KomokuID.SyohinKubun3
                    ,KomokuID.SyohinKubun4
                    ,KomokuID.SyohinKubun5
                    ,KomokuID.Soko
                    ,KomokuID.Project
                    ,KomokuID.SyuTanaban
                    ,KomokuID.HBLotNo
                    ,KomokuID.HBLotNoYukoKigen
                    };
        }

        /// <summary>
        /// Key 3 offers no None. This is why InitializeConditionData puts Tokuisaki into Key3
        /// rather than None when it removes a Soko or lot key.
        /// </summary>
        protected override List<KomokuID> GetKey3IDList()
        {
            return new List<KomokuID> {
                     KomokuID.Tokuisaki
                    ,KomokuID.Syohin
                    ,KomokuID.Bumon
                    ,KomokuID.Tantosya
                    ,KomokuID.Bumon1
                    ,KomokuID.Tantosya1
                    ,KomokuID.SyohinKubun1
                    ,KomokuID.SyohinKubun2
                    ,KomokuID.SyohinKubun3
                    ,KomokuID.SyohinKubun4
                    ,KomokuID.SyohinKubun5
                    ,KomokuID.Soko
                    ,KomokuID.Project
                    ,KomokuID.SyuTanaban
                    ,KomokuID.HBLotNo
                    ,KomokuID.HBLotNoYukoKigen
                    };
        }

        /// <summary>
        /// Range choices include HBLotNo but not HBLotNoYukoKigen, which matches the HBLotNo-only
        /// checks on Hani1 to Hani3 in InitializeConditionData.
        /// </summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID> {
                     KomokuID.None
                    ,KomokuID.Tokuisaki
                    ,KomokuID.Syohin
                    ,KomokuID.Bumon
                    ,KomokuID.Tantosya
                    ,KomokuID.Bumon1
                    ,KomokuID.Tantosya1
                    ,KomokuID.SyohinKubun1
                    ,KomokuID.SyohinKubun2
                    ,KomokuID.SyohinKubun3
                    ,KomokuID.SyohinKubun4
                    ,KomokuID.SyohinKubun5
                    ,KomokuID.Soko
                    ,KomokuID.Project
                    ,KomokuID.SyuTanaban
                    ,KomokuID.HBLotNo
                    };
        }
        #endregion

        #region 画面描画データ作成
        /// <summary>
        /// 追加項目の項目リストを返します。
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Nineteen column keys, given as string names: a tree column, one key column for each
            // selectable item, then the quantity and amount columns Syukasu and Kingaku.
            return new List<KomokuItem>()
            {
                new KomokuItem("TreeView"),
                new KomokuItem("SyukasakiKey"),
                new KomokuItem("SyohinKey"),
                new KomokuItem("BumonKey"),
                new KomokuItem("TantousyaKey"),
                new KomokuItem("SyuBumonKey"),
                new KomokuItem("SyuTantousyaKey"),
                new KomokuItem("SyohinKubun1Key"),
                new KomokuItem("SyohinKubun2Key"),
                new KomokuItem("SyohinKubun3Key"),
                new KomokuItem("SyohinKubun4Key"),
                new KomokuItem("SyohinKubun5Key"),
                new KomokuItem("SokoKey"),
                new KomokuItem("BikoKey"),
                new KomokuItem("ProjectKey"),
                new KomokuItem("LotNoKey"),
                new KomokuItem("LotYukoKigenKey"),
                new KomokuItem("Syukasu"),
                new KomokuItem("Kingaku"),
            };
        }
        #endregion

        #region 印刷・プレビュー実処理

        /// <summary>
        /// 画面織り込み用のStateオブジェクトを生成します。
        /// </summary>
        /// <param name="condition">対象条件</param>
        /// <param name="outputCondition">対象の出力条件</param>
        /// <returns></returns>
        protected override PelrinixReportControllerBase<BES2400Condition>.OutputWorkerStateBase CreateDisplayViewState(
            BES2400Condition condition, OutputConditionEx outputCondition)
        {
            // The state type built here is the one DisplayViewState and ExecuteOutputHelper cast
            // back to, so both depend on this method returning OutputWorkerState.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 印刷・プレビューの計算実処理を行います。
        /// </summary>
        protected override BusinessResult CalculateOutput(BES2400Condition condition)
        {
            //伝票読込み処理の呼出し
            return CPS2400Factory.Create().CalculateOutput(base.CallerId, condition);
        }

        /// <summary>
        /// 画面印刷において、該当担当者のメイン情報を画面反映、出力設定画面反映変更を行います。
        /// </summary>
        protected override void ReflectedViewDocument(
            IViewDocument view, BusinessResult resultBase, object state)
        {
            // The result is expected to be a BusinessEntityResult holding a list of BES2400. For
            // any other type the as-cast gives null and reading Target below would fail.
            var result =
                resultBase as BusinessEntityResult<List<BES2400>>;

            var document = (ViewDocument)view;

            // Both lists are cleared even when Target is null, so a result with no rows leaves an
            // empty view rather than the previous rows.
            document.S2400Result.Clear();
            document.ReportResult.Clear();
            if (result.Target != null)
            {
                // S2400Result gets the rows from GetDisplayCollection without cloning. When Key3
                // is not Syohin, this is the result list's own contents.
                document.S2400Result.AddRange(GetDisplayCollection(result.Target));
                // ReportResult gets cloned rows from CreateDisplayData, so the two lists do not
                // share row objects. Each call reshapes the rows separately, by the same Key3
                // rule.
                document.ReportResult.AddRange(CreateDisplayData(result.Target));
            }
        }

        /// <summary>
        /// 使用する帳票ドキュメントを取得します。
        /// </summary>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The check reads this.OutputCondition, the controller property, not the parameter of
            // the same name. Tabular output uses ReportOutputDocumentTable; any other output uses
            // ReportOutputDocument.
            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new ReportOutputDocumentTable();
            }

            return new ReportOutputDocument();
        }


        /// <summary>
        /// 伝票検索、設定を行います。
        /// </summary>
        protected override void ExecuteOutputHelper(WaitContext context,
            OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // The cast works for states created by CreateDisplayViewState.
            var state = (OutputWorkerState)workerState;

            // The engine itself is passed as the document argument, and AddEntityList is passed as
            // the callback, so T is OutputEngine. Any false result, whether from a cancel, a
            // failed query or a failed document run, cancels the whole output.
            if (!OutputHelper(context, state, outputEngine, AddEntityList))
            {
                //印刷キャンセル
                outputEngine.Cancel = true;
            }
        }



        /// <summary>
        /// Runs the proxy query and hands the rows to the callback, checking context.Cancel before
        /// the query, after it and at the end. It returns true only when none of those checks saw a
        /// cancel, the status was Ok and the callback returned true. The method calls the proxy
        /// itself rather than going through the CalculateOutput override.
        /// </summary>
        private bool OutputHelper<T>(
            WaitContext context,
            OutputWorkerState state,
            T document,
            Func<T, List<BES2400>, OutputConditionEx, bool> addS2400List)
        {
            bool flag = false;

            //検索条件
            var condition = state.Condition;
            var outputCondition = state.OutputCondition;
            //中止ボタン押下チェック
            if (context.Cancel)
            {
                // Cancelling before the query returns false without contacting the proxy, so
                // ErrorInfo stays unset.
                return flag;
            }

            //伝票読込み処理の呼出し
            var result = CPS2400Factory.Create().CalculateOutput(base.CallerId, condition);

            //中止ボタン押下チェック
            if (context.Cancel)
            {
                return flag;
            }

            // Result.Target is read only after Status is checked.
            //正常に処理終了かチェック
            if (result.Status == BusinessStatus.Ok)
            {
                // The progress maximum is the row count as delivered by the proxy, set before any
                // row is mapped.
                context.MaximumProgressValue = result.Target.Count;
                // If the status is not Ok nothing is added, the result goes to the caller and
                // the method returns false, so output is cancelled with its message.
                if (!addS2400List(document, result.Target, outputCondition))
                {
                    return flag;
                }
            }
            else
            {
                // A non-Ok result is kept in state.ErrorInfo, which is the only path here that
                // records an error. A cancel or a callback failure returns false without setting
                // it.
                state.ErrorInfo = result;
                return flag;
            }
            //中止ボタン押下チェック
            if (context.Cancel)
            {
                // A cancel after the rows were added still returns false, and the caller then sets
                // outputEngine.Cancel.
                return flag;
            }
            //帳票印刷・プレビュー処理
            flag = true;


            return flag;
        }

        /// <summary>
        /// 使用する設計書の情報を返します。
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // Picks one of four design IDs and a matching editor from two facts: whether output is
            // tabular, and whether the current condition prints by product (InjiTypeSyohin).
            // Product layouts use LayoutEditorS2400Syohin, and shipping-destination layouts use
            // LayoutEditorS2400Syuka.
            var OCtrlId = string.Empty;
            PelrinixReportLayoutEditor editor;
            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                if (CurrentCondition.InjiTypeSyohin)
                {
                    OCtrlId = "TORMETO.Pelrinix.S2400.SyohinTable.OutputDesign";
                    // In tabular mode the editor receives ConditionCollection[(int)TitleNo], the
                    // condition at the current title index; the non-tabular branches pass
                    // CurrentCondition.
                    editor = new LayoutEditorS2400Syohin(this.ConditionCollection[(int)TitleNo], this.OutputCondition, false);
                }
                else
                {
                    OCtrlId = "TORMETO.Pelrinix.S2400.SyukaTable.OutputDesign";
                    editor = new LayoutEditorS2400Syuka(this.ConditionCollection[(int)TitleNo]);
                }
            }
            else if (CurrentCondition.InjiTypeSyohin)
            {
                OCtrlId = "TORMETO.Pelrinix.S2400.Syohin.OutputDesign";
                // The product editor also receives the output settings. The false argument is
                // passed the same way in both product branches.
                editor = new LayoutEditorS2400Syohin(CurrentCondition, this.OutputCondition,false);
            }
            else
            {
                OCtrlId = "TORMETO.Pelrinix.S2400.Syuka.OutputDesign";
                editor = new LayoutEditorS2400Syuka(CurrentCondition);
            }

            var desidnLayout = editor.Edit(CallerId, OCtrlId);
            // The footer line shows only for non-tabular output that prints the user or the date.
            // Example: IsOutputDate=true with IsTabular=false gives true; the same date setting
            // with IsTabular=true gives false.
            desidnLayout.FooterLineVisible = (this.OutputCondition.OtherOutputCondition.IsOutputUser ||
                this.OutputCondition.OtherOutputCondition.IsOutputDate) && !this.OutputCondition.OtherOutputCondition.IsTabular;

            return desidnLayout;
        }




        /// <summary>
        /// カラー設定を行います。
        /// </summary>
        protected override void SetColor(OutputEngine outputEngine)
        {
            //色情報
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];       //罫線
            // Each design style is colored from a fixed ColorSetting index that matches a position
            // in ColorItemName. Index 6 and indexes 9 to 15 are not read here.
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];//タイトル行
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];//明細行
            // DenpyoTotal takes index 3, the position that is empty in ColorItemName.
            outputEngine.DesignLayout.ColorTypes["DenpyoTotal"].ForeColor = OutputCondition.ColorSetting[3];//数量合計,金額合計,合計
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[4];//管理2別名／別計
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[5];//管理1毎名／毎計
            // Index 7 is the period total, the eighth label in ColorItemName.
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];//期間合計
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];//マイナス値
        }
        #endregion

        #region 帳票条件設計書印刷
        /// <summary>
        /// 帳票条件設計書印刷
        /// </summary>
        /// <param name="engine">OutputEngine</param>
        private bool AddEntityList(
            OutputEngine engine,
            List<BES2400> addList,
            OutputConditionEx outputCondition)
        {
            // Maps each BES2400 row to a new S2400OutputEntity, adds them all as records and
            // executes the document. It returns true only when ExecuteCurrentDocument reports Ok.
            bool ret = false;
            List<S2400OutputEntity> outputTarget = new List<S2400OutputEntity>();
            // The report condition is taken from the document header, which must be a
            // List<BES2400Condition> with at least one element, not from CurrentCondition.
            BES2400Condition condition = ((List<BES2400Condition>)engine.Document.Header)[0];
            // In Excel output, this flag makes the loop below write OwnEnterpriseIdTo back onto
            // the source rows themselves before they are mapped.
            bool isExcel = (engine.DocumentHeader.OutputType == OutputType.Excel);

            // With a null addList no entities are built, but the empty record set is still added
            // and the document is still executed.
            addList?.ForEach(entity =>
            {
                if (isExcel)
                {
                    // 当事業者/流通BMS番号
                    // （当事者.同一事業者である場合は、【同一事業者】を出力する）
                    entity.OwnEnterpriseIdTo =
                        entity.CompanyId == entity.CompanyIdTo &&
                        !string.IsNullOrEmpty(entity.CompanyId)
                        ? LayoutEditorKey.SameEnterprise_OutputString : entity.OwnEnterpriseId;
                }

                //srcTable + 帳票条件用
                S2400OutputEntity outputEntity = new S2400OutputEntity();

                // Tabular output copies only the two figures that fit the print type: Qty and
                // Amount per product, or Syukasu and Kingaku per shipping destination. Other
                // output fills the figures through the visitor chosen for the condition.
                if (outputCondition.OtherOutputCondition.IsTabular)
                {
                    if (condition.InjiTypeSyohin)
                    {
                        // 商品別
                        outputEntity.Qty = entity.Qty;
                        outputEntity.Amount = entity.Amount;
                    }
                    else
                    {
                        // 出荷先別
                        outputEntity.Syukasu = entity.Syukasu;
                        outputEntity.Kingaku = entity.Kingaku;
                    }
                }
                else
                {
                    // The visitor is fetched again for every row, using the same header condition
                    // each time.
                    var visitor = GetVisitor(condition);
                    visitor.VisitBEEntity(outputEntity, entity);
                }

                #region 比較変数の値

                #region 共通

                // コード出力
                outputEntity.Key1CodeText = entity.Key1Code;
                // The text fields below are filled for every row, tabular or not, and most source
                // values are copied to several target fields, one per key position.
                outputEntity.Key2CodeText = entity.Key2Code;
                outputEntity.Key3CodeText = entity.Key3Code;

                // 名称出力
                outputEntity.Key1Mei1Text = entity.Key1Mei1;
                outputEntity.Key2Mei1Text = entity.Key2Mei1;
                // Key 3's name is the result of KomokuEdit.EditCode on the code and first name,
                // under the header condition's Key3. For an unmanaged article, the next step
                // overwrites it.
                outputEntity.Key3Mei1Text = KomokuEdit.EditCode(condition.Key3, condition.SysInfo, entity.Key3Code, entity.Key3Mei1);
                // 管理外商品
                if (entity.VendArticleCode == TORMETO.Pelrinix.ClTools.DefaultSetting.VENDARTICLECODE_NOTMANAGED)
                {
                    // When VendArticleCode equals the unmanaged-article constant, the code and
                    // name text is replaced by padded fixed text from GetKey3CodeMei1Kanrigai.
                    // That helper throws for a Key3 outside its handled cases, including both lot
                    // keys.
                    outputEntity.Key3Mei1Text = GetKey3CodeMei1Kanrigai(condition, entity);
                }
                outputEntity.Key1Mei2Text = entity.Key1Mei2;
                outputEntity.Key2Mei2Text = entity.Key2Mei2;
                outputEntity.Key3Mei2Text = entity.Key3Mei2;

                // 商品明細
                outputEntity.SyohinMei2Text = entity.SyohinMei2;
                // The same SyohinMei2 value fills the general field and the three key-specific
                // fields; the templates choose which ones they print.
                outputEntity.Key1SyohinMei2Text = entity.SyohinMei2;
                outputEntity.Key2SyohinMei2Text = entity.SyohinMei2;
                outputEntity.Key3SyohinMei2Text = entity.SyohinMei2;
                // 商品・型番規格
                outputEntity.KikakuText = entity.Kikaku;
                outputEntity.ColorText = entity.Color;
                outputEntity.SizeText = entity.Size;
                outputEntity.KikakuKatabanText = entity.KikakuKataban;
                outputEntity.Key1KikakuText = entity.Kikaku;
                outputEntity.Key1ColorText = entity.Color;
                outputEntity.Key1SizeText = entity.Size;
                outputEntity.Key1KikakuKatabanText = entity.KikakuKataban;
                outputEntity.Key2KikakuText = entity.Kikaku;
                outputEntity.Key2ColorText = entity.Color;
                outputEntity.Key2SizeText = entity.Size;
                outputEntity.Key2KikakuKatabanText = entity.KikakuKataban;
                outputEntity.Key3KikakuText = entity.Kikaku;
                outputEntity.Key3ColorText = entity.Color;
                outputEntity.Key3SizeText = entity.Size;
                outputEntity.Key3KikakuKatabanText = entity.KikakuKataban;
                // 商品大中区分
                outputEntity.SyohinKubun1Text = entity.SyohinKubun1;
                outputEntity.SyohinKubun2Text = entity.SyohinKubun2;
                outputEntity.Key1SyohinKubun1Text = entity.SyohinKubun1;
                outputEntity.Key1SyohinKubun2Text = entity.SyohinKubun2;
                outputEntity.Key2SyohinKubun1Text = entity.SyohinKubun1;
                outputEntity.Key2SyohinKubun2Text = entity.SyohinKubun2;
                outputEntity.Key3SyohinKubun1Text = entity.SyohinKubun1;
                outputEntity.Key3SyohinKubun2Text = entity.SyohinKubun2;

                // 倉庫
                outputEntity.SokoSokoText = entity.Soko;
                // Warehouse and shelf (Tanaban) values, like the lot values below, are copied
                // unchanged into each key position.
                outputEntity.Key1SokoText = entity.Soko;
                outputEntity.Key2SokoText = entity.Soko;
                outputEntity.Key3SokoText = entity.Soko;
                outputEntity.SyuTanabanText = entity.Tanaban;
                outputEntity.Key1TanabanText = entity.Tanaban;
                outputEntity.Key2TanabanText = entity.Tanaban;
                outputEntity.Key3TanabanText = entity.Tanaban;
                // ロット
                outputEntity.LotNoText = entity.LotNo;
                outputEntity.LotYukoKigenText = entity.LotYukoKigen;
                outputEntity.Key1LotNoText = entity.LotNo;
                outputEntity.Key1LotYukoKigenText = entity.LotYukoKigen;
                outputEntity.Key2LotNoText = entity.LotNo;
                outputEntity.Key2LotYukoKigenText = entity.LotYukoKigen;
                outputEntity.Key3LotNoText = entity.LotNo;
                outputEntity.Key3LotYukoKigenText = entity.LotYukoKigen;

                #endregion

                #region 画面オブジェクト【得意先／出荷先】
                // コード
                outputEntity.Key1SyukasakiCodeText = entity.Key1Code;
                // In each item block below, Key1 to Key3 codes and names come from the row's Key1
                // to Key3 fields. The unprefixed name field always takes key 1's value.
                outputEntity.Key2SyukasakiCodeText = entity.Key2Code;
                outputEntity.Key3SyukasakiCodeText = entity.Key3Code;
                // 名称
                outputEntity.SyukasakiMei1Text = entity.Key1Mei1;
                outputEntity.Key1SyukasakiMei1Text = entity.Key1Mei1;
                outputEntity.Key2SyukasakiMei1Text = entity.Key2Mei1;
                outputEntity.Key3SyukasakiMei1Text = entity.Key3Mei1;
                // カナ
                outputEntity.SyukasakiMei2Text = entity.Key1Mei2;
                outputEntity.Key1SyukasakiMei2Text = entity.Key1Mei2;
                outputEntity.Key2SyukasakiMei2Text = entity.Key2Mei2;
                outputEntity.Key3SyukasakiMei2Text = entity.Key3Mei2;
                // 敬称
                outputEntity.KeisyoText = entity.Keisyo;
                outputEntity.DetailKeisyoText = entity.Keisyo;
                // 郵便番号
                outputEntity.SyuYubinBangoText = entity.PostalCode;
                outputEntity.Key1YubinBangoText = entity.PostalCode;
                outputEntity.Key2YubinBangoText = entity.PostalCode;
                outputEntity.Key3YubinBangoText = entity.PostalCode;
                // 住所
                outputEntity.SyuJusyo1Text = entity.Address1;
                outputEntity.SyuJusyo2Text = entity.Address2;
                outputEntity.Key1Jusyo1Text = entity.Address1;
                outputEntity.Key1Jusyo2Text = entity.Address2;
                outputEntity.Key2Jusyo1Text = entity.Address1;
                outputEntity.Key2Jusyo2Text = entity.Address2;
                outputEntity.Key3Jusyo1Text = entity.Address1;
                outputEntity.Key3Jusyo2Text = entity.Address2;
                // 電話番号
                outputEntity.SyuTelText = entity.Tel;
                outputEntity.Key1TelText = entity.Tel;
                outputEntity.Key2TelText = entity.Tel;
                outputEntity.Key3TelText = entity.Tel;
                // 以上の件数
                outputEntity.SyuIjyokensuText = entity.ProperCountText;
                // The Key1 to Key3 count-text fields are assigned ProperCountText again in every
                // later block. All assignments use the same source value, so the repeats change
                // nothing.
                outputEntity.Key1IjyokensuText = entity.ProperCountText;
                outputEntity.Key2IjyokensuText = entity.ProperCountText;
                outputEntity.Key3IjyokensuText = entity.ProperCountText;
                #endregion

                #region 画面オブジェクト【部門】
                // コード
                outputEntity.Key1BumonCodeText = entity.Key1Code;
                outputEntity.Key2BumonCodeText = entity.Key2Code;
                outputEntity.Key3BumonCodeText = entity.Key3Code;
                // 名称
                outputEntity.BumonMei1Text = entity.Key1Mei1;
                outputEntity.Key1BumonMei1Text = entity.Key1Mei1;
                outputEntity.Key2BumonMei1Text = entity.Key2Mei1;
                outputEntity.Key3BumonMei1Text = entity.Key3Mei1;
                // カナ
                outputEntity.BumonMei2Text = entity.Key1Mei2;
                outputEntity.Key1BumonMei2Text = entity.Key1Mei2;
                outputEntity.Key2BumonMei2Text = entity.Key2Mei2;
                outputEntity.Key3BumonMei2Text = entity.Key3Mei2;
                // 以上の件数
                outputEntity.BumonIjyokensuText = entity.ProperCountText;
                outputEntity.BumonKensuText = entity.ProperCountText;
                // The department block also sets a Kensu field to the same ProperCountText as the
                // Ijyokensu field.
                outputEntity.Key1IjyokensuText = entity.ProperCountText;
                outputEntity.Key2IjyokensuText = entity.ProperCountText;
                outputEntity.Key3IjyokensuText = entity.ProperCountText;
                #endregion

                #region 画面オブジェクト【担当者】
                // コード
                outputEntity.Key1TantosyaCodeText = entity.Key1Code;
                outputEntity.Key2TantosyaCodeText = entity.Key2Code;
                outputEntity.Key3TantosyaCodeText = entity.Key3Code;
                // 名称
                outputEntity.TantosyaMei1Text = entity.Key1Mei1;
                outputEntity.Key1TantosyaMei1Text = entity.Key1Mei1;
                outputEntity.Key2TantosyaMei1Text = entity.Key2Mei1;
                outputEntity.Key3TantosyaMei1Text = entity.Key3Mei1;
                // カナ
                outputEntity.TantosyaMei2Text = entity.Key1Mei2;
                outputEntity.Key1TantosyaMei2Text = entity.Key1Mei2;
                outputEntity.Key2TantosyaMei2Text = entity.Key2Mei2;
                outputEntity.Key3TantosyaMei2Text = entity.Key3Mei2;
                // 以上の件数
                outputEntity.TantosyaIjyokensuText = entity.ProperCountText;
                outputEntity.TantosyaKensuText = entity.ProperCountText;
                outputEntity.Key1IjyokensuText = entity.ProperCountText;
                outputEntity.Key2IjyokensuText = entity.ProperCountText;
                outputEntity.Key3IjyokensuText = entity.ProperCountText;
                #endregion

                #region 画面オブジェクト【商品大中区分】
                // コード
                outputEntity.Key1SyohinKubunCodeText = entity.Key1Code;
                outputEntity.Key2SyohinKubunCodeText = entity.Key2Code;
                outputEntity.Key3SyohinKubunCodeText = entity.Key3Code;
                // 名称
                outputEntity.SyohinKubunMei1Text = entity.Key1Mei1;
                outputEntity.Key1SyohinKubunMei1Text = entity.Key1Mei1;
                outputEntity.Key2SyohinKubunMei1Text = entity.Key2Mei1;
                outputEntity.Key3SyohinKubunMei1Text = entity.Key3Mei1;
                // カナ
                outputEntity.SyohinKubunMei2Text = entity.Key1Mei2;
                outputEntity.Key1SyohinKubunMei2Text = entity.Key1Mei2;
                outputEntity.Key2SyohinKubunMei2Text = entity.Key2Mei2;
                outputEntity.Key3SyohinKubunMei2Text = entity.Key3Mei2;
                // 以上の件数
                outputEntity.SyohinKubunIjyokensuText = entity.ProperCountText;
                outputEntity.SyohinKubunKensuText = entity.ProperCountText;
                outputEntity.Key1IjyokensuText = entity.ProperCountText;
                outputEntity.Key2IjyokensuText = entity.ProperCountText;
                outputEntity.Key3IjyokensuText = entity.ProperCountText;
                #endregion

                #region 画面オブジェクト【倉庫・ロット】
                // コード
                outputEntity.Key1SokoCodeText = entity.Key1Code;
                outputEntity.Key2SokoCodeText = entity.Key2Code;
                outputEntity.Key3SokoCodeText = entity.Key3Code;
                // 名称
                outputEntity.SokoMei1Text = entity.Key1Mei1;
                outputEntity.Key1SokoMei1Text = entity.Key1Mei1;
                outputEntity.Key2SokoMei1Text = entity.Key2Mei1;
                outputEntity.Key3SokoMei1Text = entity.Key3Mei1;
                // 以上の件数
                outputEntity.SokoIjyokensuText = entity.ProperCountText;
                outputEntity.Key1IjyokensuText = entity.ProperCountText;
                outputEntity.Key2IjyokensuText = entity.ProperCountText;
                outputEntity.Key3IjyokensuText = entity.ProperCountText;
                #endregion

                #region 画面オブジェクト【プロジェクト】
                // コード
                outputEntity.Key1ProjectCodeText = entity.Key1Code;
                outputEntity.Key2ProjectCodeText = entity.Key2Code;
                outputEntity.Key3ProjectCodeText = entity.Key3Code;
                // 名称
                outputEntity.ProjectMei1Text = entity.Key1Mei1;
                outputEntity.Key1ProjectMei1Text = entity.Key1Mei1;
                outputEntity.Key2ProjectMei1Text = entity.Key2Mei1;
                outputEntity.Key3ProjectMei1Text = entity.Key3Mei1;
                // 以上の件数
                outputEntity.ProjectIjyokensuText = entity.ProperCountText;
                outputEntity.Key1IjyokensuText = entity.ProperCountText;
                outputEntity.Key2IjyokensuText = entity.ProperCountText;
                outputEntity.Key3IjyokensuText = entity.ProperCountText;
                #endregion

                #endregion

                // Rows are added in input order. Nothing reaches the document until the whole list
                // has been mapped.
                outputTarget.Add(outputEntity);
            });

            // レコード追加
            engine.Document.AddRecords(outputTarget);

            //帳票印刷処理
            if (engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok)
            {
                // Any status other than Ok leaves ret false, and OutputHelper then returns false
                // and the output is cancelled.
                ret = true;
            }
            return ret;
        }
        #endregion

        #region 管理外設定値取得
        /// <summary>
        /// 管理３のコード・名称取得
        /// </summary>
        private static string GetKey3CodeMei1(BES2400Condition beCondition, BES2400 dataRow)
        {
            // Builds key 3's display text from the row under the condition's Key3. The text is
            // made by KomokuEdit from the code and names, or, for lot keys, from the code and a
            // name cut to SyohinMeiDisplayDigits.
            string strKey3 = string.Empty;

            // Key3 values outside the listed cases, None included, throw TormetoArgumentException.
            switch (beCondition.Key3)
            {
                case KomokuID.Project:
                    // コード + 名称１ + 名称２
                    strKey3 = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1, dataRow.Key3Mei2);
                    break;
                case KomokuID.Syohin:
                    // 商品コード + 商品名
                    strKey3 = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1);
                    break;
                case KomokuID.Bumon:
                case KomokuID.Tantosya:
                case KomokuID.Bumon1:
                case KomokuID.Tantosya1:
                case KomokuID.SyohinKubun1:
                case KomokuID.SyohinKubun2:
                case KomokuID.SyohinKubun3:
                case KomokuID.SyohinKubun4:
                case KomokuID.SyohinKubun5:
                case KomokuID.Soko:
                case KomokuID.SyuTanaban:
                case KomokuID.Tokuisaki:
                    // 部門コード + 部門名等
                    strKey3 = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1);
                    break;
                // For a lot key, EditLotCaption is used only when neither Key1 nor Key2 holds a
                // lot key or Syohin; otherwise EditCode is used. Example: Key1=Bumon, Key2=None
                // gives the lot caption, while Key1=Syohin gives EditCode. Both paths cut Key3Mei1
                // to SyohinMeiDisplayDigits.
                case KomokuID.HBLotNo:
                case KomokuID.HBLotNoYukoKigen:
                    // 管理１・２の設定で出力方法が異なる
                    if (!beCondition.Key1ContainsLotKey && beCondition.Key1 != KomokuID.Syohin && !beCondition.Key2ContainsLotKey && beCondition.Key2 != KomokuID.Syohin)
                    {
                        // ロット／有効期限おまとめ
                        strKey3 = KomokuEdit.EditLotCaption(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
                    }
                    else
                    {
                        // 商品コード + 商品名
                        strKey3 = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
                    }
                    break;
                default:
                    // The lot keys are handled above, so only the remaining values reach this
                    // throw.
                    throw new TormetoArgumentException();
            }
            return strKey3;
        }

        /// <summary>
        /// 管理外設定値取得
        /// </summary>
        private static string GetKey3CodeMei1Kanrigai(BES2400Condition beCondition, BES2400 dataRow)
        {
            // Builds fixed text for rows without article management: a run of spaces for the code
            // column followed by the literal 管  理  外. The space count depends on Key3 and the
            // system's code length.
            int iCodeLen = 0;

            switch (beCondition.Key3)
            {
                case KomokuID.Project:
                    iCodeLen = 0;
                    break;
                case KomokuID.Syohin:
                    // For Syohin, the code column is padded only when IsScd is set; otherwise the
                    // text starts at column 0.
                    iCodeLen = (beCondition.IsScd) ? beCondition.SysInfo.GetCodeLength(beCondition.Key3) + 2 : 0;
                    break;
                case KomokuID.Bumon:
                case KomokuID.Tantosya:
                case KomokuID.Bumon1:
                case KomokuID.Tantosya1:
                case KomokuID.SyohinKubun1:
                case KomokuID.SyohinKubun2:
                case KomokuID.SyohinKubun3:
                case KomokuID.SyohinKubun4:
                case KomokuID.SyohinKubun5:
                case KomokuID.Soko:
                case KomokuID.SyuTanaban:
                case KomokuID.Tokuisaki:
                    // The padding is the system code length for this Key3 plus 2. Example: a code
                    // length of 6 gives 8 spaces before the fixed text.
                    iCodeLen = beCondition.SysInfo.GetCodeLength(beCondition.Key3) + 2;
                    break;
                default:
                    throw new TormetoArgumentException();
            }
            // A Project key gives no padding, so the text is just the fixed literal.
            return new String(' ', iCodeLen) + "管  理  外";
        }
        #endregion

        #region 再度削除
        /// <summary>
        /// エクセル出力時に使用する設計書の情報を返します。
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel output picks its design from InjiTypeSyohin alone; the tabular flag does not
            // affect it.
            return this.CurrentCondition.InjiTypeSyohin
                ? TORMETO.Pelrinix.Common.PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.S2400.Syohin.ExcelDesign")
                : TORMETO.Pelrinix.Common.PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.S2400.Syuka.ExcelDesign");
        }

        /// <summary>
        /// 条件に応じて、非表示にする明細列を取得します。
        /// </summary>
        /// <returns>非表示にする明細列</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Returns the names of detail columns to hide, worked out from the three keys and the
            // product display flags of CurrentCondition. A column name may be added only once,
            // because each check adds different names.
            var lstInvisible = new List<string>();

            #region 管理商品（管理１〜３）
            // The Mei2 column stays visible only for Tokuisaki, Syukasaki and the two lot keys;
            // any other key hides it. The int casts compare the same enum values, so they do not
            // change the result. A None key also hides its code and Mei1 columns, and Project
            // hides Mei1.
            if ((int)this.CurrentCondition.Key1 != (int)KomokuID.Tokuisaki &&
                this.CurrentCondition.Key1 != KomokuID.Syukasaki &&
                (int)this.CurrentCondition.Key1 != (int)KomokuID.HBLotNo &&
                (int)this.CurrentCondition.Key1 != (int)KomokuID.HBLotNoYukoKigen)
            {
                lstInvisible.Add("ColKey1Mei2");

                if (this.CurrentCondition.Key1 == KomokuID.None)
                {
                    lstInvisible.Add("ColKey1Code");
                    lstInvisible.Add("ColKey1Mei1");
                }
                else if (this.CurrentCondition.Key1 == KomokuID.Project)
                {
                    lstInvisible.Add("ColKey1Mei1");
                }
            }

            if ((int)this.CurrentCondition.Key2 != (int)KomokuID.Tokuisaki &&
                this.CurrentCondition.Key2 != KomokuID.Syukasaki &&
                (int)this.CurrentCondition.Key2 != (int)KomokuID.HBLotNo &&
                (int)this.CurrentCondition.Key2 != (int)KomokuID.HBLotNoYukoKigen)
            {
                lstInvisible.Add("ColKey2Mei2");

                if (this.CurrentCondition.Key2 == KomokuID.None)
                {
                    lstInvisible.Add("ColKey2Code");
                    lstInvisible.Add("ColKey2Mei1");
                }
                else if (this.CurrentCondition.Key2 == KomokuID.Project)
                {
                    lstInvisible.Add("ColKey2Mei1");
                }
            }

            if ((int)this.CurrentCondition.Key3 != (int)KomokuID.Tokuisaki &&
                this.CurrentCondition.Key3 != KomokuID.Syukasaki &&
                (int)this.CurrentCondition.Key3 != (int)KomokuID.HBLotNo &&
                (int)this.CurrentCondition.Key3 != (int)KomokuID.HBLotNoYukoKigen)
            {
                lstInvisible.Add("ColKey3Mei2");

                // Key 3 hides its code column only when it is Syohin and IsScd is off. None is not
                // a possible Key3 choice, so code and Mei1 are never hidden for None here.
                if (this.CurrentCondition.Key3 == KomokuID.Syohin && !this.CurrentCondition.IsScd)
                {
                    lstInvisible.Add("ColKey3Code");
                }

            }
            #endregion

            #region 管理３が商品の場合
            // Product detail columns can appear only when Key3 is Syohin, and then each is hidden
            // when its flag is off. Example: Key1=Bumon, Key2=None, Key3=Syohin, IsScd off, and
            // only IsSyohinMei2 on hides ColKey1Mei2, ColKey2Mei2, ColKey2Code, ColKey2Mei1,
            // ColKey3Mei2, ColKey3Code, ColKikakuKataban, ColColor and ColSize.
            if (this.CurrentCondition.Key3 == KomokuID.Syohin)
            {
                if (!this.CurrentCondition.IsSyohinMei2) lstInvisible.Add("ColSyohinMei2");
                if (!this.CurrentCondition.IsKikaku) lstInvisible.Add("ColKikakuKataban");
                if (!this.CurrentCondition.IsColor) lstInvisible.Add("ColColor");
                if (!this.CurrentCondition.IsSize) lstInvisible.Add("ColSize");

            }
            else
            {
                lstInvisible.Add("ColSyohinMei2");
                lstInvisible.Add("ColKikakuKataban");
                lstInvisible.Add("ColColor");
                lstInvisible.Add("ColSize");
            }
            #endregion

            // The list is rebuilt on each call from the current condition.
            return lstInvisible;
        }

        #endregion

        #region OutputWorkerState
        /// <summary>
        /// 出力操作の状態を保持するクラスです。
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// 画面印刷描画結果を取得・設定します。
            /// </summary>
            public ViewDocument ViewDocument
            {
                // The cast matches the ViewDocument that CreateViewDocument creates.
                // ReflectedViewDocument makes the same assumption when it fills S2400Result and
                // ReportResult.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }
            /// <summary>
            /// OutputWorkerState クラスの新しいインスタンスを初期化します。
            /// </summary>
            public OutputWorkerState(
                BES2400Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {

            }
            /// <summary>
            /// 画面印刷描画結果の格納に使用するドキュメントを新たに生成して返します。
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                // A new document is returned on each call, so screen results are not shared
                // between states.
                return new ViewDocument();
            }
        }
        #endregion
    }
}
