/*
 * Collects the remaining logon constraints, in two groups. The first group throws
 * TormetoBCException for malformed calls. The caller ID must carry a LogOnId for sessionful
 * sessions or an AdhocUserId otherwise, logon info must exist, a data-area logoff must not target
 * the system area, and a logon target must be a well-formed name other than the system area. The
 * second group records error codes 316 to 319 on the session context instead of throwing. These
 * codes cover passwordless settings, public-key registration, signature verification and
 * authenticator-app codes. Each check reads the user, public key, backup code or public system
 * info only after the matching Retrieve call on the context reports success.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
	//############################################################################
	// ログオンユーザーの制約
	//############################################################################

	/// <summary>
	/// ログオンIDを必要とする場合のチェック。
	/// </summary>
	class SessionExceptionConstraintLogOnId : IBusinessConstraint
	{
		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			BPContext context = CallContextAccessor.GetBPContext();
			// The caller ID string is parsed into key-value settings, and those settings also
			// decide whether the session counts as sessionful.
			CallerIdSettings callerIdSettings = CallerIdSettings.Parse(context.Session.CallerId);

			if (context.Session.IsSessionfull(callerIdSettings) == true)
			{
				// An empty LogOnId is rejected the same way as a null one.
				if (string.IsNullOrEmpty(callerIdSettings["LogOnId"])) throw new TormetoBCException("呼び出し元識別情報にログオンIDが指定されませんでした。");
			}
			else
			{
				// Only the key's presence is tested, so an AdhocUserId key with an empty value
				// passes.
				if (callerIdSettings.ContainsKey("AdhocUserId") == false) throw new TormetoBCException("呼び出し元識別情報にログオン状態のユーザーIDが指定されませんでした。");
			}
		}
	}

	#region "<ログオン情報の制約>"
	/// <summary>
	/// ログオン情報の存在が必要な場合のチェック。
	/// ログオンしていない場合は、例外を投げる。
	/// </summary>
	class SessionExceptionConstraintExistLogOn : IBusinessConstraint
	{
		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			BCCommonSessionMethodContext sessionContext = methodContext as BCCommonSessionMethodContext;

			// Unlike the error-code constraints, this throws, which ends the call instead of
			// collecting an error.
			if (sessionContext.RetrieveLogOnInfo() == false)
			{
				//ログオン情報が存在しない
				string message = string.Format(
					"現在のログオン情報が見つかりませんでした。" + System.Environment.NewLine
						+ "正常にログオンしていないか、2重にログオフした可能性があります。"
				);
				throw new TormetoBCException(message);
			}
		}
	}

	/// <summary>
	/// ログオン情報がシステム領域ではない場合のチェック。
	/// ログオンしていない場合や、データ領域にログオンしていない場合は、例外を投げる。
	/// </summary>
	class SessionExceptionConstraintLogOnDataArea : IBusinessConstraint
	{
		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			BCCommonSessionMethodContext sessionContext = methodContext as BCCommonSessionMethodContext;

			// When no logon info is found, this check passes without error.
			if (sessionContext.RetrieveLogOnInfo() == true)
			{
				// ログオン情報が見つかった場合
				BPContext context = CallContextAccessor.GetBPContext();
				// This comparison is exact, while the argument check below ignores case.
				if (sessionContext.LogOnInfo.DataArea == context.SystemAreaName)
				{
					// データ領域以外にログオンしているため、ログオフできない
					string message = string.Format(
						"現在データ領域にログオンしていないため、この状態でデータ領域からログオフすることはできません。");
					throw new TormetoBCException(message);
				}
			}
		}
	}
	#endregion "</ログオン情報の制約>"

	/// <summary>
	/// ログオン情報の引数が正しくない場合のチェック。
	/// </summary>
	class SessionExceptionConstraintDataAreaArgument : IBusinessConstraint
	{
		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			BCCommonSessionMethodContext sessionContext = methodContext as BCCommonSessionMethodContext;
			BPContext context = CallContextAccessor.GetBPContext();

			// ログオン対象の正当性を判定
			if (BECommonDataArea.ValidateName(sessionContext.TargetDataArea, false, null) == false)
			{
				throw new TormetoBCException(string.Format("ログオン対象の{0}の書式が正しくありません。", "データ領域名"));
			}
			// An ordinal case-insensitive comparison, so any casing of the system area name is
			// refused.
			if (string.Compare(sessionContext.TargetDataArea, context.SystemAreaName, System.StringComparison.OrdinalIgnoreCase) == 0)
			{
				// システム領域のログオンは、Session 参照系を知らないサーバー（WA）でも動作させているため、
				// ベースフレームワークで、その形態でのログオンはできないようにしておく。
				throw new TormetoBCException("ログオン対象のデータ領域名にシステム領域を指定することはできません。");
			}
		}
	}

    /// <summary>
    /// ログオンのセキュリティ拡張オプションでパスワードレス認証が有効であることをチェックする制約。
    /// </summary>
    class SessionConstraintPasswordlessEnabled : IBusinessConstraint
    {
        internal const string ErrorCode = "316";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext sessionContext = methodContext as BCCommonSessionMethodContext;
            BECommonLogOnSystemCondition condition = sessionContext.Condition;

            // Applies only to normal certification with passwordless requested; agent and other
            // certification types skip both checks.
            if (sessionContext.Condition.AppCertify == ApplicationCertifyType.Normal
                && condition.Passwordless)
            {
                // PublicSystemInfo is read without a Retrieve call, so it must already be loaded
                // on the context when this runs.
                if (sessionContext.PublicSystemInfo.PasswordlessAuthEnabled == PasswordlessAuthEnabled.NotUse)
                {
                    sessionContext.SetConstraintError(ErrorCode, "アプリケーションのパスワードレス認証設定が有効ではありません。");
                    return;
                }

                // If the system user cannot be retrieved, this constraint sets no error.
                if (sessionContext.RetrieveSystemUser() == true
                    && sessionContext.SystemUser.PasswordlessUse == PasswordlessUse.NotUse)
                {
                    string message = string.Format("ユーザーID '{0}' のパスワードレス認証利用区分が有効ではありません。", sessionContext.SystemUserId);
                    sessionContext.SetConstraintError(ErrorCode, message);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// ログオンのユーザーがパスワードレス認証に登録されていることをチェックする制約。
    /// </summary>
    class SessionConstraintSystemUserPublicKey : IBusinessConstraint
    {
        internal const string ErrorCode = "317";
        private const string ErrorMessage_NotRegistered = "ユーザーID '{0}' のパスワードレス認証設定は登録されていません。";
        private const string ErrorMessage_Excluded = "ログオンできません。パスワードレス認証の除外対象に設定されています。";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // Agent logons and non-passwordless requests return before any key lookup, so neither
            // produces error 317.
            BCCommonSessionMethodContext sessionContext = methodContext as BCCommonSessionMethodContext;

            // 認証エージェント経由のログオンの場合はチェックしない
            if (sessionContext.Condition.AppCertify == ApplicationCertifyType.Agent)
            {
                return;
            }

            // パスワードレス認証ではない場合はチェックしない
            if (sessionContext.Condition.Passwordless == false)
            {
                return;
            }

            // A user with no registered public key gets the not-registered message, formatted with
            // SystemUserId.
            if (sessionContext.RetrieveSystemUserPublicKey() == false)
            {
                string message = string.Format(ErrorMessage_NotRegistered, sessionContext.SystemUserId);
                sessionContext.SetConstraintError(ErrorCode, message);
                return;
            }

            // An excluded key fails here with code 317; SessionConstraintPasswordlessAuth tests
            // the same flag with code 318 and a different message.
            if (sessionContext.SystemUserPublicKey.Excluded == true)
            {
                sessionContext.SetConstraintError(ErrorCode, ErrorMessage_Excluded);
                return;
            }
        }
    }

    /// <summary>
    /// パスワードレス認証を行う制約。
    /// </summary>
    class SessionConstraintPasswordlessAuth : IBusinessConstraint
    {
        internal const string ErrorCode = "318";
        private const string ErrorMessage_Verify = "ユーザーID '{0}' の認証に失敗しました。";
        private const string ErrorMessage_UserInput = "ログオンできません。ユーザーIDを確認してください。";
        private const string ErrorMessage_Excluded = "ログオンできません。ご利用中のコンピュータ、OSアカウントはパスワードレス認証の除外対象に設定されています。";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext sessionContext = methodContext as BCCommonSessionMethodContext;

            // 認証エージェント経由のログオンの場合はチェックしない
            if (sessionContext.Condition.AppCertify == ApplicationCertifyType.Agent)
            {
                return;
            }

            BECommonLogOnSystemCondition condition = sessionContext.Condition;

            // パスワードレス認証ではない場合、ユーザー登録されていない場合はチェックしない
            if (condition.Passwordless == false || sessionContext.RetrieveSystemUserPublicKey() == false)
            {
                return;
            }

            // 除外対象の場合はエラー
            if (sessionContext.SystemUserPublicKey.Excluded == true)
            {
                sessionContext.SetConstraintError(ErrorCode, ErrorMessage_Excluded);
                return;
            }

            // The key to check the signature against comes from the retrieved registration, not
            // from the request.
            string signaturePublicKey = sessionContext.SystemUserPublicKey.PublicKey;
            
            // 署名検証
            if (TormetoKeyCredentialManager.Verify(condition.ChallangeCode, condition.SignatureCode, signaturePublicKey).Status == BusinessStatus.Error)
            {
                // ErrorMessage_UserInput has no placeholder, so the user ID appears only in the
                // verify message.
                string errorMessage = ErrorMessage_Verify;
                if (sessionContext.RetrievePublicSystemInfo()
                    && sessionContext.PublicSystemInfo.LogOnStyle == LogOnUserInputType.UserInput)
                {
                    errorMessage = ErrorMessage_UserInput;
                }

                string message = string.Format(errorMessage, sessionContext.SystemUserId);
                sessionContext.SetConstraintError(ErrorCode, message);
                sessionContext.EntrySystemLog(OperationLogLevel.Error, OperationLogType.SessionLogOn, "ログオンに失敗 (パスワードレス認証エラー)");
            }
        }
    }

    /// <summary>
    /// ワンタイムパスワード認証（認証アプリ）を行う制約。
    /// </summary>
    class SessionConstraintAuthenticatorApp : IBusinessConstraint
    {
        private const string ErrorCode = "319";
        private const string ErrorMessage_UserSelect = "ログオンできません。もう一度パスワードを入力してください。";
        private const string ErrorMessage_UserInput = "ログオンできません。ユーザーIDを確認して、もう一度パスワードを入力してください。";
        private const string ErrorMessage_BackupCodeUsed = "ログオンできません。入力されたバックアップコードは使用済みです。";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            var sessionContext = methodContext as BCCommonSessionMethodContext;

            // Only normal certification is checked; agent logons and other types return at once.
            if (sessionContext.Condition.AppCertify != ApplicationCertifyType.Normal) return;

            if (sessionContext.Condition.BypassOTP == true) return;
            // If the public system info cannot be retrieved, the check proceeds as though the
            // authenticator app were configured.
            if (sessionContext.RetrievePublicSystemInfo() && sessionContext.PublicSystemInfo.MultiFactorAuth != MultiFactorAuthService.AuthenticatorApp) return;

            // システムユーザー情報を取得
            if (sessionContext.RetrieveSystemUser() == false)
            {
                this.SetConstraintError(sessionContext);
                return;
            }

            if (sessionContext.SystemUser.AuthenticatorOTPUse == OnetimePasswordUse.NotUse)
            {
                if (!string.IsNullOrEmpty(sessionContext.Condition.OnetimePassword))
                    this.SetConstraintError(sessionContext);
                return;
            }

            // ワンタイムパスワードの入力がない場合を弾く
            string inputPassword = sessionContext.Condition.OnetimePassword ?? string.Empty;
            // Only length 6 (TOTP) or 8 (backup code) is accepted; null becomes empty, has length
            // 0 and fails here.
            if (inputPassword.Length != 6 && inputPassword.Length != 8)
            {
                this.SetConstraintError(sessionContext);
                return;
            }

            if (inputPassword.Length == 6)
            {
                // 6桁の場合は通常のワンタイムパスワード（TOTP）入力
                // システムユーザー情報から、秘密鍵を取得
                string secret = sessionContext.SystemUser.OTPSecretKey;

                // With no secret key, the expected value stays -1 instead of a generated code.
                int sysPassword = -1;
                if (!string.IsNullOrEmpty(secret)) sysPassword = OneTimePasswordGenerator.GenerateTOTP(secret);

                int input;
                // A failed TryParse leaves input at 0; the comparison is numeric, so "012345"
                // parses to 12345 and matches a generated 12345.
                int.TryParse(sessionContext.Condition.OnetimePassword, out input);

                if (sysPassword != input) this.SetConstraintError(sessionContext);
            }
            else if (inputPassword.Length == 8)
            {
                // 8桁の場合はバックアップ用のワンタイムパスワード（バックアップコード）入力
                if (!sessionContext.RetrieveSystemUserBackupCode())
                {
                    SetConstraintBackupCodeError(sessionContext, false);
                    return;
                }

                // A found backup code marked Used fails with its own message; an unused one sets
                // no error.
                if (sessionContext.SystemUserBackupCode.Used)
                {
                    SetConstraintBackupCodeError(sessionContext, true);
                    return;
                }
            }
        }

        /// <summary>
        /// Reads PublicSystemInfo directly; every caller in Check runs after
        /// RetrievePublicSystemInfo has been attempted.
        /// </summary>
        private void SetConstraintError(BCCommonSessionMethodContext sessionContext)
        {
            string errorMessage = ErrorMessage_UserSelect;
            if (sessionContext.PublicSystemInfo.LogOnStyle == LogOnUserInputType.UserInput)
            {
                errorMessage = ErrorMessage_UserInput;
            }

            sessionContext.SetConstraintError(ErrorCode, errorMessage);
            sessionContext.EntrySystemLog(OperationLogLevel.Error, OperationLogType.SessionLogOn, "ログオンに失敗 (ワンタイムパスワードエラー)");
        }

        /// <summary>
        /// A used backup code gets its own message whatever the logon style; otherwise the message
        /// is chosen as in SetConstraintError, with a backup-code log entry.
        /// </summary>
        private void SetConstraintBackupCodeError(BCCommonSessionMethodContext sessionContext, bool backupCodeUsed)
        {
            string errorMessage;
            if (backupCodeUsed)
            {
                errorMessage = ErrorMessage_BackupCodeUsed;
            }
            else
            {
                errorMessage = ErrorMessage_UserSelect;
                if (sessionContext.PublicSystemInfo.LogOnStyle == LogOnUserInputType.UserInput)
                {
                    errorMessage = ErrorMessage_UserInput;
                }
            }

            sessionContext.SetConstraintError(ErrorCode, errorMessage);
            sessionContext.EntrySystemLog(OperationLogLevel.Error, OperationLogType.SessionLogOn, "ログオンに失敗 (バックアップコード認証エラー)");
        }
    }
}
