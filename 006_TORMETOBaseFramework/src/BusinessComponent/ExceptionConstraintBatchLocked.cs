/*
 * Rejects a batch operation unless the caller holds the exclusive locks it needs. The context must
 * implement ISupportBatchLock. The keys to check come either from that context or, when
 * AllIdLocked is set, from a single Empty key covering the whole lock name. The lock check goes to
 * the IBCExclusiveRecord given at construction, or to one from the common factory when none was
 * given. Any result other than a confirmed lock throws TormetoBCException.
 */
using TORMETO.BaseFramework.BusinessEntity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// オブジェクトのロック状態を判定し、業務制約違反の例外を発生させます。
    /// </summary>
    public sealed class ExceptionConstraintBatchLocked : IBusinessConstraint
    {
        /// <summary>
        /// 例外として発生されるエラーメッセージ
        /// </summary>
        private readonly string m_DefaultErrorMessage = "登録しようとしているデータはロックされていません。" 
            + Environment.NewLine + "意図しないで同時書き込みが発生する可能性があります。({0})";

        /// <summary>
        /// 例外として発生されるエラーメッセージ
        /// </summary>
        private readonly string m_ErrorMessage;

        /// <summary>
        /// インスタンス生成時に指定された IBCExclusiveRecord インターフェイス
        /// </summary>
        private readonly IBCExclusiveRecord m_BCExclusiveRecord;

        /// <summary>
        /// エラーメッセージに規定値を使用し、インスタンスを生成します。
        /// </summary>
        public ExceptionConstraintBatchLocked()
            : this((string)null)
        {
        }
        /// <summary>
        /// 指定したエラーメッセージを使用し、インスタンスを生成します。
        /// </summary>
        /// <param name="errorMessage">例外メッセージ</param>
        public ExceptionConstraintBatchLocked(string errorMessage)
            : this(errorMessage, (IBCExclusiveRecord)null)
        {
        }

        /// <summary>
        /// 指定したエラーメッセージを使用し、インスタンスを生成します。
        /// </summary>
        /// <param name="errorMessage">例外メッセージ</param>
        public ExceptionConstraintBatchLocked(string errorMessage, IBCExclusiveRecord beExclusiveRecord)
        {
            // The default is assigned first, so null or empty input leaves the formattable default
            // in place.
            m_ErrorMessage = m_DefaultErrorMessage;
            if (!string.IsNullOrEmpty(errorMessage))
            {
                m_ErrorMessage = errorMessage;
            }
            // This may stay null, in which case Check creates a component from the factory on
            // every call.
            m_BCExclusiveRecord = beExclusiveRecord;
        }

        /// <summary>
        /// <para>対象が一致する複数レコードを削除する場合、
        /// 一括対象が１つでもロックされていなければ例外を発生させるように設定できます。</para>
        /// <para>このプロパティを true に設定した場合、
        /// ISupportBatchLock インターフェイスの GetLockTargetKeys メソッドの戻り値は参照しないで、
        /// オブジェクト名のデータをロック解除する例外を発生させます。</para>
        /// </summary>
        public bool AllIdLocked { get; set; }

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            ISupportBatchLock batchLockContext = methodContext as ISupportBatchLock;
            if (batchLockContext == null)
            {
                throw new InvalidOperationException("BCMethodContext 派生クラスが ISupportBatchLock インターフェイスを実装していません。");
            }
            // The single Empty key is sent only when AllIdLocked is true; otherwise the list is
            // replaced below.
            List<MultipleKey> keyList = new List<MultipleKey>();
            keyList.Add(MultipleKey.Empty);
            if (!AllIdLocked)
            {
                keyList = batchLockContext.GetLockTargetKeys();
                // An empty list, a null entry, an Empty key or a key that fails Validate stops the
                // check. This keeps per-key checks from being confused with the whole-name check.
                if (!keyList.Any() || keyList.Contains(null)
                    || keyList.Any(x => (x == MultipleKey.Empty || !x.Validate())))
                {
                    throw new TormetoBCException("複合主キーのリストが空であるか、不正な複合主キーを含むリストでレコードロックの確認を実行することはできません。");
                }
            }
            bool allIdLocked = AllIdLocked;
            BEExclusiveRecord beExclusiveRecord = new BEExclusiveRecord() { Name = methodContext.LockName };
            // The lock name comes from the method context, so the same key list can refer to
            // different lock spaces.
            BusinessBoolResult isCallerLokingsResult = (m_BCExclusiveRecord ?? BCCommonFactory.Instance.CreateBCExclusiveRecord())
                .IsCallerLockings(beExclusiveRecord, keyList, allIdLocked);
            bool IsCallerLokings = false;
            // A status other than Successed is treated as not locked, so a failed lookup also ends
            // in the exception below.
            if (isCallerLokingsResult.Status == BusinessStatus.Successed) { IsCallerLokings = isCallerLokingsResult.BusinessValue; }
            if (!IsCallerLokings)
            {
                string errorMessage = m_ErrorMessage;
                // Only the untouched default is formatted with ExceptionErrorCode; a custom
                // message is thrown as given.
                if (errorMessage == m_DefaultErrorMessage)
                {
                    errorMessage = string.Format(errorMessage
                        , methodContext.ExceptionErrorCode);
                }
                throw new TormetoBCException(errorMessage);
            }
        }
    }
}
