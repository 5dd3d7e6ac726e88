/*
 * Builds the S2300 shipment list report, from loading and saving saved conditions to on-screen
 * display, print/PDF output and Excel output. Condition lists are normalised after loading and
 * when closing, using system flags and the first condition's digit settings. For the screen, the
 * server result is copied into AllResult, then cloned and filtered by GetDisplayCollection into
 * ReportResult. For output, OutputHelper fetches the data again and AddEntityList builds
 * S2300OutputEntity rows for the engine. Both paths share the slip-total logic in
 * SetDenkeiCondition and GetDenkeiText, which depends on each Denpyo1 row coming before its
 * Denpyo2 row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Pelrinix.Client.Report.S2300
{
    /// <summary>
    /// Report controller for S2300, bound to BES2300Condition; the abstract key lists, column list,
    /// layouts, colours and output hooks of the base controller are supplied here.
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES2300Condition>
    {
        /// <summary>
        /// Cached result of CheckKingakuRow for the current condition. CreateDisplayData sets it
        /// before GetDisplayCollection reads it, so the display filter must only run through
        /// CreateDisplayData. AddEntityList does not use this field; it computes its own value from
        /// the condition in the document header.
        /// </summary>
        private bool m_ViewKingakuRow;

        /// <summary>
        /// 作業状態を取得します。
        /// </summary>
        /// <remarks>
        /// このプロパティは<see cref="PelrinixReportControllerBase{TCondition}.DisplayViewState"/>の<see cref="OutputWorkerState"/>への変換処理です。
        /// </remarks>
        private new OutputWorkerState DisplayViewState
        {
            // The cast requires the base state to be an OutputWorkerState, which
            // CreateDisplayViewState guarantees by always creating one; any other type here would
            // throw InvalidCastException.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        public new MainForm MainForm
        {
            // Casts the base form to this report's MainForm; the constructor receives a MainForm,
            // so the cast holds for the form passed in.
            get { return (MainForm)base.MainForm; }
        }

        public override string ColorItemName
        {
            // Comma-separated colour item labels whose positions are the indices used by SetColor.
            // Entry 6 is blank, and so are entries 9 onward, which is why SetColor reads indices 0
            // to 5, 7 and 8 and skips 6.
            get { return "罫線,タイトル行,明細行,伝票計,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,"; }
        }

        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // The dialogs receive this controller so they can read and update its conditions; they
            // are stored in base-class fields.
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>
        /// ロード処理を行います。アセンブリロード後に一番初めに呼び出されます。
        /// </summary>
        /// <returns>処理が成功した場合は True、失敗した場合は False。</returns>
        public override bool Load()
        {
            // The base load runs first so OutputCondition exists before its flags are changed; its
            // result is still returned even though the flags are set regardless.
            bool result = base.Load();

            // For this report, output as a text file is hidden and the tabular option is disabled
            // after the base settings are applied.
            OutputCondition.TextFileVisible = false;
            OutputCondition.TabularEnabled = false;

            return result;
        }

        protected override bool InitializeConditionData()
        {
            // The base initialisation must succeed first, because the loops below work on the
            // ConditionCollection it prepares.
            if (base.InitializeConditionData() == false)
            {
                return false;
            }

            // 在庫管理有りの場合は制御管理し、項目IDを0に置き換えます。
            if (SysInfo.ZaikoKanri == RevOnOffType.ON)
            {
                // With stock management ON, the warehouse cannot be the page-break key, so it is
                // reset to None. GetInvisibleTypeList hides ColSokoCode under the same flag.
                ConditionCollection.ForEach(condition =>
                {
                    // 倉庫 → なし
                    if (condition.Key1 == KomokuID.Soko) { condition.Key1 = KomokuID.None; }
                });
            }

            // ロット管理なしの場合は制御管理し、項目IDを0に置き換えます。
            if (SysInfo.LotOption == OnOffType.OFF)
            {
                // Without the lot option, lot and expiry items are removed from the break keys and
                // from the three range slots. Only Lot is checked in the ranges because
                // GetOutputRangeIDList offers Lot but not LotLimit.
                ConditionCollection.ForEach(condition =>
                {
                    // ロット・有効期限 → なし
                    if (condition.Key1 == KomokuID.Lot || condition.Key1 == KomokuID.LotLimit) { condition.Key1 = KomokuID.None; }
                    if (condition.Key2 == KomokuID.Lot || condition.Key2 == KomokuID.LotLimit) { condition.Key1 = KomokuID.None; condition.Key2 = KomokuID.Syukasaki; }
                    if (condition.Hani1 == KomokuID.Lot) { condition.Hani1 = KomokuID.None; }
                    if (condition.Hani2 == KomokuID.Lot) { condition.Hani2 = KomokuID.None; }
                    if (condition.Hani3 == KomokuID.Lot) { condition.Hani3 = KomokuID.None; }
                });
            }

            return true;
        }

        protected override TORMETO.BaseFramework.BusinessEntityResult<List<TORMETO.Pelrinix.BusinessEntity.BEAMC>> GetAMC()
        {
            // Loads the saved condition records for this caller through the S2300 client proxy;
            // SaveAMC is the matching write.
            return CPS2300Factory.Create().LoadPelrinixApp(CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPS2300Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        protected override List<BES2300Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // The base builds one condition per saved record. First() throws
            // InvalidOperationException on an empty list, so at least one condition must come
            // back.
            List<BES2300Condition> cadr = base.CreateConditionList(amcCollection);
            // The first condition is the source of the code-digit and width settings. Every later
            // condition is overwritten with its values, so these settings are shared across all
            // conditions.
            BES2300Condition masterCondition = cadr.First();

            foreach (BES2300Condition condition in cadr.Skip(1))
            {
                // コード表示桁数
                condition.TorihikisakiDisplayDigits = masterCondition.TorihikisakiDisplayDigits;
                condition.SyohinMeiDisplayDigits = masterCondition.SyohinMeiDisplayDigits;
                condition.SyohinMei2DisplayDigits = masterCondition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = masterCondition.KikakuKatabanDisplayDigits;

                // 表示幅桁数
                condition.TorihikisakiWidthDigits = masterCondition.TorihikisakiWidthDigits;
                condition.SyohinMeiWidthDigits = masterCondition.SyohinMeiWidthDigits;
            }

            return cadr;
        }

        /// <summary>
        /// 終了処理を行います。
        /// </summary>
        /// <returns>処理が成功した場合は True、失敗した場合は False。</returns>
        public override bool Closing()
        {
            // Before the base closing runs, every condition whose ProgramKey is not "S230001" has
            // its digit and width settings reset to 0. As a result, only conditions with that key
            // keep their values; CreateConditionList copies them back onto the others on the next
            // load.
            foreach (BES2300Condition condition in ConditionCollection
                .Where(condition => condition.ProgramKey != "S230001")
                .ToList())
            {
                condition.TorihikisakiDisplayDigits = 0;
                condition.SyohinMeiDisplayDigits = 0;
                condition.SyohinMei2DisplayDigits = 0;
                condition.KikakuKatabanDisplayDigits = 0;
                condition.TorihikisakiWidthDigits = 0;
                condition.SyohinMeiWidthDigits = 0;
            }

            return base.Closing();
        }

        /// <summary>
        /// データから出力・印刷用に使用するデータリストを作成します。
        /// </summary>
        /// <param name="beS2300Collection">対象になるデータ</param>
        /// <returns>表示用データ</returns>
        public List<BES2300> CreateDisplayData(List<BES2300> beS2300Collection)
        {
            // Must be set before GetDisplayCollection, which reads the field in its Key2Summary
            // and Denpyo1 cases.
            m_ViewKingakuRow = this.CheckKingakuRow();

            // コレクションを複製します。
            List<BES2300> cloneCollection = new List<BES2300>();
            // The filter below overwrites SyohinMei on Denpyo1 and Denpyo2 rows. It therefore
            // works on the Clone results, not on the list that ReflectedViewDocument also puts
            // into AllResult.
            beS2300Collection.ForEach(entity => { cloneCollection.Add(entity.Clone()); });

            // 伝票計の設定
            return this.GetDisplayCollection(cloneCollection);
        }

        /// <summary>
        /// 伝票計データ種別を伝票計情報に設定します。
        /// </summary>
        /// <param name="denkeiCondition">伝票計情報</param>
        /// <param name="type">伝票計データ種別</param>
        private void SetDenkeiDataType(DenkeiCondition denkeiCondition, DenkeiDataType type)
        {
            // Writes the type into the slot matching the current RowCount, so callers must
            // increment RowCount first. For example, after the first row is added RowCount is 1
            // and DataType1 is filled; RowCount 0 or above 2 leaves both slots unchanged.
            if (denkeiCondition.RowCount == 1)
            {
                denkeiCondition.DataType1 = type;
                return;
            }
            if (denkeiCondition.RowCount == 2)
            {
                denkeiCondition.DataType2 = type;
            }
        }

        /// <summary>
        /// 金額行を表示するかどうか判定します。
        /// </summary>
        /// <returns>金額行を表示する場合は True、しない場合は False。</returns>
        public bool CheckKingakuRow()
        {
            // Uses CurrentCondition, so the answer follows whichever condition is selected at the
            // time of the call.
            return this.CheckKingakuRow(CurrentCondition);
        }

        /// <summary>
        /// 金額行を表示するかどうか判定します。
        /// </summary>
        /// <param name="condition">対象条件</param>
        /// <returns>金額行を表示する場合は True、しない場合は False。</returns>
        private bool CheckKingakuRow(BES2300Condition condition)
        {
            // The amount row is shown exactly when the condition's IsKingaku flag is set; the same
            // flag hides ColKingaku in GetInvisibleTypeList.
            if (condition.IsKingaku)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 伝票計情報を設定します。
        /// </summary>
        /// <param name="beS2300">出力用データ</param>
        /// <param name="denkeiCondition">伝票計情報</param>
        /// <param name="isPrint">印刷用フラグ</param>
        /// <param name="condition">条件情報</param>
        /// <param name="isViewKingakuRow">金額行を表示するかどうか</param>
        private void SetDenkeiCondition(BES2300 beS2300, DenkeiCondition denkeiCondition, bool isPrint, BES2300Condition condition, bool isViewKingakuRow)
        {
            // The state is cleared on every call, so each Denpyo1 row starts from zero rows and
            // types; the Denpyo2 row that follows reads what this call leaves behind.
            if (denkeiCondition == null) { return; }
            denkeiCondition.Clear();

            // 条件が商品別のとき制御
            if (condition.InjiTypeSyohin) { return; }

            // プロジェクト行を伝票計の設定する
            if (condition.IsProject && beS2300.ProCode != String.Empty)
            {
                // A project row is counted only when projects are enabled and the row has a
                // non-empty ProCode. For example, with IsProject true and ProCode "P01", RowCount
                // becomes 1 and DataType1 becomes Project.
                denkeiCondition.ViewProjectRow = true;
                denkeiCondition.RowCount += 1;
                this.SetDenkeiDataType(denkeiCondition, DenkeiDataType.Project);
            }

            //印字したい行を最小1行にするとき
            if (denkeiCondition.RowCount == 0 & isViewKingakuRow == true)
            {
                // When no project row was counted but the amount row is visible, one row is still
                // reserved. DataType1 stays None in that case, so GetDenkeiText yields an empty
                // string for it.
                denkeiCondition.RowCount = 1;
            }
         }

        /// <summary>
        /// 伝票計情報に従ってリストのデータを加工します。
        /// </summary>
        /// <param name="targetCollection">対象のリスト</param>
        /// <returns>加工済みのリスト</returns>
        private List<BES2300> GetDisplayCollection(List<BES2300> targetCollection)
        {
            // Rows are processed in input order, and denkeiCondition carries state from a Denpyo1
            // row to the Denpyo2 row after it, so the input order matters.
            List<BES2300> resultCollection = new List<BES2300>();

            var denkeiCondition = new DenkeiCondition();

            targetCollection.ForEach(beS2300 =>
            {
                switch (beS2300.DataKubun)
                {
                    // A continued-slip row resets the slip-total state before being kept, so a
                    // following Denpyo2 row is not shown on the strength of an earlier slip.
                    case BES2300.DataKubunType.DenpyoIscContinue:

                        // 次へ出力するとき
                        denkeiCondition.Clear();

                        resultCollection.Add(beS2300);
                        break;

                    case BES2300.DataKubunType.TargetData:
                        resultCollection.Add(beS2300);
                        break;

                    case BES2300.DataKubunType.Key2Summary:
                        // Key2 subtotals appear only when amounts are shown or the report is laid
                        // out by product; any other Key2Summary row is dropped from the screen
                        // list.
                        if (this.m_ViewKingakuRow == true || CurrentCondition.InjiTypeSyohin == true)
                        {
                            resultCollection.Add(beS2300);
                        }
                        break;

                    case BES2300.DataKubunType.Key1Summary:
                    // Key1 subtotals and the period total are always kept on screen. AddEntityList
                    // filters these further for output.
                    case BES2300.DataKubunType.KikanTotal:
                        resultCollection.Add(beS2300);
                        break;

                    case BES2300.DataKubunType.Denpyo1:
                        // Rows for product-layout conditions get RowCount 0 here and are dropped.
                        // Otherwise the row is kept with SyohinMei replaced by the slip-total
                        // caption, such as project prefix, ":" and the edited project code.
                        this.SetDenkeiCondition(beS2300, denkeiCondition, false, CurrentCondition, this.m_ViewKingakuRow);
                        if (denkeiCondition.RowCount > 0)
                        {
                            beS2300.SyohinMei = this.GetDenkeiText(denkeiCondition.DataType1, beS2300, false);
                            resultCollection.Add(beS2300);
                        }
                        break;

                    case BES2300.DataKubunType.Denpyo2:
                        // The Denpyo2 row relies on the state set by the preceding Denpyo1 row and
                        // is kept only when a second total row was counted.
                        if (denkeiCondition.RowCount > 1)
                        {
                            beS2300.SyohinMei = this.GetDenkeiText(denkeiCondition.DataType2, beS2300, false);
                            resultCollection.Add(beS2300);
                        }
                        break;
                }
            });

            return resultCollection;
        }

        /// <summary>
        /// 伝票計の表示文字列を作成します。
        /// </summary>
        /// <param name="type">伝票計データ種別</param>
        /// <param name="beS2300">出力用データ</param>
        /// <param name="forPrint">印刷用かどうか</param>
        /// <returns>伝票計の表示文字列</returns>
        private string GetDenkeiText(DenkeiDataType type, BES2300 beS2300, bool forPrint)
        {
            // The caption is the item label, ":" and the edited code and name. The None type
            // returns an empty string without the delimiter; any other type not handled below
            // would return ":" alone.
            const string delimiter = ":";
            string result = String.Empty, key1 = String.Empty;

            switch (type)
            {
                case DenkeiDataType.None:
                    return String.Empty;

                case DenkeiDataType.Project:
                    // The label is taken from the system project name through
                    // GetStartSubString(4), and the code part is edited by KomokuEdit using the
                    // system settings.
                    result = SysInfo.ProjectMei.GetStartSubString(4);
                    key1 = KomokuEdit.EditCode(KomokuID.Project, base.SysInfo, beS2300.ProCode, beS2300.ProMei);
                    break;
            }

            return result + delimiter + key1;
        }

        #region 抽象メソッドの実装
        /// <summary>
        /// 次頁改ページ条件の１項目目に使用できる項目名のリストを定義します。
        /// </summary>
        /// <returns>次頁改ページ条件の１項目目に使用できる項目名のリスト。</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Key1 options include None and OtherAmountTotal. InitializeConditionData removes
            // Soko, Lot and LotLimit again from loaded conditions when the system flags disallow
            // them.
            return new List<KomokuID>()
            {
                KomokuID.None ,
                KomokuID.OtherAmountTotal,

                //部門・担当者系
                KomokuID.BumonBunrui,
                KomokuID.TantosyaBunrui,
                KomokuID.Bumon,
                KomokuID.Tantosya,

                //商品系
                KomokuID.SyohinBunrui1,
                KomokuID.SyohinBunrui2,
                KomokuID.SyohinBunrui3,
                KomokuID.SyohinBunrui4,
                KomokuID.SyohinBunrui5,

                //その他系
                KomokuID.Soko,
                KomokuID.Project,

                //ロット系
                KomokuID.Lot,
                KomokuID.LotLimit,
            };
        }

        /// <summary>
        /// 次頁改ページ条件の２項目目に使用できる項目名のリストを定義します。
        /// </summary>
        /// <returns>次頁改ページ条件の２項目目に使用できる項目名のリスト。</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Key2 offers no None entry. When lot items are removed, InitializeConditionData falls
            // back to Syukasaki, which is first in this list.
            return new List<KomokuID>()
            {
                KomokuID.Syukasaki,
                KomokuID.Syohin,
                KomokuID.Lot,
                KomokuID.LotLimit,
            };
        }

        /// <summary>
        /// 指定範囲の項目名のリストを定義します。
        /// </summary>
        /// <returns>指定範囲の項目名のリスト。</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Range items include Tekiyo and Lot but not LotLimit. This matches
            // InitializeConditionData, which only clears Lot from the range slots.
            return new List<KomokuID>()
            {
                KomokuID.None ,
                KomokuID.Syukasaki,
                KomokuID.Syohin,

                //部門・担当者系
                KomokuID.BumonBunrui,
                KomokuID.TantosyaBunrui,
                KomokuID.Bumon,
                KomokuID.Tantosya,

                //商品系
                KomokuID.SyohinBunrui1,
                KomokuID.SyohinBunrui2,
                KomokuID.SyohinBunrui3,
                KomokuID.SyohinBunrui4,
                KomokuID.SyohinBunrui5,

                //その他系
                KomokuID.Soko,
                KomokuID.Tekiyo,
                KomokuID.Project,

                //ロット系
                KomokuID.Lot,
            };
        }

        #endregion

        /// <summary>
        /// この帳票に用いられる列のリストを取得します。
        /// </summary>
        /// <returns>この帳票に用いられる列のリスト。</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Column keys that the base uses for this report's selectable columns; they are
            // separate from the "Col…" layout names used in GetInvisibleTypeList.
            return new List<KomokuItem>()
            {
                new KomokuItem("TreeView"),
                new KomokuItem("SyukasakiKey"),
                new KomokuItem("SyohinKey"),
                new KomokuItem("Syukabi"),
                new KomokuItem("DenpyoNo"),
                new KomokuItem("TantousyaCode"),
                new KomokuItem("BumonCode"),
                new KomokuItem("SokoCode"),
                new KomokuItem("LotNo"),
                new KomokuItem("LotYukoKigen"),
                new KomokuItem("Irisu"),
                new KomokuItem("Hakosu"),
                new KomokuItem("Suryo"),
                new KomokuItem("Tani"),
                new KomokuItem("Tanka"),
                new KomokuItem("Kingaku"),
                new KomokuItem("Biko"),
                new KomokuItem("SyohinMei2"),
                new KomokuItem("Kikaku"),
                new KomokuItem("Color"),
                new KomokuItem("Size"),
            };
        }

        /// <summary>
        /// 表示処理用の作業状態を作成します。
        /// </summary>
        /// <param name="condition">帳票条件。</param>
        /// <param name="outputCondition">出力条件。</param>
        /// <returns>表示処理用の作業状態。</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BES2300Condition condition, OutputConditionEx outputCondition)
        {
            // Creates the subclass that the DisplayViewState property casts to; returning any
            // other type would break that cast.
            return new OutputWorkerState(condition, outputCondition);
        }

        protected override BusinessResult CalculateOutput(BES2300Condition condition)
        {
            // Server calculation for the screen path. OutputHelper makes the same call itself for
            // the output path.
            return CPS2300Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // resultBase must be a BusinessEntityResult<List<BES2300>>. Otherwise "as" gives null
            // and result.Target throws NullReferenceException.
            var result = resultBase as BusinessEntityResult<List<BES2300>>;
            var document = (ViewDocument)view;

            // AllResult keeps the raw server rows, while ReportResult gets the cloned and filtered
            // rows from CreateDisplayData. Both lists are cleared first so a refresh replaces
            // their contents instead of appending.
            document.AllResult.Clear();
            document.AllResult.AddRange(result.Target);

            document.ReportResult.Clear();
            document.ReportResult.AddRange(this.CreateDisplayData(result.Target));
        }

        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The product layout (InjiTypeSyohin) picks the Syohin document and every other layout
            // picks the Syuka one. GetOutputDesignLayout and GetOutputDesignLayoutExcel make the
            // same choice, so they stay consistent.
            return CurrentCondition.InjiTypeSyohin == true ? (OutputDocument)new ReportOutputDocumentSyohin() : new ReportOutputDocumentSyuka();
        }

        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // AddEntityList is passed as the row-adding callback. Any failure or cancellation in
            // OutputHelper sets Cancel on the engine so the output stops.
            if (this.OutputHelper(context, (OutputWorkerState)workerState, outputEngine, this.AddEntityList) == false)
            {
                outputEngine.Cancel = true;
                return;
            }
        }

        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BES2300>, bool> addS2300List)
        {
            // Returns true only when the fetch succeeds, the rows are added and no cancellation
            // occurs. context.Cancel is checked before the server call, after it and at the end.
            bool result = false;

            BES2300Condition condition = state.Condition;
            OutputConditionEx outputCondition = state.OutputCondition;

            if (context.Cancel) { return result; }

            // Recalculates from the condition stored in the worker state rather than using the
            // screen's ViewDocument, so the output reflects the condition captured when the work
            // started.
            BusinessEntityResult<List<BES2300>> resultBase = CPS2300Factory.Create().CalculateOutput(this.CallerId, condition);

            if (context.Cancel) { return result; }

            if (resultBase.Status == BusinessStatus.Normal)
            {
                // The progress maximum is the number of returned rows, including subtotal and
                // slip-total rows, not only detail rows.
                context.MaximumProgressValue = resultBase.Target.Count;

                OutputEngine outputEngine = state.OutputEngine;

                if (addS2300List(document, resultBase.Target) == false) { return result; }
            }
            else
            {
                // A failed status is stored in the state's ErrorInfo before returning false, so
                // the caller can report the server error.
                state.ErrorInfo = resultBase;
                return result;
            }

            if (context.Cancel) { return result; }

            result = true;
            return result;
        }

        /// <summary>
        /// 帳票設計レイアウト情報を取得します。
        /// </summary>
        /// <returns>印刷エンジン資格設定情報。</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            PelrinixReportLayoutEditor editor;
            string layoutName;

            // The product layout and the shipment layout each pair a layout name with their own
            // editor. The editor receives CurrentCondition so the layout follows the selected
            // condition.
            if (CurrentCondition.InjiTypeSyohin == true)
            {
                layoutName = "TORMETO.Pelrinix.S2300.Syohin.OutputDesign";
                editor = new LayoutEditorS2300Syohin(CurrentCondition);
            }
            else
            {
                layoutName = "TORMETO.Pelrinix.S2300.Syuka.OutputDesign";
                editor = new LayoutEditorS2300Syuka(CurrentCondition);
            }

            OutputDesignLayout result = editor.Edit(CallerId, layoutName);
            //フッターの制御 ユーザ情報・システム日付
            result.FooterLineVisible = OutputCondition.OtherOutputCondition.IsOutputUser == true || OutputCondition.OtherOutputCondition.IsOutputDate == true;
            return result;
        }

        /// <summary>
        /// 色設定を行います。
        /// </summary>
        /// <param name="outputEngine">帳票エンジン。</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // ColorSetting indices follow the positions in ColorItemName: 0 is the ruled line, 1
            // the title row, 2 the detail row, 3 the slip total, 4 and 5 the Key2 and Key1 totals,
            // 7 the period total and 8 negative values. Index 6 has a blank label and is skipped.
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
            
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
            
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];

            outputEngine.DesignLayout.ColorTypes["DenpyoTotal"].ForeColor = this.OutputCondition.ColorSetting[3];
            
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = this.OutputCondition.ColorSetting[4];

            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];

            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = this.OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// 帳票エンジンのドキュメントへ出力データリストを追加します。
        /// </summary>
        /// <param name="engine">帳票エンジン。</param>
        /// <param name="addList">S2300の結果リスト。</param>
        /// <returns>処理が成功した場合は True、失敗した場合は False。</returns>
        private bool AddEntityList(OutputEngine engine, List<BES2300> addList)
        {
            var outputTarget = new List<S2300OutputEntity>();

            // The header must be a List<BES2300Condition> whose first entry is the condition used
            // for this output; the cast through object throws if it is not. The amount-row flag is
            // computed from that condition, not from CurrentCondition.
            BES2300Condition condition = ((List<BES2300Condition>)(object)engine.Document.Header)[0];
            bool viewKingakuRow = this.CheckKingakuRow(condition);
            bool isExcel = engine.DocumentHeader.OutputType == TORMETO.BaseFramework.OutputType.Excel;

            if (addList != null)
            {
                // As in GetDisplayCollection, the state flows from each Denpyo1 row to the Denpyo2
                // row after it, so addList must be in server order.
                var denkeiCondition = new DenkeiCondition();

                addList.ForEach(delegate(BES2300 S2300)
                {
                    var outputS2300 = new S2300OutputEntity(S2300);

                    switch (outputS2300.DataKubun)
                    {
                        // The continued-slip row resets slip-total state in every output type, but
                        // it is written to the document only for non-Excel output.
                        case BES2300.DataKubunType.DenpyoIscContinue:
                            denkeiCondition.Clear();

                            if (isExcel == true) { break; }
                            outputTarget.Add(outputS2300);
                            break;

                        case BES2300.DataKubunType.TargetData:
                            // 明細用の項目行にKey3の情報が必要になるので生成する
                            if (condition.Key2 == KomokuID.Syohin
                                || condition.Key2 == KomokuID.Lot
                                || condition.Key2 == KomokuID.LotLimit)
                            {
                                var blank = "";

                                outputS2300.Key3Code = outputS2300.SyukasakiCode;
                                if (isExcel == true)
                                {
                                    outputS2300.Key3Mei1 = outputS2300.SyukasakiMei1;
                                    outputS2300.Key3Mei2 = outputS2300.SyukasakiMei2;
                                }
                                else
                                {
                                    outputS2300.Key3Mei1 = KomokuEdit.EditCode(KomokuID.Syukasaki, base.SysInfo, outputS2300.SyukasakiCode, outputS2300.SyukasakiMei1);
                                    // Non-Excel output indents the second ship-to name to line up
                                    // under the first. For example, a SyukasakiKeta of 6 gives 6 +
                                    // 2 + 4 = 12 leading spaces.
                                    outputS2300.Key3Mei2 = blank.PadLeft(SysInfo.SyukasakiKeta + 2 + 4) + outputS2300.SyukasakiMei2;
                                }
                            }
                            else
                            {
                                outputS2300.Key3Code = outputS2300.SyohinCode;
                                //商品コードを表示する条件でエクセル出力でない場合 コードと名称を編集する
                                if (isExcel == false && condition.IsScd == true)
                                {
                                    outputS2300.Key3Mei1 = KomokuEdit.EditCode(KomokuID.Syohin, base.SysInfo, outputS2300.SyohinCode, outputS2300.SyohinMei);
                                }
                                else
                                {
                                    outputS2300.Key3Mei1 = outputS2300.SyohinMei;
                                }
                            }
                            outputTarget.Add(outputS2300);
                            break;

                        case BES2300.DataKubunType.Denpyo1:
                            this.SetDenkeiCondition(outputS2300, denkeiCondition, true, condition, viewKingakuRow);
                            if (denkeiCondition.RowCount > 0)
                            {
                                // IsDispDenpyoTotal records whether any slip-total row was
                                // counted. The text is still set below and is empty when DataType1
                                // is None.
                                outputS2300.IsDispDenpyoTotal = true;
                            }
                            else
                            {
                                outputS2300.IsDispDenpyoTotal = false;
                            }

                            outputS2300.DenpyoTotal1 = this.GetDenkeiText(denkeiCondition.DataType1, outputS2300, true);

                            // In Excel, a Denpyo1 row is written only when amounts are shown.
                            // Non-Excel output always writes it, even when IsDispDenpyoTotal is
                            // false.
                            if (isExcel == true)
                            {
                                //条件が非表示の時
                                if (viewKingakuRow == false) { break; }
                                outputTarget.Add(outputS2300);
                                break;
                            }

                            outputTarget.Add(outputS2300);
                            break;

                        case BES2300.DataKubunType.Denpyo2:
                            // A second slip-total row is written only outside Excel, and only when
                            // the preceding Denpyo1 row counted more than one row.
                            if (denkeiCondition.RowCount > 1 && isExcel == false)
                            {
                                outputS2300.DenpyoTotal2 = this.GetDenkeiText(denkeiCondition.DataType2, outputS2300, true);
                                outputTarget.Add(outputS2300);
                            }
                            break;

                        case BES2300.DataKubunType.Key2Summary:
                            if (viewKingakuRow == true || condition.InjiTypeSyohin == true)
                            {
                                // The caption comes from the Key2 item through
                                // KomokuEdit.EditBunruiId and is set only on rows that are kept.
                                outputS2300.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, base.SysInfo, true);
                                outputTarget.Add(outputS2300);
                            }
                            break;

                        case BES2300.DataKubunType.Key1Summary:
                            if (viewKingakuRow == true || condition.InjiTypeSyohin == true)
                            {
                                outputS2300.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, base.SysInfo, true);
                                outputTarget.Add(outputS2300);
                            }
                            //金額行が非表示のときは、エクセル以外でプロジェクトがある場合のみ表示する
                            else if (isExcel == false && condition.IsProject == true && outputS2300.ProCode != String.Empty)
                            {
                                outputTarget.Add(outputS2300);
                            }
                            break;

                        case BES2300.DataKubunType.KikanTotal:
                            // The period total is written only when amounts are shown or the
                            // product layout is used; the screen path always keeps it.
                            if (viewKingakuRow == true || condition.InjiTypeSyohin == true)
                            {
                                outputTarget.Add(outputS2300);
                            }
                            break;
                    }
                });
            }

            // Rows are added and the document is executed even when addList is null, which gives
            // an empty record list. The return value is true only for a Normal status.
            engine.Document.AddRecords(outputTarget);

            bool result = engine.ExecuteCurrentDocument().Status == BusinessStatus.Normal;
            return result;
        }

        /// <summary>
        /// Excel印刷設計ファイル名を取得します。
        /// </summary>
        /// <returns>印刷エンジン資格設定情報。</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            string designFileName;

            // The Excel design file follows the same product/shipment choice as GetOutputDocument.
            if (CurrentCondition.InjiTypeSyohin == true)
            {
                designFileName = "TORMETO.Pelrinix.S2300.Syohin.ExcelDesign";
            }
            else
            {
                designFileName = "TORMETO.Pelrinix.S2300.Syuka.ExcelDesign";
            }

            return PelrinixOutputControllerBase.GetDesign(this.CallerId, designFileName);
        }

        /// <summary>
        /// 条件ごとに不可視にしたファイルの項目名リストを取得します。
        /// </summary>
        /// <returns>項目名リスト </returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Builds the layout column names to hide from the current condition. For example, with
            // Key1 None, Key2 Syukasaki and IsScd false, the first entries are ColKey1Code,
            // ColKey1Mei1, ColKey1Mei2, ColKey3Mei2 and ColKey3Code.
            List<string> list = new List<string>();

            //改頁１　項目なしのときはコード・名称を非表示、それ以外は項目に応じて名称を非表示
            if (CurrentCondition.Key1 == KomokuID.None)
            {
                list.Add("ColKey1Code");
                list.Add("ColKey1Mei1");
            }
            else if (CurrentCondition.Key1 == KomokuID.OtherAmountTotal)
            {
                // With OtherAmountTotal, only the Key1 name is hidden and its code column stays
                // visible.
                list.Add("ColKey1Mei1");
            }

            //改頁１がロット・有効期限以外のときは、名称２を非表示とする
            if (CurrentCondition.Key1 != KomokuID.Lot && CurrentCondition.Key1 != KomokuID.LotLimit)
            {
                // The second Key1 name is kept only for lot and expiry keys; for every other key,
                // None and OtherAmountTotal included, it is hidden.
                list.Add("ColKey1Mei2");
            }

            //改頁２　商品のときは名称２を、出荷先のときは明細の名称２と商品コードを非表示とする
            if (CurrentCondition.Key2 == KomokuID.Syohin)
            {
                list.Add("ColKey2Mei2");
            }
            else if (CurrentCondition.Key2 == KomokuID.Syukasaki)
            {
                list.Add("ColKey3Mei2");
                if (CurrentCondition.IsScd == false)
                {
                    list.Add("ColKey3Code");
                }
            }

            //部門、担当者を非表示
            if (CurrentCondition.IsBmnTan == false)
            {
                list.Add("ColBumonCode");
                list.Add("ColTantosyaCode");
            }

            //倉庫を非表示
            if (CurrentCondition.SysInfo.ZaikoKanri == TORMETO.Pelrinix.BusinessEntity.RevOnOffType.ON || CurrentCondition.IsSoko == false)
            {
                list.Add("ColSokoCode");
            }

            //プロジェクトを条件で非表示
            if (CurrentCondition.InjiTypeSyohin == false && CurrentCondition.IsProject == false)
            {
                list.Add("ColProCode");
                list.Add("ColProMei");
            }

            //ロット
            if (CurrentCondition.SysInfo.LotOption == OnOffType.OFF || CurrentCondition.IsLotNo == false)
            {
                list.Add("ColLotNo");
            }

            //有効期限
            if (CurrentCondition.SysInfo.LotOption == OnOffType.OFF || CurrentCondition.IsLotYukoKigen == false)
            {
                list.Add("ColLotLimit");
            }

            //入り数、箱数
            if (CurrentCondition.IsIriHako == false)
            {
                list.Add("ColIrisu");
                list.Add("ColHakosu");
            }

            //単位
            if (CurrentCondition.IsTani == false)
            {
                list.Add("ColTani");
            }

            //金額
            if (CurrentCondition.IsKingaku == false)
            {
                list.Add("ColKingaku");
            }

            //商品名２
            if (CurrentCondition.IsSyohinMei2 == false)
            {
                list.Add("ColSyohinMei2");
            }

            //規格型番
            if (CurrentCondition.IsKikaku == false)
            {
                list.Add("ColKikakuKataban");
            }

            //カラー
            if (CurrentCondition.IsColor == false)
            {
                list.Add("ColColor");
            }

            //サイズ
            if (CurrentCondition.IsSize == false)
            {
                list.Add("ColSize");
            }

            //備考
            if (CurrentCondition.IsBiko == false)
            {
                list.Add("ColBiko");
            }

            return list;
        }

        /// <summary>
        /// 伝票計情報です。
        /// </summary>
        private class DenkeiCondition
        {
            /// <summary>伝票計１の種別を取得または設定します。</summary>
            public DenkeiDataType DataType1 { get; set; }
            /// <summary>伝票計２の種別を取得または設定します。</summary>
            public DenkeiDataType DataType2 { get; set; }
            /// <summary>行数を取得または設定します。</summary>
            public int RowCount { get; set; }
            /// <summary>プロジェクト行を表示するかどうかを取得または設定します。</summary>
            public bool ViewProjectRow { get; set; }

            /// <summary>
            /// 情報を初期化します。
            /// </summary>
            public void Clear()
            {
                // Resets every field so that a new slip, or a continued slip, starts with no
                // counted rows and no types. Both SetDenkeiCondition and the DenpyoIscContinue
                // cases depend on this.
                this.RowCount = 0;
                this.ViewProjectRow = false;
                this.DataType1 = DenkeiDataType.None;
                this.DataType2 = DenkeiDataType.None;
            }
        }

        /// <summary>
        /// 伝票計データ種別です。
        /// </summary>
        private enum DenkeiDataType
        {
            /// <summary>なし</summary>
            None,
            /// <summary>プロジェクト</summary>
            Project,
        }

        /// <summary>
        /// Work state for display and output. It creates the ViewDocument that
        /// ReflectedViewDocument casts to, and holds the condition, output condition, engine and
        /// error info read by OutputHelper.
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            public new ViewDocument ViewDocument
            {
                // The cast is valid because CreateViewDocument below always creates a
                // ViewDocument.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            public OutputWorkerState(BES2300Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            #region OutputWorkerStateBase の実装

            protected override IViewDocument CreateViewDocument()
            {
                // Called by the base to create the document that receives AllResult and
                // ReportResult for this report.
                return new ViewDocument();
            }

            #endregion
        }
    }
}
