/*
 * Defines output entities whose row type is fixed, for total, blank, line and header rows. It also
 * defines FootRowCellNames, which builds footer cell names from a footer row index and a column
 * name. Each entity class ignores assignments to RowType, so a row can't be retargeted after
 * construction. Each one passes null for both base constructor arguments and carries no data of
 * its own. The two total classes also override SyubetsuTotalCaption to return an empty string.
 * FootRowCellNames keeps one shared static list of eight CellNames instances. Its two-argument
 * indexer picks the CellNames for a row and then the property matching the column name.
 */
namespace TORMETO.Pelrinix.Client.Report.S6300
{
    using System;
    using System.Collections.Generic;

    internal class OutputTableEntityTotalMiddle : OutputEntity
    {
        /// <summary>
        /// The getter always returns the same row-type name, so it picks the layout row for this
        /// entity.
        /// </summary>
        public override string RowType
        {
            get
            {
                return "RowSyubetsugotoGokeiBodyMiddle";
            }
            // The setter is empty on purpose, so assignments made by shared code leave the fixed
            // row type unchanged.
            set
            {
            }
        }

        public override string SyubetsuTotalCaption
        {
            get
            {
                // An empty caption keeps the middle total row from repeating a caption.
                return string.Empty;
            }
        }

        /// <summary>
        /// Both base arguments are null, so this row holds no source record.
        /// </summary>
        public OutputTableEntityTotalMiddle()
            : base(null, null)
        {
        }
    }

    internal class OutputTableEntityTotalBottom : OutputEntity
    {
        public override string RowType
        {
            get
            {
                // Same pattern as the middle total row, bound to the bottom row type instead.
                return "RowSyubetsugotoGokeiBodyBottom";
            }
            set
            {
            }
        }

        public override string SyubetsuTotalCaption
        {
            get
            {
                return string.Empty;
            }
        }

        public OutputTableEntityTotalBottom()
            : base(null, null)
        {
        }
    }

    internal class OutputBlank : OutputEntity
    {
        public override string RowType
        {
            get
            {
                // Marks a row meant to be filled by the layout's blank row.
                return "RowBlank";
            }
            set
            {
            }
        }

        public OutputBlank()
            : base(null, null)
        {
        }
    }

    internal class OutputLine : OutputEntity
    {
        public override string RowType
        {
            get
            {
                // Routes the row to the layout's total-line row type.
                return "RowTotalLine";
            }
            set
            {
            }
        }

        public OutputLine()
            : base(null, null)
        {
        }
    }

    internal class OutputSyubetsugotoGokeiHeader : OutputEntity
    {
        public override string RowType
        {
            get
            {
                // The header row that comes before the per-Syubetsu total rows in the layout.
                return "RowSyubetsugotoGokeiHeader";
            }
            set
            {
            }
        }

        public OutputSyubetsugotoGokeiHeader()
            : base(null, null)
        {
        }
    }



    internal class FootRowCellNames
    {
        /// <summary>
        /// The entries are built with numbers 1 to 8, but the list is indexed from zero, so this[0]
        /// yields names beginning "Foot1Col". Any index outside 0 to 7 makes the List indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static readonly List<CellNames> RowCellNames = new List<CellNames>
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

        public CellNames this[int rowIndex]
        {
            get
            {
                // This is the list position, not the number embedded in the name.
                return RowCellNames[rowIndex];
            }
        }


        /// <summary>
        /// For example, (2, "ColProjectCodeMei") goes to ProjectMei on the third entry and yields
        /// "Foot3ColProjectCodeMei".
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
                    case "ColShiharaiGaku":
                        return this[rowIndex].Shiharaigaku;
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
                    case "ColProjectCodeMei":
                        return this[rowIndex].ProjectMei;
                    default:
                        // Any name not listed, such as "ColKey3", throws ArgumentException instead
                        // of returning null.
                        throw new ArgumentException("サポートしていないカラム名が指定されました。");
                }
            }
        }

        public class CellNames
        {
            private int RowIndex { get; }

            /// <summary>
            /// The prefix is rebuilt on every access; a RowIndex of 2 gives "Foot2Col", and
            /// Shiharaigaku then gives "Foot2ColShiharaiGaku".
            /// </summary>
            private string ColString => $"Foot{RowIndex}Col";

            internal string Kotei => ColString + "Kotei";

            internal string Syubetsu => ColString + "Syubetsu";

            internal string Shiharaigaku => ColString + "ShiharaiGaku";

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

            /// <summary>
            /// The property name and the suffix differ here, which matches the "ColProjectCodeMei"
            /// column key.
            /// </summary>
            internal string ProjectMei => ColString + "ProjectCodeMei";

            /// <summary>
            /// RowIndex is set only here, so each instance produces a fixed set of names.
            /// </summary>
            public CellNames(int rowIndex)
            {
                RowIndex = rowIndex;
            }
        }
    }

}
