/*
 * Three constraint checks for the backup-code component. Each reads
 * BCCommonSystemUserBackupCodeMethodContext through an as cast, so they work only with that
 * context type. Two of them report failure by throwing TormetoBCException, while the existence
 * check records error 300 on the context instead.
 */
using System;
using TORMETO.BusinessComponent;


namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 対象システムユーザーIDの妥当性チェック
    /// </summary>
    internal class SystemUserBackupCodeExceptionConstraintTargetUserId : IBusinessConstraint
    {
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            string targetUserId = (methodContext as BCCommonSystemUserBackupCodeMethodContext).TargetUserId;
            try
            {
                // A validation error from the entity layer is rethrown as TormetoBCException with
                // the same message.
                BECommonSystemUserBackupCode.ValidateUserId(targetUserId, true, null);
            }
            catch (TormetoBEException exp)
            {
                throw new TormetoBCException(exp.Message);
            }
        }
    }

    /// <summary>
    /// 対象システムユーザーIDとログオンユーザーIDの一致チェック
    /// </summary>
    internal class SystemUserBackupCodeExceptionConstraintUserId : IBusinessConstraint
    {
        private const string ErrorMessage = "指定したシステムユーザーID '{0}' が、ログオンユーザーのシステムユーザーID '{1}' と一致しません。({2})";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            var mtc = methodContext as BCCommonSystemUserBackupCodeMethodContext;
            var bpc = CallContextAccessor.GetBPContext();
            // The comparison is ordinal and ignores case, so "Admin" and "admin" match. The
            // message includes both ids and the context's ExceptionErrorCode.
            if (!string.Equals(mtc.TargetUserId, bpc.LogOnUserId, StringComparison.OrdinalIgnoreCase))
            {
                throw new TormetoBCException(string.Format(ErrorMessage, mtc.TargetUserId, bpc.LogOnUserId, methodContext.ExceptionErrorCode));
            }
        }
    }

    /// <summary>
    /// 対象システムユーザーのバックアップコードの存在チェック
    /// </summary>
    internal class SystemUserBackupCodesConstraintExist : IBusinessConstraint
    {
        private const string ErrorCode = "300";
        private const string ErrorMessage = "要求されたユーザーのシステムユーザーバックアップコードは存在しません。他のユーザーに削除された可能性があります。";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            var mtc = methodContext as BCCommonSystemUserBackupCodeMethodContext;
            string targetUserId = mtc.TargetUserId;

            var cond = new BECommonSystemUserBackupCodeCondition();
            cond.SystemUserId = targetUserId;
            // This replaces any Condition already on the context before Find runs.
            mtc.Condition = cond;

            if (mtc.Find().Count == 0)
            {
                methodContext.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
    }
}
