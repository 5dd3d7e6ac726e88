using System;
using System.Diagnostics;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// <para>メソッドの未処理例外のハンドリング方法を指定します。</para>
    /// </summary>
    /// <remarks>
    /// <para>
    /// この属性は<see cref="ExceptionContextAttribute"/>が付与された
    /// クラスのインスタンスメソッドに付与します。<br/>
    /// <b>ただしこの属性が付与され、かつ内部で業務ログ機能（トランザクションが使われた場合）
    /// を実行したメソッドは未処理例外のハンドリングは行われません。</b><br/>
    /// また公開メソッド以外に付与された場合は無視されます。<br/>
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
    /// データ部分修正を行うメソッドは、この属性を付与せず、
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
    ///     [MethodException(ExceptionVerbType.Execute)]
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
    public sealed class MethodExceptionAttribute : Attribute
    {
        #region コンストラクタ
        /// <summary>関数の処理種類を設定して、初期化を行います。</summary>
        /// <param name="verbType">属性を付与するメソッドの種類。</param>
        public MethodExceptionAttribute(ExceptionVerbType verbType)
        {
            // The verb type is fixed when the attribute is built. Subject and ErrCode are optional
            // named properties and stay null unless set.
            m_VerbType = verbType;
        }

        /// <summary>処理種類を指定せずに初期化します（実行として扱います）。</summary>
        public MethodExceptionAttribute() : this(ExceptionVerbType.Execute)
        {
        }
        #endregion

        #region 公開プロパティ
        /// <summary>
        /// メソッドの種類を取得します。
        /// </summary>
        public ExceptionVerbType VerbType
        {
            get { return m_VerbType; }
            set { m_VerbType = value; }
        }

        /// <summary>
        /// 対象機能名を取得／設定します。設定はオプションです。
        /// </summary>
        public string Subject
        {
            // A null Subject or ErrCode means it was not set on the attribute.
            get { return m_Subject; }
            set { m_Subject = value; }
        }

        /// <summary>
        /// 対象機能エラーコードを取得／設定します。設定はオプションです。
        /// </summary>
        public string ErrCode
        {
            get { return m_ErrCode; }
            set { m_ErrCode = value; }
        }
        #endregion

        #region メンバ変数
        /// <summary>
        /// AllowMultiple is false, so a method carries at most one of these attributes.
        /// </summary>
        private ExceptionVerbType m_VerbType;
        private string m_Subject;
        private string m_ErrCode;
        #endregion
    }
}
