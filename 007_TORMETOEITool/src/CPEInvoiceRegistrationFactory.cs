/*
 * Chooses, once in the static constructor, which CPEInvoiceRegistration variant Create returns,
 * based on the AccessType value. WebService and Remoting each get a nested factory subclass; any
 * other value keeps the base factory, which builds a plain CPEInvoiceRegistration. Create always
 * goes through the singleton's virtual CreateHelper, so every call returns a new object of the
 * chosen type.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.EITool
{
    #region ファクトリ

    /// <summary>
    /// CPInvoiceRegistrationのファクトリクラス
    /// </summary>
    public class CPEInvoiceRegistrationFactory : CPFactoryBase
    {
        /// <summary>
        /// シングルトンのインスタンス
        /// </summary>
        private static CPEInvoiceRegistrationFactory s_Singleton;

        /// <summary>
        /// アクセス種別がWebサービスの場合はWebサービス用、
        /// Remotingの場合はRemoting用、
        /// その他の場合はCPInvoiceRegistrationFactoryのインスタンスを生成する
        /// </summary>
        static CPEInvoiceRegistrationFactory()
        {
            // The base factory is created first as the default, and the branches below replace it,
            // so AccessType values other than WebService and Remoting fall through to it.
            s_Singleton = new CPEInvoiceRegistrationFactory();

            if (AccessType == RegAccessType.WebService)
            {
                // Nested classes can call the private constructor, so these subclasses can derive
                // from the factory even though no outside code can create it.
                s_Singleton = new CPSystemInfoFactoryWebService();
            }
            else if (AccessType == RegAccessType.Remoting)
            {
                s_Singleton = new CPSystemInfoFactoryRemoting();
            }
        }

        /// <summary>
        /// コンストラクタを非公開にする
        /// </summary>
        private CPEInvoiceRegistrationFactory() { }

        /// <summary>
        /// CPInvoiceRegistrationFactoryクラスのインスタンスを取得します。
        /// </summary>
        private static CPEInvoiceRegistrationFactory Instance
        {
            get
            {
                return s_Singleton;
            }
        }

        /// <summary>
        /// CPInvoiceRegistrationクラスを生成します。
        /// </summary>
        public static CPEInvoiceRegistration Create()
        {
            // Calls the virtual CreateHelper on the singleton, so the subclass picked in the
            // static constructor decides the concrete type; nothing is cached between calls.
            return Instance.CreateHelper();
        }

        /// <summary>
        /// パブリックなCreateメソッドからの参照を受けて、「CPInvoiceRegistration」クラスをインスタンス化するヘルパ処理です。<br/>
        /// 本メソッドをオーバーライドして、クラスをインスタンス化します。
        /// </summary>
        protected virtual CPEInvoiceRegistration CreateHelper()
        {
            return new CPEInvoiceRegistration();
        }

        /// <summary>
        /// Webサービスを利用する場合のファクトリメソッド
        /// </summary>
        private class CPSystemInfoFactoryWebService : CPEInvoiceRegistrationFactory
        {
            /// <summary>
            /// WebサービスのインスタンスをCreateメソッドが生成
            /// </summary>
            /// <returns></returns>
            protected override CPEInvoiceRegistration CreateHelper()
            {

                // Returns the WebService-based registration object.
                return new CPEInvoiceRegistrationWebService();
            }
        }

        /// <summary>
        /// Remotingを利用する場合のファクトリメソッド
        /// </summary>
        private class CPSystemInfoFactoryRemoting : CPEInvoiceRegistrationFactory
        {
            /// <summary>
            /// RemotingのインスタンスをCreateメソッドが生成
            /// </summary>
            /// <returns></returns>
            protected override CPEInvoiceRegistration CreateHelper()
            {
                // Returns the Remoting-based registration object.
                return new CPEInvoiceRegistrationRemoting();
            }
        }

    }

    #endregion
}
