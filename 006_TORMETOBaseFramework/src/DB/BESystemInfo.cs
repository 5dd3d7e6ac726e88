/*
 * Serializable entity holding a local database identifier as a Guid and a data version string.
 */
namespace TORMETO.BaseFramework.DB
{
    using System;

    [Serializable]
    internal class BESystemInfo : BusinessEntityBase
    {
        [ToStringParameter]
        public Guid LocalDbId
        {
            get;
            set;
        }
        [ToStringParameter]
        public string DataVersion
        {
            get;
            set;
        }
    }
}
