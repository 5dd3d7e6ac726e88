/*
 * Rejects logon by a built-in user ID unless the logon condition is sessionless. It records error
 * 314 on the session context and writes an error entry to the system log.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
	/// <summary>
	/// ログオン組み込みユーザーを利用できないチェックを行う制約。
	/// </summary>
	class SessionConstraintBuiltinUser : IBusinessConstraint
	{
		private const string ErrorCode = "314";
		private const string ErrorMessage = "ユーザーID '{0}' は組み込みユーザーのため、外部アプリケーションからは利用できません。";

		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			BCCommonSessionMethodContext sessionContext = methodContext as BCCommonSessionMethodContext;

			if (BECommonSystemUser.IsBuiltinUserId(sessionContext.Condition.UserId) == false) return;

			bool isConstrant = false;
			// Sessionless requests are the only exemption for built-in users; any other request
			// reaches the error below.
			if (sessionContext.Condition.Sessionless == true) isConstrant = true;

			if (isConstrant == false)
			{
				// The message shows the context's SystemUserId, not the Condition.UserId tested
				// above.
				string message = string.Format(ErrorMessage, sessionContext.SystemUserId);
				sessionContext.SetConstraintError(ErrorCode, message);
				sessionContext.EntrySystemLog(OperationLogLevel.Error, OperationLogType.SessionLogOn, "ログオンに失敗 (組み込みユーザー)");
			}
		}
	}
}
