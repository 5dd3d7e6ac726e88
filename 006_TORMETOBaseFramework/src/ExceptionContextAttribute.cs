/*
 * Class attribute for context-bound classes that, when an instance is constructed through .NET
 * Remoting, puts an ExceptionContextProperty into the new context. That property carries the
 * attribute's subject, error code and layer. IsContextOK always answers false, so the runtime
 * never reuses the caller's context and always calls GetPropertiesForNewContext, which builds the
 * property from the three values fixed in the constructor. For the Window and BusinessProcess
 * layers it also adds a UsageFeedbackContextProperty, but only when ServiceEnvironment.IsWeb is
 * false; other layers get only the exception property.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;
using System.Security.Permissions;
using TORMETO.BaseFramework.Aspect;
using TORMETO.Services;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 機能例外について<see cref="ContextBoundObject"/>から呼び出された場合にスローする
    /// <see cref="TormetoApplicationException"/>の作成を行うかを指示します。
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
    /// <example>
    /// <code>
    /// ＜以下はBPクラスのサンプル＞
    /// 
    /// #region WindowID
    /// //↓　WINDOW_ID修正不可
    /// public string WINDOW_ID
    /// {
    ///     get{ return WindowConstants.AT_WINDOWID;}
    /// }
    /// //↑　WINDOW_ID修正不可
    /// #endregion
    /// 
    /// [ExceptionContextAttribute(WindowConstants.AT_AINOUTID, WindowConstants.AT_SUBJECTID, ServerLayerType.BP)]
    /// public class pcmm000001_AppCompanyInfoRegistControllerClass : OLE.COM.ServicedComponent
    /// {
    /// }
    /// </code>
    /// </example>
    [AttributeUsage(AttributeTargets.Class)]
    [DebuggerStepThrough]
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
    public sealed class ExceptionContextAttribute : ContextAttribute
    {
        #region メンバ変数
        /// <summary>
        /// Set only in the constructor and passed unchanged to every ExceptionContextProperty this
        /// attribute creates.
        /// </summary>
        private readonly string m_TargetSubject;
        private readonly string m_TargetErrCode;
        /// <summary>
        /// Decides in GetPropertiesForNewContext whether a UsageFeedbackContextProperty is added
        /// alongside the exception property; the two-argument constructor fixes it to DataAccess.
        /// </summary>
        private readonly ServerLayerType m_TargetLayerType;
        #endregion

        #region コンストラクタ
        /// <summary>例外処理コンテキストプロパティを生成するパラメータを設定して、初期化を行います。</summary>
        /// <param name="subject"><see cref="TormetoApplicationException"/>を生成する場合の対象機能ID。</param>
        /// <param name="errCode"><see cref="TormetoApplicationException"/>を生成する場合の対象機能エラーコード。</param>
        /// <param name="layerType"><c>Subject</c>に対してウィンドウとサーバ層がどちらに属しているか。</param>
        /// <remarks>ここで指定する値が完全に正しいものであることはフレームワークには保証できません。<br/></remarks>
        public ExceptionContextAttribute(string subject, string errCode, ServerLayerType layerType)
            : base("ExceptionContextAttribute")
        {
            // 指定の値を設定
            m_TargetSubject = subject;
            m_TargetErrCode = errCode;
            m_TargetLayerType = layerType;
        }

        /// <summary>層を指定せずに初期化します（データアクセス層として扱います）。</summary>
        public ExceptionContextAttribute(string subject, string errCode)
            : this(subject, errCode, ServerLayerType.DataAccess)
        {
        }
        #endregion

        #region 公開プロパティ
        /// <summary>対象機能IDを返します。</summary>
        public string Subject
        {
            get { return m_TargetSubject; }
        }

        /// <summary>対象機能エラーコードを返します。</summary>
        public string ErrCode
        {
            get { return m_TargetErrCode; }
        }

        /// <summary>
        /// <c>Subject</c>をウィンドウとして扱うか、サーバ層の機能として扱うかを返します。
        /// </summary>
        public ServerLayerType LayerType
        {
            get { return m_TargetLayerType; }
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
                // Both arguments are required; a null is reported as TormetoArgumentException
                // instead of being passed on to the runtime.
                throw new TormetoArgumentException();
            }

            //コンテキストは常に作成してよい
            return false;
        }

        /// <summary>
        /// このコンテキストで <see cref="ExceptionContextProperty"/> を作成し、
        /// クラスのアスペクトとして追加を行います。
        /// </summary>
        /// <param name="msg">オブジェクトのインスタンスを作成しているメッセージ。</param>
        public override void GetPropertiesForNewContext(IConstructionCallMessage msg)
        {
            // パラメータ確認
            if (msg == null)
            {
                // Checked before anything is added, so a failed call leaves no property behind in
                // the message.
                throw new TormetoArgumentException();
            }

            // 例外コンテキストプロパティを作成し登録
            var ecp = new ExceptionContextProperty(m_TargetSubject, m_TargetErrCode, m_TargetLayerType);
            // The property is registered before the switch, so every layer type gets it, whatever
            // the environment is.
            msg.ContextProperties.Add(ecp);

            // BP側には呼出し回数集計用のアスペクトを追加する
            switch (LayerType)
            {
                // Window and BusinessProcess share one branch; DataAccess and any other value fall
                // out of the switch with no extra property.
                case ServerLayerType.Window:
                case ServerLayerType.BusinessProcess:
                    // サーバ環境時のみ
                    if (ServiceEnvironment.IsWeb == false)
                    {
                        // A new UsageFeedbackContextProperty is created for each constructed
                        // instance, so instances never share one property object through this
                        // attribute.
                        msg.ContextProperties.Add(new UsageFeedbackContextProperty());
                    }
                    break;
            }
        }
        #endregion
    }
}
