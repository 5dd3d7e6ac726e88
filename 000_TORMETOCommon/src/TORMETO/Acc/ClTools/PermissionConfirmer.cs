/*
 * Asks the server for the permissions on one program and reports failure when an entry of the
 * given permission type is Denied. Each Execute call goes to the server again with the stored
 * caller and program IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 他の処理（マスタの登録画面など）を開く前に、ログオン利用者がその処理で操作の権限を持つかを確かめます。
    /// </summary>
    public class PermissionConfirmer
    {
        private readonly string m_ProgramId;
        private readonly string m_PermType;
        private readonly string m_CallerId;

        /// <param name="programId">確かめる処理の ID（A1G0 など）</param>
        /// <param name="permType">権限の種類（save など）</param>
        /// <param name="callerId">呼び出し元 ID</param>
        public PermissionConfirmer(string programId, string permType, string callerId)
        {
            m_ProgramId = programId;
            m_PermType = permType;
            m_CallerId = callerId;
        }

        /// <summary>
        /// 権限を確かめます。処理の権限に「禁止」とあるとき、または権限を読めないときは Success が false で、ErrorMessage に理由が入ります。
        /// </summary>
        public PermissionConfirmResult Execute()
        {
            BusinessEntityResult<List<BECommonProgramLevelPerm>> result = CPCommonProgramLevelFactory.Create().GetProgramPermissons(m_CallerId, m_ProgramId);
            if (result.Status != BusinessStatus.Success || result.Target == null)
            {
                // A failed call or a missing list counts as no permission. The server's message is
                // used when it has one; otherwise a fixed message is used.
                return new PermissionConfirmResult(false, string.IsNullOrEmpty(result.ErrorMessage) ? "権限を確認できないため実行できません。" : result.ErrorMessage);
            }
            // Type names match ignoring case, so Save and save are the same. A type with no entry,
            // or with any value other than Denied, counts as allowed.
            bool denied = result.Target.Any(perm => string.Equals(perm.PermType, m_PermType, StringComparison.OrdinalIgnoreCase) && perm.PermValue == PermValueType.Denied);
            return denied ? new PermissionConfirmResult(false, "権限がないため実行できません。") : new PermissionConfirmResult(true, string.Empty);
        }
    }
}
