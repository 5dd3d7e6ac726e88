/*
 * Implements the system-user business component: it creates, modifies, erases, searches, fetches,
 * locks and unlocks system users, changes passwords, disables accounts and offers two support-only
 * operations. Most methods follow one sequence: build a result, hand it to a
 * BCCommonSystemUserMethodContext, open a system session (with a transaction for writes),
 * optionally serialize on the "SystemUser" key, set the target or condition and a method code, add
 * constraints, return early when CheckConstraints reports Error, then delegate the real work to
 * the context. Write paths clear the password from returned entities and fill the @UserId and
 * @Name placeholders named in the OperationLogEntry attributes. Integration lock and unlock bypass
 * the context and go through BCExclusiveProcess under program ID "PA_SUS".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.Numeric;
using TORMETO.BusinessComponent.DataAccess;
using TORMETO.ApplicationIntegration;
using TORMETO.ApplicationIntegration.GLTransaction;
using TORMETO.BaseFramework.Logging;
using TORMETO.BusinessEntity;
using TORMETO.Lib;
using TORMETO.TSOLIB.Common;
using TORMETO.Log;
using System.DirectoryServices;

namespace TORMETO.BaseFramework.BusinessComponent
{
	/// <summary>
	/// BC:システムユーザー(PF参照)
	/// </summary>
	[SessionContext(SessionMode.SemiAuto)]
	[LoggingContext]
	[ExceptionContext("システムユーザー", "BCSUS", ServerLayerType.BusinessComponent)]
        [OperationLogContext()]
    public class BCCommonSystemUser : BusinessComponentBase, IBCCommonSystemUser, IBCCommonSystemUserInternal
	{
		#region コンポーネント情報定義

		/// <summary>
		/// Component code; every method code below begins with it, so each one is this value plus a
		/// three-digit suffix.
		/// </summary>
		internal const string Code = "BCSUS";	//コンポーネントコード
		internal const string Name = "システムユーザー";	//コンポーネント名称
        /// <summary>
        /// Appended to a method code to form the ErrCode of its MethodExceptionAttribute; for
        /// example, MethodCode_Create + ExpErrCode gives "BCSUS010900".
        /// </summary>
        internal const string ExpErrCode = "900";	//例外のエラーコード

		#endregion

		#region メソッドコード定義

		//BCSUS0nn  Create関連
		private const string MethodCode_Create = "BCSUS010";			//作成(パブリック)
		/// <summary>
		/// The internal create codes share the BCSUS01n range with the public create code; each
		/// serves both as m.MethodCode and as the ErrCode prefix of its method.
		/// </summary>
		private const string MethodCode_CreateAdmin_Internal = "BCSUS015";//管理者ユーザー作成(内部用)
		private const string MethodCode_GrantAdmin_Internal = "BCSUS016";//全ユーザーへ管理者権限付与(内部用)
		private const string MethodCode_CreateBuiltin_Internal = "BCSUS017";	//組み込みユーザー作成(内部用)
		//BCSUS02n  Modify関連
		private const string MethodCode_Modify = "BCSUS020";			//修正
		//BCSUS03n  Erase関連
		private const string MethodCode_Erase = "BCSUS030";				//削除
		//BCSUS05n  Retrieve関連
		private const string MethodCode_Find = "BCSUS050";				//検索(パブリック)
		/// <summary>
		/// Used as the ErrCode prefix of Find_Internal; the method code set inside FindCore is
		/// MethodCode_Find for both search paths.
		/// </summary>
		private const string MethodCode_Find_Internal = "BCSUS051";		//検索(内部用)
		private const string MethodCode_FindValidUserIds = "BCSUS055";	//アカウント有効ユーザーID一覧取得(内部用)
		private const string MethodCode_FindDream21Users = "BCSUS059";	//DreamDB21ユーザー一覧取得(内部用)
		private const string MethodCode_Get = "BCSUS060";				//取得
		private const string MethodCode_GetSalt = "BCSUS065";			//SALT値取得
		private const string MethodCode_GetCount = "BCSUS070";			//件数取得
		//BCSUS09n  PessimistickLock関連
		private const string MethodCode_Lock = "BCSUS090";				//ロック
		/// <summary>
		/// The integration codes are used only as error-code prefixes; LockForIntegration and
		/// UnlockForIntegration also append "501" and "502" to them for their own error results.
		/// </summary>
		private const string MethodCode_LockForIntegration = "BCSUS095";//ロック(連携処理)
		private const string MethodCode_Unlock = "BCSUS100";			//アンロック
		private const string MethodCode_UnlockForIntegration = "BCSUS105";//アンロック(連携処理)
		//BCSUS3n  独自参照系
		private const string MethodCode_GetLogOnUser_Internal = "BCSUS300";//ログオンユーザー取得(内部用)
		private const string MethodCode_ChangePassword = "BCSUS310";	//パスワード変更
		private const string MethodCode_ChangePassword_Internal = "BCSUS315";	//パスワード変更(内部用)
		private const string MethodCode_Disable = "BCSUS320";			//アカウント無効化(すでにログオンしている場合は、ログオフ)
		private const string MethodCode_Disable_Internal = "BCSUS325";	//アカウント無効化(内部用)
		private const string MethodCode_GetUserName_Internal = "BCSUS330";	//システムユーザー名称取得(内部用)
		private const string MethodCode_BatchModifyOtpUseDisabled_Internal = "BCSUS340";//RSA SecurID サービス利用区分の一括無効化(内部用)
		//BCSUS5n  独自参照系(サポート用)
		private const string MethodCode_ModifyForSupport = "BCSUS520";	//修正(サポート用)
		/// <summary>
		/// The support codes sit in the BCSUS5nn range; both support methods gate their work on
		/// CertifyForSupport instead of on logon constraints.
		/// </summary>
		private const string MethodCode_FindForSupport = "BCSUS550";	//検索(サポート用)

		#endregion

		#region Create

		/**
		 * システムユーザー登録
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Create, ErrCode = MethodCode_Create + ExpErrCode)]
		[OperationLogEntry(OperationLogType.Create, "システムユーザー[@UserId @Name]を作成", SystemArea = true)]
		public BusinessEntityResult<BECommonSystemUser> Create(BECommonSystemUser beSystemUser)
		{
			// result is handed to the method context, and every early return below hands back this
			// same object.
			var result = new BusinessEntityResult<BECommonSystemUser>();
			var context = CallContextAccessor.GetBPContext();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

			//同期(デッドロックを防ぐために単一管理者作成を同期)
			SyncronizeProcess("SystemUser");

			//値を設定
			m.Target = beSystemUser;

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_Create;

            // Create requires a logged-on caller with mandatory system-admin authority and a valid
            // Windows user; the password constraint gets true here and false in Modify.
            m.Constraints.Add(new ExceptionConstraintNotNull());
			m.Constraints.Add(new ExceptionConstraintSpec());
			m.Constraints.Add(new SystemUserExceptionConstraintValidPassword(true));
			m.Constraints.Add(new ExceptionConstraintLoggedOn());
			m.Constraints.Add(new ConstraintSystemAdminAuthority { MustRequired = true });
			m.Constraints.Add(new SystemUserConstraintWindowsUser());

			//制約条件のチェック
			if (m.CheckConstraints().Status == BusinessStatus.Error)
			{
				return result;
			}

			//追加
			BECommonSystemUser createdUser = null;
			// No constraint checks user-ID uniqueness beforehand; a duplicate ID is detected from
			// the database primary-key violation instead.
			try
			{
				createdUser = m.Create();
			}
			catch (DuplicateKeyConstraintException ex)
			{
				// Only the global system-user primary key is turned into a business error (code
				// "001", naming the rejected ID); any other duplicate-key violation is rethrown.
				if (ex.Constraint == "PK_Common_Global_SystemUser")
				{
					m.SetConstraintError(new ConstraintUnique("001", "ユーザーID '" + beSystemUser.UserId + "' は既に登録されています。"));
					return result;
				}
				throw;
			}

			//アプリケーション認証が必要で、ユーザーIDがワイルドカード識別子で始まる場合
			if (createdUser.AppCertify == ApplicationCertifyType.Required && createdUser.UserId.StartsWith("*"))
			{
				//ログイン作成
				m.CreateDatabaseLogin(false);
			}

            //管理者ユーザーで全アカウント設定でない場合
            if (createdUser.AppUserLevel == SystemUserLevel.Supervisor && m.GetSystemAdminAuthority() == SystemAdminAuthority.Limited)
            {
                //対象エリアのアカウントを登録
                m.CreateAreaUsers();
            }

			//結果に値を詰める
			createdUser.ClearPassword();
			// The password is cleared before the entity is placed in result, so the returned user
			// carries none.
			result.Target = createdUser;

			//操作ログ情報設定
			context.SetOpLogSummary("@UserId", createdUser.UserId);
			context.SetOpLogSummary("@Name", createdUser.Name);
			// @UserId and @Name fill the placeholders of the OperationLogEntry summary, and
			// SetOpLogDetail receives the created entity for the log detail.
			m.SetOpLogDetail(createdUser);

			return result;
		}

		/**
		 * 管理者ユーザー追加
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Create, ErrCode = MethodCode_CreateAdmin_Internal + ExpErrCode)]
		[OperationLogEntry(OperationLogType.Create, "[@UserId @Name]を作成", SystemArea = true)]
		public BusinessEntityResult<BECommonSystemUser> CreateAdmin_Internal(BECommonSystemUser beSystemUser)
		{
			// Internal admin creation adds no logon or authority constraint, takes no SystemUser
			// synchronization and does not catch duplicate keys. It also calls CreateAreaUsers
			// whatever the user level, where Create does so only for a Supervisor under Limited
			// authority.
			var result = new BusinessEntityResult<BECommonSystemUser>();
			var context = CallContextAccessor.GetBPContext();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

			//値を設定
			m.Target = beSystemUser;

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_CreateAdmin_Internal;

			m.Constraints.Add(new ExceptionConstraintNotNull());
			m.Constraints.Add(new ExceptionConstraintSpec());
			m.Constraints.Add(new SystemUserExceptionConstraintValidPassword(true));
			m.Constraints.Add(new SystemUserConstraintWindowsUser());

			//制約条件のチェック
			if (m.CheckConstraints().Status == BusinessStatus.Error)
			{
				return result;
			}

			//登録			
			BECommonSystemUser admin = m.Create();

			//対象グループのユーザーを作成
			m.CreateAreaUsers();

			//結果に値を詰める
			admin.ClearPassword();
			result.Target = admin;

			//操作ログ情報設定
			context.SetOpLogSummary("@UserId", admin.UserId);
			context.SetOpLogSummary("@Name", admin.Name);
			m.SetOpLogDetail(admin);

			return result;
		}
        /**
         * 全ユーザーへ管理者権限情報の付与
         */
        [MethodExceptionAttribute(ExceptionVerbType.Create, ErrCode = MethodCode_GrantAdmin_Internal + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Create, "[@UserId @Name]に管理者権限を付与", SystemArea = true)]
        public BusinessResult GrantAdmin_Internal(BECommonSystemUser beSystemUser)
        {
            // Grants admin rights to an existing user: SystemUserConstraintExistGlobal takes the
            // place of the password constraint, and once every constraint passes, GrantAdmin runs
            // before CreateAreaUsers.
            var result = new BusinessResult();
            var context = CallContextAccessor.GetBPContext();
            var m = new BCCommonSystemUserMethodContext(result);

            //DBセッション
            OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            //値を設定
            m.Target = beSystemUser;

            //メソッド別業務コードを設定
            m.MethodCode = MethodCode_GrantAdmin_Internal;

            m.Constraints.Add(new ExceptionConstraintNotNull());
            m.Constraints.Add(new ExceptionConstraintSpec());
            m.Constraints.Add(new SystemUserConstraintExistGlobal());
            m.Constraints.Add(new SystemUserConstraintWindowsUser());

            //制約条件のチェック
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            m.GrantAdmin();

            //対象グループのユーザーを作成
            m.CreateAreaUsers();

            //操作ログ情報設定
            context.SetOpLogSummary("@UserId", beSystemUser.UserId);
            // The log values come straight from the argument beSystemUser; this method returns no
            // entity, only the status in result.
            context.SetOpLogSummary("@Name", beSystemUser.Name);
            m.SetOpLogDetail(beSystemUser);

            return result;
        }

		/**
		 * 組み込みシステムユーザー登録(内部用)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Create, ErrCode = MethodCode_CreateBuiltin_Internal + ExpErrCode)]
		[OperationLogEntry(OperationLogType.Create, "組み込みユーザー[@UserId @Name]を作成", SystemArea = true, ForceTarget = true)]
		BusinessResult IBCCommonSystemUserInternal.CreateBuiltin_Internal(string userId)
		{
			// Builtin creation takes only a user ID, checks no constraints and always opens a new
			// session (AlwaysNewOpen) with a transaction begun.
			var result = new BusinessResult();
			CallContextAccessor.GetBPContext();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

			//メソッド別業務コードを設定
			m.TargetUserId = userId;
			m.MethodCode = MethodCode_CreateBuiltin_Internal;

			//登録
			m.CreateBuiltin();

			return result;
		}

		#endregion
		#region Modify

		/**
		 * システムユーザー修正
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify + ExpErrCode)]
		[OperationLogEntry(OperationLogType.Modify, "システムユーザー[@UserId @Name]を修正", SystemArea = true)]
		public BusinessEntityResult<BECommonSystemUser> Modify(BECommonSystemUser beSystemUser)
		{
			// Modify carries the longest constraint list in the component, adding lock, existence,
			// update and several system-user rules to the checks used by Create.
			var result = new BusinessEntityResult<BECommonSystemUser>();
			var context = CallContextAccessor.GetBPContext();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

			//同期(デッドロックを防ぐために単一管理者作成を同期)
			SyncronizeProcess("SystemUser");

			//値を設定
			m.Target = beSystemUser;

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_Modify;

			m.Constraints.Add(new ExceptionConstraintNotNull());
			m.Constraints.Add(new ExceptionConstraintSpec());
			m.Constraints.Add(new SystemUserExceptionConstraintValidPassword(false));
			m.Constraints.Add(new ExceptionConstraintLoggedOn());
			// Authority(true) also appears on the lock paths (Get with forUpdate, Lock,
			// ChangePassword_Internal); ConstraintBeginLock pairs with the m.Unlock call made
			// after the update.
			m.Constraints.Add(new ConstraintSystemAdminAuthority(true) { MustRequired = true });
			m.Constraints.Add(new ConstraintBeginLock());
			m.Constraints.Add(new SystemUserConstraintExistGlobal());
			m.Constraints.Add(new ConstraintUpdate());
			m.Constraints.Add(new SystemUserExceptionConstraintAppCert());
			m.Constraints.Add(new SystemUserExceptionConstraintLimitedMod());
			m.Constraints.Add(new SystemUserExceptionConstraintSelfValid());
			m.Constraints.Add(new SystemUserConstraintUserLevel());

			//制約条件のチェック
			if (m.CheckConstraints().Status == BusinessStatus.Error)
			{
				return result;
			}

			//更新
			BECommonSystemUser updatedUser = m.Modify();

			//管理者でない、アカウントが有効でない、またはロールが標準でない場合
			if (updatedUser.AppUserLevel != SystemUserLevel.Supervisor || updatedUser.AccountUse != AccountUse.Valid || updatedUser.AppUserRole != SystemUserRole.None)
			{
				//管理者ユーザーがゼロになっていないかどうか、最終チェック
				if (m.CheckConstraint(new SystemUserConstraintAdminExist()).Status == BusinessStatus.Error)
				{
					// This return happens after m.Modify has already run, so ModifyAreaUsers,
					// Unlock and logging are skipped. Example: a Supervisor whose AccountUse
					// changes away from Valid reaches this check even though the level is
					// unchanged.
					return result;
				}
			}

			//対象グループのユーザーを更新
			m.ModifyAreaUsers();

			//ロック解除
			m.Unlock();

			//結果に値を詰める
			updatedUser.ClearPassword();
			result.Target = updatedUser;

			//操作ログ情報設定
			context.SetOpLogSummary("@UserId", updatedUser.UserId);
			context.SetOpLogSummary("@Name", updatedUser.Name);
			m.SetOpLogDetail(updatedUser);

			//パスワード変更があれば、そのログを追加
			if (m.IsPasswordModified())
			{
				// After NextOpLogSummary, the CurrentOpLog fields set here describe a separate
				// ChangePassword entry at System level, and its @UserId and @Name are filled
				// again.
				context.NextOpLogSummary();
				context.CurrentOpLog.Level = OperationLogLevel.System;
				context.CurrentOpLog.Type = OperationLogType.ChangePassword;
				context.CurrentOpLog.SummaryFormat = "システムユーザー[@UserId @Name]のパスワードを変更";
				context.SetOpLogSummary("@UserId", updatedUser.UserId);
				context.SetOpLogSummary("@Name", updatedUser.Name);
			}

			return result;
		}

		#endregion
		#region Erase

		/**
		 * システムユーザー削除(パブリック)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Erase, ErrCode = MethodCode_Erase + ExpErrCode)]
		[OperationLogEntry(OperationLogType.Delete, "システムユーザー[@UserId @Name]を削除", SystemArea = true)]
		public BusinessResult Erase(BECommonSystemUser beSystemUser)
		{
			// Erase checks SystemUserConstraintAreaAdminExist before deleting and
			// SystemUserConstraintAdminExist again after deleting.
			var result = new BusinessResult();
			var context = CallContextAccessor.GetBPContext();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

			//同期(デッドロックを防ぐために単一管理者作成を同期)
			SyncronizeProcess("SystemUser");

			//値を設定
			m.Target = beSystemUser;

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_Erase;

			m.Constraints.Add(new ExceptionConstraintNotNull());
			m.Constraints.Add(new ExceptionConstraintSpec());
			m.Constraints.Add(new ExceptionConstraintLoggedOn());
			m.Constraints.Add(new ConstraintSystemAdminAuthority { MustRequired = true });
			m.Constraints.Add(new ConstraintBeginLock());
			m.Constraints.Add(new ConstraintExist());
			m.Constraints.Add(new ConstraintUpdate());
			m.Constraints.Add(new SystemUserConstraintAreaAdminExist());

			//制約条件のチェック
			if (m.CheckConstraints().Status == BusinessStatus.Error)
			{
				return result;
			}

			//削除
			try
			{
				m.Erase();
			}
			catch (ReferenceConstraintException ex)
			{
				// Foreign-key violations are sorted by constraint name. The logon and auto-backup
				// references become error "005" and stop the erase, the global-user reference
				// falls through to m.Touch, and any other name is rethrown.
				if (ex.Constraint == "FK_LogOnInfo_AppSystemUser")
				{
					m.SetConstraintError(new ConstraintReferenceBy("005", "このシステムユーザーはログオン中のため削除できません。"));
					return result;
				}
				else if (ex.Constraint == "FK_AutoBackupComputerUser_SystemUser")
				{
					m.SetConstraintError(new ConstraintReferenceBy("005", "このシステムユーザーは自動バックアップから参照されているため削除できません。"));
					return result;
				}
				else if (ex.Constraint == "FK_AppSystemUser_GlobalSystemUser")
				{
					// Execution continues after Touch, so the admin check, DisableAreaUsers and
					// Unlock still run in this case.
					m.Touch();
				}
				else
				{
					throw;
				}
			}

			//管理者ユーザーがゼロになっていないかどうか、最終チェック
			if (m.CheckConstraint(new SystemUserConstraintAdminExist()).Status == BusinessStatus.Error)
			{
				// Returning here leaves the erase attempted while DisableAreaUsers and m.Unlock
				// are not reached.
				return result;
			}

			//対象グループのユーザーを削除
			m.DisableAreaUsers();

			//ロック解除
			m.Unlock();

			//操作ログ情報設定
			context.SetOpLogSummary("@UserId", m.Source.UserId);
			// The log values are taken from m.Source, not from the argument beSystemUser.
			context.SetOpLogSummary("@Name", m.Source.Name);

			return result;
		}

		#endregion
		#region Retrieve

		/**
		 * システムユーザー検索(パブリック)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Find, ErrCode = MethodCode_Find + ExpErrCode)]
		public BusinessEntityResult<List<BECommonSystemUser>> Find(BECommonSystemUserCondition beCondition)
		{
			// The public search requires logon and admin authority (logOnRequired true); the
			// returned list is then changed in place, with passwords cleared and builtin users
			// removed.
			var result = FindCore(beCondition, true);	//ログオン必要
			// Target is null when FindCore returned early on a constraint error, and then the
			// filtering is skipped.
			if (result.Target != null)
			{
				//パスワードをクリアする
				result.Target.ForEach(beSystemUser => beSystemUser.ClearPassword());

				//組み込みユーザーは除外する
				result.Target.RemoveAll(x => x.IsBuiltin);
			}
			return result;
		}

		/**
		 * システムユーザー検索(内部用)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Find, ErrCode = MethodCode_Find_Internal + ExpErrCode)]
		BusinessEntityResult<List<BECommonSystemUser>> IBCCommonSystemUserInternal.Find_Internal(BECommonSystemUserCondition beCondition)
		{
			// The internal search skips the logon and authority constraints and returns the list
			// unfiltered, with passwords not cleared and builtin users kept.
			return FindCore(beCondition, false);
		}

		/**
		 * システムユーザー検索(コア)
		 */
		private BusinessEntityResult<List<BECommonSystemUser>> FindCore(BECommonSystemUserCondition beCondition, bool logOnRequired)
		{
			// Shared by both searches: it opens a session without a transaction and sets
			// MethodCode_Find for either caller.
			var result = new BusinessEntityResult<List<BECommonSystemUser>>();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot);

			//値を設定
			m.Condition = beCondition;

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_Find;

			m.Constraints.Add(new ExceptionConstraintConditionSpec());
			if (logOnRequired)
			{
				m.Constraints.Add(new ExceptionConstraintLoggedOn());
				m.Constraints.Add(new ConstraintSystemAdminAuthority { MustRequired = true });
			}

			//制約条件のチェック
			if (m.CheckConstraints().Status == BusinessStatus.Error)
			{
				return result;
			}

			//検索
			result.Target = m.Find();

			return result;
		}

		/**
		 * アカウント有効ユーザーID一覧取得(内部用)
		 */
		[WithoutCallerId]
		[MethodExceptionAttribute(ExceptionVerbType.Find, Subject = "ユーザーID一覧", ErrCode = MethodCode_FindValidUserIds + ExpErrCode)]
		public BusinessEntityResult<List<BECommonSystemUserId>> FindValidUserIds(bool systemAdminOnly)
		{
			// Returns the valid user IDs without any constraint check; systemAdminOnly goes
			// straight to FindValidOriginalUserIds.
			var result = new BusinessEntityResult<List<BECommonSystemUserId>>();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot);

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_FindValidUserIds;

            result.Target = m.FindValidOriginalUserIds(systemAdminOnly);
			return result;
		}

		/**
		 * DreamDB21ユーザー一覧取得(内部用)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Find, ErrCode = MethodCode_FindDream21Users + ExpErrCode)]
		public BusinessEntityResult<List<BECommonSystemUser>> FindDream21Users()
		{
			// Lists users through a fresh session (AlwaysNewOpen) without a transaction; here
			// ConstraintSystemAdminAuthority is added without MustRequired.
			var result = new BusinessEntityResult<List<BECommonSystemUser>>();
			var m = new BCCommonSystemUserMethodContext(result);
			CallContextAccessor.GetBPContext();

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.AlwaysNewOpen);

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_FindDream21Users;
			m.Constraints.Add(new ExceptionConstraintLoggedOn());
			m.Constraints.Add(new ConstraintSystemAdminAuthority());

			//制約条件のチェック
			if (m.CheckConstraints().Status == BusinessStatus.Error)
			{
				return result;
			}

			//検索
			result.Target = m.FindDream21Users();

			return result;
		}

		#endregion
		#region Get

		/**
		 * システムユーザー取得(パブリック)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Get, ErrCode = MethodCode_Get + ExpErrCode)]
		public BusinessEntityWithLockResult<BECommonSystemUser> Get(string userId, bool forUpdate)
		{
			// The transaction and the lock constraints are added only when forUpdate is true, so a
			// read-only Get needs just logon and existence.
			var result = new BusinessEntityWithLockResult<BECommonSystemUser>();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot, forUpdate ? TransactionBehavior.Begin : TransactionBehavior.None);

			//値を設定
			m.TargetUserId = userId;

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_Get;

			m.Constraints.Add(new ExceptionConstraintLoggedOn());
			if (forUpdate)
			{
				m.Constraints.Add(new ConstraintSystemAdminAuthority(true) { MustRequired = true });
				m.Constraints.Add(new ConstraintBeginLock());
			}
			m.Constraints.Add(new ConstraintExist(false));	//DBに存在しないとき、エラー(RetrieveIfNotFindErrorフラグ省略)

			//制約条件のチェック
			if (m.CheckConstraints().Status == BusinessStatus.Error)
			{
				return result;
			}

			//値を詰める
			result.Target = m.Source;
			result.Target.ClearPassword();			//パスワードはセットしない
			// ExclusiveRecord is copied from the context on every successful path, whether
			// forUpdate is true or not.
			result.ExclusiveRecord = m.ExclusiveRecord;

			return result;
		}

		/**
		 * SALT値取得(内部用)
		 */
		[WithoutCallerId]
		[MethodExceptionAttribute(ExceptionVerbType.Get, Subject = "Salt値", ErrCode = MethodCode_GetSalt + ExpErrCode)]
		public BusinessBytesResult GetSalt(string userId)
		{
			// GetSalt adds no constraints and no logon check, and it returns a salt whether or not
			// the user exists.
			var result = new BusinessBytesResult();
			CallContextAccessor.GetBPContext();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot);

			//値を設定
			m.TargetUserId = userId;

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_GetSalt;

			//存在確認、Source情報セット
			byte[] salt;
			// For an unknown ID, the salt is computed from the ID itself by CreateSaltByUserId, so
			// the result alone does not show whether the user exists.
			if (m.RetrieveGlobal(false))
			{
				salt = m.Source.Salt;
			}
			else
			{
				//存在しない場合はダミーを設定
				salt = BECommonSystemUser.CreateSaltByUserId(userId);
			}

			//戻り値にSALTを設定
			result.BusinessValue = salt;

			return result;
		}

		#endregion
		#region Find

		/**
		 * 件数取得(パブリック)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Find, ErrCode = MethodCode_GetCount + ExpErrCode)]
		public BusinessIntResult GetCount(BECommonSystemUserCondition beCondition)
		{
			// Counting needs a valid condition and logon but no admin authority, unlike the public
			// Find.
			var result = new BusinessIntResult();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot);

			//値を設定
			m.Condition = beCondition;

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_GetCount;

			m.Constraints.Add(new ExceptionConstraintConditionSpec());
			m.Constraints.Add(new ExceptionConstraintLoggedOn());

			//制約条件のチェック
			if (m.CheckConstraints().Status == BusinessStatus.Error)
			{
				return result;
			}

			//検索
			result.BusinessValue = m.GetCount(true);

			return result;
		}

		#endregion

		#region PessimistickLock

		/**
		 * 悲観的オフラインロック
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Lock, ErrCode = MethodCode_Lock + ExpErrCode)]
		public BIExclusiveRecordResult Lock(string userId)
		{
			// Lock requires logon and admin authority; on success, the object returned by m.Lock
			// goes back to the caller instead of the result created here.
			var result = new BIExclusiveRecordResult();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

			//値を設定
			m.TargetUserId = userId;

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_Lock;

			m.Constraints.Add(new ExceptionConstraintLoggedOn());
			m.Constraints.Add(new ConstraintSystemAdminAuthority(true) { MustRequired = true });

			//制約条件のチェック
			if (m.CheckConstraints().Status == BusinessStatus.Error)
			{
				return result;
			}

			return m.Lock(userId);
		}

		/**
		 * 悲観的オフラインロック(連携処理)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Lock, Subject = "システムユーザー連携処理", ErrCode = MethodCode_LockForIntegration + ExpErrCode)]
		public BIExclusiveProcessResult LockForIntegration()
		{
			// Integration locking uses neither the method context nor constraints; it locks a
			// process entry in BCExclusiveProcess registered under program ID "PA_SUS".
			var bc = new BCExclusiveProcess();

			//処理情報取得
			var beProgramId = "PA_SUS";
			var programResult = bc.GetProgram(beProgramId);
			// When "PA_SUS" is not registered, the error code is the method code plus "501", that
			// is "BCSUS095501", and the failed lookup is kept as InnerResult.
			if (programResult.Status == BusinessStatus.Error)
			{
				var elem = string.Format(
					"処理ID '{0}' が登録されていません。" + System.Environment.NewLine + "システムユーザーの連携処理を排他制御するために必要となります。", beProgramId);
				return new BIExclusiveProcessResult { ErrorCode = MethodCode_LockForIntegration + "501", ErrorMessage = elem, InnerResult = programResult };
			}

			var beProgram = programResult.Target;
			var beExclusiveProcess = new BEExclusiveProcess
			{
				ProgramId = beProgram.ProgramId,
				ProgramName = beProgram.ProgramName,
			};

			//ロック
			var result = bc.Lock_Internal(beExclusiveProcess, false);

			return result;
		}

		/**
		 * 悲観的アンロック
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Unlock, ErrCode = MethodCode_Unlock + ExpErrCode)]
		public BusinessResult Unlock(int id)
		{
			// No target is set for an unlock; id goes straight to m.Unlock, whose result replaces
			// this one once the logon check passes.
			var result = new BIExclusiveRecordResult();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_Unlock;

			m.Constraints.Add(new ExceptionConstraintLoggedOn());

			//制約条件のチェック
			if (m.CheckConstraints().Status == BusinessStatus.Error)
			{
				return result;
			}

			return m.Unlock(id);
		}

		/**
		 * 悲観的アンロック(連携処理)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Unlock, Subject = "システムユーザー連携処理", ErrCode = MethodCode_UnlockForIntegration + ExpErrCode)]
		public BusinessResult UnlockForIntegration(int lockId)
		{
			//排他管理IDの取得
			var bc = new BCExclusiveProcess();
			// Looks up the exclusive-process entries with this lockId to see which program holds
			// the lock.
			var bec = new BEExclusiveProcessCondition { Id = lockId };
			var result = bc.Find(bec);
			if (result.Status == BusinessStatus.Error)
			{
				return result;
			}

			//処理IDチェック
			if (result.Target.Any(x => x.ProgramId != "PA_SUS"))
			{
				// Any entry under another program blocks the unlock with "BCSUS105502"; an empty
				// lookup passes this check and goes on to Unlock_Internal.
				var message = string .Format(
							"処理ロックを解除する際に指定されたロックID '{0}' はシステムユーザーの連携処理ではありません。", lockId);
				return new BIExclusiveProcessResult { ErrorCode = MethodCode_UnlockForIntegration + "502", ErrorMessage = message };
			}

			//アンロック
			return bc.Unlock_Internal(lockId, false);
		}

		#endregion

		#region 独自メソッド(参照系)

		/**
		 * ログオンユーザー取得(内部用)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Get, Subject = "ログオンユーザー", ErrCode = MethodCode_GetLogOnUser_Internal + ExpErrCode)]
		public BECommonSystemUser GetLogOnUser_Internal()
		{
			// The context here is built without a result, so the entity from GetLogOnUser is
			// returned directly rather than wrapped in a BusinessResult.
			var m = new BCCommonSystemUserMethodContext();

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot);

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_GetLogOnUser_Internal;

			var be = m.GetLogOnUser();
			return be;
		}

		/**
		 * パスワード変更
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Change, Subject="パスワード", ErrCode = MethodCode_ChangePassword + ExpErrCode)]
		[OperationLogEntry(OperationLogType.ChangePassword, "パスワードを更新", SystemArea = true)]
		public BusinessResult ChangePassword(string userId, string currentPassword, string newPassword)
		{
			// ChangePassword has no logon constraint; it sets the session logon info to userId
			// before the new session opens and depends on ConstraintExist and the current-password
			// check. The operation log is raised to System level only when m.ChangePassword
			// returns true.
			var result = new BusinessResult();
			var context = CallContextAccessor.GetBPContext();
			var m = new BCCommonSystemUserMethodContext(result);

			//ログオン情報を設定
			context.Session.SetLogOnInfo(userId, null);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

			//同期(デッドロックを防ぐために単一管理者作成を同期)
			SyncronizeProcess("SystemUser");

			//値を設定
			m.TargetUserId = userId;

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_ChangePassword;

			m.Constraints.Add(new ConstraintExist());	//DBに存在しないとき
			m.Constraints.Add(new SystemUserConstraintCurrentPassword(currentPassword));
			m.Constraints.Add(new SystemUserConstraintAnotherNewPassword(currentPassword, newPassword));

			//制約条件のチェック
			if (m.CheckConstraints().Status == BusinessStatus.Error)
			{
				return result;
			}

			//パスワードの変更
			if (m.ChangePassword(newPassword, true))
			{
				//ログのレベルをシステムに
				context.CurrentOpLog.Level = OperationLogLevel.System;
			}

			return result;
		}

		/**
		 * パスワード変更(内部用)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Change, Subject = "パスワード", ErrCode = MethodCode_ChangePassword_Internal + ExpErrCode)]
		[OperationLogEntry(OperationLogType.ChangePassword, "システムユーザー[@UserId @Name]のパスワードを変更", SystemArea = true)]
		public BusinessEntityResult<BECommonSystemUser> ChangePassword_Internal(string userId, string currentPassword, string newPassword, bool passwrodEnabled)
		{
			// The admin-side password change requires logon, admin authority and a lock, and sets
			// SystemAdminRequired on the current-password constraint. passwrodEnabled is passed to
			// m.ChangePassword, where the public ChangePassword always passes true.
			var result = new BusinessEntityResult<BECommonSystemUser>();
			var context = CallContextAccessor.GetBPContext();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

			//同期(デッドロックを防ぐために単一管理者作成を同期)
			SyncronizeProcess("SystemUser");

			//値を設定
			m.TargetUserId = userId;

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_ChangePassword_Internal;

			m.Constraints.Add(new ExceptionConstraintLoggedOn());
			m.Constraints.Add(new ConstraintSystemAdminAuthority(true) { MustRequired = true });
			m.Constraints.Add(new ConstraintBeginLock());
			m.Constraints.Add(new ConstraintExist());	//DBに存在しないとき
			m.Constraints.Add(new SystemUserConstraintCurrentPassword(currentPassword) { SystemAdminRequired = true });
			m.Constraints.Add(new SystemUserConstraintAnotherNewPassword(currentPassword, newPassword));

			//制約条件のチェック
			if (m.CheckConstraints().Status == BusinessStatus.Error)
			{
				return result;
			}

			//パスワードの変更
			m.ChangePassword(newPassword, passwrodEnabled);

			//ロック解除
			m.Unlock();

			//結果に値を詰める
			result.Target = m.Source;
			result.Target.ClearPassword();

			//操作ログ情報設定
			context.SetOpLogSummary("@UserId", m.Source.UserId);
			context.SetOpLogSummary("@Name", m.Source.Name);

			return result;
		}

		/**
		 * アカウント無効化(パブリック)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Modify, Subject = "アカウントの利用区分", ErrCode = MethodCode_Disable + ExpErrCode)]
		[OperationLogEntry(OperationLogType.Disable, "アカウントを無効化", SystemArea = true)]
		public BusinessResult Disable(string userId)
		{
			// Disable checks no constraints; the value returned by m.Disable decides whether the
			// log level becomes System and the session logon info for userId is reset.
			var result = new BusinessResult();
			var context = CallContextAccessor.GetBPContext();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

			//同期
			SyncronizeProcess("SystemUser");

			//値を設定
			m.TargetUserId = userId;

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_Disable;

			//無効化の実行
			//実際にログオンしていたかどうか
			if (m.Disable())
			{
				//ログのレベルをシステムに
				context.CurrentOpLog.Level = OperationLogLevel.System;

				//ログオン情報の消去
				context.Session.SetLogOnInfo(userId, null);
			}

			return result;
		}

		/**
		 * アカウント無効化(内部用)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Modify, Subject = "アカウントの利用区分", ErrCode = MethodCode_Disable_Internal + ExpErrCode)]
		BusinessResult IBCCommonSystemUserInternal.Disable_Internal(BECommonSystemUser beSystemUser)
		{
			// Internal disable takes an entity and, unlike the public Disable, requires it to
			// exist and pass ConstraintUpdate; the value returned by m.Disable is not used here.
			var result = new BusinessResult();
			CallContextAccessor.GetBPContext();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

			//同期
			SyncronizeProcess("SystemUser");

			//値を設定
			m.Target = beSystemUser;

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_Disable_Internal;

			//制約条件のチェック
			m.Constraints.Add(new ConstraintExist());
			m.Constraints.Add(new ConstraintUpdate());
			if (m.CheckConstraints().Status == BusinessStatus.Error)
			{
				return result;
			}

			//無効化の実行
			m.Disable();

			return result;
		}

		/**
		 * システムユーザー名称取得(内部用)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Get, Subject = "システムユーザー名", ErrCode = MethodCode_GetUserName_Internal + ExpErrCode)]
		public string GetUserName_Internal(string userId)
		{
			// As in GetLogOnUser_Internal, the context has no result, and the name from
			// GetUserName is returned as it comes.
			var m = new BCCommonSystemUserMethodContext();

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot);

			//値を設定
			m.TargetUserId = userId;

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_GetUserName_Internal;

			var name = m.GetUserName();
			return name;
		}

		/**
		 * RSA SecurID サービス利用区分の一括無効化(内部用)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.BatchModify, Subject = "RSA SecurID サービス利用区分の一括無効化", ErrCode = MethodCode_BatchModifyOtpUseDisabled_Internal + ExpErrCode)]
        BusinessResult IBCCommonSystemUserInternal.BatchModifyOtpUseDisabled_Internal()
		{
			// The bulk OTP change needs logon and admin authority (true, without MustRequired). It
			// writes its own operation-log entry through BCOperationLog, since this method has no
			// OperationLogEntry attribute.
			var result = new BusinessResult();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
            OpenSystemSession(BusinessComponentBase.SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

            //同期
            SyncronizeProcess("SystemUser");

            m.MethodCode = MethodCode_BatchModifyOtpUseDisabled_Internal;

            m.Constraints.Add(new ExceptionConstraintLoggedOn());
            m.Constraints.Add(new ConstraintSystemAdminAuthority(true));
			if (m.CheckConstraints().Status == BusinessStatus.Error)
			{
				return result;
			}

            m.BatchModifyOtpUseDisabled();

            //操作ログ設定
            var beOperationLog = new BEOperationLog { Level = OperationLogLevel.Standard, Type = OperationLogType.Modify, Summary = "製品別システムユーザーの[RSA SecurID 利用区分]を[利用しない]に一括修正", };
            var bcOperationLog = new BCOperationLog();
			bcOperationLog.EntryForSystem(beOperationLog);

			return result;
		}
		#endregion
		#region メソッド(サポート用)

		/**
		 * 修正(パブリック)
		 */
		[WithoutCallerId]
		[MethodExceptionAttribute(ExceptionVerbType.Modify, ErrCode = MethodCode_ModifyForSupport + ExpErrCode)]
		[OperationLogEntry(OperationLogType.Modify, "管理者ユーザー[@UserId @Name]の修復", SystemArea = true)]
		public BusinessResult ModifyForSupport(IntDate date, string hashedPassword, BECommonSystemUserSupport beSystemUserSupport)
		{
			// The support repair needs no logon: CertifyForSupport checks date and hashedPassword,
			// and m.ModifyForSupport runs only when that returns true.
			var result = new BusinessResult();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);

			//同期(デッドロックを防ぐために単一管理者作成を同期)
			SyncronizeProcess("SystemUser");

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_ModifyForSupport;

			//パスワードの照合
			if (m.CertifyForSupport(date, hashedPassword))
			{
				//修正
				m.ModifyForSupport(beSystemUserSupport);
			}

			// Status is read from result once for both steps, so an error recorded by either
			// certification or modification ends the method here.
			if (result.Status == BusinessStatus.Error)
			{
				return result;
			}

			// The logged user is taken from m.Target, not from beSystemUserSupport.
			BECommonSystemUser updatedUser = m.Target;

			//呼び出し元情報(プログラムID、プログラム名、コンピューター名)を設定
			var callerId = new CallerIdSettings();
			// Because the method carries WithoutCallerId, the caller ID is built here from the
			// support entity's program ID, program name and computer name, then stored on the
			// session as a string.
			callerId["ProgramId"] = beSystemUserSupport.ProgramId;
			callerId["AdhocProgramName"] = beSystemUserSupport.ProgramName;
			callerId["ComputerName"] = beSystemUserSupport.ComputerName;

			var ctx = CallContextAccessor.GetBPContext();
			ctx.Session.CallerId = callerId.ToString();
	
            //操作ログ情報設定
            ctx.CurrentOpLog.Level = OperationLogLevel.System;
			ctx.SetOpLogSummary("@UserId", updatedUser.UserId);
			ctx.SetOpLogSummary("@Name", updatedUser.Name);
			m.SetOpLogDetail(updatedUser);

			return result;
		}

		/**
		 * 検索(パブリック)
		 */
		[MethodExceptionAttribute(ExceptionVerbType.Find, Subject = "サポート用ユーザー一覧", ErrCode = MethodCode_FindForSupport + ExpErrCode)]
		[WithoutCallerId]
		public BusinessEntityResult<List<BECommonSystemUserSupport>> FindForSupport(IntDate date, string hashedPassword)
		{
			// The support search opens no transaction; when CertifyForSupport fails, Target stays
			// unset and result is returned as it is.
			var result = new BusinessEntityResult<List<BECommonSystemUserSupport>>();
			var m = new BCCommonSystemUserMethodContext(result);

			//DBセッション
			OpenSystemSession(BusinessComponentBase.SessionBehavior.AlwaysNewOpen);

			//メソッド別業務コードを設定
			m.MethodCode = MethodCode_FindForSupport;

			//パスワードの照合
			if (m.CertifyForSupport(date, hashedPassword))
			{
				//検索
				result.Target = m.FindForSupport();
			}

			return result;
		}

		#endregion

	}
}
