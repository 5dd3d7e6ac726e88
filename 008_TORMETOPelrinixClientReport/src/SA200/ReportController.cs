/*
 * Adapts the generic report controller to BESA200 records. Load normalises the stored
 * BESA200Condition entries against SysInfo options, and the GetKey*IDList methods offer key
 * choices that agree with that normalisation. For the screen, CalculateOutput fetches results
 * through a proxy made by CPSA200Factory, and ReflectedViewDocument fills the view with the raw
 * list and a reshaped copy built by CreateDisplayData and GetDisplayCollection. For output,
 * ExecuteOutputHelper and ExecuteOutputHelperTextFile both run OutputHelper, which recalculates
 * and passes the records to AddEntityList to wrap and caption them. Column visibility, captions
 * and the text layout branch mostly on SysInfo.ZaikoKanri and on CurrentCondition's Order, Key1 to
 * Key3 and Is* flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Pelrinix.Client.Report.SA200
{
    /// <summary>
    /// Specialises the generic controller for BESA200Condition. The constructor binds the dialogs,
    /// and most members override hooks of the base controller.
    /// </summary>
    class ReportController : PelrinixReportControllerBase<BESA200Condition>
    {
        /// <summary>
        /// Per-run state that pairs a condition with its output condition. Overriding
        /// CreateViewDocument means the view document held in the base is this report's
        /// ViewDocument type.
        /// </summary>
        private class OutputWorkerState : TORMETO.Pelrinix.Common.PelrinixReportControllerBase<TORMETO.Pelrinix.BusinessEntity.BESA200Condition>.OutputWorkerStateBase
        {
            /// <summary>
            /// Typed view of base.ViewDocument. The cast succeeds for instances made by
            /// CreateViewDocument below; any other IViewDocument stored in the base would make the
            /// getter throw InvalidCastException.
            /// </summary>
            public ViewDocument ViewDocument { get => (ViewDocument)base.ViewDocument; set => base.ViewDocument = value; }

            public OutputWorkerState(TORMETO.Pelrinix.BusinessEntity.BESA200Condition condition, TORMETO.Pelrinix.ClTools.OutputConditionEx outputCondition) : base(condition, outputCondition)
            {
            }

            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }


        /// <summary>
        /// Typed wrapper over the base display state. The cast holds because CreateDisplayViewState
        /// always returns a ReportController.OutputWorkerState.
        /// </summary>
        private ReportController.OutputWorkerState DisplayViewState
        {
            get => (ReportController.OutputWorkerState)base.DisplayViewState;
            set => base.DisplayViewState = value;
        }

        public override string ColorItemName
        {
            get
            {
                // Sixteen comma-separated slots, several of them blank. The indices SetColor reads
                // (0, 1, 2, 4, 6 and 8) are exactly the non-empty slots, so adding or moving a
                // name here means changing those indices as well.
                return "罫線,タイトル行,明細行,,別名／別計,,倉庫名／倉庫計,,マイナス値,,,,,,,";
            }
        }

        public ReportController(MainForm mainForm, IContainer container) : base(mainForm, container)
        {
            // Both dialogs receive this controller, so they work against the same conditions and
            // SysInfo as the methods below.
            base.m_ConditionDialog = new ConditionDialog(this);
            base.m_ItemSelectDialog = new ItemSelectDialog(this);
        }


        /// <summary>
        /// base.Load runs first so ConditionCollection is filled before each condition is
        /// normalised in place. The base result is returned unchanged; none of the corrections
        /// below affect it.
        /// </summary>
        public override bool Load()
        {
            bool result = base.Load();
            base.ConditionCollection.ForEach(delegate (BESA200Condition condition)
            {
                // When ZaikoKanri is On, the order is forced to SokoJun whatever was stored. The
                // ZaikoKanri On branches of GetInvisibleTypeList and CreateTextFormat rely on that
                // order.
                if (base.SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    condition.Order = KomokuID.SokoJun;
                }
                // An empty bound defaults to today, so the comparison with DelYMD below always
                // sees two real dates.
                if (condition.CalcDateFrom.IsEmpty())
                {
                    condition.CalcDateFrom = IntDate.Today;
                }
                if (condition.CalcDateTo.IsEmpty())
                {
                    condition.CalcDateTo = IntDate.Today;
                }
                // If either bound is on or before SysInfo.DelYMD, both bounds are reset together.
                // A stored range is never left half old and half new. For example, a From before
                // DelYMD paired with a To after it still becomes today to today.
                if (condition.CalcDateFrom <= base.SysInfo.DelYMD || condition.CalcDateTo <= base.SysInfo.DelYMD)
                {
                    condition.CalcDateFrom = IntDate.Today;
                    condition.CalcDateTo = IntDate.Today;
                }
                // With the lot option off, the key lists below leave out LotNoCD for Key1 and
                // Key3, and SyohinCD for Key2. These corrections move stored keys onto values
                // those lists still offer: a lot key becomes SyohinCD, and Key2 SyohinCD becomes
                // None.
                if (base.SysInfo.LotOption == OnOffType.Off)
                {
                    if (condition.Key1 == KomokuID.LotNoCD)
                    {
                        condition.Key1 = KomokuID.SyohinCD;
                    }
                    if (condition.Key2 == KomokuID.SyohinCD)
                    {
                        condition.Key2 = KomokuID.None;
                    }
                    if (condition.Key3 == KomokuID.LotNoCD)
                    {
                        condition.Key3 = KomokuID.SyohinCD;
                    }
                }
            }
            );
            return result;
        }

        /// <summary>
        /// The base output condition is used as supplied; nothing specific to this report is set on
        /// it.
        /// </summary>
        protected override void SetOutputCondition(TORMETO.Pelrinix.ClTools.OutputConditionEx OutputCondition)
        {
        }

        public override bool Closing()
        {
            // ToList materialises the filtered conditions before the loop changes them. Only the
            // condition whose ProgramKey is "SA20001" keeps its digit and width settings.
            List<BESA200Condition> list = base.ConditionCollection.Where((BESA200Condition condition)=> (condition.ProgramKey != "SA20001")).ToList<BESA200Condition>();
            foreach (BESA200Condition beSA200Condition in list)
            {
                beSA200Condition.SyohinMeiDisplayDigits = 0;
                beSA200Condition.SyohinMei2DisplayDigits = 0;
                beSA200Condition.KikakuKatabanDisplayDigits = 0;
                beSA200Condition.SyohinInfoWidthDigits = 0;
                beSA200Condition.SyohinKubunDisplayDigits = 0;
                beSA200Condition.SyohinKubunWidthDigits = 0;
                beSA200Condition.SokoDisplayDigits = 0;
                beSA200Condition.SokoWidthDigits = 0;
                // The zeroing finishes before base.Closing runs, so the base sees the zeroed
                // values.
                beSA200Condition.SonotaWidthDigits = 0;
            }
            return base.Closing();
        }

        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // A fresh proxy is made through the factory for each call, keyed by CallerId; SaveAMC
            // below does the same.
            ICPSA200 icpsa200 = CPSA200Factory.Create();
            return icpsa200.LoadPelrinixApp(CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList)
        {
            ICPSA200 icpsa200 = CPSA200Factory.Create();
            icpsa200.SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// The list from the base must hold at least one condition, because First throws
        /// InvalidOperationException on an empty list.
        /// </summary>
        protected override List<BESA200Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            List<BESA200Condition> list = base.CreateConditionList(amcCollection);
            BESA200Condition beSA200Condition = list.First<BESA200Condition>();
            // Every later condition takes the first condition's nine display and width settings.
            // For example, if the first has SokoWidthDigits 6 and the second has 0, the second
            // ends with 6, so all conditions lay out the same way.
            foreach (BESA200Condition beSA200Condition2 in list.Skip(1))
            {
                beSA200Condition2.SyohinMeiDisplayDigits = beSA200Condition.SyohinMeiDisplayDigits;
                beSA200Condition2.SyohinMei2DisplayDigits = beSA200Condition.SyohinMei2DisplayDigits;
                beSA200Condition2.KikakuKatabanDisplayDigits = beSA200Condition.KikakuKatabanDisplayDigits;
                beSA200Condition2.SyohinInfoWidthDigits = beSA200Condition.SyohinInfoWidthDigits;
                beSA200Condition2.SyohinKubunDisplayDigits = beSA200Condition.SyohinKubunDisplayDigits;
                beSA200Condition2.SyohinKubunWidthDigits = beSA200Condition.SyohinKubunWidthDigits;
                beSA200Condition2.SokoDisplayDigits = beSA200Condition.SokoDisplayDigits;
                beSA200Condition2.SokoWidthDigits = beSA200Condition.SokoWidthDigits;
                beSA200Condition2.SonotaWidthDigits = beSA200Condition.SonotaWidthDigits;
            }
            return list;
        }

        /// <summary>
        /// LotNoCD is offered for Key1 only with the lot option on. Load rewrites a stored lot Key1
        /// to SyohinCD when the option is off.
        /// </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            if (base.SysInfo.LotOption == OnOffType.On)
            {
                return new List<KomokuID>
                {
                    KomokuID.SyohinCD,
                    KomokuID.SyohinKubun1CD,
                    KomokuID.SyohinKubun2CD,
                    KomokuID.SyohinKubun3CD,
                    KomokuID.SyohinKubun4CD,
                    KomokuID.SyohinKubun5CD,
                    KomokuID.LotNoCD
                };
            }
            return new List<KomokuID>
            {
                KomokuID.SyohinCD,
                KomokuID.SyohinKubun1CD,
                KomokuID.SyohinKubun2CD,
                KomokuID.SyohinKubun3CD,
                KomokuID.SyohinKubun4CD,
                KomokuID.SyohinKubun5CD
            };
        }

        /// <summary>
        /// With the lot option on, SyohinCD is offered for Key2 as well. Without it SyohinCD is
        /// absent, which matches Load clearing a stored Key2 SyohinCD to None.
        /// </summary>
        protected override List<KomokuID> GetKey2IDList()
        {
            if (base.SysInfo.LotOption == OnOffType.On)
            {
                return new List<KomokuID>
                {
                    KomokuID.None,
                    KomokuID.SyohinCD,
                    KomokuID.SyohinKubun1CD,
                    KomokuID.SyohinKubun2CD,
                    KomokuID.SyohinKubun3CD,
                    KomokuID.SyohinKubun4CD,
                    KomokuID.SyohinKubun5CD,
                    KomokuID.HaitaCD
                };
            }
            return new List<KomokuID>
            {
                KomokuID.None,
                KomokuID.SyohinKubun1CD,
                KomokuID.SyohinKubun2CD,
                KomokuID.SyohinKubun3CD,
                KomokuID.SyohinKubun4CD,
                KomokuID.SyohinKubun5CD,
                KomokuID.HaitaCD
            };
        }

        /// <summary>
        /// Lot number is offered as Key3 only when the lot option is on, as for Key1.
        /// </summary>
        protected override List<KomokuID> GetKey3IDList()
        {
            List<KomokuID> list = new List<KomokuID>
            {
                KomokuID.SyohinCD,
                KomokuID.SyohinKubun1CD,
                KomokuID.SyohinKubun2CD,
                KomokuID.SyohinKubun3CD,
                KomokuID.SyohinKubun4CD,
                KomokuID.SyohinKubun5CD
            };
            if (base.SysInfo.LotOption == OnOffType.On)
            {
                list.Add(KomokuID.LotNoCD);
            }
            return list;
        }

        /// <summary>
        /// The range list is the same whatever the lot option, so LotNoCD can be chosen as a range
        /// even when it is not offered as a key.
        /// </summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID>
            {
                KomokuID.None,
                KomokuID.SyohinCD,
                KomokuID.SokoCD,
                KomokuID.SyohinKubun1CD,
                KomokuID.SyohinKubun2CD,
                KomokuID.SyohinKubun3CD,
                KomokuID.SyohinKubun4CD,
                KomokuID.SyohinKubun5CD,
                KomokuID.HaitaCD,
                KomokuID.LotNoCD
            };
        }

        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // A key column shows the code padded to its width, two blanks and the name: it starts as wide as that with a default-wide name.
            Func<string, KomokuID, KomokuItem> key = (name, id) => new KomokuItem(name) { ColumnWidth = this.SysInfo.GetCodeLength(id) + 2 + KomokuItem.DefaultColumnWidth };
            // The order here is the column order; TreeView comes first. Non-key columns keep the
            // default width. A key column adds its code length: a code length of 6 gives 6 + 2 +
            // DefaultColumnWidth.
            return new List<KomokuItem>
            {
                new KomokuItem("TreeView"),
                key("SyohinKey", KomokuID.SyohinCD),
                key("SyohinKubun1Key", KomokuID.SyohinKubun1CD),
                key("SyohinKubun2Key", KomokuID.SyohinKubun2CD),
                key("SyohinKubun3Key", KomokuID.SyohinKubun3CD),
                key("SyohinKubun4Key", KomokuID.SyohinKubun4CD),
                key("SyohinKubun5Key", KomokuID.SyohinKubun5CD),
                key("SokoKey", KomokuID.SokoCD),
                new KomokuItem("KurikoshiZaiko"),
                new KomokuItem("Nyukasu"),
                new KomokuItem("Syukasu"),
                new KomokuItem("Genpinsu"),
                new KomokuItem("KariSyukaZansu"),
                new KomokuItem("Zaikosu"),
                new KomokuItem("ZaikoTanka"),
                new KomokuItem("ZaikoKingaku"),
                new KomokuItem("HachuZansu"),
                new KomokuItem("JuchuZansu"),
                new KomokuItem("ZaikoTsukisu"),
                new KomokuItem("LocationNo"),
                key("LotNoKey", KomokuID.LotNoCD)
            };
        }

        protected override OutputWorkerStateBase CreateDisplayViewState(BESA200Condition condition, OutputConditionEx outputCondition)
        {
            // This is the only place the display state is created, which is what keeps the cast in
            // DisplayViewState valid.
            return new ReportController.OutputWorkerState(condition, outputCondition);
        }

        protected override BusinessResult CalculateOutput(BESA200Condition condition)
        {
            ICPSA200 icpsa200 = CPSA200Factory.Create();
            // Returns the proxy's result as a BusinessResult. ReflectedViewDocument later narrows
            // it back to the typed list.
            return icpsa200.CalculateOutput(base.CallerId, condition);
        }

        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // resultBase must be a BusinessEntityResult<List<BESA200>>. With any other type the
            // as-cast yields null, and reading Target throws NullReferenceException.
            BusinessEntityResult<List<BESA200>> businessEntityResult = resultBase as BusinessEntityResult<List<BESA200>>;
            ViewDocument viewDocument = (ViewDocument)view;
            // Both lists are cleared before filling, so a refresh replaces earlier rows instead of
            // adding to them. A null Target leaves both lists empty.
            viewDocument.AllResult.Clear();
            viewDocument.ReportResult.Clear();
            if (businessEntityResult.Target != null)
            {
                viewDocument.AllResult.AddRange(businessEntityResult.Target);
                // AllResult keeps the records as calculated; ReportResult gets the reshaped list
                // built from clones.
                viewDocument.ReportResult.AddRange(CreateDisplayData(businessEntityResult.Target));
            }
        }

        public List<BESA200> CreateDisplayData(List<BESA200> beSA200Collection)
        {
            // ReportResult is built from be.Clone() results, not from the entity objects placed in
            // AllResult. Removing or adding rows in the display list leaves AllResult's list
            // untouched.
            List<BESA200> cloneCollection = new List<BESA200>();
            beSA200Collection.ForEach(delegate (BESA200 be)
            {
                cloneCollection.Add(be.Clone());
            }
            );
            return this.GetDisplayCollection(cloneCollection);
        }

        private List<BESA200> GetDisplayCollection(List<BESA200> beSA200Collection)
        {
            List<BESA200> target = new List<BESA200>();
            BESA200 beDisplay = new BESA200();
            // The list is rebuilt only when Key3 is SyohinCD and either ZaikoKanri is On or the
            // order is SokoJun. In every other case the list is returned as it came, and Koumoku
            // rows are dropped when Key1 is LotNoCD under SyohinJun order.
            if ((base.SysInfo.ZaikoKanri == RevOnOffType.Off && base.CurrentCondition.Order != KomokuID.SokoJun) || base.CurrentCondition.Key3 != KomokuID.SyohinCD)
            {
                if (base.CurrentCondition.Key1 == KomokuID.LotNoCD && base.CurrentCondition.Order == KomokuID.SyohinJun)
                {
                    beSA200Collection.RemoveAll((BESA200 be) => be.DataKubun == BESA200.DataKubunType.Koumoku);
                }
                return beSA200Collection;
            }
            // Rebuild: incoming SyohinMeiKotei and ColSizeKotei rows are discarded, every other
            // row is kept, and each SyohinMei row is followed by freshly built rows. Example: with
            // IsSyohinMei2 and IsColor set, [Koumoku, SyohinMei, SyohinMeiKotei] becomes [Koumoku,
            // SyohinMei, new SyohinMeiKotei, new ColSizeKotei].
            beSA200Collection.ForEach(delegate (BESA200 be)
            {
                if (be.DataKubun == BESA200.DataKubunType.SyohinMeiKotei || be.DataKubun == BESA200.DataKubunType.ColSizeKotei)
                {
                    return;
                }
                beDisplay = be;
                target.Add(beDisplay);
                if (be.DataKubun == BESA200.DataKubunType.SyohinMei)
                {
                    if (base.CurrentCondition.IsSyohinMei2)
                    {
                        // The added row copies Key1Code from its SyohinMei row, so it stays tied
                        // to that product. It carries only the second name.
                        beDisplay = new BESA200
                        {
                            Key1Code = be.Key1Code,
                            SyohinMei2 = be.SyohinMei2,
                            DataKubun = BESA200.DataKubunType.SyohinMeiKotei
                        };
                        target.Add(beDisplay);
                    }
                    // One combined row holds kikaku, color and size; it is added if any of the
                    // three flags is set.
                    if (base.CurrentCondition.IsKikaku || base.CurrentCondition.IsColor || base.CurrentCondition.IsSize)
                    {
                        beDisplay = new BESA200
                        {
                            Key1Code = be.Key1Code,
                            KikakuKataban = be.KikakuKataban,
                            Color = be.Color,
                            Size = be.Size,
                            DataKubun = BESA200.DataKubunType.ColSizeKotei
                        };
                        target.Add(beDisplay);
                    }
                }
            }
            );
            return target;
        }

        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The choice reads IsTabular from base.OutputCondition, not from the parameter.
            // GetOutputDesignLayout makes the same choice, so the document and the design stay
            // paired.
            if (base.OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new ReportOutputDocumentTable();
            }
            return new ReportOutputDocument();
        }

        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // A false result from OutputHelper cancels the engine. That covers user cancellation
            // and also an AddEntityList run whose document execution did not return Ok.
            if (!this.OutputHelper<OutputEngine>(context, (ReportController.OutputWorkerState)workerState, outputEngine, (OutputEngine engine, List<BESA200> addList) => this.AddEntityList(engine, addList)))
            {
                outputEngine.Cancel = true;
            }
        }
        /// <summary>
        /// Shared by engine output and text-file output. T is whatever AddEntityList is handed as
        /// its target. Cancellation is checked before the remote call, right after it, and once
        /// more at the end, so a cancel during the calculation stops the run before any records are
        /// added.
        /// </summary>
        private bool OutputHelper<T>(WaitContext context, ReportController.OutputWorkerState state, T document,
Func<T, List<BESA200>, bool> addSA200List)
        {
            BESA200Condition condition = state.Condition;
            if (context.Cancel)
            {
                return false;
            }
            // The calculation runs again with the state's condition instead of reusing the rows
            // already on screen, so the output reflects data at output time.
            BusinessEntityResult<List<BESA200>> businessEntityResult = CPSA200Factory.Create().CalculateOutput(base.CallerId, condition);
            if (context.Cancel)
            {
                return false;
            }
            // This is set before the status check, so Target must be non-null even when the status
            // is not Ok.
            context.MaximumProgressValue = businessEntityResult.Target.Count;
            // On a non-Ok status no records are added and the calculation's refusal is kept for the
            // caller to show; the method still returns true unless cancelled.
            if (businessEntityResult.Status == BusinessStatus.Ok)
            {
                if (!addSA200List(document, businessEntityResult.Target))
                {
                    return false;
                }
            }
            else
            {
                state.ErrorInfo = businessEntityResult;
            }
            if (context.Cancel)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Wraps each BESA200 in an SA200OutputEntity, adds captions by row kind, then adds all
        /// records in one call and executes the document. Rows whose DataKubun is not one of the
        /// four cases (for example SyohinMeiKotei or ColSizeKotei) are not output.
        /// </summary>
        private bool AddEntityList(IOutputEngine engine, List<BESA200> addList)
        {
            List<SA200OutputEntity> outputTarget = new List<SA200OutputEntity>();
            // The document header must be a List<BESA200Condition> with at least one entry; only
            // its first condition drives the captions.
            BESA200Condition besa200Condition = ((List<BESA200Condition>)engine.Document.Header)[0];
            // CSV and FIXED outputs are treated as data outputs, and they drop Koumoku heading
            // rows.
            bool isData = engine.DocumentHeader.OutputType == OutputType.CSV || engine.DocumentHeader.OutputType == OutputType.FIXED;
            if (addList != null)
            {
                addList.ForEach(delegate (BESA200 SA200)
                {
                    SA200OutputEntity sa200OutputEntity = new SA200OutputEntity(SA200);
                    switch (sa200OutputEntity.DataKubun)
                    {
                        case BESA200.DataKubunType.Koumoku:
                            if (isData)
                            {
                                return;
                            }
                            // With ZaikoKanri Off, SyohinJun order and Key1 LotNoCD, a Koumoku
                            // row's Key2 fields hold a lot, so the title is edited as LotNoCD
                            // instead of the condition's Key2. A row without a Key2 code gets the
                            // fixed label instead.
                            if (base.SysInfo.ZaikoKanri == RevOnOffType.Off && besa200Condition.Order == KomokuID.SyohinJun && besa200Condition.Key1 == KomokuID.LotNoCD)
                            {
                                if (string.IsNullOrEmpty(sa200OutputEntity.Key2Code))
                                {
                                    sa200OutputEntity.Key2Title = "■管理外";
                                }
                                else
                                {
                                    sa200OutputEntity.Key2Title = "■" + KomokuEdit.EditCode(KomokuID.LotNoCD, base.SysInfo, sa200OutputEntity.Key2Code, sa200OutputEntity.Key2Mei1, sa200OutputEntity.Key2Mei2);
                                }
                            }
                            else
                            {
                                sa200OutputEntity.Key2Title = "■" + KomokuEdit.EditCode(besa200Condition.Key2, base.SysInfo, sa200OutputEntity.Key2Code, sa200OutputEntity.Key2Mei1, sa200OutputEntity.Key2Mei2);
                            }
                            outputTarget.Add(sa200OutputEntity);
                            return;
                        case BESA200.DataKubunType.SyohinMei:
                            outputTarget.Add(sa200OutputEntity);
                            return;
                        case BESA200.DataKubunType.Key2Kei:
                            if (base.SysInfo.ZaikoKanri == RevOnOffType.Off && besa200Condition.Order == KomokuID.SyohinJun && besa200Condition.Key1 == KomokuID.LotNoCD)
                            {
                                // This uses the same lot test as the Koumoku case, so a lot
                                // subtotal row is captioned with the lot item's name instead of
                                // Key2's.
                                sa200OutputEntity.Key2KeiCaption = KomokuEdit.EditBunruiId(KomokuID.LotNoCD, base.SysInfo, true);
                            }
                            else
                            {
                                sa200OutputEntity.Key2KeiCaption = KomokuEdit.EditBunruiId(besa200Condition.Key2, base.SysInfo, true);
                            }
                            outputTarget.Add(sa200OutputEntity);
                            return;
                        case BESA200.DataKubunType.Key1Kei:
                            if (base.SysInfo.ZaikoKanri == RevOnOffType.Off)
                            {
                                // The two fixed captions are padded to the same printed width:
                                // counting a full-width character as two columns, each comes to
                                // 10.
                                if (besa200Condition.Order == KomokuID.SokoJun)
                                {
                                    if (besa200Condition.CalcType == SokoCalcType.ComSoko)
                                    {
                                        sa200OutputEntity.Key1KeiCaption = "倉  庫    ";
                                    }
                                    else
                                    {
                                        sa200OutputEntity.Key1KeiCaption = "合        ";
                                    }
                                }
                                else if (besa200Condition.Key1 == KomokuID.LotNoCD)
                                {
                                    sa200OutputEntity.Key1KeiCaption = KomokuEdit.EditBunruiId(KomokuID.SyohinCD, base.SysInfo, true);
                                }
                                else
                                {
                                    sa200OutputEntity.Key1KeiCaption = KomokuEdit.EditBunruiId(besa200Condition.Key1, base.SysInfo, true);
                                }
                            }
                            else
                            {
                                sa200OutputEntity.Key1KeiCaption = "合        ";
                            }
                            outputTarget.Add(sa200OutputEntity);
                            return;
                    }
                }
                );
            }
            // Records are added even when the list is empty or null. The result tells the callers
            // whether to cancel.
            engine.Document.AddRecords(outputTarget);
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;
        }

        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string designName;
            if (base.OutputCondition.OtherOutputCondition.IsTabular)
            {
                designName = "TORMETO.Pelrinix.SA200.Table.OutputDesign";
            }
            else
            {
                designName = "TORMETO.Pelrinix.SA200.OutputDesign";
            }
            // The editor works from the current condition and output condition, so the design's
            // columns follow the same settings as GetInvisibleTypeList.
            LayoutEditorSA200 layoutEditorSA = new LayoutEditorSA200(base.CurrentCondition, base.OutputCondition, false);
            return layoutEditorSA.Edit(base.CallerId, designName);
        }

        protected override void SetColor(OutputEngine outputEngine)
        {
            // Each index picks the ColorSetting slot named at the same position in ColorItemName;
            // the blank slots there are not read.
            outputEngine.DesignLayout.PenTypes["Line"].Color = base.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = base.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = base.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = base.OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = base.OutputCondition.ColorSetting[6];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = base.OutputCondition.ColorSetting[8];
        }

        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // The Excel design is fixed and does not depend on the IsTabular choice used for the
            // other designs.
            return PelrinixOutputControllerBase.GetDesign(base.CallerId, "TORMETO.Pelrinix.SA200.ExcelDesign");
        }

        /// <summary>
        /// Returns names of design columns to hide. Three blocks set the Key1 and Key2 columns:
        /// ZaikoKanri Off with SokoJun order, ZaikoKanri Off with any other order, and ZaikoKanri
        /// On. After these, the Key3 and numeric columns are decided by condition flags.
        /// </summary>
        protected override List<string> GetInvisibleTypeList()
        {
            List<string> list = new List<string>();
            if (base.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                if (base.CurrentCondition.Order == KomokuID.SokoJun)
                {
                    list.Add("ColKey1KikakuKataban");
                    list.Add("ColKey1Color");
                    list.Add("ColKey1Size");
                    // Under SokoJun, a Key2 of HaitaCD keeps all three Key2 columns. None hides
                    // all three, and any other Key2 hides only the second name.
                    if (base.CurrentCondition.Key2 != KomokuID.HaitaCD)
                    {
                        if (base.CurrentCondition.Key2 == KomokuID.None)
                        {
                            list.Add("ColKey2Code");
                            list.Add("ColKey2Mei1");
                        }
                        list.Add("ColKey2Mei2");
                    }
                }
                else
                {
                    // With a product or lot Key1, each attribute column follows its own flag; with
                    // any other Key1 all three are hidden.
                    if (base.CurrentCondition.Key1 != KomokuID.SyohinCD && base.CurrentCondition.Key1 != KomokuID.LotNoCD)
                    {
                        list.Add("ColKey1KikakuKataban");
                        list.Add("ColKey1Color");
                        list.Add("ColKey1Size");
                    }
                    else
                    {
                        if (!base.CurrentCondition.IsKikaku)
                        {
                            list.Add("ColKey1KikakuKataban");
                        }
                        if (!base.CurrentCondition.IsColor)
                        {
                            list.Add("ColKey1Color");
                        }
                        if (!base.CurrentCondition.IsSize)
                        {
                            list.Add("ColKey1Size");
                        }
                    }
                    // Key2Code stays visible only for a lot Key1, where AddEntityList and
                    // CreateTextFormat put the lot into the Key2 slot. Both Key2 name columns are
                    // always hidden in this order.
                    if (base.CurrentCondition.Key1 != KomokuID.LotNoCD)
                    {
                        list.Add("ColKey2Code");
                    }
                    list.Add("ColKey2Mei1");
                    list.Add("ColKey2Mei2");
                }
            }
            else
            {
                // With ZaikoKanri On, the Key1 code, name and attribute columns are hidden
                // outright. Key2 follows the same rule as the SokoJun branch above.
                list.Add("ColKey1Code");
                list.Add("ColKey1Mei");
                list.Add("ColKey1KikakuKataban");
                list.Add("ColKey1Color");
                list.Add("ColKey1Size");
                if (base.CurrentCondition.Key2 != KomokuID.HaitaCD)
                {
                    if (base.CurrentCondition.Key2 == KomokuID.None)
                    {
                        list.Add("ColKey2Code");
                        list.Add("ColKey2Mei1");
                    }
                    list.Add("ColKey2Mei2");
                }
            }
            if (base.SysInfo.ZaikoKanri == RevOnOffType.On || base.CurrentCondition.Order == KomokuID.SokoJun)
            {
                // This matches CreateTextFormat, which adds Key3Code for a product Key3 only when
                // IsScd is set.
                if (base.CurrentCondition.Key3 == KomokuID.SyohinCD && !base.CurrentCondition.IsScd)
                {
                    list.Add("ColKey3Code");
                }
            }
            // The second product name shows only when Key3 is SyohinCD, IsSyohinMei2 is set, and
            // the report is not ZaikoKanri Off with SyohinJun order.
            if ((base.SysInfo.ZaikoKanri == RevOnOffType.Off && base.CurrentCondition.Order == KomokuID.SyohinJun) || base.CurrentCondition.Key3 != KomokuID.SyohinCD || !base.CurrentCondition.IsSyohinMei2)
            {
                list.Add("ColSyohinMei2");
            }
            // The Key3 attribute columns need InjiSyohinKomoku, and then each follows its own
            // flag. Under ZaikoKanri Off with SyohinJun the attributes are shown with Key1
            // instead.
            if ((base.SysInfo.ZaikoKanri == RevOnOffType.Off && base.CurrentCondition.Order == KomokuID.SyohinJun) || !base.CurrentCondition.InjiSyohinKomoku)
            {
                list.Add("ColKey3KikakuKataban");
                list.Add("ColKey3Color");
                list.Add("ColKey3Size");
            }
            else
            {
                if (!base.CurrentCondition.IsKikaku)
                {
                    list.Add("ColKey3KikakuKataban");
                }
                if (!base.CurrentCondition.IsColor)
                {
                    list.Add("ColKey3Color");
                }
                if (!base.CurrentCondition.IsSize)
                {
                    list.Add("ColKey3Size");
                }
            }
            // From here each optional column mirrors the test CreateTextFormat uses to add its
            // field. ZaikoTanka and LocationNo each need both their Inji flag and their Is flag.
            if (!base.CurrentCondition.IsKariSyukaZansu)
            {
                list.Add("ColKariSyukasu");
            }
            if (!base.CurrentCondition.InjiZaikoTanka || !base.CurrentCondition.IsZaikoTanka)
            {
                list.Add("ColZaikoTanka");
            }
            if (!base.CurrentCondition.IsZaikoKingaku)
            {
                list.Add("ColZaikoKingaku");
            }
            if (!base.CurrentCondition.IsHachuZansu)
            {
                list.Add("ColHachuZansu");
            }
            if (!base.CurrentCondition.IsJuchuZansu)
            {
                list.Add("ColJuchuZansu");
            }
            if (!base.CurrentCondition.IsZaikoTsukisu)
            {
                list.Add("ColZaikoTsukisu");
            }
            if (!base.CurrentCondition.InjiLocationNo || !base.CurrentCondition.IsLocationNo)
            {
                list.Add("ColLocationNo");
            }
            return list;
        }

        protected override TORMETO.OutputTools.OutputDocument GetOutputDocumentText()
        {
            return new ReportOutputDocumentText();
        }

        protected override void ExecuteOutputHelperTextFile(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine, TextFileCreator textFileCreator)
        {
            // This is the same run as ExecuteOutputHelper, but TextFileCreator is handed to
            // AddEntityList as its IOutputEngine. On failure it is workerState.Cancel that is set,
            // not the engine's flag.
            if (!this.OutputHelper<TextFileCreator>(context, (ReportController.OutputWorkerState)workerState, textFileCreator, (TextFileCreator creator, List<BESA200> addList) => this.AddEntityList(creator, addList)))
            {
                workerState.Cancel = true;
            }
        }

        /// <summary>
        /// Items are appended in column order with fixed widths. The key fields come first and
        /// depend on ZaikoKanri, Order and the chosen keys; then come the optional attribute fields
        /// and the quantity fields. A DataKubun field always separates the leading keys from Key3.
        /// </summary>
        protected override void CreateTextFormat(OutputTextFormat textFormat)
        {
            if (base.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                if (base.CurrentCondition.Order == KomokuID.SokoJun)
                {
                    // Under SokoJun, Key1 is always the warehouse at 6 and 30 wide, whatever Key1
                    // holds in the condition.
                    textFormat.Items.Add(new TextItem("Key1Code", this.SetTextKeyCodeCaption(KomokuID.SokoCD, base.SysInfo), 6, TextItemType.String));
                    textFormat.Items.Add(new TextItem("Key1Mei", this.SetTextKeyMei1Caption(KomokuID.SokoCD, base.SysInfo), 30, TextItemType.String));
                    if (base.CurrentCondition.Key2 != KomokuID.None)
                    {
                        textFormat.Items.Add(new TextItem("Key2Code", this.SetTextKeyCodeCaption(base.CurrentCondition.Key2, base.SysInfo), 13, TextItemType.String));
                        textFormat.Items.Add(new TextItem("Key2Mei1", this.SetTextKeyMei1Caption(base.CurrentCondition.Key2, base.SysInfo), 40, TextItemType.String));
                        if (base.CurrentCondition.Key2 == KomokuID.HaitaCD)
                        {
                            textFormat.Items.Add(new TextItem("Key2Mei2", this.SetTextKeyMei2Caption(base.CurrentCondition.Key2, base.SysInfo), 36, TextItemType.String));
                        }
                    }
                    textFormat.Items.Add(new TextItem("DataKubun", "データ区分", 2, TextItemType.Integer));
                    // Key3 widths depend on its kind. A product gets 13 and 36, and its code only
                    // with IsScd. A lot gets a 20-wide code and a 1-wide name with an empty
                    // caption. Any other item gets 6 and 30.
                    if (base.CurrentCondition.Key3 == KomokuID.SyohinCD)
                    {
                        if (base.CurrentCondition.IsScd)
                        {
                            textFormat.Items.Add(new TextItem("Key3Code", this.SetTextKeyCodeCaption(base.CurrentCondition.Key3, base.SysInfo), 13, TextItemType.String));
                        }
                        textFormat.Items.Add(new TextItem("Key3Mei", this.SetTextKeyMei1Caption(base.CurrentCondition.Key3, base.SysInfo), 36, TextItemType.String));
                    }
                    else if (base.CurrentCondition.Key3 == KomokuID.LotNoCD)
                    {
                        textFormat.Items.Add(new TextItem("Key3Code", base.SysInfo.GetName(base.CurrentCondition.Key3, false), 20, TextItemType.String));
                        textFormat.Items.Add(new TextItem("Key3Mei", "", 1, TextItemType.String));
                    }
                    else
                    {
                        textFormat.Items.Add(new TextItem("Key3Code", this.SetTextKeyCodeCaption(base.CurrentCondition.Key3, base.SysInfo), 6, TextItemType.String));
                        textFormat.Items.Add(new TextItem("Key3Mei", this.SetTextKeyMei1Caption(base.CurrentCondition.Key3, base.SysInfo), 30, TextItemType.String));
                    }
                }
                else
                {
                    // A lot Key1 uses the product captions and widths, because lot rows still
                    // carry the product as Key1. The lot itself is added below as Key2Code.
                    if (base.CurrentCondition.Key1 == KomokuID.SyohinCD || base.CurrentCondition.Key1 == KomokuID.LotNoCD)
                    {
                        textFormat.Items.Add(new TextItem("Key1Code", this.SetTextKeyCodeCaption(KomokuID.SyohinCD, base.SysInfo), 13, TextItemType.String));
                        textFormat.Items.Add(new TextItem("Key1Mei", this.SetTextKeyMei1Caption(KomokuID.SyohinCD, base.SysInfo), 36, TextItemType.String));
                    }
                    else
                    {
                        textFormat.Items.Add(new TextItem("Key1Code", this.SetTextKeyCodeCaption(base.CurrentCondition.Key1, base.SysInfo), 6, TextItemType.String));
                        textFormat.Items.Add(new TextItem("Key1Mei", this.SetTextKeyMei1Caption(base.CurrentCondition.Key1, base.SysInfo), 30, TextItemType.String));
                    }
                    // These attribute fields appear only in this order. The block after the
                    // branches adds them only when ZaikoKanri is On or the order is SokoJun, so
                    // each field is added at most once.
                    if (base.CurrentCondition.Key1 == KomokuID.SyohinCD || base.CurrentCondition.Key1 == KomokuID.LotNoCD)
                    {
                        if (base.CurrentCondition.IsKikaku)
                        {
                            textFormat.Items.Add(new TextItem("KikakuKataban", base.SysInfo.KikakuMei, 36, TextItemType.String));
                        }
                    }
                    if (base.CurrentCondition.Key1 == KomokuID.SyohinCD || base.CurrentCondition.Key1 == KomokuID.LotNoCD)
                    {
                        if (base.CurrentCondition.IsColor)
                        {
                            textFormat.Items.Add(new TextItem("Color", base.SysInfo.ColorMei, 7, TextItemType.String));
                        }
                    }
                    if (base.CurrentCondition.Key1 == KomokuID.SyohinCD || base.CurrentCondition.Key1 == KomokuID.LotNoCD)
                    {
                        if (base.CurrentCondition.IsSize)
                        {
                            textFormat.Items.Add(new TextItem("Size", base.SysInfo.SizeMei, 5, TextItemType.String));
                        }
                    }
                    if (base.CurrentCondition.Key1 == KomokuID.LotNoCD)
                    {
                        // The lot column takes the Key2Code slot and is captioned by the lot
                        // item's name, matching AddEntityList, which reads lots from the Key2
                        // fields in this case.
                        textFormat.Items.Add(new TextItem("Key2Code", base.SysInfo.GetName(base.CurrentCondition.Key1, false), 20, TextItemType.String));
                    }
                    textFormat.Items.Add(new TextItem("DataKubun", "データ区分", 2, TextItemType.Integer));
                    // In product order, Key3 is always the warehouse.
                    textFormat.Items.Add(new TextItem("Key3Code", this.SetTextKeyCodeCaption(KomokuID.SokoCD, base.SysInfo), 6, TextItemType.String));
                    textFormat.Items.Add(new TextItem("Key3Mei", this.SetTextKeyMei1Caption(KomokuID.SokoCD, base.SysInfo), 30, TextItemType.String));
                }
            }
            else
            {
                // With ZaikoKanri On there are no Key1 fields, which matches GetInvisibleTypeList
                // hiding the Key1 code and name. Key2 fields are added unless Key2 is None, and
                // the second name only for HaitaCD.
                if (base.CurrentCondition.Key2 != KomokuID.None)
                {
                    textFormat.Items.Add(new TextItem("Key2Code", this.SetTextKeyCodeCaption(base.CurrentCondition.Key2, base.SysInfo), 13, TextItemType.String));
                    textFormat.Items.Add(new TextItem("Key2Mei1", this.SetTextKeyMei1Caption(base.CurrentCondition.Key2, base.SysInfo), 40, TextItemType.String));
                    if (base.CurrentCondition.Key2 == KomokuID.HaitaCD)
                    {
                        textFormat.Items.Add(new TextItem("Key2Mei2", this.SetTextKeyMei2Caption(base.CurrentCondition.Key2, base.SysInfo), 36, TextItemType.String));
                    }
                }
                textFormat.Items.Add(new TextItem("DataKubun", "データ区分", 2, TextItemType.Integer));
                if (base.CurrentCondition.Key3 == KomokuID.SyohinCD)
                {
                    textFormat.Items.Add(new TextItem("Key3Code", this.SetTextKeyCodeCaption(base.CurrentCondition.Key3, base.SysInfo), 13, TextItemType.String));
                    textFormat.Items.Add(new TextItem("Key3Mei", this.SetTextKeyMei1Caption(base.CurrentCondition.Key3, base.SysInfo), 36, TextItemType.String));
                }
                else if (base.CurrentCondition.Key3 == KomokuID.LotNoCD)
                {
                    textFormat.Items.Add(new TextItem("Key3Code", base.SysInfo.GetName(base.CurrentCondition.Key3, false), 20, TextItemType.String));
                    textFormat.Items.Add(new TextItem("Key3Mei", "", 1, TextItemType.String));
                }
                else
                {
                    textFormat.Items.Add(new TextItem("Key3Code", this.SetTextKeyCodeCaption(base.CurrentCondition.Key3, base.SysInfo), 6, TextItemType.String));
                    textFormat.Items.Add(new TextItem("Key3Mei", this.SetTextKeyMei1Caption(base.CurrentCondition.Key3, base.SysInfo), 30, TextItemType.String));
                }
            }
            // These four blocks attach the product's extra fields after Key3 when Key3 is
            // SyohinCD. They are tested separately but always in the order name 2, kikaku, color,
            // size.
            if (base.SysInfo.ZaikoKanri == RevOnOffType.On || base.CurrentCondition.Order == KomokuID.SokoJun)
            {
                if (base.CurrentCondition.Key3 == KomokuID.SyohinCD && base.CurrentCondition.IsSyohinMei2)
                {
                    textFormat.Items.Add(new TextItem("SyohinMei2", base.SysInfo.SyohinMei2Mei, 256, TextItemType.String));
                }
            }
            if (base.SysInfo.ZaikoKanri == RevOnOffType.On || base.CurrentCondition.Order == KomokuID.SokoJun)
            {
                if (base.CurrentCondition.Key3 == KomokuID.SyohinCD && base.CurrentCondition.IsKikaku)
                {
                    textFormat.Items.Add(new TextItem("KikakuKataban", base.SysInfo.KikakuMei, 36, TextItemType.String));
                }
            }
            if (base.SysInfo.ZaikoKanri == RevOnOffType.On || base.CurrentCondition.Order == KomokuID.SokoJun)
            {
                if (base.CurrentCondition.Key3 == KomokuID.SyohinCD && base.CurrentCondition.IsColor)
                {
                    textFormat.Items.Add(new TextItem("Color", base.SysInfo.ColorMei, 7, TextItemType.String));
                }
            }
            if (base.SysInfo.ZaikoKanri == RevOnOffType.On || base.CurrentCondition.Order == KomokuID.SokoJun)
            {
                if (base.CurrentCondition.Key3 == KomokuID.SyohinCD && base.CurrentCondition.IsSize)
                {
                    textFormat.Items.Add(new TextItem("Size", base.SysInfo.SizeMei, 5, TextItemType.String));
                }
            }
            // The core quantity fields are always present at width 18. The optional
            // remaining-shipment field sits between Genpinsu and Zaikosu, so enabling it shifts
            // every later column.
            textFormat.Items.Add(new TextItem("KurikoshiZaiko", "繰越在庫", 18, TextItemType.Integer));
            textFormat.Items.Add(new TextItem("Nyukasu", "入荷数", 18, TextItemType.Integer));
            textFormat.Items.Add(new TextItem("Syukasu", "出荷数", 18, TextItemType.Integer));
            textFormat.Items.Add(new TextItem("Genpinsu", "現品数", 18, TextItemType.Integer));
            if (base.CurrentCondition.IsKariSyukaZansu)
            {
                textFormat.Items.Add(new TextItem("KariSyukasu", "仮出荷残", 18, TextItemType.Integer));
            }
            textFormat.Items.Add(new TextItem("Zaikosu", "在庫数", 18, TextItemType.Integer));
            if (base.CurrentCondition.InjiZaikoTanka && base.CurrentCondition.IsZaikoTanka)
            {
                textFormat.Items.Add(new TextItem("ZaikoTanka", "在庫単価", 10, TextItemType.Integer));
            }
            if (base.CurrentCondition.IsZaikoKingaku)
            {
                textFormat.Items.Add(new TextItem("ZaikoKingaku", "在庫金額", 14, TextItemType.Integer));
            }
            if (base.CurrentCondition.IsHachuZansu)
            {
                textFormat.Items.Add(new TextItem("HachuZansu", "発注残数", 18, TextItemType.Integer));
            }
            if (base.CurrentCondition.IsJuchuZansu)
            {
                textFormat.Items.Add(new TextItem("JuchuZansu", "受注残数", 18, TextItemType.Integer));
            }
            if (base.CurrentCondition.IsZaikoTsukisu)
            {
                textFormat.Items.Add(new TextItem("ZaikoTsukisu", "月数", 6, TextItemType.Integer));
            }
            if (base.CurrentCondition.InjiLocationNo && base.CurrentCondition.IsLocationNo)
            {
                textFormat.Items.Add(new TextItem("LocationNo", "ロケーションNo", 8, TextItemType.String));
            }
        }
        /// <summary>
        /// A code caption is the item's name from SysInfo.GetName plus a fixed code suffix.
        /// </summary>
        private string SetTextKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            return sysInfo.GetName(key, false) + "コード";
        }
        /// <summary>
        /// HaitaCD gets a numbered suffix so its first-name caption pairs with the second-name
        /// caption built by SetTextKeyMei2Caption. Every other item gets the plain name suffix.
        /// </summary>
        private string SetTextKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            string name = sysInfo.GetName(key,false);
            string result;
            if (key == KomokuID.HaitaCD)
            {
                result = name + "名１";
            }
            else
            {
                result = name + "名";
            }
            return result;
        }
        /// <summary>
        /// Used only for HaitaCD, the one key that has a Key2Mei2 field in the text layout.
        /// </summary>
        private string SetTextKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            return sysInfo.GetName(key, false) + "名２";
        }
    }
}
