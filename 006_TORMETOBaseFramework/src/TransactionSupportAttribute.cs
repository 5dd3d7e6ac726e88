using System;
using System.Diagnostics;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// <para>
    /// トランザクションサポートの扱い方を指定します。
    /// メソッド毎に指定が可能です。
    /// </para>
    /// </summary>
    /// <remarks>
    /// この属性はメソッドに付与します。<br/>
    /// <br/>
    /// -------------------------<br/>
    /// <b>所属設定</b><br/>
    /// <c>フレームワーク認識属性</c><br/>
    /// <br/>
    /// <b>アセンブリ</b><br/>
    /// TORMETO.BaseFramework.dll<br/>
    /// </remarks>
    /// <example>
    /// <para>
    /// 以下はBPクラスから1つのメソッドに指定した例です。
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
    ///     [TransactionSupport(TransactionMode.ConfiguredInSystemSettings)]
    ///     public AppCompInfoInitDisp Init()
    ///     {
    ///         //&lt;処理>
    ///     }
    /// 
    ///     #endregion
    /// }
    /// </code>
    /// </para>
    /// </example>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    [DebuggerStepThrough]
    public sealed class TransactionSupportAttribute : Attribute
    {
        #region コンストラクタ

        /// <summary>
        /// トランザクション属性を初期化します。
        /// </summary>
        /// <param name="mode">トランザクション制御モード。</param>
        public TransactionSupportAttribute(TransactionMode mode)
        {
            // The mode is fixed in the constructor. AllowMultiple is false, so each method
            // declares at most one.
            m_Mode = mode;
        }

        /// <summary>モードを指定せずに初期化します（Required として扱います）。</summary>
        public TransactionSupportAttribute() : this(TransactionMode.Required)
        {
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// トランザクション制御モードを取得します。
        /// </summary>
        public TransactionMode Mode
        {
            get { return m_Mode; }
        }

        #endregion

        #region メンバ変数

        /// <summary>
        /// Set only in the constructor and exposed through a get-only property.
        /// </summary>
        private TransactionMode m_Mode;

        #endregion
    }
}
