/*
 * Result wrapper for a single API slip, adding an inner status. Target starts as a newly
 * constructed slip rather than null.
 */
using System.Xml.Serialization;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    [XmlType("BusinessEntityResultOfBEInputSlip")]
    public class BEInputSlipResultForApi : BusinessEntityResult<BEInputSlipForApi>
    {
        public BEInputSlipResultForApi(): base()
        {
            this.Target = new BEInputSlipForApi();
        }

        /// <summary>内部ステータス</summary>
        public BusinessStatus InnerStatus { get; set; }
    }
}
