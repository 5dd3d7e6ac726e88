/*
 * Drives the SA800 report, a list of stock judged to be bad stock. It loads and saves settings
 * through CPSA800Factory and gives every condition the first condition's display digits. It
 * fetches results from the service into the ViewDocument and rebuilds the extra name and spec rows
 * under each product-total row according to the condition's flags. For file output,
 * ExecuteOutputHelper calls OutputHelper with ExecuteOutput as its callback, and GetOutputEntities
 * filters the rows by kind before the engine runs. Each written row is wrapped in
 * SA800OutputEntity, which combines the row, the condition and an Excel flag to produce the
 * caption and name strings the layout binds to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.SA800
{
    /// <summary>
    /// 不良在庫一覧表のコントローラ
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BESA800Condition>
    {
        /// <summary>
        /// 順序区分のリスト
        /// </summary>
        private readonly List<KomokuID> m_JunIDList;

        /// <summary>
        /// 倉庫集計区分のリスト
        /// </summary>
        private readonly List<SokoCalcType> m_SokoSyukeiIDList;

        /// <summary>
        /// 条件選択ダイアログオブジェクト
        /// </summary>
        private ItemSelectDialog m_ItemSelectDialog;

        /// <summary>
        /// 画面設定を取得、設定する
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            // The cast holds because CreateDisplayViewState always creates this nested
            // OutputWorkerState type; a view state of any other type would throw
            // InvalidCastException.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// 色設定の項目名を取得する
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // The names are matched by their position in the comma-separated list. The empty
                // slots keep the positions aligned with SetColor, which reads ColorSetting indices
                // 0, 1, 2, 4, 6 and 8: ruled lines, title row, detail row, the Key2 rows, the
                // warehouse rows and minus values. Indices 3, 5, 7 and 9 onward have blank names
                // and are not read there.
                return "罫線,タイトル行,明細行,,別名／別計,,倉庫名／倉庫計,,マイナス値,,,,,,,";
            }
        }

        /// <summary>
        /// 順序区分のリスト
        /// </summary>
        public List<KomokuID> JunIDList
        {
            // Returns the list instance itself, not a copy. The field is readonly, so it cannot be
            // replaced, but its contents can still be changed.
            get { return m_JunIDList; }
        }

        /// <summary>
        /// 倉庫集計区分のリスト
        /// </summary>
        public List<SokoCalcType> SokoSyukeiIDList
        {
            get { return m_SokoSyukeiIDList; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm">IOutputMainForm</param>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            m_ConditionDialog = new ConditionDialog(this);
            // Both lists are built once per controller instance, after the condition dialog has
            // already been given this controller.
            m_JunIDList = GetJunIDList();
            m_SokoSyukeiIDList = GetSokoSyukeiIDList();

            // One dialog instance is created here and reused on every ShowItemSelectDialog call.
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <returns>true:成功／false:失敗</returns>
        public override bool Load()
        {
            // base.Load runs first so that ConditionCollection is filled. The date default below
            // is applied even when result is false.
            bool result = base.Load();
            base.ConditionCollection.ForEach
            (
                condition =>
                {
                    if (condition.CalcDateTo.IsEmpty())
                    {
                        // Only an empty CalcDateTo is replaced with today, so a saved closing date
                        // survives a reload.
                        condition.CalcDateTo = BaseFramework.IntDate.Today;
                    }
                }
            );

            return result;
        }

        /// <summary>
        /// 帳票データ出力に関する情報の設定
        /// </summary>
        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {
            // テキストファイルを非表示にする
            base.OutputCondition.TextFileVisible = false;
        }

        /// <summary>
        /// 出力条件選択ダイアログを表示する
        /// </summary>
        /// <returns>true: OK／false：Cancel</returns>
        public override DialogResult ShowItemSelectDialog(Form parent)
        {
            // The dialog is modal over parent, and its DialogResult is passed straight back to the
            // caller.
            return m_ItemSelectDialog.ShowDialog(parent);
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        /// <returns>trueなら、処理を継続する</returns>
        public override bool Closing()
        {
            // SA80001以外の出力条件の表示桁をリセットする
            foreach (var condition in ConditionCollection.Where(condition => condition.ProgramKey != "SA80001").ToList())
            {
                // Every condition except the one whose ProgramKey is "SA80001" has its four digit
                // values set to zero before base.Closing runs. The ToList snapshot makes the
                // filtered sequence fixed before any assignment is made.
                condition.SyohinMeiDisplayDigits = 0;
                condition.SyohinMei2DisplayDigits = 0;
                condition.KikakuKatabanDisplayDigits = 0;
                condition.SyohinInfoWidthDigits = 0;
            }

            // The reset must come before this call so that base.Closing sees the zeroed values.
            return base.Closing();

        }

        /// <summary>
        /// アプリ設定情報取得
        /// </summary>
        /// <returns>取得したアプリ設定情報リスト</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Uses the same CallerId as SaveAMC, so the settings read here are the ones saved on
            // exit.
            return CPSA800Factory.Create().LoadPelrinixApp(base.CallerId);
        }

        /// <summary>
        /// アプリ設定情報登録
        /// </summary>
        /// <param name="amcList">登録するアプリ設定情報リスト</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPSA800Factory.Create().SavePelrinixApp(base.CallerId, amcList);
        }

        /// <summary>
        /// 出力条件情報リストへ変換する
        /// </summary>
        /// <param name="amcCollection">アプリ設定情報リスト</param>
        /// <returns>出力条件情報リスト</returns>
        protected override List<BESA800Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // The base conversion must return at least one condition; First throws
            // InvalidOperationException on an empty list.
            List<BESA800Condition> conditionCollection = base.CreateConditionList(amcCollection);

            // 先頭の出力条件から、表示桁情報を取得する。
            BESA800Condition firstCondition = conditionCollection.First();
            // Skip(1) leaves the first condition unchanged and copies its four digit values onto
            // each later one. With three conditions, the second and third both end up with the
            // first one's values.
            foreach (var condition in conditionCollection.Skip(1))
            {
                condition.SyohinMeiDisplayDigits = firstCondition.SyohinMeiDisplayDigits;
                condition.SyohinMei2DisplayDigits = firstCondition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = firstCondition.KikakuKatabanDisplayDigits;
                condition.SyohinInfoWidthDigits = firstCondition.SyohinInfoWidthDigits;
            }
            return conditionCollection;
        }

        /// <summary>
        /// キー1情報リストを取得する
        /// </summary>
        /// <returns>キー1情報リスト</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Key 1 offers no choices, and neither does Key 3.
            return new List<KomokuID>();
        }

        /// <summary>
        /// キー2情報リストを取得する
        /// </summary>
        /// <returns>キー2情報リスト</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // 顧客区分、商品区分、商品グループ、
            // 廃止区分、行事区分、社内者区分、分類｜地域
            return new List<KomokuID>()
            {
                KomokuID.ID00000_KokyakuKubun,
                KomokuID.ID00021_SyohinKubun,
                KomokuID.ID00022_SyohinGroup,
                KomokuID.ID00023_HaisiKubun,
                KomokuID.ID00024_GyojiKubun,
                KomokuID.ID00025_ShanaiKubun,
                KomokuID.ID00132_Bunrui1
            };
        }

        /// <summary>
        /// キー3情報リストを取得する
        /// </summary>
        /// <returns>キー3情報リスト</returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>
        /// 順序情報リストを取得する
        /// </summary>
        /// <returns>順序情報リスト</returns>
        private List<KomokuID> GetJunIDList()
        {
            // Product code is the only sort order offered.
            return new List<KomokuID>()
            {
                KomokuID.ID00020_SyohinCode
            };
        }

        /// <summary>
        /// 倉庫集計区分情報リストを取得する
        /// </summary>
        /// <returns>倉庫集計区分情報リスト</returns>
        private List<SokoCalcType> GetSokoSyukeiIDList()
        {
            // Two warehouse aggregation modes are offered. GetInvisibleTypeList and
            // GetSokoKeiCaption branch on soukousyuukei2 versus soukousyuukei1.
            return new List<SokoCalcType>()
            {
                SokoCalcType.soukousyuukei1,
                SokoCalcType.soukousyuukei2
            };
        }

        /// <summary>
        /// 出力条件選択のリストを取得する
        /// </summary>
        /// <returns>出力条件選択のリスト</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // The output ranges are the Key 2 items plus product code and supplier.
            return new List<KomokuID>()
            {
                KomokuID.ID00000_KokyakuKubun,
                KomokuID.ID00020_SyohinCode,
                KomokuID.ID00070_Shiiresaki,
                KomokuID.ID00021_SyohinKubun,
                KomokuID.ID00022_SyohinGroup,
                KomokuID.ID00023_HaisiKubun,
                KomokuID.ID00024_GyojiKubun,
                KomokuID.ID00025_ShanaiKubun,
                KomokuID.ID00132_Bunrui1
            };
        }

        /// <summary>
        /// 帳票項目列リストを返します
        /// </summary>
        /// <returns>帳票項目列リスト</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem>()
            {
                new KomokuItem("TreeView"),        // 入力状態
                new KomokuItem("SyohinMei"),      // 商品名
                new KomokuItem("Suryo"),      // 数量
                new KomokuItem("Tani"),      // 単位
                new KomokuItem("Tanka"),      // 単価
                new KomokuItem("Kingaku"),      // 金額
                new KomokuItem("Syukabi"),      // 出庫日
                new KomokuItem("LocationNo")
            };
        }

        /// <summary>
        /// 不良在庫一覧表で使用する画面用引数オブジェクトを返します
        /// </summary>
        /// <returns>不良在庫一覧表で使用する画面用引数オブジェクト</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BESA800Condition condition, OutputConditionEx outputCondition)
        {
            // This must create the nested OutputWorkerState; DisplayViewState and
            // ExecuteOutputHelper both cast back to that type.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 帳票サービスを呼び出し、データを取得する。
        /// </summary>
        /// <returns>帳票結果</returns>
        protected override BusinessResult CalculateOutput(BESA800Condition condition)
        {
            return CPSA800Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// <summary>
        /// パフォーマンスビューアに表示すデータを持つViewDocumentへ
        /// 帳票結果resultBaseから取得したデータをセットする。
        /// </summary>
        /// <param name="view">表示用ViewDocument</param>
        /// <param name="resultBase">帳票結果情報</param>
        /// <param name="state">キャンセル状態へのアクセスポイントを持つOutputWorkerState</param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // Both view lists are cleared first, so a result with a null Target leaves the view
            // empty instead of showing rows from the previous run.
            var calculateResult = resultBase as BusinessEntityResult<List<BESA800>>;
            var viewDocument = (ViewDocument)view;
            viewDocument.AllResult.Clear();
            viewDocument.ReportResult.Clear();

            if (calculateResult.Target != null)
            {
                // AllResult keeps the rows exactly as the service returned them, while
                // ReportResult gets the reshaped list from GetDisplayCollection.
                viewDocument.AllResult.AddRange(calculateResult.Target);
                viewDocument.ReportResult.AddRange(GetDisplayCollection(calculateResult.Target));
            }
        }

        /// <summary>
        /// 不良在庫一覧表に出力するデータを作成する
        /// </summary>
        /// <param name="collection">出力対象候補データ</param>
        /// <returns>不良在庫一覧表に出力するデータ</returns>
        public List<BESA800> CreateDisplayData(List<BESA800> collection)
        {
            // Each row is cloned because GetDisplayCollection adds the input entities themselves
            // to its result. Without the clones, the returned list would share row objects with
            // the caller's collection.
            var cloneCollection = new List<BESA800>();
            collection.ForEach(
                be => cloneCollection.Add(be.Clone())
            );
            return GetDisplayCollection(cloneCollection);
        }

        /// <summary>
        /// 不良在庫一覧表へ表示する一覧のデータを作成する
        /// </summary>
        /// <param name="targetCollection">不良在庫一覧表へ表示する一覧のもとになるデータ</param>
        /// <returns>不良在庫一覧表へ表示する一覧のデータ</returns>
        private List<BESA800> GetDisplayCollection(List<BESA800> targetCollection)
        {
            // Drops any existing product-name-2 rows and spec/colour/size rows, then adds fresh
            // ones right after each SyohinKei row according to CurrentCondition, so running it
            // again with different flags does not duplicate them. Example: input [SyohinKei A,
            // SyohinMei2 A, SokoKei] with IsSyohinMei2 true and the three spec flags false gives
            // [SyohinKei A, new SyohinMei2 A, SokoKei]. With all four flags false it gives
            // [SyohinKei A, SokoKei].
            var result = new List<BESA800>();
            var beDisplay = new BESA800();
            // The condition is read once, so every row in this pass uses the same flags.
            var condition = CurrentCondition;
            targetCollection.ForEach(
                entity =>
                {
                    // 商品名2行、規格／色／寸法行は作り直すため除外する
                    if ((entity.DataKubun == BESA800.DataKubunType.SyohinMei2) || (entity.DataKubun == BESA800.DataKubunType.KikakuColorSize))
                    {
                        return;
                    }

                    beDisplay = entity;
                    result.Add(beDisplay);

                    // 商品計レベルに差し込みを行う
                    if (entity.DataKubun == BESA800.DataKubunType.SyohinKei)
                    {
                        // The inserted row copies only SokoCode and the name-2 text; all its other
                        // fields keep the defaults of a new BESA800.
                        if (condition.IsSyohinMei2)
                        {
                            // 商品名2
                            beDisplay = new BESA800()
                            {
                                SokoCode = entity.SokoCode,
                                SyohinMei2 = entity.SyohinMei2,
                                DataKubun = BESA800.DataKubunType.SyohinMei2
                            };
                            result.Add(beDisplay);
                        }
                        // Any one of the three flags produces a single combined row, which carries
                        // all three values whichever flags are on.
                        if (condition.IsKikaku || condition.IsColor || condition.IsSize)
                        {
                            // 規格／色／寸法
                            beDisplay = new BESA800()
                            {
                                SokoCode = entity.SokoCode,
                                KikakuKataban = entity.KikakuKataban,
                                Color = entity.Color,
                                Size = entity.Size,
                                DataKubun = BESA800.DataKubunType.KikakuColorSize
                            };
                            result.Add(beDisplay);
                        }
                    }
                });
            return result;
        }

        /// <summary>
        /// 出力文書を取得する
        /// </summary>
        /// <param name="OutputCondition">出力条件</param>
        /// <returns>出力文書</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The choice depends on the same IsTabular flag that GetOutputDesignLayout uses, so
            // the document type and its layout design agree.
            if (base.OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new ReportOutputDocumentTable();
            }
            return new ReportOutputDocument();
        }

        /// <summary>
        /// 出力処理実行メソッド
        /// </summary>
        /// <param name="context">待機中画面表示データ</param>
        /// <param name="workerState">画面用引数オブジェクト</param>
        /// <param name="outputEngine">エンジン</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // outputEngine itself is passed as the document, and ExecuteOutput as the callback
            // that writes to it. Any false result, whether from cancellation or a failed write,
            // marks the engine cancelled.
            if (!this.OutputHelper(context, (OutputWorkerState)workerState, outputEngine, ExecuteOutput))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// 出力処理状態を取得する
        /// </summary>
        /// <param name="context">待機中画面表示データ</param>
        /// <param name="state">画面用引数オブジェクト</param>
        /// <param name="document">対象文書</param>
        /// <param name="addSA800List">対象文書に情報リストを追加する処理</param>
        /// <returns>true:継続／false:処理中止</returns>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BESA800>, bool> addSA800List)
        {
            // Cancellation is checked before the service call, right after it, and once more at
            // the end, so a cancel during the slow call is noticed before anything is written.
            var condition = state.Condition;

            if (context.Cancel)
            {
                return false;
            }
            // 帳票結果
            var calculateResult = CPSA800Factory.Create().CalculateOutput(this.CallerId, condition);
            if (context.Cancel)
            {
                return false;
            }

            context.MaximumProgressValue = calculateResult.Target.Count;
            // A status other than Ok does not stop processing. The result is stored in
            // state.ErrorInfo for the caller to show, and the method still returns true unless the
            // user cancelled.
            if (calculateResult.Status == BusinessStatus.Ok)
            {
                // 出力用一時テーブル作成
                if (!addSA800List(document, calculateResult.Target))
                {
                    // A false result from the callback is passed up, and ExecuteOutputHelper then
                    // sets the engine's Cancel flag.
                    return false;
                }
            }
            else
            {
                // 集計の断り（キー・出力範囲の項目）は呼び出し側が表示します
                state.ErrorInfo = calculateResult;
            }

            if (context.Cancel)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 帳票出力と帳票印刷処理を実行する。
        /// </summary>
        /// <param name="engine">帳票データベースクラス</param>
        /// <param name="addList">対象文書に情報リストを追加する処理</param>
        /// <returns>true:継続／false:処理中止</returns>
        private bool ExecuteOutput(OutputEngine engine, List<BESA800> addList)
        {
            // The filtered records are added to the engine's current document before it runs. Only
            // an Ok execution status lets the output continue.
            engine.Document.AddRecords(GetOutputEntities(engine, addList));
            return engine.ExecuteCurrentDocument().Status == BaseFramework.BusinessStatus.Ok;
        }

        /// <summary>
        /// 出力用のEntityの配列を返す
        /// </summary>
        /// <param name="engine">データセット</param>
        /// <param name="list">出力対象エンティティのリスト情報</param>
        /// <returns>ビジネスデータエンティティ配列</returns>
        private List<SA800OutputEntity> GetOutputEntities(OutputEngine engine, List<BESA800> list)
        {
            var result = new List<SA800OutputEntity>();
            // Expects the document header to be a list of conditions; only its first entry is used
            // to format the rows.
            var condition = ((List<BESA800Condition>)engine.Document.Header)[0];
            // The Excel flag decides whether SyohinGroup rows are kept, and also blanks several
            // caption and name properties in SA800OutputEntity.
            bool isExcel = (engine.DocumentHeader.OutputType == OutputType.Excel);

            if (list != null)
            {
                list.ForEach(SA800 =>
                {
                    var data = new SA800OutputEntity(SA800, condition, isExcel);
                    // SyohinKei, Key2Kei and SokoKei rows are always written, and SyohinGroup rows
                    // only when not writing to Excel. Every other kind, including SyohinMei2 and
                    // KikakuColorSize, is dropped. Example: for Excel, [SyohinGroup, SyohinKei,
                    // SokoKei] becomes [SyohinKei, SokoKei].
                    switch (data.DataKubun)
                    {
                        case BESA800.DataKubunType.SyohinKei:
                        case BESA800.DataKubunType.Key2Kei:
                        case BESA800.DataKubunType.SokoKei:
                            {
                                result.Add(data);
                                break;
                            }
                        case BESA800.DataKubunType.SyohinGroup:
                            if (!isExcel)
                            {
                                result.Add(data);
                            }
                            break;
                    }
                });
            }
            return result;
        }

        /// <summary>
        /// レイアウトエディタを使って、出力デザインレイアウトを取得する。
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // 集計
            string syukei = string.Empty;

            // The design name depends on IsTabular, and is then opened through LayoutEditorSA800
            // under CallerId.
            if (OutputCondition.OtherOutputCondition.IsTabular)
            {
                // 集計
                syukei = "TORMETO.Pelrinix.SA800.Table.OutputDesign";
            }
            else
            {
                // 集計
                syukei = "TORMETO.Pelrinix.SA800.OutputDesign";
            }

            LayoutEditorSA800 editor = new LayoutEditorSA800(CurrentCondition, OutputCondition, false);

            return editor.Edit(CallerId, syukei);
        }

        /// <summary>
        /// 出力する色を設定する
        /// </summary>
        /// <param name="outputEngine">エンジン</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // 罫線
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            // タイトル行
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            // 明細行
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            // 別名 ／ 別名計
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[4];
            // 倉庫名 ／ 倉庫計
            outputEngine.DesignLayout.ColorTypes["Soko"].ForeColor = OutputCondition.ColorSetting[6];
            // マイナス値
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// Excel出力時のデザインレイアウトを取得する
        /// </summary>
        /// <returns>EXDesign.PcdesignMgw</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel output always uses this one design, whatever IsTabular is set to.
            return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.SA800.ExcelDesign");
        }

        /// <summary>
        /// 見えなくするtype情報リスト
        /// </summary>
        /// <returns>見えなくするtype情報リスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Each check below adds its column names independently. Example: stock management on,
            // soukousyuukei2, Key2 set to customer type, IsScd true and the four name/spec flags
            // false gives ColSokoCode, ColSokoMei, ColKey2Code, ColKey2Mei1, ColKey2Mei2,
            // ColSyohinMei2, ColKikakuKataban, ColColor, ColSize and ColLocationNo.
            List<string> itemList = new List<string>();

            // 倉庫管理なし、または全倉庫で集計する場合
            // ・倉庫コード、倉庫名
            if (SysInfo.ZaikoKanri == RevOnOffType.OFF || CurrentCondition.CalcType == SokoCalcType.soukousyuukei2)
            {
                itemList.Add("ColSokoCode");
                itemList.Add("ColSokoMei");
            }

            // キー２が分類以外の場合
            // ・キー２名称２（顧客区分の場合はキー２コード、キー２名称１も）
            if (CurrentCondition.Key2 != KomokuID.ID00132_Bunrui1)
            {
                // Bunrui1 hides none of the Key2 columns. Customer type hides the code, name 1 and
                // name 2, and every other Key2 value hides only name 2.
                if (CurrentCondition.Key2 == KomokuID.ID00000_KokyakuKubun)
                {
                    itemList.Add("ColKey2Code");
                    itemList.Add("ColKey2Mei1");
                }

                itemList.Add("ColKey2Mei2");
            }

            // 商品コード表示のチェックがＯＦＦの場合
            // ・「商品コード」
            if (!CurrentCondition.IsScd)
            {
                itemList.Add("ColSyohinCode");
            }

            // 商品名２のチェック
            // ・「商品名２」
            if (!CurrentCondition.IsSyohinMei2)
            {
                itemList.Add("ColSyohinMei2");
            }

            // 規格のチェック
            // ・「規格型番」
            if (!CurrentCondition.IsKikaku)
            {
                itemList.Add("ColKikakuKataban");
            }

            // 色のチェック
            // ・「色」
            if (!CurrentCondition.IsColor)
            {
                itemList.Add("ColColor");
            }

            // 寸法のチェック
            // ・「寸法」
            if (!CurrentCondition.IsSize)
            {
                itemList.Add("ColSize");
            }

            // 倉庫管理あり、且つ全倉庫で集計する場合
            // ・「ロケーションNo」
            if ((CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.ON)
                && (CurrentCondition.CalcType == SokoCalcType.soukousyuukei2))
            {
                // The location number is hidden only when stock management is on and all
                // warehouses are aggregated together. With stock management off, this check adds
                // nothing.
                itemList.Add("ColLocationNo");
            }

            return itemList;
        }

        /// <summary>
        /// 電子保存用の摘要を作成し、返す
        /// </summary>
        /// <returns>作成した摘要</returns>
        protected override string MakeEDocSummary(BESA800Condition condition)
        {
            // The summary is fixed text; condition is not used.
            return "不良在庫一覧表";
        }

        #region  画面用引数オブジェクト
        /// <summary>
        /// 不良在庫一覧表で使用する画面用引数オブジェクト
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// 不良在庫一覧表が利用するデータの参照、変更処理
            /// </summary>
            new public ViewDocument ViewDocument
            {
                // The cast holds because CreateViewDocument below always creates this ViewDocument
                // type.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="condition">不良在庫一覧表の帳票条件</param>
            /// <param name="iOutputCondition">不良在庫一覧表の設定情報</param>
            public OutputWorkerState(BESA800Condition condition, OutputConditionEx iOutputCondition)
                : base(condition, iOutputCondition)
            {

            }

            /// <summary>
            /// 不良在庫一覧表で使用するデータを持つ、ViewDocument を作成して返す
            /// </summary>
            /// <returns></returns>
            protected override IViewDocument CreateViewDocument()
            {
                // ReflectedViewDocument casts the view back to this type, so the two must stay the
                // same type.
                return new ViewDocument();
            }
        }
        #endregion // 画面用引数オブジェクト
    }

    /// <summary>
    /// 帳票出力用のデータクラス
    /// </summary>
    public class SA800OutputEntity : BESA800, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// 出力条件を保持する
        /// </summary>
        private readonly BESA800Condition m_Condition;

        /// <summary>
        /// Excel出力中か？
        /// エンティティの出力調整に使用する
        /// True:EXCELによる出力する
        /// False:EXCELによる出力しない
        /// </summary>
        private readonly bool m_IsExcel;

        /// <summary>
        /// 出力対象エンティティ、出力条件の情報を渡し、初期化する
        /// </summary>
        /// <param name="target">出力対象エンティティ</param>
        /// <param name="condition">出力条件</param>
        /// <param name="isExcel">Excel出力中か？</param>
        public SA800OutputEntity(BESA800 target, BESA800Condition condition, bool isExcel)
            : this(target)
        {
            // The chained constructor copies the row first; the condition and Excel flag are then
            // stored for the properties below. Those properties read m_Condition, so they need an
            // entity built through this constructor.
            this.m_Condition = condition;
            this.m_IsExcel = isExcel;
        }

        /// <summary>
        /// 行がANYレベルだった場合、含めるレベルを保持するリスト
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        /// <summary>
        /// 出力対象エンティティを初期化する
        /// </summary>
        /// <param name="target">出力対象エンティティ</param>
        public SA800OutputEntity(BESA800 target)
        {
            // The m_AnyRowTypes initializer has already run before CopyTo fills this entity from
            // target.
            target.CopyTo(this);
        }

        #region IPelrinixOutputEntity メンバ

        /// <summary>
        /// ブックマークにつけるキー情報。（コード）を取得する。
        /// </summary>
        public string BookMarkCode
        {
            // Bookmarks are keyed by warehouse: the code and name 1 come from SokoCode and
            // SokoMei, and name 2 is always empty.
            get { return this.SokoCode; }
        }

        /// <summary>
        /// ブックマークにつけるキー情報（名称１）を取得する。
        /// </summary>
        public string BookMarkMei1
        {
            get { return this.SokoMei; }
        }

        /// <summary>
        /// ブックマークにつけるキー情報（名称２）を取得する。
        /// </summary>
        public string BookMarkMei2
        {
            get { return string.Empty; }
        }

        #endregion

        #region IPelrinixMultiRowData メンバ

        /// <summary>
        /// 行タイプを取得、設定する。
        /// </summary>
        public string RowType
        {
            // Nothing here sets RowType; it stays null until something else assigns it.
            get;
            set;
        }

        /// <summary>
        /// 行がANYレベルだった場合、含める行タイプ
        /// WRefer(AnyRowTypes)として使用する
        /// </summary>
        internal List<string> AnyRowTypes
        {
            get { return this.m_AnyRowTypes; }
        }

        /// <summary>
        /// 罫線出力用の集計欄表示文字をセットから取得する
        /// </summary>
        public string Key2KeiCaption
        {
            get 
            {
                // Depends only on the condition's Key2 and SysInfo, so every row gets the same
                // caption.
                return KomokuEdit.EditBunruiId(m_Condition.Key2,
                                               m_Condition.SysInfo,
                                               true);
            }
        }

        /// <summary>
        /// 罫線出力用のKEY2レベルの文字をセットから取得する
        /// </summary>
        public string Key2Title
        {
            get 
            {
                string title = string.Empty;
                // Non-Excel output gets "■" followed by the edited Key2 code and names; Excel
                // output gets an empty string.
                if (!m_IsExcel)
                {
                    title = "■" + KomokuEdit.EditCode(m_Condition.Key2,
                                                      m_Condition.SysInfo,
                                                      this.Key2Code,
                                                      this.Key2Mei1,
                                                      this.Key2Mei2);
                }
                
                return title;
            }
        }

        /// <summary>
        /// 罫線出力用の倉庫計欄表示文字をセットから取得する
        /// </summary>
        public string SokoKeiCaption
        {
            get { return this.GetSokoKeiCaption(); }
        }

        /// <summary>
        /// 罫線出力用の集計欄表示文字を集計区分から取得する。
        /// セットからではない。
        /// </summary>
        /// <returns>集計欄表示文字</returns>
        private string GetSokoKeiCaption()
        {
            string retVal = string.Empty;

            // Stock management off gives the total caption. On with soukousyuukei1 gives the
            // per-warehouse caption. Any other mode gives the all-warehouse caption, using a more
            // widely spaced literal for Excel.
            if (this.m_Condition.SysInfo.ZaikoKanri == RevOnOffType.OFF)
            {
                retVal = "合        ";
            }
            else
            {
                if (this.m_Condition.CalcType == SokoCalcType.soukousyuukei1)
                {
                    retVal = "倉  庫    ";
                }
                else
                {
                    if (!this.m_IsExcel)
                    {
                        retVal = "全倉庫    ";
                    }
                    else
                    {
                        retVal = "全 倉 庫  ";
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// 表示桁数と得意先、商品共通設定に応じた
        /// 商品名表示文字を作成する
        /// </summary>
        public string SyohinMeiItem
        {
            get 
            {
                string retVal = string.Empty;

                // As with SyohinMei2Item and KikakuColorSizeItem, Excel output gets an empty
                // string instead of the built text.
                if (!this.m_IsExcel)
                {
                    retVal = GetSyohinMeiItem();
                }

                return retVal;
            }
        }

        private string GetSyohinMeiItem()
        {
            // The name is first cut down using SyohinMeiDisplayDigits, which SetSetting fills and
            // Closing may zero. The product code is added in front only when IsScd is true.
            string syohinMei = KomokuEdit.GetDisplayDigitText(
                this.SyohinMei,
                m_Condition.SyohinMeiDisplayDigits);

            if (m_Condition.IsScd)
            {
                syohinMei = KomokuEdit.EditCode(KomokuID.ID00020_SyohinCode,
                                 m_Condition.SysInfo,
                                 this.SyohinCode,
                                 syohinMei);
            }
            return syohinMei;
        }

        /// <summary>
        /// 表示桁数、商品名2、及び
        /// 得意先、商品共通設定の商品コード表示の有無NOに応じた
        /// 商品名2表示文字を作成する
        /// </summary>
        public string SyohinMei2Item
        {
            get 
            {
                string retVal = string.Empty;

                if (!this.m_IsExcel)
                {
                    retVal = GetSyohinMei2Item();
                }

                return retVal;
            }
        }

        private string GetSyohinMei2Item()
        {
            // When IsScd is true, name 2 is indented by SyohinKeta + 2 spaces (SyohinKeta 6 gives
            // 8), the case in which SyohinMeiItem puts the code in front of the name. When IsScd
            // is false there is no indent.
            return (m_Condition.IsScd ? string.Empty.PadLeft(m_Condition.SysInfo.SyohinKeta + 2) : string.Empty) +
                KomokuEdit.GetDisplayDigitText(this.SyohinMei2,m_Condition.SyohinMei2DisplayDigits);
        }

        /// <summary>
        /// 表示桁数、規格、色、寸法、及び
        /// 得意先、商品共通設定の商品コード表示の有無に応じた
        /// 規格、色、寸法表示文字を作成する
        /// </summary>
        public string KikakuColorSizeItem
        {
            get 
            {
                string retVal = string.Empty;

                if (!this.m_IsExcel)
                {
                    retVal = GetKikakuItem();
                }

                return retVal;
            }
        }

        private string GetKikakuItem()
        {
            // Uses the same IsScd indent as name 2, followed by the spec, colour and size text
            // that EditKikakuColorSize builds from the whole condition.
            return (m_Condition.IsScd ? string.Empty.PadLeft(m_Condition.SysInfo.SyohinKeta + 2) : string.Empty) +
                    KomokuEdit.EditKikakuColorSize(this.KikakuKataban,
                        this.Color,
                        this.Size,
                        this.m_Condition);            
        }

        #endregion
    }
}
