/*
 * Method attribute that describes how a transaction timeout is handled: a default timeout in
 * seconds, a profile key that can override it, an optional error code and message, and the
 * conversion mode. Timeout resolves the value on first use from the common profile's
 * TransactionTimeout section, using the AppId of the current BP context. It keeps the result in a
 * static cache keyed only by the key name. All cache reads and writes happen under one static
 * lock.
 */
using TORMETO.BaseFramework.Aspect;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// <para>
    /// トランザクションタイムアウトのサポートの扱い方を指定します。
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
    ///     [TransactionTimeoutSupported(60, "PayrollDailyHistory", "E0103010,E0103020", "工数の履歴作成", TransactionTimeoutConvertMode.BusinessError)]
    ///     public virtual int Prepare(PersonalWorkCheckArgs args)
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
    [DebuggerDisplay("DefaultTimeout = {m_DefaultTimeout}, TimeoutConfigKeyName = {TimeoutConfigKeyName}, Timeout = {Timeout}, ErrorCode = {ErrorCode}, ErrorMessage = {ErrorMessage}, ConvertMode = {ConvertMode}")]
    public sealed class TransactionTimeoutSupportedAttribute : Attribute
    {
        /// <summary>
        /// トランザクションキャッシュ
        /// </summary>
        private static readonly Dictionary<string, int> s_TransactionTimeoutCache = new Dictionary<string, int>();
        /// <summary>
        /// Held for the whole Timeout lookup, including the profile read, so concurrent first reads
        /// of one key produce a single cache entry.
        /// </summary>
        private static readonly object s_Lock = new object();

        /// <summary>
        /// デフォルトタイムアウト値[秒]
        /// </summary>
        private readonly int m_DefaultTimeout;

        #region コンストラクタ

        /// <summary>
        /// トランザクションタイムアウト属性を初期化します。
        /// </summary>
        /// <param name="defaultTimeout">デフォルトタイムアウト値（Config.iniに設定がない場合などに利用）[秒]</param>
        /// <param name="timeoutConfigKeyName">プロファイルセクション「TransactionTimeout」内のタイムアウト設定を行うキー</param>
        /// <param name="errorCode">エラーコードを変更したい場合に明示的に指定するエラーコード</param>
        /// <param name="errorMessage">エラーメッセージ文言を変更したい場合に明示的に指定する文言。"[0]"がタイムアウト監視時間[秒]に置き換わる。文言チェックのタイミング見直しにより本機能利用で文言内に機能ＩＤと項目名を指定することは不要に。</param>
        /// <param name="convertMode">発生する例外の種類</param>
        public TransactionTimeoutSupportedAttribute(int defaultTimeout, string timeoutConfigKeyName, string errorCode = "", string errorMessage = "", TransactionTimeoutConvertMode convertMode = TransactionTimeoutConvertMode.BusinessError)
        {
            // Used directly when no key name is given, and passed as the fallback for the profile
            // entry otherwise.
            m_DefaultTimeout = defaultTimeout;
            this.TimeoutConfigKeyName = timeoutConfigKeyName;
            this.ErrorCode = errorCode;
            this.ErrorMessage = errorMessage;
            // ErrorCode and ErrorMessage are empty strings when the caller leaves them out.
            this.ConvertMode = convertMode;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// Config.ini  [TransactionTimeout]に指定するキー名
        /// ここで指定したキー名でプロファイルを読み込む
        /// </summary>
        public string TimeoutConfigKeyName { get; }

        /// <summary>
        /// Config.ini  [TransactionTimeout]に指定するキー名をもとに、
        /// プロファイルを読み込んだタイムアウト値（秒）
        /// </summary>
        public int Timeout
        {
            get
            {
                lock (s_Lock)
                {
                    // セクション、エントリ未定義
                    if (string.IsNullOrEmpty(this.TimeoutConfigKeyName))
                    {
                        // No profile access and no caching happen in this case, so each attribute
                        // returns its own default.
                        return m_DefaultTimeout;
                    }

                    // キャッシュに登録があればキャッシュから返す
                    if (s_TransactionTimeoutCache.ContainsKey(this.TimeoutConfigKeyName))
                    {
                        // The cache is shared by every attribute instance. Two attributes with key
                        // name "X" and defaults 60 and 120 both get whichever value the first read
                        // stored, and that value stays for the life of the process.
                        return s_TransactionTimeoutCache[this.TimeoutConfigKeyName];
                    }

                    // Needs a current BP context from CallContextAccessor; the AppId at the first
                    // lookup of a key decides the cached value for all later lookups.
                    using (var profile = ProfileSettings.CreateCommonProfile(CallContextAccessor.GetBPContext().AppId))
                    {
                        // GetInt is given this attribute's default as its fallback value.
                        int timeout = profile.Sections["TransactionTimeout"].Entries[this.TimeoutConfigKeyName].GetInt(m_DefaultTimeout);
                        // Reached only after ContainsKey returned false under the same lock, so
                        // Add cannot meet a duplicate key.
                        s_TransactionTimeoutCache.Add(this.TimeoutConfigKeyName, timeout);
                        return timeout;
                    }
                }
            }
        }

        /// <summary>
        /// Throw時に指定するエラーコードの文言
        /// </summary>
        public string ErrorCode { get; }

        /// <summary>
        /// Throw時に指定するエラーメッセージの文言
        /// </summary>
        public string ErrorMessage { get; }

        /// <summary>
        /// 発生する例外の種類
        /// </summary>
        public TransactionTimeoutConvertMode ConvertMode { get; }

        #endregion
    }
}
