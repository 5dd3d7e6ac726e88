using TORMETO.Controls;

namespace TORMETO.EITool.Client.ReceivedEInvoice {
    public partial class MainTable : TormetoTable {
        /// <summary>
        /// The designer-generated setup runs after the base TormetoTable construction.
        /// </summary>
        public MainTable() {
            InitializeComponent();
        }
    }
}
