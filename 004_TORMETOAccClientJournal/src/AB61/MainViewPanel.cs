/*
 * Implements the received-journal control interfaces with a panel that holds no data. Every query
 * reports no selection, no neighbours, no out-of-period tax class and no error. Every command
 * returns at once without effect, so callers can use it wherever the interface is expected without
 * anything changing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// 受入日記帳のメインビュー（口座ごとの受入仕訳一覧）。
    /// </summary>
    public class MainViewPanel : UserControlBase, IReceivedJournalControl, ISetTargetValue<IEnumerable<BEReceivedJournal>>
    {
        public event EventHandler<EventArgs> ClickTable;
        public event EventHandler<RequestInputEventArgs> RequestInputReceivedJournal;
        public event EventHandler<SelectedRowChangedEventArgs> SelectedRowChanged;
        public ContextMenuStrip TableContextMenuStrip { get; set; }
        /// <summary>
        /// Always null, so a caller reading the selection gets nothing even after SetTargetValues.
        /// </summary>
        public BEReceivedJournal SelectedEntity => null;
        public bool CanDisplayNextAccountJournal => false;
        public bool CanDisplayPreviousAccountJournal => false;
        /// <summary>
        /// A new instance is built on each read, and it allows moving to neither neighbour.
        /// </summary>
        public NeighborMovable NeighborDetailMovable => new NeighborMovable(false, false);
        public bool ExistsUseOutOfPeriodTaxClass => false;
        public string UseOutOfPeriodTaxClassMessage => string.Empty;
        public string ErrorMessage => string.Empty;
        public bool HasError => false;
        public void Initialize(IClientProcess clientInfo, IRelationalMaster relationalMaster, SourceDetailType sourceDetailType) { }
        public void RefreshRelationalMaster(IRelationalMaster relationalMaster) { }
        public void ChangeSourceDetailType(SourceDetailType sourceDetailType) { }
        public void FocusError() { }
        /// <summary>
        /// The given journals are neither stored nor displayed.
        /// </summary>
        public void SetTargetValues(IEnumerable<BEReceivedJournal> target) { }
        /// <summary>
        /// Returns null whether the next or the previous journal is asked for.
        /// </summary>
        public BEReceivedJournal SelectNeighborJournal(bool requiredNext) => null;
        public void DisplayPreviousAccountJournal() { }
        public void DisplayNextAccountJournal() { }
        public void FocusAccountComboBox() { }
        internal void ChangeBuGroup(ClientProcessInfo clientInfo, ClientDataSource dataSource) { }
    }
}
