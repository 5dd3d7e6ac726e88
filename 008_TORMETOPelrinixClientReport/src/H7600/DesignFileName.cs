/*
 * Holds resource names of the H7600 output designs, one each for the Hinmei, Denpyo and Nikkei
 * layouts.
 */
namespace TORMETO.Pelrinix.Client.Report.H7600
{
    /// <summary>
    /// 書式設計ファイル名を保持します。
    /// </summary>
    internal static class DesignFileName
    {
        /// <summary>通常、販売管理</summary>
        public const string Hinmei = "TORMETO.Pelrinix.H7600.Hinmei.OutputDesign";
        public const string Denpyo = "TORMETO.Pelrinix.H7600.Denpyo.OutputDesign";
        public const string Nikkei = "TORMETO.Pelrinix.H7600.Nikkei.OutputDesign";
    }
}
