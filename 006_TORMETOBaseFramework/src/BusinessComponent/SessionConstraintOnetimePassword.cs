/*
 * Verifies a one-time password at logon in the desktop framework against an external token
 * certification service, and hands web environments to SessionConstraintOnetimePasswordWeb. The
 * check applies only under SaaS with the service available, when OTP is not bypassed and the
 * public system info does not name another multi-factor service. A user who does not use OTP fails
 * only if a password was still entered. Otherwise the password is certified using the URL and
 * certification ID of the selected service session. Failures, including service exceptions, go
 * through SetConstraintError, which the web subclass reuses.
 */
using TORMETO.Services;

namespace TORMETO.BaseFramework.BusinessComponent
{
	/// <summary>
	/// ワンタイムパスワード認証を行う制約。（DotNetフレームワーク）
	/// </summary>
	class SessionConstraintOnetimePassword : IBusinessConstraint
	{
		private const string ErrorCode = "313";
		private const string ErrorMessage_UserSelect = "ログオンできません。もう一度パスワードを入力してください。";
		private const string ErrorMessage_UserInput = "ログオンできません。ユーザーIDを確認して、もう一度パスワードを入力してください。";

		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			// Delegating and returning at once keeps the web path from reaching the desktop
			// session selector below.
			if (ServiceEnvironment.IsWeb)
			{
				((IBusinessConstraint)new SessionConstraintOnetimePasswordWeb()).Check(methodContext);
				return;
			}

			BPContext context = CallContextAccessor.GetBPContext();
			BCCommonSessionMethodContext sessionContext = methodContext as BCCommonSessionMethodContext;

			if (ServiceHelper.IsSaaS == false
				|| ServiceHelper.IsRSASecurIDServiceAvailable() == false) return;
			if (sessionContext.Condition.BypassOTP == true) return;

			// If the public system info cannot be retrieved, the check continues instead of
			// skipping.
			if (sessionContext.RetrievePublicSystemInfo()
				&& (sessionContext.PublicSystemInfo.MultiFactorAuth != MultiFactorAuthService.RSASecurID)) return;

			// When no system user is found, there is no OTP check and no error from this
			// constraint.
			if (sessionContext.RetrieveSystemUser())
			{
				// システムユーザー情報を取得
				BECommonSystemUser bean = sessionContext.SystemUser;

				if (bean.OTPUse == OnetimePasswordUse.NotUse)
				{
					if (!string.IsNullOrEmpty(sessionContext.Condition.OnetimePassword)) SetConstraintError(sessionContext, string.Empty);
				}
				else
				{
					// ログオン済みのセッションを取得し、SecurIdServiceの認証を利用
					ICertClientSession session = ServiceUserSelector.Instance.SelectedSession;
					// With no selected session, CertUrl is null and ServiceId below becomes an
					// empty string.
					var certifyClient = new SecurIdServiceManager { CertUrl = session?.GetCertServiceUrl(null) };

					string userId = bean.RSATokenUserId;
					string onetimePassword = sessionContext.Condition.OnetimePassword;
					var options = new System.Collections.Generic.Dictionary<string, string>
					{
						{ "ServiceId", session?.ServiceCertId ?? string.Empty },
						{ "AppId", context.AppId },
						{ "SystemUserId", bean.UserId },
					};

					try
					{
						BusinessResult result = certifyClient.Certify(userId, onetimePassword, options);
						if (result.Status == BusinessStatus.Error)
						{
							SetConstraintError(sessionContext, string.Empty);

							// Both OtpScuccess codes still fail the logon but are not attached;
							// any other code is exposed to the caller through InnerResult.
							if (result.ErrorCode != ((int)SecurIdResultCode.OtpScuccessSystemAccount).ToString()
								&& result.ErrorCode != ((int)SecurIdResultCode.OtpScuccessTormetoAccount).ToString())
							{
								sessionContext.BusinessResult.InnerResult = result;
							}
						}
					}
					catch (TormetoServiceException err)
					{
						SetConstraintError(sessionContext, err.Message);
					}
				}
			}
		}

		/// <summary>
		/// Protected so that the web subclass produces the same code 313, the same message choice
		/// and the same log entry.
		/// </summary>
		protected void SetConstraintError(BCCommonSessionMethodContext sessionContext, string detailMessage)
		{
			string errorMessage = ErrorMessage_UserSelect;
			if (sessionContext.RetrievePublicSystemInfo()
				&& sessionContext.PublicSystemInfo.LogOnStyle == LogOnUserInputType.UserInput) errorMessage = ErrorMessage_UserInput;

			// A non-empty detail, such as a service exception message, is appended after a blank
			// line under a details heading.
			if (string.IsNullOrEmpty(detailMessage) == false)
			{
				var strbldr = new System.Text.StringBuilder();
				strbldr.AppendLine();
				strbldr.AppendLine();
				strbldr.AppendLine("[エラーの詳細]");
				strbldr.Append(detailMessage);
				errorMessage += strbldr.ToString();
			}

			sessionContext.SetConstraintError(ErrorCode, errorMessage);
			sessionContext.EntrySystemLog(OperationLogLevel.Error, OperationLogType.SessionLogOn, "ログオンに失敗（ワンタイムパスワードエラー）");
		}
	}
}
