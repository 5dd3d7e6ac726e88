using System;
using System.Diagnostics;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;
using System.Security.Permissions;
using TORMETO.BaseFramework.Aspect;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// <para><see cref="ContextBoundObject"/>に付与する属性です。</para>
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
    ///     get{ return WindowConstants.***_WINDOWID;}
    /// }
    /// //↑　WINDOW_ID修正不可
    /// #endregion
    /// 
    /// [OperationLogContextAttribute("顧客")]
    /// [ExceptionContextAttribute(WindowConstants.AT_AINOUTID, WindowConstants.AT_SUBJECTID, ServerLayerType.BP)]
    /// public class xxxx_xxxxxx : ServicedComponent
    /// {
    /// }
    /// </code>
    /// ＜以下ログ出力方法＞
    /// OpLogEntry entry = new OpLogEntry();
    /// entry.Icon = null;
    /// entry.Type = OperationLogType.Create;
    /// entry.SummaryFormat = "当了事由取消を新規作成しました。";
    /// entry.TargetEntityId = params.TargetEntityId;
    /// entry.Level = OperationLogLevel.Information;
    /// //操作ログの出力
    /// this.InputOperationLog(entry);
    ///
    /// </example>

    [AttributeUsage(AttributeTargets.Class)]
    [DebuggerStepThrough]
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
    public sealed class OperationLogContextAttribute : ContextAttribute
    {
		#region メンバ変数
		/// <summary>
		/// The parameterless constructor stores string.Empty here, never null.
		/// </summary>
		private string m_EntityName;
		#endregion

        #region コンストラクタ

		/// <summary>
		/// 操作ログコンテキストプロパティを生成する初期化をおこないます。
		/// エンティティ名は空となります
		/// </summary>
        public OperationLogContextAttribute() : this(string.Empty)
        {
        }

        /// <summary>操作ログコンテキストプロパティを生成する初期化をおこないます。</summary>
        /// <param name="entityName">操作ログのデフォルトのサマリ変数に入れる値</param>
        public OperationLogContextAttribute(string entityName)
            : base("OperationLogContextAttribute")
        {
            // 指定の値を設定
			m_EntityName = entityName;
        }
        #endregion

        #region 公開プロパティ
		/// <summary>
		/// 操作ログコンテキストの操作ログのデフォルトのサマリ変数に入っていた値を返します。
		/// </summary>
		public string EntityName
		{
			get { return m_EntityName; }
		}
        #endregion

        #region 公開メソッド

        /// <summary>
        /// 現在のコンテキストに対して、指定されたプロパティを追加する必要があるかを判断します。
        /// </summary>
        /// <param name="ctx">新しいコンテキストが作成される場合の現在のコンテキスト。</param>
        /// <param name="ctorMsg">オブジェクトのインスタンスを作成しているメッセージ。</param>
        /// <returns>新しいプロパティセットが作成されるべき場合は false、それ以外は true。</returns>
        public override bool IsContextOK(Context ctx, IConstructionCallMessage ctorMsg)
        {
            // パラメータ確認
            if (ctx == null || ctorMsg == null)
            {
                // Null arguments throw. With valid arguments this always returns false, so a fresh
                // context is built each time.
                throw new TormetoArgumentException();
            }

            //コンテキストは常に作成してよい
            return false;
        }

        /// <summary>
        /// このコンテキストで <see cref="OperationLogContextProperty"/> を作成し、
        /// クラスのアスペクトとして追加を行います。
        /// </summary>
        /// <param name="ctorMsg">オブジェクトのインスタンスを作成しているメッセージ。</param>
        public override void GetPropertiesForNewContext(IConstructionCallMessage ctorMsg)
        {
            // パラメータ確認
            if (ctorMsg == null)
            {
                throw new TormetoArgumentException();
            }

            // 操作ログコンテキストプロパティを作成し登録
            IContextProperty ecp = new OperationLogContextProperty(m_EntityName);
            // The entity name is passed to the property when the context is created, so the value
            // fixed in the attribute applies to every instance of the class.
            ctorMsg.ContextProperties.Add(ecp);
        }
        #endregion
    }
}
