using System;
using System.Diagnostics;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// <para>メソッドの操作ログの出力内容を指定します。</para>
    /// </summary>
    /// <remarks>
    /// <para>
    /// この属性は<see cref="OperationLogContextAttribute"/>が付与された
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
    /// 以下はBPクラスに、データ部分修正を行うメソッドの例です。<br/>
    /// </para>
    /// <para>
    /// <code>
    /// ＜以下はBPクラスのサンプル＞
    /// public class pcmm000001_AppCompanyInfoRegistControllerClass : ServicedComponent
    /// {
    ///     #region メソッド
    ///     /// <summary>初期表示時のメソッド</summary>
    ///     /// <returns>初期表示情報</returns>
    ///     [OperationLogEntry(OperationLogType.Update, "XX機能より顧客情報更新", "顧客")]
    ///     [Transaction("XX機能", TransactionOption.Required)]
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
    public sealed class OperationLogEntryAttribute : Attribute
    {
		#region メンバ変数
		private OperationLogType m_Type;
		/// <summary>
		/// These start as empty strings. The two-argument constructor leaves EntityName empty, and
		/// the parameterless one also leaves the type at its default.
		/// </summary>
		private string m_SummaryFormat = string.Empty;
		private string m_EntityName = string.Empty;
		private bool m_IgnoreRootTarget = false;
        #endregion

        #region コンストラクタ
        /// <summary>処理の種類とコメントを設定して、初期化を行います。</summary>
        /// <param name="type">操作ログ出力時のタイプ。</param>
        /// <param name="summaryFormat">操作ログの概要に表示させる任意の文字列。</param>
		/// <param name="entityName">操作ログの対象を表すエンティティ名</param>
		public OperationLogEntryAttribute(OperationLogType type, string summaryFormat, string entityName)
        {
            // 指定の値を設定
            m_Type = type;
			// A null argument here replaces the empty-string default with null.
			m_SummaryFormat = summaryFormat;
			m_EntityName = entityName;
		}

		/// <summary>操作ログのサマリを設定します（エンティティ名は空でOK）</summary>
		/// <param name="type">操作ログ出力時のタイプ。</param>
		/// <param name="summaryFormat">操作ログの概要に表示させる任意の文字列。</param>
		public OperationLogEntryAttribute(OperationLogType type, string summaryFormat)
		{
			// 指定の値を設定
			m_Type = type;
			m_SummaryFormat = summaryFormat;
		}

		/// <summary>操作ログ出力の指定をします</summary>
        public OperationLogEntryAttribute()
        {
        }
        #endregion

        #region 公開プロパティ
		/// <summary>
		/// 操作ログ出力時の内容の種類を取得しています。
		/// </summary>
		public OperationLogType Type
		{
			get { return m_Type; }
		}
                     
		/// <summary>
		/// 操作ログの概要に表示する文字列を取得しています。
		/// </summary>
		public string SummaryFormat
		{
			get { return m_SummaryFormat; }
		}

		/// <summary>
		/// サマリに乗る値を取得しています。
		/// </summary>
		public string EntityName
		{
			get { return m_EntityName; }
		}

		/// <summary>
		/// ルートエンティティを無視したいときにセットします。
		/// </summary>
		public bool IgnoreRootTarget
		{
			get { return m_IgnoreRootTarget; }
			set 
			{
				// Only true is accepted, because false is the default. Writing IgnoreRootTarget =
				// false in an attribute throws when the attribute is read.
				if (value == false)
					throw new TormetoArgumentException("既定値が false であり、明示的に設定する場合は true のみ指定できます。");
				m_IgnoreRootTarget = value;
			}
		}

		/// <summary>
		/// システム管理画面用に操作ログを出したい場合にtrueにします
		/// </summary>
		public bool SystemArea { get; set; }

		/// <summary>
		/// LockInfo取得したエンティティが間違っている場合などに変更したい場合に指定
		/// </summary>
		public bool ForceTarget { get; set; }
        #endregion
    }
}
