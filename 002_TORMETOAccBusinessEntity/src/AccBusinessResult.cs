/*
 * Internal BusinessResult variant that also carries an ExclusiveLockUser string, set by callers.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;

    internal class AccBusinessResult : BusinessResult
    {
        public AccBusinessResult()
        {
        }

        public String ExclusiveLockUser
        {
            get; set;
        }
    }
}
