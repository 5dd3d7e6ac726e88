/*
 * Grid cell names for the label output screen. Each public value is "Cell" followed by the
 * constant's name, so SyohinCode is "CellSyohinCode".
 */
namespace TORMETO.Pelrinix.Client.Report.C2B00
{
    internal static class CellNames
    {
        private const string Cell = "Cell";
        public const string IsOutput = "CellIsOutput";
        public const string BusuDummy = "CellBusuDummy";
        public const string Busu = "CellBusu";
        public const string SyohinCode = "CellSyohinCode";
        public const string SyohinMei = "CellSyohinMei";
        public const string SyohinMei2 = "CellSyohinMei2";
        public const string SyohinCode2 = "CellSyohinCode2";
        public const string SyohinCode3 = "CellSyohinCode3";
        public const string KikakuKataban = "CellKikakuKataban";
        public const string Color = "CellColor";
        public const string Size = "CellSize";
        public const string Tani = "CellTani";
        public const string Irisu = "CellIrisu";
    }
}
