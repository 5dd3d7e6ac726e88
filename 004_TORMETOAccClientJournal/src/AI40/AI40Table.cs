/*
 * Extends TormetoTable so a point can be turned into the index of the body row under it, or -1
 * when the point is outside the body area.
 */
using TORMETO.Controls;
using System.Drawing;

namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    /// TormetoTable の仮想基底クラス
    /// </summary>
    public class AI40Table : TormetoTable
    {
        /// <summary>
        /// Both bounds are inclusive, so a Y equal to ViewBodyRectangle.Bottom still counts as
        /// inside, and the row index is then read from the Y of PointToColumn's result.
        /// </summary>
        public int GetBodyRowIndex(Point point)
        {
            // ボディ行の含まれるテーブル領域にマウスカーソルがない場合
            if(point.Y < ViewBodyRectangle.Y ||  point.Y > ViewBodyRectangle.Bottom)
            {
                // -1 means the point is above or below the body rows.
                return -1;
            }

            // ボディ行の矩形の含まれるテーブル領域にマウスカーソルがある場合

            return PointToColumn(point.X, point.Y, false).Y;
        }
    }
}
