/*
 * Maps a zero-based foot row index and a grid column name to the name of a report cell in that
 * row, built as "Foot{n}Col" plus a column suffix. The two-argument indexer switches on the column
 * name and reads the matching property of the row's CellNames object, which it gets from the
 * one-argument indexer. All rows come from one static list shared by every instance of the class.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace TORMETO.Pelrinix.Client.Report.H6300
{
    // ReSharper disable once InconsistentNaming
    internal class FootRowCellNames
    {
        /// <summary>
        /// Positions in this list are zero-based, but the numbers passed to CellNames start at 1,
        /// so position 0 produces names containing "Foot1Col" and position 7 produces "Foot8Col".
        /// </summary>
        private static readonly List<CellNames> RowCellNames = new List<CellNames>()
        {
            new CellNames(1),
            new CellNames(2),
            new CellNames(3),
            new CellNames(4),
            new CellNames(5),
            new CellNames(6),
            new CellNames(7),
            new CellNames(8),
        };

        /// <summary>
        /// Valid row indexes are 0 to 7; any other value makes the list access throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public CellNames this[int rowIndex] => RowCellNames[rowIndex];

        /// <summary>
        /// Example: this[2, "ColGenkin"] takes the entry built with 3 and returns "Foot3ColGenkin".
        /// The row index is only used after the column name matches a case, so an unknown column
        /// throws ArgumentException whatever the row index is.
        /// </summary>
        public string this[int rowIndex, string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "ColKotei":
                        return this[rowIndex].Kotei;

                    case "ColSyubetsu":
                        return this[rowIndex].Syubetsu;

                    case "ColNyukinGaku":
                        return this[rowIndex].NyukinGaku;

                    case "ColTesuryo":
                        return this[rowIndex].Tesuryo;

                    case "ColGenkin":
                        return this[rowIndex].Genkin;

                    case "ColKogite":
                        return this[rowIndex].Kogite;

                    case "ColFurikomi":
                        return this[rowIndex].Furikomi;

                    case "ColTegata":
                        return this[rowIndex].Tegata;

                    case "ColSosai":
                        return this[rowIndex].Sosai;

                    case "ColNebiki":
                        return this[rowIndex].Nebiki;

                    case "ColSonota":
                        return this[rowIndex].Sonota;

                    case "ColDensai":
                        return this[rowIndex].Densai;

                    case "ColSentakugai":
                        return this[rowIndex].Sentakugai;

                    case "ColGokei":
                        return this[rowIndex].Gokei;

                    case "ColTekiyomei":
                        return this[rowIndex].Tekiyomei;

                    case "ColProjectCode":
                        return this[rowIndex].ProjectCode;

                    // The grid column ColProjectCodeMei maps to the ProjectMei property, whose
                    // suffix is also "ProjectCodeMei".
                    case "ColProjectCodeMei":
                        return this[rowIndex].ProjectMei;

                    default:
                        throw new ArgumentException("サポートしていないカラム名が指定されました。");
                }
            }
        }

        public class CellNames
        {
            private int RowIndex
            {
                get;
            }

            /// <summary>
            /// The prefix shared by every cell name in this row is rebuilt on each read from the
            /// stored row number; for example, 5 gives "Foot5Col".
            /// </summary>
            private string ColString => $"Foot{RowIndex}Col";

            internal string Kotei => ColString + "Kotei";
            internal string Syubetsu => ColString + "Syubetsu";
            internal string NyukinGaku => ColString + "NyukinGaku";
            internal string Tesuryo => ColString + "Tesuryo";
            internal string Genkin => ColString + "Genkin";
            internal string Kogite => ColString + "Kogite";
            internal string Furikomi => ColString + "Furikomi";
            internal string Tegata => ColString + "Tegata";
            internal string Sosai => ColString + "Sosai";
            internal string Nebiki => ColString + "Nebiki";
            internal string Sonota => ColString + "Sonota";
            internal string Densai => ColString + "Densai";
            internal string Sentakugai => ColString + "Sentakugai";
            internal string Gokei => ColString + "Gokei";
            internal string Tekiyomei => ColString + "Tekiyomei";
            internal string ProjectCode => ColString + "ProjectCode";
            internal string ProjectMei => ColString + "ProjectCodeMei";


            /// <summary>
            /// rowIndex here is the one-based number embedded in the names, not the zero-based list
            /// position used by the outer indexers.
            /// </summary>
            public CellNames(int rowIndex)
            {
                RowIndex = rowIndex;
            }
        }
    }
}
