/*
 * Controls the unsettled-list report on top of the shared report base. It supplies the item ID
 * lists, column names, color slots and layout choices the base asks for, and fetches rows through
 * the H6F00 proxy. For display, CalculateOutput feeds ReflectedViewDocument. For output,
 * ExecuteOutputHelper extracts again with the worker state's condition, drops total rows according
 * to Excel, table or normal output, and runs the engine. Key3 of the current condition picks one
 * of three layout families. The customer digit settings are shared: they are copied from the first
 * condition when conditions are built and zeroed for other program keys on closing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
    /// <summary>
    /// 未決済一覧表（決済日順／得意先順／決済会社順）の出力Controllerクラスです
    /// </summary>
    public class ReportController : PelrinixReportControllerBase<BEH6F00Condition>
    {
        #region Properties
        /// <summary>
        /// 色の説明文です。
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // These labels are comma-separated and indexed like ColorSetting: 0 ruled lines, 1
                // title, 2 detail, 3 settlement-date/customer/company totals, 4 and 5 the next two
                // total levels, 6 unlabeled, 7 period total, 8 minus values, then seven unlabeled
                // slots, for 16 entries in all. SetColor reads indexes 0 to 5, 7 and 8.
                return "罫線," + "タイトル行," + "明細行," + "決済日／得意先／決済会社計," + "別名／別計," +
                    "毎名／毎計," + ",期間合計," + "マイナス値,,,,,,,";
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// ReportControllerの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="mainForm">抽出条件ダイアログを表示する対象のフォーム</param>
        /// <param name="container">アプリケーションのコンテナ</param>
        public ReportController(IOutputMainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs are bound to this controller at construction, so they exist before Load
            // or any output call.
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// アプリケーションの初期表示処理を行います。
        /// モードレスダイアログの表示処理やメニューなどの初期化に使用します。
        /// </summary>
        /// <returns></returns>
        public override bool Load()
        {
            // 基底Loadを呼び出す
            bool ret = base.Load();

            // The text-file output choice is hidden only after base.Load has run, and the base
            // result is passed through unchanged.
            this.OutputCondition.TextFileVisible = false;  // ﾃｷｽﾄﾌｧｲﾙ出力　表示なし

            return ret;
        }

        /// <summary>
        /// 抽出・出力処理
        /// </summary>
        /// <param name="condition">抽出条件</param>
        /// <returns>抽出結果</returns>
        protected override BusinessResult CalculateOutput(BEH6F00Condition condition)
        {
            // A new proxy comes from the factory on each call. ExecuteOutputHelper runs the same
            // extraction again with the worker state's condition rather than through this method.
            return CPH6F00Factory.Create().CalculateOutput(CallerId, condition);
        }

        /// <summary>
        /// 基底クラスの <see cref="CreateDisplayViewState"/>メソッドをオーバーライドし、アプリケーション固有の処理を実装します。
        /// 出力作業中に保存しておく状態を生成する、具体的に実装されたクラスのインスタンスを作成します。
        /// </summary>
        /// <param name="condition">出力に使用する抽出条件。</param>
        /// <param name="outputCondition">出力条件クラスのインスタンス。</param>
        /// <returns></returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH6F00Condition condition, OutputConditionEx outputCondition)
        {
            // The worker state captures the condition and output condition for one output run. Its
            // nested CreateViewDocument supplies the ViewDocument that ReflectedViewDocument later
            // casts to.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// キー1計となる順位付けの項目IDのリストを取得します。
        /// アプリケーションごとのkonMsteKomokuTableの定義により、派生クラスで実装する必要があります。
        /// <para>
        /// コードマスタ最大順位にあるKomokuIDすべてを列挙してください。
        /// </para>
        /// <para>
        /// （「主索引項目」以外、かつ、並べ替えがすべて「自動」であっても列挙してください。
        /// これは、表示抽出明細ダイアログの並び順設定に反映させるためです。）
        /// </para>
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // This list holds fifteen IDs, including the three Key3 IDs. GetKey2IDList returns the
            // same fifteen in the same order.
            return new List<KomokuID>()
                {
                    KomokuID.TorihikisakiKikanFrom,//取引期間FROM       0
                    KomokuID.PelrinixKesaiSyain,        //決済社員            149
                    KomokuID.PelrinixKesaiKaisya,       //決済会社            10
                    KomokuID.PelrinixKesaikaisyaKey,    //決済会社Key        147
                    KomokuID.TokuisakiKey,         //得意先Key          148
                    KomokuID.Kessaibi,             //決済日               51
                    KomokuID.DenpyoNo1,            //伝票番号1            41
                    KomokuID.TokuisakiSort,        //得意先順位           11
                    KomokuID.TokuisakiKana,        //得意先カナ           12
                    KomokuID.TokuisakiName,        //得意先名             13
                    KomokuID.KessaikaisyaSort,     //決済会社順位         14
                    KomokuID.KessaikaisyaKana,     //決済会社カナ         15
                    KomokuID.PelrinixKesaiTanto,        //帳合者              150
                    KomokuID.PelrinixKesaiCode,         //決済ｺｰﾄﾞ            151
                    KomokuID.Uriages,              //期間合計            145
                };
        }

        /// <summary>
        /// キー2計となる順位付けの項目IDのリストを取得します。
        /// アプリケーションごとのkonMsteKomokuTableの定義により、派生クラスで実装する必要があります。
        /// <para>
        /// キー1計で列挙した値のリストと同じKomokuIDを列挙してください。
        /// </para>
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // These are the same fifteen IDs in the same order as GetKey1IDList, so a change to
            // one list has to be repeated in the other.
            return new List<KomokuID>()
                {
                    KomokuID.TorihikisakiKikanFrom,//取引期間FROM      0
                    KomokuID.PelrinixKesaiSyain,        //決済社員           149
                    KomokuID.PelrinixKesaiKaisya,       //決済会社           10
                    KomokuID.PelrinixKesaikaisyaKey,    //決済会社Key       147
                    KomokuID.TokuisakiKey,         //得意先Key         148
                    KomokuID.Kessaibi,             //決済日・決済期日   51
                    KomokuID.DenpyoNo1,            //伝票番号1          41
                    KomokuID.TokuisakiSort,        //得意先順位         11
                    KomokuID.TokuisakiKana,        //得意先カナ         12
                    KomokuID.TokuisakiName,        //得意先名           13
                    KomokuID.KessaikaisyaSort,     //決済会社順位       14
                    KomokuID.KessaikaisyaKana,     //決済会社カナ       15
                    KomokuID.PelrinixKesaiTanto,        //帳合者            150
                    KomokuID.PelrinixKesaiCode,         //決済ｺｰﾄﾞ          151
                    KomokuID.Uriages,              //期間合計          145
                };
        }

        /// <summary>
        /// キー3計となる順位付けの項目IDのリストを取得します。
        /// アプリケーションごとのkonMsteKomokuTableの定義により、派生クラスで実装する必要があります。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            // These three IDs are exactly the Key3 values accepted by GetOutputDesignLayout and
            // GetOutputDesignLayoutExcel; any other Key3 makes both methods throw.
            return new List<KomokuID>()
                {
                   KomokuID.PelrinixKesaiSyain,        //決済社員         149
                   KomokuID.PelrinixKesaiKaisya,       //決済会社         10
                   KomokuID.PelrinixKesaikaisyaKey,    //決済会社Key      147
                };
        }

        /// <summary>
        /// 帳票属性項目リストを取得する。
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // There are eleven column names, starting with the tree column, then the date, slip
            // and key columns, then the amount, fee, tax, collection and remark columns.
            return new List<KomokuItem>()
                {
                    new KomokuItem(@"TreeView"),
                    new KomokuItem(@"Kessaibi"),
                    new KomokuItem(@"Uriagebi"),
                    new KomokuItem(@"DenpyoNo"),
                    new KomokuItem(@"TokuisakiKey"),
                    new KomokuItem(@"KessaikaisyaKey"),

                    new KomokuItem(@"Uriagegaku"),
                    new KomokuItem(@"Fee"),
                    new KomokuItem(@"FeeTax"),
                    new KomokuItem(@"KaisyuGaku"),
                    new KomokuItem(@"KessaiTekiyo"),
                };
        }

        /// <summary>
        /// 出力順決定ダイアログのドラッグ範囲項目IDリストを取得する。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // These thirteen IDs are the Key1 list without PelrinixKesaiSyain and TokuisakiKey;
            // the first three are marked fixed and the rest variable.
            return new List<KomokuID>()
                {
                    //固定項目
                    KomokuID.TorihikisakiKikanFrom,//取引期間FROM          0
                    KomokuID.PelrinixKesaiKaisya,       //決済会社              10
                    KomokuID.PelrinixKesaikaisyaKey,    //決済会社Key       　　147
                    //可変項目
                    KomokuID.Kessaibi,             //決済日                51
                    KomokuID.DenpyoNo1,            //伝票番号1             41
                    KomokuID.TokuisakiSort,        //得意先順位            11
                    KomokuID.TokuisakiKana,        //得意先カナ            12
                    KomokuID.TokuisakiName,        //得意先名              13
                    KomokuID.KessaikaisyaSort,     //決済会社順位          14
                    KomokuID.KessaikaisyaKana,     //決済会社カナ          15
                    KomokuID.PelrinixKesaiTanto,        //帳合者               150
                    KomokuID.PelrinixKesaiCode,         //決済ｺｰﾄﾞ             151
                    KomokuID.Uriages,              //期間合計             145
                };
        }

        /// <summary>
        /// 検索フィルタと計による並べ替えを行ったビューを作成する。
        /// </summary>
        /// <param name="view"></param>
        /// <param name="resultBase"></param>
        /// <param name="state"></param>
        protected override void ReflectedViewDocument(IViewDocument view,
            BusinessResult resultBase, object state)
        {
            // The cast requires a result holding a list of BEH6F00 rows, as CalculateOutput
            // returns; any other result type throws InvalidCastException.
            var result = (BusinessEntityResult<List<BEH6F00>>)resultBase;
            // The view has to be the ViewDocument instance created by
            // OutputWorkerState.CreateViewDocument, or the cast throws.
            var doc = (ViewDocument)view;
            //データクリア
            doc.ClearData();
            // Clearing first stops rows from an earlier extraction from staying next to the new
            // ones. CurrentCondition is handed over together with the rows.
            doc.SetData(result.Target, CurrentCondition);
        }
		#region AMC用メソッド
        /// <summary>
        /// 抽出条件AMC取得の共通インターフェイスを呼び出す
        /// </summary>
        /// <returns>エンティティコレクション</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Loads this caller's stored condition records through a fresh proxy;
            // CreateConditionList later builds conditions from such records.
            return CPH6F00Factory.Create().LoadPelrinixApp(CallerId);
        }
        /// <summary>
        /// 抽出条件の共通インターフェイスを呼び出す
        /// </summary>
        /// <param name="amcList">抽出条件エンティティ</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Persists the given condition records for this caller through a new proxy instance.
            CPH6F00Factory.Create().SavePelrinixApp(CallerId, amcList);
        }
        #endregion AMC用メソッド
        /// <summary>
        /// 基底クラスの CreateConditionList を呼び出し、戻り値のリストについて
        /// 先頭以外の明細の取引先の表示桁数と文字数の設定を、先頭の明細の表示桁数と文字数の設定で
        /// 上書きしてから返却します。
        /// </summary>
        protected override List<BEH6F00Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // The base builds the condition list from the stored records; only the customer digit
            // fields are adjusted afterwards.
            var result = base.CreateConditionList(amcCollection);

            // First throws InvalidOperationException on an empty list, so at least one condition
            // is required. The first entry is the sole source of the customer digit settings.
            var firstItem = result.First(); //先頭の明細から値を取得

            //先頭以外の明細について、表示桁数の設定を、先頭の明細で上書きする
            foreach (var condition in result.Skip(1))
            {
                // Example: if the first condition holds 10 display digits and width 20, every
                // later condition gets 10 and 20, whatever it held before.
                condition.TorihikisakiDisplayDigits = firstItem.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = firstItem.TorihikisakiWidthDigits;
            }

            // The same list instance is returned, with its later entries modified in place.
            return result;
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        /// <returns>false：終了禁止</returns>
        public override bool Closing()
        {
            //得意先表示桁数、文字数の設定が他アプリから値を引き継いでいた場合は
            //アプリ終了時にクリアする。
            foreach (var condition in ConditionCollection.Where(condition => condition.ProgramKey != "H6F0001"))
            {
                // Both customer settings are set to 0 on each condition whose ProgramKey is not
                // H6F0001; conditions with that key keep their values.
                condition.TorihikisakiDisplayDigits = 0;
                condition.TorihikisakiWidthDigits = 0;
            }

            // The reset happens before base.Closing runs, and the base return value alone decides
            // whether closing is allowed.
            return base.Closing();
        }

        /// <summary>
        /// 出力処理中に使用する状態を管理するクラスです。
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            #region Constructors

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="condition">出力に使用する抽出条件。</param>
            /// <param name="outputCondition">出力条件クラスのインスタンス。</param>
            public OutputWorkerState(BEH6F00Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition) { }

            #endregion Constructors
            #region Methods

            /// <summary>
            /// 明細の帳票出力に使用する IViewDocument の実装クラスのインスタンスを生成します。
            /// </summary>
            /// <returns></returns>
            protected override IViewDocument CreateViewDocument()
            {
                // This instance is what ReflectedViewDocument receives as its view and casts to
                // ViewDocument.
                return new ViewDocument();
            }

            #endregion Methods
        }
        /// <summary>色設定Excel出力用カラーリング作成</summary>
        /// <param name="outputEngine"></param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Index 0 colors the ruled-line pen. The indexes here follow the slot order of
            // ColorItemName.
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];

            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];

            // Slots 3 to 5 go to the three total levels, from Key3 totals down to Key1.
            outputEngine.DesignLayout.ColorTypes["Key3Total"].ForeColor = this.OutputCondition.ColorSetting[3];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = this.OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];
            // Slot 6 has no label and is never read, so the period-total color comes from slot 7.
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = this.OutputCondition.ColorSetting[7];
            
            // Minus values take slot 8; slots 9 to 15 are not read here.
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
        }
        /// <summary>
        /// ドキュメントを取得します。
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            bool isTable = this.OutputCondition.OtherOutputCondition.IsTabular;	//出力様式が表形式かどうか
            KomokuID sortId;
            // The current condition's Key3 selects one of three layout families, and each family
            // has a plain and a tabular print editor.
            sortId = this.CurrentCondition.Key3;
            switch (sortId)
            {
                // PelrinixKesaiKaisya selects the customer-order layouts and PelrinixKesaiSyain selects the
                // settlement-date layouts. The names differ, so the mapping here is the authority.
                case KomokuID.PelrinixKesaiKaisya:
                    // Non-tabular output gets the plain print layout; tabular output falls through
                    // to the table editor on the next line.
                    if (isTable == false)
                    {
                        return new LayoutEditorPrintTokuisaki(this.CurrentCondition, this.CallerId).Edit();
                    }
                    return new LayoutEditorPrintTokuisakiTable(this.CurrentCondition, this.CallerId).Edit();

                // PelrinixKesaikaisyaKey selects the settlement-company layouts, in plain or table
                // form.
                case KomokuID.PelrinixKesaikaisyaKey:
                    if (isTable == false)
                    {
                        return new LayoutEditorPrintKessaikaisya(this.CurrentCondition, this.CallerId).Edit();
                    }
                    return new LayoutEditorPrintKessaikaisyaTable(this.CurrentCondition, this.CallerId).Edit();

                case KomokuID.PelrinixKesaiSyain:
                    if (isTable == false)
                    {
                        return new LayoutEditorPrintKessaibi(this.CurrentCondition, this.CallerId).Edit();
                    }
                    return new LayoutEditorPrintKessaibiTable(this.CurrentCondition, this.CallerId).Edit();
                default:
                    // Any Key3 outside the three IDs of GetKey3IDList throws, so no print layout
                    // is produced for it.
                    throw new TormetoArgumentException("不適切な値が設定されています。");
            }
        }
        /// <summary>出力条件Excelファイル出力用デザイン取得</summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel output has one layout per Key3 value and no tabular variant; the
            // Key3-to-family mapping is the same as in GetOutputDesignLayout.
            KomokuID sortId = this.CurrentCondition.Key3;

            switch (sortId)
            {
                case KomokuID.PelrinixKesaiKaisya:
                    return new LayoutEditorExcelTokuisaki(this.CurrentCondition, this.CallerId).Edit();
                case KomokuID.PelrinixKesaikaisyaKey:
                    return new LayoutEditorExcelKessaikaisya(this.CurrentCondition, this.CallerId).Edit();
                case KomokuID.PelrinixKesaiSyain:
                    return new LayoutEditorExcelKessaibi(this.CurrentCondition, this.CallerId).Edit();
                default:
                    // As in print layout selection, an unsupported Key3 throws instead of
                    // returning a layout.
                    throw new TormetoArgumentException("不適切な値が設定されています。");
            }
        }
        /// <summary>帳票出力条件ドキュメント作成</summary>
        /// <param name="OutputCondition">出力条件</param>
        /// <returns>ドキュメント用</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // Excel is checked first, from the output dialog's document header, so the tabular
            // flag matters only for print output.
            if (this.OutputConditionDialog.DocumentHeader.OutputType == OutputType.Excel)
            {
                return new OutputDocumentExcel();
            }
            // The tabular flag comes from the parameter, which shadows the OutputCondition
            // property. This choice mirrors the branching in CreateOutputTargets, so document type
            // and row set stay matched.
            return OutputCondition.OtherOutputCondition.IsTabular
                        ? new OutputDocumentPrintTable()
                        : new OutputDocumentPrint();

        }

        /// <summary>
        /// 出力処理を行います。<br/>
        /// <i>抽出条件は、<paramref name="workerState"/> の値を使用してください。
        /// 他の方法で値を取得すると、出力処理と表示データがあわなくなり、致命的なエラーが発生します。</i>
        /// </summary>
        /// <param name="context">出力処理（ダイアログ）のコンテキスト情報。</param>
        /// <param name="workerState">
        /// <see cref="ExecuteOutput"/> メソッドにより作成された出力処理中に使用する状態。
        /// </param>
        /// <param name="outputEngine">出力に使用する OutputEngine。作法については <see cref="OutputEngine"/> を参照。</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState,
            OutputEngine outputEngine)
        {
            // Both values come from the worker state, as the doc comment requires, so the
            // extracted rows match the state captured for this run.
            var condition = workerState.Condition;
            var OutputCondition = workerState.OutputCondition;

            //抽出条件集合から出力対象データを作成
            var result = CPH6F00Factory.Create().CalculateOutput(CallerId, condition);

            // Cancellation is checked only after extraction has returned; a cancel marks the
            // engine cancelled and adds no records.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }

            //0件の場合は終了
            if (result.Status != BusinessStatus.Ok)
            {
                // Any status other than Ok, not just an empty result, is stored as ErrorInfo, and
                // its message is reported with the caption through SetErrorOnFinish.
                workerState.ErrorInfo = result;
                context.SetErrorOnFinish(result.ErrorMessage, Caption);
                return;
            }
            // The output type is taken from the engine's document header, so row filtering follows
            // the same Excel or print choice as the document.
            outputEngine.Document.AddRecords(CreateOutputTargets(result.Target, condition, OutputCondition, outputEngine.DocumentHeader.OutputType));

            // ExecuteCurrentDocument renders the records that were just added.
            BusinessEntityResult<BEOutput> outputResult = outputEngine.ExecuteCurrentDocument();

            // A Warning status marks the engine cancelled; any other status leaves Cancel false.
            outputEngine.Cancel = (outputResult.Status == BusinessStatus.Warning);
        }
        /// <summary>帳票印刷データクラス作成</summary>
        /// <param name="targets">エンティティリスト</param>
        /// <param name="condition">抽出条件</param>
        /// <param name="outputCondition">出力条件</param>
        /// <param name="outputType">帳票形式</param>
        /// <returns>印刷エンティティ作成</returns>
        private List<OutputEntity> CreateOutputTargets(List<BEH6F00> targets, BEH6F00Condition condition, OutputConditionEx outputCondition, OutputType outputType)
        {
            // 特殊処理
            if (outputType == OutputType.Excel)
            {
                return this.CreateOutputTargetsExcel(targets);
            }
            // For print, the tabular flag picks table rows, and otherwise normal rows, which also
            // depend on the condition. Table rows are built as OutputEntityTable and passed
            // through ConvertAll, because a list of the subclass cannot be returned as a List of
            // OutputEntity.
            return outputCondition.OtherOutputCondition.IsTabular
            ? this.CreateOutputTargetsTable(targets)
            : this.CreateOutputTargetsNormal(targets, condition);
        }
        /// <summary>エンティティ作成</summary>
        /// <param name="targets"></param>
        /// <returns></returns>
        private List<OutputEntity> CreateOutputTargetsExcel(List<BEH6F00> targets)
        {
            // RemoveAll edits the extraction's list in place and drops all five total kinds,
            // including Key3 totals, so Excel output holds only non-total rows.
            targets.RemoveAll(
               target =>
                   target.DataKubun == BEH6F00.DataKubunType.PelrinixKingakuTotal ||           //キー3計
                   target.DataKubun == BEH6F00.DataKubunType.ConKingakuTotal ||           //キー2計
                   target.DataKubun == BEH6F00.DataKubunType.PelrinixKingakuTotalSumiHanbai ||   //キー1計
                   target.DataKubun == BEH6F00.DataKubunType.ConKingakuTotalSummary ||     //期間合計
                   target.DataKubun == BEH6F00.DataKubunType.ConKingakuTotalKei             //計
            );

            // Each remaining row is wrapped together with SysInfo, and the original order is kept.
            return targets.Select(target => new OutputEntity(target, this.SysInfo)).ToList();
        }
        /// <summary>印刷エンティティクラス作成（表形式）</summary>
        /// <param name="targets">エンティティ</param>
        /// <returns>印刷エンティティ</returns>
        private List<OutputEntity> CreateOutputTargetsTable(List<BEH6F00> targets)
        {
            // 不要なデータを削除
            targets.RemoveAll(
                target =>
                    target.DataKubun == BEH6F00.DataKubunType.ConKingakuTotal ||           //キー2計
                    target.DataKubun == BEH6F00.DataKubunType.PelrinixKingakuTotalSumiHanbai ||   //キー1計
                    target.DataKubun == BEH6F00.DataKubunType.ConKingakuTotalSummary ||     //期間合計
                    target.DataKubun == BEH6F00.DataKubunType.ConKingakuTotalKei             //計
             );
            // BEH6F00にMemberを追加した子クラスにして
            // 返却クラスで型を指定した
            return targets
                .Select(target => new OutputEntityTable(target, this.SysInfo))
                .ToList()
                .ConvertAll<OutputEntity>(target => target);
        }

        /// <summary>
        /// Drops the same four total kinds that table output drops, but only when IsOutputZeigaku
        /// is false; when it is true, every row is kept. Key3 totals survive here and in table
        /// output, unlike Excel output.
        /// </summary>
        private List<OutputEntity> CreateOutputTargetsNormal(List<BEH6F00> targets, BEH6F00Condition condition)
        {
            // 不要なデータを削除
            targets.RemoveAll(
                target => 
                    (target.DataKubun == BEH6F00.DataKubunType.ConKingakuTotal || //キー2計
                    target.DataKubun == BEH6F00.DataKubunType.PelrinixKingakuTotalSumiHanbai || //キー1計
                    target.DataKubun == BEH6F00.DataKubunType.ConKingakuTotalSummary || //期間合計
                    target.DataKubun == BEH6F00.DataKubunType.ConKingakuTotalKei)          //計
                    && condition.IsOutputZeigaku == false
             );
            // Example: with IsOutputZeigaku true, a list of a detail row, a Key3 total and a
            // period total passes through whole; with it false, only the detail row and the Key3
            // total remain.
            return targets.Select(target => new OutputEntity(target, this.SysInfo)).ToList();
        }
        #endregion
    }
}
