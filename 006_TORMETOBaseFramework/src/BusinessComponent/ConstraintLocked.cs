/*
 * Verifies, before a write, that the caller currently holds the record lock, and adds a constraint
 * error to the method context when it does not. When AllIdLocked is false, Check computes a single
 * key from the context type. When AllIdLocked is true, it skips the key and asks for a check over
 * all records of the compound input. The question goes to BCExclusiveRecord.IsCallerLocking as a
 * BEExclusiveRecord carrying the context's lock name and the key. A call whose status is not OK is
 * treated the same as not locked.
 */
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 正しくロックがされていることを示す。
    /// </summary>
	public sealed class ConstraintLocked : IBusinessConstraint
    {
        private const string ErrorCode = "005";
        /// <summary>
        /// Built with Environment.NewLine, so it is static readonly rather than const; Check
        /// compares against it with == by string value.
        /// </summary>
        private static readonly string ErrorMessage = "登録しようとしている{0}はロックされていません。" + Environment.NewLine + "意図しないで同時書き込みが発生する可能性があります。";

        /// <summary>
        /// ロック確認制約オブジェクトを初期化
        /// </summary>
        public ConstraintLocked() : this(ErrorCode) { }

        /// <summary>
        /// ロック確認制約オブジェクトを初期化
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        public ConstraintLocked( string errorCode ) : this( errorCode, null ) { }

        private string m_ErrorCode = ErrorCode;

        private string m_ErrorMessage = ErrorMessage;

        /// <summary>
        /// ロック確認制約オブジェクトを初期化
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="errorMessage">エラーメッセージ</param>
        public ConstraintLocked( string errorCode, string errorMessage )
        {
            if ( string.IsNullOrEmpty( errorCode ) )
            {
                throw new ArgumentException( "エラーコードを指定する必要があります。" );
            }
            m_ErrorCode = errorCode;
            if ( !string.IsNullOrEmpty( errorMessage ) )
            {
                m_ErrorMessage = errorMessage;
            }
        }

        #region プロパティ

        /// <summary>
        /// 複合InDto全てのレコードのロック確認を行う。<br></br>
        /// 複合InDto指定でInsert、複合InDto指定のMerge等の場合に有効。
        /// </summary>
		public bool AllIdLocked { get; set; }

        #endregion

        #region IBusinessConstraint メンバ

        void IBusinessConstraint.Check( BCMethodContext methodContext )
        {
            BCMasterMethodContext masterContext = methodContext as BCMasterMethodContext;
            BCMultipleKeyEntityMethodContext multipleKeyContext = methodContext as BCMultipleKeyEntityMethodContext;
            MultipleKey lockKey = MultipleKey.Empty;
            string entityName = methodContext.EntityName;
            if ( masterContext != null && string.IsNullOrEmpty( masterContext.MasterName ) == false )
            {
                entityName = masterContext.MasterName;
            }

            // Key derivation takes the master context first, then the multiple-key context, then
            // the single target ID; an all-records check leaves the key as MultipleKey.Empty.
            if ( !AllIdLocked )
            {
                if ( masterContext != null )
                {
                    lockKey = masterContext.GetLockTargetKey();
                }
                else if ( multipleKeyContext != null )
                {
                    lockKey = multipleKeyContext.GetTargetMultipleKey();
                }
                else
                {
                    lockKey = new MultipleKey(methodContext.GetTargetId());
                }
                // An invalid key throws rather than producing a constraint error.
                if ( lockKey == MultipleKey.Empty || lockKey.Validate() == false )
                {
                    throw new TormetoBCException( "IDが0以下であるか空の複合主キーでレコードロックへの確認を実行することはできません。" );
                }
            }

            BEExclusiveRecord record = new BEExclusiveRecord();
            // The property is read once here, so the flag sent with the request matches the branch
            // taken above.
            bool allIdLocked = AllIdLocked;
            bool isCallerLocking = false;
            record.Name = methodContext.LockName;
            record.TargetMultipleKey = lockKey;
            // A status other than OK leaves isCallerLocking false, so a failed query reports the
            // same error as a missing lock.
            BusinessBoolResult ret = new BCExclusiveRecord().IsCallerLocking( record, allIdLocked );
            if ( ret.Status == BusinessStatus.OK )
            {
                isCallerLocking = ret.BusinessValue;
            }

            if ( !isCallerLocking )
            {
                string fixeErrorMessage = m_ErrorMessage;
                // Only the unchanged default message receives the entity name as {0}.
                if ( fixeErrorMessage == ErrorMessage )
                {
                    fixeErrorMessage = string.Format( fixeErrorMessage, entityName );
                }
                methodContext.SetConstraintError( m_ErrorCode, fixeErrorMessage );
            }
        }

        #endregion
    }
}
