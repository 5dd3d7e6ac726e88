/*
 * Process-wide holder of the values needed to call functions in the SaaS setting: the application
 * server URL, a certification token, an inner address and a customer identity. Initialize fills
 * them once from the selected service user session and from AppDomain data, and only when
 * ServiceHelper.IsCertified is true. UpdateCertToken later refreshes the token and inner address
 * from AppDomain data. Both methods share one lock, and Valid stays false until Initialize has
 * found all four values usable.
 */
using System;
using System.Diagnostics;
using System.Security.Permissions;
using TORMETO.Services;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// SaaSのファンクションコール時のセッション状態を保持するクラスです。
    /// </summary>
    [DebuggerStepThrough]
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
    [SecurityPermission(SecurityAction.InheritanceDemand, Flags = SecurityPermissionFlag.Infrastructure)]
    internal class SaaSSessionState
    {
        #region メンバフィールド

        private static SaaSSessionState s_Singleton = new SaaSSessionState();
        private static object s_SyncLock = new object();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        private SaaSSessionState()
        {
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// シングルトンインスタンスを参照します。
        /// </summary>
        public static SaaSSessionState Instance
        {
            get { return s_Singleton; }
        }

        /// <summary>
        /// SaaSのファンクションコール時のセッションが有効な場合は true、それ以外は false を返します。
        /// </summary>
        public bool Valid
        {
            // Initialized is null before any Initialize attempt under certification and false
            // after a failed one; Valid reports both cases as false.
            get { return Initialized ?? false; }
        }

        /// <summary>
        /// SaaSのファンクションコール処理のセッションが初期化されている場合は true、それ以外は false を返します。
        /// </summary>
        public bool? Initialized { get; private set; }

        /// <summary>
        /// SaaSのAS運用モニタで表示される識別情報で、AS機能を実行しているURLを参照します。
        /// </summary>
        public string AppServerUrl { get; private set; }

        /// <summary>
        /// SaaSのファンクションコール処理時の認証トークンを参照します。
        /// </summary>
        public string CertToken { get; private set; }

        /// <summary>
        /// SaaSのファンクションコール処理時の内部公開アドレスを参照します。
        /// </summary>
        public string CertInnerAddress { get; private set; }

        /// <summary>
        /// SaaSのファンクションコール時のセッションに関連付けられている自社識別子を参照します。
        /// </summary>
        public int CustomerIdentity { get; private set; }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// プロパティ情報の初期化処理を行います。
        /// </summary>
        /// <param name="appId">製品の識別子。</param>
        public void Initialize(string appId)
        {
            // SaaSとして稼働するのは認証サービス利用時に限られます
            if (Services.ServiceHelper.IsCertified == false)
            {
                return;
            }

            lock (s_SyncLock)
            {
                // Only a successful earlier attempt stops this call. After a failed one the values
                // are read again, so a later call can still succeed.
                if (Valid)
                {
                    return;
                }

                // 認証サービスからCertToken, CertInnerAddressなどの情報を取得する
                var session = Services.ServiceUserSelector.Instance.SelectedSession;
                AppServerUrl = session.AppServiceUrl;
                // The token and the inner address come from AppDomain data slots, not from the
                // session; a slot that was never set gives null.
                CertToken = (string)AppDomain.CurrentDomain.GetData("CertToken");
                CertInnerAddress = (string)AppDomain.CurrentDomain.GetData("CertInnerAddress");
                CustomerIdentity = session.Sequence;

                // Valid only when all three strings are non-empty and CustomerIdentity is
                // positive; a Sequence of 0 fails the check even if the strings are set.
                Initialized = !string.IsNullOrEmpty(AppServerUrl) && !string.IsNullOrEmpty(CertToken) &&
                    !string.IsNullOrEmpty(CertInnerAddress) && 0 < CustomerIdentity;
            }
        }

        /// <summary>
        /// 現在のアプリケーションドメインに設定されているCertToken、CertInnerAddressが
        /// 保持している値と異なる場合に、その値で更新します。
        /// </summary>
        public void UpdateCertToken()
        {
            // Does nothing before a successful Initialize, so it cannot turn an invalid session
            // into a valid one.
            if (ServiceHelper.IsCertified == false || Valid == false)
            {
                return;
            }

            lock (s_SyncLock)
            {
                string certToken = (string)AppDomain.CurrentDomain.GetData("CertToken");
                string certInnerAddress = (string)AppDomain.CurrentDomain.GetData("CertInnerAddress");

                // Null or empty AppDomain data never clears a stored token; only a different
                // non-empty value replaces it.
                if (! string.IsNullOrEmpty(certToken) && CertToken != certToken)
                {
                    CertToken = certToken;
                }

                if (!string.IsNullOrEmpty(certInnerAddress) && CertInnerAddress != certInnerAddress)
                {
                    CertInnerAddress = certInnerAddress;
                }
            }
        }
        
        #endregion
    }
}
