/*
 * One shared instance, built by the static initializer and reachable only through Instance because
 * the constructor is private; LatestIndex reports Tool.EraCount, which with codes starting at 1 is
 * the newest era's code.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 和暦の元号の情報です（元号コードは <see cref="Tool.ConvertToSeireki"/> などと同じ 1 始まり）。
    /// </summary>
    public sealed partial class WarekiDateInfo
    {
        private static readonly WarekiDateInfo s_Instance = new WarekiDateInfo();

        private WarekiDateInfo()
        {
        }

        /// <summary>唯一のインスタンス</summary>
        public static WarekiDateInfo Instance
        {
            get { return s_Instance; }
        }

        /// <summary>いちばん新しい元号のコード</summary>
        public int LatestIndex
        {
            get { return Tool.EraCount; }
        }
    }
}
