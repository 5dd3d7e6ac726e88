/*
 * Web counterpart of the one-time password check. It runs only in the web environment and reads
 * the license, certification ID and service URL from the session slot instead of a selected
 * service session. It skips the check when the license is null or not positive, OTP is bypassed,
 * or another multi-factor service is configured. Error reporting is inherited, so codes and
 * messages match the desktop check.
 */
using TORMETO.Services;

namespace TORMETO.BaseFramework.BusinessComponent
{
	/// <summary>
	/// ワンタイムパスワード認証を行う制約。（Web環境）
	/// </summary>
	class SessionConstraintOnetimePasswordWeb : SessionConstraintOnetimePassword, IBusinessConstraint
	{
		/// <summary>
		/// Listing IBusinessConstraint again makes interface calls on this type reach this Check;
		/// otherwise the base Check would run and, on the web, create a new instance of this type
		/// and call it again without end.
		/// </summary>
		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			if (ServiceEnvironment.IsWeb == false) return;

			var sessionContext = methodContext as BCCommonSessionMethodContext;
			var condition = sessionContext.Condition;

            int? license = ServiceEnvironment.SessionSlot.GetServiceLicense("RSASecurID");
			
			// A missing license entry and a count of zero both disable the check.
			if (license == null || license <= 0) return;
			
			if (condition.BypassOTP == true) return;

			if (sessionContext.RetrievePublicSystemInfo()
				&& sessionContext.PublicSystemInfo.MultiFactorAuth != MultiFactorAuthService.RSASecurID)
				return;

			if (sessionContext.RetrieveSystemUser())
			{
				// システムユーザー情報を取得
				var bean = sessionContext.SystemUser;
				string userId = bean.RSATokenUserId;
				// A null password is treated as empty, so the service always receives a string.
				string onetimePassword = condition.OnetimePassword ?? string.Empty;

				if (bean.OTPUse == OnetimePasswordUse.NotUse)
				{
					if (string.IsNullOrEmpty(onetimePassword) == false) SetConstraintError(sessionContext, string.Empty);
				}
				else
				{
					// A missing certification ID in the session slot is sent as an empty
					// ServiceId.
					string certServiceId = (string)ServiceEnvironment.SessionSlot.GetValue("ServiceCertInputId");

					var options = new System.Collections.Generic.Dictionary<string, string>
					{
						{ "ServiceId", certServiceId ?? string.Empty },
						{ "AppId", condition.AppId },
						{ "SystemUserId", bean.UserId },
					};

					var certifyClient = new SecurIdServiceManager { CertUrl = ServiceEnvironment.SessionSlot.CertServiceUrl };

					try
					{
						BusinessResult result = certifyClient.Certify(userId, onetimePassword, options);
						if (result.Status == BusinessStatus.Error)
						{
							SetConstraintError(sessionContext, string.Empty);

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
	}
}
