/*
 * Writes records to an Excel workbook instead of a PDF. BeginOutputDocument creates the workbook,
 * FinalizeDocument fills it and shows Excel, and Dispose releases it.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.OutputTools.WrapOffice;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// Excel の出力です。Office（WrapExcel）でブックを作り、設計の明細の業務データの項目を列に、レコードを行にして書き、Excel で開きます
    /// （帳票の Excel 出力と同じです）。Excel を使えなければ、ブックを作るところで例外（その旨）になります。
    /// </summary>
    internal class ExcelOutput : TormetoOutput
    {
        private WrapExcel m_Excel;

        public ExcelOutput(OutputEngine outputEngine) : base(outputEngine) { }

        public override bool BeginOutputDocument(string jobName, PdfCondition printerSettings)
        {
            m_Excel = new WrapExcel();
            m_Excel.Create(false);
            return true;
        }

        public override void FinalizeDocument()
        {
            // Only body items of the business-value type become columns, in design order, and each
            // item's name serves as both its header text and its record key.
            List<OutputItem> items = Engine.DesignLayout.GetItemCollection(OutputClass.Body).Cast<OutputItem>()
                .Where(item => item.Type == OutputItemType.BusinessValue).ToList();
            for (int col = 0; col < items.Count; col++)
            {
                m_Excel.SetCellValue(new Cell(1, col + 1), items[col].Name, true);
            }
            CreateDocumetnReader();
            // Data starts at row 2 under the header. Each pass writes the current record and then
            // calls Read, and a false Read ends the loop.
            for (int row = 2; DocumentReader != null; row++)
            {
                for (int col = 0; col < items.Count; col++)
                {
                    object value = DocumentReader.GetValue(items[col].Name);
                    // The flag passed is false only for decimal, int and long values; a null value
                    // is written as an empty string.
                    m_Excel.SetCellValue(new Cell(row, col + 1), value != null ? value.ToString() : string.Empty, !(value is decimal || value is int || value is long));
                }
                if (!DocumentReader.Read())
                {
                    break;
                }
            }
            m_Excel.Show();
        }

        /// <summary>
        /// m_Excel is set to null after disposal, so a second Dispose skips the wrapper.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_Excel != null)
            {
                m_Excel.Dispose();
                m_Excel = null;
            }
            base.Dispose(disposing);
        }
    }
}
