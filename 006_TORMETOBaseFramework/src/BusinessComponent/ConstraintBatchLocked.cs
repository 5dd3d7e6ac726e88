/*
 * Checks before a write that the caller already holds exclusive record locks, and records a
 * constraint error on the method context when it does not. The constructors fix the error code, an
 * optional message, and the component that answers lock queries. Check gets the target keys from
 * the context, unless AllIdLocked asks for a whole-lock check. It then asks the component whether
 * the context's lock name holds them, and formats the default message with the entity name.
 */
using TORMETO.BaseFramework.BusinessComponent;
using System;
using System.Linq;

namespace TORMETO.BaseFramework.BusinessComponent
{
	/// <summary>
	/// 書込処理前に該当レコードがロックされているかを確認し、
	/// ロックされていない場合は業務制約エラーを送出します。
	/// </summary>
	/// <remarks>
	/// BCMethodContext は ISupportBatchLock を実装する必要があります。
	/// </remarks>
	public class ConstraintBatchLocked : IBusinessConstraint
	{
		/// <summary>
		/// 既定のエラーコードを示す定数です。
		/// </summary>
		private const String ErrorCode = "005";
		/// <summary>
		/// [ロックされていません] エラーメッセージを示す読み取り専用フィールドです。
		/// </summary>
		private static readonly String ErrorMessage = "登録しようとしている{0}はロックされていません。"
			+ Environment.NewLine + "意図しないで同時書き込みが発生する可能性があります。";

		/// <summary>
		/// 発出する業務制約エラーのエラーコードを設定/取得します。
		/// </summary>
		private String m_ErrorCode = ErrorCode;
		/// <summary>
		/// 発出する業務制約エラーのメッセージを設定/取得します。
		/// </summary>
		private String m_ErrorMessage = ErrorMessage;

		/// <summary>
		/// ロック済みかを判定するBCの参照を取得します。
		/// </summary>
		private IBCExclusiveRecord BCExclusiveRecord { get; }

		/// <summary>
		/// <see cref="ConstraintBatchLocked"/> の新しいインスタンスを初期化します。
		/// </summary>
		public ConstraintBatchLocked()
			: this(ErrorCode)
		{ }

		/// <summary>
		/// ロックされていない場合の <see cref="ConstraintBatchLocked"/> の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="errorCode">発出する業務制約エラーのエラーコード</param>
		/// <param name="errorMessage">発出する業務制約エラーのエラーメッセージ。{0} に更新しようとしているエンティティ名が入ります。</param>
		public ConstraintBatchLocked(String errorCode, String errorMessage = null)
			: this(errorCode, errorMessage, BCCommonFactory.Instance.CreateBCExclusiveRecord())
		{ }

		/// <summary>
		/// ロック済みレコードの判定に必要なBCを指定して、ロックされていない場合の <see cref="ConstraintBatchLocked"/> の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="errorCode">発出する業務制約エラーのエラーコード</param>
		/// <param name="errorMessage">発出する業務制約エラーのエラーメッセージ。{0} に更新しようとしているエンティティ名が入ります。</param>
		/// <param name="beExclusiveRecord">ロック済みレコードを判定するBC</param>
		public ConstraintBatchLocked(String errorCode, String errorMessage, IBCExclusiveRecord beExclusiveRecord)
		{
			// An empty code is rejected with ArgumentNullException, the same as a null one.
			if (String.IsNullOrEmpty(errorCode))
				throw new ArgumentNullException("errorCode");
			if (beExclusiveRecord == null)
				throw new ArgumentNullException("beExclusiveRecord");

			this.m_ErrorCode = errorCode;
			// A null or empty message keeps the default, and only the default text is formatted
			// with the entity name in Check.
			if (!String.IsNullOrEmpty(errorMessage))
				this.m_ErrorMessage = errorMessage;

			this.BCExclusiveRecord = beExclusiveRecord;
		}

		/// <summary>
		/// コード、ボディ変更対象レコードすべての同時書込みロック取得
		/// </summary>
		public bool AllIdLocked { get; set; }

		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			// A context without ISupportBatchLock is treated as a programming error and throws,
			// instead of recording a constraint error.
			var batchMethodContext = methodContext as ISupportBatchLock;
			if (batchMethodContext == null)
				throw new InvalidOperationException("BCMethodContext 派生クラスが ISupportBatchLock インターフェイスを実装していません。");

			var lockTargetKeys = new System.Collections.Generic.List<MultipleKey>();
			// When AllIdLocked is true, this single Empty key is what gets sent, with
			// isGetAllLockedRecord set to true.
			lockTargetKeys.Add(MultipleKey.Empty);

			//複合主キーリストによる検査が有効の場合
			if (!AllIdLocked)
			{
				lockTargetKeys = batchMethodContext.GetLockTargetKeys();

				// An empty list, a null entry, an Empty key or a key failing Validate throws
				// TormetoBCException instead of producing a constraint error.
				if (!lockTargetKeys.Any() ||
					lockTargetKeys.Contains(null) ||
					lockTargetKeys.Any(x => x == MultipleKey.Empty || !x.Validate()))
				{
					throw new TormetoBCException("複合主キーのリストが空であるか、不正な複合主キーを含むリストでレコードロックの確認を実行することはできません。");
				}
			}

			// The lock holder is identified only by the context's LockName.
			var lockHolderEntity = new BEExclusiveRecord { Name = methodContext.LockName };

			var isGetAllLockedRecord = AllIdLocked ? true : false;
			
			bool isLocked = false;
			var result = BCExclusiveRecord.IsCallerLockings(lockHolderEntity, lockTargetKeys, isGetAllLockedRecord);

            // Any non-Success status leaves isLocked false, so a failed query produces the "not
            // locked" constraint error.
            if (result.Status == BusinessStatus.Success)
            {
                isLocked = result.BusinessValue;
            }

            if (!isLocked)
			{
				var errorMessage = this.m_ErrorMessage;
				// Only the default template has {0} filled; a custom message is passed as given.
				// For example, an empty EntityName becomes "データ".
				if (errorMessage == ErrorMessage)
				{
					var targetName = methodContext.EntityName;
					if (String.IsNullOrEmpty(targetName))
						targetName = "データ";
					errorMessage = String.Format(errorMessage, targetName);
				}
				// The failure is recorded on the context instead of thrown, so Check returns
				// normally.
				methodContext.SetConstraintError(this.m_ErrorCode, errorMessage);
			}
		}
	}
}
