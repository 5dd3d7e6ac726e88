/*
 * Queries Windows for domains and user accounts through NetNative and the WinNT directory
 * provider, and reports them as result objects. FindDomains, FindServerComputerUsers and QueryUser
 * resolve a server computer through GetServerComputer_Internal. In a web-service environment that
 * is the local machine. Otherwise it is the database server host taken from ServerName or the
 * configured database instance, in the local spelling. Native failures become an ErrorCode and
 * ErrorMessage on the result, while null or malformed arguments throw TormetoBCException.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Principal;
using System.Security.Permissions;
using System.DirectoryServices;
using System.ServiceModel;
using TORMETO.BaseFramework.PInvoke;

namespace TORMETO.BaseFramework.BusinessComponent
{
	/// <summary>
	/// システム内で使用されるWindowsの機能にアクセスするためのビジネスロジックを実行します。
	/// </summary>
	[ExceptionContext("Windowsシステム", Code, ServerLayerType.BusinessComponent)]
	[LoggingContext]
	[SessionContext(SessionMode.Manual)]
	[DirectoryServicesPermission(SecurityAction.Demand, Unrestricted = true)]
	public class BCWindows : ContextBoundObject
	{

		#region "内部データ"

		/// <summary>
		/// Prefix for method codes. A native failure in FindDomains, for example, reports
		/// MethodCode_FindDomains + "500", which is "BCWIN070500".
		/// </summary>
		internal const string Code = "BCWIN";						//	ビジネスコンポーネントコード
		internal const string Name = "Windowsシステム";				//	ビジネスコンポーネント表示名
		internal const string ExpErrCode = "900";

		//メソッドのエラーコード
		private const string MethodCode_FindDomains = Code + "070";
		private const string MethodCode_FindDomainUsers = Code + "071";
		private const string MethodCode_FindServerComputerUsers = Code + "072";
		private const string MethodCode_QueryUser = Code + "073";
		private const string MethodCode_GetServerComputer_Internal = Code + "300";
		#endregion

		/// <summary>
		/// When non-empty, overrides the configured database instance in
		/// GetServerComputer_Internal; only the part before the first backslash is used.
		/// </summary>
		public string ServerName { get; set; }

		/// <summary>
		/// システム内で使用されるWindowsのドメインを取得します。
		/// </summary>
		/// <param name="webServiceEnvironment"></param>
		/// <returns></returns>
		[MethodException(ExceptionVerbType.Find, Subject = "Windowsドメイン", ErrCode = Code + "070900")]
		public BIWindowsDomainResult FindDomains(bool webServiceEnvironment) {

			BIWindowsDomainResult result = new BIWindowsDomainResult();

			BEWindowsDomainCollection domains = new BEWindowsDomainCollection();
			//	サーバーコンピュータ自身
			string serverComputer = GetServerComputer_Internal(webServiceEnvironment);
			// The server computer is listed first and is still returned if the domain lookup
			// fails.
			domains.Add(new BEWindowsDomain(WindowsDomainType.LocalComputer, serverComputer));

			try {
                // The Win32API/NetServerEnum flag of the Shared common profile, false when absent,
                // picks which NetNative enumeration is used.
                if (UseNetServerEnum()) {
                    domains.AddRange(NetNative.GetDomains());
                } else {
                    domains.AddRange(NetNative.GetDomains2());
                }
			} catch (NetNativeException ex) {

				//	ドメイン供給機能が制限されてドメインを取得できなくても、サーバーコンピュータ名を返す必要がある。
				string message = string.Format("Windowsドメインの一覧を取得できませんでした。原因は以下のとおりです。{0}{0}{1}", Environment.NewLine, ex.Message);
				result.ErrorCode = MethodCode_FindDomains + "500";
				result.ErrorMessage = message;
			}

			result.WindowsDomains = domains;

			return result;
		}

        private bool UseNetServerEnum() {
            using (ProfileSettings common = ProfileSettings.CreateCommonProfile("Shared")) {

                return common.Sections["Win32API"].Entries["NetServerEnum"].GetBool(false);
            }
        }

		/// <summary>
		/// 指定されたドメインに関連付けられたユーザーの一覧が格納された <see cref="BEWindowsUserCollection"/> を返します。
		/// </summary>
		/// <param name="domainName">Windowsドメイン名</param>
		[MethodException(ExceptionVerbType.Find, Subject = "Windowsユーザー", ErrCode = Code + "071900")]
		public BIWindowsUserResult FindDomainUsers(string domainName) {

			BIWindowsUserResult result = new BIWindowsUserResult();

			// Checked before any native call; a bad name throws instead of being reported on the
			// result.
			if (string.IsNullOrEmpty(domainName)) {
				throw new TormetoBCException("Windowsドメイン名に null または空の文字列を指定することはできません。");
			}

			BEWindowsUserCollection users;

            try {
                string domainControllerName = NetNative.GetDomainControllerName(domainName);
                // A domain with no resolvable controller name yields an empty user list, not an
                // error.
                if (!string.IsNullOrEmpty(domainControllerName)) {
                    users = NetNative.GetWindowsUsers(domainControllerName, null);
                } else {
                    users = new BEWindowsUserCollection();
                }

            } catch (NetNativeException ex) {

                string message = string.Format("Windowsドメイン '{0}' に所属するWindowsユーザーの一覧を検索できませんでした。原因は以下のとおりです。{1}{1}{2}", domainName, Environment.NewLine, ex.Message);

                // On failure WindowsUsers stays unset and the code is "BCWIN071500".
                result.ErrorCode = MethodCode_FindDomainUsers + "500";
                result.ErrorMessage = message;
                return result;
            }

			result.WindowsUsers = users;

			return result;
		}

		/// <summary>
		/// サーバーコンピュータに関連付けられたユーザーの一覧が格納された <see cref="BEWindowsUserCollection"/> を返します。
		/// </summary>
		[MethodException(ExceptionVerbType.Find, Subject = "Windowsユーザー", ErrCode = Code + "072900")]
		public BIWindowsUserResult FindServerComputerUsers(bool webServiceEnvironment) {

			BIWindowsUserResult result = new BIWindowsUserResult();

			string serverComputer = GetServerComputer_Internal(webServiceEnvironment);

			BEWindowsUserCollection users;
			try {
				users = NetNative.GetWindowsUsers(serverComputer, null);
			} catch (NetNativeException ex) {

				string message = string.Format("サーバーコンピュータに所属するWindowsユーザーの一覧を検索できませんでした。原因は以下のとおりです。{0}{0}{1}", Environment.NewLine, ex.Message);

				// On failure WindowsUsers stays unset and the code is "BCWIN072500".
				result.ErrorCode = MethodCode_FindServerComputerUsers + "500";
				result.ErrorMessage = message;
				return result;
			}

			result.WindowsUsers = users;

			return result;
		}

		/// <summary>
		/// 指定されたユーザーIDをシステム内で使用するユーザーIDに変換します。
		/// 指定されたWindowsドメインは、内部でドメインコントローラ名に変換して判定が行われます。
		/// </summary>
		/// <param name="userId">Windowsユーザーのユーザー ID。<c>DomainName\UserName</c> の形式で入力し、<c>'*'</c> を指定することも出来ます。</param>
		[MethodException(ExceptionVerbType.Check, Subject = "Windowsユーザー", ErrCode = Code + "073900")]
		public BIWindowsUserQueryResult QueryUser(string userId, bool webServiceEnvironment) {

			BIWindowsUserQueryResult result = new BIWindowsUserQueryResult();

			if (string.IsNullOrEmpty(userId)) {
				throw new TormetoBCException("WindowsユーザーのユーザーIDに null または空の文字列を指定することはできません。");
			}

			// Exactly one backslash is required: 'DOM\alice' passes, while 'alice' or 'DOM\a\b'
			// throws.
			int index1 = userId.IndexOf('\\');
			int index2 = userId.LastIndexOf('\\');
			if (index1 < 0 || index1 != index2) {
				throw new TormetoBCException(string.Format("WindowsユーザーのユーザーIDは 'DomainName\\UserName' の形式でなければなりません。{0}サーバーコンピュータに所属するWindowsユーザーの場合は '{1}\\UserName' と指定します。", Environment.NewLine, "*"));
			}

			// With exactly one backslash the split always yields two tokens, either of which may
			// be empty; 'DOM\' gives an empty user name.
			string[] tokens = userId.Split(new char[] {'\\'});
			string domainName = tokens[0];
			string userName = tokens[1];

			string serverComputer = GetServerComputer_Internal(webServiceEnvironment);

			string domainController = null;
			if (domainName == "*") {
				// "*" means the server computer returned above, which may be the configured
				// database server.
				domainController = serverComputer;
			}

			// A domain equal to the server computer name, ignoring case, is treated as local and
			// rewritten in the server's spelling; '*' is kept as typed.
			if (domainName == "*" || string.Compare(domainName, serverComputer, StringComparison.OrdinalIgnoreCase) == 0) {
				domainController = serverComputer;	//	ローカルを指している
				if (domainName != "*") {
					//	大文字小文字を正規化しておく
					domainName = serverComputer;
				}
			} else {
				// Other names are looked up as Domain objects under the WinNT provider. A found
				// domain's name is upper-cased before its controller is resolved.
				using (DirectoryEntry root = new DirectoryEntry("WinNT:")) {
					DirectoryEntries entries = root.Children;
					try {
						using (DirectoryEntry entry = entries.Find(domainName, "Domain")) {
							domainName = entry.Name.ToUpper();
							//	ドメイン名からドメインコントローラ名(PDC/BDC)を取得
							domainController = NetNative.GetDomainControllerName(domainName);
						}
					} catch (NetNativeException ex) {

						string message = string.Format("指定されたドメイン '{0}' のドメインコントローラ名を取得できませんでした。原因は以下のとおりです。{1}{1}{2}", domainName, Environment.NewLine, ex.Message);
						result.ErrorCode = MethodCode_QueryUser + "500";
						result.ErrorMessage = message;
						return result;
					} catch (System.Runtime.InteropServices.COMException) {

						//	ドメインが見付からない場合は COMException が発生する。
						//	ドメインコントローラ名は未設定のまま続行する。
					}
				}
			}

			// An empty controller name, from an unknown domain or an empty lookup, produces error
			// code "BCWIN073001".
			if (!string.IsNullOrEmpty(domainController)) {

				BEWindowsUserCollection users = null;
				string netMessage = null;
				try {
					users = NetNative.GetWindowsUsers(domainController, userName);
				} catch (NetNativeException ex) {
					netMessage = ex.Message;
				}

				// Success needs exactly one matching account. Zero accounts, several accounts or a
				// native failure give "BCWIN073002", with the native message appended when there
				// was one.
				if (users != null && users.Count == 1) {

					BEWindowsUser user = users[0];

					//	正規化した場合のドメイン名を設定
					result.BusinessValue = string.Format("{0}\\{1}", domainName, user.Name);
					result.User = user;
				} else {

					string message = "指定されたドメイン'{0}'にユーザー'{1}'が見つかりませんでした。" +
										Environment.NewLine + "ユーザー名が間違っているか、セキュリティ権限が足りない可能性があります。";

					result.ErrorCode = MethodCode_QueryUser + "002";
					result.ErrorMessage = string.Format(message, domainName, userName);
					if (!string.IsNullOrEmpty(netMessage)) {

						result.ErrorMessage += Environment.NewLine + Environment.NewLine + string.Format("原因：{0}", netMessage);
					}
				}
			} else {

				string message = "指定されたドメイン'{0}'が見つかりませんでした。" +
									Environment.NewLine + "ドメイン名が間違っているか、セキュリティ権限が足りない可能性があります。";

				result.ErrorCode = MethodCode_QueryUser + "001";
				result.ErrorMessage = string.Format(message, domainName);
			}

			return result;
		}

		#region " メソッド "
		/// <summary>
		/// Windowsユーザーの取得に使用するサーバーコンピュータ名を返します。
		/// </summary>
		[MethodException(ExceptionVerbType.Get, Subject = "サーバーコンピュータ", ErrCode = Code + "300900")]
		internal string GetServerComputer_Internal(bool webServiceEnvironment) {

			BPContext context = CallContextAccessor.GetBPContext();

			// Defaults to this machine's name, which is what a web-service environment always
			// gets.
			string serverComputer = Environment.MachineName;

			if (!webServiceEnvironment) {

				using (ApplicationConfigReader reader = ApplicationConfigReader.FromServerWithUserSettings(context.AppId, webServiceEnvironment)) {

					// Example: instance 'DBSRV\SQLEXPRESS' gives 'DBSRV'. A value of '.',
					// '(local)' or 'localhost' leaves the machine name in place.
					string serverName = (string.IsNullOrEmpty(this.ServerName) ? reader.DatabaseInstance : this.ServerName).Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries)[0];
					if (string.Compare(serverName, ".") != 0 && string.Compare(serverName, "(local)", StringComparison.OrdinalIgnoreCase) != 0 && string.Compare(serverName, "localhost", StringComparison.OrdinalIgnoreCase) != 0) {

						serverComputer = serverName;
					}
				}

				//	ホスト名はドメイン名と同じ場合がある。
				string user = Environment.MachineName;
				// user takes the domain's spelling when the machine and domain names match
				// ignoring case.
				if (string.Compare(user, Environment.UserDomainName, StringComparison.OrdinalIgnoreCase) == 0) {
					user = Environment.UserDomainName;
				}

				//	大文字小文字のみ異なる場合はローカルの表記に合わせる
				int accept1 = string.Compare(serverComputer, user, StringComparison.Ordinal);
				int accept2 = string.Compare(serverComputer, user, StringComparison.OrdinalIgnoreCase);
				// Example: server 'dbsrv' and local 'DBSRV' differ only in case, so 'DBSRV' is
				// returned. An unrelated name is returned unchanged.
				if (accept1 != 0 && accept2 == 0) {

					serverComputer = user;
				}
			}

			return serverComputer;
		}
		#endregion

	}

}
