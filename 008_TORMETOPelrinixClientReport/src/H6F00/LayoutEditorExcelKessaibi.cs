/*
 * Excel layout editor for the Kessaibi report. It names its design file and passes its arguments
 * to LayoutEditorExcel.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
    public class LayoutEditorExcelKessaibi : LayoutEditorExcel
    {
        protected override string FileName
        {
            get { return "TORMETO.Pelrinix.H6F00.KessaibiBetsu.ExcelDesign"; }
        }

        public LayoutEditorExcelKessaibi(BEH6F00Condition condition, string callerId) : base(condition, callerId) { }
    }
}
