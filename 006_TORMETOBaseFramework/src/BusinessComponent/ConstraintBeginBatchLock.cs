/*
 * Acquires batch locks on the records an update will touch and records a constraint error when
 * they cannot be taken. Keys come from an IBatchLockMethodContext, and the locking itself is
 * delegated to its BatchLock together with Behavior. On failure, a denied lock request gets the
 * context's dedicated lock error. Otherwise the error names the entity and the lock holder, whose
 * user code is turned into a name by a system-user component.
 */
using TORMETO.BaseFramework.BusinessComponent;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.BaseFramework.BusinessComponent
{
	/// <summary>
	/// 更新処理実行可否を判定するロックをここで取得し、
	/// ロックできない場合は処理の続行を停止して、業務制約エラーを送出します。
	/// </summary>
	/// <remarks>
	/// BCMethodContext は IBatchLockMethodContext を実装する必要があります。
	/// </remarks>
	public class ConstraintBeginBatchLock : IBusinessConstraint
	{
		/// <summary>
		/// [他ユーザーが修正中] 業務制約エラーのエラーコードを示す定数です。
		/// </summary>
		private const String ErrorCode = "002";
		/// <summary>
		/// [他ユーザーが更新中] 業務制約エラー用 表示エンティティ名なしのエラーメッセージを示す読み取り専用フィールドです。
		/// </summary>
		private static readonly String ErrorMessageWithoutDisplayEntity = "要求された{0}は、ユーザー '{1}' によって修正中です。"
			+ Environment.NewLine + "しばらく待ってから、もう一度操作してください。";

		/// <summary>
		/// 発出する業務制約エラーのエラーコードを設定/取得します。
		/// </summary>
		private String m_ErrorCode = ErrorCode;
		/// <summary>
		/// 発出する業務制約エラーのメッセージを設定/取得します。
		/// </summary>
		private String m_ErrorMessage = ErrorMessageWithoutDisplayEntity;

		/// <summary>
		/// <see cref="ConstraintBeginBatchLock"/> のロックを取得できない場合の動作を設定/取得します。
		/// </summary>
		public BatchLockBehavior Behavior { get; set; } = BatchLockBehavior.StopWhenFail;

		/// <summary>
		/// This may be null; in that case a component is created from the factory only when a user
		/// name is needed.
		/// </summary>
		private IBCCommonSystemUser BCCommonSystemUser { get; }

		/// <summary>
		/// <see cref="ConstraintBeginBatchLock"/> の新しいインスタンスを初期化します。
		/// </summary>
		public ConstraintBeginBatchLock()
			: this(ErrorCode)
		{ }

		/// <summary>
		/// 処理実行ロックが確保できない場合の <see cref="ConstraintBeginBatchLock"/> の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="errorCode">発出する業務制約エラーのエラーコード</param>
		/// <param name="errorMessage">発出する業務制約エラーのエラーメッセージ。{0} に更新しようとしているエンティティ名、{1} に他ユーザ名が入ります。</param>
		public ConstraintBeginBatchLock(String errorCode, String errorMessage = null)
			: this(errorCode, errorMessage, null)
		{ }

		/// <summary>
		/// 取得したロック情報から更新ユーザコードを名前に変換する BC を取得する場合の <see cref="ConstraintBeginBatchLock"/> の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="errorCode">発出する業務制約エラーのエラーコード</param>
		/// <param name="errorMessage">発出する業務制約エラーのエラーメッセージ。{0} に更新しようとしているエンティティ名、{1} に他ユーザ名が入ります。</param>
		/// <param name="bcCommonSystemUser">システムユーザ名取得用BC</param>
		public ConstraintBeginBatchLock(String errorCode, String errorMessage, IBCCommonSystemUser bcCommonSystemUser)
		{
			// Only the code is required. The message falls back to the default, and the user
			// component may be null.
			if (String.IsNullOrEmpty(errorCode))
				throw new ArgumentNullException("errorCode");

			this.m_ErrorCode = errorCode;
			if (!String.IsNullOrEmpty(errorMessage))
				this.m_ErrorMessage = errorMessage;

			// Unlike ConstraintBatchLocked, null is accepted here and resolved later in Check.
			this.BCCommonSystemUser = bcCommonSystemUser;
		}

		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			// A context without IBatchLockMethodContext throws InvalidOperationException instead
			// of recording a constraint error.
			var batchMethodContext = methodContext as IBatchLockMethodContext;
			if (!(methodContext is IBatchLockMethodContext))
				throw new InvalidOperationException("BCMethodContext 派生クラスが IBatchLockMethodContext インターフェイスを実装していません。");

			var targetName = methodContext.EntityName;

			// The keys are requested from the context on every Check.
			List<MultipleKey> lockTargetKeys = batchMethodContext.GetLockTargetKeys();

			// An empty list, or any key that is Empty or fails Validate, throws TormetoBCException
			// before BatchLock is called.
			if (!lockTargetKeys.Any() ||
				lockTargetKeys.Any(x => x == MultipleKey.Empty || !x.Validate()))
			{
				throw new TormetoBCException("複合主キーのリストが空であるか、不正な複合主キーを含むリストでレコードロックを実行することはできません。");
			}

			var isLockSuccess = true;

			// A true return sets the flag to false, so no error is set. The error branch below
			// runs only when BatchLock returns false.
			if (batchMethodContext.BatchLock(lockTargetKeys, this.Behavior))
			{
				isLockSuccess = false;
			}

			if (isLockSuccess)
			{
				// A denied request uses the context's own lock error and ignores the configured
				// code and message.
				if (methodContext.IsLockRequestDenied)
				{
					// ロック取得自体が拒否されたら、専用の業務制約エラーを送出してすぐに停止
                    methodContext.SetLockConstraintError();
				}
				else
				{
					var errorMessage = this.m_ErrorMessage;
					// Only the default template is formatted, with {0} the entity name and {1} the
					// holder's name; a custom message is used unchanged.
					if (errorMessage == ErrorMessageWithoutDisplayEntity)
					{
						// 更新者ユーザコードを名前に変換して整形
						var bcCommonSystemUser = BCCommonSystemUser;
						if (bcCommonSystemUser == null) bcCommonSystemUser = BCCommonFactory.Instance.CreateBCCommonSystemUser();
						var exclusiveLockUser = methodContext.ExclusiveLockUser;
						// The name comes from the context's ExclusiveLockUser value.
						var userName = bcCommonSystemUser.GetUserName_Internal(exclusiveLockUser);
						errorMessage = String.Format(errorMessage, targetName, userName);
					}
					// The error is recorded on the context rather than thrown.
					methodContext.SetConstraintError(this.m_ErrorCode, errorMessage);
				}
            }
		}
	}
}
