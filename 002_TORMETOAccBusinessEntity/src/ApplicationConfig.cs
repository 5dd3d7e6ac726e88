/*
 * Lazily loads and caches the application ID. The first read of AppId runs Initialize, which uses
 * a fixed ID under the designer and otherwise reads the client configuration.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// アプリケーション設定に関するツール集
    /// </summary>
    public static class ApplicationConfig
    {
        /// <summary>アプリケーションID</summary>
        private static string s_AppId;

        /// <summary>
        /// アプリケーションID
        /// </summary>
        public static string AppId
        {
            get
            {
                // Null means not yet loaded. If the configuration itself yields null, Initialize
                // runs again on every read.
                if (s_AppId == null)
                {
                    Initialize();
                }
                return s_AppId;
            }
        }

        /// <summary>
        /// ApplicationConfigを初期化します。
        /// </summary>
        private static void Initialize()
        {
            if (DesignerInfo.DesignMode)
            {
                s_AppId = "Psc20";
            }
            else
            {
                // The reader is disposed right after the ID is copied out.
                using (var config = TORMETO.BaseFramework.ApplicationConfigReader.FromClient())
                {
                    s_AppId = config.AppId;
                }
            }
        }
    }
}
