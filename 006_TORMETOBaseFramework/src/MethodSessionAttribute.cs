using System;
using System.Diagnostics;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// <para>セッションの扱い方を指定します。</para>
    /// </summary>
    /// <remarks>
    /// <para>
    /// この属性は<see cref="SessionContextAttribute"/>が付与された
    /// クラスのインスタンスメソッドに付与します。<br/>
    /// </para>
    /// <para>
    /// -------------------------<br/>
    /// <b>所属設定</b><br/>
    /// <c>フレームワーク認識属性</c><br/>
    /// <br/>
    /// <b>アセンブリ</b><br/>
    /// TORMETO.BaseFramework.dll<br/>
    /// </para>
    /// </remarks>
    /// <example>
    /// <para>
    /// 以下はBPクラスに、データ部分修正を行わないメソッドの例です。<br/>
    /// データ部分修正を行うメソッドは、
    /// <c>HandlingManager</c>を用いて直接ハンドリングしてください。
    /// </para>
    /// <para>
    /// <code>
    /// ＜以下はBPクラスのサンプル＞
    /// 
    /// [ExceptionContextAttribute(WindowConstants.AT_AINOUTID, WindowConstants.AT_SUBJECTID, ServerLayerType.BP)]
    /// public class pcmm000001_AppCompanyInfoRegistControllerClass : OLE.COM.ServicedComponent
    /// {
    ///     #region メソッド
    ///     /// <summary>初期表示時のメソッド</summary>
    ///     /// <returns>初期表示情報</returns>
    ///     [MethodSession(SessionMode.ReadWrite)]
    ///     public AppCompInfoInitDisp Init()
    ///     {
    ///         //&lt;処理&gt;
    ///     }
    /// 
    ///     #endregion
    /// }
    /// </code>
    /// </para>
    /// </example>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    [DebuggerStepThrough]
    public sealed class MethodSessionAttribute : Attribute
    {
        #region コンストラクタ

        /// <summary>関数のセッションの扱いを指定する情報を設定して、初期化を行います。</summary>
        /// <param name="sessionMode">セッションのモード。</param>
        public MethodSessionAttribute(SessionMode sessionMode)
        {
            // The mode is fixed in the constructor and exposed read-only. AllowMultiple is false,
            // so a method has one mode.
            m_SessionMode = sessionMode;
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// セッションのモードを取得します。
        /// </summary>
        public SessionMode SessionMode
        {
            get { return m_SessionMode; }
        }

        #endregion

        #region メンバ変数

        /// <summary>
        /// Readonly: the mode cannot change after the attribute is built.
        /// </summary>
        private readonly SessionMode m_SessionMode;

        #endregion
    }
}
