/*
 * Internal BusinessEntityResult variant for reference-type payloads that also carries an
 * ExclusiveLockUser string.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;

    internal class AccBusinessEntityResult<T> : BusinessEntityResult<T>
        where T : class
    {
        public AccBusinessEntityResult()
        {
        }

        public String ExclusiveLockUser
        {
            get; set;
        }
    }
}
