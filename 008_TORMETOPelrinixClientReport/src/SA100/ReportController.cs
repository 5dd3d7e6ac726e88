/*
 * Drives the SA100 report. It loads and saves condition records through CPSA100Factory, sets every
 * loaded condition to open without auto-loading and with the Estimate output category, and runs
 * CalculateOutput to fill a ViewDocument. ReflectedViewDocument stores the returned rows and a
 * display list in which each row may be followed by extra SyohinMei2 and Kikaku rows. It then
 * chooses one of the two lists as the report result, based on the current order. GetSoko,
 * GetSyohin and GetSyohinKubun look up single records by code, and the last product found is
 * cached for GetCurrentSyohin.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TormetoFramework = TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.SA100
{
    internal class ReportController : PelrinixReportControllerBase<BESA100Condition>
    {
        #region OutputWorkerState
        /// <summary>
        /// Worker state whose typed ViewDocument property casts the base value; the cast holds as
        /// long as that value comes from CreateViewDocument below.
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {

            public new ViewDocument ViewDocument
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

            public OutputWorkerState(BESA100Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }

        }
        #endregion

        private TormetoDialog m_EntityInquiryDialog;

        /// <summary>
        /// The cast matches the type CreateDisplayViewState returns in this class.
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            get
            {
                return (OutputWorkerState)base.DisplayViewState;
            }
            set
            {
                base.DisplayViewState = value;
            }
        }

        public override string ColorItemName
        {
            get
            {
                return ",,,,,,,,,,,,,,,";
            }
        }

        private TormetoDialog EntityInquiryDialog
        {
            get
            {
                return m_EntityInquiryDialog;
            }
        }

        /// <summary>
        /// Starts as an empty BESA100, created in the constructor.
        /// </summary>
        public BESA100 KobetuEntity
        {
            get;
            set;
        }

        /// <summary>
        /// Last product found by GetSyohin; a failed lookup leaves the previous value in place.
        /// </summary>
        private BESMS m_CurrentSyohin;

        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs are created once here and reused for every ShowDialog call.
            m_ConditionDialog = new ConditionDialog(this);
            m_EntityInquiryDialog = new EntityInquiryDialog(this);
            KobetuEntity = new BESA100();
        }

        public override bool Load()
        {
            // The base load result is returned unchanged, but every condition in
            // ConditionCollection is edited whether or not the load succeeded.
            bool ret = base.Load();
            base.ConditionCollection.ForEach(delegate(BESA100Condition condition)
            {
                condition.LoadOnInit = false;
                condition.OutputCategoryType = TormetoFramework.OutputCategoryType.Estimate;

                // The order is forced to SyohinKey only when ZaikoKanri is On; otherwise the saved
                // order stays, and that order later decides whether the expanded display rows are
                // used.
                if (base.SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    condition.Order = KomokuID.SyohinKey;
                }
            });

            return ret;
        }

        protected override TormetoFramework.BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Condition records are read and written by CallerId through a new CPSA100 proxy on
            // each call.
            return CPSA100Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPSA100Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        protected override List<KomokuID> GetKey1IDList()
        {
            // SA100 offers no key or output-range choices, so this list and the next three lists
            // are returned empty.
            return new List<KomokuID>();
        }

        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>();
        }

        protected override List<KomokuID> GetKey3IDList()
        {
            return new List<KomokuID>();
        }

        protected override List<KomokuID> GetOutputRangeIDList()
        {
            List<KomokuID> idList = new List<KomokuID>();

            return idList;
        }

        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Fixed set of nine column item names for this report.
            List<KomokuItem> columnItems = new List<KomokuItem>()
            {
                new KomokuItem("SyohinKey"),
                new KomokuItem("SokoKey"),
                new KomokuItem("Irisu"),
                new KomokuItem("Genpinsu"),
                new KomokuItem("KariSyukaZansu"),
                new KomokuItem("HachuZansu"),
                new KomokuItem("JuchuZansu"),
                new KomokuItem("Gokei"),
                new KomokuItem("TreeView"),
            };

            return columnItems;
        }

        public override void ShowConditionDialog(Form parent)
        {
            // Only an OK result refreshes the condition shown on the main form; Cancel leaves it
            // unchanged.
            if (m_ConditionDialog.ShowDialog(parent) == DialogResult.OK)
            {
                ((PelrinixReportViewFormBase)base.MainForm).ShowCondition();
            }

        }

        public void ShowEntityInquiryDialog(Form parent)
        {
            EntityInquiryDialog.ShowDialog(parent);
        }

        protected override PelrinixReportControllerBase<BESA100Condition>.OutputWorkerStateBase CreateDisplayViewState(BESA100Condition condition, OutputConditionEx outputCondition)
        {
            return new OutputWorkerState(condition, outputCondition);
        }

        protected override TormetoFramework.BusinessResult CalculateOutput(BESA100Condition condition)
        {
            return CPSA100Factory.Create().CalculateOutput(base.CallerId, condition);
        }

        protected override void ReflectedViewDocument(IViewDocument view, TormetoFramework.BusinessResult resultBase, object state)
        {
            // Expects the calculation to return a BusinessEntityResult of a BESA100 list. Result
            // receives the rows themselves, and ResultByCondition receives cloned rows with the
            // extra display rows added.
            TormetoFramework.BusinessEntityResult<List<BESA100>> result = resultBase as TormetoFramework.BusinessEntityResult<List<BESA100>>;
            ViewDocument viewDoc = (ViewDocument)view;

            viewDoc.Result.Clear();
            viewDoc.Result.AddRange(result.Target);

            viewDoc.ResultByCondition.Clear();
            viewDoc.ResultByCondition.AddRange(CreateDisplayData(result.Target));

            // With SyohinKey order, ReportResult refers to the same list object as
            // ResultByCondition, otherwise to Result; later changes to that list therefore show
            // through ReportResult.
            if (base.CurrentCondition.Order == KomokuID.SyohinKey)
            {
                viewDoc.ReportResult = viewDoc.ResultByCondition;
            }
            else
            {
                viewDoc.ReportResult = viewDoc.Result;
            }
        }

        public List<BESA100> CreateDisplayData(List<BESA100> beSA100Collection)
        {
            // Each incoming row is replaced by its Clone() before any extra rows are added.
            List<BESA100> cloneCollection = new List<BESA100>();
            beSA100Collection.ForEach(delegate(BESA100 be)
            {
                cloneCollection.Add(be.Clone());
            });

            return GetDisplayCollection(cloneCollection);
        }

        private List<BESA100> GetDisplayCollection(List<BESA100> beSA100Collection)
        {
            List<BESA100> retCollection = new List<BESA100>();

            // For each row, the output is the row itself, then a SyohinMei2 row when IsSyohinMei2
            // is set, then a Kikaku row when IsKikaku, IsColor or IsSize is set. Both extra rows
            // also need SyohinKey order and IsLotBetsuSyukei off. Example: two rows with
            // IsSyohinMei2 and IsColor set give six rows: row, SyohinMei2, Kikaku, row,
            // SyohinMei2, Kikaku.
            beSA100Collection.ForEach(delegate(BESA100 beSA100)
            {
                retCollection.Add(beSA100);

                if (base.CurrentCondition.IsSyohinMei2 && (base.CurrentCondition.Order == KomokuID.SyohinKey) && (!base.CurrentCondition.IsLotBetsuSyukei))
                {
                    //品名２
                    BESA100 syohinMei2 = new BESA100()
                    {
                        DataKubun = BESA100.DataKubunType.SyohinMei2,
                        SyohinCode = beSA100.SyohinCode,
                        SyohinMei = beSA100.SyohinMei,
                        SyohinMei2 = beSA100.SyohinMei2,
                    };
                    retCollection.Add(syohinMei2);
                }

                //商品のみ
                if (base.CurrentCondition.IsKikaku || base.CurrentCondition.IsColor || base.CurrentCondition.IsSize)
                {
                    if (base.CurrentCondition.Order == KomokuID.SyohinKey && (!base.CurrentCondition.IsLotBetsuSyukei))
                    {
                        BESA100 kikaku = new BESA100()
                        {
                            DataKubun = BESA100.DataKubunType.Kikaku,
                            SyohinCode = beSA100.SyohinCode,
                            SyohinMei = beSA100.SyohinMei,
                            KikakuKataban = beSA100.KikakuKataban,
                            Color = beSA100.Color,
                            Size = beSA100.Size,
                        };
                        retCollection.Add(kikaku);
                    }
                }
            });

            return retCollection;
        }

        public TormetoFramework.BusinessEntityResult<List<BESA100>> GetKobetuData(BESA100Condition beCondition)
        {
            // Runs the same server calculation as the report for a condition the caller supplies;
            // the as-cast gives null if the result is of another type.
            return CalculateOutput(beCondition) as TormetoFramework.BusinessEntityResult<List<BESA100>>;
        }

        public BEEMS GetSoko(string soko)
        {
            // A null or empty code skips the server call. An Abort status or no match also returns
            // null, and when there are several matches the first is returned.
            if (string.IsNullOrEmpty(soko))
            {
                return null;
            }
            var result = CPEMSFactory.Create().Find(base.ClientInfo.CallerId, new BEEMSCondition() { ems_id = EmsId.Soko, ems_idOperator = TormetoFramework.WhereQueryOperator.Equal, ems_kbn = soko, ems_kbnOperator = TormetoFramework.WhereQueryOperator.Equal });
            if (result.Status == TormetoFramework.BusinessStatus.Abort || result.Target.Count == 0)
            {
                return null;
            }
            return result.Target[0];
        }

        public BESMS GetSyohin(string syohin)
        {
            if (string.IsNullOrEmpty(syohin))
            {
                return null;
            }
            var result = CPSMSFactory.Create().Find(base.ClientInfo.CallerId, new BESMSCondition() { sms_scd = syohin, sms_scdOperator = TormetoFramework.WhereQueryOperator.Equal });
            if (result.Status == TormetoFramework.BusinessStatus.Abort || result.Target.Count == 0)
            {
                return null;
            }
            // Cached only on success, so after a failed lookup GetCurrentSyohin still returns the
            // previous product.
            m_CurrentSyohin = result.Target[0];
            return result.Target[0];
        }

        public BESMS GetCurrentSyohin()
        {
            if (m_CurrentSyohin == null)
            {
                return null;
            }
            // Returns a Clone() of the cached product rather than the cached instance itself.
            return m_CurrentSyohin.Clone();
        }

        public BEEMS GetSyohinKubun(string skbn, EmsId emsId)
        {
            if (string.IsNullOrEmpty(skbn))
            {
                return null;
            }
            // Same lookup as GetSoko, but with the EmsId supplied by the caller instead of
            // EmsId.Soko.
            var result = CPEMSFactory.Create().Find(base.ClientInfo.CallerId, new BEEMSCondition() { ems_id = emsId, ems_idOperator = TormetoFramework.WhereQueryOperator.Equal, ems_kbn = skbn, ems_kbnOperator = TormetoFramework.WhereQueryOperator.Equal });
            if (result.Status == TormetoFramework.BusinessStatus.Abort || result.Target.Count == 0)
            {
                return null;
            }
            return result.Target[0];

        }

        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // Print output uses a fresh, empty document from this override, and the two layout
            // overrides below return fresh, empty layouts in the same way.
            return new OutputDocument();
        }

        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            return new OutputDesignLayout();
        }

        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            return new OutputDesignLayout();
        }

        protected override void ExecuteOutputHelper(UITools.WaitContext context, PelrinixReportControllerBase<BESA100Condition>.OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
        }

    }
}
