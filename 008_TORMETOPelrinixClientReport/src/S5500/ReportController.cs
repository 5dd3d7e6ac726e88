/*
 * Controls the S5500 report from condition entry to output. Load prepares the record-count choices
 * and hides text-file output. The Get*IDList and GetKomokuColumnList overrides supply the choices
 * and columns that the base class offers. On output, ExecuteOutputHelper passes a delegate to
 * OutputHelper, which calls the CPS5500 server proxy with the condition and checks cancellation
 * around the call. OutputHelper then hands the rows to the delegate, which turns them into
 * S5500OutputEntity records, adds them to the engine's document and runs it. The tabular flag of
 * OutputCondition chooses both the document class and the layout design, and SetColor maps the
 * user's color slots onto that layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.ClientTemplates.OutputClients.OperationTargets;
using TORMETO.ClientTemplates.OutputClients.OperationTargets.ReportEvent;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S5500
{
    /// <summary>
    ///     買掛金元帳（総括）のコントローラです。</summary>
    /// <remarks>
    ///     買掛金元帳（総括）のコントロールです。</remarks>
    internal class ReportController : PelrinixReportControllerBase<BES5500Condition>
    {
        #region プロパティ
        /// ----------------------------------------------------------------
        /// <summary>
        /// 出力処理の作業用データ領域を取得、設定します。
        /// </summary>
        /// <remarks>
        /// 印刷中でないときは設定しても意味はありません。
        /// </remarks>
        /// ----------------------------------------------------------------
        private OutputWorkerState DisplayViewState
        {
            // The cast relies on the base view state being an OutputWorkerState, which
            // CreateDisplayViewState provides. Any other object makes this getter throw
            // InvalidCastException.
            get
            {
                return (OutputWorkerState)base.DisplayViewState;
            }
            set
            {
                base.DisplayViewState = value;
            }
        }
        /// ----------------------------------------------------------------
        /// <summary>
        ///  処理件数コンボボックスの所有者を取得します。
        /// </summary>
        /// <remarks>
        ///  処理件数コンボボックスの所有者を取得します。
        /// </remarks>
        public List<OutPutRirekiItem> RecordCountItems { get; private set; }

        /// ----------------------------------------------------------------
        /// <summary>
        ///     対象とするメインフォームを取得します。</summary>
        /// <remarks>
        ///     対象とするメインフォームを取得します。</remarks>
        /// ----------------------------------------------------------------
        public new MainForm MainForm
        {
            // Returns the base main form cast to this report's MainForm type. The cast throws if
            // the base holds a form of another type.
            get { return (MainForm)base.MainForm; }
        }

        /// ----------------------------------------------------------------
        /// <summary>
        ///     Colorと順番単位の対応を取得します。自動印刷との関連を確立するため使用します。
        /// </summary>
        /// <remarks>
        ///     Colorと順番単位の対応を取得します。自動印刷との関連を確立するため使用します。
        /// </remarks>
        public override string ColorItemName
        {
            get
            {
                // Sixteen comma-separated names, one for each color slot from 0 to 15, where empty
                // entries mark unused slots. SetColor reads slots 0 to 5 and slot 8, so the
                // positions here must stay aligned with those indexes; for example, slot 8 is the
                // minus-value color.
                return //Color0～7       
                       "罫線,タイトル行,明細行,別名／別計,毎名／毎計,期間合計,,,マイナス値,,,,,,,";
            }
        }
        #endregion

        #region コンストラクタ
        /// ----------------------------------------------------------------
        /// <summary>
        ///     <see cref="ReportController" />クラスのインスタンスを
        ///     指定したメインフォーム、コンテナを指定して初期化します。</summary>
        /// <param name="mainForm">
        ///     対象とするメインフォーム。</param>
        /// <param name="container">
        ///      コンテナ。</param>
        /// ----------------------------------------------------------------
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            //条件指定ダイアログを生成
            this.m_ConditionDialog = new ConditionDialog(this);
        }

        /// ----------------------------------------------------------------
        /// <summary>
        /// ロードを実行します。
        /// </summary>
        /// <returns>
        /// ロードに成功すれば、trueを返します。
        /// 失敗すれば、falseを返します。
        /// </returns>
        /// ----------------------------------------------------------------
        public override bool Load()
        {
            // base.Load runs first, and its result is returned unchanged. The settings that follow
            // are applied even when base.Load reports failure, and setting TextFileVisible after
            // it overwrites any value the base set.
            var orgResult = base.Load();

            //ファイル出力仕様の変更に伴い、常に非表示にする。
            this.OutputCondition.TextFileVisible = false;

            //処理件数を取得
            this.RecordCountItems = this.GetRecordCountItemList();
            return orgResult;
        }
        #endregion

        /// ----------------------------------------------------------------
        /// <summary>
        /// サーバーメソッドの疎通処理を呼び出して、印刷設定情報を取得します。
        /// </summary>
        /// <returns>印刷設定情報を返却します。</returns>
        /// ----------------------------------------------------------------
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Each call creates a new proxy through CPS5500Factory and passes CallerId. The result
            // is returned as it is, for the base class to read.
            return CPS5500Factory.Create().LoadPelrinixApp(CallerId);
        }

        /// ----------------------------------------------------------------
        /// <summary>
        /// サーバーメソッドの疎通処理を呼び出して、印刷設定情報を保存します。
        /// </summary>
        /// <param name="amcList">印刷設定情報</param>
        /// ----------------------------------------------------------------
        protected override void SaveAMC(List<BEAMC> amcList)
        { 
            // Saves the given list through a newly created proxy under the same CallerId that
            // GetAMC uses for loading.
            CPS5500Factory.Create().SavePelrinixApp(CallerId,amcList );
        }

        /// <summary>
        /// Returns a separate list filled, in input order, with the result of Clone for each
        /// entity. An empty input gives an empty list, and a null input throws
        /// NullReferenceException at ForEach.
        /// </summary>
        public List<BES5500> CreateDisplayData(List<BES5500> beS5500Collection)
        {

            //表示設定が変更される度に元となるデータは取得したくないので、
            //表示用のデータはこちらで生成する。
            var cloneCollection = new List<BES5500>();
            beS5500Collection.ForEach(entity => cloneCollection.Add(entity.Clone()));

            return cloneCollection;
        }

        #region 内部編集
        /// ----------------------------------------------------------------
        /// <summary>
        /// 処理件数コンボボックスにセットするItem情報のリストを作成します。
        /// </summary>
        /// <returns>処理件数コンボボックスにセットされるItem情報を格納したリストを戻します。</returns>
        /// ----------------------------------------------------------------
        protected virtual List<OutPutRirekiItem> GetRecordCountItemList()
        {
            // Twelve choices, P01001 through P01012 in order. Each one's text comes from
            // ZandakaTool.EditRirekiKensu for the same value, and Load stores the list in
            // RecordCountItems.
            return new List<OutPutRirekiItem>()
                {
                    new OutPutRirekiItem() { RirekiKensu = OutPutRireki.P01001, Text = ZandakaTool.EditRirekiKensu(OutPutRireki.P01001) },
                    new OutPutRirekiItem() { RirekiKensu = OutPutRireki.P01002, Text = ZandakaTool.EditRirekiKensu (OutPutRireki.P01002) },
                    new OutPutRirekiItem() { RirekiKensu = OutPutRireki.P01003, Text = ZandakaTool.EditRirekiKensu (OutPutRireki.P01003) },
                    new OutPutRirekiItem() { RirekiKensu = OutPutRireki.P01004, Text = ZandakaTool.EditRirekiKensu (OutPutRireki.P01004) },
                    new OutPutRirekiItem() { RirekiKensu = OutPutRireki.P01005, Text = ZandakaTool.EditRirekiKensu (OutPutRireki.P01005) },
                    new OutPutRirekiItem() { RirekiKensu = OutPutRireki.P01006, Text = ZandakaTool.EditRirekiKensu (OutPutRireki.P01006) },
                    new OutPutRirekiItem() { RirekiKensu = OutPutRireki.P01007, Text = ZandakaTool.EditRirekiKensu (OutPutRireki.P01007) },
                    new OutPutRirekiItem() { RirekiKensu = OutPutRireki.P01008, Text = ZandakaTool.EditRirekiKensu (OutPutRireki.P01008) },
                    new OutPutRirekiItem() { RirekiKensu = OutPutRireki.P01009, Text = ZandakaTool.EditRirekiKensu (OutPutRireki.P01009) },
                    new OutPutRirekiItem() { RirekiKensu = OutPutRireki.P01010, Text = ZandakaTool.EditRirekiKensu (OutPutRireki.P01010) },
                    new OutPutRirekiItem() { RirekiKensu = OutPutRireki.P01011, Text = ZandakaTool.EditRirekiKensu (OutPutRireki.P01011) },
                    new OutPutRirekiItem() { RirekiKensu = OutPutRireki.P01012, Text = ZandakaTool.EditRirekiKensu (OutPutRireki.P01012) }
                };
        }

        /// ----------------------------------------------------------------
        /// <summary>
        /// キー（１）で選択可能な項目条件のリストを取得します。
        /// </summary>
        /// <returns>
        /// キー（１）で選択可能な項目条件のリストを戻します。
        /// </returns>
        /// ----------------------------------------------------------------
        protected override List<KomokuID> GetKey1IDList()
        {
            // Nine choices, starting with None, which leaves the first key unset. When Key1 is
            // None, GetInvisibleTypeList hides the key 1 columns and S5500LayoutEditor hides the
            // Key1Title cell.
            return new List<KomokuID>()
                       {
                         KomokuID.None, ////なし
                         KomokuID.ShiharaisakiGroup,         //支払先グループ
                         KomokuID.Shiharaisaki,     //支払先
                         KomokuID.Shain,            //社員
                         KomokuID.Bumon1,         //分類1
                         KomokuID.Bumon2,          //分類2 
                         KomokuID.Bumon3,            //分類3
                         KomokuID.Bumon4,            //分類4
                         KomokuID.Bumon5             //分類5
                       };
        }

        /// ----------------------------------------------------------------
        /// <summary>
        ///     キー（２）で選択可能な項目条件のリストを取得します。</summary>
        /// <returns>
        ///     キー（２）で選択可能な項目条件のリストを戻します。</returns>
        /// ----------------------------------------------------------------
        protected override List<KomokuID> GetKey2IDList()
        {
            // The same nine choices as key 1. Key2 None hides the key 2 code and name columns, and
            // Key2 ShiharaisakiGroup switches the heading format used in ExecuteOutputHelper.
            return new List<KomokuID>()
                       {
                        KomokuID.None, ////なし
                        KomokuID.ShiharaisakiGroup,         //支払先グループ
                        KomokuID.Shiharaisaki,     //支払先
                        KomokuID.Shain,            //社員
                        KomokuID.Bumon1,         //分類1
                        KomokuID.Bumon2,          //分類2 
                        KomokuID.Bumon3,            //分類3
                        KomokuID.Bumon4,            //分類4
                        KomokuID.Bumon5             //分類5
                       };
        }

        /// ----------------------------------------------------------------
        /// <summary>
        /// 抽出指定（範囲）で選択可能な項目条件のリストを取得します。
        /// </summary>
        /// <returns>
        /// 抽出指定（範囲）で選択可能な項目条件のリストを戻します。
        /// </returns>
        /// ----------------------------------------------------------------
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Unlike the two key lists, this one offers ShiharaisakiFrom in place of
            // ShiharaisakiGroup. It still starts with None.
            return new List<KomokuID>()
                       { 
                        KomokuID.None,            //なし
                        KomokuID.ShiharaisakiFrom,    //支払先コード自
                        KomokuID.Shiharaisaki,    //支払先
                        KomokuID.Shain,           //社員
                        KomokuID.Bumon1,          //分類１
                        KomokuID.Bumon2,          //分類２
                        KomokuID.Bumon3,          //分類３
                        KomokuID.Bumon4,          //分類４
                        KomokuID.Bumon5           //分類５
                       };
        }

        /// ----------------------------------------------------------------
        /// <summary>
        /// 帳票デザイン不良障害対応（買掛金元帳）
        /// 明細行にヘルプからの画面キャプチャが表示される問題を解消するのため、コメントを非表示にする
        /// 印刷対象とする項目のリストを取得します。
        /// </summary>
        /// <returns>
        /// 印刷対象とする項目条件のリストを戻します。
        /// </returns>
        /// ----------------------------------------------------------------
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Eight column keys in display order, beginning with TreeView.
            return new List<KomokuItem>()
                    {
                        new KomokuItem("TreeView"),
                        new KomokuItem("ShiharaisakiKey"),
                        new KomokuItem("SeisanShimekiribi"),
                        new KomokuItem("ShiharaiYoteibi"),
                        new KomokuItem("KurikoshiKingaku"),
                        new KomokuItem("ZeikomiShiredaka"),
                        new KomokuItem("ShiharaiGaku"),
                        new KomokuItem("MibaraiZandaka"),
                    };
        }

        /// ----------------------------------------------------------------
        /// <summary>
        ///  作業データの領域の初期化処理を行います。
        /// </summary>
        /// <returns>返却データ</returns>
        /// ----------------------------------------------------------------
        protected override OutputWorkerStateBase CreateDisplayViewState(BES5500Condition condition, OutputConditionEx outputCondition)
        {
            // Creates the worker state type that the DisplayViewState getter casts to, which is
            // what makes that cast hold.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// ----------------------------------------------------------------
        /// <summary>
        /// 出力内容を集計します。
        /// </summary>
        /// <param name="condition">指定条件</param>
        /// <returns>実行結果</returns>
        /// ----------------------------------------------------------------
        protected override BusinessResult CalculateOutput(BES5500Condition condition)
        {
            // Runs the server-side calculation through a new proxy under CallerId. OutputHelper
            // makes the same proxy call itself instead of going through this method.
            return CPS5500Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// ----------------------------------------------------------------
        /// <summary>
        /// 画面の表示内容へのデータを反映します。
        /// </summary>
        /// <param name="view">反映先</param>
        /// <param name="resultBase">反映内容</param>
        /// <param name="state">実行時状態</param>
        /// ----------------------------------------------------------------
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            ((ViewDocument)view).S5500Result = resultBase as BusinessEntityResult<List<BES5500>>;
        }

        /// ----------------------------------------------------------------
        /// <summary>
        /// 「買掛金元帳（総括）」用にデザインされた帳票出力処理のためのDocumentクラスを返します。
        /// </summary>
        /// <param name="OutputCondition"></param>
        /// <returns>出力ドキュメントクラスを返却します。</returns>
        /// ----------------------------------------------------------------
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            //出力形式によってデザインが変わるため、どのドキュメントクラスを使うかを
            //分岐させる
            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                //表形式なら
                return new S5500OutputDocumentTable();
            }

            // Tabular output uses S5500OutputDocumentTable, which adds no rows after records.
            // Otherwise S5500OutputDocument inserts blank rows and extra row-type rows. The choice
            // reads the controller's OutputCondition property, and GetOutputDesignLayout makes the
            // same choice for the design, so the document and design stay in step.
            return new S5500OutputDocument();
        }

        /// ----------------------------------------------------------------
        /// <summary>
        ///  出力処理を実行します。
        /// </summary>
        /// <param name="context"></param>
        /// <param name="workerState"></param>
        /// <param name="outputEngine"></param>
        /// ----------------------------------------------------------------
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // The condition comes from the worker state, so the delegate below formats keys with
            // the condition of this output run.
            BES5500Condition condition = (BES5500Condition)workerState.Condition;

            // OutputHelper calls this delegate with the server rows. It returns true only if the
            // engine's current document ran with status Ok.
            Func<OutputEngine, List<BES5500>, bool> addS5500List = delegate(
            OutputEngine engine, List<BES5500> reportList)
            {
                List<S5500OutputEntity> outputTarget = new List<S5500OutputEntity>();

                // The output type is read once per call, and isExcel is then checked for every
                // row.
                var formatType = engine.DocumentHeader.OutputType;

                //パフォーマンス向上の為
                bool isExcel = (formatType == BaseFramework.OutputType.Excel);


                // A null list adds no rows, but the empty document is still run afterward.
                if (reportList != null)
                {
                    reportList.ForEach(
                    delegate(BES5500 S5500)
                    {
                        // Every row is wrapped before the switch, but only rows whose case calls
                        // Add reach the document.
                        var outputEntity = new S5500OutputEntity(S5500);

                        switch (S5500.DataKubun)
                        {
                            // For Key2 heading rows with Excel output, the entity is dropped
                            // entirely. Otherwise Key2Title gets a leading ■ followed by the
                            // formatted code and name.
                            case BES5500.DataKubunType.Key2:          //キー(2)計（明細行）
                                //Excel出力の場合、表示専用の情報は必要ないため
                                //明細行出力処理をスキップ
                                if (isExcel)
                                {
                                    break;
                                }

                                //キーを2行出力する場合でも、支払先グループは単独出力とする。
                                if (condition.Key2 == KomokuID.ShiharaisakiGroup)
                                {
                                    // A supplier-group key is formatted through
                                    // EditFormBumonGroupCode with SysInfo.BumonKeta. Every other
                                    // key kind uses EditCode with the key kind and SysInfo.
                                    outputEntity.Key2Title
                                        = "■" + KomokuEdit.EditFormBumonGroupCode(this.SysInfo.BumonKeta
                                            , S5500.Key2Code
                                            , S5500.Key2Mei1);
                                }
                                else
                                {
                                    outputEntity.Key2Title
                                        = "■" + KomokuEdit.EditCode(condition.Key2
                                                    , this.SysInfo
                                                    , S5500.Key2Code
                                                    , S5500.Key2Mei1);
                                }
                                outputTarget.Add(outputEntity);

                                break;

                            // Detail rows are added as copied, with no extra fields set here.
                            case BES5500.DataKubunType.Detail:        //明細行

                                outputTarget.Add(outputEntity);
                                break;

                            // Key2Total rows get a caption from EditBunruiId for the condition's
                            // Key2. Key1 rows below get one the same way for Key1.
                            case BES5500.DataKubunType.Key2Total:     //キー(2)計

                                //期間合計行の場合は、キー２行のキャプションを設定
                                outputEntity.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, this.SysInfo, true);

                                outputTarget.Add(outputEntity);
                                break;

                            case BES5500.DataKubunType.Key1:          //キー(1)計

                                //期間合計行の場合は、キー１行のキャプションを設定
                                outputEntity.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, this.SysInfo, true);

                                outputTarget.Add(outputEntity);
                                break;

                            // Total rows are added unchanged.
                            case BES5500.DataKubunType.Total:        //総合計

                                outputTarget.Add(outputEntity);

                                break;

                            // Rows with any other DataKubun value are not output.
                            default:
                                break;
                        }
                    }); //分解組み立て用データのForEach文終り
                }


                //全件格納完了後に実行する
                engine.Document.AddRecords(outputTarget);

                // All records are added in one AddRecords call after the loop, so the document
                // runs once over the complete list. The status of that run decides the return
                // value.
                return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;

            };

            ///キャンセルボタン押下処理
            if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, addS5500List))
            {
                // OutputHelper returns false on cancellation, a server error or a failed document
                // run, and any of these marks the engine as cancelled.
                outputEngine.Cancel = true;
            }
        }


        /// ----------------------------------------------------------------
        /// <summary>
        ///     出力処理の中心的処理です（BgWorker内で実行されます）。</summary>
        /// <param name="context">
        ///     進捗処理のためのコンテキスト。</param>
        /// <param name="state">
        ///     印刷のための作業データ。</param>
        /// <param name="document">
        ///     出力エンジン。</param>
        /// <param name="addS5500List">
        ///     出力データを設定します。</param>
        /// <returns>
        ///     処理を実行すれば、trueを返します。
        ///     中止したり、エラーが生じれば、falseを返します。
        /// </returns>
        /// ----------------------------------------------------------------
        private Boolean OutputHelper<T>(
            WaitContext context,
            OutputWorkerState state,
            T document,
            Func<T, List<BES5500>, Boolean> addS5500List)
        {
            // retval stays false on every early return; only reaching the end sets it to true.
            var retval = false;

            //Behavorのメソッド呼出引数取得
            BES5500Condition condition = (BES5500Condition)state.Condition;
            ///中止、エラー処理について
            if (context.Cancel == true)
            {
                // Cancellation is checked before the server call, after it, and after the rows are
                // handed on. A cancel that arrives during the server call therefore still stops
                // output.
                return retval;
            }

            //サーバーメソッド呼びだし     
            var resultBase = CPS5500Factory.Create().CalculateOutput(this.CallerId, condition);
            if (context.Cancel == true)
            {
                return retval;
            }

            // With status Ok, the rows in resultBase.Target go to the delegate, and a false result
            // from the delegate makes this method return false.
            if (resultBase.Status == BusinessStatus.Ok)
            {
                //報告データ領域に格納
                if (addS5500List(document, resultBase.Target) == false)
                {
                    return retval;
                }

            }
            else if (resultBase.Status == BusinessStatus.Error)
            {
                //エラー処理は固定です。
                state.ErrorInfo = resultBase;
                // An Error status is stored in state.ErrorInfo and no rows are output. A status
                // other than Ok or Error passes both branches and, unless cancelled, returns true
                // with nothing output.
                return retval;
            }

            if (context.Cancel)
            {
                return retval;
            }

            retval = true;

            return retval;


        }
        #endregion

        /// ----------------------------------------------------------------
        /// <summary>
        ///     レイアウトを構成します。</summary>
        /// <returns>
        ///     出力デザインのレイアウトを設定します。
        ///     失敗すれば、nullを返します。</returns>
        /// ----------------------------------------------------------------
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // 方式３の実装 -------------------------------
            string designName = string.Empty;
            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                // The design name follows the same tabular flag that GetOutputDocument checks.
                designName = "TORMETO.Pelrinix.S5500.Table.OutputDesign";
            }
            else
            {
                designName = "TORMETO.Pelrinix.S5500.OutputDesign";
            }

            //デザインの編集クラスを生成し、指定のデザインに編集させてから返却する
            PelrinixReportLayoutEditor editor = new S5500LayoutEditor(this.CurrentCondition);
            // The layout is edited with CurrentCondition, so key 1 visibility and the supplier
            // column digits follow the condition at the time of the call. Edit receives CallerId
            // and the chosen design name.
            return editor.Edit(this.CallerId, designName);
        }

        /// ----------------------------------------------------------------
        /// <summary>
        ///  帳票の色分けを行います。
        /// </summary>
        /// <param name="outputEngine">
        ///  帳票の出力エンジン
        /// </param>
        /// ----------------------------------------------------------------
        protected override void SetColor(OutputEngine outputEngine)
        {
            // 方式３の実装 -----------------------------------
            outputEngine.DesignLayout.PenTypes["Line"].Color = base.OutputCondition.ColorSetting[0];

            ////見出し行色
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor
                = base.OutputCondition.ColorSetting[1];

            ////明細行色
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor
                = base.OutputCondition.ColorSetting[2];

            ////毎計／別計
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor
                = base.OutputCondition.ColorSetting[3];

            ////毎合計／別合計
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor
                = base.OutputCondition.ColorSetting[4];

            ////期間合計／総合計
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor
                = base.OutputCondition.ColorSetting[5];

            ////マイナス
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor
                = base.OutputCondition.ColorSetting[8];
        }

        /// ----------------------------------------------------------------
        /// <summary>
        ///  帳票レイアウトを取得します。(Excel出力方式)
        /// </summary>
        /// <returns>
        ///  帳票レイアウトオブジェクトを戻します。
        /// </returns>
        /// ----------------------------------------------------------------
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel output uses its own fixed design name, and that design is not passed through
            // S5500LayoutEditor here.
            return PelrinixOutputControllerBase.GetDesign(this.CallerId, "TORMETO.Pelrinix.S5500.ExcelDesign");
        }

        /// <summary>
        /// Builds the names of columns to hide from CurrentCondition.
        /// </summary>
        protected override List<string> GetInvisibleTypeList()
        {
            List<string> InvisibleTargetList = new List<string>();

            //取引先キー指定がなければ、マスタのコードと名称列を非表示に設定
            if (CurrentCondition.Key1 == KomokuID.None)
            {
                // When Key1 is None, the key 1 code and name columns are hidden.
                InvisibleTargetList.Add("ColKey1Code");
                InvisibleTargetList.Add("ColKey1Mei1");
            }
            //非表示列に追加
            InvisibleTargetList.Add("ColKey2Mei2");

            ////取引先キー指定がなければ、マスタのコードと名称列を非表示に設定
            if (CurrentCondition.Key2 == KomokuID.None)
            {
                // ColKey2Mei2 is hidden on every call, while the other two key 2 columns are
                // hidden only when Key2 is None. With both keys None, five names are returned.
                InvisibleTargetList.Add("ColKey2Code");
                InvisibleTargetList.Add("ColKey2Mei1");
            }

            return InvisibleTargetList;
        }

        /// <summary>
        /// 電子証憑の摘要を編集します
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>摘要</returns>
        protected override string MakeEDocSummary(BES5500Condition condition)
        {
            // The summary is the same fixed text for any condition.
            return "支払残高一覧表";
        }


        /// ----------------------------------------------------------------
        /// <summary>
        ///     出力処理の作業用データです。</summary>
        /// <remarks>
        /// 出力処理の作業用データです。
        /// </remarks>
        /// ----------------------------------------------------------------
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// ----------------------------------------------------------------
            /// <summary>
            /// 帳票出力後の表示内容を取得、設定します。
            /// </summary>
            /// ----------------------------------------------------------------
            public new ViewDocument ViewDocument
            {
                get
                {
                    // Casts the base view document. CreateViewDocument below supplies a
                    // ViewDocument, which is also the type ReflectedViewDocument casts to.
                    return (ViewDocument)base.ViewDocument;
                }
                set
                {
                    base.ViewDocument = value;
                }
            }

            /// ----------------------------------------------------------------
            /// <summary>
            ///     <see cref="OutputWorkerState"/>クラスのインスタンスを初期化します。</summary>
            /// <param name="condition">
            ///     印刷条件。</param>
            /// <param name="outputCondition">
            ///     出方条件。</param>
            /// ----------------------------------------------------------------
            public OutputWorkerState(BES5500Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            /// ----------------------------------------------------------------
            /// <summary>
            /// 出力結果を格納するDocumentクラスのインスタンスを作成します。
            /// </summary>
            /// <returns>出力結果を格納するDocumentクラスのインスタンスを返します。</returns>
            /// ----------------------------------------------------------------
            protected override IViewDocument CreateViewDocument()
            {
                // Creates the document type that the ViewDocument property and
                // ReflectedViewDocument cast to.
                return new ViewDocument();
            }
        }

       

    }
}
