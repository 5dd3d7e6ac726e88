/*
 * Builds and outputs a ledger report from rows computed by the server proxy that CPS2500Factory
 * creates, using the chosen key items and system settings. InitializeConditionData rewrites saved
 * conditions so they use only the items that the Get…IDList methods offer for the current
 * inventory and lot settings. For output, ExecuteOutputHelper runs OutputHelper, which calls the
 * proxy's CalculateOutput and hands the rows to AddEntityList. AddEntityList turns each row into
 * an S2500OutputEntity with captions, adds it to the engine's document and executes that document.
 * For display, ReflectedViewDocument fills the typed ViewDocument held by DisplayViewState, and
 * FindDisplayEntity searches it. CurrentCondition.Key2 picks product (Seihin) or material (Shizai)
 * designs, captions and hidden columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.UITools;
using BusinessEntityResult = TORMETO.BaseFramework.BusinessEntityResult<System.Collections.Generic.List<TORMETO.Pelrinix.BusinessEntity.BES2500>>;

namespace TORMETO.Pelrinix.Client.Report.S2500
{
    /// <summary>
    /// 加工品勘定元帳帳票の出力制御機能です。
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES2500Condition>
    {
        /// <summary>
        /// Narrows the base worker state so that ViewDocument is typed as this report's
        /// ViewDocument. The override of CreateViewDocument returns that type, which is what lets
        /// the getter's cast hold.
        /// </summary>
        private class OutputWorkerState : PelrinixReportControllerBase<BES2500Condition>.OutputWorkerStateBase
        {
            public ViewDocument ViewDocument
            {
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            public OutputWorkerState(BES2500Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }

        /// <summary>
        /// Typed view of the base display state; the cast holds for states made by
        /// CreateDisplayViewState, which always creates an OutputWorkerState.
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// 色付け項目名を取得します。
        /// </summary>
        /// <value>色付け項目名</value>
        ///
        /// <remarks>
        /// 継承クラスで色付け項目名を定義します。
        /// </remarks>
        public override string ColorItemName
        {
            get
            {
                // The non-empty names sit at positions 0, 1, 2, 4, 5, 7 and 8 of this comma list,
                // and SetColor reads ColorSetting at exactly those indexes; positions 3 and 6 are
                // empty and are not read there.
                return
                    "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,";
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        ///
        /// <param name="mainForm">出力メインフォーム</param>
        /// <param name="container">コンポーネント コンテナ</param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>
        /// アプリ設定、出力条件リストを初期化します。
        /// </summary>
        /// <returns>
        /// 成功した場合はtrue、失敗した場合はfalse
        /// </returns>
        protected override bool InitializeConditionData()
        {
            // If base initialization fails, the method returns false before any saved condition is
            // rewritten.
            if (!base.InitializeConditionData()) return false;

            // 在庫管理しない場合、[品目照合]を[指定なし]に置き換え
            if (base.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // Keeps saved conditions in line with GetKey1IDList, which offers
                // SeihinKomokuZaikoKomokuTogo only when inventory management is on; only Key1 is
                // checked for it here.
                base.ConditionCollection.ForEach(condition =>
                {
                    if (condition.Key1 == KomokuID.SeihinKomokuZaikoKomokuTogo)
                        condition.Key1 = KomokuID.None;
                });
            }

            // ロット管理しない場合、ロット品目を[製品品目]に、範囲のロット品目を[指定なし]に置き換え
            if (base.SysInfo.LotOption == OnOffType.Off)
            {
                // Lot items are absent from GetKey2IDList and GetOutputRangeIDList when lots are
                // off, so each condition is rewritten. Example: Key1=TokuisakiKomoku,
                // Key2=ShizaiLotKomoku gives Key1=None and Key2=SeihinKomoku, even though the key
                // was a material lot; any Hani1–Hani3 set to a lot item becomes None.
                base.ConditionCollection.ForEach(condition =>
                {
                    if ((condition.Key2 == KomokuID.SeihinLotKomoku) || (condition.Key2 == KomokuID.ShizaiLotKomoku))
                    {
                        condition.Key1 = KomokuID.None;
                        condition.Key2 = KomokuID.SeihinKomoku;
                    }
                    if ((condition.Hani1 == KomokuID.SeihinLotKomoku) || (condition.Hani1 == KomokuID.ShizaiLotKomoku))
                        condition.Hani1 = KomokuID.None;
                    if ((condition.Hani2 == KomokuID.SeihinLotKomoku) || (condition.Hani2 == KomokuID.ShizaiLotKomoku))
                        condition.Hani2 = KomokuID.None;
                    if ((condition.Hani3 == KomokuID.SeihinLotKomoku) || (condition.Hani3 == KomokuID.ShizaiLotKomoku))
                        condition.Hani3 = KomokuID.None;
                });
            }

            return true;
        }

        /// <summary>
        /// 出力条件の出力方法区分と集計保持フラグを設定します。
        /// </summary>
        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {
            // ファイル出力不可
            base.OutputCondition.TextFileVisible = false;

            // 一覧出力不可
            base.OutputCondition.TabularEnabled = false;
        }

        /// <summary>
        /// アプリケーションメッセージコレクションを取得します。
        /// </summary>
        /// <returns>アプリケーションメッセージコレクション</returns>
        protected override BaseFramework.BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Each call creates a new proxy and loads by CallerId; SaveAMC writes back through
            // another new proxy under the same CallerId.
            return CPS2500Factory.Create().LoadPelrinixApp(base.CallerId);
        }

        /// <summary>
        /// アプリケーションメッセージコレクションを保存します。
        /// </summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPS2500Factory.Create().SavePelrinixApp(base.CallerId, amcList);
        }

        /// <summary>
        /// キー1対象IDリストを取得します。
        /// </summary>
        /// <returns>キー1対象IDのリスト</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Fixed order: None first, then seven party, location and staff items. The
            // inventory-dependent item is added only when ZaikoKanri is On, and IoZaikoKomokuTogo
            // is always last. That gives 9 entries with inventory off and 10 with it on.
            List<KomokuID> result = new List<KomokuID>() {
                KomokuID.None,              // 指定なし
                KomokuID.TokuisakiKomoku,
                KomokuID.ShiiresakiKomoku,
                KomokuID.SokoKomoku,
                KomokuID.TagmeiKomoku,
                KomokuID.TantoushaKomoku,
                KomokuID.EigyoTantoKomoku,
                KomokuID.KeijouTantoKomoku,
            };

            if (base.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                result.Add(KomokuID.SeihinKomokuZaikoKomokuTogo);   // 品目照合
            }

            result.Add(KomokuID.IoZaikoKomokuTogo);                 // 出庫（在庫）品目照合

            return result;
        }

        /// <summary>
        /// キー2対象IDリストを取得します。
        /// </summary>
        /// <returns>キー2対象IDのリスト</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Lot options are read from CurrentCondition.SysInfo, while the Key1 list reads
            // base.SysInfo. The result has 2 entries, or 4 when lots are on.
            List<KomokuID> result = new List<KomokuID>() {
                KomokuID.SeihinKomoku,          // 製品品目
                KomokuID.ShizaiKomoku,          // 資材品目
            };

            if (base.CurrentCondition.SysInfo.LotOption == OnOffType.On)
            {
                result.Add(KomokuID.SeihinLotKomoku);   // 製品ロット品目
                result.Add(KomokuID.ShizaiLotKomoku);   // 資材ロット品目
            }

            return result;
        }

        /// <summary>
        /// 出力範囲対象IDリストを取得します。
        /// </summary>
        /// <returns>出力範囲対象IDリストのリスト</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // There are ten base entries, plus SeihinKomokuZaikoKomokuTogo when ZaikoKanri is On,
            // plus IoZaikoKomokuTogo always, plus the two lot items when LotOption is On. So the
            // list holds 11 to 14 entries.
            List<KomokuID> result = new List<KomokuID>() {
                KomokuID.None,                          // 指定なし
                KomokuID.SeihinKomoku,                  // 製品品目
                KomokuID.ShizaiKomoku,                  // 資材品目
                KomokuID.TokuisakiKomoku,
                KomokuID.ShiiresakiKomoku,
                KomokuID.SokoKomoku,
                KomokuID.TagmeiKomoku,
                KomokuID.TantoushaKomoku,
                KomokuID.EigyoTantoKomoku,
                KomokuID.KeijouTantoKomoku,
            };

            if (base.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                result.Add(KomokuID.SeihinKomokuZaikoKomokuTogo);   // 品目照合
            }

            result.Add(KomokuID.IoZaikoKomokuTogo);                 // 出庫（在庫）品目照合

            if (base.CurrentCondition.SysInfo.LotOption == OnOffType.On)
            {
                result.Add(KomokuID.SeihinLotKomoku);   // 製品ロット品目
                result.Add(KomokuID.ShizaiLotKomoku);   // 資材ロット品目
            }

            return result;
        }

        /// <summary>
        /// コントロール名、条件タブページタイトルのリストを初期化します。
        /// </summary>
        /// <returns>条件項目リスト辞書</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            var result = new List<KomokuItem>() {                   // 表示管理用テーブル整合性チェックで使用する列名リスト
                new KomokuItem("TreeView"),                         // TreeView用
                new KomokuItem("Nyukabi"),                          // 入荷日
                new KomokuItem("SeihinLotNo"),                      // 製品ロット番号
                new KomokuItem("SeihinLotYukoKigen"),               // 製品欄の有効期限
                new KomokuItem("NyukaSokoCode"),                    // 入荷倉庫コード
                new KomokuItem("Nyukasu"),                          // 入荷数
                new KomokuItem("Haraidashibi"),                     // 払出日
                new KomokuItem("ShizaiKey"),                        // 資材コード&資材名
                new KomokuItem("SeihinKey"),                        // 製品コード&製品名
                new KomokuItem("DenpyoNo"),                         // 伝票No
                new KomokuItem("Irisu"),                            // 製品入数
                new KomokuItem("SyukaSokoCode"),                    // 出荷倉庫コード
                new KomokuItem("Haraidashisu"),                     // 払出数
                new KomokuItem("Tani"),                             // 製品単位
                new KomokuItem("GenTanka"),                         // 原料単価
                new KomokuItem("Kingaku"),                          // 原料金額
                new KomokuItem("SizaiLotNo"),                       // 資材ロット番号
                new KomokuItem("SizaiLotYukoKigen"),                // 資材欄の有効期限
            };

            return result;
        }

        /// <summary>
        /// 表示データ処理で使用する状態オブジェクトを生成します。
        /// </summary>
        /// <param name="condition">出力条件オブジェクト</param>
        /// <param name="outputCondition">共通制御で使用する出力条件</param>
        /// <returns>表示データ処理で使用する状態オブジェクト</returns>
        protected override PelrinixReportControllerBase<BES2500Condition>.OutputWorkerStateBase
            CreateDisplayViewState(BES2500Condition condition, OutputConditionEx outputCondition)
        {
            // The DisplayViewState getter and ExecuteOutputHelper both cast the base state to
            // OutputWorkerState, which holds for states created here.
            return new ReportController.OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// レポートの計算処理を実行します。
        /// </summary>
        /// <param name="condition">帳票出力条件</param>
        /// <returns>帳票の計算処理結果</returns>
        protected override BaseFramework.BusinessResult CalculateOutput(BES2500Condition condition)
        {
            // Makes the same proxy call as OutputHelper. ReflectedViewDocument expects its result
            // to be the list-typed BusinessEntityResult.
            return CPS2500Factory.Create().CalculateOutput(CallerId, condition);
        }

        /// <summary>
        /// 集計結果を表示用ドキュメントに反映します。
        /// </summary>
        /// <param name="view">表示用ドキュメント</param>
        /// <param name="resultBase">集計結果</param>
        /// <param name="state">状態オブジェクト</param>
        protected override void ReflectedViewDocument(IViewDocument view,
            BaseFramework.BusinessResult resultBase, object state)
        {
            // The as-cast relies on CalculateOutput returning the list-typed result.
            BusinessEntityResult result = resultBase as BusinessEntityResult;
            ViewDocument vd = (ViewDocument)view;

            // Clearing before the null check means a result without Target leaves AllResult empty
            // instead of keeping rows from an earlier run.
            vd.AllResult.Clear();

            if (result.Target == null)
            {
                return;
            }

            vd.AllResult.AddRange(result.Target);
        }

        /// <summary>
        /// 表示中の帳票データから対象の行を取得します。
        /// </summary>
        /// <param name="key1">キー1コード</param>
        /// <returns>対象の行のリスト</returns>
        public List<BES2500> FindDisplayEntity(string key1)
        {
            // A null key1 returns every row except the KikanTotal total, so BunruiTotal subtotals
            // are kept. Any other key returns rows whose Key1Code equals it by string equality,
            // with both total kinds excluded. ToList always yields a new list, which is empty when
            // nothing matches.
            List<BES2500> findList = null;
            if (key1 == null)
            {
                // 対象列なしで現在作成してる帳票リストを対象とする
                findList = DisplayViewState.ViewDocument.AllResult.Where((be) => be.DataKubun != BES2500.DataKubunType.KikanTotal).ToList();
            }
            else
            {
                findList = DisplayViewState.ViewDocument.AllResult.Where((be) => be.Key1Code == key1
                                                                              && be.DataKubun != BES2500.DataKubunType.BunruiTotal
                                                                              && be.DataKubun != BES2500.DataKubunType.KikanTotal).ToList();
            }

            return findList;
        }

        /// <summary>
        /// 帳票文書を取得します。
        /// </summary>
        /// <returns>帳票文書</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            return new S2500OutputDocument();
        }

        /// <summary>
        /// Executes the helper.
        /// </summary>
        /// <param name="context">WaitContext.</param>
        /// <param name="workerState">OutputWorkerStateBase.</param>
        /// <param name="outputEngine">OutputEngine.</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // The engine itself is passed as the document, with AddEntityList as the adder. A
            // false result from OutputHelper (cancel, error status or failed execution) sets
            // outputEngine.Cancel.
            if (!this.OutputHelper(context, (OutputWorkerState)workerState,
                    outputEngine, AddEntityList)) outputEngine.Cancel = true;
        }

        /// <summary>
        /// 帳票ワークを処理する他、処理された帳票ワークを処理する補助機能です。
        /// </summary>
        /// <typeparam name="T">一覧ビューまたはファイルストリーム</typeparam>
        /// <param name="context">ワーカー スレッドから公開できるCancelプロパティなどを参照するコンテキスト</param>
        /// <param name="state">帳票処理中の当該出力処理に必要な状態情報</param>
        /// <param name="document">一覧または印刷のビュードキュメント</param>
        /// <param name="addS2500List">帳票ワークに見出し、明細、集計の
        /// 展開された、ルール文書行オブジェクトのコレクションを追加するデリゲート</param>
        /// <returns>true:正常終了  false:集計結果ゼロ&続行なし</returns>
        private bool OutputHelper<T>(WaitContext context,
            OutputWorkerState state, T document,
            Func<T, List<BES2500>, bool> addS2500List)
        {
            // result stays false until the final step, so every early return reports failure.
            bool result = false;

            BES2500Condition beCondition = state.Condition;
            OutputConditionEx outputCondition = state.OutputCondition;

            // Cancel is checked before the proxy call, after it, and after rows are added. A
            // cancel during the calculation is seen only once the call returns, and a cancel after
            // AddEntityList has executed the document still returns false.
            if (context.Cancel) return result;

            // 帳票集計
            BusinessEntityResult ber = CPS2500Factory.Create()
                .CalculateOutput(CallerId, beCondition);

            // キャンセル
            if (context.Cancel) return result;

            // 集計毎の帳票ワーク追加
            if (ber.Status == BaseFramework.BusinessStatus.Ok)
            {
                OutputEngine outputEngine = state.OutputEngine;

                // A false from the adder returns false without setting ErrorInfo, unlike the Error
                // branch.
                if (!addS2500List(document, ber.Target)) return result;
            }
            else if (ber.Status == BaseFramework.BusinessStatus.Error)
            {
                // The whole error result is kept on the state for the caller. A status that is
                // neither Ok nor Error adds no rows and still returns true if not cancelled.
                state.ErrorInfo = ber;
                return result;
            }

            // キャンセル
            if (context.Cancel) return result;

            result = true;
            return result;
        }

        /// <summary>
        /// 印刷設計
        /// </summary>
        /// <returns>OutputDesignLayout</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string designName;
            // SeihinKomoku and SeihinLotKomoku take the product design, and every other Key2 takes
            // the material design. GetOutputDesignLayoutExcel and GetKey3CodeMei use the same
            // split.
            if ((CurrentCondition.Key2 == KomokuID.SeihinKomoku) ||
                (CurrentCondition.Key2 == KomokuID.SeihinLotKomoku))
                designName = "TORMETO.Pelrinix.S2500.Seihin.OutputDesign";
            else
                designName = "TORMETO.Pelrinix.S2500.Shizai.OutputDesign";

            LayoutEditorS2500 layoutEdit = new LayoutEditorS2500(CurrentCondition);
            return layoutEdit.Edit(CallerId, designName);
        }

        /// <summary>
        /// 出力文書に明細を転記する。
        /// </summary>
        /// <param name="engine">DataSource.Items添加側 帳票文書</param>
        /// <param name="addList">DataSource.Items追加用差分リスト</param>
        /// <returns>true:正常終了  false:添加失敗</returns>
        private bool AddEntityList(OutputEngine engine, List<BES2500> addList)
        {
            // Each BES2500 becomes an S2500OutputEntity whose caption fields are filled by
            // DataKubun. The entities are added to the engine's document, which is then executed,
            // and true means the execution status was Ok. A null addList adds no records, but the
            // document is still executed.
            List<S2500OutputEntity> outputTarget = new List<S2500OutputEntity>();

            // The condition is the first element of the document header cast to a list of
            // BES2500Condition, so the header must hold at least one condition.
            BES2500Condition condition = ((List<BES2500Condition>)engine.Document.Header)[0];  // 条件
            bool isExcel = (engine.DocumentHeader.OutputType == BaseFramework.OutputType.Excel); // 出力形態

            if (addList != null)
            {
                addList.ForEach((S2500) =>
                {
                    S2500OutputEntity soe = new S2500OutputEntity(S2500);

                    switch (soe.DataKubun)
                    {
                    case BES2500.DataKubunType.EntityData:          // 明細行
                        // For Excel output, the break comes before outputTarget.Add, so detail
                        // rows are not added here at all; only headings and totals reach the
                        // document.
                        if (isExcel) break;
                        // Lot keys are captioned by EditLotCaption with the condition's SysInfo,
                        // and other keys by EditCode with the controller's SysInfo. Both are
                        // prefixed with "■", so Key2 SeihinKomoku gives "■" plus
                        // EditCode(SeihinKomoku, SysInfo, Key2Code, Key2Mei1, null).
                        if (condition.Key2 == KomokuID.SeihinLotKomoku || condition.Key2 == KomokuID.ShizaiLotKomoku)
                        {
                            soe.Key2Title = "■" + KomokuEdit.EditLotCaption(condition.Key2, condition.SysInfo, soe.Key2Code, soe.Key2Mei1);
                        }
                        else
                        {
                            soe.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, SysInfo, soe.Key2Code, soe.Key2Mei1, null);
                        }
                        outputTarget.Add(soe);
                        break;

                    case BES2500.DataKubunType.DataKomokuMidashi:   // 製品資材品目の見出し
                        // GetKey3CodeMei can return null, leaving Key3CodeMei1 null on the
                        // heading.
                        soe.Key3CodeMei1 = GetKey3CodeMei(condition, S2500);
                        outputTarget.Add(soe);
                        break;

                    case BES2500.DataKubunType.DataKomokuTotal:     // 製品資材品目の小計
                        // Plain product or material keys get a fixed spaced literal. Lot keys fall
                        // to the default branch and use EditBunruiId's caption with trailing
                        // spaces trimmed.
                        switch (condition.Key2)
                        {
                        case KomokuID.SeihinKomoku:
                            soe.Key2TotalCaption = "製   品   ";
                            break;
                        case KomokuID.ShizaiKomoku:
                            soe.Key2TotalCaption = "資   材   ";
                            break;
                        default:
                            soe.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, SysInfo, true).TrimEnd();
                            break;
                        }
                        outputTarget.Add(soe);
                        break;

                    case BES2500.DataKubunType.BunruiTotal:         // 集計指定の小計
                        // The Key1 subtotal caption is EditBunruiId for Key1 with trailing spaces
                        // trimmed.
                        soe.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, SysInfo, true).TrimEnd();
                        outputTarget.Add(soe);
                        break;

                    // Grand totals are added unchanged. A DataKubun not listed in this switch is
                    // dropped from the output.
                    case BES2500.DataKubunType.KikanTotal:          // 合計
                        outputTarget.Add(soe);
                        break;
                    }
                });
            }

            // 印刷ライン生成
            engine.Document.AddRecords(outputTarget);

            // ページモードで出力
            return engine.ExecuteCurrentDocument().Status == BaseFramework.BusinessStatus.Ok;
        }

        /// <summary>
        /// 製品資材コード名称結合
        /// </summary>
        /// <param name="beCondition">出力条件</param>
        /// <param name="dataRow">帳票データ</param>
        /// <returns>名称結合文字列</returns>
        private string GetKey3CodeMei(BES2500Condition beCondition, BES2500 dataRow)
        {
            string Key3CodeMei = null;

            // For product keys, the heading shows the material: EditCode of the material code and
            // name when IsShizaiCode is set, otherwise the name alone. For material keys, the
            // product text depends on the IsSeihinCode and IsSeihinMei pair.
            if (beCondition.Key2 == KomokuID.SeihinKomoku || beCondition.Key2 == KomokuID.SeihinLotKomoku)
            {
                if (beCondition.IsShizaiCode)
                {
                    Key3CodeMei = KomokuEdit.EditCode(KomokuID.ShizaiKomoku,
                        beCondition.SysInfo, dataRow.ShizaiCode, dataRow.ShizaiMei);
                }
                else
                {
                    Key3CodeMei = dataRow.ShizaiMei;
                }
            }
            else if (beCondition.IsSeihinCode && beCondition.IsSeihinMei)
            {
                // 製品コードと名称表示する場合
                Key3CodeMei = KomokuEdit.EditCode(KomokuID.SeihinKomoku,
                    beCondition.SysInfo, dataRow.SeihinCode, dataRow.SeihinMeiSyohin);
            }
            else if (!beCondition.IsSeihinCode && beCondition.IsSeihinMei)
            {
                // 名称のみ表示する場合
                Key3CodeMei = dataRow.SeihinMeiSyohin;
            }
            else if (beCondition.IsSeihinCode && !beCondition.IsSeihinMei)
            {
                // 製品コードのみ表示する場合
                Key3CodeMei = KomokuEdit.EditCode(KomokuID.SeihinKomoku,
                    beCondition.SysInfo, dataRow.SeihinCode, null);
            }

            // With a material key and both IsSeihinCode and IsSeihinMei false, no branch matches
            // and null is returned.
            return Key3CodeMei;
        }

        /// <summary>
        /// 設定条件に従って色を設定
        /// </summary>
        /// <param name="outputEngine">帳票文書</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // This needs at least nine ColorSetting entries, and the layout must define the Line
            // pen and the named color types. Indexes 3 and 6 are skipped.
            outputEngine.DesignLayout.PenTypes["Line"].Color = base.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = base.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = base.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = base.OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = base.OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = base.OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = base.OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// EXCELデザイン情報を取得
        /// </summary>
        /// <returns>OutputDesignLayout</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Uses the same product/material split as the print design, but fetches the Excel
            // design directly through GetDesign without LayoutEditorS2500.
            if (CurrentCondition.Key2 == KomokuID.SeihinKomoku || CurrentCondition.Key2 == KomokuID.SeihinLotKomoku)
            {
                return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.S2500.Seihin.ExcelDesign");
            }
            return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.S2500.Shizai.ExcelDesign");
        }

        /// <summary>
        /// Returns a list of control names invisible to the view
        /// </summary>
        /// <returns>A list of control names invisible to the view</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            List<string> result = new List<string>();

            // 指定なし
            if (CurrentCondition.Key1 == KomokuID.None)
            {
                // With no Key1 item, the Key1 code and name columns are hidden.
                result.Add("ColKey1Code");
                result.Add("ColKey1Mei1");
            }

            // 在庫管理しない
            if (SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // Both warehouse columns are hidden whenever inventory management is off, whatever
                // Key2 is.
                result.Add("ColSokoCodeSeihin");    // 倉庫コード
                result.Add("ColSokoCodeShizai");    // 倉庫コード
            }

            // Only the four product and material Key2 values have branches, and any other Key2
            // adds nothing more. ColDenpyoNoSeihin is shared: the product view hides it by
            // IsDenpyoNoSeihin and the material view by IsDenpyoNoShizai.
            switch (CurrentCondition.Key2)
            {
                case KomokuID.SeihinKomoku:
                case KomokuID.SeihinLotKomoku:
                    // 製品ロット管理しない
                    if (CurrentCondition.SysInfo.LotOption == OnOffType.Off)
                    {
                        result.Add("ColSeihinLotNo");       // 製品ロット番号
                        result.Add("ColSeihinLotLimit");    // 製品ロット有効期限
                    }

                    if (!CurrentCondition.IsDenpyoNoSeihin)
                    {
                        result.Add("ColDenpyoNoSeihin");    // 伝票No
                    }

                    if (!CurrentCondition.IsShizaiCode)
                    {
                        result.Add("ColShizaiCode");   // 資材品目 コード
                    }
                    if (!CurrentCondition.IsIrisuSeihin)
                    {
                        result.Add("ColIrisu");     // 入数
                    }
                    if (!CurrentCondition.IsTaniSeihin)
                    {
                        result.Add("ColTani");      // 単位
                    }

                    if (!CurrentCondition.IsTankaKingakuSeihin)
                    {
                        result.Add("ColGenTanka");      // 単価
                        result.Add("ColKingaku");       // 金額
                    }

                    // Material lot columns in the product view hide when lots are off or their
                    // flag is off. Example: with LotOption On and IsShizaiLotNoSeihin false,
                    // ColShizaiLotNo is hidden, while ColShizaiLotLimit depends only on
                    // IsShizaiLotYukoKigenSeihin.
                    if ((CurrentCondition.SysInfo.LotOption == OnOffType.Off) ||
                            (!CurrentCondition.IsShizaiLotNoSeihin))
                    {
                        result.Add("ColShizaiLotNo");       // 資材ロット番号
                    }

                    if ((CurrentCondition.SysInfo.LotOption == OnOffType.Off) ||
                            (!CurrentCondition.IsShizaiLotYukoKigenSeihin))
                    {
                        result.Add("ColShizaiLotLimit");    // 資材ロット有効期限
                    }
                    break;

                case KomokuID.ShizaiKomoku:
                case KomokuID.ShizaiLotKomoku:
                    // 資材ロット管理しない
                    if (CurrentCondition.SysInfo.LotOption == OnOffType.Off)
                    {
                        result.Add("ColShizaiLotNo");       // 資材ロット番号
                        result.Add("ColShizaiLotLimit");    // 資材ロット有効期限
                    }

                    if (!CurrentCondition.IsIrisuShizai)
                    {
                        result.Add("ColIrisu");     // 入数
                    }
                    if (!CurrentCondition.IsTaniShizai)
                    {
                        result.Add("ColTani");      // 単位
                    }

                    if (!CurrentCondition.IsTankaKingakuShizai)
                    {
                        result.Add("ColGenTanka");      // 単価
                        result.Add("ColKingaku");       // 金額
                    }

                    if (!CurrentCondition.IsSeihinCode)
                    {
                        result.Add("ColSeihinCodeSyohin");  // 製品品目 コード
                    }
                    if (!CurrentCondition.IsNyukabi)
                    {
                        result.Add("ColNyukabi");           // 入荷日
                    }
                    if (!CurrentCondition.IsDenpyoNoShizai)
                    {
                        result.Add("ColDenpyoNoSeihin");    // 伝票No
                    }
                    if (!CurrentCondition.IsNyukasu)
                    {
                        result.Add("ColNyukasu");           // 入荷数
                    }

                    // This mirrors the product branch: product lot columns hide when lots are off
                    // or when the Shizai-suffixed flag is off.
                    if ((CurrentCondition.SysInfo.LotOption == OnOffType.Off) ||
                            (!CurrentCondition.IsSeihinLotNoShizai))
                    {
                        result.Add("ColSeihinLotNo");       // 製品ロット番号
                    }

                    if ((CurrentCondition.SysInfo.LotOption == OnOffType.Off) ||
                            (!CurrentCondition.IsSeihinLotYukoKigenShizai))
                    {
                        result.Add("ColSeihinLotLimit");    // 製品ロット有効期限
                    }
                    break;
            }

            return result;
        }
    }
}
