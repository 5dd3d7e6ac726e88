/*
 * BusinessResult that also returns lists of BEKmk and BEHojo; both are null until a caller sets
 * them.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System.Collections.Generic;

    public class BusinessKmkHojoResult : BusinessResult
    {
        public BusinessKmkHojoResult()
        {
        }

        public List<BEKmk> KmkList
        {
            get; set;
        }

        public List<BEHojo> HojoList
        {
            get; set;
        }
    }
}
