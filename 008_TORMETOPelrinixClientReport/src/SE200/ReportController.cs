/*
 * Builds one report controller shared by two ledger programs, SD200 and SE200, and picks which one
 * from the client's program id. InitializeConditionData stores that choice in m_AzuDataType and
 * Torihikisaki. Nearly every other override reads it: the proxy factory it calls, the condition
 * dialog, the key and range lists, the hidden columns and the summary title. On output,
 * OutputHelper runs the calculation and hands the rows to a delegate that fills and runs an
 * SE200OutputDocument. A cancel check runs between steps, and any false result cancels the engine.
 * ViewDocument keeps two lists for the screen: the rows as received, and cloned rows used for
 * display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SE200
{
    #region class ReportController

    /// <summary>
    /// 預り品受払帳(SD200)/仮出荷受払帳(SE200) のレポートコントローラです。
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BESE200Condition>
    {
        #region フィールド

        /// <summary>
        /// 処理状態
        /// </summary>
        private AzuDataType m_AzuDataType;

        #endregion

        #region プロパティ

        /// <summary>
        /// 画面表示処理用のデータを取得・設定します。
        /// </summary>
        private new OutputWorkerState DisplayViewState
        {
            // Hard cast: works only when the base holds an OutputWorkerState, which
            // CreateDisplayViewState in this class supplies; any other type throws
            // InvalidCastException.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// 第8キー区分。
        /// </summary>
        public KomokuID Torihikisaki
        {
            // Assigned only in InitializeConditionData: Key1TorihikisakiName for SD200 and
            // Key1MeigiCode otherwise. It feeds ColorItemName and the second entry of
            // GetOutputRangeIDList.
            get;
            private set;
        }

        /// <summary>
        /// メインフォームを取得します。
        /// </summary>
        public new MainForm MainForm
        {
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>
        /// Returns 16 comma-separated color slot names whose positions match the ColorSetting
        /// indexes used in SetColor: 0 line, 1 title, 2 detail, 3 management-number total, 4 Key2,
        /// 5 Key1, 6 warehouse, 8 minus. Slot 7 and slots 9 to 15 are empty names.
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // Only slot 4's label changes with the program. With Torihikisaki ==
                // Key1TorihikisakiName (SD200) it reads "商品名／商品計"; otherwise it reads "別名／別計".
                string strTorihiki = (this.Torihikisaki == KomokuID.Key1TorihikisakiName) ? "商品名／商品計" : "別名／別計";

                return "罫線,タイトル行,明細行,管理No計," + strTorihiki + ",毎名／毎計,倉庫名／倉庫計,,マイナス値,,,,,,,";
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 使用するメインフォームと、
        /// メインフォームが所有する IContainer を指定して、
        /// レポートコントローラを初期化します。
        /// </summary>
        /// <param name="mainForm">メインフォーム。</param>
        /// <param name="container">コンテナ。</param>
        /// <exception cref="ArgumentNullException">引数 mainForm が null です。</exception>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
        }

        #endregion

        #region Load	

        /// <summary>
        /// コントローラが登録された後、初めてフォームが作成・表示される前に
        /// なにをすべきかを定義します。
        /// </summary>
        /// <returns>ロードされたかどうか。</returns>
        public override bool Load()
        {
            // The base result is kept and returned as is. The dialog and output flags below are
            // set even when the base returns false.
            Boolean ret = base.Load();

            //条件画面の作成
            this.m_ConditionDialog = (this.m_AzuDataType != AzuDataType.SE200)
                                        ? (PelrinixReportConditionDialogBase)new SD200.ConditionDialog(this)
                                        : (PelrinixReportConditionDialogBase)new ConditionDialog(this);

            // Text-file output and the tabular option are turned off for both programs after the
            // base load.
            this.OutputCondition.TextFileVisible = false;
            this.OutputCondition.TabularEnabled = false;

            return ret;
        }
        #endregion

        #region AMC関連
        /// <summary>
        /// 管理マスタを取得します。
        /// </summary>
        /// <returns>ロードするAMCの一覧。</returns>
        protected override BusinessEntityResult<System.Collections.Generic.List<BEAMC>> GetAMC()
        {
            // Every server call in this class dispatches this way: SD200 goes to the SD200 proxy,
            // and any other value goes to the SE200 proxy.
            if (m_AzuDataType == AzuDataType.SD200)
            {
                return CPSD200Factory.Create().LoadPelrinixApp(this.CallerId);
            }

            return CPSE200Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// 顧客アプリケーションの管理マスタを保存する。(TORMETO.Pelrinix.BusinessEntity.BESE200Condition対応)
        /// </summary>
        /// <param name="amcList">管理マスタを含んだBEAMC(List).</param>
        protected override void SaveAMC(System.Collections.Generic.List<BEAMC> amcList)
        {
            // Saves through the same proxy that GetAMC loaded from, so the management master is
            // written back for the program it came from.
            if (m_AzuDataType == AzuDataType.SD200)
            {
                CPSD200Factory.Create().SavePelrinixApp(this.CallerId, amcList);
            }
            else
            {
                CPSE200Factory.Create().SavePelrinixApp(this.CallerId, amcList);
            }
        }
        #endregion

        #region InitializeConditionData

        /// <summary>
        /// 条件データを初期化.
        /// </summary>
        /// <returns>処理結果</returns>
        protected override Boolean InitializeConditionData()
        {
            // Any program id other than exactly "SD200" is treated as SE200. The type is set
            // before the base call, so any of this class's overrides that the base reaches during
            // initialization already see the right program.
            if (this.ClientInfo.ProgramId == "SD200")
            {
                this.m_AzuDataType = AzuDataType.SD200;
                this.Torihikisaki = KomokuID.Key1TorihikisakiName;
            }
            else
            {
                this.m_AzuDataType = AzuDataType.SE200;
                this.Torihikisaki = KomokuID.Key1MeigiCode;
            }

            // If the base fails, the lot clean-up below is skipped and false is returned.
            // m_AzuDataType and Torihikisaki stay assigned.
            if (!base.InitializeConditionData())
            {
                return false;
            }

            #region ロット番号オプションがOFFの場合のキー「商品別ロット」の取り扱い

            // Clears lot-based settings that cannot apply without the lot option. For example,
            // Key1 = SokoCode, Key2 = Key2ShohinLot and Hani2 = Key2ShohinLot become Key1 =
            // KomokuIDNothing, Key2 = Key2ShohinName and Hani2 = KomokuIDNothing.
            if (this.SysInfo.LotOption == OnOffType.Off)
            {
                this.ConditionCollection.ForEach(delegate(BESE200Condition condition)
                {
                    //「商品別ロット」→「商品名」への変換
                    if (condition.Key2 == KomokuID.Key2ShohinLot ||
                        condition.Key2 == KomokuID.Key2MeigiCode)
                    {
                        // This also runs for Key2MeigiCode, not only for the lot key, and in both
                        // cases it clears Key1 as well as replacing Key2.
                        condition.Key1 = KomokuID.KomokuIDNothing;
                        condition.Key2 = KomokuID.Key2ShohinName;
                    }

                    //値域１が「商品別ロット」場合
                    if (condition.Hani1 == KomokuID.Key2ShohinLot)
                    {
                        // Each of the three range slots is checked on its own, so several can be
                        // cleared in one condition.
                        condition.Hani1 = KomokuID.KomokuIDNothing;
                    }

                    //値域２が「商品別ロット」場合
                    if (condition.Hani2 == KomokuID.Key2ShohinLot)
                    {
                        condition.Hani2 = KomokuID.KomokuIDNothing;
                    }

                    //値域３が「商品別ロット」場合
                    if (condition.Hani3 == KomokuID.Key2ShohinLot)
                    {
                        condition.Hani3 = KomokuID.KomokuIDNothing;
                    }
                });
            }

            #endregion

            return true;
        }

        #region ユティリティメソッド

        /// <summary>
        /// 編集された表示データを生成して返します。
        /// </summary>
        /// <param name="beSE200Collection">元のデータ。</param>
        /// <returns>複製した表示データ。</returns>
        public List<BESE200> CreateDisplayData(List<BESE200> beSE200Collection)
        {
            // Builds a new list of the same length holding each entity's Clone() in the original
            // order. An empty input gives an empty list.
            System.Collections.Generic.List<BESE200> cloneCollection = new List<BESE200>();
            beSE200Collection.ForEach(delegate(BESE200 entity)
            {
                cloneCollection.Add(entity.Clone());
            });
            return cloneCollection;
        }
        #endregion

        /// <summary>
        /// 検索条件を作成します。
        /// </summary>
        /// <param name="amcCollection">管理データ。</param>
        /// <returns>検索条件。</returns>
        protected override System.Collections.Generic.List<BESE200Condition> CreateConditionList(System.Collections.Generic.List<BEAMC> amcCollection)
        {
            // 基底クラスのメソッドを呼び出す。
            System.Collections.Generic.List<BESE200Condition> sc200ConditionCollection = base.CreateConditionList(amcCollection);

            // 預りデータ区分を設定する。
            sc200ConditionCollection.ForEach(
                delegate(BESE200Condition condition)
                {
                    // Every condition produced by the base carries this program's type, so it
                    // travels with the condition to CalculateOutput and the proxies.
                    condition.AzuDataType = m_AzuDataType;
                }
            );

            return sc200ConditionCollection;
        }

        /// <summary>
        /// 「第１キー」の選択肢を取得します。
        /// </summary>
        /// <returns>「第１キー」の選択肢</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // The first-key choices are the same for both programs. KomokuIDNothing is first,
            // giving a "no key" option.
            return new System.Collections.Generic.List<KomokuID>
            {
                KomokuID.KomokuIDNothing,
                KomokuID.SokoCode,
                KomokuID.PelrinixKubun,
                KomokuID.TorihikiKubun,
                KomokuID.KomokuName01,
                KomokuID.KomokuName02
            };
        }

        /// <summary>
        /// 「第２キー」の選択肢を取得します。
        /// </summary>
        /// <returns>「第２キー」の選択肢</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // SD200 gets an empty list, so it offers no second-key choices. Otherwise three are
            // offered: product name, product lot and the meigi code.
            return (this.m_AzuDataType != AzuDataType.SD200)
                 ? new System.Collections.Generic.List<KomokuID>
                    {
                        KomokuID.Key2ShohinName,
                        KomokuID.Key2ShohinLot,
                        KomokuID.Key2MeigiCode
                    }
                 : new System.Collections.Generic.List<KomokuID>();
        }

        /// <summary>
        /// 出力範囲の選択肢を作ります。
        /// </summary>
        /// <returns>出力範囲の選択肢</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // For SD200 this has 9 entries, with Key1TorihikisakiName second. For SE200 it has 10:
            // Key1MeigiCode is second and Key2ShohinLot is appended last by the block below.
            List<KomokuID> outputRangeList = new List<KomokuID>
            {
                KomokuID.KomokuIDNothing,
                this.Torihikisaki,
                KomokuID.Key2ShohinName,
                KomokuID.MazuKubun,
                KomokuID.SokoCode,
                KomokuID.PelrinixKubun,
                KomokuID.TorihikiKubun,
                KomokuID.KomokuName01,
                KomokuID.KomokuName02
            };

            #region ロット番号

            // The lot range is added only for SE200. The lot option itself is handled in
            // InitializeConditionData and GetInvisibleTypeList.
            if (this.m_AzuDataType == AzuDataType.SE200)
            {
                outputRangeList.Add(KomokuID.Key2ShohinLot);
            }
            #endregion
            return outputRangeList;
        }

        /// <summary>
        /// 項目付き罫線情報リストを返します。
        /// </summary>
        /// <returns>項目付き罫線情報リスト。</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Ten column items are returned, in this order, for both programs.
            return new List<KomokuItem>
            {
                new KomokuItem("TreeView"),
                new KomokuItem("KanriNo"),
                new KomokuItem("SyukasakiKey"),
                new KomokuItem("LotNo"),
                new KomokuItem("LotYukoKigen"),
                new KomokuItem("Hizuke"),
                new KomokuItem("Syukasu"),
                new KomokuItem("Modorisu"),
                new KomokuItem("Zansu"),
                new KomokuItem("Biko"),
            };
        }

        /// <summary>
        /// 処理状態を作成します。
        /// </summary>
        /// <param name="condition">処理条件。</param>
        /// <param name="outputCondition">出力条件。</param>
        /// <returns>処理状態。</returns>
        protected override PelrinixReportControllerBase<BESE200Condition>.OutputWorkerStateBase
                            CreateDisplayViewState(BESE200Condition condition, OutputConditionEx outputCondition)
        {
            // Pairs with the DisplayViewState cast above. This class's own worker state is what
            // lets ViewDocument be returned as the concrete type.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// レポートジョブを呼び出します。
        /// </summary>
        /// <param name="condition">処理条件。</param>
        /// <returns>処理結果。</returns>
        protected override BusinessResult CalculateOutput(BESE200Condition condition)
        {
            // Dispatches the same way as OutputHelper, which makes its own call for the file path
            // instead of using this method.
            if (this.m_AzuDataType == AzuDataType.SD200)
            {
                return CPSD200Factory.Create().CalculateOutput(this.CallerId, condition);
            }
            else
            {
                return CPSE200Factory.Create().CalculateOutput(this.CallerId, condition);
            }
        }

        /// <summary>
        /// レポートジョブの呼び出し結果を画面表示ドキュメントに反映します。
        /// </summary>
        /// <param name="view">
        /// 操作対象の画面表示ドキュメント。
        /// 当メソッドに渡される値が null になることはありません。
        /// </param>
        /// <param name="resultBase">レポートジョブの呼出結果。</param>
        /// <param name="state">
        /// OutputWorkerStateBaseクラスのインスタンスの参照。
        /// </param>
        /// <remarks>
        /// レポートをサブスレッドで実行中でないことを確認後当メソッドは呼び出される。
        /// </remarks>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // Takes the result as a list-of-BESE200 result. Both document lists are cleared before
            // filling, so a repeated run replaces the rows instead of adding to them.
            BusinessEntityResult<List<BESE200>> result =
                    resultBase as BusinessEntityResult<List<BESE200>>;
            ViewDocument document = (ViewDocument)view;
            document.AllResult.Clear();
            // AllResult receives the same entity objects the job returned.
            document.AllResult.AddRange(result.Target);
            document.ReportResult.Clear();
            // ReportResult receives clones from CreateDisplayData, so display rows are separate
            // objects from those in AllResult.
            document.ReportResult.AddRange(this.CreateDisplayData(result.Target));
        }

        /// <summary>
        /// レポートを実際に作成します。
        /// </summary>
        /// <param name="context">実行のコンテキスト。</param>
        /// <param name="workerState">バックグラウンドで渡された引数。</param>
        /// <param name="outputEngine">出力管理。</param>
        protected override void ExecuteOutputHelper(WaitContext context, PelrinixReportControllerBase<BESE200Condition>.OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // The delegate OutputHelper calls once the calculation succeeds. Here the engine
            // itself is passed as the generic document, so engine and outputEngine are the same
            // object.
            Func<OutputEngine, List<BESE200>, bool> addSE200List = delegate(OutputEngine engine, List<BESE200> reportList)
            {
                SE200OutputDocument document = engine.Document as SE200OutputDocument;

                List<SE200OutputEntity> outputTarget = new List<SE200OutputEntity>();

                //見積データを排除
                if (outputEngine.DocumentHeader.OutputType == OutputType.ExcelConvert)
                {
                    // For Excel conversion, rows whose DataKubun is MitsumoriData are removed from
                    // the list in place, changing the calculation result's Target list itself.
                    // Other output types keep them.
                    reportList.RemoveAll(delegate(BESE200 report)
                    {
                        return report.DataKubun == BESE200.DataKubunType.MitsumoriData;
                    });
                }

                reportList.ForEach(delegate(BESE200 report)
                {
                    // Each remaining row is wrapped one-to-one in an SE200OutputEntity, keeping
                    // the order.
                    outputTarget.Add(new SE200OutputEntity(report));
                });

                // All records are added in one call, and then the document is run. Only an Ok
                // status from ExecuteCurrentDocument counts as success.
                document.AddRecords(outputTarget);
                return (engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok);
            };

            // Any false result, whether from cancellation, a refused calculation, a failed document
            // write or a failed engine run, sets Cancel so no partial document is kept.
            if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, addSE200List))
            {
                // Once Cancel is set on the engine, the caller of this override sees it after the
                // method returns.
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// 明細一覧表の作成を行います。
        /// </summary>
        /// <typeparam name="T">DataDefinitionFormatAttributeを指定したクラスが渡る。</typeparam>
        /// <param name="context">実行のコンテキスト。</param>
        /// <param name="state">バックグラウンドで渡される引数。</param>
        /// <param name="document">渡されたドキュメント。</param>
        /// <param name="addSE200List">レポートジョブ。</param>
        /// <returns>処理結果。</returns>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BESE200>, bool> addSE200List)
        {
            // Starts as false and is set to true only after every step has passed. Each early
            // return therefore reports failure.
            bool result = false;

            //条件を取得
            BESE200Condition condition = state.Condition;
            OutputConditionEx outputCondition = state.OutputCondition;

            #region キャンセル処理

            // The first cancel check runs before any server call, so a cancel made while queued
            // costs no calculation.
            if (context.Cancel)
            {
                return result;
            }

            //メインレポート取得
            BusinessEntityResult<List<BESE200>> calculateResult=new BusinessEntityResult<List<BESE200>>();

            // The initial empty result is always replaced by one of these two calls.
            if (this.m_AzuDataType == AzuDataType.SD200)
            {
                calculateResult = CPSD200Factory.Create().CalculateOutput(this.CallerId, condition);
            }
            else
            {
                calculateResult = CPSE200Factory.Create().CalculateOutput(this.CallerId, condition);
            }

            //--中断処理--
            if (context.Cancel)
            {
                return result;
            }

            //--ファイル出力--
            if (calculateResult.Status == BusinessStatus.Ok)
            {
                // A false from the delegate, whether from a failed document run or a missing
                // document, ends here without setting ErrorInfo.
                if (!addSE200List(document, calculateResult.Target))
                {
                    return result;
                }
            }
            else
            {
                // 集計の断り（キー・出力範囲の項目）は呼び出し側が表示します
                state.ErrorInfo = calculateResult;
                // ErrorInfo is set only on this path. A cancellation leaves it as it was.
                return result;
            }

            //--中断処理--
            if (context.Cancel)
            {
                // The last cancel check catches a cancel made while the document was being
                // written. The run is then reported as failed even though the engine already ran.
                return result;
            }

            // 処理結果を記憶
            result = true;

            return result;
        }

        #endregion

        #region getOutputDocument

        /// <summary>
        /// ドキュメントを取得します。
        /// </summary>
        /// <param name="OutputCondition">出力条件。</param>
        /// <returns>出力ドキュメント。</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The parameter is not read. The document is made from the program type alone.
            return new SE200OutputDocument(this.m_AzuDataType);
        }
        #endregion

        #region セル属性(色)設定

        /// <summary>
        /// 出力条件より、シートに色を設定します。
        /// </summary>
        /// <param name="outputEngine">出力するエンジン。</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            //明細一覧表
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
            // Each ColorSetting index matches a slot position in ColorItemName. Index 4 colors
            // Key2 rows and index 5 colors Key1 rows.
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["KanriNoTotal"].ForeColor = this.OutputCondition.ColorSetting[3];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = this.OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["Souko"].ForeColor = this.OutputCondition.ColorSetting[6];
            // Index 8 matches the "マイナス値" slot. Index 7 is skipped because its slot name in
            // ColorItemName is empty.
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
        }
        #endregion

        #region レイアウト

        /// <summary>
        /// 出力条件からレイアウトを編集して返します。
        /// </summary>
        /// <returns>OutputDesignLayout クラスのインスタンスオブジェクト。</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // Both programs use the same layout key. Differences come from the current condition
            // given to SE200LayoutEditor.
            string objectKey = string.Empty;
            objectKey = "TORMETO.Pelrinix.SDE200.OutputDesign";

            return new SE200LayoutEditor(this.CurrentCondition).Edit(this.CallerId, objectKey);
        }

        /// <summary>
        /// 出力条件からレイアウト(Excel版)を編集して返します。
        /// </summary>
        /// <returns>OutputDesignLayout クラスのインスタンスオブジェクト。</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            string objectKey = string.Empty;
            #region 表示用テンプレート設定
            objectKey = "TORMETO.Pelrinix.SDE200.ExcelDesign";
            #endregion

            // The Excel layout is loaded by key through the base GetDesign, with no
            // condition-based editing.
            return GetDesign(this.CallerId, objectKey);
        }
        #endregion

        #region 表示タイプ
        /// <summary>
        /// 表示タイプの内、非表示タイプを取得します。
        /// </summary>
        /// <returns>非表示タイプ。</returns>
        protected override System.Collections.Generic.List<string> GetInvisibleTypeList()
        {
            // Starts empty, and each rule below adds column names independently. For example,
            // SD200 with Key1 = KomokuIDNothing and Key2 = Key2ShohinName hides ColKey1Code,
            // ColKey1Mei, ColKey2Mei2, ColLotNo and ColLotLimit, plus the two warehouse columns
            // when ZaikoKanri is Off.
            System.Collections.Generic.List<string> invisibleTypeCollection = new System.Collections.Generic.List<string>();

            //倉庫毎案分
            if (this.CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // The warehouse columns are hidden when stock management in the condition's system
                // info is Off.
                invisibleTypeCollection.Add("ColSokoCode");
                invisibleTypeCollection.Add("ColSokoMei");
            }

            //第１キー
            if (this.CurrentCondition.Key1 == KomokuID.KomokuIDNothing || this.CurrentCondition.Key1 == KomokuID.None)
            {
                // Both "no key" values, KomokuIDNothing and None, hide the first-key code and name
                // columns.
                invisibleTypeCollection.Add("ColKey1Code");
                invisibleTypeCollection.Add("ColKey1Mei");
            }

            //第２キー
            if (this.CurrentCondition.Key2 != KomokuID.Key2ShohinLot &&
                this.CurrentCondition.Key2 != KomokuID.Key2MeigiCode)
            {
                // The second name column shows only for the lot and meigi-code second keys.
                invisibleTypeCollection.Add("ColKey2Mei2");
            }

            // Lot columns are hidden when the lot option is Off, and always for SD200.
            if (this.CurrentCondition.SysInfo.LotOption == OnOffType.Off ||
                this.m_AzuDataType == AzuDataType.SD200)
            {
                invisibleTypeCollection.Add("ColLotNo");
                invisibleTypeCollection.Add("ColLotLimit");
            }

            return invisibleTypeCollection;
        }
        #endregion

        /// <summary>
        /// 電子帳簿保存法のサマリを登録する場合の文字列。
        /// </summary>
        /// <param name="condition">処理条件。</param>
        /// <returns>サマリで使用する帳票タイトル。</returns>
        protected override string MakeEDocSummary(BESE200Condition condition)
        {
            // The summary title follows the program type, not the condition passed in.
            switch (m_AzuDataType)
            {
                case AzuDataType.SD200:
                    return "預り品受払帳";

                case AzuDataType.SE200:
                    return "仮出荷受払帳";

                default:
                    // Reached only when m_AzuDataType is neither SD200 nor SE200.
                    throw new InvalidOperationException("m_AzuDataTypeが想定外の値です。");
            }
        }

        #endregion

        #region MyRegion

        #region class OutputWorkerState
        /// <summary>
        /// 預り品受払帳／仮出荷受払帳の処理状態を管理するクラスです。
        /// </summary>
        private class OutputWorkerState : TORMETO.Pelrinix.Common.PelrinixReportControllerBase<BESE200Condition>.OutputWorkerStateBase
        {
            #region プロパティ

            /// <summary>
            /// 表示向けのデータを取得・設定します。
            /// </summary>
            public new ViewDocument ViewDocument
            {
                // Hard cast of the base view document. It relies on CreateViewDocument below
                // returning this class's ViewDocument.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            #endregion

            #region OutputWorkerState成功

            /// <summary>
            /// 指定された条件で初期化します。
            /// </summary>
            /// <param name="condition">条件。</param>
            /// <param name="outputCondition">出力条件。</param>
            public OutputWorkerState(BESE200Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            #endregion

            #region 処理状態の作成

            /// <summary>
            /// ドキュメントを作成します。
            /// </summary>
            /// <returns>ドキュメント。</returns>
            protected override IViewDocument CreateViewDocument()
            {
                // A fresh ViewDocument is created each time, so each worker state has its own pair
                // of empty lists.
                return new ViewDocument();
            }

            #endregion
        }
        #endregion

        #endregion
    }
    #endregion

    #region class ViewDocument

    /// <summary>
    /// 預り品受払帳／仮出荷受払帳の画面向けドキュメント管理クラス。
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<System.Collections.Generic.List<BESE200>>
    {
        /// <summary>
        /// バックグラウンド処理の失敗を通知します。
        /// </summary>
        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// レポートのリストを格納するフィールド。
        /// </summary> 
        private readonly List<BESE200> m_ReportResult = new List<BESE200>();

        /// <summary>
        /// レポートのリストを格納するフィールド。
        /// </summary> 
        private readonly List<BESE200> m_AllResult = new List<BESE200>();

        /// <summary>
        /// レポートのリストを取得します。
        /// </summary>
        public List<BESE200> ReportResult
        {
            // The list object itself is readonly, but callers change its contents directly.
            // ReflectedViewDocument clears and refills it with cloned rows.
            get { return this.m_ReportResult; }
        }

        /// <summary>
        /// レポートのリストを取得します。
        /// </summary>
        public List<BESE200> AllResult
        {
            // Holds the uncloned rows. Both ReflectedViewDocument and ConvertView add to it.
            get { return this.m_AllResult; }
        }

        #region InitializeView

        /// <summary>
        /// スレッド セーフです。
        /// クライアントの初期化処理を行います。
        /// </summary>
        public override void InitializeView()
        {
            // Adds nothing beyond the base initialization.
            base.InitializeView();
        }
        #endregion

        #region ビューの更新
        /// <summary>
        /// View の更新コールバックです。
        /// </summary>
        /// <param name="queuedEntities">キューに入った要素。</param>
        protected override void ConvertView(System.Collections.Generic.Queue<List<BESE200>> queuedEntities)
        {
            // Handles at most one queued list per call. Further items stay in the queue, and an
            // empty queue does nothing.
            if (queuedEntities.Count > 0)
            {
                System.Collections.Generic.List<BESE200> be200List = queuedEntities.Dequeue();

                // The count grows by the size of each dequeued list. For example, lists of 50 and
                // then 30 rows across two calls give 80. ReportResult is not updated here.
                base.AddedRecordCount += be200List.Count;
                this.AllResult.AddRange(be200List);
            }
        }
        #endregion

        #region Failure

        /// <summary>
        /// バックグラウンド処理に失敗したら通知されます。
        /// </summary>
        /// <param name="result">終わった結果。</param>
        public void Failure(TORMETO.BaseFramework.BusinessEntityResult<System.Collections.Generic.List<BESE200>> result)
        {
            // With no subscribers the failure is dropped silently. Otherwise the result is passed
            // in PelrinixReportEventArgs with this document as sender.
            if (this.FailedWithConstraint != null)
            {
                this.FailedWithConstraint(
                    this,
                    new PelrinixReportEventArgs { Result = result });
            }
        }
        #endregion
    }
    #endregion
}
