/*
 * Drives a report screen over BEH6300 rows. It gives the base controller its key-item choices,
 * columns, color slots and layout resources. It fetches computed rows through a proxy from
 * CPH6300Factory and stores them in a typed view document for display. ExecuteOutputHelper fetches
 * the rows again and builds Excel, tabular or plain output records for an output engine, whose
 * layout resource is chosen from Key3, the amount display type and the tabular flag.
 * FindDisplayEntity, GetTotalCaptions and GetTotalEntities separate detail rows from per-Key1
 * totals and period totals using the two static kind arrays. Many members read CurrentCondition
 * and OutputCondition, so these must be set before those members are called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H6300
{
    class ReportController : PelrinixReportControllerBase<BEH6300Condition>
    {
        /// <summary>
        /// The four per-Key1 total kinds. GetTotalDataKubunType walks this array in order, so the
        /// order here is the order in which the per-key total captions are produced.
        /// </summary>
        private static readonly BEH6300.DataKubunType[] GotoTotalDataKubuns
             = new BEH6300.DataKubunType[]
                   {
                       BEH6300.DataKubunType.Gotokei_Uriage,
                       BEH6300.DataKubunType.Gotokei_Karijuke,
                       BEH6300.DataKubunType.Gotokei_Maeuke,
                       BEH6300.DataKubunType.Gotokei_Goukei,
                   };

        /// <summary>
        /// The four period-total kinds, in the same role and order as GotoTotalDataKubuns but for
        /// totals over the whole period. GetTotalDataKubunType and GetTotalEntities report these
        /// regardless of Key1Code.
        /// </summary>
        private static readonly BEH6300.DataKubunType[] KikanTotalDataKubuns
            = new BEH6300.DataKubunType[]
                   {
                       BEH6300.DataKubunType.Kikantotal_Uriage,
                       BEH6300.DataKubunType.Kikantotal_Karijuke,
                       BEH6300.DataKubunType.Kikantotal_Maeuke,
                       BEH6300.DataKubunType.Kikantotal_Goukei,
                   };

        /// <summary>
        /// Hides the base property with a typed view so FindDisplayEntity can reach
        /// ViewDocument.ReportResult. The explicit cast throws InvalidCastException if the base
        /// holds a state of another type; CreateDisplayViewState supplies this type.
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        public string GotoTotalTitle
        {
            // Edits the current Key1 item's name through KomokuEdit.EditBunruiId and appends "計".
            // GetTotalCaptions uses the result to head the per-key total captions.
            get { return KomokuEdit.EditBunruiId(CurrentCondition.Key1, this.SysInfo, true) + "計"; }
        }

        public MainForm MainForm
        {
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>
        /// Sixteen comma-joined labels. Each position matches an index of
        /// OutputCondition.ColorSetting that SetColor reads (0, 1, 2, 4, 5, 7, 8). Empty strings
        /// keep unused slots in place, so inserting or removing an entry would shift every later
        /// color.
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                string[] name
                    = { "罫線", "タイトル行", "明細行", "", "別名／別計", "毎名／毎計", "", "期間合計", "マイナス値", "", "", "", "", "", "", "" };
                return String.Join(",", name);
            }
        }

        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // The condition dialog gets this controller so it can reach the controller's condition
            // and settings.
            this.m_ConditionDialog = new ConditionDialog(this);
        }

        public override bool Load()
        {
            // The base load runs first; the text-file option is hidden only afterwards, so base
            // loading cannot make it visible again, and the base result is returned unchanged.
            bool returnValue = base.Load();
            this.OutputCondition.TextFileVisible = false;
            return returnValue;
        }

        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Each call creates a fresh proxy and loads the stored settings list for CallerId.
            return CPH6300Factory.Create().LoadPelrinixApp(CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Saves the list through a newly created proxy under the same CallerId used by GetAMC.
            CPH6300Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// Builds a new list from each entity's Clone() result, in input order.
        /// ReflectedViewDocument uses it so ReportResult holds different items from the list stored
        /// in AllResult. A null argument throws when ForEach is called.
        /// </summary>
        public List<BEH6300> CreateDisplayData(List<BEH6300> beH6300Collection)
        {
            List<BEH6300> cloneCollection = new List<BEH6300>();
            beH6300Collection.ForEach(entity => cloneCollection.Add(entity.Clone()));
            return cloneCollection;
        }

        /// <summary>
        /// Choices for the first grouping key. All means no grouping, and several members skip
        /// per-Key1 totals or columns when Key1 is All.
        /// </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            return new List<KomokuID>
                       {
                           KomokuID.All,
                           KomokuID.TantoshaBango,
                           KomokuID.NyukinbiNendo,
                           KomokuID.NyukinbiTsuki,
                           KomokuID.NyukinbiHi,
                           KomokuID.NyukinbiSyukei1,
                           KomokuID.NyukinbiSyukei2,
                           KomokuID.NyukinbiSyukei3,
                           KomokuID.NyukinbiSyukei4,
                           KomokuID.KokyakuKana,
                           KomokuID.TokuisakiCode,
                           KomokuID.TekiyomeiCode, 
                           KomokuID.ProjectCode,
                        };
        }

        /// <summary>
        /// Same set and order as the Key1 choices, for the second grouping key.
        /// GetInvisibleTypeList hides Key2 columns by the same rules as Key1.
        /// </summary>
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>
                       {
                           KomokuID.All,
                           KomokuID.TantoshaBango,
                           KomokuID.NyukinbiNendo,
                           KomokuID.NyukinbiTsuki,
                           KomokuID.NyukinbiHi,
                           KomokuID.NyukinbiSyukei1,
                           KomokuID.NyukinbiSyukei2,
                           KomokuID.NyukinbiSyukei3,
                           KomokuID.NyukinbiSyukei4,
                           KomokuID.KokyakuKana,
                           KomokuID.TokuisakiCode,
                           KomokuID.TekiyomeiCode,
                           KomokuID.ProjectCode,
                       };
        }

        /// <summary>
        /// Detail arrangement choices. These three are the only Key3 values GetOutputDesignLayout
        /// and GetOutputDesignLayoutExcel accept; any other value makes them throw.
        /// </summary>
        protected override List<KomokuID> GetKey3IDList()
        {
            return new List<KomokuID>
                       {
                           KomokuID.Nyukinbi,
                           KomokuID.TaishoSeikyubi,
                           KomokuID.Tokuisaki,
                       };
        }

        /// <summary>
        /// Range choices. The list differs from the key lists only in its second entry, Tokuisaki
        /// in place of TantoshaBango.
        /// </summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID>
                       {
                           KomokuID.All,
                           KomokuID.Tokuisaki,
                           KomokuID.NyukinbiNendo,
                           KomokuID.NyukinbiTsuki,
                           KomokuID.NyukinbiHi,
                           KomokuID.NyukinbiSyukei1,
                           KomokuID.NyukinbiSyukei2,
                           KomokuID.NyukinbiSyukei3,
                           KomokuID.NyukinbiSyukei4,
                           KomokuID.KokyakuKana,
                           KomokuID.TokuisakiCode,
                           KomokuID.TekiyomeiCode,
                           KomokuID.ProjectCode,
                       };
        }

        /// <summary>
        /// Display columns in left-to-right order, with the tree column first. The strings name
        /// columns and must match names the view recognizes.
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem>
                       {
                           new KomokuItem("TreeView"),
                           new KomokuItem("TokuisakiMei1"),
                           new KomokuItem("Nyukinbi"),
                           new KomokuItem("TaishoSeikyubi"),
                           new KomokuItem("DenpyoNo"),
                           new KomokuItem("Kamoku"),
                           new KomokuItem("Syubetsu"),
                           new KomokuItem("NyukinGaku"),
                           new KomokuItem("Tesuryo"),
                           new KomokuItem("Genkin"),
                           new KomokuItem("Kogite"),
                           new KomokuItem("Furikomi"),
                           new KomokuItem("Tegata"),
                           new KomokuItem("Sosai"),
                           new KomokuItem("Nebiki"),
                           new KomokuItem("Sonota"),
                           new KomokuItem("Densai"),
                           new KomokuItem("Sentakugai"),
                           new KomokuItem("Gokei"),
                           new KomokuItem("TegataKijitsu"),
                           new KomokuItem("TegataNo"),
                           new KomokuItem("SyogoKozaNo"),
                           new KomokuItem("Tekiyomei"),
                           new KomokuItem("ProjectCode"),
                           new KomokuItem("ProjectCodeMei")
                       };
        }

        /// <summary>
        /// Supplies the nested OutputWorkerState type; the casts in DisplayViewState and
        /// OutputWorkerState.ViewDocument depend on it.
        /// </summary>
        protected override OutputWorkerStateBase CreateDisplayViewState(
            BEH6300Condition condition,
            OutputConditionEx outputCondition)
        {
            return new OutputWorkerState(condition, outputCondition);
        }

        protected override BusinessResult CalculateOutput(BEH6300Condition condition)
        {
            // Server calculation for the on-screen view. The returned result is later handed to
            // ReflectedViewDocument as resultBase.
            return CPH6300Factory.Create().CalculateOutput(CallerId, condition);
        }

        protected override void ReflectedViewDocument(
            IViewDocument view,
            BusinessResult resultBase,
            object state)
        {
            // resultBase is expected to be a BusinessEntityResult<List<BEH6300>>. With any other
            // type the "as" cast gives null and reading Target throws.
            BusinessEntityResult<List<BEH6300>> result = resultBase as BusinessEntityResult<List<BEH6300>>;
            ViewDocument viewDocument = (ViewDocument)view;
            // Both lists are cleared before filling, so each calculation replaces the previous
            // rows instead of appending to them. AllResult gets the original items and
            // ReportResult gets clones.
            viewDocument.AllResult.Clear();
            viewDocument.AllResult.AddRange(result.Target);
            viewDocument.ReportResult.Clear();
            viewDocument.ReportResult.AddRange(this.CreateDisplayData(result.Target));
        }

        public List<BEH6300> FindDisplayEntity(string key1)
        {
            // Kinds treated as total rows and kept out of the detail list: the eight per-key and
            // period totals plus four customer-payment total kinds.
            BEH6300.DataKubunType[] totalDataKubuns = { BEH6300.DataKubunType.Gotokei_Uriage,
                BEH6300.DataKubunType.Gotokei_Karijuke,
                BEH6300.DataKubunType.Gotokei_Maeuke,
                BEH6300.DataKubunType.Gotokei_Goukei,
                BEH6300.DataKubunType.Kikantotal_Uriage,
                BEH6300.DataKubunType.Kikantotal_Karijuke,
                BEH6300.DataKubunType.Kikantotal_Maeuke,
                BEH6300.DataKubunType.Kikantotal_Goukei,
                BEH6300.DataKubunType.KokyakuNyukinKei,
                BEH6300.DataKubunType.KokyakuNyukinGokei,
                BEH6300.DataKubunType.KokyakuNyukinTestryoKei,
                BEH6300.DataKubunType.KokyakuNyukinTesuryoGokei };
            // A deferred query over ReportResult, evaluated by the ToList calls below, so it sees
            // the view document's rows at return time.
            IEnumerable<BEH6300> totalBeH6300Collection = from target in DisplayViewState.ViewDocument.ReportResult
                                                          where !totalDataKubuns.Contains(target.DataKubun)
                                                          select target;

            // An empty key1 returns every non-total row, except when Key1 is KokyakuKana,
            // TekiyomeiCode or ProjectCode. For those keys an empty key1 falls through to the
            // filter below and matches only rows whose Key1Code equals it. For example, key1 ""
            // with Key1 ProjectCode returns only rows whose Key1Code is "".
            if (string.IsNullOrEmpty(key1)
                    && this.CurrentCondition.Key1 != KomokuID.KokyakuKana
                    && this.CurrentCondition.Key1 != KomokuID.TekiyomeiCode
                    && this.CurrentCondition.Key1 != KomokuID.ProjectCode)
            {
                return totalBeH6300Collection.ToList();
            }

            // Keeps non-total rows whose Key1Code equals key1 exactly; string equality is ordinal,
            // so case and width differences do not match.
            return ( from target in totalBeH6300Collection
                     where target.Key1Code == key1
                     select target).ToList();
        }

        /// <summary>
        /// Builds aligned caption lines: per-key captions first, then period captions. Worked
        /// example: with per-key kinds Uriage and Goukei and period kind Goukei present, it yields
        /// gotoTotalTitle+"売掛", space+"合計" and kikanTotalTitle+"合計". The result is a deferred
        /// sequence.
        /// </summary>
        public IEnumerable<string> GetTotalCaptions(IEnumerable<BEH6300> entities, string key1Code)
        {
            List<string> gotoTotalCaptions = new List<string>();
            List<string> kikanTotalCaptions = new List<string>();
            List<BEH6300> entityList = entities.ToList();
            string gotoTotalTitle = this.GotoTotalTitle + "  ";
            string kikanTotalTitle = "期 間  合 計  ";
            // A blank prefix as wide as the wider of the two titles, measured with
            // StringTool.GetStringWidth. Lines after the first in each group are prefixed with it
            // so their captions line up under the first caption.
            string space = StringTool.PadLeftSpace(
                string.Empty,
                Math.Max(
                    StringTool.GetStringWidth(gotoTotalTitle),
                    StringTool.GetStringWidth(kikanTotalTitle)));
            // Maps a per-key kind and its period counterpart to the same caption text. Kinds
            // outside the eight totals map to an empty string, which the loop below never
            // requests.
            Func<BEH6300.DataKubunType, string> mapping = (dataKubunType) =>
                                                              {
                                                                  switch (dataKubunType)
                                                                  {
                                                                      case BEH6300.DataKubunType.Gotokei_Uriage:
                                                                      case BEH6300.DataKubunType.Kikantotal_Uriage:
                                                                          return "売掛";
                                                                      case BEH6300.DataKubunType.Gotokei_Karijuke:
                                                                      case BEH6300.DataKubunType.Kikantotal_Karijuke:
                                                                          return "仮受";
                                                                      case BEH6300.DataKubunType.Gotokei_Maeuke:
                                                                      case BEH6300.DataKubunType.Kikantotal_Maeuke:
                                                                          return "前受";
                                                                      case BEH6300.DataKubunType.Gotokei_Goukei:
                                                                      case BEH6300.DataKubunType.Kikantotal_Goukei:
                                                                          return "合計";
                                                                      default:
                                                                          return string.Empty;
                                                                  }
                                                              };
            // Kinds come in array order, per-key first, so each caption list keeps that order. A
            // kind found in neither array adds nothing.
            foreach (BEH6300.DataKubunType dataKubunType in this.GetTotalDataKubunType(entities, key1Code))
            {
                if (GotoTotalDataKubuns.Contains(dataKubunType))
                {
                    gotoTotalCaptions.Add(mapping(dataKubunType));
                }
                else if (KikanTotalDataKubuns.Contains(dataKubunType))
                {
                    kikanTotalCaptions.Add(mapping(dataKubunType));
                }
            }
            // The first caption in each group carries its own title and later ones carry the
            // padding; an empty group contributes no lines, including no title.
            return gotoTotalCaptions.Select((target, index) => index > 0 ? space + target : gotoTotalTitle + target)
                .Concat(kikanTotalCaptions.Select((target, index) => index > 0 ? space + target : kikanTotalTitle + target));
        }

        /// <summary>
        /// A lazy iterator that yields each total kind at most once, only if at least one matching
        /// row exists. Per-key kinds need Key1 other than All and a row whose Key1Code equals
        /// key1Code. Period kinds need only a row of that kind, whatever its Key1Code.
        /// </summary>
        private IEnumerable<BEH6300.DataKubunType> GetTotalDataKubunType(IEnumerable<BEH6300> entities, string key1Code)
        {
            // Copied once into a list so the Exists checks below do not re-enumerate the caller's
            // sequence for every kind.
            List<BEH6300> entityList = entities.ToList();
            BEH6300.DataKubunType[] gotoTotalDataKubuns = GotoTotalDataKubuns;
            for (int i = 0; i < gotoTotalDataKubuns.Length; i++)
            {
                BEH6300.DataKubunType gotoDataKubun = gotoTotalDataKubuns[i];
                if (this.CurrentCondition.Key1 != KomokuID.All
                    && entityList.Exists(target => target.DataKubun == gotoDataKubun && target.Key1Code == key1Code))
                {
                    yield return gotoDataKubun;
                }
            }
            BEH6300.DataKubunType[] kikanTotalDataKubuns = KikanTotalDataKubuns;
            for (int i = 0; i < kikanTotalDataKubuns.Length; i++)
            {
                BEH6300.DataKubunType kikanDataKubun = kikanTotalDataKubuns[i];
                if (entityList.Exists(target => target.DataKubun == kikanDataKubun))
                {
                    yield return kikanDataKubun;
                }
            }
        }

        /// <summary>
        /// Returns the actual total rows behind GetTotalCaptions. Per-key total rows for key1Code
        /// come first, and only when Key1 is not All; period total rows follow. Union drops items
        /// that default equality finds repeated, and the whole result is deferred.
        /// </summary>
        public IEnumerable<BEH6300> GetTotalEntities(IEnumerable<BEH6300> entities, string key1Code)
        {
            IEnumerable<BEH6300> gotoTotalEntities = Enumerable.Empty<BEH6300>();
            if (this.CurrentCondition.Key1 != KomokuID.All)
            {
                gotoTotalEntities = gotoTotalEntities.Union(entities.Where(entity => GotoTotalDataKubuns.Contains(entity.DataKubun) && entity.Key1Code == key1Code));
            }
            return gotoTotalEntities.Union(entities.Where(entity => KikanTotalDataKubuns.Contains(entity.DataKubun)));
        }

        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The output document is built from the current output settings and report condition.
            return new ReportOutputDocument(OutputCondition, CurrentCondition);
        }

        protected override void ExecuteOutputHelper(
            WaitContext context,
            OutputWorkerStateBase workerState,
            OutputEngine outputEngine)
        {
            // サーバー処理、データを取得
            BusinessEntityResult<List<BEH6300>> result = CPH6300Factory.Create().CalculateOutput(
                CallerId,
                workerState.Condition);
            // On a failed status the result is stored as ErrorInfo and the method returns without
            // setting Cancel or executing the document.
            if (result.Status != BusinessStatus.Ok)
            {
                workerState.ErrorInfo = result;
                return;
            }
            // Cancellation is checked once before building records and again before execution.
            // Either check marks the engine cancelled and returns early.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }
            // Excel output adds records with no Header. The two print paths set a single Header
            // built from the condition before adding records.
            if (outputEngine.DocumentHeader.OutputType == OutputType.Excel)
            {
                outputEngine.Document.AddRecords(
                    this.CreateExcelOutputTargets(result.Target, workerState.Condition).ToList());
            }
            else
            {
                if (workerState.OutputCondition.OtherOutputCondition.IsTabular)
                {
                    outputEngine.Document.Header = new List<Header> { new Header(workerState.Condition) };
                    outputEngine.Document.AddRecords(
                        this.CreateTableOutputTargets(result.Target, workerState.Condition).ToList());
                }
                else
                {
                    outputEngine.Document.Header = new List<Header> { new Header(workerState.Condition) };
                    outputEngine.Document.AddRecords(
                        this.CreateOutputTargets(result.Target, workerState.Condition).ToList());
                }
            }
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }
            // Runs the document, and Cancel ends up true whenever execution does not return an Ok
            // status.
            outputEngine.Cancel = outputEngine.ExecuteCurrentDocument().Status != BusinessStatus.Ok;
        }

        private IEnumerable<OutputEntity> CreateExcelOutputTargets(
            List<BEH6300> targets,
            BEH6300Condition condition)
        {
            // Every Excel row is marked IsFirstRow, and KonkaiNyukinzumi rows are removed before
            // any display-type filtering.
            List<OutputExcelEntity> result = targets.ConvertAll(
                target => new OutputExcelEntity(target, condition) { IsFirstRow = true });
            result.RemoveAll(target => target.DataKubun == BEH6300.DataKubunType.KonkaiNyukinzumi);

            // 金額表示区分設定により出力対象を絞る（小計除外）
            if (condition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
            {
                result.RemoveAll(target => OutputEntity.SyubetsuTotals.Contains(target.DataKubun));
            }
            else if (condition.KingakuDisplayType == PaymentsDisplayType.Doretsu)
            {
                // In Doretsu mode, rows whose Syubetsu is Default are removed only when at most
                // one subtotal row exists. For example, 0 or 1 subtotal rows remove the Default
                // rows, while 2 keep them. Display types other than Syubetsu and Doretsu skip both
                // filters.
                if (result.Count(target => OutputEntity.SyubetsuTotals.Contains(target.DataKubun)) <= 1)
                {
                    result.RemoveAll(target => target.Syubetsu == BEH6300.SyubetsuType.Default);
                }
            }
            return result;
        }

        /// <summary>
        /// A lazy iterator that wraps each plain output row as a table row and numbers subtotal
        /// rows 0, 1, 2 and so on. After the last row it may append filler total rows. The filler
        /// step runs only when the caller enumerates to the end.
        /// </summary>
        private IEnumerable<OutputEntity> CreateTableOutputTargets(
            List<BEH6300> targets,
            BEH6300Condition condition)
        {
            int syubetsuTotalIndex = 0;
            // Built through CreateOutputTargets, so the same Default-row removal, IsFirstRow
            // marking and subtotal filtering apply before wrapping.
            List<OutputEntity> outputEntities = CreateOutputTargets(targets, condition).ToList();

            foreach (OutputTableEntity outputTableEntity 
                in outputEntities.Select(target => new OutputTableEntity(target, condition)))
            {
                if (OutputEntity.SyubetsuTotals.Contains(outputTableEntity.DataKubun))
                {
                    outputTableEntity.SyubetsuTotalIndex = syubetsuTotalIndex++;
                }
                yield return outputTableEntity;
            }

            // Filler rows are added only when there was input, the mode is not Syubetsu and at
            // least one subtotal row was numbered. Here syubetsuTotalIndex equals the subtotal
            // count.
            if (targets.Count != 0 && condition.KingakuDisplayType != PaymentsDisplayType.Syubetsu)
            {
                if (syubetsuTotalIndex > 0)
                {
                    if (OutputTableEntity.GetRowHeightType(condition) == OutputEntity.RowHeightType.ThreeLine)
                    {
                        // Three-line height pads the subtotal count to a multiple of three. For
                        // example, count 3 gives remainder 0 and adds Middle and Bottom; count 4
                        // gives remainder 1 and adds Bottom; count 5 gives remainder 2 and adds
                        // nothing.
                        switch (syubetsuTotalIndex % 3)
                        {
                            case 0:
                                yield return new OutputTableEntityTotalMiddle();
                                yield return new OutputTableEntityTotalBottom();
                                break;
                            case 1:
                                yield return new OutputTableEntityTotalBottom();
                                break;
                        }
                    }
                    else
                    {
                        // Other row heights add one Bottom row only when the subtotal count is
                        // even. For example, 2 adds one row and 3 adds none.
                        if (syubetsuTotalIndex % 2 == 0)
                        {
                            yield return new OutputTableEntityTotalBottom();
                        }
                    }
                }
            }
        }

        private IEnumerable<OutputEntity> CreateOutputTargets(
            List<BEH6300> targets,
            BEH6300Condition condition)
        {
            // Rows with Default Syubetsu are dropped first, so none of the IsFirstRow marking
            // below can land on them.
            List<OutputEntity> result = targets.ConvertAll(target => new OutputEntity(target, condition));
            result.RemoveAll(target => target.Syubetsu == BEH6300.SyubetsuType.Default);

            // 改ページ設定（名称計、毎名計）
            (from target in result.GroupBy(
                     target => new
                                   {
                                       target.Key1Code,
                                       target.Key2Code,
                                       IsTotalKubun = OutputEntity.Key2Totals.Contains(target.DataKubun)
                                   })
             where target.Key.IsTotalKubun
             select target).ToList().ForEach(target => target.First().IsFirstRow = true);

            (from target in result.GroupBy(
                     target => new
                                   {
                                       target.Key1Code,
                                       target.Key2Code,
                                       IsTotalKubun = OutputEntity.Key1Totals.Contains(target.DataKubun)
                                   })
             where target.Key.IsTotalKubun
             select target).ToList().ForEach(target => target.First().IsFirstRow = true);

            (from target in result.GroupBy(
                     target => OutputEntity.KikanTotals.Contains(target.DataKubun))
             where target.Key
             select target).ToList().ForEach(target => target.First().IsFirstRow = true);

            // 金額表示区分設定により出力対象を絞る
            if (condition.KingakuDisplayType == PaymentsDisplayType.Doretsu)
            {
                // 改ページ設定
                (from target in new[] 
                        { 
                            result.FirstOrDefault(target => target.DataKubun == BEH6300.DataKubunType.KokyakuNyukinGokei),
                            result.FirstOrDefault(target => target.DataKubun == BEH6300.DataKubunType.KokyakuNyukinTestryoKei),
                            result.FirstOrDefault(target => target.DataKubun == BEH6300.DataKubunType.KokyakuNyukinTesuryoGokei),
                            result.FirstOrDefault(target => target.DataKubun == BEH6300.DataKubunType.KokyakuNyukinKei),
                        }
                 where target != null
                 select target).ToList().ForEach(target => target.IsFirstRow = true);
            }
            else
            {
                // Every mode except Doretsu drops subtotal rows. This happens after the marking
                // above, so a marked subtotal row can be removed along with the rest.
                result.RemoveAll(target => OutputEntity.SyubetsuTotals.Contains(target.DataKubun));
            }
            return result;
        }

        /// <summary>
        /// Chooses one of twelve print layout resources from Key3 (three values), whether the
        /// display type is Syubetsu, and IsTabular. Any display type other than Syubetsu takes the
        /// Doretsu layouts.
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string layoutPath = "";
            SysInfo.GetCodeLength(KomokuID.Tokuisaki);
            switch (this.CurrentCondition.Key3)
            {
                case KomokuID.Tokuisaki:
                    if (this.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                    {
                        if (this.OutputCondition.OtherOutputCondition.IsTabular)
                        {
                            layoutPath = "TORMETO.Pelrinix.H6300.TokuiSyubetsuGotoTable.OutputDesign";
                        }
                        else
                        {
                            layoutPath = "TORMETO.Pelrinix.H6300.TokuiSyubetsuGoto.OutputDesign";
                        }
                    }
                    else
                    {
                        if (this.OutputCondition.OtherOutputCondition.IsTabular)
                        {
                            layoutPath = "TORMETO.Pelrinix.H6300.TokuiDoretsuTable.OutputDesign";
                        }
                        else
                        {
                            layoutPath = "TORMETO.Pelrinix.H6300.TokuiDoretsu.OutputDesign";
                        }
                    }
                    break;
                case KomokuID.Nyukinbi:
                    if (this.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                    {
                        if (this.OutputCondition.OtherOutputCondition.IsTabular)
                        {
                            layoutPath = "TORMETO.Pelrinix.H6300.NyukinbiSyubetsuGotoTable.OutputDesign";
                        }
                        else
                        {
                            layoutPath = "TORMETO.Pelrinix.H6300.NyukinbiSyubetsuGoto.OutputDesign";
                        }
                    }
                    else
                    {
                        if (this.OutputCondition.OtherOutputCondition.IsTabular)
                        {
                            layoutPath = "TORMETO.Pelrinix.H6300.NyukinbiDoretsuTable.OutputDesign";
                        }
                        else
                        {
                            layoutPath = "TORMETO.Pelrinix.H6300.NyukinbiDoretsu.OutputDesign";
                        }
                    }
                    break;
                case KomokuID.TaishoSeikyubi:
                    if (this.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                    {
                        if (this.OutputCondition.OtherOutputCondition.IsTabular)
                        {
                            layoutPath = "TORMETO.Pelrinix.H6300.TaishoSeikyubiSyubetsuGotoTable.OutputDesign";
                        }
                        else
                        {
                            layoutPath = "TORMETO.Pelrinix.H6300.TaishoSeikyubiSyubetsuGoto.OutputDesign";
                        }
                    }
                    else
                    {
                        if (this.OutputCondition.OtherOutputCondition.IsTabular)
                        {
                            layoutPath = "TORMETO.Pelrinix.H6300.TaishoSeikyubiDoretsuTable.OutputDesign";
                        }
                        else
                        {
                            layoutPath = "TORMETO.Pelrinix.H6300.TaishoSeikyubiDoretsu.OutputDesign";
                        }
                    }
                    break;
                default:
                    // Key3 values outside the three listed in GetKey3IDList end here with an
                    // exception rather than an empty layout path.
                    throw new TormetoArgumentException("分類項目 別明細に不正なKomokuIDが設定されています。");

            }
            // The editor adjusts the loaded layout to the current conditions. The false flag marks
            // it as a print layout, and the Excel variant passes true.
            LayoutEditorH6300 editor
                = new LayoutEditorH6300(
                    this.CurrentCondition,
                    this.OutputCondition,
                    false);
            return editor.Edit(this.CallerId, layoutPath);
        }

        protected override void SetColor(OutputEngine outputEngine)
        {
            // Each layout key must exist in the layout's PenTypes or ColorTypes dictionaries. The
            // indexes are the ColorItemName slots, so index 3 and index 6 are skipped.
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Betsu"].ForeColor = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Goto"].ForeColor = OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        protected override string MakeEDocSummary(BEH6300Condition condition)
        {
            // The electronic document summary reuses the report header's title text for the given
            // condition.
            return new Header(condition).Title;
        }

        /// <summary>
        /// The Excel counterpart of GetOutputDesignLayout. IsTabular is ignored, so there are six
        /// resources, and the editor is created with true.
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            string layoutPath = "";
            SysInfo.GetCodeLength(KomokuID.Tokuisaki);
            switch (this.CurrentCondition.Key3)
            {
                case KomokuID.Tokuisaki:
                    if (this.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                    {
                        layoutPath = "TORMETO.Pelrinix.H6300.TokuiSyubetsuGoto.ExcelDesign";
                    }
                    else
                    {
                        layoutPath = "TORMETO.Pelrinix.H6300.TokuiDoretsu.ExcelDesign";
                    }
                    break;
                case KomokuID.Nyukinbi:
                    if (this.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                    {
                        layoutPath = "TORMETO.Pelrinix.H6300.NyukinbiSyubetsuGoto.ExcelDesign";
                    }
                    else
                    {
                        layoutPath = "TORMETO.Pelrinix.H6300.NyukinbiDoretsu.ExcelDesign";
                    }
                    break;
                case KomokuID.TaishoSeikyubi:
                    if (this.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                    {
                        layoutPath = "TORMETO.Pelrinix.H6300.TaishoSeikyubiSyubetsuGoto.ExcelDesign";
                    }
                    else
                    {
                        layoutPath = "TORMETO.Pelrinix.H6300.TaishoSeikyubiDoretsu.ExcelDesign";
                    }
                    break;
                default:
                    // Rejects unsupported Key3 values with the same exception as the print path.
                    throw new TormetoArgumentException("分類項目 別明細に不正なKomokuIDが設定されています。");
            }
            LayoutEditorH6300 editor
                = new LayoutEditorH6300(
                    this.CurrentCondition,
                    this.OutputCondition,
                    true);
            return editor.Edit(this.CallerId, layoutPath);
        }

        /// <summary>
        /// Lists columns to hide. For example, Key1 All, Key2 TekiyomeiCode, IsProject false,
        /// IsSeikyuDate false and Key3 Nyukinbi give ColKey1Code, ColKey1Mei1, ColKey2Mei1,
        /// ColProCode, ColProMei and ColTaishoSeikyubi.
        /// </summary>
        protected override List<string> GetInvisibleTypeList()
        {
            List<string> list = new List<string>();
            if (CurrentCondition.Key1 == KomokuID.All)
            {
                list.Add("ColKey1Code");
                list.Add("ColKey1Mei1");
            }
            else if (CurrentCondition.Key1 == KomokuID.TekiyomeiCode)
            {
                list.Add("ColKey1Mei1");
            }

            if (CurrentCondition.Key2 == KomokuID.All)
            {
                list.Add("ColKey2Code");
                list.Add("ColKey2Mei1");
            }
            else if (CurrentCondition.Key2 == KomokuID.TekiyomeiCode)
            {
                list.Add("ColKey2Mei1");
            }

            // Project columns are hidden when project output is off, and also when Key2 is
            // KokyakuKana even if project output is on.
            if (!CurrentCondition.IsProject || CurrentCondition.Key2 == KomokuID.KokyakuKana)
            {
                list.Add("ColProCode");
                list.Add("ColProMei");
            }

            // The billing-date column stays visible when IsSeikyuDate is set or when Key3 itself
            // is TaishoSeikyubi.
            if (!CurrentCondition.IsSeikyuDate && CurrentCondition.Key3 != KomokuID.TaishoSeikyubi)
            {
                list.Add("ColTaishoSeikyubi");
            }

            return list;
        }

        /// <summary>
        /// The worker state that holds a report condition, its output settings and a typed view
        /// document. DisplayViewState casts to this type.
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            public ViewDocument ViewDocument
            {
                // Casts the base document; CreateViewDocument below supplies a ViewDocument for
                // the base to use, so this cast matches what that override returns.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            public OutputWorkerState(BEH6300Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            protected override IViewDocument CreateViewDocument()
            {
                // Gives the base class a new, empty ViewDocument, which ReflectedViewDocument
                // later fills with AllResult and ReportResult rows.
                return new ViewDocument();
            }
        }
    }
}
