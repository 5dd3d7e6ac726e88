/*
 * Excel layout editor for the Kessaikaisya report. It only names its design file and passes its
 * arguments to LayoutEditorExcel.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
    public class LayoutEditorExcelKessaikaisya : LayoutEditorExcel
    {
        protected override string FileName
        {
            get { return "TORMETO.Pelrinix.H6F00.KessaikaisyaBetsu.ExcelDesign"; }
        }

        public LayoutEditorExcelKessaikaisya(BEH6F00Condition condition, string callerId) : base(condition, callerId) { }
    }
}
