/*
 * Derives the era count from the length of the shared era start-date table.
 */
namespace TORMETO.BaseFramework
{
    public static partial class Tool
    {
        /// <summary>扱える元号の数（元号コードは 1 から この数まで）</summary>
        internal static int EraCount
        {
            get { return s_EraStarts.Length; }
        }
    }
}
