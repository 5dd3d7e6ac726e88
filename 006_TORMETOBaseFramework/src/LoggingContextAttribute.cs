/*
 * Class attribute that, through .NET Remoting context creation, gives each new instance of the
 * decorated context-bound class its own context holding a new LoggingContextProperty. IsContextOK
 * always returns false, so GetPropertiesForNewContext runs for every construction and adds the
 * property; the attribute has no settings of its own.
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
    public sealed class LoggingContextAttribute : ContextAttribute
    {
        #region コンストラクタ
        /// <summary>開発支援ログコンテキストプロパティを生成する初期化をおこないます。</summary>
        public LoggingContextAttribute()
            : base("LoggingContextAttribute")
        {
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
                // A null context or construction message is rejected with TormetoArgumentException
                // before the fixed false is returned.
                throw new TormetoArgumentException();
            }

            //コンテキストは常に作成してよい
            return false;
        }

        /// <summary>
        /// このコンテキストで <see cref="LoggingContextProperty"/> を作成し、
        /// クラスのアスペクトとして追加を行います。
        /// </summary>
        /// <param name="msg">オブジェクトのインスタンスを作成しているメッセージ。</param>
        public override void GetPropertiesForNewContext(IConstructionCallMessage msg)
        {
            // パラメータ確認
            if (msg == null)
            {
                // Rejected before a property is created, so nothing is added when the call fails.
                throw new TormetoArgumentException();
            }

            // 開発支援ログコンテキストプロパティを作成し登録
            IContextProperty ecp = new LoggingContextProperty();
            // A fresh property is made for each construction, so no property instance is shared
            // between objects.
            msg.ContextProperties.Add(ecp);
        }
        #endregion
    }
}
