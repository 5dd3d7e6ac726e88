/*
 * Extends TormetoTable with a helper that maps a point to a body row index and returns -1 when the
 * point's Y lies above or below the visible body area.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.A210
{
    public partial class A210Table : TORMETO.Controls.TormetoTable
    {
        public A210Table()
        {
            InitializeComponent();
        }

        //ボディ部の行インデックス取得
        public int GetBodyRowIndex(Point point)
        {
            if (point.Y < this.ViewBodyRectangle.Y || this.ViewBodyRectangle.Bottom < point.Y)
            {
                return -1;
            }

            return this.PointToColumn(point.X, point.Y, false).Y;
        }
    }
}
