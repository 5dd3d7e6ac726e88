using System.Collections.Generic;

namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BEInputMIT
    {
        /// <summary>明細（商品の行、行番号順）</summary>
        public List<BEInputMITD> InputMITDList { get; set; } = new List<BEInputMITD>();
    }
}
