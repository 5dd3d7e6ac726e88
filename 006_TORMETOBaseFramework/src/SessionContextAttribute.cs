/*
 * Class attribute that, during .NET Remoting construction of the decorated context-bound class,
 * gives each instance a new context with a SessionContextProperty. That property is built from the
 * attribute's SessionMode. The mode is fixed by the constructor, and is FullAuto when none is
 * given. IsContextOK always returns false, so GetPropertiesForNewContext runs on every
 * construction.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;
using System.Security.Permissions;
using TORMETO.BaseFramework.Aspect;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// <para><see cref="ContextBoundObject"/>に付与する属性。</para>
    /// </summary>
    /// <remarks>
    /// この属性は<see cref="ContextBoundObject"/>クラスを継承するBP、またはSSの
    /// クラスに付与します。使用クラス付属の属性マネージャがこの属性が付与された
    /// クラスのインスタンス生成時に新しいコンテキストを生成し、この属性を付与します。<br/>
    /// <br/>
    /// -------------------------<br/>
    /// <b>所属設定</b><br/>
    /// <c>フレームワーク認識属性</c><br/>
    /// <br/>
    /// <b>アセンブリ</b><br/>
    /// TORMETO.BaseFramework.dll<br/>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Class)]
    [DebuggerStepThrough]
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
    public sealed class SessionContextAttribute : ContextAttribute
    {
        #region コンストラクタ

        /// <summary>セッションコンテキストプロパティを生成する初期化をおこないます。</summary>
        /// <param name="sessionMode">セッションモード。</param>
        public SessionContextAttribute(SessionMode sessionMode)
            : base("SessionContextAttribute")
        {
            // The only assignment of the mode; nothing changes it after construction.
            m_SessionMode = sessionMode;
        }

        /// <summary>モードを指定せずに初期化します（完全自動制御として扱います）。</summary>
        public SessionContextAttribute() : this(SessionMode.FullAuto)
        {
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// セッションモードを取得します。
        /// </summary>
        public SessionMode SessionMode
        {
            get { return m_SessionMode; }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 現在のコンテキストに対して、指定されたプロパティを追加する必要があるかを判断します。
        /// </summary>
        /// <param name="ctx">新しいコンテキストが作成される場合の現在のコンテキスト。</param>
        /// <param name="msg">オブジェクトのインスタンスを作成しているメッセージ。</param>
        /// <returns>新しいプロパティセットが作成されるべき場合は false、それ以外は true。</returns>
        public override bool IsContextOK(Context ctx, IConstructionCallMessage msg)
        {
            // パラメータ確認
            if (ctx == null || msg == null)
            {
                // A null context or message is rejected before the fixed false is returned.
                throw new TormetoArgumentException();
            }

            //コンテキストは常に作成してよい
            return false;
        }

        /// <summary>
        /// このコンテキストで <see cref="SessionContextProperty"/> を作成し、
        /// クラスのアスペクトとして追加を行います。
        /// </summary>
        /// <param name="msg">オブジェクトのインスタンスを作成しているメッセージ。</param>
        public override void GetPropertiesForNewContext(IConstructionCallMessage msg)
        {
            // パラメータ確認
            if (msg == null)
            {
                // Checked before the property is created, so nothing is added when the call fails.
                throw new TormetoArgumentException();
            }

            // セッションコンテキストプロパティを作成し登録
            IContextProperty ecp = new SessionContextProperty(m_SessionMode);
            // Each constructed instance receives its own SessionContextProperty carrying this
            // attribute's mode.
            msg.ContextProperties.Add(ecp);
        }
        #endregion

        #region メンバ変数

        /// <summary>
        /// Passed to every SessionContextProperty this attribute creates.
        /// </summary>
        private SessionMode m_SessionMode;

        #endregion
    }
}
