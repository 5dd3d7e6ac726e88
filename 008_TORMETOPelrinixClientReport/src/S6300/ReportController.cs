/*
 * Controller for a payment-detail report (支払別明細表), built on PelrinixReportControllerBase. It gives
 * the base class its choices of grouping keys and columns, and it calls the server through proxies
 * created by CPS6300Factory. For the screen, the CalculateOutput result is copied into the
 * ViewDocument held by the display view state: AllResult gets the entities as returned and
 * ReportResult gets clones. FindDisplayEntity, GetTotalCaptions and GetTotalEntities then read
 * that data along with CurrentCondition. For print and Excel, ExecuteOutputHelper runs the
 * calculation again from the worker state's condition, turns the rows into output entities suited
 * to the form (Excel, tabular or plain) and runs the engine. The layout design is picked from Key3
 * and the amount display type.
 */
namespace TORMETO.Pelrinix.Client.Report.S6300
{
    using TORMETO.Pelrinix.Common;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.UITools;
    using TORMETO.ClientTemplates.OutputClients;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.ClientProxy;
    using TORMETO;
    using TORMETO.OutputTools;
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// 支払別明細表
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES6300Condition>
    {
        /// <summary>
        /// Display-view state whose only job is to create a ViewDocument and expose it with that
        /// type. The document itself is still stored by the base class.
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            public ViewDocument ViewDocument
            {
                get
                {
                    return (ViewDocument)base.ViewDocument;
                }
                set
                {
                    base.ViewDocument = value;
                }
            }

            public OutputWorkerState(BES6300Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            /// <summary>
            /// Supplies the concrete ViewDocument. This is what allows the typed ViewDocument
            /// property above to cast base.ViewDocument back to ViewDocument.
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }

        /// <summary>
        /// Total kinds for a single Key1 value: kaikake, mikarai, maebarai, then overall.
        /// GetTotalDataKubunType yields them in this array order, so caption order follows it.
        /// These rows are matched only when their Key1Code equals the code being shown.
        /// </summary>
        private static readonly BES6300.DataKubunType[] GotoTotalDataKubuns = new[] { BES6300.DataKubunType.GotoKaikakeTotal, BES6300.DataKubunType.GotoMikaraiTotal, BES6300.DataKubunType.GotoMaebaraiTotal, BES6300.DataKubunType.GotoTotal };
        /// <summary>
        /// Period-wide total kinds, in the same order as the Goto array. These rows are matched
        /// whatever their Key1Code is.
        /// </summary>
        private static readonly BES6300.DataKubunType[] KikanTotalDataKubuns = new[] { BES6300.DataKubunType.KikanKaikakeTotal, BES6300.DataKubunType.KikanMikaraiTotal, BES6300.DataKubunType.KikanMaebaraiTotal, BES6300.DataKubunType.KikanTotal };

        /// <summary>
        /// OutputWorkerStateを取得、設定します。
        /// </summary>
        private new OutputWorkerState DisplayViewState { get { return (OutputWorkerState)base.DisplayViewState; } set { base.DisplayViewState = value; } }

        /// <summary>
        /// 合計欄用のタイトルを取得します。
        /// </summary>
        public string GotoTotalTitle
        {
            get
            {
                // Caption for the per-Key1 total rows: the current Key1 item's label from
                // KomokuEdit.EditBunruiId, followed by 計. It reads CurrentCondition each time it
                // is called, so it always follows the condition that is current.
                return KomokuEdit.EditBunruiId(CurrentCondition.Key1, SysInfo, true) + "計";
            }
        }

        /// <summary>
        /// MainFormを取得します。
        /// </summary>
        public MainForm MainForm { get { return (MainForm)base.MainForm; } }

        /// <summary>
        /// カラームイテーム名を取得します。
        /// </summary>
        public override string ColorItemName
        {
            // One comma-separated name per colour slot; empty entries are unused slots. The
            // non-empty names sit at indexes 0, 1, 2, 4, 5, 7 and 8, which are exactly the
            // ColorSetting indexes SetColor reads. Keep the two in step when adding or moving a
            // slot.
            get { return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,"; }
        }
        /// <summary>
        /// ReportControllerクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="container"></param>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            // Creates the condition dialog for this controller and keeps it in the inherited
            // field.
            m_ConditionDialog = new ConditionDialog(this);
        }

        /// <summary>
        /// 表示されます。
        /// </summary>
        /// <returns></returns>
        public override bool Load()
        {
            bool result = base.Load();
            // Base loading runs first. Only then is the text-file output option hidden for this
            // report, and the base result is returned unchanged.
            OutputCondition.TextFileVisible = false;
            return result;
        }

        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Loads the BEAMC entries for this caller through the S6300 proxy. SaveAMC writes them
            // back through the same proxy.
            return CPS6300Factory.Create().LoadPelrinixApp(CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPS6300Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// 表示用データを作成します。
        /// </summary>
        /// <param name="beS6300Collection">作成元のコレクション。</param>
        /// <returns>作成された表示用のコレクションを返します。</returns>
        public List<BES6300> CreateDisplayData(List<BES6300> beS6300Collection)
        {
            // Builds a new list holding one Clone() result per entity, in input order.
            // ReportResult therefore gets its own list of clones rather than the objects stored in
            // AllResult. An empty input gives an empty list; a null input throws at ForEach.
            var cloneCollection = new List<BES6300>();
            beS6300Collection.ForEach((entity) => cloneCollection.Add(entity.Clone()));
            return cloneCollection;
        }

        /// <summary>
        /// 出力対象の集計コードの1ID一覧を取得します。
        /// </summary>
        /// <returns>1ID一覧。</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Choices for the first grouping key. SyukeiNone is the choice under which
            // GetInvisibleTypeList hides the Key1 columns and the Goto totals are skipped.
            var list = new List<KomokuID>();
            list.Add(KomokuID.SyukeiNone);
            list.Add(KomokuID.TorihikisakiUserCode3);
            list.Add(KomokuID.TorihikisakiUserCode2);
            list.Add(KomokuID.TantoshaCode);
            list.Add(KomokuID.PelrinixTorihikisakiUser1);
            list.Add(KomokuID.PelrinixTorihikisakiUser2);
            list.Add(KomokuID.PelrinixTorihikisakiUser3);
            list.Add(KomokuID.PelrinixTorihikisakiUser4);
            list.Add(KomokuID.PelrinixTorihikisakiUser5);
            list.Add(KomokuID.ProjectCode);
            list.Add(KomokuID.PelrinixKamoku);
            list.Add(KomokuID.PelrinixTorihikisakiBunrui);
            list.Add(KomokuID.PelrinixTorihikisaki);
            return list;
        }

        /// <summary>
        /// 出力対象の集計コードの2ID一覧を取得します。
        /// </summary>
        /// <returns>2ID一覧。</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Same entries, in the same order, as the Key1 list. Change both together if the two
            // keys should keep offering the same choices.
            var list = new List<KomokuID>();
            list.Add(KomokuID.SyukeiNone);
            list.Add(KomokuID.TorihikisakiUserCode3);
            list.Add(KomokuID.TorihikisakiUserCode2);
            list.Add(KomokuID.TantoshaCode);
            list.Add(KomokuID.PelrinixTorihikisakiUser1);
            list.Add(KomokuID.PelrinixTorihikisakiUser2);
            list.Add(KomokuID.PelrinixTorihikisakiUser3);
            list.Add(KomokuID.PelrinixTorihikisakiUser4);
            list.Add(KomokuID.PelrinixTorihikisakiUser5);
            list.Add(KomokuID.ProjectCode);
            list.Add(KomokuID.PelrinixKamoku);
            list.Add(KomokuID.PelrinixTorihikisakiBunrui);
            list.Add(KomokuID.PelrinixTorihikisaki);
            return list;
        }

