/*
 * Adjusts an H4500 report layout according to the print type given at construction. For every type
 * but A it hides the Label3 and Label4 columns. During editing it shrinks header and body item
 * positions and column widths to three quarters. It then sets row heights and body item tops in
 * row units through AdjustDesignValues.SetRowValue with the S4_1_Line pitch.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H4500
{
    internal class LayoutEditorH4500 : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Set once in the constructor; both overrides branch on it.
        /// </summary>
        private BEH4500.PrintType m_printType;

        public LayoutEditorH4500(BEH4500.PrintType printType)
        {
            this.m_printType = printType;
        }

        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var invisibleColumnNames = new List<string>();

            // Only print type A keeps all four label columns visible; any other type hides the
            // third and fourth.
            if (this.m_printType != BEH4500.PrintType.A) {
                invisibleColumnNames.Add("Label3");
                invisibleColumnNames.Add("Label4");
            }
            
            return invisibleColumnNames;
        }

        protected override void OnEdit(OutputDesignLayoutBuilder builder)
        {
            // Only type C gets a five-row header; other types keep the header height from the
            // design.
            if (this.m_printType == BEH4500.PrintType.C) {
                builder.Page.HeaderHeight = AdjustDesignValues.SetRowValue(5, RowPitch.S4_1_Line);
            }
            builder.HeaderItems.ForEach(
                delegate(OutputTools.OutputItem headerItem) {
                    var val = 0f;
                    // A numeric Left of "100" becomes "75"; a value that does not parse as float
                    // is kept unchanged.
                    headerItem.Left = float.TryParse(headerItem.Left, out val) ? ((val * 0.75f)).ToString() : headerItem.Left;
                    headerItem.Width = float.TryParse(headerItem.Width, out val) ? ((val * 0.75f)).ToString() : headerItem.Width;
                }
            );
            builder.BodyItems.ForEach(
                delegate(OutputTools.OutputItem bodyItem) {
                    var val = 0f;
                    bodyItem.Left = float.TryParse(bodyItem.Left, out val) ? ((val * 0.75f)).ToString() : bodyItem.Left;
                    bodyItem.Width = float.TryParse(bodyItem.Width, out val) ? ((val * 0.75f)).ToString() : bodyItem.Width;
                }
            );
            builder.ColumnTypes.ForEach(
                delegate(OutputTools.ColumnType column) {
                    column.Width = (column.Width * 0.75f);
                }
            );
            builder.RowTypes["Default"].Height = AdjustDesignValues.SetRowValue(10, RowPitch.S4_1_Line);
            // This runs after the 0.75 scaling, and Top is never scaled, only converted: a Top of
            // "102" becomes SetRowValue(2, S4_1_Line), and a non-numeric Top makes float.Parse
            // throw.
            builder.BodyItems.ForEach(
                delegate(OutputTools.OutputItem bodyItem) {
                    bodyItem.Height = AdjustDesignValues.SetRowValue(1, RowPitch.S4_1_Line).ToString();
                    bodyItem.Top = AdjustDesignValues.SetRowValue((float.Parse(bodyItem.Top) / 51), RowPitch.S4_1_Line).ToString();
                }
            );
        }
    }
}
