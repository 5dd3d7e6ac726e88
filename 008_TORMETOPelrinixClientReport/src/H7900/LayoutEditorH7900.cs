/*
 * Scales a report layout to 0.75 before the base editor runs: each body item's left position and
 * each column width shrink, and right-aligned items with a digit count first shift their left edge
 * by their spare width.
 */
using System.Windows.Forms;
using TORMETO.OutputTools;
using TORMETO.UITools;
namespace TORMETO.Pelrinix.Client.Report.H7900
{
    class LayoutEditorH7900 : TORMETO.Pelrinix.Common.PelrinixReportLayoutEditor
    {

        public LayoutEditorH7900()
        {
        }

        protected override void OnEdit(TORMETO.Pelrinix.Common.OutputDesignLayoutBuilder editor)
        {
            editor.BodyItems.ForEach(delegate (OutputItem body)
            {
                float xVal = 0;
                //右揃え　and　digit an value is specified
                if (body.Alignment == TormetoStringAlignment.Right && body.WidthDigits != 0)
                {
                    // Example: Width 1000 with 10 digits gives 1000 - 225 = 775, so Left 900
                    // becomes (900 - 775) * 0.75 = 93.75; an unparsable Width throws.
                    float xlen = (float.Parse(body.Width) - CalcWidth0075(body.WidthDigits));
                    body.Left = float.TryParse(body.Left, out xVal) ? ((xVal - xlen) * (0.75f)).ToString() : body.Left;
                }
                else
                {
                    body.Left = float.TryParse(body.Left, out xVal) ? (xVal * (0.75f)).ToString() : body.Left;
                }

                // This item's width becomes 2925, the value for 130 digits.
                if (body.Name == "UriageKashikataLine")
                {
                    body.Width = CalcWidth0075(130).ToString();
                }
            });

            editor.ColumnTypes.ForEach(delegate (ColumnType column)
            {
                column.Width *= 0.75f;
            });
            // The base editor runs last, so it sees the scaled values.
            base.OnEdit(editor);
        }


        /// <summary>
        /// Example: 10 digits give 10 * 0.075 * 300 = 225.
        /// </summary>
        private float CalcWidth0075(int digit)
        {
            return digit * (0.075f) * 300;

        }
    }
}
