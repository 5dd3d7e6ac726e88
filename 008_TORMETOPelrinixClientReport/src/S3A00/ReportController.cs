/*
 * Builds the S3A00 stock inquiry report and its search view for MainForm. Search rows come from
 * the server proxy through CalculateOutput, either synchronously in CalculateView or through
 * ReflectedViewDocument into a ViewDocument. For output, CreateDisplayViewState clones
 * MainForm.S3A00Result into an OutputWorkerState and writes the shown warehouse and Seisakusu onto
 * the condition. ExecuteOutputHelper then passes those rows to AddEntityList, which turns them
 * into S3A00OutputEntity records for ReportOutputDocument and runs the engine.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using System.Windows.Forms;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Pelrinix.Client.Report.S3A00
{
    /// <summary>
    /// Report controller typed on BES3A00Condition. The key-order and range lists come back empty.
    /// App settings, search and warehouse lookup go through CPS3A00Factory and CPEMSFactory
    /// proxies, and each call creates a fresh proxy.
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES3A00Condition> {
        public override string ColorItemName {
            // Comma-separated labels for the color slots. The position of each label is the index
            // SetColor reads from OutputCondition.ColorSetting, so positions 0, 1, 2, 4, 6 and 8
            // must keep their places, with the empty entries holding the gaps.
            get { return "罫線,タイトル行,明細行,,別名,,倉庫名,,マイナス値,,,,,,,"; }
        }

        #region プロパティ

        /// <summary>
        /// Hides the base property with a cast to the nested OutputWorkerState; reading it throws
        /// InvalidCastException if the base holds any other state type.
        /// </summary>
        private new OutputWorkerState DisplayViewState {
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }
        public new MainForm MainForm {
            get { return (MainForm)base.MainForm; }
        }
        public KomokuDefWidth DefWidth { get; set; }
        #endregion
        #region コンストラクタ

        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container) {

        }
        #endregion

        #region 入出力設定

        public override bool Load() {
            // The base load runs first, so LoadOnInit ends up false whatever value the base
            // loading leaves in CurrentCondition.
            bool res = base.Load();
            CurrentCondition.LoadOnInit = false;
            this.DefWidth = new KomokuDefWidth(this.SysInfo);

            // The base result is returned unchanged; LoadOnInit and DefWidth are set even when the
            // base reports false.
            return res;

        }
        #endregion
        #region 出力条件のカスタマイズ

        /// <summary>
        /// 出力条件コントロールに設定を行うことが派生クラスで可能。
        /// </summary>
        /// <param name="OutputCondition"></param>
        protected override void SetOutputCondition(OutputConditionEx OutputCondition) {

            // テキストファイル指定は不要です。
            base.OutputCondition.TextFileVisible = false;
            // タブ区切りテキストはなし
            base.OutputCondition.TabularEnabled = false;
        }
        #endregion
        #region 出力内容の作成

        /// <summary>
        /// アプリケーション情報を取得する
        /// </summary>
        /// <returns></returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC() {
            return CPS3A00Factory.Create().LoadPelrinixApp(CallerId);
        }
        /// <summary>
        /// アプリケーション情報を保存する
        /// </summary>
        /// <param name="amcList"></param>
        protected override void SaveAMC(List<BEAMC> amcList) {
            CPS3A00Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// Key1の並び順を取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey1IDList() {
            // Returns a new empty list, as the Key2, Key3 and range getters below do, so the base
            // gets no key-order or range item IDs from this report.
            return new List<KomokuID>();
        }

        /// <summary>
        /// Key2の並び順を取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey2IDList() {
            return new List<KomokuID>();
        }

        /// <summary>
        /// Key3の並び順を取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey3IDList() {
            return new List<KomokuID>();
        }
        /// <summary>
        /// 範囲指定の項目IDを取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetOutputRangeIDList() {
            return new List<KomokuID>();
        }
        /// <summary>
        /// 項目選択の項目リストを取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuItem> GetKomokuColumnList() {
            // Nine selectable columns in a fixed order; the order of this list is the order handed
            // to the base.
            List<KomokuItem> lstColumn;
            lstColumn = new List<KomokuItem> { new KomokuItem("HitsuyoShizaiCode"),
                                               new KomokuItem("IrisuKotei"),
                                               new KomokuItem("Tani"),
                                               new KomokuItem("Hitsuyosu"),
                                               new KomokuItem("GenzaiKosu"),
                                               new KomokuItem("HachuZansu"),
                                               new KomokuItem("JuchuZansu"),
                                               new KomokuItem("AtesakiMei"),
                                               new KomokuItem("YukoZaikosu") };
            return lstColumn;
        }

        /// <summary>
        /// 在庫更新情報を取得する
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        protected override BusinessResult CalculateOutput(BES3A00Condition condition) {
            // Forwards the condition to the server. CalculateView and ReflectedViewDocument both
            // expect the returned object to be a BusinessEntityResult<List<BES3A00>>.
            return CPS3A00Factory.Create().CalculateOutput(CallerId, condition);
        }

        /// <summary>
        /// Synchronous search for MainForm. On Error status the error box is shown with Caption,
        /// and result.Target is returned in both cases.
        /// </summary>
        internal List<BES3A00> CalculateView(BES3A00Condition condition) {
            var result = CalculateOutput(condition) as BusinessEntityResult<List<BES3A00>>;
            if (result.Status == BusinessStatus.Error) {
                TormetoBusinessErrorBox.Show(MainForm, result, Caption);
            }
            return result.Target;
        }

        /// <summary>
        /// 検索結果反映処理(非同期処理)
        /// </summary>
        /// <param name="view"></param>
        /// <param name="resultBase"></param>
        /// <param name="state"></param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state) {
            // Clearing before AddRange makes each search replace the document's rows instead of
            // appending to the previous ones.
            var result = resultBase as BusinessEntityResult<List<BES3A00>>;
            var document = (ViewDocument)view;
            document.S3A00Result.Clear();
            document.S3A00Result.AddRange(result.Target);
        }
        protected override OutputWorkerStateBase CreateDisplayViewState(BES3A00Condition condition, OutputConditionEx outputCondition) {
            // Builds a new list of Clone() results, so the output keeps its own list even if
            // MainForm's list is changed or cleared after output starts.
            var viewDataList = MainForm.S3A00Result.Select(
                                                            result => result.Clone()).ToList();

            // The warehouse and Seisakusu shown on the form go onto the condition. AddEntityList
            // copies SokoCode, SokoMei and Seisakusu from the first header condition into every
            // record.
            condition.SokoCode = MainForm.ShownSokoCode;
            condition.SokoMei = MainForm.ShownSokoMei;
            condition.Seisakusu = MainForm.ShownKaisoStructure.Seisakusu;

            return new OutputWorkerState(condition, outputCondition, viewDataList);
        }
        /// <summary>
        /// 帳票出力作成処理を行う(非同期処理)
        /// </summary>
        /// <param name="context"></param>
        /// <param name="workerState"></param>
        /// <param name="outputEngine"></param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine) {
            // Cancellation is checked both before and after records are added; in either case the
            // engine is marked cancelled and nothing more is done.
            if (context.Cancel) {
                outputEngine.Cancel = true;
                return;
            }
            List<BES3A00> viewDataList = ((OutputWorkerState)workerState).ViewDataList;
            if (viewDataList != null) {
                if (this.AddEntityList(outputEngine, viewDataList) == false) {
                    //一行も印刷できなかったら処理中止
                    outputEngine.Cancel = true;
                    return;
                }
            }
            if (context.Cancel) {
                outputEngine.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// Turns the rows into output records and runs the current document once. For non-Excel
        /// output the first row also yields a leading record with No 0, which SetRowType makes the
        /// product header row. Example: three rows printed give records No 0, 1, 2, 3, while the
        /// same rows sent to Excel give No 1, 2, 3. Returns true only when the run status is Ok.
        /// </summary>
        private bool AddEntityList(OutputEngine engine, List<BES3A00> addList) {
            S3A00OutputEntity outputEntity;
            var outputTarget = new List<S3A00OutputEntity>();
            // The header must be a List<BES3A00Condition> with at least one entry; only its first
            // condition is read.
            BES3A00Condition condition = ((List<BES3A00Condition>)engine.Document.Header)[0];
            var IsExcel = (engine.DocumentHeader.OutputType == OutputType.Excel);

            string sokoCode = condition.SokoCode;
            string sokoMei = condition.SokoMei;
            decimal seisakusu = condition.Seisakusu;

            // Starts at 1, so the no == 1 test below holds only for the first row, and detail rows
            // are numbered from 1.
            int no = 1;
            if (addList != null) {
                addList.ForEach(S3A00 => {
                    if (!IsExcel) {
                        if (no == 1) {
                            outputEntity = new S3A00OutputEntity(S3A00) {
                                SokoCode = sokoCode,
                                SokoMei = sokoMei,
                                No = 0,
                                Seisakusu = seisakusu
                            };
                            outputTarget.Add(outputEntity);
                        }
                    }
                    outputEntity = new S3A00OutputEntity(S3A00) {
                        SokoCode = sokoCode,
                        SokoMei = sokoMei,
                        No = no,
                        Seisakusu = seisakusu,
                        SizaiCodeMei = KomokuEdit.EditCode(KomokuID.SeihinCode, SysInfo, S3A00.SizaiCode, S3A00.SizaiMei)
                    };
                    outputTarget.Add(outputEntity);
                    no++;
                });
            }

            engine.Document.AddRecords(outputTarget);

            return (engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok);
        }

        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition) {
            return new ReportOutputDocument();
        }
        protected override OutputDesignLayout GetOutputDesignLayout() {
            String designFile = "TORMETO.Pelrinix.S3A00.OutputDesign";
            LayoutEditorS3A00 editor = new LayoutEditorS3A00();
            // The print design is opened through LayoutEditorS3A00 under CallerId; Excel output
            // uses GetOutputDesignLayoutExcel instead.
            OutputDesignLayout designLayout = editor.Edit(CallerId, designFile);
            return designLayout;
        }
        /// <summary>
        /// 罫線色、タイトル色、明細色を設定する
        /// </summary>
        /// <param name="outputEngine"></param>
        protected override void SetColor(OutputEngine outputEngine) {
            // ColorSetting slots 0, 1, 2, 4, 6 and 8 feed the Line pen and the Title, Detail,
            // Seihin, Soko and Minus colors. ColorSetting needs at least nine entries.
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Seihin"].ForeColor = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Soko"].ForeColor = OutputCondition.ColorSetting[6];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        protected override OutputDesignLayout GetOutputDesignLayoutExcel() {
            return GetDesign(CallerId, "TORMETO.Pelrinix.S3A00.ExcelDesign");
        }

        protected override List<string> GetInvisibleTypeList() {
            List<string> lists = new List<string>();
            // When ZaikoKanri is Off, the warehouse code and name columns are hidden; otherwise
            // the list is empty and nothing is hidden.
            if (this.SysInfo.ZaikoKanri == RevOnOffType.Off) {
                lists.Add("ColSokoCode");
                lists.Add("ColSokoMei");
            }
            return lists;
        }
        #endregion
        #region メール送信
        #endregion

        /// <summary>
        /// メール送信時の件名を作成する
        /// </summary>
        /// <param name="condition">現在の画面コンディション</param>
        /// <returns>件名</returns>
        protected override string MakeEDocSummary(BES3A00Condition condition) {
            return "製品別資材の在庫照会";
        }

        /// <summary>
        /// Finds EMS entries whose ems_id equals EmsId.Soko and whose ems_kbn equals code. Returns
        /// null on error or when nothing matches, and otherwise the first match.
        /// </summary>
        internal BEEMS GetSokoEntity(string code) {
            BEEMSCondition condition = new BEEMSCondition {
                ems_id = EmsId.Soko,
                ems_idOperator = WhereQueryOperator.Equal,
                ems_kbn = code,
                ems_kbnOperator = WhereQueryOperator.Equal,
            };
            var result = CPEMSFactory.Create().Find(this.CallerId, condition);
            if (result.Status == BusinessStatus.Error || result.Target.Count == 0) {
                return null;
            }
            return result.Target[0];
        }

        #region 派生クラス
        /// <summary>
        /// Worker state carrying the cloned rows, whose ViewDataList is set only by the
        /// constructor. CreateViewDocument returns an S3A00 ViewDocument, so the ViewDocument cast
        /// holds for documents it creates.
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase {
            public new ViewDocument ViewDocument {
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }
            public List<BES3A00> ViewDataList { get; private set; }

            public OutputWorkerState(BES3A00Condition condition, OutputConditionEx outputCondition, List<BES3A00> viewDataList)
                : base(condition, outputCondition) {
                this.ViewDataList = viewDataList;
            }
            protected override IViewDocument CreateViewDocument() {
                return new ViewDocument();
            }
        }
        #endregion
    }

    /// <summary>
    /// Starts with numbers at zero (SyosuKeta at Digit.IntZero) and the product code empty.
    /// CreateDisplayViewState reads Seisakusu from MainForm.ShownKaisoStructure.
    /// </summary>
    internal class KaisoStructure {
        public decimal Seisakusu { get; set; }
        public int SyosuKeta { get; set; }
        public int Cursor { get; set; }
        public string SeihinCode { get; set; }

        public KaisoStructure() {
            this.Seisakusu = 0;
            this.SyosuKeta = Digit.IntZero;
            this.Cursor = 0;
            this.SeihinCode = string.Empty;
        }
    }
}