        /// <summary>
        /// 出力対象の集計コードの3ID一覧を取得します。
        /// </summary>
        /// <returns>3ID一覧</returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            // Key3 choices are exactly the three values switched on in GetOutputDesignLayout and
            // GetOutputDesignLayoutExcel. Both of those throw for any other Key3, so a new entry
            // here also needs a design case in each.
            var list = new List<KomokuID>();
            list.Add(KomokuID.Shiharaibi);
            list.Add(KomokuID.TaishoSeisanbi);
            list.Add(KomokuID.PelrinixShiharaiSyubetsu);
            return list;
        }

        /// <summary>
        /// 出力対象を絞り込むコードの一覧を取得します。
        /// </summary>
        /// <returns>出力対象を絞り込むコードの一覧</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Range-filter choices. They match the key lists except that PelrinixShiharaiSyubetsu
            // takes the place of TorihikisakiUserCode3.
            var list = new List<KomokuID>();
            list.Add(KomokuID.SyukeiNone);
            list.Add(KomokuID.PelrinixShiharaiSyubetsu);
            list.Add(KomokuID.TorihikisakiUserCode2);
            list.Add(KomokuID.TantoshaCode);
            list.Add(KomokuID.PelrinixTorihikisakiUser1);
            list.Add(KomokuID.PelrinixTorihikisakiUser2);
            list.Add(KomokuID.PelrinixTorihikisakiUser3);
            list.Add(KomokuID.PelrinixTorihikisakiUser4);
            list.Add(KomokuID.PelrinixTorihikisakiUser5);
            list.Add(KomokuID.ProjectCode);
            list.Add(KomokuID.PelrinixKamoku);
            list.Add(KomokuID.PelrinixTorihikisakiBunrui);
            list.Add(KomokuID.PelrinixTorihikisaki);
            return list;
        }

        /// <summary>
        /// 出力対象項目リストを取得します。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Output columns are named by string. The list order is the order handed to the base
            // class.
            var list = new List<KomokuItem>();
            list.Add(new KomokuItem("TreeView"));
            list.Add(new KomokuItem("ShiharaisakiMei1"));
            list.Add(new KomokuItem("Shiharaibi"));
            list.Add(new KomokuItem("TaishoSeisanbi"));
            list.Add(new KomokuItem("DenpyoNo"));
            list.Add(new KomokuItem("Kamoku"));
            list.Add(new KomokuItem("Syubetsu"));
            list.Add(new KomokuItem("ShiharaiGaku"));
            list.Add(new KomokuItem("Genkin"));
            list.Add(new KomokuItem("Kogite"));
            list.Add(new KomokuItem("Furikomi"));
            list.Add(new KomokuItem("Tegata"));
            list.Add(new KomokuItem("Sosai"));
            list.Add(new KomokuItem("Nebiki"));
            list.Add(new KomokuItem("Sonota"));
            list.Add(new KomokuItem("Densai"));
            list.Add(new KomokuItem("Sentakugai"));
            list.Add(new KomokuItem("Gokei"));
            list.Add(new KomokuItem("Tekiyomei"));
            list.Add(new KomokuItem("ProjectCode"));
            list.Add(new KomokuItem("ProjectCodeMei"));
            return list;
        }

        /// <summary>
        /// 出力中画面向けの状態を作成します。
        /// </summary>
        /// <param name="condition">抽出条件。</param>
        /// <param name="outputCondition">出力条件。</param>
        /// <returns>出力中画面向けの状態。</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BES6300Condition condition,
          OutputConditionEx outputCondition)
        {
            // Returning this nested type is what lets the private DisplayViewState property cast
            // base.DisplayViewState to OutputWorkerState.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 指定した条件での抽出を行います。
        /// </summary>
        /// <param name="condition">抽出条件。</param>
        /// <returns>処理結果。</returns>
        protected override BaseFramework.BusinessResult CalculateOutput(BES6300Condition condition)
        {
            // The proxy call returns BusinessEntityResult<List<BES6300>>, as ExecuteOutputHelper
            // shows. That is the type ReflectedViewDocument casts the result back to.
            return CPS6300Factory.Create().CalculateOutput(CallerId, condition);
        }

        /// <summary>
        /// 表示対象のドキュメントに値を反映します。
        /// </summary>
        /// <param name="view">反映する先のドキュメント。</param>
        /// <param name="resultBase">反映する結果。</param>
        /// <param name="state">出力中画面向けの状態。</param>
        protected override void ReflectedViewDocument(IViewDocument view,
            BaseFramework.BusinessResult resultBase, object state)
        {
            // The as cast yields null for any other result type, and result.Target below would
            // then throw a NullReferenceException.
            var result = resultBase as BusinessEntityResult<List<BES6300>>;

            ViewDocument viewDocment = (ViewDocument)view;
            // Both lists are cleared before they are filled, so reflecting a second result
            // replaces the old rows instead of adding to them. AllResult holds the returned
            // entities and ReportResult holds clones of them.
            viewDocment.AllResult.Clear();
            viewDocment.AllResult.AddRange(result.Target);

            viewDocment.ReportResult.Clear();
            viewDocment.ReportResult.AddRange(CreateDisplayData(result.Target));
        }

        /// <summary>
        /// 指定したキーに紐づいた画面表示用データ群を取得します。
        /// </summary>
        /// <param name="key1">キーの項目</param>
        /// <returns></returns>
        public List<BES6300> FindDisplayEntity(string key1)
        {
            // Every total kind is excluded here (Goto, Kikan and Other), so only non-total rows
            // remain. GetTotalEntities returns only the Goto and Kikan kinds.
            BES6300.DataKubunType[] totalDataKubuns = new[] { BES6300.DataKubunType.GotoKaikakeTotal, BES6300.DataKubunType.GotoMikaraiTotal, BES6300.DataKubunType.GotoMaebaraiTotal, BES6300.DataKubunType.GotoTotal, BES6300.DataKubunType.KikanKaikakeTotal, BES6300.DataKubunType.KikanMikaraiTotal, BES6300.DataKubunType.KikanMaebaraiTotal, BES6300.DataKubunType.KikanTotal, BES6300.DataKubunType.OtherKaikakeTotal, BES6300.DataKubunType.OtherMikaraiTotal, BES6300.DataKubunType.OtherMaebaraiTotal, BES6300.DataKubunType.OtherTotal };
            // A lazy query over ReportResult. It is evaluated when ToList is called in the branch
            // below.
            IEnumerable<BES6300> copy = DisplayViewState.ViewDocument.ReportResult.Where((target) => !totalDataKubuns.Contains(target.DataKubun));

            // An empty key1 returns every non-total row, unless Key1 is ProjectCode,
            // PelrinixTorihikisakiBunrui or PelrinixTorihikisaki. Those three compare key1
            // literally. Example: key1 "" with Key1 TantoshaCode returns all rows; key1 "" with
            // Key1 ProjectCode returns only rows whose Key1Code is "".
            if (string.IsNullOrEmpty(key1) && (CurrentCondition.Key1 != KomokuID.ProjectCode && CurrentCondition.Key1 != KomokuID.PelrinixTorihikisakiBunrui && CurrentCondition.Key1 != KomokuID.PelrinixTorihikisaki))
            {
                return copy.ToList();
            }
            else
            {
                return copy.Where((target) => target.Key1Code == key1).ToList();
            }
        }

        /// <summary>
        /// 合計欄のタイトル一覧を取得します。
        /// </summary>
        public IEnumerable<string> GetTotalCaptions(IEnumerable<BES6300> entities, string key1Code)
        {
            var gotoTotals = new List<string>();
            var kikanTotals = new List<string>();
            var displayEntities = entities.ToList();

            // Two trailing spaces separate the title from the kind label that follows it.
            var gotoTotalTitle = GotoTotalTitle + "  ";
            var kikanTotalTitle = "期 間  合 計  ";
            // Padding as wide as the wider of the two titles, measured by
            // StringTool.GetStringWidth. Example: if the Goto title with its spaces measures 10
            // and the period title 14, every continuation caption starts with 14 spaces.
            string space = StringTool.PadLeftSpace(string.Empty, Math.Max(StringTool.GetStringWidth(gotoTotalTitle), StringTool.GetStringWidth(kikanTotalTitle)));
            BES6300.DataKubunType[] gotoDataKubuns = new[] { BES6300.DataKubunType.GotoKaikakeTotal, BES6300.DataKubunType.GotoMikaraiTotal, BES6300.DataKubunType.GotoMaebaraiTotal, BES6300.DataKubunType.GotoTotal, };
            BES6300.DataKubunType[] kikanDataKubuns = new[] { BES6300.DataKubunType.KikanKaikakeTotal, BES6300.DataKubunType.KikanMikaraiTotal, BES6300.DataKubunType.KikanMaebaraiTotal, BES6300.DataKubunType.KikanTotal, };

            // Maps a total kind to its label. Goto and Kikan variants of the same kind share a
            // label, and any other kind gives an empty string.
            Func<BES6300.DataKubunType, string> getDataKubunTitle = (BES6300.DataKubunType dataKubunType) =>
            {
                switch (dataKubunType)
                {
                    case BES6300.DataKubunType.GotoKaikakeTotal:
                    case BES6300.DataKubunType.KikanKaikakeTotal:
                        return "買掛";
                    case BES6300.DataKubunType.GotoMikaraiTotal:
                    case BES6300.DataKubunType.KikanMikaraiTotal:
                        return "未払";
                    case BES6300.DataKubunType.GotoMaebaraiTotal:
                    case BES6300.DataKubunType.KikanMaebaraiTotal:
                        return "前払";
                    case BES6300.DataKubunType.GotoTotal:
                    case BES6300.DataKubunType.KikanTotal:
                        return "合計";
                    default:
                        return string.Empty;
                }
            };
            // Goto kinds come first and Kikan kinds after, each in array order. The two caption
            // lists therefore keep that order.
            foreach (var dataKubunType in GetTotalDataKubunType(entities, key1Code))
            {
                if (gotoDataKubuns.Contains(dataKubunType))
                {
                    gotoTotals.Add(getDataKubunTitle(dataKubunType));
                }
                else if (kikanDataKubuns.Contains(dataKubunType))
                {
                    kikanTotals.Add(getDataKubunTitle(dataKubunType));
                }
            }

            // Only the first caption of each group carries its title; the later ones get the
            // padding. Example: Goto kaikake and overall present, with Kikan overall only, gives
            // GotoTotalTitle+"  買掛", then padding+"合計", then "期 間  合 計  合計". No totals gives an
            // empty sequence.
            return gotoTotals.Select((target, index) => index > 0 ? space + target : gotoTotalTitle + target).Concat(kikanTotals.Select((target, index) => index > 0 ? space + target : kikanTotalTitle + target));
        }

        /// <summary>
        /// An iterator: the entities are copied to a list and the checks run only when the result
        /// is enumerated. Goto kinds are considered only when Key1 is not SyukeiNone, and they need
        /// a row with the matching key1Code. Kikan kinds only need a row of that kind anywhere in
        /// the entities. Each kind is yielded at most once.
        /// </summary>
        private IEnumerable<BES6300.DataKubunType> GetTotalDataKubunType(IEnumerable<BES6300> entities, string key1Code)
        {
            List<BES6300> displayEntities = entities.ToList();

            if (CurrentCondition.Key1 != KomokuID.SyukeiNone)
            {
                foreach (var gotoDataKubun in GotoTotalDataKubuns)
                {
                    if (displayEntities.Exists((target) => target.DataKubun == gotoDataKubun && target.Key1Code == key1Code))
                    {
                        yield return gotoDataKubun;
                    }
                }
            }

            foreach (var kikanDataKubun in KikanTotalDataKubuns)
            {
                if (displayEntities.Exists((target) => target.DataKubun == kikanDataKubun))
                {
                    yield return kikanDataKubun;
                }
            }
        }

        public IEnumerable<BES6300> GetTotalEntities(IEnumerable<BES6300> entities, string key1Code)
        {
            // Starting from an empty sequence lets the Goto part be added only when it applies.
            // Union drops entities that compare equal under the type's default equality, and keeps
            // Goto rows ahead of Kikan rows.
            IEnumerable<BES6300> total = Enumerable.Empty<BES6300>();

            // CurrentCondition is read here, at call time. The Where filters themselves run only
            // when the result is enumerated.
            if (CurrentCondition.Key1 != KomokuID.SyukeiNone)
            {
                total = total.Union(entities.Where((entity) => GotoTotalDataKubuns.Contains(entity.DataKubun) && entity.Key1Code == key1Code));
            }

            return total.Union(entities.Where((entity) => KikanTotalDataKubuns.Contains(entity.DataKubun)));
        }

        /// <summary>
        /// 出力するドキュメントを取得します。
        /// </summary>
        /// <param name="OutputCondition">出力条件</param>
        /// <returns>出力用ドキュメント</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // Passes CurrentCondition as it stands at this call together with the given output
            // condition.
            return new ReportOutputDocument(OutputCondition, CurrentCondition);
        }

        /// <summary>
        /// 出力処理を行います。
        /// </summary>
        /// <param name="context"></param>
        /// <param name="workerState"></param>
        /// <param name="outputEngine"></param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // Output runs the extraction again using the worker state's condition; it does not
            // reuse the screen's ViewDocument.
            BusinessEntityResult<List<BES6300>> acResult = CPS6300Factory.Create().CalculateOutput(CallerId, workerState.Condition);
            if (acResult.Status != TORMETO.BaseFramework.BusinessStatus.Success)
            {
                // On failure the result is stored as the error and the method returns before any
                // records or headers are set.
                workerState.ErrorInfo = acResult;
                return;
            }

            // First cancel check, after the server call: it also marks the engine as cancelled.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }

            // Excel output gets its own entity conversion and no Header is set on this path. The
            // other outputs set a Header built from the condition and then choose between tabular
            // and plain rows.
            if (outputEngine.DocumentHeader.OutputType == TORMETO.BaseFramework.OutputType.Excel)
            {
                outputEngine.Document.AddRecords(CreateExcelOutputTargets(acResult.Target, workerState.Condition).ToList());
            }
            else
            {
                if (workerState.OutputCondition.OtherOutputCondition.IsTabular)
                {
                    outputEngine.Document.Header = new List<Header> { new Header(workerState.Condition) };
                    outputEngine.Document.AddRecords(CreateTableOutputTargets(acResult.Target, workerState.Condition).ToList());
                }
                else
                {
                    outputEngine.Document.Header = new List<Header> { new Header(workerState.Condition) };
                    outputEngine.Document.AddRecords(CreateOutputTargets(acResult.Target, workerState.Condition).ToList());
                }
            }

            // Second cancel check, after the records are built: it returns without setting the
            // engine's Cancel flag.
            if (context.Cancel)
            {
                return;
            }

            // The engine is marked cancelled whenever executing the document does not end in
            // Success.
            outputEngine.Cancel = outputEngine.ExecuteCurrentDocument().Status != TORMETO.BaseFramework.BusinessStatus.Success;
        }

        /// <summary>
        /// OutputEngineに設定する帳票出力データを作成します。
        /// </summary>
        private IEnumerable<OutputEntity> CreateExcelOutputTargets(List<BES6300> targets, BES6300Condition condition)
        {
            // Every Excel row starts with IsFirstRow set to true.
            var outputTargets = targets.ConvertAll((target) => new OutputExcelEntity(target, condition) { IsFirstRow = true });

            // Kamoku rows never appear in Excel output.
            outputTargets.RemoveAll((target) => target.DataKubun == BES6300.DataKubunType.Kamoku);

            if (condition.KingakuDisplayType == PaymentsDisplayType.Goto)
            {
                // In Goto display all syubetsu-total rows are removed.
                outputTargets.RemoveAll((target) => OutputEntity.SyubetsuTotals.Contains(target.DataKubun));
            }
            else if (condition.KingakuDisplayType == PaymentsDisplayType.Doretsu)
            {
                // In Doretsu display, rows with Syubetsu None are removed only when there is at
                // most one syubetsu-total row. Example: 0 or 1 such rows means removal; 2 or more
                // means they are kept.
                if (outputTargets.Count((target) => OutputEntity.SyubetsuTotals.Contains(target.DataKubun)) <= 1)
                {
                    //総合計は削除
                    outputTargets.RemoveAll((target) => target.Syubetsu == BES6300.SyubetsuType.None);
                }
            }

            return outputTargets;
        }

        /// <summary>
        /// OutputEngineに設定する帳票出力データを作成します。
        /// </summary>
        private IEnumerable<OutputEntity> CreateTableOutputTargets(List<BES6300> targets, BES6300Condition condition)
        {
            // Numbers the syubetsu-total rows 0, 1, 2 and so on in output order. After the loop it
            // equals how many there were.
            var syubetsuTotalIndex = 0;
            // Reuses the plain conversion, so the filtering and IsFirstRow marks are the same as
            // in the plain report. Each row is then wrapped in an OutputTableEntity.
            var components = CreateOutputTargets(targets, condition).ToList();

            foreach (var target in components.Select(target => new OutputTableEntity(target, condition)))
            {
                // 種別合計行（0, 1, 2, …）
                if (OutputEntity.SyubetsuTotals.Contains(target.DataKubun))
                {
                    target.SyubetsuTotalIndex = syubetsuTotalIndex++;
                }
                yield return target;
            }

            // Nothing is appended for an empty input or for Goto display.
            if (targets.Count == 0
                || condition.KingakuDisplayType == PaymentsDisplayType.Goto)
            {
                yield break;
            }

            // 複数金額欄形式は合計行を挿入する。
            if(syubetsuTotalIndex>0){
                // Padding total rows are appended according to the count of syubetsu totals. In
                // three-line form, a count with remainder 0 adds Middle then Bottom, remainder 1
                // adds Bottom, and remainder 2 adds nothing. Example: 4 gives one Bottom and 6
                // gives Middle plus Bottom. Every other row height uses the two-line rule.
                if (OutputTableEntity.GetRowHeightType(condition) == OutputEntity.RowHeightType.ThreeLine)
                {
                    // ３列形式

                    switch (syubetsuTotalIndex % 3)
                    {
                        case 0:
                            yield return new OutputTableEntityTotalMiddle();  // 合計行開始（細目合計行）
                            yield return new OutputTableEntityTotalBottom();  // 合計行終了（細目合計行）
                            break;

                        case 1:
                            yield return new OutputTableEntityTotalBottom();  // 合計行終了（細目合計行）
                            break;
                    }
                }
                else
                {
                    // ２列形式

                    if (syubetsuTotalIndex % 2 == 0)
                    {
                        // Two-line form: an even count adds one Bottom row and an odd count adds
                        // nothing. Example: 2 adds one row, 3 adds none.
                        yield return new OutputTableEntityTotalBottom();  // 細目合計行
                    }
                }
            }
        }

        /// <summary>
        /// OutputEngineに設定する帳票出力データを作成します。
        /// </summary>
        private IEnumerable<OutputEntity> CreateOutputTargets(List<BES6300> targets, BES6300Condition condition)
        {
            // Each entity is wrapped with the condition. Rows whose Syubetsu is None are then
            // removed before any IsFirstRow marking takes place.
            var outputTargets = targets.ConvertAll((target) => new OutputEntity(target, condition));

            outputTargets.RemoveAll((target) => target.Syubetsu == BES6300.SyubetsuType.None);

            // 合計行の設定
            foreach (var group in outputTargets.GroupBy((target) => new { Key1Code = target.Key1Code, Key2Code = target.Key2Code, IsTotalKubun = OutputEntity.Key2Totals.Contains(target.DataKubun) }).Where((target) => target.Key.IsTotalKubun))
            {
                group.First().IsFirstRow = true;
            }
            // The same marking as above, applied to Key1 total rows, again per Key1Code and
            // Key2Code pair.
            foreach (var group in outputTargets.GroupBy((target) => new { Key1Code = target.Key1Code, Key2Code = target.Key2Code, IsTotalKubun = OutputEntity.Key1Totals.Contains(target.DataKubun) }).Where((target) => target.Key.IsTotalKubun))
            {
                group.First().IsFirstRow = true;
            }
            // Grouping on a bool gives at most one true group, so only the first Kikan total row
            // in the whole list is marked.
            foreach (var group in outputTargets.GroupBy((target) => OutputEntity.KikanTotals.Contains(target.DataKubun)).Where((target) => target.Key))
            {
                group.First().IsFirstRow = true;
            }

            // 金額表示区分
            if (condition.KingakuDisplayType == PaymentsDisplayType.Doretsu)
            {
                // In Doretsu display, the first row of each Other total kind is marked. Kinds that
                // are missing give null and are filtered out.
                foreach (var target in new[] 
                { 
                    outputTargets.FirstOrDefault((target) => target.DataKubun == BES6300.DataKubunType.OtherKaikakeTotal),
                    outputTargets.FirstOrDefault((target) => target.DataKubun == BES6300.DataKubunType.OtherMikaraiTotal),
                    outputTargets.FirstOrDefault((target) => target.DataKubun == BES6300.DataKubunType.OtherMaebaraiTotal),
                    outputTargets.FirstOrDefault((target) => target.DataKubun == BES6300.DataKubunType.OtherTotal),
                }.Where((target) => target != null))
                {
                   target.IsFirstRow = true;
                }
            }
            else
            {
                // Any other display type removes all syubetsu-total rows. This runs after the
                // marking above, so any mark already set on those rows goes out with them.
                outputTargets.RemoveAll((target) => OutputEntity.SyubetsuTotals.Contains(target.DataKubun));
            }

            return outputTargets;
        }

        /// <summary>
        /// デザイナの出力デザイン情報を選択し、レイアウトエディタを取得します。
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string outputDesign = string.Empty;

            SysInfo.GetCodeLength(KomokuID.PelrinixShiharaiSyubetsu);
            // The design name is chosen by Key3, then by Goto versus any other display type (which
            // uses the Doretsu designs), then by IsTabular. The Key3 cases must cover
            // GetKey3IDList.
            switch (CurrentCondition.Key3)
            {
                case KomokuID.PelrinixShiharaiSyubetsu:
                    if (CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Goto)
                    {
                        if (OutputCondition.OtherOutputCondition.IsTabular)
                        {
                            outputDesign = "TORMETO.Pelrinix.S6300.ShiharaiSyubetsuTable.OutputDesign";
                        }
                        else
                        {
                            outputDesign = "TORMETO.Pelrinix.S6300.ShiharaiSyubetsu.OutputDesign";
                        }
                    }
                    else
                    {
                        if (OutputCondition.OtherOutputCondition.IsTabular)
                        {
                            outputDesign = "TORMETO.Pelrinix.S6300.ShiharaiDoretsuTable.OutputDesign";
                        }
                        else
                        {
                            outputDesign = "TORMETO.Pelrinix.S6300.ShiharaiDoretsu.OutputDesign";
                        }
                    }
                    break;
                case KomokuID.Shiharaibi:
                    if (CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Goto)
                    {
                        if (OutputCondition.OtherOutputCondition.IsTabular)
                        {
                            outputDesign = "TORMETO.Pelrinix.S6300.ShiharaibiSyubetsuTable.OutputDesign";
                        }
                        else
                        {
                            outputDesign = "TORMETO.Pelrinix.S6300.ShiharaibiSyubetsu.OutputDesign";
                        }
                    }
                    else
                    {
                        if (OutputCondition.OtherOutputCondition.IsTabular)
                        {
                            outputDesign = "TORMETO.Pelrinix.S6300.ShiharaibiDoretsuTable.OutputDesign";
                        }
                        else
                        {
                            outputDesign = "TORMETO.Pelrinix.S6300.ShiharaibiDoretsu.OutputDesign";
                        }
                    }
                    break;
                case KomokuID.TaishoSeisanbi:
                    if (CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Goto)
                    {
                        if (OutputCondition.OtherOutputCondition.IsTabular)
                        {
                            outputDesign = "TORMETO.Pelrinix.S6300.TaishoSeisanbiSyubetsuTable.OutputDesign";
                        }
                        else
                        {
                            outputDesign = "TORMETO.Pelrinix.S6300.TaishoSeisanbiSyubetsu.OutputDesign";
                        }
                    }
                    else
                    {
                        if (OutputCondition.OtherOutputCondition.IsTabular)
                        {
                            outputDesign = "TORMETO.Pelrinix.S6300.TaishoSeisanbiDoretsuTable.OutputDesign";
                        }
                        else
                        {
                            outputDesign = "TORMETO.Pelrinix.S6300.TaishoSeisanbiDoretsu.OutputDesign";
                        }
                    }
                    break;
                default:
                    // Any Key3 outside the three supported values stops layout creation with this
                    // exception.
                    throw new TormetoArgumentException("分類項目 別明細に不正なKomokuIDが設定されています。");
            }

            // The third argument is false here and true in the Excel variant.
            var layoutEditor = new LayoutEditorS6300(CurrentCondition, OutputCondition, false);
            return layoutEditor.Edit(CallerId, outputDesign);
        }

        /// <summary>
        /// 引数のクラスの指す実行中のプリンタ出力定義 と エンジンの指す実行中のプリンタ出力定義 の色を一致させます。
        /// </summary>
        /// <param name="outputEngine">出力エンジン</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // ColorSetting indexes follow the slot order of ColorItemName: 0 罫線, 1 タイトル行, 2 明細行, 4
            // 別名／別計, 5 毎名／毎計, 7 期間合計, 8 マイナス値.
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Betsu"].ForeColor = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Goto"].ForeColor = OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// 指定条件の電子化文書用サマリを作成します。
        /// </summary>
        /// <returns>
        /// 指定条件の電子化文書用サマリ。
        /// </returns>
        protected override string MakeEDocSummary(BES6300Condition condition)
        {
            // The summary is the Title of the same Header type that printed output uses for the
            // condition.
            return new Header(condition).Title;
        }

        /// <summary>
        /// Excel layout is chosen from Key3 and the display type only; there are no tabular
        /// variants. Goto selects the designs ending in Goto, and every other type selects Doretsu.
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            string outputDesign = string.Empty;

            SysInfo.GetCodeLength(KomokuID.PelrinixShiharaiSyubetsu);
            switch (CurrentCondition.Key3)
            {
                case KomokuID.PelrinixShiharaiSyubetsu:
                    if (CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Goto)
                    {
                        outputDesign = "TORMETO.Pelrinix.S6300.ShiharaiSyubetsuGoto.ExcelDesign";
                    }
                    else
                    {
                        outputDesign = "TORMETO.Pelrinix.S6300.ShiharaiDoretsu.ExcelDesign";
                    }
                    break;
                case KomokuID.Shiharaibi:
                    if (CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Goto)
                    {
                        outputDesign = "TORMETO.Pelrinix.S6300.ShiharaibiSyubetsuGoto.ExcelDesign";
                    }
                    else
                    {
                        outputDesign = "TORMETO.Pelrinix.S6300.ShiharaibiDoretsu.ExcelDesign";
                    }
                    break;
                case KomokuID.TaishoSeisanbi:
                    if (CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Goto)
                    {
                        outputDesign = "TORMETO.Pelrinix.S6300.TaishoSeisanbiSyubetsuGoto.ExcelDesign";
                    }
                    else
                    {
                        outputDesign = "TORMETO.Pelrinix.S6300.TaishoSeisanbiDoretsu.ExcelDesign";
                    }
                    break;
                default:
                    // Any Key3 outside the three supported values throws, as it does for print
                    // layouts.
                    throw new TormetoArgumentException("分類項目 別明細に不正なKomokuIDが設定されています。");
            }

            var layoutEditor = new LayoutEditorS6300(CurrentCondition, OutputCondition, true);
            return layoutEditor.Edit(CallerId, outputDesign);
        }

        /// <summary>
        /// 非表示にするコードの一覧を取得します。印刷工場の"InvisibleTypes"に使われます。
        /// </summary>
        /// <returns>非表示にするコードの一覧</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            var invisibleTypeList = new List<string>();

            // With no Key1 grouping, both Key1 columns are hidden. For PelrinixTorihikisakiBunrui,
            // only the name column is hidden.
            if (CurrentCondition.Key1 == KomokuID.SyukeiNone)
            {
                invisibleTypeList.Add("ColKey1Code");
                invisibleTypeList.Add("ColKey1Mei1");
            }
            else if (CurrentCondition.Key1 == KomokuID.PelrinixTorihikisakiBunrui)
            {
                invisibleTypeList.Add("ColKey1Mei1");
            }

            // The same rule as for Key1, applied to the Key2 columns.
            if (CurrentCondition.Key2 == KomokuID.SyukeiNone)
            {
                invisibleTypeList.Add("ColKey2Code");
                invisibleTypeList.Add("ColKey2Mei1");
            }
            else if (CurrentCondition.Key2 == KomokuID.PelrinixTorihikisakiBunrui)
            {
                invisibleTypeList.Add("ColKey2Mei1");
            }

            // The project columns are hidden when IsProject is false or when Key2 is itself
            // ProjectCode.
            if (!CurrentCondition.IsProject || CurrentCondition.Key2 == KomokuID.ProjectCode)
            {
                invisibleTypeList.Add("ColProCode");
                invisibleTypeList.Add("ColProMei");
            }

            // The TaishoSeisanbi column stays visible when IsSeisanDate is set or when Key3 is
            // TaishoSeisanbi.
            if (!CurrentCondition.IsSeisanDate && CurrentCondition.Key3 != KomokuID.TaishoSeisanbi)
            {
                invisibleTypeList.Add("ColTaishoSeisanbi");
            }

            return invisibleTypeList;
        }
    }
}
