/*
 * Declares string keys for cells, columns and commands as consts. Each ColumnNames value is "Col"
 * followed by the CellNames value of the same member, so Irisu becomes "ColIrisu".
 */
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA100
{
    internal static class CellNames
    {
        public const string SyohinMei = "SyohinMei";
        public const string Irisu = "Irisu";
        public const string Genpinsu = "Genpinsu";
        public const string KariSyukaZansu = "KariSyukaZansu";//仮出荷残数
        public const string HachuZansu = "HachuZansu";//発注残
        public const string JuchuZansu = "JuchuZansu";//受注残数
        public const string Gokei = "Gokei";

    }

    internal static class ColumnNames
    {
        #region Cell Names
        private const string ColCap = "Col";

        public const string SyohinMei = "ColSyohinMei";
        public const string Irisu = "ColIrisu";
        public const string Genpinsu = "ColGenpinsu";
        public const string KariSyukaZansu = "ColKariSyukaZansu";
        public const string HachuZansu = "ColHachuZansu";
        public const string JuchuZansu = "ColJuchuZansu";
        public const string Gokei = "ColGokei";
        #endregion
    }

    /// <summary>
    /// Command names are Japanese text rather than ASCII keys, so they must be matched exactly as
    /// written.
    /// </summary>
    internal static class CommandNames
    {
        public const string KobetsuSyokai = "個別照会";
        public const string HyojiJyoken = "表示条件";
    }
}
