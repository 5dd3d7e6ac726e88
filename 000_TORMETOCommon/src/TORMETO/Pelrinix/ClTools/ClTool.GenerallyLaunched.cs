/*
 * Tells whether a screen was started normally or by another program.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class ClTool
    {
        /// <summary>メニューから普通に起動されたなら true（ほかの画面から呼ばれたなら false）</summary>
        public static bool IsGenerallyLaunched(ClientProcessInfo clientInfo)
        {
            // Missing client info counts as a normal launch.
            return clientInfo == null || !clientInfo.IsLaunchedByClient;
        }
    }
}
