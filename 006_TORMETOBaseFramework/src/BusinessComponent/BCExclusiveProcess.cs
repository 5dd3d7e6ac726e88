/*
 * Controls whether a program, identified by a program ID, may start, be locked, be ended or be
 * unlocked. It also looks up exclusive-control records and program information, and removes old
 * records. Every method follows the same order: create a result object and pass it to a new
 * BCExclusiveProcessMethodContext, open a system session, set the method code and target on the
 * context, register business constraints, call CheckConstraints, and only then do the work through
 * the context. Start, Lock_Internal, End and Unlock_Internal also call SyncronizeProcess with the
 * one name "Common_Unit_ExclusiveProcess", and read their transaction timeout from their own
 * TransactionTimeoutSupported attribute. IgnoreEndEntryLog is the only instance state, and only
 * End reads it.
 */
using TORMETO.Services;
using System;
using System.Reflection;
using System.Security.Permissions;
using TORMETO.CustomHubServiceCenter;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.BusinessObject;
using TORMETO.BaseFramework.DAO.CustomDbAccess;
using TORMETO.TransactionManager;

namespace TORMETO.BaseFramework.BusinessComponent
{
	/// <summary>
	/// !!PG Generated!! 排他制御処理のビジネスコンポーネント
	/// 処理IDで指定した処理を他のマシンが使用中か、また処理の起動を行うアプリケーション中止時に処理をシステム中止する業務を実装します。
	/// </summary>
	/// <version date="2013/10/15 10:50">
	/// <changes type="new">
	///		PG_Generation ver:2.0.1 COST:M
	///	</changes>
	/// </version>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "サイズを小さくするための制限事項")]
	[ExceptionContext("排他制御処理", "BCEXP", ServerLayerType.BusinessComponent)]
	[LoggingContext]
	[SessionContext(SessionMode.SemiAuto)]
	[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.Infrastructure)]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "サイズを小さくするための制限事項")]
	public class BCExclusiveProcess : BusinessComponentBase, IBCExclusiveProcess, IBCExclusiveProcessInternal
	{
		#region 定数

		/// <summary>
		/// コード
		/// </summary>
		internal const string Code = "BCEXP";

		/// <summary>
		/// 名称
		/// </summary>
		internal const string Name = "排他制御処理";

		/// <summary>
		/// 例外メッセージコード
		/// </summary>
		internal const string ExpErrCode = "900";

		#endregion

		#region メソッドコード

		/// <summary>
		/// メソッドコード：処理の起動
		/// </summary>
		private const string MethodCode_Start = "BCEXP090";

		/// <summary>
		/// メソッドコード：処理の起動可能チェック（内部向け）
		/// </summary>
		private const string MethodCode_VerifyStart_Internal = "BCEXP091";

		/// <summary>
		/// メソッドコード：処理のロック（内部向け）
		/// </summary>
		private const string MethodCode_Lock_Internal = "BCEXP095";

		/// <summary>
		/// メソッドコード：起動した処理の終了
		/// </summary>
		private const string MethodCode_End = "BCEXP100";

		/// <summary>
		/// メソッドコード：処理ロックの解除（内部向け）
		/// </summary>
		private const string MethodCode_Unlock_Internal = "BCEXP105";

		/// <summary>
		/// メソッドコード： 複数の処理の検索
		/// </summary>
		private const string MethodCode_Find = "BCEXP050";

		/// <summary>
		/// メソッドコード：処理情報の取得
		/// </summary>
		private const string MethodCode_FindProgram = "BCEXP065";

		#endregion

		#region 設計者拡張_メソッドコード

		/// <summary>
		/// メソッドコード：古い排他情報削除
		/// </summary>
		private const string MethodCode_Cleanup_Internal = "BCEXP300";

		#endregion

		#region 制御プロパティ

		/// <summary>
		/// 処理の終了時に作業履歴出力を行わないかどうか。
		/// </summary>
		internal bool IgnoreEndEntryLog { get; set; }

		#endregion

		#region メソッド（通常）

		/// <summary>
		/// !!PG Generated!! 処理を起動します。
		/// </summary>
		/// <param name="programId">
		/// <para>処理ID：起動する処理の処理IDを指定します。</para>
		/// </param>
		/// <returns>処理の起動結果の情報</returns>
		/// <version date="2013/10/15 10:50">
		/// <changes type="new">
		///		PG_Generation ver:2.0.1 COST:M
		///	</changes>
		/// </version>
		[MethodException(ExceptionVerbType.Begin, ErrCode = MethodCode_Start + ExpErrCode)]
		[TransactionSupport(TransactionMode.Required)]
		[TransactionTimeoutSupported(20, "BCExclusiveProcess.Start",
			"BCEXP090304", "一定時間内に処理を起動できませんでした。")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "サイズを小さくするための制限事項")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "サイズを小さくするための制限事項")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "programId", Justification = "サイズを小さくするための制限事項")]
		public virtual BIExclusiveProcessResult Start(string programId)
		{
			//業務結果作成
			BIExclusiveProcessResult result = new BIExclusiveProcessResult();

			//メソッドコンテキスト作成
			BCExclusiveProcessMethodContext methodContext = new BCExclusiveProcessMethodContext(result);
			BPContext bpContext = CallContextAccessor.GetBPContext();

			//セッションオープン、トランザクションスコープ設定
			var timeoutAttribute = CustomAttributeExtension.GetCustomAttribute<TransactionTimeoutSupportedAttribute>(MethodBase.GetCurrentMethod());
			// OpenIfNot joins a session that is already open, while TransactionBehavior.Begin
			// starts a transaction limited by the timeout read above. That timeout is the first
			// argument of this method's TransactionTimeoutSupported attribute (20 here), so
			// editing the attribute changes the limit.
			this.OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin, timeoutAttribute.Timeout);

			//同期化を行う場合
			base.SyncronizeProcess("Common_Unit_ExclusiveProcess");

			//起動対象処理を作成
			methodContext.Target = new BEExclusiveProcess{ ProgramId= programId };

			//開始変数記録
			methodContext.MethodCode = MethodCode_Start;

			//操作者がログオン済みでないとエラーにする場合、業務制約に以下を追加
			methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
			//現在選択しているデータ領域が使用できない状態でないとエラーにする場合、業務制約に以下を追加
			methodContext.Constraints.Add(new ExclusiveProcessConstraintDataAreaHealthy());

			//アプリケーションのライセンスが取得可能でないとエラーにする場合、業務制約に以下を追加
			methodContext.Constraints.Add(new ExclusiveProcessConstraintModuleLicense());
			//アプリケーションの追加機能のライセンスが取得可能でないとエラーにする場合、業務制約に以下を追加
			methodContext.Constraints.Add(new ExclusiveProcessConstraintOptionLicense());

			//業務制約チェック
			IBusinessConstraintResult methodResult = methodContext.CheckConstraints();
			// The four constraints run in the order they were added: logon, data area health,
			// module license, option license. Any one that reports an error gives Status Error
			// here.
			if ( methodResult.Status == BusinessStatus.Error )
			{
				// On this path nothing is acquired, StartedProcess and ConflictedPrograms stay
				// unset, and neither the log entry nor the usage event is written.
				return result;
			}

			//処理の起動
			bool isExclusiveSuccess = methodContext.AcquireExclusive();
			
			//取得成否で処理を分ける
			if (isExclusiveSuccess == true)
			{
				//処理起動済と記録
				methodContext.Start();

				//起動した処理情報を返す
				result.StartedProcess = methodContext.Target;
			}
			else
			{
				//競合している処理リストを返す
				result.ConflictedPrograms = methodContext.ConflictedProcesses;
			}

			//作業履歴を出力
			methodContext.EntryLog(isExclusiveSuccess);

			//Webでないかどうか
			if (!TORMETO.Services.ServiceEnvironment.IsWeb && isExclusiveSuccess)
			{
				//利用実績記録送信
				UsageFeedbackEventSource.Log.Launch(DateTime.Now, // 処理日時
					UsageFeedbackEnvironment.AppId, // アプリケーションID
					UsageFeedbackEnvironment.AppAlias, // アプリケーション別名
					UsageFeedbackEnvironment.ProgramVersion, // バージョン
					UsageFeedbackEnvironment.SystemAreaIdentity, // データ領域別名
					programId, // プログラムID
					"start", // コマンド 
					string.Empty, // グループ識別子
					UsageFeedbackEnvironment.SerialNo, // シリアルNo.
					UsageFeedbackEnvironment.PurchaseType // 購入タイプ
					);
			}

			// Exactly one of StartedProcess or ConflictedPrograms is set, depending on
			// isExclusiveSuccess. The log entry is written for both outcomes, but the "start"
			// usage event is sent only on success when ServiceEnvironment.IsWeb is false.
			return result;
		}

		/// <summary>
		/// !!PG Generated!! 処理の起動可能チェック（内部向け）
		/// </summary>
		/// <param name="programId">
		/// <para>処理ID：起動する処理の処理IDを指定します。</para>
		/// </param>
		/// <returns>処理の起動結果の情報</returns>
		/// <version date="2013/10/15 10:50">
		/// <changes type="new">
		///		PG_Generation ver:2.0.1 COST:M
		///	</changes>
		/// </version>
		[MethodException(ExceptionVerbType.Begin, ErrCode = MethodCode_VerifyStart_Internal + ExpErrCode)]
		[TransactionSupport(TransactionMode.Supported)]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "サイズを小さくするための制限事項")]
		public virtual BIExclusiveProcessResult VerifyStart_Internal(string programId)
		{
			//業務結果作成
			BIExclusiveProcessResult result = new BIExclusiveProcessResult();

			//メソッドコンテキスト作成
			BCExclusiveProcessMethodContext methodContext = new BCExclusiveProcessMethodContext(result);
			BPContext bpContext = CallContextAccessor.GetBPContext();

			//セッションオープン
			this.OpenSystemSession(SessionBehavior.OpenIfNot);

			//起動対象処理を作成
			methodContext.Target = new BEExclusiveProcess{ ProgramId= programId };

			//開始変数記録
			methodContext.MethodCode = MethodCode_VerifyStart_Internal;

			//操作者がログオン済みでないとエラーにする場合、業務制約に以下を追加
			methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
			//現在選択しているデータ領域が使用できない状態でないとエラーにする場合、業務制約に以下を追加
			methodContext.Constraints.Add(new ExclusiveProcessConstraintDataAreaHealthy());

			//業務制約チェック
			IBusinessConstraintResult methodResult = methodContext.CheckConstraints();
			// Compared with Start, this check has only the logon and data area constraints, with
			// no license checks. It runs without SyncronizeProcess and opens the session without
			// beginning a transaction.
			if ( methodResult.Status == BusinessStatus.Error )
			{
				// A constraint error returns the fresh result with ConflictedPrograms left unset.
				return result;
			}

			//処理の起動可能チェック
			bool isExclusiveSuccess = methodContext.AcquireExclusive();

			//取得失敗なら
			if ( isExclusiveSuccess == false )
			{
				//競合している処理リストを返す
				result.ConflictedPrograms = methodContext.ConflictedProcesses;
			}

			// AcquireExclusive is called as in Start, but methodContext.Start is not called,
			// StartedProcess is never set and nothing is logged. Callers tell success from
			// conflict by whether ConflictedPrograms was filled.
			return result;
		}

		/// <summary>
		/// !!PG Generated!! 処理をロックします。（内部向け）
		/// </summary>
		/// <param name="beLockTarget">
		/// <para>ロック対象処理：ロック対象の処理情報を指定します。</para>
		/// </param>
		/// <param name="opLog">
		/// <para>作業履歴を出力するかどうか</para>
		/// <para>既定値：false(出力しない)</para>
		/// </param>
		/// <returns>処理のロック結果の情報</returns>
		/// <version date="2013/10/15 10:50">
		/// <changes type="new">
		///		PG_Generation ver:2.0.1 COST:M
		///	</changes>
		/// </version>
		[MethodException(ExceptionVerbType.Lock, ErrCode = MethodCode_Lock_Internal + ExpErrCode)]
		[TransactionSupport(TransactionMode.RequiresNew)]
		[TransactionTimeoutSupported(20, "BCExclusiveProcess.Lock_Internal",
			"BCEXP095306", "一定時間内に処理をロックできませんでした。")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "サイズを小さくするための制限事項")]
		public virtual BIExclusiveProcessResult Lock_Internal(BEExclusiveProcess beLockTarget, bool opLog = false)
		{
			//業務結果作成
			BIExclusiveProcessResult result = new BIExclusiveProcessResult();

			//メソッドコンテキスト作成
			BCExclusiveProcessMethodContext methodContext = new BCExclusiveProcessMethodContext(result);

			//セッションオープン、トランザクションスコープ設定
			var timeoutAttribute = CustomAttributeExtension.GetCustomAttribute<TransactionTimeoutSupportedAttribute>(MethodBase.GetCurrentMethod());
			// AlwaysNewOpen together with TransactionMode.RequiresNew runs the lock in its own
			// session and transaction, apart from any session the caller already holds. The
			// timeout again comes from this method's attribute (20).
			this.OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin, timeoutAttribute.Timeout);

			//同期化を行う場合
			base.SyncronizeProcess("Common_Unit_ExclusiveProcess");

			//対象処理を作成
			methodContext.Target = beLockTarget;

			//開始変数記録
			methodContext.MethodCode = MethodCode_Lock_Internal;

			//操作者がログオン済みでないとエラーにする場合、業務制約に以下を追加
			methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());

			//業務制約チェック
			IBusinessConstraintResult methodResult = methodContext.CheckConstraints();
			// Only the logon constraint is registered. The caller passes the whole
			// BEExclusiveProcess as the target, so there is no data area or license check here.
			if ( methodResult.Status == BusinessStatus.Error )
			{
				return result;
			}

			//ロックの実行
			bool isIdleSuccess = methodContext.AcquireExclusive();
			
			//取得成否で処理を分ける
			if ( isIdleSuccess == true )
			{
				//処理起動済と記録
				methodContext.Start();

				//起動した処理情報を返す
				result.StartedProcess = methodContext.Target;
			}
			else
			{
				//競合している処理リストを返す
				result.ConflictedPrograms = methodContext.ConflictedProcesses;
			}

			//作業履歴を出力する場合
			if ( opLog )
			{
				// The log is written only when opLog is true (the default is false). It receives
				// the acquire outcome, so a failed lock is logged as well as a successful one.
				methodContext.EntryLog(isIdleSuccess);
			}

			// The result has the same shape as Start's result: StartedProcess on success,
			// ConflictedPrograms on conflict.
			return result;
		}

		/// <summary>
		/// !!PG Generated!! 起動した処理を終了します。
		/// </summary>
		/// <param name="exclusiveProcessId">
		/// <para>排他管理ID：終了する処理の排他管理IDを指定します。</para>
		/// </param>
		/// <returns>処理の終了結果</returns>
		/// <version date="2013/10/15 10:50">
		/// <changes type="new">
		///		PG_Generation ver:2.0.1 COST:M
		///	</changes>
		/// </version>
		[MethodException(ExceptionVerbType.End, ErrCode = MethodCode_End + ExpErrCode)]
		[TransactionSupport(TransactionMode.Required)]
		[TransactionTimeoutSupported(20, "BCExclusiveProcess.End",
			"BCEXP100305", "一定時間内に処理を終了できませんでした。")]
		public virtual BusinessResult End(int exclusiveProcessId)
		{
			//業務結果作成
			BusinessResult result = new BusinessResult();

			//メソッドコンテキスト作成
			BCExclusiveProcessMethodContext methodContext = new BCExclusiveProcessMethodContext(result);
			BPContext bpContext = CallContextAccessor.GetBPContext();

			//セッションオープン・トランザクション開始
			//メソッドの属性からタイムアウト値を取得
			var timeoutAttribute = CustomAttributeExtension.GetCustomAttribute<TransactionTimeoutSupportedAttribute>(MethodBase.GetCurrentMethod());
			// As in Start, an existing session is reused and a transaction is begun, limited by
			// this method's attribute timeout (20).
			this.OpenSystemSession
			(
				SessionBehavior.OpenIfNot,
				TransactionBehavior.Begin,
				timeoutAttribute.Timeout
			);

			//同期化を行う場合
			base.SyncronizeProcess("Common_Unit_ExclusiveProcess");

			//終了対処処理IDを作成
			methodContext.TargetId = exclusiveProcessId;
			
			//開始変数記憶
			methodContext.MethodCode = MethodCode_End;

			//操作者がログオン済みでないとエラーにする
			methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());

			//業務制約チェック
			IBusinessConstraintResult methodResult = methodContext.CheckConstraints();
			// Here the target is only the numeric exclusive process ID set on TargetId. After a
			// constraint error, End is never called on the context.
			if ( methodResult.Status == BusinessStatus.Error )
			{
				return result;
			}

			//処理の終了
			bool isEndSuccess = methodContext.End(false);
			// End is called with false, while Unlock_Internal passes true. Its bool result
			// controls both the log entry and the usage event. IgnoreEndEntryLog suppresses only
			// the log. For example, with IgnoreEndEntryLog true, a successful end and IsWeb false,
			// no log entry is written but the "end" event is still sent.
			if ( isEndSuccess && ! this.IgnoreEndEntryLog )
			{
				//作業履歴を出力
				methodContext.EntryLog(true);
			}

			//Webでないかどうか
			if (isEndSuccess && ! TORMETO.Services.ServiceEnvironment.IsWeb)
			{
				//利用実績記録送信
				UsageFeedbackEventSource.Log.Launch(DateTime.Now, // 処理日時
					UsageFeedbackEnvironment.AppId, // アプリケーションID
					UsageFeedbackEnvironment.AppAlias, // アプリケーション別名
					UsageFeedbackEnvironment.ProgramVersion, // バージョン
					UsageFeedbackEnvironment.SystemAreaIdentity, // データ領域別名
					methodContext.Source?.ProgramId, // プログラムID
					"end", // コマンド
					string.Empty, // グループ識別子
					UsageFeedbackEnvironment.SerialNo, // シリアルNo.
					UsageFeedbackEnvironment.PurchaseType // 購入タイプ
					);
			}
			// The program ID for the "end" event is read from methodContext.Source after End has
			// run. If Source is null, the null-conditional passes null to Launch instead of
			// throwing.
			return result;
		}

		/// <summary>
		/// !!PG Generated!! 処理ロックを解除します。（内部向け）
		/// </summary>
		/// <param name="exclusiveProcessId">
		/// <para>排他管理ID：ロックを解除する処理の排他管理IDを指定します。</para>
		/// </param>
		/// <param name="opLog">
		/// <para>作業履歴を出力するかどうか</para>
		/// <para>既定値：false(出力しない)</para>
		/// </param>
		/// <returns>ロック解除の結果</returns>
		/// <version date="2013/10/15 10:50">
		/// <changes type="new">
		///		PG_Generation ver:2.0.1 COST:M
		///	</changes>
		/// </version>
		[MethodException(ExceptionVerbType.Unlock, ErrCode = MethodCode_Unlock_Internal + ExpErrCode)]
		[TransactionSupport(TransactionMode.RequiresNew)]
		[TransactionTimeoutSupported(20, "BCExclusiveProcess.Unlock_Internal",
			"", "一定時間内に処理ロックを解除できませんでした。", TransactionTimeoutConvertMode.Exception)]
		public virtual BusinessResult Unlock_Internal(int exclusiveProcessId, bool opLog = false)
		{
			//業務結果作成
			BusinessResult result = new BusinessResult();

			//メソッドコンテキスト作成
			BCExclusiveProcessMethodContext methodContext = new BCExclusiveProcessMethodContext(result);

			//セッションオープン・トランザクション開始
			//メソッドの属性からタイムアウト値を取得
			var timeoutAttribute = CustomAttributeExtension.GetCustomAttribute<TransactionTimeoutSupportedAttribute>(MethodBase.GetCurrentMethod());
			// This is a separate session and transaction (AlwaysNewOpen with RequiresNew), as in
			// Lock_Internal. Its timeout attribute differs from the others: an empty message code
			// and an explicit TransactionTimeoutConvertMode.Exception.
			this.OpenSystemSession
			(
				SessionBehavior.AlwaysNewOpen,
				TransactionBehavior.Begin,
				timeoutAttribute.Timeout
			);

			//同期化を行う場合
			base.SyncronizeProcess("Common_Unit_ExclusiveProcess");

			//終了対処処理IDを作成
			methodContext.TargetId = exclusiveProcessId;

			//開始変数記憶
			methodContext.MethodCode = MethodCode_Unlock_Internal;

			//操作者がログオン済みでないとエラーにする
			methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());

			//業務制約チェック
			IBusinessConstraintResult methodResult = methodContext.CheckConstraints();
			// Only logon is checked before the unlock. The ID is not validated here.
			if ( methodResult.Status == BusinessStatus.Error )
			{
				// After a constraint error, End(true) is not reached and nothing is logged.
				return result;
			}

			//処理の終了
			methodContext.End(true);

			//作業履歴を出力する場合
			if ( opLog )
			{
				// The bool returned by End(true) is not read. When opLog is true, the entry is
				// always logged with true.
				methodContext.EntryLog(true);
			}

			// Unlike End, unlocking sends no usage event and does not consult IgnoreEndEntryLog.
			return result;
		}

		/// <summary>
		/// !!PG Generated!! 複数の処理を検索します。
		/// </summary>
		/// <param name="beCondition">
		/// <para>処理情報検索条件：条件情報を指定します。</para>
		/// </param>
		/// <returns>検索業務クエリのインスタンスを格納する</returns>
		/// <version date="2013/10/15 10:50">
		/// <changes type="new">
		///		PG_Generation ver:2.0.1 COST:M
		///	</changes>
		/// </version>
		[MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_Find + ExpErrCode)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual BusinessEntityResult<System.Collections.Generic.List<BEExclusiveProcess>> Find(BEExclusiveProcessCondition beCondition)
		{
			//業務結果作成
			BusinessEntityResult<System.Collections.Generic.List<BEExclusiveProcess>> result = new BusinessEntityResult<System.Collections.Generic.List<BEExclusiveProcess>>();

			//メソッドコンテキスト作成
			BCExclusiveProcessMethodContext methodContext = new BCExclusiveProcessMethodContext(result);

			//セッションオープン
			this.OpenSystemSession(SessionBehavior.OpenIfNot);

			//検索条件作成
			methodContext.Condition = beCondition;

			//開始変数を決定
			methodContext.MethodCode = MethodCode_Find;

			//操作者がログオン済みでないとエラーにする場合、業務制約に以下を追加
			methodContext.Constraints.Add( new ExceptionConstraintLoggedOn() );

			//検索条件指定必須とする場合、業務制約に以下を追加
			methodContext.Constraints.Add( new ExceptionConstraintConditionSpec() );

			//業務制約チェック
			IBusinessConstraintResult methodResult = methodContext.CheckConstraints();
			// Find needs a logged-on operator and a specified condition. It runs under
			// TransactionMode.Supported without SyncronizeProcess, because it only reads.
			if ( methodResult.Status == BusinessStatus.Error )
			{
				// After a constraint error, result.Target keeps its default value.
				return result;
			}

			//複数の処理の検索
			result.Target = methodContext.Find();

			// Target holds the list that methodContext.Find returns for the condition set earlier.
			return result;
		}

		/// <summary>
		/// !!PG Generated!! 処理情報を取得します。
		/// </summary>
		/// <param name="programId">
		/// <para>処理ID：取得対象となる処理のIDを指定します。</para>
		/// </param>
		/// <returns>検索の結果を格納した処理情報のインスタンス</returns>
		/// <version date="2013/10/15 10:50">
		/// <changes type="new">
		///		PG_Generation ver:2.0.1 COST:M
		///	</changes>
		/// </version>
		[MethodException(ExceptionVerbType.Get, Subject="処理情報", ErrCode = MethodCode_FindProgram + ExpErrCode)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual BusinessEntityResult<BEProgram> GetProgram(string programId)
		{
			//業務結果作成
			BusinessEntityResult<BEProgram> result = new BusinessEntityResult<BEProgram>();

			//メソッドコンテキスト作成
			BCExclusiveProcessMethodContext methodContext = new BCExclusiveProcessMethodContext(result);

			//セッションオープン
			this.OpenSystemSession(SessionBehavior.OpenIfNot);

			//取得対象処理IDを作成
			methodContext.TargetProgramId = programId;

			//開始変数を決定
			methodContext.MethodCode = MethodCode_FindProgram;

			//操作者がログオン済みでないとエラーにする場合、業務制約に以下を追加
			methodContext.Constraints.Add( new ExceptionConstraintLoggedOn() );

			//処理IDに誤りがあるとエラーにする場合、業務制約に以下を追加
			methodContext.Constraints.Add( new ExclusiveProcessExceptionConstraintProgramId() );

			//要求された処理に対する処理情報が登録されていないとエラーにする場合、業務制約に以下を追加
			methodContext.Constraints.Add( new ExclusiveProcessConstraintProgramExist() );

			//業務制約チェック
			IBusinessConstraintResult methodResult = methodContext.CheckConstraints();
			// The constraints run in order: logon, program ID format, then registration. The ID
			// format check reports a malformed ID by throwing TormetoBCException rather than by
			// setting a constraint error.
			if ( methodResult.Status == BusinessStatus.Error )
			{
				// After a constraint error, result.Target keeps its default value and GetProgram
				// is not called.
				return result;
			}

			//処理情報を取得する
			result.Target = methodContext.GetProgram();

			// Target holds the BEProgram returned by the context for TargetProgramId.
			return result;
		}

		#endregion メソッド（通常）

		#region メソッド（設計者用拡張）

		/// <summary>
		/// !!PG Generated!! 古い排他情報を削除します。
		/// </summary>
		/// <param name="userId">対象ユーザーID。</param>
		/// <param name="dataArea">対象データ領域。</param>
		/// <param name="ignoreErasureLock">データ領域の消去処理中状態を無視するか。</param>
		/// <returns>古い排他情報削除の成否。</returns>
		/// <version date="2013/10/15 10:50">
		/// <changes type="new">
		///		PG_Generation ver:2.0.1 COST:M
		///	</changes>
		/// </version>
		[MethodException(ExceptionVerbType.Execute, Subject="排他制御処理の消去", ErrCode=MethodCode_Cleanup_Internal + ExpErrCode)]
		[TransactionSupport(TransactionMode.Required)]
		internal virtual BusinessResult Cleanup_Internal(string userId, string dataArea,bool ignoreErasureLock)
		{
			#region メソッド開始時処理

			//業務結果インスタンス生成
			BusinessResult result = new BusinessResult();

			//メソッドコンテキスト作成
			BCExclusiveProcessMethodContext methodContext = new BCExclusiveProcessMethodContext(result);

			//セッション・トランザクション開始
			this.OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

			//開始変数記録
			methodContext.MethodCode = MethodCode_Cleanup_Internal;

			#endregion メソッド開始時処理

			#region メソッド固有処理

			// Cleanup_Internal registers no constraints and never calls CheckConstraints. Its
			// session is always new, and the transaction begins with no timeout argument. userId,
			// dataArea and ignoreErasureLock are passed to the context unchanged.
			methodContext.Cleanup(userId, dataArea, ignoreErasureLock);

			#endregion メソッド固有処理

			// Nothing returned by Cleanup is read here. The method returns the result object that
			// was handed to the context at the start.
			return result;
		}

		#endregion メソッド（設計者用拡張）
	}
}
