/*
 * Runs the H2400 report menu for its base class. It supplies the key, range and column lists, the
 * color names and the design names, and it loads, saves and calculates through proxies from
 * CPH2400Factory. Each calculation fills the view document twice: once with the result as is, and
 * once with cloned display rows that FindDisplayEntity filters by key 1. Printing recalculates in
 * OutputHelper, turns the rows into H2400OutputEntity records and executes the engine, checking
 * for cancellation between steps. Digit settings are copied from the first condition to the others
 * when the list is created, and cleared on closing for all but one program key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.EBTool;
using TORMETO.Pelrinix.Tools;

using TORMETO.ClientTemplates.PelrinixInterface;

namespace TORMETO.Pelrinix.Client.Report.H2400
{
    /// <summary>
    /// 帳票メニュークラス
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BEH2400Condition>
    {
        #region プロパティ

        /// <summary>表示中の作業ステータス</summary>
        private OutputWorkerState DisplayViewState
        {
            // The cast holds because CreateDisplayViewState in this class returns the nested
            // OutputWorkerState.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>獲得関数呼出用のメインフォーム</summary>
        public MainForm MainForm
        { get { return (MainForm)base.MainForm; } }

        /// <summary>色項目名の取得</summary>
        public override string ColorItemName
        {
            get
            {
                // Color names are read by position. The empty entries keep later names at the
                // indexes SetColor reads: index 6 is blank, and 期間合計 sits at index 7, which
                // SetColor maps to KikanTotal.
                return "罫線,タイトル行,明細行,見積日計,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,";
            }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            // The condition dialog is given this controller.
            m_ConditionDialog = new ConditionDialog(this);
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 初期化時に呼ばれる
        /// </summary>
        public override bool Load()
        {
            bool ret = base.Load();
            // Set after base.Load returns. The base's return value is passed through unchanged.
            OutputCondition.TextFileVisible = false;

                return ret;
        }


        /// <summary>
        /// 出力条件リストを作成し、桁数設定を先頭の条件に揃える
        /// </summary>
        /// <param name="amcCollection"></param>
        protected override List<BEH2400Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            List<BEH2400Condition> ret = base.CreateConditionList(amcCollection);

            // First throws on an empty list, so the base must return at least one condition.
            BEH2400Condition first = ret.First();

            // Every later condition takes both digit values of the first. For example, a first
            // condition with 10 and 20 makes all the others 10 and 20.
            foreach (var item in ret.Skip(1))
            {
                item.TorihikisakiDisplayDigits = first.TorihikisakiDisplayDigits;
                item.TorihikisakiWidthDigits = first.TorihikisakiWidthDigits;
            }
            return ret;
        }

        /// <summary>
        /// 終了時に呼ばれる
        /// </summary>
        public override bool Closing()
        {
            // Only conditions whose ProgramKey differs from H240001 are reset to 0. That one keeps
            // its digit values going into base.Closing.
            IEnumerable<BEH2400Condition> conditions = ConditionCollection.Where(condition => condition.ProgramKey != "H240001");
            foreach (BEH2400Condition condition in conditions)
            {
                condition.TorihikisakiDisplayDigits = 0;
                condition.TorihikisakiWidthDigits = 0;
            }

            return base.Closing();
        }

        /// <summary>
        /// プリファレンスファイルを取得する
        /// </summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            return CPH2400Factory.Create().LoadPelrinixApp(CallerId);
        }

        /// <summary>
        /// プリファレンスファイルを保存する
        /// </summary>
        /// <param name="amcList"></param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPH2400Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// 表示用の帳票データを作成する。
        /// </summary>
        public List<BEH2400> CreateDisplayData(List<BEH2400> beH2400Collection)
        {
            List<BEH2400> cloneCollection = new List<BEH2400>();
            // Builds a new list of Clone() results, so adding or removing display rows leaves the
            // input list unchanged.
            beH2400Collection.ForEach(entity => cloneCollection.Add(entity.Clone()));

            return cloneCollection;
        }

        /// <summary>総括表が持つユニークキー１IDリストの取得</summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Key 1 and key 2 offer the same eleven choices, starting with None.
            return new List<KomokuID> {
                KomokuID.None
                ,KomokuID.KyoteNo
                ,KomokuID.TokuisakiCode
                ,KomokuID.AtesakiCode
                ,KomokuID.SeikyusakiCode_Single
                ,KomokuID.TokuisakiCode_SeikyusakiCode_Single
                ,KomokuID.AtesakiCode_SeikyusakiCode_Single
                ,KomokuID.DaibunruiCode
                ,KomokuID.SyobunruiCode
                ,KomokuID.SyukeiKomoku2Code
                ,KomokuID.SyukeiKomoku3Code
            };
        }

        /// <summary>総括表が持つユニークキー２IDリストの取得</summary>
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID> { 
                KomokuID.None
                ,KomokuID.KyoteNo 
                ,KomokuID.TokuisakiCode
                ,KomokuID.AtesakiCode
                ,KomokuID.SeikyusakiCode_Single
                ,KomokuID.TokuisakiCode_SeikyusakiCode_Single
                ,KomokuID.AtesakiCode_SeikyusakiCode_Single
                ,KomokuID.DaibunruiCode
                ,KomokuID.SyobunruiCode
                ,KomokuID.SyukeiKomoku2Code
                ,KomokuID.SyukeiKomoku3Code
            };
        }

        /// <summary>総括表が持つユニークキー３IDリストの取得</summary>
        protected override List<KomokuID> GetKey3IDList()
        {
            // Key 3 picks the report form. ItemCode1 selects the Tokui designs in both layout
            // methods; any other value selects the Mitsumoribi designs.
            return new List<KomokuID>{
                KomokuID.ItemCode,    // 見積日集計
                KomokuID.ItemCode1    // 得意先別見積書
            };
        }

        /// <summary>集計範囲の項目群の取得</summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Unlike the key 1 and key 2 lists, the range list includes ItemCode1 and ItemCode_R22
            // and leaves out KyoteNo.
            return new List<KomokuID> { 
                    KomokuID.None
                    ,KomokuID.ItemCode1 // 得意先別見積書
                    ,KomokuID.TokuisakiCode
                    ,KomokuID.AtesakiCode
                    ,KomokuID.SeikyusakiCode_Single
                    ,KomokuID.TokuisakiCode_SeikyusakiCode_Single
                    ,KomokuID.AtesakiCode_SeikyusakiCode_Single
                    ,KomokuID.DaibunruiCode
                    ,KomokuID.SyobunruiCode
                    ,KomokuID.SyukeiKomoku2Code
                    ,KomokuID.SyukeiKomoku3Code
                    ,KomokuID.ItemCode_R22 
            };
        }

        protected override List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem>
                {   new KomokuItem("Mitsumoribi"),
                    new KomokuItem("MitsumoriNo"),
                    new KomokuItem("TokuisakiMei1"),
                    new KomokuItem("Keteibi"),
                    new KomokuItem("MitsumoriKingaku"),
                    new KomokuItem("ZeikomiGokei"),
                    new KomokuItem("Yokenmei"),
                    new KomokuItem("TreeView")
                };
        }

        #endregion

        protected override OutputWorkerStateBase CreateDisplayViewState(BEH2400Condition condition, OutputConditionEx outputCondition)
        {
            // The DisplayViewState and OutputHelper casts rely on this nested state type.
            return new OutputWorkerState(condition, outputCondition);

        }

        protected override BusinessResult CalculateOutput(BEH2400Condition condition)
        {
            return CPH2400Factory.Create().CalculateOutput(CallerId, condition);
        }

        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, Object state)
        {
            var calcResult = resultBase as BusinessEntityResult<List<BEH2400>>;
            var viewDocument = (ViewDocument)view;
            // Both lists are cleared before refilling, so repeated calculations do not pile up
            // rows. AllResult gets the calculated entities and ReportResult gets the copies from
            // CreateDisplayData.
            viewDocument.AllResult.Clear();
            viewDocument.AllResult.AddRange(calcResult.Target);
            viewDocument.ReportResult.Clear();
            viewDocument.ReportResult.AddRange(CreateDisplayData(calcResult.Target));
        }

        /// <summary>BEH2400のリストから、引数のキー1と一致するデータを抜き出す</summary>
        public List<BEH2400> FindDisplayEntity(string key1)
        {
            // An empty key returns the ReportResult list itself, not a copy, so a caller that
            // changes it changes the view document. Any other key, null included, filters by
            // Key1Code, drops MonthTotal and TotalOfPeriod rows, and returns a new list.
            if (key1 != "")
            {
                return DisplayViewState.ViewDocument.ReportResult.Where(be => be.Key1Code == key1 && be.DataKubun != BEH2400.DataKubunType.MonthTotal && be.DataKubun != BEH2400.DataKubunType.TotalOfPeriod).ToList();
            }
            else
            {
                return DisplayViewState.ViewDocument.ReportResult;
            }
        }

        /// <summary>
        /// 印刷対象帳票ドキュメントの取得
        /// </summary>
        /// <param name="OutputCondition">出力条件</param>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            return new ReportOutputDocument(OutputCondition);
        }

        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // The callback turns the rows into output records, adds them to the engine's document
            // and executes it. It reports success only when the status is Norm.
            var addH2400List = new Func<OutputEngine, List<BEH2400>, bool>((engine, reportList) =>
                {
                    ReportOutputDocument document = engine.Document as ReportOutputDocument;
                    List<H2400OutputEntity> outputTarget = new List<H2400OutputEntity>();
                    bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;
                    reportList.ForEach(report =>
                        {
                            // A Daibunrui row is dropped only for Excel output and kept for any
                            // other output type; every other DataKubun is kept.
                            if (!(report.DataKubun == BEH2400.DataKubunType.Daibunrui && isExcel))
                            {
                                outputTarget.Add(new H2400OutputEntity(report));
                            }
                        });
                    document.AddRecords(outputTarget);

                    BusinessResult result = engine.ExecuteCurrentDocument();
                    return result.Status == BusinessStatus.Norm ? true : false;
                });

            // Any failed step, whether cancellation, a non-Norm status or a failed execution, sets
            // Cancel on the engine.
            if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, addH2400List))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// Recalculates from the state's condition rather than reusing the displayed result, then
        /// passes the rows to the callback. context.Cancel is checked before the calculation, after
        /// it, and after output, and true is returned only when every check passes.
        /// </summary>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BEH2400>, bool> addH2400List)
        {
            bool a_NorF = false;

            BEH2400Condition condition = state.Condition;
            OutputConditionEx outputCondition = state.OutputCondition;

            if (context.Cancel)
            {
                return a_NorF;
            }

            BusinessEntityResult<List<BEH2400>> ret = CPH2400Factory.Create().CalculateOutput(CallerId, condition);

            if (context.Cancel)
            {
                return a_NorF;
            }

            BusinessEntityResult<List<BEH2400>> targetEntites = new BusinessEntityResult<List<BEH2400>>();

            // Any status other than Norm or Warning is kept in ErrorInfo and the output counts as
            // failed.
            if (ret.Status == BusinessStatus.Norm)
            {
                var outputEngine = state.OutputEngine;

                // The callback receives the value passed in as document, which is the output
                // engine, together with the freshly calculated rows.
                if (!addH2400List(document, ret.Target))
                {
                    return a_NorF;
                }
            }
            else if (ret.Status == BusinessStatus.Warning)
            {
                // A Warning is stored just like an error and also ends the output as failed.
                state.ErrorInfo = ret;

                return a_NorF;
            }
            else
            {
                state.ErrorInfo = ret;

                return a_NorF;
            }

            if (context.Cancel)
            {
                return a_NorF;
            }

            a_NorF = true;

            return a_NorF;
        }

        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // Two flags choose one of four designs. Key3 equal to ItemCode1 with IsTabular true
            // gives TokuiTable, and with false gives Tokui. Any other Key3 gives MitsumoribiTable
            // or Mitsumoribi in the same way.
            var designName = string.Empty;
            // 見積書発行形態
            bool isTabularForm = CurrentCondition.Key3 == KomokuID.ItemCode1;
            // 帳票形態
            bool isTabularKind = OutputCondition.OtherOutputCondition.IsTabular;

            if (isTabularForm)
            {
                if (isTabularKind)
                {
                    designName = "TORMETO.Pelrinix.H2400.TokuiTable.OutputDesign";
                }
                else
                {
                    designName = "TORMETO.Pelrinix.H2400.Tokui.OutputDesign";
                }
            }
            else
            {
                if (isTabularKind)
                {
                    designName = "TORMETO.Pelrinix.H2400.MitsumoribiTable.OutputDesign";
                }
                else
                {
                    designName = "TORMETO.Pelrinix.H2400.Mitsumoribi.OutputDesign";
                }
            }
            // LayoutEditorH2400 edits the chosen design against the current condition, and the
            // edited layout is what is returned.
            LayoutEditorH2400 layoutEditorH2400 = new LayoutEditorH2400(this.CurrentCondition as BEH2400Condition);
            return layoutEditorH2400.Edit(this.CallerId, designName);
        }

        protected override void SetColor(OutputEngine outputEngine)
        {
            // ColorSetting indexes follow ColorItemName positions. Index 6 has no name there and
            // is not read, and neither is any index from 9 on.
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key3"].ForeColor = OutputCondition.ColorSetting[3];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            var designName = string.Empty;

            // Only Key3 decides the Excel design; the IsTabular setting is not consulted.
            if (CurrentCondition.Key3 == KomokuID.ItemCode1)
            {
                designName = "TORMETO.Pelrinix.H2400.Tokui.ExcelDesign";
            }
            else
            {
                designName = "TORMETO.Pelrinix.H2400.Mitsumoribi.ExcelDesign";
            }
            return GetDesign(CallerId, designName);
        }
        #region 縦帳票用隠し列名リスト
        /// <summary>帳票に対応する隠し列名リストの取得</summary>
        protected override List<String> GetInvisibleTypeList()
        {
            List<String> invisibleTypeNameList = new List<String>();

            // Uses the condition at TitleNo. A key equal to 0 hides both its code and name
            // columns: for example, Key1 of 0 with Key2 set hides only ColKey1Code and
            // ColKey1Mei1.
            if (ConditionCollection[(int)TitleNo].Key1 == 0)
            {
                invisibleTypeNameList.Add("ColKey1Code");
                invisibleTypeNameList.Add("ColKey1Mei1");
            }

            if (ConditionCollection[(int)TitleNo].Key2 == 0)
            {
                invisibleTypeNameList.Add("ColKey2Code");
                invisibleTypeNameList.Add("ColKey2Mei1");
            }
            return invisibleTypeNameList;
        }
        #endregion

        /// <summary>
        /// Output state whose view document is the report's own ViewDocument type.
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// Hides the base property with a typed one. The cast holds because CreateViewDocument
            /// supplies a ViewDocument.
            /// </summary>
            public new ViewDocument ViewDocument
            {
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            public OutputWorkerState(BEH2400Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            { }

            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }
    }
}
