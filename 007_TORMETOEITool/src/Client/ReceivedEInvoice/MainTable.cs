using TORMETO.Controls;

namespace TORMETO.EITool.Client.ReceivedEInvoice {
    public partial class MainTable : TormetoTable {
        /// <summary>
        /// Nothing beyond the base TormetoTable construction happens here.
        /// </summary>
        public MainTable() {
        }
    }
}
