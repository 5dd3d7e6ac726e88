/*
 * Fails a write unless the caller currently holds the exclusive lock for the target. Check
 * resolves the target key from the context type, unless AllIdLocked is set. It then builds a
 * BEExclusiveRecord from LockName and that key and asks the exclusive-record component from
 * BCCommonFactory whether the caller is locking it. Anything other than a successful true result
 * throws TormetoBCException.
 */
using TORMETO.BaseFramework.BusinessComponent.Utilities;
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public sealed class ExceptionConstraintLocked : IBusinessConstraint
    {
        /// <summary>
        /// Readonly rather than const because the text embeds Environment.NewLine. Check compares
        /// against it so that only the default message gets the error code put into {0}.
        /// </summary>
        private readonly String ErrorMessage;

        private String m_ErrorMessage;

        /// <summary>
        /// 対象のキーを特定せずにロックを確認するかどうかを示す値を取得または設定します。
        /// </summary>
        public bool AllIdLocked { get; set; }


        public ExceptionConstraintLocked() : this(null) { }

        public ExceptionConstraintLocked(String errorMessage)
        {
            this.ErrorMessage = "登録しようとしているデータはロックされていません。" + Environment.NewLine
                + "意図しないで同時書き込みが発生する可能性があります。({0})";
            this.m_ErrorMessage = this.ErrorMessage;
            if (!String.IsNullOrEmpty(errorMessage))
            {
                m_ErrorMessage = errorMessage;
            }
        }

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCMasterMethodContext context = methodContext as BCMasterMethodContext;
            BCMultipleKeyEntityMethodContext keyContext = methodContext as BCMultipleKeyEntityMethodContext;

            // Stays MultipleKey.Empty when AllIdLocked is true, and is then passed unchanged to
            // the lock query together with allIdLocked.
            MultipleKey targetKey = MultipleKey.Empty;

            //全てのIDがロックされているかを確認する場合は諸々の取得を省略します。
            if (this.AllIdLocked == false)
            {
                if (context != null)
                {
                    targetKey = context.GetLockTargetKey();
                }
                else if (keyContext != null)
                {
                    targetKey = keyContext.GetTargetMultipleKey();
                }
                else
                {
                    targetKey = new MultipleKey(methodContext.GetTargetId());
                }

                //複合主キーが空だった場合はエラーとみなして処理を終了する。
                if ((targetKey == MultipleKey.Empty) || (targetKey.Validate() == false))
                {
                    // An Empty key, or one whose Validate returns false, stops the check before
                    // any lock query is made.
                    throw new TormetoBCException("IDが0以下であるか空の複合主キーでレコードロックへの確認を実行することはできません。");
                }
            }

            //排他制御ユーザー情報を取得する
            BEExclusiveRecord exclusiveRecord = new BEExclusiveRecord();
            bool allIdLocked = this.AllIdLocked;
            bool isLocked = false;

            //ロック名とターゲットキーをセットする
            exclusiveRecord.Name = methodContext.LockName;
            exclusiveRecord.TargetMultipleKey = targetKey;

            BusinessBoolResult lockResult = BCCommonFactory.Instance.CreateBCExclusiveRecord().IsCallerLocking(
                exclusiveRecord, allIdLocked);

            // A non-success status leaves isLocked false, so a failed lock query is reported the
            // same way as an unlocked record.
            if (lockResult.Status == BusinessStatus.Success)
            {
                isLocked = lockResult.BusinessValue;
            }

            //レコードがロックされていなかった場合は失敗
            if (!isLocked)
            {
                String errorMessage = m_ErrorMessage;
                if (errorMessage == ErrorMessage)
                {
                    errorMessage = String.Format(errorMessage, methodContext.ExceptionErrorCode);
                }
                throw new TormetoBCException(errorMessage);
            }

        }

    }
}
