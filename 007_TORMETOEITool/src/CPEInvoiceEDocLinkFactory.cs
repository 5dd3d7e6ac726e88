/*
 * Picks one factory for the whole process in the static constructor, based on the base class
 * AccessType, and every Create call goes through it. Create calls the virtual CreateHelper on that
 * singleton. The default factory builds a plain CPEInvoiceEDocLink, while the private nested web
 * service and remoting subclasses override CreateHelper to build their own variants. Because the
 * choice is made in the static constructor, AccessType must already be set when this class is
 * first touched; later changes to it have no effect.
 */
namespace TORMETO.EITool
{
    #region ビジネスプロセス総合制御工場の作成

    /// <summary>
    /// EDocLinkを提供する工場。
    /// </summary>
    public class CPEInvoiceEDocLinkFactory : TORMETO.BaseFramework.CPFactoryBase
    {
        #region シングルトン

        /// <summary>
        /// Holds the factory for the current access type; it is assigned only in the static
        /// constructor and is not replaced afterwards.
        /// </summary>
        private static CPEInvoiceEDocLinkFactory s_Singleton;

        /// <summary>
        /// 静的コンストラクタ。
        /// </summary>
        static CPEInvoiceEDocLinkFactory()
        {
            // 規定値は通常アクセス
            s_Singleton = new CPEInvoiceEDocLinkFactory();

            // Webサービスアクセスの場合
            if (TORMETO.BaseFramework.CPFactoryBase.AccessType == TORMETO.BaseFramework.RegAccessType.WebService)
            {
                // A nested subclass can call the private constructor of the outer class, so the
                // subclasses can be created here while outside code cannot create any factory.
                s_Singleton = new CPEDocLinkFactoryWebService();
            }
            else if (TORMETO.BaseFramework.CPFactoryBase.AccessType == TORMETO.BaseFramework.RegAccessType.Remoting)
            {
                s_Singleton = new CPEDocLinkFactoryRemoting();
            }
        }

        /// <summary>
        /// 規定コンストラクタ。
        /// </summary>
        private CPEInvoiceEDocLinkFactory()
            : base()
        {
        }

        /// <summary>
        /// 自身のインスタンスを返す。
        /// </summary>
        private static CPEInvoiceEDocLinkFactory Instance
        {
            get
            {
                return s_Singleton;
            }
        }

        #endregion

        #region インスタンスの作成

        /// <summary>
        /// ビジネスプロセス総合制御を生成して返す。
        /// </summary>
        /// <returns>ビジネスプロセス総合制御。</returns>
        public static CPEInvoiceEDocLink Create()
        {
            // Virtual dispatch on the singleton decides which concrete type is returned, and each
            // call returns a new instance.
            return Instance.CreateHelper();
        }

        /// <summary>
        /// ビジネスプロセス総合制御を生成して返す。
        /// </summary>
        /// <returns>ビジネスプロセス総合制御</returns>
        protected virtual CPEInvoiceEDocLink CreateHelper()
        {
            // Used when AccessType is neither WebService nor Remoting.
            return new CPEInvoiceEDocLink();
        }

        #endregion

        #region アクセスタイプ関連クラス

        /// <summary>
        /// Webサービス上のサーバーアクセスで使用する工場。
        /// </summary>
        private class CPEDocLinkFactoryWebService : CPEInvoiceEDocLinkFactory
        {
            /// <summary>
            /// ビジネスプロセス総合制御を生成して返す。
            /// </summary>
            /// <returns>ビジネスプロセス総合制御</returns>
            protected override CPEInvoiceEDocLink CreateHelper()
            {
                return new CPEInvoiceEDocLinkWebService();
            }
        }

        /// <summary>
        /// リモーティング上のサーバーアクセスで使用する工場。
        /// </summary>
        private class CPEDocLinkFactoryRemoting : CPEInvoiceEDocLinkFactory
        {
            /// <summary>
            /// ビジネスプロセス総合制御を生成して返す。
            /// </summary>
            /// <returns>ビジネスプロセス総合制御</returns>
            protected override CPEInvoiceEDocLink CreateHelper()
            {
                return new CPEInvoiceEDocLinkRemoting();
            }
        }

        #endregion
    }
    #endregion
}
