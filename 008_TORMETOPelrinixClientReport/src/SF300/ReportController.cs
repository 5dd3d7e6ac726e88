/*
 * Drives the SF300 report: it loads and saves app-common settings through the CPSF300 proxy,
 * builds on-screen rows, and feeds calculated rows to the output engine. Screen data goes from
 * ReflectedViewDocument through GetDisplayCollection, which adds child rows under Key1 rows.
 * Printed or Excel output goes from ExecuteOutputHelper through OutputHelper, which calls the
 * proxy's CalculateOutput, to AddEntityList, which filters rows by DataKubun and runs the engine.
 * The four digit settings are made equal across conditions on load and zeroed on close for
 * conditions other than SF30001.
 */
namespace TORMETO.Pelrinix.Client.Report.SF300
{
    #region Using 句

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using TORMETO.BaseFramework;
    using TORMETO.ClientTemplates.OutputClients;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.ClientProxy;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.Pelrinix.Common;
    using TORMETO.OutputTools;
    using TORMETO.UITools;

    #endregion

    /// <summary>
    /// 集計ﾏｽﾀ別表コントローラクラス
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BESF300Condition>
    {
        /// <summary>
        /// Created once in the constructor and reused by every ShowItemSelectDialog call.
        /// </summary>
        private ItemSelectDialog m_ItemSelectDialog;

        /// <summary>
        /// 作業中ﾃﾞｰﾀを取得または設定します。
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            // The cast holds because CreateDisplayViewState creates an OutputWorkerState; any
            // other state type in the base property would throw InvalidCastException here.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// ｺﾝｽﾄﾗｸﾀ
        /// </summary>
        /// <param name="mainForm">ﾒｲﾝﾌｫｰﾑ</param>
        /// <param name="container">ﾄﾞﾒｲﾝﾏｲｸﾛｺﾝﾃｰﾅ</param>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            this.m_ConditionDialog = new ConditionDialog(this);
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        #region ｵｰﾊﾞﾗｲﾄﾞﾒｿｯﾄﾞ

        /// <summary>
        /// ｶﾗｰ指定項目名(定義ﾌｧｲﾙの色CSV出力の！付きのものを順に)
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // SetColor reads OutputCondition.ColorSetting at indices 0, 1, 2, 4, 5 and 8,
                // which are exactly the non-empty positions in this comma list.
                return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,,マイナス値,,,,,,,";
            }
        }

        /// <summary>
        /// 帳票出力条件の設定
        /// </summary>
        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {
            // Hides the text-file output choice and disables tabular output on the controller's
            // own OutputCondition.
            this.OutputCondition.TextFileVisible = false;
            this.OutputCondition.TabularEnabled = false;
        }

        #region イベント処理

        /// <summary>
        /// 終了時処理
        /// </summary>
        /// <returns>閉じてよいならtrue</returns>
        public override bool Closing()
        {
            // ｱﾌﾟﾘ共通集計ﾏｽﾀ別(入れ替え帳票、商品移動帳票)は表示単位をｸﾘｱします(帳票物理名は適当)
            // ※入替移動と表示単位が共有化されていないため、無理矢理対応しました
            foreach (var condition in
                 this.ConditionCollection.Where(condition => condition.ProgramKey != "SF30001").ToList())
            {
                // ToList above snapshots the filtered conditions before they are written. Every
                // condition except SF30001 leaves with all four digit values at 0, while SF30001
                // keeps what the user set.
                condition.SyohinMeiDisplayDigits = 0;
                condition.SyohinMei2DisplayDigits = 0;
                condition.KikakuKatabanDisplayDigits = 0;
                condition.SyohinInfoWidthDigits = 0;
            }

            // The base closing step runs after the reset, so it sees the zeroed values.
            return base.Closing();
        }

        #endregion

        #region 個別処理

        /// <summary>
        /// 共通情報を取得します。
        /// </summary>
        /// <returns>ｱﾌﾟﾘﾏｽﾀ別共通情報</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Gets a new proxy from CPSF300Factory on each call and loads the app-common settings
            // for CallerId.
            return CPSF300Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// 共通情報を保存します。
        /// </summary>
        /// <param name="amcList">ｱﾌﾟﾘﾏｽﾀ別共通情報</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Saves through a fresh proxy for the same CallerId that GetAMC loads with.
            CPSF300Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// 出力条件リストを作成します。
        /// </summary>
        /// <param name="amcCollection">ｱﾌﾟﾘﾏｽﾀ別共通情報</param>
        protected override List<BESF300Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            var conditionCollection = base.CreateConditionList(amcCollection);
            // First throws InvalidOperationException if the base returns no conditions. The first
            // condition's four digit values are then copied to every other condition. Example: if
            // the first has SyohinMeiDisplayDigits 20 and the second has 0, the second ends up
            // with 20.
            var sontaiCondition = conditionCollection.First();

            foreach (var condition in conditionCollection.Skip(1))
            {
                condition.SyohinMeiDisplayDigits = sontaiCondition.SyohinMeiDisplayDigits;
                condition.SyohinMei2DisplayDigits = sontaiCondition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = sontaiCondition.KikakuKatabanDisplayDigits;
                condition.SyohinInfoWidthDigits = sontaiCondition.SyohinInfoWidthDigits;
            }

            return conditionCollection;
        }

        /// <summary>
        /// 小計判定IDリストを作成します。(品名マスタ印刷テーブルの区分加減IDﾘｽﾄ)
        /// </summary>
        /// <returns>IDﾘｽﾄ</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Only these two ids are offered for Key1.
            return new List<KomokuID> { KomokuID.Hinmei, KomokuID.HinmeiScd };
        }

        /// <summary>
        /// 明細判定IDリストを作成します。(品名マスタ印刷テーブルの区分加減IDﾘｽﾄ)
        /// </summary>
        /// <returns>IDﾘｽﾄ</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // NoneID comes first so Key2 can be left unset, and GetInvisibleTypeList hides the
            // Key2 code and name columns in that case. The Key1 ids are offered here alongside the
            // Key2 ids.
            return new List<KomokuID>
                {
                    KomokuID.NoneID, 
                    KomokuID.Hinmei, KomokuID.HinmeiScd,            // ｷｰ1
                    KomokuID.Syohin, KomokuID.SyohinMei2, KomokuID.KikakuKataban, KomokuID.Color, KomokuID.Size    // ｷｰ2
                };
        }

        /// <summary>
        /// 明細判定IDリストを作成します。(品名マスタ印刷テーブルの明細判定IDﾘｽﾄ)
        /// </summary>
        /// <returns>IDﾘｽﾄ</returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            // Soko is the only id offered for Key3.
            return new List<KomokuID> { KomokuID.Soko };
        }

        /// <summary>
        /// 出力範囲判定IDリストを作成します。(品名マスタ印刷テーブルの明細判定IDﾘｽﾄ)
        /// </summary>
        /// <returns>IDﾘｽﾄ</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // The range ids combine NoneID, Soko and every id from the Key1 and Key2 lists.
            return new List<KomokuID>
                {
                    KomokuID.NoneID, KomokuID.Soko, 
                    KomokuID.Hinmei, KomokuID.HinmeiScd,                // ｷｰ1
                    KomokuID.Syohin, KomokuID.SyohinMei2, KomokuID.KikakuKataban, KomokuID.Color, KomokuID.Size    // ｷｰ2
                };
        }

        /// <summary>
        /// 表示画面のカラムの順番リストを取得します。
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Screen column order: the tree column first, then the four fields in this order.
            return new List<KomokuItem>
            {
                new KomokuItem("TreeView"),
                new KomokuItem("AiteSokoCode"),
                new KomokuItem("SyohinMei"),
                new KomokuItem("Suryo"),
                new KomokuItem("Kingaku")
            };
        }

        #region データソース

        /// <summary>
        /// 帳票表示、出力の作業データを作成する
        /// </summary>
        /// <param name="condition">帳票出力条件</param>
        /// <param name="outputCondition">帳票出力条件ｸﾗｽ</param>
        /// <returns>作業でーた</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BESF300Condition condition, OutputConditionEx outputCondition)
        {
            // The worker state built here is what the DisplayViewState property and
            // ExecuteOutputHelper cast back to OutputWorkerState.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// バッチ出力用データの作成
        /// </summary>
        /// <param name="condition">帳票出力条件</param>
        /// <returns>表示項目情報</returns>
        protected override BusinessResult CalculateOutput(BESF300Condition condition)
        {
            // Batch output asks the proxy for the same calculation that OutputHelper requests for
            // printing.
            return CPSF300Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// <summary>
        /// 帳票表示データを作成する
        /// </summary>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            BusinessEntityResult<List<BESF300>> result = resultBase as BusinessEntityResult<List<BESF300>>;

            ViewDocument viewDoc = (ViewDocument)view;
            // Both lists are cleared first, so a result with a null Target leaves the view empty
            // instead of holding the previous rows.
            viewDoc.AllResult.Clear();        // 検索結果
            viewDoc.ReportResult.Clear();     // 表示用データ
            if (result.Target != null)
            {
                // AllResult receives the expansion of the entities as returned, while ReportResult
                // receives the same expansion built from the Clone() results made in
                // CreateDisplayData.
                viewDoc.AllResult.AddRange(this.GetDisplayCollection(result.Target));
                viewDoc.ReportResult.AddRange(this.CreateDisplayData(result.Target));
            }
        }

        /// <summary>
        /// 帳票出力用作業クラス
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// 表示用データソースを取得または設定します。
            /// </summary>
            public new ViewDocument ViewDocument
            {
                get
                {
                    // Narrows the base ViewDocument to the SF300 ViewDocument that
                    // CreateViewDocument creates.
                    return (ViewDocument)base.ViewDocument;
                }
                set
                {
                    base.ViewDocument = value;
                }
            }
            
            /// <summary>
            /// 初期化
            /// </summary>
            /// <param name="condition">帳票出力条件</param>
            /// <param name="outputCondition">作業での出力条件</param>
            public OutputWorkerState(BESF300Condition condition,
                                     OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            { }

            /// <summary>
            /// 表示用データソースを作成します。
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }

        /// <summary>
        /// 表示用データを作成する
        /// </summary>
        /// <param name="beSF300Collection">コントロールイベントで受け取ったもの</param>
        public List<BESF300> CreateDisplayData(List<BESF300> beSF300Collection)
        {
            var cloneCollection = new List<BESF300>();
            // Each input entity is replaced by its Clone() result before expansion, so the rows
            // GetDisplayCollection keeps are the clones, not the entities passed in.
            beSF300Collection.ForEach(entity => cloneCollection.Add(entity.Clone()));
            return this.GetDisplayCollection(cloneCollection);
        }

        /// <summary>
        /// 引数目的伝票クラス作成
        /// </summary>
        private List<BESF300> GetDisplayCollection(List<BESF300> targetCollection)
        {
            var viewResult = new List<BESF300>();
            var beDisplay = new BESF300();

            var condition = this.CurrentCondition;
            targetCollection.ForEach(be =>
            {
                // Incoming child rows are dropped and rebuilt from their Key1 row below, so
                // expanding an already expanded list does not duplicate them.
                if (be.DataKubun == BESF300.DataKubunType.ChildKey1SyohinMei2 || be.DataKubun == BESF300.DataKubunType.ChildKey1)
                {
                    /* 展開済みの子行はスキップ */
                }
                else
                {
                    // Every non-child row is kept as the same object, in input order.
                    beDisplay = be;
                    viewResult.Add(beDisplay);

                    // Only Key1 rows get children, placed right after them: a SyohinMei2 row
                    // first, then one row carrying KikakuKataban, Color and Size. Example: with
                    // IsSyohinMei2 false and IsColor true, a Key1 row yields Key1 then one
                    // ChildKey1 row; with both flags true it yields three rows.
                    if (be.DataKubun == BESF300.DataKubunType.Key1)
                    {
                        // 商品名称2
                        if (condition.IsSyohinMei2)
                        {
                            beDisplay = new BESF300
                            {
                                Key1Code = be.Key1Code,
                                SyohinMei2 = be.SyohinMei2,
                                DataKubun = BESF300.DataKubunType.ChildKey1SyohinMei2
                            };
                            viewResult.Add(beDisplay);
                        }

                        // 規格型番、色、規格
                        if (condition.IsKikaku || condition.IsColor || condition.IsSize)
                        {
                            // A single ChildKey1 row carries all three values whichever of
                            // IsKikaku, IsColor and IsSize is set.
                            beDisplay = new BESF300
                            {
                                Key1Code = be.Key1Code,
                                KikakuKataban = be.KikakuKataban,
                                Color = be.Color,
                                Size = be.Size,
                                DataKubun = BESF300.DataKubunType.ChildKey1
                            };
                            viewResult.Add(beDisplay);
                        }
                    }
                }
            });
            return viewResult;
        }

        #endregion
        
        /// <summary>
        /// 项目选择对话框显示
        /// </summary>
        /// <param name="parent">親ウインドウ</param>
        /// <returns>DialogResult 结果</returns>
        public override DialogResult ShowItemSelectDialog(Form parent)
        {
            // Shows the item selection dialog built in the constructor, modal to parent.
            return this.m_ItemSelectDialog.ShowDialog(parent);
        }

        /// <summary>
        /// 出力帳票ドキュメントを取得します。
        /// </summary>
        /// <param name="OutputCondition">出力条件</param>
        /// <returns>出力帳票ﾄﾞｷｭﾒﾝﾄ</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            return new ReportOutputDocument();
        }

        /// <summary>
        /// 出力処理にて、実際に帳票出力する処理を行います。
        /// </summary>
        /// <param name="context">待機ﾀﾞｲｱﾛｸﾞのﾃﾞｰﾀｺﾝﾃｷｽﾄ</param>
        /// <param name="workerState">出力処理での作業ﾃﾞｰﾀ</param>
        /// <param name="outputEngine">出力ｴﾝｼﾞﾝ</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // AddEntityList is passed as the callback, with the engine as the document. A false
            // result, whether from a user cancel or a failed engine run, cancels the engine.
            if (!this.OutputHelper(context, (OutputWorkerState)workerState, outputEngine, AddEntityList))
            {
                outputEngine.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// 帳票出力のヘルパーメソッド
        /// </summary>
        /// <typeparam name="T">帳票出力対象</typeparam>
        /// <param name="context">ﾀﾞｲｱﾛｸﾞでの通信用ﾃﾞｰﾀ</param>
        /// <param name="state">一時ﾃﾞｰﾀ</param>
        /// <param name="document">帳票出力対象</param>
        /// <param name="addSF300List">明細ﾃﾞｰﾀ追加処理</param>
        /// <returns>成功ならtrue、失敗ならfalse</returns>
        private bool OutputHelper<T>(WaitContext context,
                                     OutputWorkerState state,
                                     T document,
                                     Func<T, List<BESF300>, bool> addSF300List)
        {
            BESF300Condition condition = state.Condition;
            OutputConditionEx outputCondition = state.OutputCondition;

            // ｷｬﾝｾﾙﾁｪｯｸ
            if (context.Cancel)
            {
                // Cancellation is checked before the proxy call, after it and once more at the
                // end, so a cancel during the call stops output before any rows are added.
                return false;
            }

            BusinessEntityResult<List<BESF300>> dt =
            CPSF300Factory.Create().CalculateOutput(this.CallerId, condition);
            // ｷｬﾝｾﾙﾁｪｯｸ
            if (context.Cancel)
            {
                return false;
            }

            // A status other than Ok is not treated as failure here; nothing is added, the refusal
            // is kept for the caller to show, and true is returned unless the user cancelled.
            if (dt.Status == BusinessStatus.Ok)
            {
                // An Ok status with a null Target adds nothing and still counts as success.
                if (dt.Target != null && !addSF300List(document, dt.Target))
                {
                    return false;
                }
            }
            else
            {
                state.ErrorInfo = dt;
            }

            // ｷｬﾝｾﾙﾁｪｯｸ
            if (context.Cancel)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 帳票出力ﾃﾞｰﾀを追加します。
        /// </summary>
        /// <param name="engine">出力ｴﾝｼﾞﾝ</param>
        /// <param name="addList">追加ﾃﾞｰﾀﾘｽﾄ</param>
        private bool AddEntityList(OutputEngine engine, List<BESF300> addList)
        {
            var outputTarget = new List<SF300OutputEntity>();

            // The document header must hold a List<BESF300Condition>; its first entry supplies the
            // Key1 and Key2 used for the caption texts.
            var condition = ((List<BESF300Condition>)engine.Document.Header)[0];
            // Excel output drops Detail rows, leaving only Key1 and caption rows.
            bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;

            if (addList != null)
            {
                addList.ForEach(SF300 =>
                    {
                        var beSF300 = new SF300OutputEntity(SF300);

                        // Only Detail, Key1, CaptionKey2 and CaptionKey3 rows are output. Any
                        // other DataKubun, such as the child rows built for the screen, matches no
                        // case and is dropped.
                        switch (beSF300.DataKubun)
                        {
                            case BESF300.DataKubunType.Detail:
                                // Excelでは無効
                                if (isExcel)
                                {
                                    break;
                                }

                                outputTarget.Add(beSF300);
                                break;
                            case BESF300.DataKubunType.Key1:
                                outputTarget.Add(beSF300);
                                break;

                            // CaptionKey2 rows take their caption from condition.Key2 and
                            // CaptionKey3 rows from condition.Key1, both formatted by
                            // KomokuEdit.EditBunruiId with SysInfo.
                            case BESF300.DataKubunType.CaptionKey2:
                                // 表示用集計captionを設定
                                beSF300.Key2KeiCaption = KomokuEdit.EditBunruiId(condition.Key2, this.SysInfo, true);

                                outputTarget.Add(beSF300);
                                break;
                            case BESF300.DataKubunType.CaptionKey3:
                                beSF300.SokoKeiCaption = KomokuEdit.EditBunruiId(condition.Key1, this.SysInfo, true);

                                outputTarget.Add(beSF300);
                                break;
                        }
                    }); 
            }
            // Records are added even when the list is empty. The engine then runs, and its Ok
            // status alone decides the return value.
            engine.Document.AddRecords(outputTarget);

            return (engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok);
        }
        #endregion

        /// <summary>
        /// 帳票設計情報を取得します。
        /// </summary>
        /// <returns>帳票設計情報</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // 出力帳票定義体名
            const string designName = "TORMETO.Pelrinix.SF300.OutputDesign";

            // 画面体裁情報を登録
            LayoutEditorSF300 layoutEditor = new LayoutEditorSF300(this.CurrentCondition);

            // The layout edit depends on CurrentCondition, so it follows whichever condition is
            // current when this is called.
            return layoutEditor.Edit(this.CallerId, designName);
        }

        /// <summary>
        /// 帳票出力環境定義に変更があれば設定する
        /// </summary>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // 枠線
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];

            // タイトル行
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];

            // 明細行
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];

            // 別計、毎計
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = this.OutputCondition.ColorSetting[4];

            // 別名、毎名
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];

            // マイナス値
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// Excel出力帳票設計情報を取得します。
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // 帳票定義体
            const string designName = "TORMETO.Pelrinix.SF300.ExcelDesign";

            // The Excel design is loaded as it is, without the condition-based edit that
            // LayoutEditorSF300 applies to the print design.
            return GetDesign(this.CallerId, designName);
        }

        /// <summary>
        /// 不可視ﾀｲﾌﾟﾘｽﾄ
        /// </summary>
        /// <returns>不可視ﾀｲﾌﾟﾘｽﾄ</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Each column type name returned is hidden on output. Example: Key2 NoneID, IsScd
            // false and every other flag true gives ColKey2Code, ColKey2Mei and ColSyohinCode.
            List<string> typeList = new List<string>();

            //// 明細判定＝なしならｺｰﾄﾞ、名称を出力しない
            if (this.CurrentCondition.Key2 == KomokuID.NoneID)
            {
                typeList.Add("ColKey2Code");
                typeList.Add("ColKey2Mei");
            }

            //// 商品ｺｰﾄﾞを出力しない
            if (!this.CurrentCondition.IsScd)
            {
                typeList.Add("ColSyohinCode");
            }
            
            //// 品名2を出力しない
            if (!this.CurrentCondition.IsSyohinMei2)
            {
                typeList.Add("ColSyohinMei2");
            }

            //// 規格型番を出力しない
            if (!this.CurrentCondition.IsKikaku)
            {
                typeList.Add("ColKikakuKataban");
            }

            //// 色を出力しない
            if (!this.CurrentCondition.IsColor)
            {
                typeList.Add("ColColor");
            }

            //// 規格を出力しない
            if (!this.CurrentCondition.IsSize)
            {
                typeList.Add("ColSize");
            }

            return typeList;
        }
        #endregion
    }


    /// <summary>
    /// 集計ﾏｽﾀ別出力用ｴﾝﾃｨﾃｨ
    /// </summary>
    public class SF300OutputEntity : BESF300, IPelrinixBookMarkOutputEntity
    {
        #region フィールド

        /// <summary>
        /// Excel出力(詳細モード)行追加対象
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        #endregion


        #region プロパティ

        /// <summary>
        /// 伝票別計小見出し
        /// </summary>
        public string Key2Title { get; set; }

        /// <summary>
        /// 伝票別計項目名
        /// </summary>
        public string Key2KeiCaption { get; set; }

        /// <summary>
        /// 倉庫毎計項目名
        /// </summary>
        public string SokoKeiCaption { get; set; }

        /// <summary>
        /// しおり用コード
        /// </summary>
        public string BookMarkCode
        {
            // Bookmarks use the Key1 code and the first Key1 name; BookMarkMei2 always returns an
            // empty string.
            get { return this.Key1Code; }
        }

        /// <summary>
        /// しおり用名称
        /// </summary>
        public string BookMarkMei1
        {
            get { return this.Key1Mei1; }
        }

        /// <summary>
        /// しおり用名称2
        /// </summary>
        public string BookMarkMei2
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Excel出力用行タイプ
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// Excel出力(詳細モード)行追加対象
        /// </summary>
        internal List<string> AnyRowTypes
        {
            get
            {
                // Returns the same list instance on every call, so callers add row types to it in
                // place; it starts empty.
                return this.m_AnyRowTypes;
            }
        }
        #endregion

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="target">ﾀｰｹﾞｯﾄ</param>
        public SF300OutputEntity(BESF300 target)
        {
            // 基底クラスにコピー
            target.CopyTo(this);
        }
    }
}
