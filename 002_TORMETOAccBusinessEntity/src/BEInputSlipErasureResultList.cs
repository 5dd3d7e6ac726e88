/*
 * Defines a per-slip erasure result that carries an extra inner status. Also defines a list result
 * whose Target starts as an empty list of them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// The same XML type name is used by BEInputSlipResultForApi.
    /// </summary>
    [XmlType("BusinessEntityResultOfBEInputSlip")]
    public class ErasureResult : BusinessEntityResult<BEInputSlipErasure>
    {
        /// <summary>内部ステータス</summary>
        public BusinessStatus InnerStatus { get; set; }
        
        public ErasureResult()
        {
        }
    }

    public class BEInputSlipErasureResultList : BusinessEntityResult<List<ErasureResult>> { 

        public BEInputSlipErasureResultList()
        {
            this.Target = new List<ErasureResult>();
        }
    }
}
