/*
 * Controls the H5500 report: it supplies the option lists, key choices, columns, layouts, colors
 * and hidden columns, and it runs the output. Load prepares the option lists. On output,
 * OutputHelper calls CPH5500Factory's CalculateOutput with the worker state's condition, and the
 * delegate built in ExecuteOutputHelper turns the returned BEH5500 rows into H5500OutputEntity
 * rows by data kind, adds them to the engine's document and executes it. GetOutputDocument and
 * GetOutputDesignLayout both switch on IsTabular. A calculation error is kept in the worker
 * state's ErrorInfo, and a failed or cancelled run sets the engine's Cancel.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.ClientTemplates.OutputClients;
using System.IO;

using TORMETO.BusinessEntity;
using TORMETO.EBTool;
using TORMETO.ClientProxy;

namespace TORMETO.Pelrinix.Client.Report.H5500
{
    internal class ReportController : PelrinixReportControllerBase<BEH5500Condition>
    {
        #region 内部コントローラクラス

        /// <summary>
        /// 集計の状態クラス
        /// </summary>
        private class OutputWorkerState : PelrinixReportControllerBase<BEH5500Condition>.OutputWorkerStateBase
        {
            /// <summary>
            /// ビュっアデータを取得または設定します。
            /// </summary>
            public new ViewDocument ViewDocument
            {
                // The cast throws if the base holds a view document of another type;
                // CreateViewDocument below creates a ViewDocument.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            /// <summary>
            /// インスタンスを生成します。
            /// </summary>
            /// <param name="condition">条件エンティティを指定します。</param>
            /// <param name="outputCondition">cItemListから取得した出力条件を指定します。</param>
            public OutputWorkerState(BEH5500Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            /// <summary>
            /// ビュアーデータを生成します。
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                // Provides the concrete ViewDocument whose H5500Result ReflectedViewDocument sets.
                return new ViewDocument();
            }
        }

        #endregion

        #region フィールド
        #endregion

        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="mainForm">メインフォームを指定します。</param>
        /// <param name="container">コントロールコンテナを指定します</param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            //設定ダイアログをセットします
            this.m_ConditionDialog = new ConditionDialog(this);
        }

        #endregion

        #region プロパティ
        /// <summary>
        /// 出力する状態のデータを取得します。
        /// </summary>
        private OutputWorkerState DisplayViewState { get { return (OutputWorkerState)base.DisplayViewState; } set { base.DisplayViewState = value; } }

        /// <summary>
        /// 出力済レコード件数のコレクションを取得します。
        /// </summary>
        public List<OutPutRirekiItem> RecordCountItems { get; private set; }

        /// <summary>
        /// 残高取得方法のコレクションを取得します。
        /// </summary>
        public List<ArrearsItem> ArrearsItems { get; private set; }
        /// <summary>
        /// メインフォームのアクセスプロパティです。
        /// </summary>
        public new MainForm MainForm { get { return (MainForm)base.MainForm; } }

        /// <summary>色設定でどの要素の色かを判断できる文字列を取得します。</summary>
        public override string ColorItemName { get { return "罫線,タイトル行,明細行,別名／別計,毎名／毎計,期間合計,,,マイナス値,,,,,,,"; } }

        #endregion

        #region publicメソッド
        #region オーバーライドメソッド

        /// <summary>
        /// データークラスを初期化する。
        /// </summary>
        /// <returns> 起動時のデータを返す。 </returns>
        public override bool Load()
        {
            // The base Load runs first and its result is returned unchanged; the steps after it
            // run even when that result is false.
            var result = base.Load();
            // Text file output is not offered for this report.
            this.OutputCondition.TextFileVisible = false;
            // Both option lists are rebuilt on each Load, replacing any earlier lists.
            this.RecordCountItems = GetRecordCountItemList();
            this.ArrearsItems = GetArrearsItemList();

            return result;
        }
        #endregion
        #endregion

        #region protectedメソッド
        #region オーバーライドメソッド
        /// <summary>
        /// 出力条件．キー１ＩＤのコレクションを返す。
        /// </summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Each call creates a new proxy from CPH5500Factory and passes CallerId; SaveAMC below
            // passes the same CallerId when it writes the list back.
            return CPH5500Factory.Create().LoadPelrinixApp(this.CallerId);
        }
        /// <summary>
        /// 呼び出し先のPROLOGから出力条件の値をGETする。
        /// </summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPH5500Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// チェック時にはエンティティを参照渡しするため明細部分がクローンされたインスタンスを生成する
        /// </summary>
        /// <param name="beH5500Collection">エンティティ</param>
        /// <returns>クローンされたエンティティ</returns>
        public List<BEH5500> CreateDisplayData(List<BEH5500> beH5500Collection)
        {
            // Returns a new list of Clone() results in the input order, so adding or removing
            // items never touches the caller's list; an empty input gives an empty list, and a
            // null input throws at ForEach.
            List<BEH5500> cloneCollection = new List<BEH5500>();
            beH5500Collection.ForEach(entity => cloneCollection.Add(entity.Clone()));

            return cloneCollection;
        }

        /// <summary>
        /// 依存の出力済レコード件数のリストを生成して返す
        /// </summary>
        /// <returns>出力件数のコレクション</returns>
        protected virtual List<OutPutRirekiItem> GetRecordCountItemList()
        {
            // Twelve entries, Rireki1 to Rireki12 in order, each with its display text from
            // ZandakaTool.EditRirekiKensu.
            return new List<OutPutRirekiItem>
                       {
                           new OutPutRirekiItem { RirekiKensu = OutPutRireki.Rireki1, Text = ZandakaTool.EditRirekiKensu(OutPutRireki.Rireki1) },
                           new OutPutRirekiItem { RirekiKensu = OutPutRireki.Rireki2, Text = ZandakaTool.EditRirekiKensu(OutPutRireki.Rireki2) },
                           new OutPutRirekiItem { RirekiKensu = OutPutRireki.Rireki3, Text = ZandakaTool.EditRirekiKensu(OutPutRireki.Rireki3) },
                           new OutPutRirekiItem { RirekiKensu = OutPutRireki.Rireki4, Text = ZandakaTool.EditRirekiKensu(OutPutRireki.Rireki4) },
                           new OutPutRirekiItem { RirekiKensu = OutPutRireki.Rireki5, Text = ZandakaTool.EditRirekiKensu(OutPutRireki.Rireki5) },
                           new OutPutRirekiItem { RirekiKensu = OutPutRireki.Rireki6, Text = ZandakaTool.EditRirekiKensu(OutPutRireki.Rireki6) },
                           new OutPutRirekiItem { RirekiKensu = OutPutRireki.Rireki7, Text = ZandakaTool.EditRirekiKensu(OutPutRireki.Rireki7) },
                           new OutPutRirekiItem { RirekiKensu = OutPutRireki.Rireki8, Text = ZandakaTool.EditRirekiKensu(OutPutRireki.Rireki8) },
                           new OutPutRirekiItem { RirekiKensu = OutPutRireki.Rireki9, Text = ZandakaTool.EditRirekiKensu(OutPutRireki.Rireki9) },
                           new OutPutRirekiItem { RirekiKensu = OutPutRireki.Rireki10, Text = ZandakaTool.EditRirekiKensu(OutPutRireki.Rireki10) },
                           new OutPutRirekiItem { RirekiKensu = OutPutRireki.Rireki11, Text = ZandakaTool.EditRirekiKensu(OutPutRireki.Rireki11) },
                           new OutPutRirekiItem { RirekiKensu = OutPutRireki.Rireki12, Text = ZandakaTool.EditRirekiKensu(OutPutRireki.Rireki12) }
                       };
        }

        /// <summary>
        /// 依存の残高取得方法のリストを生成して返す
        /// </summary>
        /// <returns>残高取得方法のコレクション</returns>
        protected virtual List<ArrearsItem> GetArrearsItemList()
        {
            // Four entries in order: Today, Shimebi, ShimebiOne and ShimebiTwo, each with its text
            // from ZandakaTool.EditArrears.
            return new List<ArrearsItem>() 
                { 
                    new ArrearsItem(){Arrears = Arrears.Today,Text=ZandakaTool.EditArrears(Arrears.Today)}
                    ,new ArrearsItem(){Arrears = Arrears.Shimebi,Text=ZandakaTool.EditArrears(Arrears.Shimebi)}
                    ,new ArrearsItem(){Arrears = Arrears.ShimebiOne,Text=ZandakaTool.EditArrears(Arrears.ShimebiOne)}
                    ,new ArrearsItem(){Arrears = Arrears.ShimebiTwo,Text=ZandakaTool.EditArrears(Arrears.ShimebiTwo)} 
                };

        }

        /// <summary>
        /// 依存の項目IDのGrp1のリストを生成して返す
        /// </summary>
        /// <returns>Grp1のコレクション</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // These nine Key1 choices start with None and match the Key2 list below in content and
            // order.
            return new List<KomokuID>() 
                { KomokuID.None
                    , KomokuID.TorihikisakiMasterForH5330
                    , KomokuID.TokuisakiMasterForH5330
                    , KomokuID.KaisyuYoteibi
                    , KomokuID.SeikyuShimekiribi
                    , KomokuID.KaisyuSimeGaketu
                    , KomokuID.SeikyuSimeGaketu
                    , KomokuID.SeikyuTukiOki
                    , KomokuID.KaisyuTukiOki
                };
        }

        /// <summary>
        /// 依存の項目ＩＤのＧｒｐ２のリストを生成して返す
        /// </summary>
        /// <returns>Grp2のコレクション</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>()
                { 
                    KomokuID.None, KomokuID.TorihikisakiMasterForH5330, KomokuID.TokuisakiMasterForH5330
                    , KomokuID.KaisyuYoteibi, KomokuID.SeikyuShimekiribi
                    , KomokuID.KaisyuSimeGaketu, KomokuID.SeikyuSimeGaketu
                    , KomokuID.SeikyuTukiOki, KomokuID.KaisyuTukiOki
                };
        }

        /// <summary>
        /// 依存の項目IDの出力範囲のリストを生成して返す
        /// </summary>
        /// <returns>出力範囲のコレクション</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // This list matches the key lists except that Zandaka takes the place of
            // TorihikisakiMasterForH5330 in the second slot.
            return new List<KomokuID>()
                { 
                    KomokuID.None
                    , KomokuID.Zandaka
                    , KomokuID.TokuisakiMasterForH5330
                    , KomokuID.KaisyuYoteibi
                    , KomokuID.SeikyuShimekiribi
                    , KomokuID.KaisyuSimeGaketu
                    , KomokuID.SeikyuSimeGaketu
                    , KomokuID.SeikyuTukiOki
                    , KomokuID.KaisyuTukiOki
                };
        }

        /// <summary>
        /// 依存の条件列が印刷可能かを"A"、"任意"、"不可"で返すコレクション用Dictionary配列
        /// </summary>
        /// <returns>印刷可能かを"A"、"任意"、"不可"で返すコレクション用配列</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Eight column items in display order, from the tree view to the outstanding balance.
            return new List<KomokuItem>()
            {
                new KomokuItem("TreeView"),
                new KomokuItem("TokuisakiKey"),
                new KomokuItem("SeikyuShimekiribi"),
                new KomokuItem("KaisyuYoteibi"),
                new KomokuItem("KurikoshiKingaku"),
                new KomokuItem("ZeikomiUriagedaka"),
                new KomokuItem("KaisyuGaku"),
                new KomokuItem("MisyuZandaka")
            };
        }

        /// <summary>
        /// 集計サブルーチンでの集計待ちステータスを返す。
        /// </summary>
        /// <param name="condition">
        /// 条件設定エンティティを指定する。
        /// </param>
        /// <param name="outputCondition"> cItemListから取得した出力条件を指定します。</param>
        /// <returns>集計関係情報（リストの表示レベル等が入ってる）</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH5500Condition condition, OutputConditionEx outputCondition)
        {
            // Creates the H5500-specific state, so later casts to OutputWorkerState in this class
            // hold.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// プロシジャを実行しレポート用紙のデータを集計取得する。
        /// </summary>
        /// <returns> 条件に合致した集計結果のデータ型をかえす。
        /// </returns>
        protected override BusinessResult CalculateOutput(BEH5500Condition condition)
        {
            // OutputHelper calls the proxy directly with the worker state's condition rather than
            // through this override.
            return CPH5500Factory.Create().CalculateOutput(CallerId, condition);
        }

        /// <summary>
        /// ビュアーに表示する情報をセットする。
        /// </summary>
        /// <param name="view"> 対象ビュアーを指定します。 </param>
        /// <param name="resultBase"> 対象とする集計結果を指定する。 </param>
        /// <param name="state"> 表示状態のWorkerState型で指定する。 </param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            ((ViewDocument)view).H5500Result = resultBase as BusinessEntityResult<List<BEH5500>>;
        }

        /// <summary>
        /// 出力条件に応じた文章を組み立て、OutputDocumentを取得してください。
        /// </summary>
        /// <param name="OutputCondition">出力条件</param>
        /// <returns>組み立てたOutputDocument</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // This is the same IsTabular flag that GetOutputDesignLayout reads, so the document
            // and the design are chosen as a pair: the tabular document goes with the Table
            // design, otherwise the standard ones.
            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new H5500OutputDocumentTable();
            }
            else
            {
                return new H5500OutputDocument();
            }
        }

        /// <summary>
        /// 帳票を出力する
        /// </summary>
        /// <param name="context"> ウェイトプロセスのためのコンテキストを指定する。 </param>
        /// <param name="workerState"> 出力状態を指定する。 </param>
        /// <param name="outputEngine"> OutputEngine型で指定する。 </param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // The delegate receives the engine and the calculated rows and returns true only if
            // the engine ran with an Ok status; OutputHelper passes it the engine and
            // status.Target.
            Func<OutputEngine, List<BEH5500>, bool> addH5500List = ((engine, reportList) =>
                {
                    List<H5500OutputEntity> outputTarget = new List<H5500OutputEntity>();

                    // Expects the first header item to be the BEH5500Condition, whose Key1 and
                    // Key2 choose the caption formats below.
                    var condition = ((System.Collections.IList)engine.Document.Header)[0] as BEH5500Condition;

                    // On Excel, Key2 title rows are left out, because item names go to a separate
                    // table there.
                    var isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;

                    // A null list adds no records, but the document is still executed below.
                    if (reportList != null)
                    {
                        reportList.ForEach(H5500 =>
                        {
                            // Every record is copied, but only the five kinds handled below are
                            // added to the output; any other DataKubun is dropped.
                            var h5500EntryRow = new H5500OutputEntity(H5500);

                            switch (H5500.DataKubun)
                            {
                                case BEH5500.DataKubunType.Key2Title:
                                    //Excelの場合、項目名はは外のテーブルに出力するため、その他を除く
                                    if (!isExcel)
                                    {
                                        //取引先
                                        if (condition.Key2 == KomokuID.TorihikisakiMasterForH5330)
                                        {
                                            // Torihikisaki titles are formatted with the
                                            // department digit setting BumonKeta, while other keys
                                            // use the generic code formatter with the Key2 ID.
                                            h5500EntryRow.Key2Title = "■" + KomokuEdit.EditFormBumonGroupCode(base.SysInfo.BumonKeta, H5500.Key2Code, H5500.Key2Mei1);
                                        }
                                        else
                                        {
                                            h5500EntryRow.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, base.SysInfo, H5500.Key2Code, H5500.Key2Mei1);
                                        }

                                        outputTarget.Add(h5500EntryRow);
                                    }

                                    break;
                                case BEH5500.DataKubunType.Detail:
                                    outputTarget.Add(h5500EntryRow);
                                    break;
                                case BEH5500.DataKubunType.Key2Total:
                                    // The Key2 total caption comes from the Key2 ID, not from the
                                    // record's own values; the Key1 total below does the same with
                                    // Key1.
                                    h5500EntryRow.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, base.SysInfo, true);
                                    outputTarget.Add(h5500EntryRow);
                                    break;
                                case BEH5500.DataKubunType.Key1Total:
                                    h5500EntryRow.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, base.SysInfo, true);
                                    outputTarget.Add(h5500EntryRow);
                                    break;
                                case BEH5500.DataKubunType.PeriodTotal:
                                    outputTarget.Add(h5500EntryRow);
                                    break;
                            }
                        });
                    }

                    // All collected rows are added at once, in the same order as the calculation
                    // result, before the engine runs.
                    engine.Document.AddRecords(outputTarget);
                    var status = engine.ExecuteCurrentDocument();

                    // A non-Ok engine status makes OutputHelper return false, which cancels the
                    // engine.
                    return status.Status == BusinessStatus.Ok;
                });

            // A false result here covers a user cancel, a failed calculation or a failed engine
            // run; all three set Cancel.
            if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, addH5500List))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// 集計結果を取得し、ドキュメントへ書き込みます。
        /// </summary>
        /// <typeparam name="T">ドキュメントの型を指定します。</typeparam>
        /// <param name="context">ウェイトプロセスのためのコンテキストを設定します。</param>
        /// <param name="state">ドキュメントの出力状態を指定します。</param>
        /// <param name="document">ドキュメントを指定します。</param>
        /// <param name="addH5500List">書き込むためのリストを指定します。</param>
        /// <returns>出力できた場合はtrueを返す。</returns>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BEH5500>, bool> addH5500List)
        {
            var result = false;

            var condition = state.Condition;
            var outputCondition = state.OutputCondition;

            // Cancel is checked before the calculation, after it, and after writing, so a cancel
            // is noticed between each long step.
            if (context.Cancel) { return result; }

            // status.Target is the BEH5500 list handed to the delegate; the condition comes from
            // the worker state, not from CurrentCondition.
            var status = CPH5500Factory.Create().CalculateOutput(CallerId, condition);

            if (context.Cancel) { return result; }

            // Any status other than Ok is stored and returns false, with no records written.
            if (status.Status == BusinessStatus.Ok)
            {
                // When the delegate fails, ErrorInfo is left as it was and false is returned.
                if (!addH5500List(document, status.Target))
                {
                    return result;
                }
            }
            else
            {
                //出力不可
                state.ErrorInfo = status;
                // The status is stored in ErrorInfo so the caller can show it.
                return result;
            }

            // A cancel noticed after writing still returns false, so the engine is cancelled even
            // though records were already added.
            if (context.Cancel) { return result; }

            result = true;

            return result;
        }

        /// <summary>
        /// レポートの出力デザインを取得します。
        /// </summary>
        /// <returns>帳票出力のデザインを返す。</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string designName = string.Empty;

            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                // The design name must match the document class that GetOutputDocument picks for
                // the same flag.
                designName = "TORMETO.Pelrinix.H5500.Table.OutputDesign";
            }
            else
            {
                designName = "TORMETO.Pelrinix.H5500.OutputDesign";
            }

            // The layout is edited against CurrentCondition before it is returned, so
            // condition-dependent layout changes are applied to the loaded design.
            var editor = new H5500LayoutEditor(this.CurrentCondition);

            return editor.Edit(base.CallerId, designName);
        }

        /// <summary>
        /// 帳票出力系の色を設定します。
        /// </summary>
        /// <param name="outputEngine"> 設定を行うためのOutputEngine型。 </param>
        protected override void SetColor(TORMETO.OutputTools.OutputEngine outputEngine)
        {
            // レイアウトエディッタに対応する色設定
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            // The ColorSetting indices follow ColorItemName's comma-separated order: 0 罫線 (also
            // used for the Line pen), 1 タイトル行, 2 明細行, 3 別名／別計, 4 毎名／毎計, 5 期間合計, 8 マイナス値. Slots 6,
            // 7 and 9 onward have empty names and are not applied.
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[3];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// Excel用のデザインファイルを取得します
        /// </summary>
        /// <returns>レポートの出力デザイン</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // The Excel design is fixed and does not switch on IsTabular the way the print design
            // does.
            return PelrinixOutputControllerBase.GetDesign(base.CallerId, "TORMETO.Pelrinix.H5500.ExcelDesign");
        }

        /// <summary>
        /// 非表示にするタイプのリストを返します。
        /// </summary>
        /// <returns>非表示列のコレクションを返す。</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // For example, with Key1 set to None and Key2 set, the result is ColKey1Code,
            // ColKey1Mei1 and ColKey2Mei2; with both set, only ColKey2Mei2 is hidden.
            var targetList = new List<string>();
            if (this.CurrentCondition.Key1 == KomokuID.None)
            {
                targetList.Add("ColKey1Code");
                targetList.Add("ColKey1Mei1");
            }

            // ColKey2Mei2 is hidden whatever the keys are.
            targetList.Add("ColKey2Mei2");

            if (this.CurrentCondition.Key2 == KomokuID.None)
            {
                targetList.Add("ColKey2Code");
                targetList.Add("ColKey2Mei1");
            }

            return targetList;

        }

        /// <summary>
        /// 電子文書の検索文字列を作成する。
        /// </summary>
        /// <param name="condition">条件設定エンティティ</param>
        /// <returns> 検索文字列を返す。 </returns>
        protected override string MakeEDocSummary(BEH5500Condition condition)
        {
            // The search summary is the fixed report title and does not depend on the condition.
            return "請求残高一覧表";
        }
        #endregion
        #endregion
    }
}
