/*
 * Records, looks up, deletes and compacts operation log entries through a data-access object from
 * DACommonFactory, using the per-call BPContext. Most public methods come in a normal-area and a
 * system-area pair. The two differ only in the session-opening Action they pass to a shared static
 * core. OpenSessionAction and OpenSystemSessionAction build those Actions, and each opens a
 * session only when the context is not already connected to the matching area. Entry paths begin a
 * transaction if none is running and fill missing fields through SetupOpLogEntry before inserting.
 * Lookup and count paths only open the session and query by the context's UnitId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using TORMETO.Services.ServerRuntime;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent {

#region 操作ログエントリ

	/// <summary>
	/// 操作ログ機能を提供するビジネスコンポーネントです。
	/// </summary>
	[ExceptionContext("操作ログエントリ", "BCOPL", ServerLayerType.BusinessComponent)]
	[LoggingContext()]
	[SessionContext(SessionMode.SemiAuto)]
	[OperationLogContext()]
	[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.Infrastructure)]
	public class BCOperationLog :
		System.ContextBoundObject, IBCOperationLog, IBCOperationLogInternal
	{

		/// <summary>この名前空間の機能名</summary>
		internal const string Name = "操作ログエントリ";
		/// <summary>この名前空間のコード名称</summary>
		internal const string Code = "BCOPL";
		/// <summary>例外発生時に示すエラーコード</summary>
		internal const string ExpErrCode = "900";

		/// <summary>Entry メソッドの名前</summary>
		private const string MethodCode_Entry = "BCOPL010";
		/// <summary>EntryForSystemメソッドの名前</summary>
		private const string MethodCode_EntryForSystem = "BCOPL011";
		/// <summary>BatchEntryメソッドの名前</summary>
		private const string MethodCode_BatchEntry = "BCOPL015";
		/// <summary>Erase メソッドの名前</summary>
		private const string MethodCode_Erase = "BCOPL030";
		/// <summary>EraseForSystem メソッドの名前</summary>
		private const string MethodCode_EraseForSystem = "BCOPL031";
		/// <summary>EraseByTargetEntityName メソッドの名前</summary>
		private const string MethodCode_EraseByTargetEntityName = "BCOPL032";
		/// <summary>Find メソッドの名前</summary>
		private const string MethodCode_Find = "BCOPL050";
		/// <summary>FindForSystem メソッドの名前</summary>
		private const string MethodCode_FindForSystem = "BCOPL051";
		/// <summary>FindIdList メソッドの名前</summary>
		private const string MethodCode_FindIdList = "BCOPL055";
		/// <summary>FindIdListForSystem メソッドの名前</summary>
		private const string MethodCode_FindIdListForSystem = "BCOPL056";
		/// <summary>FindDateList メソッドの名前</summary>
		private const string MethodCode_FindDateList = "BCOPL057";
		/// <summary>FindDateListForSystem メソッドの名前</summary>
		private const string MethodCode_FindDateListForSystem = "BCOPL058";
		/// <summary>GetCountメソッドの名前</summary>
		private const string MethodCode_GetCount = "BCOPL070";
		/// <summary>GetCountForSystemメソッドの名前</summary>
		private const string MethodCode_GetCountForSystem = "BCOPL071";
		/// <summary>Shrink メソッドの名前</summary>
		private const string MethodCode_Shrink = "BCOPL300";
		/// <summary>ShrinkForSystem メソッドの名前</summary>
		private const string MethodCode_ShrinkForSystem = "BCOPL301";

		#region Entry

		/// <summary>
		/// 指定した操作ログの情報を登録します。
		/// </summary>
		/// <param name="beOperationLog">操作ログのエンティティ</param>
		[MethodException(ExceptionVerbType.Entry, ErrCode= MethodCode_Entry + BCOperationLog.ExpErrCode)]
		[TransactionSupport(TransactionMode.Required)]
		public BusinessEntityResult<BEOperationLog> Entry(BEOperationLog beOperationLog) {
			// Passes null for setDataArea, so DataArea stays exactly as the caller set it, and the
			// session opens in the normal data area.
			return EntryCore(beOperationLog, OpenSessionAction(), null);
		}

		/// <summary>
		/// 指定した操作ログの情報を登録します。
		/// (システム領域向け。
		/// 指定した操作ログのデータ領域が未設定の場合、現在ログオンしているデータ領域を使用します)
		/// </summary>
		/// <param name="beOperationLog">操作ログのエンティティ</param>
		[MethodException(ExceptionVerbType.Entry, ErrCode = MethodCode_EntryForSystem + BCOperationLog.ExpErrCode)]
		[TransactionSupport(TransactionMode.Required)]
		public BusinessEntityResult<BEOperationLog> EntryForSystem(BEOperationLog beOperationLog) {
			// The context is captured for the delegate below, which reads LogOnDataArea only when
			// SetupOpLogEntry invokes it, after the system session has been opened.
			BPContext bpContext = CallContextAccessor.GetBPContext();
			Action setDataArea = () =>
			{
				// システム領域向けとはいえ、
				// 操作ログゲートウェイの DataArea カラムが NULL にならないように
				// 適切な値を明示的に設定。
				if (!string.IsNullOrEmpty(beOperationLog.DataArea)) {
					// A DataArea supplied by the caller wins, and the logon area is used only as a
					// fallback.
					return;
				}
				string logOnDataArea = bpContext.LogOnDataArea;
				// When the logon area is itself a system area, its name is not copied, so DataArea
				// keeps its null or empty value.
				if (BECommonDataArea.IsSystemAreaName(logOnDataArea)) {
					return;
				}
				beOperationLog.DataArea = logOnDataArea;
			};

			// setDataArea runs inside SetupOpLogEntry after the other fields are filled and before
			// Validate, so validation sees the filled DataArea.
			return EntryCore(beOperationLog, OpenSystemSessionAction(), setDataArea);
		}

		/// <summary>
		/// Shared by both Entry variants. It rejects null, opens the session with the supplied
		/// action, joins or begins a transaction and fills the entity with forceOverwrite true. It
		/// then inserts the entity and returns what Insert gives back as Target. It never commits
		/// or closes anything itself.
		/// </summary>
		private static BusinessEntityResult<BEOperationLog> EntryCore(
			BEOperationLog beOperationLog, Action openSession, Action setDataArea)
		{
			BusinessEntityResult<BEOperationLog> result = new BusinessEntityResult<BEOperationLog>();
			BPContext context = CallContextAccessor.GetBPContext();
			// CallerId settings are parsed before the null check. They supply the optional
			// ComputerName, ProgramId and AdhocProgramName overrides used in SetupOpLogEntry.
			CallerIdSettings settings = CallerIdSettings.Parse(context.Session.CallerId);

			if (beOperationLog == null) {
				throw new TormetoBCException("指定した操作ログエントリに 'null' が設定されています。");
			}

			openSession();
			// A transaction is begun only when none is active, so an enclosing transaction is
			// joined rather than a second one started.
			if (context.IsInTransaction == false) {
				context.BeginTransaction();
			}

			// オペレーションログ情報をこの時点で補完
			SetupOpLogEntry(context, settings, beOperationLog, setDataArea, forceOverwrite: true);

			DAOperationLog dm = DACommonFactory.Instance.CreateDAOperationLog();
			result.Target = dm.Insert(beOperationLog);
			return result;
		}

		#endregion

		#region BatchEntry

		/// <summary>
		/// 指定した操作ログのリスト情報を一括登録します。
		/// </summary>
		/// <param name="beOperationLogs">操作ログのリスト</param>
		[MethodException(ExceptionVerbType.Entry, ErrCode = MethodCode_BatchEntry + BCOperationLog.ExpErrCode)]
		[TransactionSupport(TransactionMode.Required)]
		public BusinessEntityResult<List<BEOperationLog>> BatchEntry(List<BEOperationLog> beOperationLogs)
		{
			var result = new BusinessEntityResult<List<BEOperationLog>>();
			BPContext context = CallContextAccessor.GetBPContext();
			CallerIdSettings settings = CallerIdSettings.Parse(context.Session.CallerId);

			if (beOperationLogs == null)
				throw new TormetoBCException("指定した操作ログエントリのリストに 'null' が設定されています。");

			// An empty list returns a new empty list without opening a session or transaction. A
			// null list throws just above.
			if (beOperationLogs.Count <= 0)
			{
				result.Target = new List<BEOperationLog>();
				return result;
			}

			// セッションが開いていない場合のみ OpenSession
			if (!context.IsInConnection || !context.IsDataAreaConnected)
				context.OpenSession();

			// トランザクションが開始していない場合のみ BeginTransaction
			if (!context.IsInTransaction)
				context.BeginTransaction();

			// forceOverwrite false means only null or empty fields are filled, so values the
			// caller set survive. With setDataArea null, DataArea is never touched. Validation
			// throws on the first invalid entry, before BatchInsert runs, so none of the batch is
			// inserted, though earlier entries have already been filled in place.
			foreach (var beOperationLog in beOperationLogs)
			{
				// オペレーションログ情報をこの時点で補完
				SetupOpLogEntry(context, settings, beOperationLog, null, forceOverwrite: false);
			}

			var dm = DACommonFactory.Instance.CreateDAOperationLog();
			// All entries go to the database in one call tagged with the context's AppId and
			// UnitId. Target is the same list instance, now holding the filled fields.
			dm.BatchInsert(context.AppId, context.UnitId, beOperationLogs);

			result.Target = beOperationLogs;
			return result;
		}


		/// <summary>
		/// オペレーションログエントリに不足情報の補完を行います
		/// </summary>
		/// <param name="context">呼出側のコンテキスト</param>
		/// <param name="beOperationLog">操作ログ</param>
		/// <param name="setDataArea">DataArea補完用デリゲートメソッド (Entry用)</param>
		/// <param name="forceOverwrite">不足はないが強制上書きする</param>
		private static void SetupOpLogEntry(BPContext context, CallerIdSettings settings, BEOperationLog beOperationLog, Action setDataArea, bool forceOverwrite)
		{
			// With forceOverwrite every field counts as needed. Otherwise a field counts only when
			// null or empty: with forceOverwrite false, a UserId of "u1" is kept and "" is
			// replaced by LogOnUserId.
			Func<string, bool> need = (value) => { return forceOverwrite || string.IsNullOrEmpty(value); };

			if (need(beOperationLog.UserId))
				beOperationLog.UserId = context.LogOnUserId;
			
			// The session header's computer name is the default, and a ComputerName key in the
			// CallerId settings replaces it.
			if (need(beOperationLog.ComputerName))
			{
				beOperationLog.ComputerName = context.Session.ComputerName; // デフォルトで全てのヘッダの ComputerName の値を保存する
				if (settings.ContainsKey("ComputerName"))
				{
					// 片肺運用時など、コンピューター名でのログオン制御が必要で
					// ヘッダ情報の ComputerName の値を変更したい場合は
					// 呼出側が CallerId (TORMETOSessionInfo.dll.config) の
					//  ComputerName パラメータに任意のコンピューター名を設定。
					beOperationLog.ComputerName = settings["ComputerName"];
				}
			}

			// ProgramId comes only from the CallerId settings. Without a ProgramId key it stays as
			// it was, even under forceOverwrite.
			if (need(beOperationLog.ProgramId)
				&& settings.ContainsKey("ProgramId"))
				beOperationLog.ProgramId = settings["ProgramId"];
			
			// The name is looked up from ProgramId when one is present, and AdhocProgramName then
			// overrides that lookup. If there is neither, ProgramName keeps its previous value.
			if (need(beOperationLog.ProgramName))
			{
				// プログラムIDからプログラム名を検索(呼出側の指定があればそちらを優先します)
				if (!string.IsNullOrEmpty(beOperationLog.ProgramId))
					beOperationLog.ProgramName = DAOperationLog.FindProgramName(beOperationLog.ProgramId);

				if (settings.ContainsKey("AdhocProgramName"))
					beOperationLog.ProgramName = settings["AdhocProgramName"];
			}
			// The DataArea filler runs last, so it can see every field set above.
			if (setDataArea != null)
				setDataArea();

			// これより先、情報を補完することはできない

			beOperationLog.TruncateSummaryEnd();
			// 事前に無効な情報を検査 
			if (!beOperationLog.Validate())
			{
				// The message is a fixed heading, a newline, then the entity's own invalid-field
				// text. Throwing here aborts the whole entry or batch.
				StringBuilder sb = new StringBuilder();
				sb.Append("登録する操作ログエントリの内容に誤りがあります。" + Environment.NewLine);
				sb.Append(beOperationLog.GetInvalidMessage());
				throw new TormetoBCException(sb.ToString());
			}

			// 空文字の場合は NULLにするのでビジネス側も補完できるようにしない
			if (beOperationLog.UserId.StartsWith("@@"))
				beOperationLog.UserId = string.Empty;
		}

		#endregion

		#region Erase

		/// <summary>
		/// 指定した時点以前の操作ログを削除します。
		/// </summary>
		/// <param name="boundaryTime">削除の基準とする時点</param>
		/// <returns>操作ログを削除した件数</returns>
		[MethodException(ExceptionVerbType.Erase, ErrCode=MethodCode_Erase + BCOperationLog.ExpErrCode)]
		[TransactionSupport(TransactionMode.Required)]
		[OperationLogEntry(OperationLogType.Erase, "履歴を削除")]
		public BusinessIntResult Erase(DateTime boundaryTime)
		{
			// Uses the normal data-area session. EraseForSystem differs only in using the system
			// session.
			return EraseCore(boundaryTime, OpenSessionAction());
		}

		/// <summary>
		/// 指定した時点以前の操作ログを削除します。
		/// (システム領域向け)
		/// </summary>
		/// <param name="boundaryTime">削除の基準とする時点</param>
		/// <returns>操作ログを削除した件数</returns>
		[MethodException(ExceptionVerbType.Erase, ErrCode = MethodCode_EraseForSystem + BCOperationLog.ExpErrCode)]
		[TransactionSupport(TransactionMode.Required)]
		[OperationLogEntry(OperationLogType.Erase, "システム履歴を削除", SystemArea = true)]
		public BusinessIntResult EraseForSystem(DateTime boundaryTime)
		{
			return EraseCore(boundaryTime, OpenSystemSessionAction());
		}

		/// <summary>
		/// [システム領域向け] 指定したエンティティ名を持つ操作ログを削除します
		/// </summary>
		/// <param name="targetEntityNamePrefix">エンティティ名プレフィックス</param>
		/// <returns>操作ログを削除した件数</returns>
		[MethodException(ExceptionVerbType.Erase, ErrCode = MethodCode_EraseByTargetEntityName + BCOperationLog.ExpErrCode)]
		[TransactionSupport(TransactionMode.Required)]
		public BusinessIntResult EraseByTargetEntityName(string targetEntityNamePrefix)
		{
			// A null or empty prefix throws before any session or transaction is opened.
			if (string.IsNullOrEmpty(targetEntityNamePrefix))
				throw new TormetoBCException("指定したエンティティ名プレフィックスが null または空文字です。");

			// The session check is written inline and matches the one OpenSessionAction makes for
			// the normal data area. BusinessValue receives the count returned by
			// DeleteByTargetEntityName.
			var result = new BusinessIntResult();
			BPContext context = CallContextAccessor.GetBPContext();

			// セッションが開いていない場合のみ OpenSession
			if (!context.IsInConnection || !context.IsDataAreaConnected)
				context.OpenSession();

			// トランザクションが開始していない場合のみ BeginTransaction
			if (!context.IsInTransaction)
				context.BeginTransaction();

			var dm = DACommonFactory.Instance.CreateDAOperationLog();
			result.BusinessValue = dm.DeleteByTargetEntityName(targetEntityNamePrefix);

			return result;
		}

		/// <summary>
		/// [staticメソッド] 指定した時点以前の操作ログを削除します
		/// </summary>
		public static BusinessIntResult EraseCore(DateTime boundaryTime, Action openSession)
		{
			// Shared by both Erase variants. BusinessValue receives whatever Delete returns for
			// the boundary time.
			BusinessIntResult result = new BusinessIntResult();
			BPContext context = CallContextAccessor.GetBPContext();

			openSession();

			// Tracks whether this call started the transaction. Only then does it commit and also
			// close the session. A transaction that was already running is left open for its
			// owner.
			bool beganTransaction = false;
			if (context.IsInTransaction == false) {
				context.BeginTransaction();
				beganTransaction = true;
			}

			DAOperationLog dao = DACommonFactory.Instance.CreateDAOperationLog();
			result.BusinessValue = dao.Delete(boundaryTime, false);

			if (beganTransaction) {
				context.CommitTransaction();
				context.CloseSession();
			}
			return result;
		}

		#endregion

		#region Find

		/// <summary>
		/// 指定した条件を持つ操作ログを検索します。
		/// </summary>
		/// <param name="beCondition">操作ログの条件</param>
		[MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_Find + BCOperationLog.ExpErrCode)]
		[TransactionSupport(TransactionMode.Supported)]
		public BusinessEntityResult<List<BEOperationLog>> Find(BEOperationLogCondition beCondition)
		{
			return FindCore(beCondition, OpenSessionAction());
		}

		/// <summary>
		/// 指定した条件を持つ操作ログを検索します。
		/// (システム領域向け)
		/// </summary>
		/// <param name="beCondition">操作ログの条件</param>
		[MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_FindForSystem + BCOperationLog.ExpErrCode)]
		[TransactionSupport(TransactionMode.Supported)]
		public BusinessEntityResult<List<BEOperationLog>> FindForSystem(BEOperationLogCondition beCondition)
		{
			return FindCore(beCondition, OpenSystemSessionAction());
		}

		/// <summary>
		/// Shared by Find and FindForSystem. It begins no transaction, opens the session and
		/// selects by the context's UnitId with the given condition.
		/// </summary>
		public static BusinessEntityResult<List<BEOperationLog>> FindCore(BEOperationLogCondition beCondition, Action openSession)
		{
			BusinessEntityResult<List<BEOperationLog>> result = new BusinessEntityResult<List<BEOperationLog>>();
			BPContext context = CallContextAccessor.GetBPContext();

			openSession();

			DAOperationLog dao = DACommonFactory.Instance.CreateDAOperationLog();
			result.Target = dao.Select(context.UnitId, beCondition);
			return result;
		}

		#endregion

		#region FindIdList

		/// <summary>
		/// 指定した条件での操作ログIDリストを検索します。
		/// </summary>
		/// <param name="beCondition">操作ログの条件</param>
		[MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_FindIdList + BCOperationLog.ExpErrCode)]
		[TransactionSupport(TransactionMode.Supported)]
		public BusinessEntityResult<int[]> FindIdList(BEOperationLogCondition beCondition)
		{
			return FindIdListCore(beCondition, OpenSessionAction());
		}

		/// <summary>
		/// 指定した条件での操作ログIDリストを検索します。
		/// (システム領域向け)
		/// </summary>
		/// <param name="beCondition">操作ログの条件</param>
		[MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_FindIdListForSystem + BCOperationLog.ExpErrCode)]
		[TransactionSupport(TransactionMode.Supported)]
		public BusinessEntityResult<int[]> FindIdListForSystem(BEOperationLogCondition beCondition)
		{
			return FindIdListCore(beCondition, OpenSystemSessionAction());
		}

		/// <summary>
		/// Same flow as FindCore, but SelectIdOnly's sequence is turned into an int array with
		/// ToArray.
		/// </summary>
		public static BusinessEntityResult<int[]> FindIdListCore(BEOperationLogCondition beCondition, Action openSession)
		{
			var result = new BusinessEntityResult<int[]>();
			var context = CallContextAccessor.GetBPContext();

			openSession();

			var dao = DACommonFactory.Instance.CreateDAOperationLog();
			result.Target = dao.SelectIdOnly(context.UnitId, beCondition).ToArray();
			return result;
		}

		#endregion

		#region FindDateList

		/// <summary>
		/// (システム領域向け) 指定した条件での操作ログ日時リストを検索します。
		/// </summary>
		/// <param name="beCondition">操作ログの条件</param>
		[MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_FindDateListForSystem + BCOperationLog.ExpErrCode)]
		[TransactionSupport(TransactionMode.Supported)]
		public BusinessEntityResult<List<BEOperationLogDailyAmount>> FindDateListForSystem(BEOperationLogCondition beCondition)
		{
			// The date list is offered only for the system area.
			return FindDateListCore(beCondition, OpenSystemSessionAction());
		}

		/// <summary>
		/// Same flow as FindCore, returning the per-day rows from SelectDateOnly.
		/// </summary>
		public static BusinessEntityResult<List<BEOperationLogDailyAmount>> FindDateListCore(BEOperationLogCondition beCondition, Action openSession)
		{
			var result = new BusinessEntityResult<List<BEOperationLogDailyAmount>>();
			var context = CallContextAccessor.GetBPContext();

			openSession();

			var dao = DACommonFactory.Instance.CreateDAOperationLog();
			result.Target = dao.SelectDateOnly(context.UnitId, beCondition);
			return result;
		}

		#endregion

		#region GetCount

		/// <summary>
		/// 指定した条件での操作ログの件数を取得します。
		/// </summary>
		/// <param name="beCondition">操作ログの条件</param>
		[MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_GetCount + BCOperationLog.ExpErrCode)]
		[TransactionSupport(TransactionMode.Supported)]
		public BusinessIntResult GetCount(BEOperationLogCondition beCondition)
		{
			return GetCountCore(beCondition, OpenSessionAction());
		}

		/// <summary>
		/// 指定した条件での操作ログの件数を取得します。
		/// (システム領域向け)
		/// </summary>
		/// <param name="beCondition">操作ログの条件</param>
		[MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_GetCountForSystem + BCOperationLog.ExpErrCode)]
		[TransactionSupport(TransactionMode.Supported)]
		public BusinessIntResult GetCountForSystem(BEOperationLogCondition beCondition)
		{
			return GetCountCore(beCondition, OpenSystemSessionAction());
		}

		/// <summary>
		/// Same flow as FindCore, putting SelectCount's number into BusinessValue.
		/// </summary>
		public static BusinessIntResult GetCountCore(BEOperationLogCondition beCondition, Action openSession)
		{
			var result = new BusinessIntResult();
			var context = CallContextAccessor.GetBPContext();

			openSession();

			var dao = DACommonFactory.Instance.CreateDAOperationLog();
			result.BusinessValue = dao.SelectCount(context.UnitId, beCondition);
			return result;
		}

		#endregion

		#region Shrink

		/// <summary>
		/// 操作ログのデータサイズを圧縮します
		/// </summary>
		[MethodException(ExceptionVerbType.Execute,
			Subject = "操作ログエントリのデータサイズ圧縮",
			ErrCode = MethodCode_Shrink + BCOperationLog.ExpErrCode)]
		public BusinessResult Shrink()
		{
			// No transaction is involved. The lambda calls OpenSession every time, without the
			// connected-area check that OpenSessionAction makes.
			var context = CallContextAccessor.GetBPContext();
			return ShrinkCore(() => context.OpenSession());
		}

		/// <summary>
		/// [システム領域向け] 操作ログのデータサイズを圧縮します
		/// </summary>
		[MethodException(ExceptionVerbType.Execute,
			Subject = "操作ログエントリのデータサイズ圧縮",
			ErrCode = MethodCode_ShrinkForSystem + BCOperationLog.ExpErrCode)]
		public BusinessResult ShrinkForSystem()
		{
			var context = CallContextAccessor.GetBPContext();
			return ShrinkCore(() => context.OpenSystemSession());
		}

		/// <summary>
		/// Opens the session, then, when the context names a database, shrinks both log tables and
		/// then that database's transaction log once. With no DatabaseName it does nothing and
		/// returns the new, unfilled result.
		/// </summary>
		private static BusinessResult ShrinkCore(Action openSession)
		{
			BusinessIntResult result = new BusinessIntResult();
			BPContext context = CallContextAccessor.GetBPContext();

			openSession();

			if (!string.IsNullOrEmpty(context.DatabaseName))
			{
				var conman = new BCDatabaseManager();
				// The gateways are created only to read their TableName values.
				var dummyGateways = new[]
				{
					new Common_Unit_OpLogGateway().TableName,
					new Common_Unit_OpLogDetailGateway().TableName,
				};
				foreach (var tableName in dummyGateways)
					conman.ShrinkTable(context.DatabaseName, tableName);
				conman.ShrinkTransactionLog(context.DatabaseName);
			}

			return result;
		}

		#endregion

		#region Assist methods

		/// <summary>
		/// The context is captured when the Action is built. The connection check runs only when
		/// the Action is invoked, and OpenSession is called if either the connection or the
		/// data-area connection is missing.
		/// </summary>
		private static Action OpenSessionAction()
		{
			var context = CallContextAccessor.GetBPContext();
			return () =>
			{
				// セッションが開いていない場合のみ OpenSession
				if (!context.IsInConnection || !context.IsDataAreaConnected)
					context.OpenSession();
			};
		}

		/// <summary>
		/// Same as OpenSessionAction, but it checks and opens the system-area session.
		/// </summary>
		private static Action OpenSystemSessionAction()
		{
			var context = CallContextAccessor.GetBPContext();
			return () =>
			{
				// セッションが開いていない場合のみ OpenSession
				if (!context.IsInConnection || !context.IsSystemAreaConnected)
					context.OpenSystemSession();
			};
		}

		#endregion

	}

#endregion

}
