/*
 * Shows a resizable dialog where the user picks either all bank-account or card records from a
 * relational master, or a hand-picked subset of them, and hands the choice back through
 * SelectedType and SelectedIds. The constructor uses the source detail type to choose the columns,
 * the sort menu and the comparer. OnLoad closes the dialog if there is nothing to show, and
 * otherwise restores the window size, sort column, column widths and partial-match flag from the
 * roaming user profile. OnShown then fills and selects the list. After that, the search box
 * filters rows by the current sort column, and the radio buttons switch between all and manual
 * selection. The m_Initializing and m_ProcessingEvent flags keep event handlers quiet during setup
 * and during programmatic changes. The OK button collects the ids, and OnClosed writes the profile
 * back, but only if it was loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

using ReceivedJournal = TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// Derives from TormetoDialog and overrides its ClickOkButton, so the ids are gathered before
    /// the base OK handling runs.
    /// </summary>
    public class AccountSelectRefDialog : TormetoDialog
    {
        #region フィールド

        /// <summary>
        /// Fixed at construction; it picks bank or card for the columns, comparer, profile section,
        /// item creation and filtering.
        /// </summary>
        private readonly ReceivedJournal.SourceDetailType m_SourceDetailType;
        private readonly IClientProcess m_ClientInfo;
        private readonly IRelationalMaster m_RelationalMaster;
        /// <summary>
        /// Shared by ListView.ListViewItemSorter and by the explicit List.Sort lambdas, which read
        /// its SortType and CollationType, so rebuilt lists and header-click sorts use the same
        /// key.
        /// </summary>
        private readonly ListViewSorter m_ListViewSorter;
        /// <summary>
        /// Set around programmatic changes so that SelectedValueChanged and SelectedIndexChanged do
        /// not rebuild or re-switch in response to each other.
        /// </summary>
        private bool m_ProcessingEvent;
        /// <summary>
        /// Stays true until the end of OnShown; the radio, list-selection and check box handlers
        /// return early while it is set.
        /// </summary>
        private bool m_Initializing = true;
        /// <summary>
        /// Set only after LoadProfile finishes in OnLoad, so a dialog closed early for lack of data
        /// never writes its profile.
        /// </summary>
        private bool m_IsLoadedProfile;
        /// <summary>
        /// Assigning -2 to ColumnHeader.Width makes WinForms size the column to fit its header; it
        /// is also the default when no width is stored.
        /// </summary>
        private const int ColumnHeaderWidthAutoAdjustValue = -2;
        /// <summary>
        /// Stored widths are pixels divided by the unit width and multiplied by 10, e.g. 120 px
        /// with a unit width of 6 is saved as 200 and loaded back as 200*6/10 = 120.
        /// </summary>
        private const int ColumnHeaderWidthCoefficient = 10;
        /// <summary>
        /// Expected text length once an IME composition lands; TextChanged skips filtering while
        /// the text is still shorter than this.
        /// </summary>
        private int m_SearchTextCount = 0;
        /// <summary>
        /// Backing field of SortColumn; the constructor writes it directly so that UpdateUI has a
        /// header text before the profile is applied.
        /// </summary>
        private ColumnHeader m_SortColumn;

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// Starts as the caller's value, follows the radio buttons while the dialog is open, and is
        /// set again in ClickOkButton.
        /// </summary>
        public AccountSelectType SelectedType { get; private set; }
        /// <summary>
        /// Starts as an array copy of the caller's ids; ClickOkButton replaces it with the ids
        /// chosen in the list.
        /// </summary>
        public IEnumerable<int> SelectedIds { get; private set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// InitializeComponent must run before anything else touches the designer controls, and the
        /// sorter must exist before InitializeControl assigns it to the list.
        /// </summary>
        public AccountSelectRefDialog(ReceivedJournal.SourceDetailType sourceDetailType,
                                      IClientProcess clientInfo,
                                      IRelationalMaster relationalMaster,
                                      AccountSelectType selectType,
                                      IEnumerable<int> selectedIds)
        {
            // Only the reference arguments are checked; the two enum arguments cannot be null.
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, clientInfo, relationalMaster, selectedIds);

            InitializeComponent();

            m_SourceDetailType = sourceDetailType;
            m_ClientInfo = clientInfo;
            m_RelationalMaster = relationalMaster;
            // The comparer is fixed to the source type here; the sorter's SortType keeps its
            // default (BankName) until a sort column is applied.
            m_ListViewSorter = new ListViewSorter(m_ClientInfo.CallReceiver.Collation, GetComparer(sourceDetailType));
            SelectedType = selectType;
            // ToArray takes a snapshot, so later changes to the caller's sequence do not alter the
            // preselection.
            SelectedIds = selectedIds.ToArray();
            InitializeControl(sourceDetailType);
            // After InitializeControl this is the first column of the chosen set (bank name or
            // card company); it bypasses the setter, so no sort marking or menu update happens
            // until LoadProfile.
            m_SortColumn = ListView.Columns[0];
        }

        /// <summary>
        /// Any source type other than BankAccount gets the card comparer, matching the same two-way
        /// split in ProfileKey and item creation.
        /// </summary>
        private IEntityComparer GetComparer(ReceivedJournal.SourceDetailType sourceDetailType)
        {
            if (sourceDetailType == ReceivedJournal.SourceDetailType.BankAccount)
            {
                return new MLBankComparer();
            }

            return new MLCardComparer();
        }

        private void InitializeControl(ReceivedJournal.SourceDetailType sourceDetailType)
        {
            // Clearing the text raises TextChanged, which re-filters with an empty string and so
            // restores the full list in manual mode.
            FindToolStripTextBox.TextBox.StopSearch += (sender, args) =>
            {
                FindToolStripTextBox.Text = string.Empty;
            };

            // The designer adds four blank placeholder items; they are replaced by two whose Tag
            // holds the AccountSelectType that the handlers cast SelectedValue back to.
            MultiRadioButton.ItemList.Clear();
            MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(0, "全口座") { Tag = AccountSelectType.All });
            MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(0, "口座選択") { Tag = AccountSelectType.Manual });
            MultiRadioButton.SelectedValue = SelectedType;

            // Every header Tag must hold a ColumnInfo (profile width key and sort key), because
            // LoadProfile, SaveProfile, ColumnClick and FilterItem cast Tag without checking.
            ColumnHeaderBankName.Tag = new ColumnInfo(ProfileKey.ColumnBankNameWidth, SortColumnType.BankName);
            ColumnHeaderBranchName.Tag = new ColumnInfo(ProfileKey.ColumnBranchNameWidth, SortColumnType.BranchName);
            ColumnHeaderDepositType.Tag = new ColumnInfo(ProfileKey.ColumnDepositTypeWidth, SortColumnType.DepositType);
            ColumnHeaderNumber.Tag = new ColumnInfo(ProfileKey.ColumnNumberWidth, SortColumnType.Number);
            ColumnHeaderCardType.Tag = new ColumnInfo(ProfileKey.ColumnCardTypeWidth, SortColumnType.CardType);
            ColumnHeaderCardName.Tag = new ColumnInfo(ProfileKey.ColumnCardNameWidth, SortColumnType.CardName);

            // The designer puts all six columns in the list; only the set for this source type is
            // kept. The position of each menu item is what SaveProfile stores as SortColumnIndex.
            ToolStripDropDownButtonSortOrder.DropDownItems.Clear();
            ListView.Columns.Clear();
            if (sourceDetailType == ReceivedJournal.SourceDetailType.BankAccount)
            {
                ToolStripDropDownButtonSortOrder.DropDownItems.AddRange(new ToolStripItem[]
                {
                    new ToolStripMenuItem("銀行名") { Tag = ColumnHeaderBankName, Checked = true },
                    new ToolStripMenuItem("支店名") { Tag = ColumnHeaderBranchName },
                    new ToolStripMenuItem("口座種別") { Tag = ColumnHeaderDepositType },
                    new ToolStripMenuItem("口座番号") { Tag = ColumnHeaderNumber }
                });
                ListView.Columns.AddRange(new[] { ColumnHeaderBankName, ColumnHeaderBranchName, ColumnHeaderDepositType, ColumnHeaderNumber });
            }
            else
            {
                ToolStripDropDownButtonSortOrder.DropDownItems.AddRange(new ToolStripItem[]
                {
                    new ToolStripMenuItem("会社名") { Tag = ColumnHeaderCardType, Checked = true },
                    new ToolStripMenuItem("カード名") { Tag = ColumnHeaderCardName }
                });
                ListView.Columns.AddRange(new[] { ColumnHeaderCardType, ColumnHeaderCardName });
            }

            ControlTool.ScaleByDpi(ListView);
            ListView.ListViewItemSorter = m_ListViewSorter;
        }

        #endregion

        #region Private定数

        /// <summary>
        /// The first four kinds apply only to bank rows and the last two only to card rows; each
        /// comparer throws for kinds that are not its own.
        /// </summary>
        private enum SortColumnType
        {
            BankName,
            BranchName,
            DepositType,
            Number,
            CardType,
            CardName
        }

        /// <summary>
        /// Entry names inside a profile section; banks and cards use separate sections, so each
        /// keeps its own window size, widths and sort choice.
        /// </summary>
        private static class ProfileKey
        {
            public const string WindowSize = "WindowSize";
            public const string SortColumnIndex = "SortColumnIndex";
            public const string IsContainPartly = "IsContainPartly";

            public const string ColumnBankNameWidth = "ColumnBankNameWidth";
            public const string ColumnBranchNameWidth = "ColumnBranchNameWidth";
            public const string ColumnDepositTypeWidth = "ColumnDepositTypeWidth";
            public const string ColumnNumberWidth = "ColumnNumberWidth";
            public const string ColumnCardTypeWidth = "ColumnCardTypeWidth";
            public const string ColumnCardNameWidth = "ColumnCardNameWidth";

            /// <summary>
            /// Any source type other than BankAccount maps to the card section.
            /// </summary>
            public static string GetSectionName(ReceivedJournal.SourceDetailType sourceDetailType)
            {
                if (sourceDetailType == ReceivedJournal.SourceDetailType.BankAccount)
                {
                    return "MultiSelectRefDialog_MLBankSetting";
                }

                return "MultiSelectRefDialog_MLCardSetting";
            }
        }

        #endregion

        #region ListViewColumn設定

        /// <summary>
        /// Attached to each ColumnHeader.Tag to link the column to its profile width key and the
        /// sort kind used for ordering and filtering.
        /// </summary>
        private struct ColumnInfo
        {
            public SortColumnType SortType { get; }
            public string KeyName { get; }

            public ColumnInfo(string keyName, SortColumnType sortType)
            {                
                KeyName = keyName;
                SortType = sortType;
            }
        }

        #endregion

        #region 並び替え

        #region ListViewItemSorter

        /// <summary>
        /// Compares ListViewItems by the entities in their Tag through Comparer. ColumnIndex only
        /// guards the subitem count; the actual key comes from SortType, and Order sets the
        /// direction.
        /// </summary>
        private class ListViewSorter : IComparer
        {
            public int ColumnIndex { get; set; } = 0;
            public SortOrder Order { get; set; } = SortOrder.Ascending;
            public DatabaseCollationType CollationType { get; }
            public IEntityComparer Comparer { get; }
            public SortColumnType SortType { get; set; }

            public ListViewSorter(DatabaseCollationType collation, IEntityComparer comparer)
            {
                CollationType = collation;
                Comparer = comparer;                
            }

            public int Compare(object x, object y)
            {
                Func<int> comp = () =>
                 {
                     ListViewItem listX = (ListViewItem)x;
                     ListViewItem listY = (ListViewItem)y;

                     // If either item has no subitem at ColumnIndex, the two are treated as equal.
                     if ((listX.SubItems.Count <= ColumnIndex) || (listY.SubItems.Count <= ColumnIndex))
                     {
                         return 0;
                     }

                     if ((listX.Tag == null) && (listY.Tag == null))
                     {
                         return 0;
                     }

                     // An item with an entity sorts after one without, e.g. (entity, null) gives 1
                     // in ascending order and -1 in descending order.
                     if ((listX.Tag != null) && (listY.Tag == null))
                     {
                         return 1;
                     }

                     if ((listX.Tag == null) && (listY.Tag != null))
                     {
                         return -1;
                     }

                     var result = Comparer.Compare(SortType, listX.Tag, listY.Tag, CollationType);

                     return result;
                 };

                // SortOrder.None returns 0 for every pair, leaving the order to the list control.
                switch (Order)
                {
                    case SortOrder.Ascending:
                        return comp() * 1;
                    case SortOrder.Descending:
                        return comp() * -1;
                    default:
                        return 0;
                }
            }
        }

        #endregion

        #region IEntityComparer

        /// <summary>
        /// Non-generic, so one ListViewSorter can hold either the bank or the card comparer.
        /// </summary>
        private interface IEntityComparer
        {
            int Compare(SortColumnType sortType, object x, object y, DatabaseCollationType type);
        }

        #endregion

        #region EntityComparer<T>

        /// <summary>
        /// Casts both objects to T; Tags of another entity type raise InvalidCastException.
        /// </summary>
        private abstract class EntityComparer<T> : IEntityComparer
        {
            public abstract int Compare(SortColumnType sortType, T x, T y, DatabaseCollationType type);

            public int Compare(SortColumnType sortType, object x, object y, DatabaseCollationType type)
            {
                return Compare(sortType, (T)x, (T)y, type);
            }
        }

        #endregion

        #region MLBankComparer

        /// <summary>
        /// Compares by the chosen column first, then by the other bank fields in a fixed order, and
        /// last by Id. For example, sorting by BranchName puts two rows in the same branch in
        /// bank-name order.
        /// </summary>
        private class MLBankComparer : EntityComparer<BEMLBankSetting>
        {
            public override int Compare(SortColumnType sortType, BEMLBankSetting x, BEMLBankSetting y, DatabaseCollationType type)
            {
                var result = 0;
                switch (sortType)
                {
                    case SortColumnType.BankName:
                        result = StringTool.Compare(x.BankName, y.BankName, type);

                        if (result == 0)
                        {
                            result = StringTool.Compare(x.BranchName, y.BranchName, type);
                        }

                        if (result == 0)
                        {
                            // Subtracting two enum values gives their numeric difference; only the
                            // sign is used as the comparison result.
                            result = (int)(x.DepositType - y.DepositType);
                        }

                        if (result == 0)
                        {
                            result = StringTool.Compare(x.Number, y.Number, type);
                        }
                        break;
                    case SortColumnType.BranchName:
                        result = StringTool.Compare(x.BranchName, y.BranchName, type);

                        if (result == 0)
                        {
                            result = StringTool.Compare(x.BankName, y.BankName, type);
                        }

                        if (result == 0)
                        {
                            result = (int)(x.DepositType - y.DepositType);
                        }

                        if (result == 0)
                        {
                            result = StringTool.Compare(x.Number, y.Number, type);
                        }
                        break;
                    case SortColumnType.DepositType:
                        result = (int)(x.DepositType - y.DepositType);

                        if (result == 0)
                        {
                            result = StringTool.Compare(x.BankName, y.BankName, type);
                        }

                        if (result == 0)
                        {
                            result = StringTool.Compare(x.BranchName, y.BranchName, type);
                        }

                        if (result == 0)
                        {
                            result = StringTool.Compare(x.Number, y.Number, type);
                        }
                        break;
                    case SortColumnType.Number:
                        result = StringTool.Compare(x.Number, y.Number, type);

                        if (result == 0)
                        {
                            result = StringTool.Compare(x.BankName, y.BankName, type);
                        }

                        if (result == 0)
                        {
                            result = StringTool.Compare(x.BranchName, y.BranchName, type);
                        }

                        if (result == 0)
                        {
                            result = (int)(x.DepositType - y.DepositType);
                        }
                        break;
                    // Card sort kinds are not valid here and are rejected with an argument
                    // exception.
                    default:
                        throw AccExceptionFactory.CreateArgumentException("sortType");
                }

                // Id is the last tie-break, so rows equal on every displayed field still get a
                // stable order.
                if (result == 0)
                {
                    result = (int)(x.Id - y.Id);
                }

                return result;
            }
        }

        #endregion

        #region MLCardComparer

        /// <summary>
        /// Compares by company then name, or by name then company, depending on the column, with Id
        /// as the final tie-break.
        /// </summary>
        private class MLCardComparer : EntityComparer<BEMLCardSetting>
        {
            public override int Compare(SortColumnType sortType, BEMLCardSetting x, BEMLCardSetting y, DatabaseCollationType type)
            {
                var result = 0;

                switch (sortType)
                {
                    case SortColumnType.CardType:
                        result = StringTool.Compare(x.Type, y.Type, type);

                        if (result == 0)
                        {
                            result = StringTool.Compare(x.Name, y.Name, type);
                        }
                        break;
                    case SortColumnType.CardName:
                        result = StringTool.Compare(x.Name, y.Name, type);

                        if (result == 0)
                        {
                            result = StringTool.Compare(x.Type, y.Type, type);
                        }
                        break;
                    default:
                        throw AccExceptionFactory.CreateArgumentException("sortType");
                }

                if (result == 0)
                {
                    result = (int)(x.Id - y.Id);
                }

                return result;
            }
        }

        #endregion

        #endregion

        #region 各種イベント

        #region Overrideメソッド

        #region OnLoad

        /// <summary>
        /// Runs before OnShown. An empty master closes the dialog before LoadProfile, so
        /// m_IsLoadedProfile stays false and OnClosed saves nothing.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!(m_SourceDetailType == ReceivedJournal.SourceDetailType.BankAccount ? m_RelationalMaster.Banks.Any() : m_RelationalMaster.Cards.Any()))
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Text);
                Close();
                return;
            }
            // The tool strip takes its font from the topmost owner form, when the dialog has one.
            var owner = GetBaseOwner();
            if (owner != null)
            {
                ToolStrip.Font = owner.Font;
            }
            LoadProfile();
            m_IsLoadedProfile = true;
        }

        /// <summary>
        /// Follows the Owner chain up to the form that has no owner; returns null when the dialog
        /// itself has no owner.
        /// </summary>
        private Form GetBaseOwner()
        {
            var result = Owner;
            if (result != null)
            {
                while (result.Owner != null)
                {
                    result = result.Owner;
                }
            }

            return result;
        }

        /// <summary>
        /// The defaults when entries are missing are the computed window size, sort index 0, width
        /// -2 (autosize) and partial match off.
        /// </summary>
        private void LoadProfile()
        {
            using (var profile = ProfileSettings.CreateRoamingUserProfile(m_ClientInfo))
            {
                var sectionName = ProfileKey.GetSectionName(m_SourceDetailType);
                Size = profile.Sections[sectionName].Entries[ProfileKey.WindowSize].GetDpiSize(GetDefaultWindowSize());
                var index = profile.Sections[sectionName].Entries[ProfileKey.SortColumnIndex].GetInt(0);
                // The stored index is used directly as a position in the sort menu, so it must be
                // below that menu's item count (4 for banks, 2 for cards). Going through the
                // SortColumn setter applies the sort mark, menu check, column order and sort.
                SortColumn = (ColumnHeader)ToolStripDropDownButtonSortOrder.DropDownItems[index].Tag;
                //各カラムのサイズ再設定
                foreach (ColumnHeader column in ListView.Columns)
                {
                    string key = ((ColumnInfo)column.Tag).KeyName;
                    column.Width = ConvertColumnSize(profile.Sections[sectionName].Entries[key].GetDpiInt(ColumnHeaderWidthAutoAdjustValue));
                }
                // This raises CheckedChanged, but that handler returns because m_Initializing is
                // still true.
                CheckBoxContainPartly.Checked = profile.Sections[sectionName].Entries[ProfileKey.IsContainPartly].GetBool(false);
            }
        }

        /// <summary>使用フォームの画面サイズ取得</summary>
        private Size GetDefaultWindowSize()
        {
            // Width is the sum of the designer column widths plus the form's width outside the
            // list's display area.
            int columnTotalWidth = 0;
            Size windowSize = new Size();
            int defaultLineCount;
            foreach (ColumnHeader column in ListView.Columns)
            {
                columnTotalWidth += column.Width;
            }
            // The width is the total of the designer column widths, already in pixels, plus the
            // form's chrome and border beyond the list's display area.
            windowSize.Width = columnTotalWidth + (Width - ListView.DisplayRectangle.Width);
            defaultLineCount = 33; //リストで最大表示する行数

            // Height is 33 times the unit height from ControlSizeUnit, e.g. a unit height of 12
            // gives 396.
            windowSize.Height = ControlSizeUnit.CalculateSize(this).Height * defaultLineCount;
            return windowSize;
        }

        /// <summary>リストの列幅サイズ</summary>
        private int ConvertColumnSize(float columnBaseWidth)
        {
            // Negative stored values, including the -2 default, return -2 so the column autosizes.
            if (columnBaseWidth < 0.0f)
            {
                return ColumnHeaderWidthAutoAdjustValue;
            }

            var dpiCalcSize = ControlSizeUnit.CalculateSize(this);
            // Ceiling undoes the truncation done in SaveProfile, e.g. a stored value of 201 with a
            // unit width of 6 gives ceil(120.6) = 121 px.
            return (int)Math.Ceiling(columnBaseWidth * dpiCalcSize.Width / ColumnHeaderWidthCoefficient);
        }

        #endregion

        #region OnShown

        /// <summary>
        /// The steps run in order: fill the list, apply the preselection, refresh the buttons and
        /// overlay, scroll to the selection, and only then clear m_Initializing, so selection
        /// events raised on the way are ignored.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            ToolStrip.Focus();
            FindToolStripTextBox.Text = string.Empty;
            FindToolStripTextBox.Focus();

            InitializeListViewItems();
            InitializeSelectedItems();
            UpdateUI();
            // Scrolls so that the first preselected row is shown at the top.
            if ((ListView.SelectedItems.Count > 0) && (ListView.SelectedItems[0] != null))
            {
                ListView.TopItem = ListView.SelectedItems[0];
                ListView.SelectedItems[0].EnsureVisible();
            }

            m_Initializing = false;
        }

        /// <summary>
        /// Rebuilds the whole list from the master in the sorter's current key, ascending, and
        /// selects the top row; any search filter is dropped.
        /// </summary>
        private void InitializeListViewItems()
        {
            Cursor temp = null;

            try
            {
                // If the wait cursor is already showing, temp stays null and the finally block
                // leaves the cursor alone.
                if (Cursor != Cursors.WaitCursor)
                {
                    temp = Cursor;
                    Cursor = Cursors.WaitCursor;
                }

                ListView.BeginUpdate();
                ListView.Items.Clear();
                ListView.Items.AddRange(m_SourceDetailType == ReceivedJournal.SourceDetailType.BankAccount ? CreateListViewBankItems() : CreateListViewCardItems());

                if (ListView.Items.Count > 0)
                {
                    ListView.TopItem.Selected = true;
                    ListView.TopItem.Focused = true;
                    ListView.TopItem.EnsureVisible();
                }
                ListView.EndUpdate();
            }
            finally
            {
                if (temp != null)
                {
                    Cursor = temp;
                }
            }
        }

        /// <summary>
        /// Sorts with a fresh comparer using the sorter's SortType and collation; the sorter's
        /// Order is not consulted here.
        /// </summary>
        private ListViewItem[] CreateListViewBankItems()
        {
            var banks = m_RelationalMaster.Banks.ToList();
            banks.Sort((x, y) => new MLBankComparer().Compare(m_ListViewSorter.SortType, x, y, m_ListViewSorter.CollationType));
            // The subitem order must match the bank column order. Tag carries the entity for
            // sorting and Id lookup. Rows start selected only in All mode.
            return banks.ConvertAll(bank => new ListViewItem(new[] { bank.BankName, bank.BranchName, Tool.GetEnumFieldText(bank.DepositType), bank.Number }) { Tag = bank, Selected = SelectedType == AccountSelectType.All }).ToArray();
        }

        private ListViewItem[] CreateListViewCardItems()
        {
            var cards = m_RelationalMaster.Cards.ToList();
            cards.Sort((x, y) => new MLCardComparer().Compare(m_ListViewSorter.SortType, x, y, m_ListViewSorter.CollationType));
            // The subitems are company then name, matching the card columns.
            return cards.ConvertAll(card => new ListViewItem(new[] { card.Type, card.Name }) { Tag = card, Selected = SelectedType == AccountSelectType.All }).ToArray();
        }

        /// <summary>
        /// All selects every row. Manual selects the rows whose Tag Id is in SelectedIds, so Tag
        /// entities must implement IEntityId. Ids with no matching row are ignored.
        /// </summary>
        private void InitializeSelectedItems()
        {
            ListView.SuspendLayout();
            ListView.SelectedIndices.Clear();
            switch (SelectedType)
            {
                case AccountSelectType.All:
                    foreach (ListViewItem item in ListView.Items)
                    {
                        item.Selected = true;
                    }
                    break;
                case AccountSelectType.Manual:
                    foreach (ListViewItem item in ListView.Items)
                    {
                        if (SelectedIds.Contains(((IEntityId)item.Tag).Id))
                        {
                            item.Selected = true;
                            item.Focused = true;
                        }
                    }
                    break;
            }
            ListView.ResumeLayout();
        }
        #endregion

        #region UI更新

        /// <summary>
        /// The search box is disabled in All mode, and OK needs at least one selected row.
        /// </summary>
        private void UpdateUI()
        {
            FindToolStripTextBox.Enabled = SelectedType != AccountSelectType.All;
            ButtonOK.Enabled = ListView.SelectedIndices.Count > 0;
            SetFindTextBoxOverlayText(SelectedType, SortColumn.Text);
        }


        /// <summary>選択方法に沿ったオーバレイテキストを表示</summary>
        private void SetFindTextBoxOverlayText(AccountSelectType selectType, string sortItem)
        {
            // In All mode the overlay is empty; otherwise it names the current sort column as the
            // field to type into.
            if (selectType == AccountSelectType.All)
            {
                FindToolStripTextBox.TextBox.OverlayText = string.Empty;
                return;
            }

            FindToolStripTextBox.TextBox.OverlayText = $"絞り込む{sortItem}を入力してください。";
        }

        #endregion

        #region OnClosing

        /// <summary>
        /// Saves only when OnLoad got past the empty-data check and loaded the profile.
        /// </summary>
        protected override void OnClosed(System.EventArgs e)
        {
            if (m_IsLoadedProfile)
            {
                SaveProfile();
            }

            base.OnClosed(e);
        }

        /// <summary>
        /// Mirrors LoadProfile: the sort menu position, the window size, the width of each column
        /// in units and the partial-match flag.
        /// </summary>
        private void SaveProfile()
        {
            using (var profile = ProfileSettings.CreateRoamingUserProfile(m_ClientInfo))
            {
                var sectionName = ProfileKey.GetSectionName(m_SourceDetailType);

                profile.Sections[sectionName].Entries[ProfileKey.WindowSize].SetDpiSize(Size);
                var i = 0;
                foreach (var t in ToolStripDropDownButtonSortOrder.DropDownItems)
                {
                    // Finds the position of the menu item that points to the current SortColumn;
                    // if none matches, i ends up equal to the item count.
                    if ((t as ToolStripMenuItem).Tag == SortColumn)
                    {
                        break;
                    }
                    i++;
                }
                profile.Sections[sectionName].Entries[ProfileKey.SortColumnIndex].SetInt(i);

                //各カラムのサイズを取得
                //DpiSizeとして保存するため縦・横別々に入力す必要があったため処理
                var screenDPI = ControlSizeUnit.CalculateSize(this);
                foreach (ColumnHeader item in ListView.Columns)
                {
                    string key = ((ColumnInfo)item.Tag).KeyName;
                    // Truncated to an integer, e.g. 121 px with a unit width of 6 is 20.17*10 =
                    // 201.7, stored as 201, and read back as 121 px.
                    float val = (float)item.Width / screenDPI.Width * ColumnHeaderWidthCoefficient;
                    profile.Sections[sectionName].Entries[key].SetDpiInt((int)val);
                }
                profile.Sections[sectionName].Entries[ProfileKey.IsContainPartly].SetBool(CheckBoxContainPartly.Checked);
                profile.Save();
            }
        }

        #endregion

        #region ClickOkButton

        /// <summary>
        /// In All mode the ids of every row currently in the list are taken; in Manual mode only
        /// the selected rows. The type is read again from the radio buttons.
        /// </summary>
        protected override void ClickOkButton()
        {
            SelectedType = (AccountSelectType)MultiRadioButton.SelectedValue;
            var ids = new List<int>();
            if (SelectedType == AccountSelectType.All)
            {
                foreach (ListViewItem item in ListView.Items)
                {
                    ids.Add(((IEntityId)item.Tag).Id);
                }
            }
            else
            {
                foreach (ListViewItem item in ListView.SelectedItems)
                {
                    ids.Add(((IEntityId)item.Tag).Id);
                }
            }
            SelectedIds = ids;
            base.ClickOkButton();
        }

        #endregion

        #region ProcessCmdKey

        /// <summary>
        /// Builds a custom keyboard cycle. Escape cancels. In the search box, Left at the start and
        /// Right at the end become Shift+Tab and Tab, and Up/Down move the list selection. The sort
        /// button and Cancel link the cycle ends together.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return true;
            }

            if (FindToolStripTextBox.TextBox.ContainsFocus)
            {
                if (keyData == Keys.Left)
                {
                    if (FindToolStripTextBox.TextBox.SelectedText.Length == 0 && FindToolStripTextBox.TextBox.SelectionStart == 0)
                    {
                        // Back (8) | LButton (1) is 9, the value of Keys.Tab, so this value is
                        // Shift+Tab and is handled by the checks further down.
                        keyData = Keys.Back | Keys.LButton | Keys.Shift;
                    }
                    else
                    {
                        // Returning false lets the text box move the caret normally when it is not
                        // at an edge.
                        return false;
                    }
                }
                else if (keyData == Keys.Right)
                {
                    if (FindToolStripTextBox.TextBox.SelectedText.Length == 0 && FindToolStripTextBox.TextBox.SelectionStart == FindToolStripTextBox.TextBox.Text.Length)
                    {
                        keyData = Keys.Tab;
                    }
                    else
                    {
                        return false;
                    }
                }

                if (keyData == Keys.Tab)
                {
                    MultiRadioButton.Focus();
                    return true;
                }

                // Up/Down move a single selection in the list while the search box keeps focus;
                // nothing happens in All mode, with no selection, or past either end.
                if (keyData == Keys.Down || keyData == Keys.Up)
                {
                    if (SelectedType == AccountSelectType.All)
                    {
                        return true;
                    }

                    if (ListView.SelectedItems.Count == 0)
                    {
                        return true;
                    }

                    var index = ListView.SelectedItems[0].Index;
                    if (keyData == Keys.Up)
                    {
                        index--;
                    }
                    else
                    {
                        index++;
                    }

                    if ((index < 0) || (index >= ListView.Items.Count))
                    {
                        return true;
                    }

                    // Clearing then selecting raises SelectedIndexChanged, which refreshes the OK
                    // button state.
                    ListView.SelectedIndices.Clear();
                    ListView.Items[index].Selected = true;
                    ListView.Items[index].Focused = true;
                    ListView.Items[index].EnsureVisible();
                    return true;
                }

                if (keyData == (Keys.Back | Keys.LButton | Keys.Shift))
                {
                    ToolStrip.Focus();
                    ToolStripDropDownButtonSortOrder.Select();
                    return true;
                }
            }

            // From the sort button, Tab returns to the search box and Shift+Tab goes to Cancel.
            if (ToolStripDropDownButtonSortOrder.Selected)
            {
                if (keyData == Keys.Tab)
                {
                    Focus();
                    ToolStrip.Focus();
                    FindToolStripTextBox.TextBox.Focus();
                    return true;
                }

                if (keyData == (Keys.Back | Keys.LButton | Keys.Shift))
                {
                    ButtonCancel.Focus();
                    return true;
                }
            }

            // Tab, Right or Down from Cancel wraps back to the sort button.
            if (ButtonCancel.Focused && (keyData == Keys.Tab || keyData == Keys.Right || keyData == Keys.Down))
            {
                ToolStrip.Focus();
                ToolStripDropDownButtonSortOrder.Select();
                return true;
            }

            // F5 anywhere, or Enter anywhere except on Cancel, clicks OK; the key is then still
            // passed to the base handler.
            if (keyData == Keys.F5 ||
                (keyData == Keys.Return &&
                !ButtonCancel.Focused))
            {
                Focus();
                ButtonOK.PerformClick();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region ProcessDialogKey

        /// <summary>
        /// Shift+Tab from the radio buttons goes back to the search box; Ctrl+A in the list selects
        /// every row.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (MultiRadioButton.Focused && keyData == (Keys.Back | Keys.LButton | Keys.Shift))
            {
                ToolStrip.Focus();
                FindToolStripTextBox.TextBox.Focus();
                return true;
            }

            if (ListView.Focused || ListView.ContainsFocus)
            {

                if (keyData == (Keys.Control | Keys.A))
                {
                    foreach (ListViewItem item in ListView.Items)
                    {
                        item.Selected = true;
                    }
                    return true;
                }
            }

            return base.ProcessDialogKey(keyData);
        }

        #endregion

        #endregion

        #region RadioButton―SelectedValueChanged

        private void MultiRadioButton_SelectedValueChanged(object sender, EventArgs e)
        {
            // SelectedType is updated even when the rest is skipped, so a switch triggered from
            // ListView_SelectedIndexChanged records Manual without rebuilding the list and losing
            // the user's selection.
            SelectedType = (AccountSelectType)MultiRadioButton.SelectedValue;
            if (m_Initializing || m_ProcessingEvent)
            {
                return;
            }
            m_ProcessingEvent = true;
            // The rebuild marks every row selected for All. In Manual mode the current search text
            // is applied again, and m_ProcessingEvent keeps the selection events from the rebuild
            // from switching the type back.
            InitializeListViewItems();
            if (SelectedType != AccountSelectType.All && !string.IsNullOrEmpty(FindToolStripTextBox.Text))
            {
                FilterItem(FindToolStripTextBox.Text);
            }
            m_ProcessingEvent = false;

            UpdateUI();
        }

        #endregion

        #region ListView―ColumnClick

        /// <summary>
        /// Clicking the same column while it is ascending makes it descending; any other click
        /// sorts ascending by the clicked column. The filter column and the sort menu stay as they
        /// are.
        /// </summary>
        private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView.Focus();
            if (ListView.SelectedItems.Count > 0)
            {
                ListView.SelectedItems[0].Focused = true;
            }

            m_ListViewSorter.Order = (m_ListViewSorter.ColumnIndex == e.Column) && (m_ListViewSorter.Order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
            m_ListViewSorter.ColumnIndex = e.Column;
            m_ListViewSorter.SortType = ((ColumnInfo)(ListView.Columns[e.Column].Tag)).SortType;
            ListView.Sort();
            ListView.SetMarking(e.Column, m_ListViewSorter.Order);
        }

        #endregion

        #region ListView―SelectedIndexChanged

        private void ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Initializing || m_ProcessingEvent)
            {
                return;
            }

            // Deselecting any row while in All mode turns the radio buttons to Manual; the flag
            // makes SelectedValueChanged only record the new type.
            if (SelectedType == AccountSelectType.All && ListView.SelectedIndices.Count != ListView.Items.Count)
            {
                m_ProcessingEvent = true;
                MultiRadioButton.SelectedValue = AccountSelectType.Manual;
                m_ProcessingEvent = false;
            }

            UpdateUI();
        }

        #endregion

        #region ListView―MouseDoubleClick

        private void ListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A left double-click accepts the current selection as if OK had been pressed.
                ButtonOK.PerformClick();
            }
        }

        #endregion

        #region ソート順ボタン―DropDownItemClicked

        /// <summary>
        /// Through the SortColumn setter this re-sorts ascending and moves the column to the front;
        /// then any search text is applied again against the new column.
        /// </summary>
        private void ToolStripDropDownButtonSortOrder_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            var column = e.ClickedItem.Tag as ColumnHeader;
            SortColumn = column;

            ToolStrip.Focus();
            FindToolStripTextBox.TextBox.Focus();

            if (!string.IsNullOrEmpty(FindToolStripTextBox.Text))
            {
                FilterItem(FindToolStripTextBox.Text);
            }
        }

        #endregion

        #region 検索文字での絞込み

        /// <summary>
        /// In All mode only a re-sort happens. Otherwise the search box shows its clear button when
        /// text is present, rows are filtered by the SortColumn kind, and the top row is selected.
        /// </summary>
        private void FilterItem(string text)
        {
            //全てを選択した時は絞込みなし
            if (SelectedType == AccountSelectType.All)
            {
                ListView.Sort();
                return;
            }

            FindToolStripTextBox.TextBox.SearchBoxMode = string.IsNullOrEmpty(text) ? SearchBoxMode.Search : SearchBoxMode.Clear;
            FindToolStripTextBox.TextBox.ClickableButton = !string.IsNullOrEmpty(text);

            var type = ((ColumnInfo)SortColumn.Tag).SortType;
            if (m_SourceDetailType == ReceivedJournal.SourceDetailType.BankAccount)
            {
                FilterBankItem(type, text);
            }
            else
            {
                FilterCardItem(type, text);
            }

            if (ListView.Items.Count > 0)
            {
                ListView.TopItem.Selected = true;
                ListView.TopItem.Focused = true;
                ListView.TopItem.EnsureVisible();
            }
        }

        #endregion

        #region 口座での絞込み

        /// <summary>
        /// Empty text, or text matching nothing, restores the full list instead of showing an empty
        /// one; e.g. a term that no bank matches still leaves every bank listed.
        /// </summary>
        private void FilterBankItem(SortColumnType sortType, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                InitializeListViewItems();
                return;
            }

            var filteredBanks = GetFilteredBanks(sortType, text);

            if (!filteredBanks.Any())
            {
                InitializeListViewItems();
                return;
            }

            var banks = filteredBanks.ToList();
            banks.Sort((x, y) => new MLBankComparer().Compare(m_ListViewSorter.SortType, x, y, m_ListViewSorter.CollationType));

            ListView.Items.Clear();
            // The rows are rebuilt unselected, so FilterItem's top-row selection is the only
            // selection left afterwards.
            ListView.Items.AddRange(banks.ConvertAll(bank => new ListViewItem(new[] { bank.BankName, bank.BranchName, Tool.GetEnumFieldText(bank.DepositType), bank.Number }) { Tag = bank }).ToArray());
        }

        /// <summary>
        /// The Where is deferred, so it runs once for Any and again for ToList, and the check box
        /// is read each time. Checked means contains, unchecked means starts-with, both under the
        /// database collation.
        /// </summary>
        private IEnumerable<BEMLBankSetting> GetFilteredBanks(SortColumnType sortType, string text)
        {
            return m_RelationalMaster.Banks.Where(target =>
            {
                var filterTargetText = GetBankFilterTargetString(sortType, target);
                return CheckBoxContainPartly.Checked ? StringTool.Contains(filterTargetText, text, m_ClientInfo.CallReceiver.Collation) : StringTool.StartsWith(filterTargetText, text, m_ClientInfo.CallReceiver.Collation);
            });
        }

        /// <summary>
        /// Returns the same text the column shows, so deposit types are matched against their
        /// display text, not their numeric value.
        /// </summary>
        private string GetBankFilterTargetString(SortColumnType sortType, BEMLBankSetting bank)
        {
            if (bank == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(bank));
            }

            switch (sortType)
            {
                case SortColumnType.BankName:
                    return bank.BankName;
                case SortColumnType.BranchName:
                    return bank.BranchName;
                case SortColumnType.DepositType:
                    return Tool.GetEnumFieldText(bank.DepositType);
                case SortColumnType.Number:
                    return bank.Number;
                default:
                    throw AccExceptionFactory.CreateArgumentException(nameof(sortType));
            }
        }

        #endregion

        #region カードでの絞込み

        /// <summary>
        /// Same flow as FilterBankItem for cards: empty or unmatched text restores the full list.
        /// </summary>
        private void FilterCardItem(SortColumnType sortType, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                InitializeListViewItems();
                return;
            }

            var filteredCards = GetFilteredCards(sortType, text);

            if (!filteredCards.Any())
            {
                InitializeListViewItems();
                return;
            }

            var cards = filteredCards.ToList();
            cards.Sort((x, y) => new MLCardComparer().Compare(m_ListViewSorter.SortType, x, y, m_ListViewSorter.CollationType));

            ListView.Items.Clear();
            ListView.Items.AddRange(cards.ConvertAll(card => new ListViewItem(new[] { card.Type, card.Name }) { Tag = card }).ToArray());
        }

        /// <summary>
        /// Deferred like GetFilteredBanks, matching company or card name by contains or prefix.
        /// </summary>
        private IEnumerable<BEMLCardSetting> GetFilteredCards(SortColumnType sortType, string text)
        {
            return m_RelationalMaster.Cards.Where(target =>
            {
                var filterTargetText = GetCardFilterTargetString(sortType, target);
                return CheckBoxContainPartly.Checked ? StringTool.Contains(filterTargetText, text, m_ClientInfo.CallReceiver.Collation) : StringTool.StartsWith(filterTargetText, text, m_ClientInfo.CallReceiver.Collation);
            });
        }

        private string GetCardFilterTargetString(SortColumnType sortType, BEMLCardSetting card)
        {
            if (card == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(card));
            }

            switch (sortType)
            {
                case SortColumnType.CardType:
                    return card.Type;
                case SortColumnType.CardName:
                    return card.Name;
                default:
                    throw AccExceptionFactory.CreateArgumentException(nameof(sortType));
            }
        }

        #endregion

        #region FindToolStripTextBox

        /// <summary>
        /// Expected length is the current text plus the composed text minus the selection it
        /// replaces, e.g. "ab" with "b" selected and a two-character result gives 2+2-1 = 3.
        /// </summary>
        private void FindToolStripTextBox_ImeComposed(object sender, ImeComposedEventArgs e)
        {
            var selectLength = FindToolStripTextBox.TextBox.SelectedText.Length;
            m_SearchTextCount = e.ResultText.Length + FindToolStripTextBox.Text.Length - selectLength;
        }

        private void FindToolStripTextBox_TextChanged(object sender, EventArgs e)
        {
            var text = FindToolStripTextBox.Text;
            // While an IME result is pending, changes that leave the text shorter than expected
            // are skipped; the first change that reaches the length resets the counter and
            // filters.
            if (m_SearchTextCount > 0)
            {
                if (m_SearchTextCount > text.Length)
                {
                    return;
                }

                m_SearchTextCount = 0;

            }
            FilterItem(text.Trim());
        }

        #endregion

        #region チェックボックス

        private void CheckBoxContainPartly_CheckedChanged(object sender, System.EventArgs e)
        {
            // LoadProfile sets the check box while m_Initializing is true, so restoring the
            // setting does not filter.
            if (m_Initializing)
            {
                return;
            }
            FilterItem(FindToolStripTextBox.Text.Trim());
        }

        #endregion

        #endregion

        #region プロパティ

        /// <summary>
        /// The setter marks the column and resets the sorter to ascending only when the column is
        /// in the enabled list. The matching menu item is then checked, the others unchecked, and
        /// the view sorted with the column moved first. A value with no menu item leaves every item
        /// unchecked and no sort runs.
        /// </summary>
        private ColumnHeader SortColumn
        {
            get
            {
                return m_SortColumn;
            }
            set
            {
                if (ListView.Enabled && ListView.Columns.Contains(value))
                {
                    ListView.SetMarking(value.Index, SortOrder.Ascending);
                    m_ListViewSorter.ColumnIndex = value.Index;
                    m_ListViewSorter.Order = SortOrder.Ascending;
                    m_ListViewSorter.SortType = ((ColumnInfo)value.Tag).SortType;
                }

                m_SortColumn = value;
                foreach (ToolStripMenuItem item in ToolStripDropDownButtonSortOrder.DropDownItems)
                {
                    if (item.Tag == value)
                    {
                        item.Select();
                        item.Checked = true;
                        ToolStripDropDownButtonSortOrder.Text = item.Text;
                        // The search box is switched to Hiragana input each time a sort column is
                        // applied.
                        FindToolStripTextBox.TextBox.ImeMode = ImeMode.Hiragana;
                        SetColumnDisplayIndexies(value);
                        ListView.Sort();
                        SetFindTextBoxOverlayText(SelectedType, value.Text);
                    }
                    else
                    {
                        item.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// 列のディスプレイインデックスを先頭列が取得できないソート対象列設定
        /// </summary>
        private void SetColumnDisplayIndexies(ColumnHeader sortColumn)
        {
            ListView.BeginUpdate();
            // The sort column gets display index 0 and the others follow in their collection
            // order; e.g. sorting banks by deposit type shows deposit type, bank, branch, number.
            var nextDispIndex = 1;
            foreach (ColumnHeader column in ListView.Columns)
            {
                column.DisplayIndex = column == sortColumn ? 0 : nextDispIndex++;
            }
            ListView.EndUpdate();
        }

        #endregion

        #region デザイナ

        private IContainer components;
        private ToolStrip ToolStrip;
        private ToolStripDropDownButton ToolStripDropDownButtonSortOrder;
        private TormetoToolStripTextBox FindToolStripTextBox;
        private TableLayoutPanel TableLayoutPanel;
        private TormetoMultiRadioButton MultiRadioButton;
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private TormetoListView ListView;
        private ColumnHeader ColumnHeaderBankName;
        private ColumnHeader ColumnHeaderBranchName;
        private ColumnHeader ColumnHeaderDepositType;
        private TormetoCheckBox CheckBoxContainPartly;
        private ColumnHeader ColumnHeaderNumber;
        private ColumnHeader ColumnHeaderCardType;
        private ColumnHeader ColumnHeaderCardName;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer adds all six columns and four blank radio items; InitializeControl clears
        /// both and adds the real ones.
        /// </summary>
        private void InitializeComponent()
        {
            ToolStrip = new ToolStrip();
            ToolStripDropDownButtonSortOrder = new ToolStripDropDownButton();
            FindToolStripTextBox = new TormetoToolStripTextBox();
            TableLayoutPanel = new TableLayoutPanel();
            FlowLayoutPanel = new TormetoFlowLayoutPanel();
            MultiRadioButton = new TormetoMultiRadioButton();
            ListView = new TormetoListView();
            ColumnHeaderBankName = new ColumnHeader();
            ColumnHeaderBranchName = new ColumnHeader();
            ColumnHeaderDepositType = new ColumnHeader();
            ColumnHeaderNumber = new ColumnHeader();
            ColumnHeaderCardType = new ColumnHeader();
            ColumnHeaderCardName = new ColumnHeader();
            CheckBoxContainPartly = new TormetoCheckBox();
            ToolStrip.SuspendLayout();
            TableLayoutPanel.SuspendLayout();
            FlowLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // ButtonOK
            // 
            ButtonOK.Location = new Point(184, 318);
            // 
            // ButtonCancel
            // 
            ButtonCancel.Location = new Point(262, 318);
            // 
            // ButtonHelp
            // 
            ButtonHelp.Location = new Point(262, 305);
            // 
            // ToolStrip
            // 
            ToolStrip.Items.AddRange(new ToolStripItem[] { ToolStripDropDownButtonSortOrder, FindToolStripTextBox });
            ToolStrip.Location = new Point(0, 0);
            ToolStrip.Name = "ToolStrip";
            ToolStrip.Size = new Size(346, 25);
            ToolStrip.TabIndex = 0;
            ToolStrip.Text = "toolStrip1";
            // 
            // ToolStripDropDownButtonSortOrder
            // 
            ToolStripDropDownButtonSortOrder.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ToolStripDropDownButtonSortOrder.Name = "ToolStripDropDownButtonSortOrder";
            ToolStripDropDownButtonSortOrder.Overflow = ToolStripItemOverflow.Never;
            ToolStripDropDownButtonSortOrder.Size = new Size(46, 22);
            ToolStripDropDownButtonSortOrder.Text = "コード";
            ToolStripDropDownButtonSortOrder.DropDownItemClicked += ToolStripDropDownButtonSortOrder_DropDownItemClicked;
            // 
            // FindToolStripTextBox
            // 
            FindToolStripTextBox.BackColor = SystemColors.Window;
            FindToolStripTextBox.Font = new Font("Meiryo UI", 9F);
            FindToolStripTextBox.Margin = new Padding(4, 0, 4, 2);
            FindToolStripTextBox.Name = "FindToolStripTextBox";
            FindToolStripTextBox.Overflow = ToolStripItemOverflow.Never;
            FindToolStripTextBox.Size = new Size(251, 23);
            FindToolStripTextBox.TextChanged += FindToolStripTextBox_TextChanged;
            FindToolStripTextBox.ImeComposed += FindToolStripTextBox_ImeComposed;
            // 
            // TableLayoutPanel
            // 
            TableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TableLayoutPanel.ColumnCount = 1;
            TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            TableLayoutPanel.Controls.Add(FlowLayoutPanel, 0, 0);
            TableLayoutPanel.Controls.Add(ListView, 0, 1);
            TableLayoutPanel.Location = new Point(12, 37);
            TableLayoutPanel.Margin = new Padding(3, 12, 3, 9);
            TableLayoutPanel.Name = "TableLayoutPanel";
            TableLayoutPanel.RowCount = 2;
            TableLayoutPanel.RowStyles.Add(new RowStyle());
            TableLayoutPanel.RowStyles.Add(new RowStyle());
            TableLayoutPanel.Size = new Size(322, 245);
            TableLayoutPanel.TabIndex = 103;
            // 
            // FlowLayoutPanel
            // 
            FlowLayoutPanel.AutoSize = true;
            FlowLayoutPanel.Controls.Add(MultiRadioButton);
            FlowLayoutPanel.Location = new Point(0, 0);
            FlowLayoutPanel.Name = "FlowLayoutPanel";
            FlowLayoutPanel.Size = new Size(102, 52);
            FlowLayoutPanel.TabIndex = 104;
            // 
            // MultiRadioButton
            // 
            MultiRadioButton.AutoTopMargin = false;
            MultiRadioButton.BindingEntity = null;
            MultiRadioButton.ClientProcess = null;
            FlowLayoutPanel.SetFlowBreak(MultiRadioButton, true);
            MultiRadioButton.GroupBoxVisible = true;
            MultiRadioButton.ImeMode = ImeMode.Disable;
            MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item("0", "", 0, ""));
            MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item("0", "", 0, ""));
            MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item("0", "", 0, ""));
            MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item("0", "", 0, ""));
            MultiRadioButton.Location = new Point(0, 0);
            MultiRadioButton.Margin = new Padding(0, 0, 0, 6);
            MultiRadioButton.Name = "MultiRadioButton";
            MultiRadioButton.Size = new Size(102, 46);
            MultiRadioButton.TabIndex = 0;
            MultiRadioButton.TargetProperty = null;
            MultiRadioButton.Text = "選択方法(&S)";
            MultiRadioButton.XMargin = 12;
            MultiRadioButton.YMargin = 6;
            MultiRadioButton.SelectedValueChanged += MultiRadioButton_SelectedValueChanged;
            // 
            // ListView
            // 
            ListView.Columns.AddRange(new[] { ColumnHeaderBankName, ColumnHeaderBranchName, ColumnHeaderDepositType, ColumnHeaderNumber, ColumnHeaderCardType, ColumnHeaderCardName });
            ListView.DeactiveSelectionBackColor = Color.Empty;
            ListView.Dock = DockStyle.Fill;
            ListView.FullRowSelect = true;
            ListView.HideSelection = false;
            ListView.ImeMode = ImeMode.Disable;
            ListView.Location = new Point(0, 55);
            ListView.Margin = new Padding(0, 3, 0, 0);
            ListView.Name = "ListView";
            ListView.OwnerDraw = true;
            ListView.Size = new Size(322, 190);
            ListView.SortMarkEnabled = true;
            ListView.TabIndex = 105;
            ListView.UseBaseOwnerDraw = true;
            ListView.UseCompatibleStateImageBehavior = false;
            ListView.View = View.Details;
            ListView.ColumnClick += ListView_ColumnClick;
            ListView.SelectedIndexChanged += ListView_SelectedIndexChanged;
            ListView.MouseDoubleClick += ListView_MouseDoubleClick;
            // 
            // ColumnHeaderBankName
            // 
            ColumnHeaderBankName.Text = "銀行名";
            // 
            // ColumnHeaderBranchName
            // 
            ColumnHeaderBranchName.Text = "支店名";
            // 
            // ColumnHeaderDepositType
            // 
            ColumnHeaderDepositType.Text = "口座種別";
            // 
            // ColumnHeaderNumber
            // 
            ColumnHeaderNumber.Text = "口座番号";
            // 
            // ColumnHeaderCardType
            // 
            ColumnHeaderCardType.Text = "会社名";
            // 
            // ColumnHeaderCardName
            // 
            ColumnHeaderCardName.Text = "カード名";
            // 
            // CheckBoxContainPartly
            // 
            CheckBoxContainPartly.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            CheckBoxContainPartly.Location = new Point(12, 291);
            CheckBoxContainPartly.Margin = new Padding(3, 0, 0, 0);
            CheckBoxContainPartly.MaxTextLength = 33;
            CheckBoxContainPartly.Name = "CheckBoxContainPartly";
            CheckBoxContainPartly.Size = new Size(198, 20);
            CheckBoxContainPartly.TabIndex = 104;
            CheckBoxContainPartly.Text = "検索結果に部分一致を含める(&M)";
            CheckBoxContainPartly.UseVisualStyleBackColor = true;
            CheckBoxContainPartly.CheckedChanged += CheckBoxContainPartly_CheckedChanged;
            // 
            // AccountSelectRefDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoStartPosition = false;
            ButtonAutoLayout = false;
            ClientSize = new Size(346, 361);
            Controls.Add(CheckBoxContainPartly);
            Controls.Add(TableLayoutPanel);
            Controls.Add(ToolStrip);
            FontSizeLimited = false;
            FormBorderStyle = FormBorderStyle.Sizable;
            HelpVisible = false;
            MinimumSize = new Size(360, 400);
            Name = "AccountSelectRefDialog";
            ShowIcon = false;
            SizeGripStyle = SizeGripStyle.Show;
            StartPosition = FormStartPosition.Manual;
            StatusBarVisible = false;
            Text = "口座選択";
            Controls.SetChildIndex(ButtonOK, 0);
            Controls.SetChildIndex(ButtonCancel, 0);
            Controls.SetChildIndex(ButtonHelp, 0);
            Controls.SetChildIndex(ToolStrip, 0);
            Controls.SetChildIndex(TableLayoutPanel, 0);
            Controls.SetChildIndex(CheckBoxContainPartly, 0);
            ToolStrip.ResumeLayout(false);
            ToolStrip.PerformLayout();
            TableLayoutPanel.ResumeLayout(false);
            FlowLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }
}
