/*
 * Provides constraint checks and the component that lists and removes logon sessions, running
 * exclusive processes and locked records. Each public method wraps its result in a
 * BCCommonOperationStatusMethodContext and opens a system-area session if needed, and the erase
 * methods also begin a transaction. It then sets the method code and any target, registers
 * constraints and runs CheckConstraints. On Error status it returns the result untouched, and
 * otherwise it hands the query or deletion to the method context. The constraint classes cast the
 * method context and either throw TormetoBCException for bad input or call SetConstraintError.
 */
using System;
using System.Collections.Generic;
using TORMETO.Services.ServerRuntime;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
	#region 運用状況：制約定義クラス

	/// <summary>
	/// 呼出側の呼出時エラー、またはシステム障害時の例外制約条件
	/// 対象の ログオン情報が自分自身のログオン情報でないこと
	/// </summary>
	class OperationStatusExceptionConstraintNotSelfSession : IBusinessConstraint
	{
		/// <summary>
		/// Throws rather than recording an error, so trying to remove one's own logon ends the call
		/// with an exception carrying ExceptionErrorCode.
		/// </summary>
		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			var context = methodContext as BCCommonOperationStatusMethodContext;
			if (context.IsSelfLogOnId())
				throw new TormetoBCException(string.Format("自分自身のログオン情報を削除することはできません。({0})", methodContext.ExceptionErrorCode));
		}
	}

	/// <summary>
	/// ビジネスルールの制約条件 (セッション情報系の定型チェック)
	/// 削除しようとした個別にログオンしたログオン情報の削除権限を持っていること
	/// ログオン情報を削除する権限を持っていること
	/// </summary>
	class OperationStatusConstraintPermSessionOnly : IBusinessConstraint
	{
		/// <summary>このビジネスルールで作成したエラーまたは例外へのエラーコード</summary>
		private const string ErrorCode = "300";
		/// <summary>
		/// This is static readonly rather than const because Environment.NewLine is not a
		/// compile-time constant.
		/// </summary>
		private static readonly string ErrorMessage
			= "指定されたログオン情報を削除する権限がありません。" + System.Environment.NewLine + "このユーザーは他のデータ領域に移動した可能性があります。";

		/// <summary>
		/// Records a constraint error with code "300" through SetConstraintError instead of
		/// throwing.
		/// </summary>
		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			var context = methodContext as BCCommonOperationStatusMethodContext;
			if (!context.HasEraseLogOnInfoPermission())
				methodContext.SetConstraintError(
					ErrorCode,
					ErrorMessage);
		}
	}

	/// <summary>
	/// ビジネスルールの制約条件 (実行中の処理の定型チェック)
	/// 対象の実行中の処理が存在すること
	/// </summary>
	class OperationStatusExceptionConstraintTargetProcess : IBusinessConstraint
	{
		/// <summary>
		/// A null target throws first. Otherwise the entity's own Validate decides, and its
		/// GetInvalidMessage text is appended after a newline.
		/// </summary>
		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			var context = methodContext as BCCommonOperationStatusMethodContext;
			
			var beExclusiveProcess = context.TargetExclusiveProcess;
			if (beExclusiveProcess == null)
			{
				throw new TormetoBCException(string.Format(
					"削除するために指定した排他制御処理に null が指定されています。({0})", methodContext.ExceptionErrorCode));
			}

			if (!beExclusiveProcess.Validate())
			{
				throw new TormetoBCException(string.Format(
					"指定した排他制御処理の内容に誤りがあります。({0})", methodContext.ExceptionErrorCode)
						+ System.Environment.NewLine + beExclusiveProcess.GetInvalidMessage());
			}
		}
	}

	/// <summary>
	/// ビジネスルールの制約条件 (ロック中のデータの定型チェック)
	/// 対象のロック中のデータが存在すること
	/// </summary>
	class OperationStatusExceptionConstraintTargetRecord : IBusinessConstraint
	{
		/// <summary>
		/// Same checks as the process constraint, applied to TargetExclusiveRecord.
		/// </summary>
		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			var context = methodContext as BCCommonOperationStatusMethodContext;

			var beExclusiveRecord = context.TargetExclusiveRecord;
			if (beExclusiveRecord == null)
			{
				throw new TormetoBCException(string.Format(
					"削除するために指定した排他制御レコードに null が指定されています。({0})", methodContext.ExceptionErrorCode));
			}

			if (!beExclusiveRecord.Validate())
			{
				throw new TormetoBCException(string.Format(
					"指定した排他制御レコードの内容に誤りがあります。({0})", methodContext.ExceptionErrorCode)
						+ System.Environment.NewLine + beExclusiveRecord.GetInvalidMessage());
			}
		}
	}

	#endregion

	/// <summary>
	/// 運用状況の確認・操作を行うビジネスコンポーネントです。
	/// </summary>
	[ExceptionContext("運用状況", "BCOPS", ServerLayerType.BusinessComponent)]
	[LoggingContext()]
	[SessionContext(SessionMode.SemiAuto)]
	[OperationLogContext()]
	public class BCCommonOperationStatus : BusinessComponentBase, IBCCommonOperationStatus
	{
		/// <summary>この名前空間のコード名称</summary>
		internal const string Code = "BCOPS";
		/// <summary>この名前空間の機能名</summary>
		internal const string Name = "運用状況";
		/// <summary>例外発生時に示すエラーコード</summary>
		internal const string ExpErrCode = "900";

		#region メソッド番号「BCOPS050～099」：(運用状況)参照系

		/// <summary>FindLogOnInfos メソッドの名前</summary>
		private const string MethodCode_FindLogOnInfos = "BCOPS050";

		#endregion

		#region メソッド番号「BCOPS050～099」：(運用状況)参照系

		/// <summary>FindExclusiveProcesses メソッドの名前</summary>
		private const string MethodCode_FindExclusiveProcesses = "BCOPS051";

		/// <summary>FindExclusiveRecords メソッドの名前</summary>
		private const string MethodCode_FindExclusiveRecords = "BCOPS052";

		#endregion

		#region メソッド番号「BCOPS030～049」削除系

		/// <summary>EraseLogOnInfo メソッドの名前</summary>
		private const string MethodCode_EraseLogOnInfo = "BCOPS030";

		/// <summary>EraseExclusiveProcess メソッドの名前</summary>
		private const string MethodCode_EraseExclusiveProcess = "BCOPS031";

		/// <summary>EraseExclusiveRecord メソッドの名前</summary>
		private const string MethodCode_EraseExclusiveRecord = "BCOPS032";

		#endregion

		#region FindLogOnInfos

		/// <summary>
		/// ログオン中のユーザーを検索
		/// </summary>
		[MethodException(ExceptionVerbType.Find,
			Subject = "ログオン中のユーザー",
			ErrCode = MethodCode_FindLogOnInfos + BCCommonOperationStatus.ExpErrCode)]
		public BusinessEntityResult<List<BECommonLogOnInfo>> FindLogOnInfos()
		{
			var result = new BusinessEntityResult<List<BECommonLogOnInfo>>();
			// Wraps the result so that constraint checks and the lookup share it.
			BCCommonOperationStatusMethodContext methodContext = new BCCommonOperationStatusMethodContext(result);

			OpenSystemSession(SessionBehavior.OpenIfNot);

			methodContext.MethodCode = MethodCode_FindLogOnInfos;
			// Only the logged-on check applies here.
			methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());

			// On Error the result is returned with Target left unset.
			if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
				return result;

			result.Target = methodContext.FindLogOnInfos();
			return result;
		}

		#endregion

		#region FindExclusiveProcesses

		/// <summary>
		/// 実行中の処理を検索
		/// </summary>
		[MethodException(ExceptionVerbType.Find,
			Subject = "実行中の処理",
			ErrCode = MethodCode_FindExclusiveProcesses + BCCommonOperationStatus.ExpErrCode)]
		public BusinessEntityResult<List<BEExclusiveProcess>> FindExclusiveProcesses()
		{
			var result = new BusinessEntityResult<List<BEExclusiveProcess>>();
			BCCommonOperationStatusMethodContext methodContext = new BCCommonOperationStatusMethodContext(result);

			OpenSystemSession(SessionBehavior.OpenIfNot);

			methodContext.MethodCode = MethodCode_FindExclusiveProcesses;
			methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());

			if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
				return result;

			result.Target = methodContext.FindExclusiveProcesses();
			return result;
		}

		#endregion

		#region FindExclusiveRecords
		
		/// <summary>
		/// ロック中のデータを検索
		/// </summary>
		[MethodException(ExceptionVerbType.Find,
			Subject = "ロック中のデータ",
			ErrCode = MethodCode_FindExclusiveRecords + BCCommonOperationStatus.ExpErrCode)]
		public BusinessEntityResult<List<BEExclusiveRecord>> FindExclusiveRecords()
		{
			var result = new BusinessEntityResult<List<BEExclusiveRecord>>();
			BCCommonOperationStatusMethodContext methodContext = new BCCommonOperationStatusMethodContext(result);

			OpenSystemSession(SessionBehavior.OpenIfNot);

			methodContext.MethodCode = MethodCode_FindExclusiveRecords;
			// Locked records use ExceptionConstraintAreaLoggedOn, unlike the other two lookups,
			// which use ExceptionConstraintLoggedOn.
			methodContext.Constraints.Add(new ExceptionConstraintAreaLoggedOn());

			if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
				return result;

			result.Target = methodContext.FindExclusiveRecords();
			return result;
		}

		#endregion

		#region EraseLogOnInfo

		/// <summary>
		/// ログオン中のユーザーを削除
		/// </summary>
		[MethodException(ExceptionVerbType.Erase,
			Subject = "ログオン中のユーザー",
			ErrCode = MethodCode_EraseLogOnInfo + BCCommonOperationStatus.ExpErrCode)]
		[OperationLogEntry(OperationLogType.Clear, "ログオンユーザー[@UserId]をクリア", SystemArea = true)]
		public BusinessResult EraseLogOnInfo(Guid logOnId)
		{
			var result = new BusinessResult();
			var context = CallContextAccessor.GetBPContext();
			BCCommonOperationStatusMethodContext methodContext = new BCCommonOperationStatusMethodContext(result);

			// Unlike the lookups, erasing also begins a transaction.
			OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

			// The target id is stored on the method context before CheckConstraints runs.
			methodContext.LogOnId = logOnId;

			methodContext.MethodCode = MethodCode_EraseLogOnInfo;
			methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
			// Constraints are added in this order: logged on, not one's own session, then
			// permission.
			methodContext.Constraints.Add(new OperationStatusExceptionConstraintNotSelfSession());
			methodContext.Constraints.Add(new OperationStatusConstraintPermSessionOnly());

			if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
				return result;

			// The "@UserId" placeholder in the OperationLogEntry summary is filled with the
			// removed session's user only when the erase succeeds.
			bool isSuccess = methodContext.EraseLogOnInfo();
			if (isSuccess)
			{
				context.SetOpLogSummary("@UserId", methodContext.LogOnUserId);
			}

			return result;
		}

		#endregion

		#region EraseExclusiveProcess

		/// <summary>
		/// 実行中の処理を削除
		/// </summary>
		[MethodException(ExceptionVerbType.Erase,
			Subject = "実行中の処理",
			ErrCode = MethodCode_EraseExclusiveProcess + BCCommonOperationStatus.ExpErrCode)]
		public BusinessResult EraseExclusiveProcess(BEExclusiveProcess beExclusiveProcess)
		{
			var result = new BusinessResult();
			BCCommonOperationStatusMethodContext methodContext = new BCCommonOperationStatusMethodContext(result);

			OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
			
			// OperationStatusExceptionConstraintTargetProcess reads this value back through
			// TargetExclusiveProcess.
			methodContext.TargetExclusiveProcess = beExclusiveProcess;
			methodContext.MethodCode = MethodCode_EraseExclusiveProcess;
			methodContext.Constraints.Add(new OperationStatusExceptionConstraintTargetProcess());
			methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());

			if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
				return result;

			// The return value of EraseExclusiveProcess is not used, and the result is returned as
			// it stands.
			methodContext.EraseExclusiveProcess();
			return result;
		}

		#endregion

		#region EraseExclusiveRecord

		/// <summary>
		/// ロック中のデータを削除
		/// </summary>
		[MethodException(ExceptionVerbType.Erase,
			Subject = "ロック中のデータ",
			ErrCode = MethodCode_EraseExclusiveRecord + BCCommonOperationStatus.ExpErrCode)]
		public BusinessResult EraseExclusiveRecord(BEExclusiveRecord beExclusiveRecord)
		{
			var result = new BusinessResult();
			BCCommonOperationStatusMethodContext methodContext = new BCCommonOperationStatusMethodContext(result);

			OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

			// OperationStatusExceptionConstraintTargetRecord reads this value back through
			// TargetExclusiveRecord.
			methodContext.TargetExclusiveRecord = beExclusiveRecord;
			methodContext.MethodCode = MethodCode_EraseExclusiveRecord;
			methodContext.Constraints.Add(new OperationStatusExceptionConstraintTargetRecord());
			methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());

			if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
				return result;

			// The return value of EraseExclusiveRecord is not used, and the result is returned as
			// it stands.
			methodContext.EraseExclusiveRecord();
			return result;
		}

		#endregion

	}
}
