/*
 * Declares the user-profile business component and the three constraints it runs before touching
 * data. Each public method builds a BCCommonUserProfileMethodContext around a fresh result, opens
 * the session it needs, sets a method code and adds constraints. It then calls the context's Find,
 * Save, Cleanup or MergeForBugfix only when CheckConstraints does not report Error. The two write
 * constraints read the profile from the method context's Target and the logon identity from the
 * BPContext given by CallContextAccessor, and record failures through SetConstraintError. The
 * data-area constraint throws instead.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Principal;
using System.Security.Permissions;
using System.Windows.Forms;
using System.DirectoryServices;
using System.ServiceModel;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.PInvoke;

namespace TORMETO.BaseFramework.BusinessComponent
{
	#region "UserProfileConstraintAdminAuthority"

	/// <summary>
	/// Decides whether the logged-on user may write the target profile. The user's own profile is
	/// always allowed. The shared '*' profile, or another user's profile in another data area,
	/// needs system Admin level. Another user's profile in the same data area needs area-admin
	/// rights.
	/// </summary>
	internal class UserProfileConstraintAdminAuthority : IBusinessConstraint
	{
		#region "Fields"

		private const string ErrorCode = "300";
		private const string ErrorMessage = "領域責任者としての権限がないので、自分以外のユーザープロファイル情報を登録することができません。";

		#endregion

		#region "IBusinessConstraint members: Check method"

		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			//	受渡し規約オブジェクトを取得する
			BCCommonUserProfileMethodContext cmContext = methodContext as BCCommonUserProfileMethodContext;
			//	コンテキストオブジェクトを取得する
			BPContext context = CallContextAccessor.GetBPContext();
			//	保存しようとするユーザープロファイル情報を取得する
			BECommonUserProfile beUserProfile = cmContext.Target;

			//	チェック結果
			//	管理者：true
			//	管理者ではない：false
			bool result = false;

			// Example: logon user U in area X. A target of user V in area Y takes this branch and
			// needs Admin level. A target of V in area X goes to the else branch and needs
			// area-admin. A target of '*' always takes this branch.
			if (beUserProfile.UserId == "*" || (beUserProfile.UserId != context.LogOnUserId && beUserProfile.DataArea != context.LogOnDataArea)) {

				BCCommonSystemUser businessComponentSystemUser = (BCCommonSystemUser)BCCommonFactory.Instance.CreateBCCommonSystemUser();
				//	ログオンユーザーの情報を取得する
				BECommonSystemUser logOnUser = businessComponentSystemUser.GetLogOnUser_Internal();
				// When no logon user record comes back, result stays false and the constraint
				// error is set.
				if (logOnUser != null) {
					result = (logOnUser.AppUserLevel == SystemUserLevel.Admin);
				}
			} else {
                // The logged-on user's own profile is accepted in any data area, without reading
                // any user records.
                if (beUserProfile.UserId == context.LogOnUserId) {
                    return;
                }
				BCCommonAreaUser businessComponentAreaUser = (BCCommonAreaUser)BCCommonFactory.Instance.CreateBCCommonAreaUser();
				//	ログオンユーザーの情報を取得する
				BECommonAreaUser logOnUser = businessComponentAreaUser.GetLogOnUser_Internal();
				if (logOnUser != null) {
					result = logOnUser.IsAreaAdmin;
				}
			}

			// Only a failure is recorded; a passing check leaves the method context untouched.
			if (!result) {
				methodContext.SetConstraintError(ErrorCode, ErrorMessage);
			}
		}
		#endregion
	}

	#endregion

	#region "UserProfileConstraintNotUsing"

	/// <summary>
	/// Refuses to write a profile belonging to another user who currently has a logged-on session.
	/// </summary>
	internal class UserProfileConstraintNotUsing : IBusinessConstraint
	{
		#region "Fields"

		private const string ErrorCode = "301";
		private static readonly string ErrorMessage = "ユーザー '{0}' はログオン中のため、ユーザープロファイル情報を登録できません。" + Environment.NewLine + "しばらく待ってから、もう一度操作してください。";

		#endregion

		#region "IBusinessConstraint メンバ"

		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			BCCommonUserProfileMethodContext cmContext = methodContext as BCCommonUserProfileMethodContext;
			BPContext context = CallContextAccessor.GetBPContext();
			BECommonUserProfile beUserProfile = cmContext.Target;

			string userId = beUserProfile.UserId;
			string dataArea = null;

			if (userId == "*" || userId == context.LogOnUserId) {
				return;	//	該当ユーザーは共有プロファイル/ログオン中ユーザーなので判定の必要なし
			}

			// A data area of '*' leaves dataArea null for the session query instead of passing the
			// literal asterisk.
			if (beUserProfile.DataArea != "*") {
				dataArea = beUserProfile.DataArea;
			}

			if (BCCommonFactory.Instance.CreateBCCommonSessionInternal().ExistsLoggedOnUser_Internal(dataArea, userId, true)) {
				// The message names the blocked user in place of {0}.
				methodContext.SetConstraintError(ErrorCode, string.Format(ErrorMessage, userId));
			}
		}
		#endregion
	}

	#endregion

	#region "UserProfileExceptionConstraintDataAreaArgument"

	/// <summary>
	/// Validates a data-area name passed as a method argument. Unlike the other constraints, it
	/// throws TormetoBCException instead of recording a constraint error.
	/// </summary>
	internal class UserProfileExceptionConstraintDataAreaArgument : IBusinessConstraint
	{

		#region "Properties"

		public string DataArea { get; set; }

		#endregion

		#region "Ctor"

		public UserProfileExceptionConstraintDataAreaArgument(string dataArea)
		{
			this.DataArea = dataArea;
		}

		#endregion

		#region "IBusinessConstraint メンバ"

		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			BPContext context = CallContextAccessor.GetBPContext();
			// The name must first pass BECommonDataArea.ValidateName. Only a well-formed name is
			// then compared with the system area name, ignoring case.
			if (!BECommonDataArea.ValidateName(DataArea, false, null)) {
				throw new TormetoBCException(string.Format("ユーザープロファイルにおける{0}の書式が正しくありません。", "データ領域名"));
			} else if (string.Compare(DataArea, context.SystemAreaName, StringComparison.OrdinalIgnoreCase) == 0) {
				throw new TormetoBCException("ユーザープロファイルにおけるデータ領域名にシステム領域を指定することはできません。");
			}
		}
		#endregion
	}

	#endregion

	#region "BCCommonUserProfile"

	/// <summary>
	/// ユーザープロファイル情報に対して、ビジネスロジックを実行するためのクラスです。
	/// </summary>
	[ExceptionContext("ユーザープロファイル情報", Code, ServerLayerType.BusinessComponent)]
	[LoggingContext]
	[SessionContext(SessionMode.SemiAuto)]
	[OperationLogContext]
	public class BCCommonUserProfile : BusinessComponentBase
	{
		#region " 内部データ "

		/// <summary>
		/// Prefix for every method code and for the ErrCode values in the MethodException
		/// attributes; for example Code + "050900" gives "BCUSP050900".
		/// </summary>
		internal const string Code = "BCUSP";					//	ビジネスコンポーネントコード
		internal const string Name = "ユーザープロファイル情報";	//	ビジネスコンポーネント表示名
		internal const string ExpErrCode = "900";

		//メソッドのエラーコード
		private const string MethodCode_Find = Code + "050";									//	検索メソッドのメソッドコード
		private const string MethodCode_Save = Code + "300";									//	保存メソッドのメソッドコード
		private const string MethodCode_Cleanup_Internal = Code + "310";					//	クリーンアップメソッドのメソッドコード
		private const string Method_ConvertFromSystem_Internal = Code + "320";		//	システム領域よりコンバートするメソッドのメソッドコード
		private const string Method_Correct_Internal = Code + "330";					//	データ領域別ユーザープロファイル情報を調整するメソッドのメソッドコード
		private const string MethodCode_SaveAsShared = Code + "340";						//	SaveAsSharedメソッドのメソッドコード

		#endregion

		#region " Methods "

		/// <summary>
		/// 指定された条件に一致するユーザープロファイル情報のリストを返します。
		/// </summary>
		/// <param name="beCondition">ユーザープロファイル情報検索条件</param>
		/// <returns>ユーザープロファイル情報のリストを格納した <see cref="BusinessEntityResult{T}"/></returns>
		[MethodException(ExceptionVerbType.Find, ErrCode = Code + "050900")]
		public BusinessEntityResult<List<BECommonUserProfile>> Find(BECommonUserProfileCondition beCondition)
		{
			BusinessEntityResult<List<BECommonUserProfile>> result = new BusinessEntityResult<List<BECommonUserProfile>>();

			BCCommonUserProfileMethodContext cmContext = new BCCommonUserProfileMethodContext(result);
			// Unlike the writing methods, Find opens the system session without beginning a
			// transaction.
			this.OpenSystemSession(SessionBehavior.OpenIfNot);
			cmContext.Condition = beCondition;

			//	メソッドコード設定
			cmContext.MethodCode = MethodCode_Find;

			//	制約の設定
			cmContext.Constraints.Add(new ExceptionConstraintConditionSpec());
			cmContext.Constraints.Add(new ExceptionConstraintLoggedOn());

			//	制約チェック
			if (cmContext.CheckConstraints().Status == BusinessStatus.Error) {
				// On a constraint error the result is returned with no Target assigned.
				return result;
			}

			// Whether the system database or a data-area database is read is decided inside the
			// method context, from the condition's data area.
			result.Target = cmContext.Find();
			return result;
		}

		/// <summary>
		/// 指定されたユーザープロファイル情報を登録、更新します。
		/// </summary>
		/// <param name="beUserProfile">登録対象のユーザープロファイル情報 <see cref="BECommonUserProfile"/></param>
		[MethodException(ExceptionVerbType.Modify, ErrCode = Code + "300900")]
		public BusinessResult Save(BECommonUserProfile beUserProfile)
		{
			BusinessResult result = new BusinessResult();
			BPContext context = CallContextAccessor.GetBPContext();
			BCCommonUserProfileMethodContext cmContext = new BCCommonUserProfileMethodContext(result);
			// A transaction is begun on the system session before the constraints are checked and
			// the profile is written.
			this.OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
			cmContext.Target = beUserProfile;

			//	メソッドコード設定
			cmContext.MethodCode = MethodCode_Save;

			//	制約の設定
			cmContext.Constraints.Add(new ExceptionConstraintNotNull());
			cmContext.Constraints.Add(new ExceptionConstraintSpec());
			cmContext.Constraints.Add(new ExceptionConstraintLoggedOn());
			// Both user-profile constraints read cmContext.Target, which is assigned above.
			cmContext.Constraints.Add(new UserProfileConstraintAdminAuthority());
			cmContext.Constraints.Add(new UserProfileConstraintNotUsing());

			//	制約チェック
			if (cmContext.CheckConstraints().Status == BusinessStatus.Error) {
				return result;
			}

			// Inserts the profile when no matching row exists and updates it when exactly one
			// does.
			cmContext.Save();
			return result;
		}

		/// <summary>
		/// 内部使用を目的としたメソッドです。ユーザープロファイル情報をクリーンアップします。
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
        [MethodException(ExceptionVerbType.Erase, ErrCode = Code + "310900")]
		internal BusinessResult Cleanup_Internal(BECommonUserProfileCondition beCondition)
		{
			BusinessResult result = new BusinessResult();
			BCCommonUserProfileMethodContext cmContext = new BCCommonUserProfileMethodContext(result);
			this.OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
			cmContext.Condition = beCondition;

			//	メソッドコード設定
			cmContext.MethodCode = MethodCode_Cleanup_Internal;

			//	制約の設定
			ExceptionConstraintConditionSpec conditionConstraint = new ExceptionConstraintConditionSpec();
			// Setting AllowNull to false makes the condition argument required for cleanup.
			conditionConstraint.AllowNull = false;
			cmContext.Constraints.Add(conditionConstraint);
			cmContext.Constraints.Add(new ExceptionConstraintLoggedOn());

			//	制約チェック
			if (cmContext.CheckConstraints().Status == BusinessStatus.Error) {
				return result;
			}

			// Deletes each row matching the condition under the current program ID.
			cmContext.Cleanup();
			return result;
		}

		/// <summary>
		/// データベース作成時、システム領域よりユーザープロファイル情報をコンバートします。
		/// </summary>
		[MethodException(ExceptionVerbType.Execute, Subject = "ユーザープロファイル情報のコンバート", ErrCode = Code + "320900")]
		public BusinessResult ConvertFromSystem_Internal(string dataArea)
		{
			BusinessResult result = new BusinessResult();
			BCCommonUserProfileMethodContext cmContext = new BCCommonUserProfileMethodContext(result);
			// No session, method code or constraints are set here. Convert opens and closes the
			// system session it reads from, and returns at once for an empty or system-area name.
			cmContext.Convert(dataArea);
			return result;
		}

		/// <summary>
		/// データ領域内で重複するユーザープロファイル情報を調整します。
		/// </summary>
		/// <param name="dataArea"></param>
		/// <returns></returns>
		[MethodException(ExceptionVerbType.Execute, Subject = "データ領域別ユーザープロファイル情報の調整", ErrCode = Code + "330900")]
		public BusinessResult Correct_Internal(string dataArea)
		{
			BusinessResult result = new BusinessResult();
			//	ユーザープロファイルの操作なのでデータ領域セッションのほうがよい。
			BCCommonUserProfileMethodContext cmContext = new BCCommonUserProfileMethodContext(result);
			// Opens a new data-area session with its own transaction for dataArea, before the
			// constraint validates the name. MergeForBugfix then finds a transaction already
			// active and joins it instead of starting one.
			this.OpenDataSessionViaSystem(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin, dataArea);

			//	メソッドコード設定
			cmContext.MethodCode = Method_Correct_Internal;
			// 制約
			//	指定したデータ領域名は有効か
			cmContext.Constraints.Add(new UserProfileExceptionConstraintDataAreaArgument(dataArea));
			cmContext.Constraints.Add(new ExceptionConstraintLoggedOn());

			//	制約チェック
			if (cmContext.CheckConstraints().Status == BusinessStatus.Error) {
				return result;
			}

			// Rebuilds the area's profile rows, merging duplicates by user ID and profile key.
			cmContext.MergeForBugfix();
			return result;
		}

		/// <summary>
		/// 指定された <see cref="BECommonUserProfile"/> を共有プロファイルとして指定されたプログラムIDにコピーします。
		/// </summary>
		/// <param name="sharedProgramId">コピー先に指定するプログラムID。</param>
		/// <param name="beUserProfile">コピーするユーザープロファイル情報。</param>
		/// <returns>処理結果を格納した <see cref="BusinessResult"/>。</returns>
		[MethodException(ExceptionVerbType.Modify, ErrCode = Code + "340900")]
		public BusinessResult SaveAsShared(string sharedProgramId, BECommonUserProfile beUserProfile)
		{
			BusinessResult result = new BusinessResult();
			BPContext context = CallContextAccessor.GetBPContext();
			BCCommonUserProfileMethodContext cmContext = new BCCommonUserProfileMethodContext(result);
			this.OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
			cmContext.Target = beUserProfile;

			//	メソッドコード設定
			cmContext.MethodCode = MethodCode_SaveAsShared;

			//	制約の設定
			cmContext.Constraints.Add(new ExceptionConstraintRequiredArgument<string>(sharedProgramId));
			cmContext.Constraints.Add(new ExceptionConstraintNotNull());
			cmContext.Constraints.Add(new ExceptionConstraintSpec());
			cmContext.Constraints.Add(new ExceptionConstraintLoggedOn());
			cmContext.Constraints.Add(new UserProfileConstraintAdminAuthority());
			cmContext.Constraints.Add(new UserProfileConstraintNotUsing());

			//	制約チェック
			if (cmContext.CheckConstraints().Status == BusinessStatus.Error) {
				return result;
			}

			// Writes under sharedProgramId instead of BPContext.AppId, with the same
			// insert-or-update rule as Save.
			cmContext.Save(sharedProgramId);
			return result;
		}
		#endregion

	}

	#endregion
}
