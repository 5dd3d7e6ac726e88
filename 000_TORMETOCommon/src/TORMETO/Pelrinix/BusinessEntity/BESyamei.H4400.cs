using System.Collections.Generic;

namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESyamei
    {
        /// <summary>納品書の自社名（登録の順）</summary>
        public List<BESyameiDetail> Nohinsyo { get; set; } = new List<BESyameiDetail>();
    }
}
