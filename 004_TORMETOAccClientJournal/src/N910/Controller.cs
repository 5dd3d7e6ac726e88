using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.N910
{
    public class Controller : ReportOutputControllerBaseEx
    {
        public Controller(Form mainForm, IContainer container) : base(mainForm, container) { }
        protected override ReportConditionDialogBaseEx CreateConditonDialog() { return null; }
        protected override ReportOutputConditionDialogBaseEx CreateOutputConditonDialog() { return null; }
        protected override ReportOutputDocumentBase CreateOutputDocument() { return null; }
        protected override IAccViewDocument CreateViewDocument() { return new ViewDocument(); }
        protected override BusinessResult CallsBCCalculate(BEAccCondition condition) { return null; }
        protected override List<ICachedList> GetMasterList(bool isInitialize) { return null; }
        protected override SyncCacheMasterFlags GetSyncCacheMasterFlags(bool isInitialize) { return SyncCacheMasterFlags.None; }
    }
}
