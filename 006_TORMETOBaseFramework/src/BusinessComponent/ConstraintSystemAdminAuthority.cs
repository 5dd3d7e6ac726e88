/*
 * Constraint that requires the logged-on user to be at the system-user level and records error 008
 * otherwise. Unless MustRequired is set, the check is skipped while system admin authority is
 * Limited. With allowLogOnUser, a context that modifies a system user also passes when the target
 * user is the logged-on user.
 */
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システム管理者権限拘束クラス
    /// </summary>
    internal class ConstraintSystemAdminAuthority : IBusinessConstraint
    {
        /// <summary>
        /// エラーコード。
        /// </summary>
        private const string ErrorCode = "008";

        /// <summary>
        /// エラーメッセージ。
        /// </summary>
        private const string ErrorMessage = "システム管理者としての権限がないので、この操作を実行することができません。";

        /// <summary>
        /// ログオンしたのが管理対象ユーザなら無条件に許可するなら True。
        /// </summary>
        private bool m_AllowLogOnUser;

        /// <summary>
        /// ログオン中の共通システムユーザに対して、この拘束を実行する場合はTrue。
        /// </summary>
        public bool MustRequired
        {
            get;
            set;
        }

        /// <summary>
        /// システム管理者権限が制限されている場合、この拘束の判定の影響が及ばれないと、True
        /// </summary>
        public bool IgnoreIfSystemAdminLimited
        {
            get;set;
        }

        /// <summary>
        /// The parameterless constructor leaves m_AllowLogOnUser false, so the self-edit exemption
        /// is off.
        /// </summary>
        public ConstraintSystemAdminAuthority()
        {
        }
        public ConstraintSystemAdminAuthority(bool allowLogOnUser)
        {
            m_AllowLogOnUser = allowLogOnUser;
        }

        /// <summary>
        /// 拘束の実施。
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // With MustRequired false and authority Limited, the method returns without recording
            // any error.
            if (!MustRequired && BCCommonFactory.Instance.CreateBCCommonSystemInternal().GetSystemAdminAuthority_Internal() == SystemAdminAuthority.Limited)
            {
                return;
            }
            ILogOnUserFinder logOnFinder = methodContext as ILogOnUserFinder;
            ISystemUserModifiable sysUser = methodContext as ISystemUserModifiable;
            
            BECommonSystemUser beUser = null;
            if (logOnFinder.RetrieveLogOnUser())
            {
                beUser = logOnFinder.LogOnUser;
                // The exemption applies only when it is enabled and the context implements
                // ISystemUserModifiable.
                if (this.m_AllowLogOnUser && sysUser != null)
                {                    
                    string userId = null;

                    // The target entity's UserId takes precedence, and TargetUserId is used when
                    // no entity is set.
                    if (sysUser.Target != null)
                    {
                        userId = sysUser.Target.UserId;
                    }
                    else
                    {
                        userId = sysUser.TargetUserId;
                    }

                    // The IDs are compared with the context's SystemAreaCollation, and a match
                    // passes regardless of the user's level.
                    if (beUser != null && beUser.EqualsUserId(userId, sysUser.SystemAreaCollation))
                    {
                        return;
                    }
                }
            }
            // A failed retrieval leaves beUser null, which fails just like a user below the system
            // level.
            if (beUser == null || beUser.AppUserLevel != SystemUserLevel.SystemUser)
            {
                methodContext.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
    }
}
