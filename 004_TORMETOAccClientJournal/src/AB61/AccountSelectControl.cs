/*
 * Keeps one account selection for bank accounts and one for cards, and shows a summary of the
 * selection for the current source type in a label, with a reference button that opens a selection
 * dialog. Initialize must run first: it stores the master data and starts both selections as All
 * with every id in that master. RefreshRelationalMaster swaps the master and trims the selections
 * to ids that still exist. The dialog replaces only the selection for the current source type, and
 * any change to the source type, the master or a selection redraws the label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Label;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.AB61
{
    public partial class AccountSelectControl : UserControlBase, IReferableControl
    {

        /// <summary>
        /// Immutable pair of a selection mode and the chosen ids; subclasses only differ in how
        /// they turn it into label text.
        /// </summary>
        private abstract class SelectIdInfo
        {
            public AccountSelectType SelectType { get; }
            public IEnumerable<int> Ids { get; }

            public int IdCount => Ids.Count();

            public SelectIdInfo(AccountSelectType selectType, IEnumerable<int> ids)
            {
                SelectType = selectType;
                // ToArray takes a snapshot, so later changes to the caller's sequence do not alter
                // the selection; a null sequence becomes an empty one.
                Ids = ids?.ToArray() ?? Enumerable.Empty<int>();
            }

            public abstract string GetText(IRelationalMaster relationalMaster);
        }

        private class SelectBankIdInfo : SelectIdInfo
        {
            public SelectBankIdInfo(AccountSelectType selectType, IEnumerable<int> ids)
                : base(selectType, ids)
            {
            }

            /// <summary>
            /// All always wins, even with ids present; otherwise zero ids gives the unselected
            /// text, one id gives that bank's details, and more gives a count, e.g. three ids show
            /// "口座選択(3件)".
            /// </summary>
            public override string GetText(IRelationalMaster relationalMaster)
            {
                if (SelectType == AccountSelectType.All)
                {
                    return "全口座";
                }

                if (IdCount == 0)
                {
                    return "口座選択(未選択)";
                }

                if (IdCount == 1)
                {
                    // A single id that is not in the master is treated as an invalid state and
                    // throws instead of showing a partial label.
                    BEMLBankSetting selectedBank = relationalMaster.Banks.FirstOrDefault(bank => bank.Id == Ids.First());
                    if (selectedBank == null)
                    {
                        throw AccExceptionFactory.CreateInvalidOperationException(string.Empty);
                    }

                    return string.Format(
                        "口座選択({0} {1} {2} {3})",
                        selectedBank.BankName,
                        selectedBank.BranchName,
                        Tool.GetEnumFieldText(selectedBank.DepositType),
                        selectedBank.Number);
                }

                return string.Format(
                    "口座選択({0}件)",
                    IdCount);
            }
        }

        private class SelectCardIdInfo : SelectIdInfo
        {
            public SelectCardIdInfo(AccountSelectType selectType, IEnumerable<int> ids)
                : base(selectType, ids)
            {
            }

            /// <summary>
            /// Same rules as the bank text, but a single card shows its type and name.
            /// </summary>
            public override string GetText(IRelationalMaster relationalMaster)
            {
                if (SelectType == AccountSelectType.All)
                {
                    return "全口座";
                }

                if (IdCount == 0)
                {
                    return "口座選択(未選択)";
                }

                if (IdCount == 1)
                {
                    BEMLCardSetting selectedCard = relationalMaster.Cards.FirstOrDefault(card => card.Id == Ids.First());
                    if (selectedCard == null)
                    {
                        throw AccExceptionFactory.CreateInvalidOperationException(string.Empty);
                    }

                    return string.Format(
                        "口座選択({0} {1})",
                        selectedCard.Type.ToString(),
                        selectedCard.Name);
                }

                return string.Format(
                    "口座選択({0}件)",
                    IdCount);
            }
        }

        private IClientProcess m_ClientInfo = null;
        private IRelationalMaster m_RelationalMaster = null;
        private SourceDetailType m_SourceDetailType;
        private SelectBankIdInfo m_SelectedBankIdInfo = null;
        private SelectCardIdInfo m_SelectedCardIdInfo = null;

        public AccountSelectControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes straight through to the inner labeled label; this control keeps no copy.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("ラベルの表示可能なテキスト文字数（半角ベース）を取得します。")]
        public int LabelTextLength {
            get { return LabelAccountSelect.LabelTextLength; }
            set { LabelAccountSelect.LabelTextLength = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("名称の表示可能なテキスト文字数（半角ベース）を取得します。")]
        public int NameTextLength {
            get { return LabelAccountSelect.NameTextLength; }
            set { LabelAccountSelect.NameTextLength = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public SourceDetailType SourceDetailType
        {
            get
            {
                return m_SourceDetailType;
            }
            // Setting the type redraws the label, so it needs the selections that Initialize
            // builds; the selections themselves are kept for both types and are not reset.
            set
            {
                m_SourceDetailType = value;
                UpdateLabel();
            }
        }

        [System.ComponentModel.Browsable(false)]
        private SelectIdInfo SelectedIdInfo
        {
            get
            {
                if (m_SelectedBankIdInfo == null || m_SelectedBankIdInfo == null)
                {
                    throw AccExceptionFactory.CreateInvalidOperationException(string.Empty);
                }

                // The bank selection is used when the type is Bank, and the card selection for any
                // other value.
                return SourceDetailType == SourceDetailType.Bank ? (SelectIdInfo)m_SelectedBankIdInfo : m_SelectedCardIdInfo;
            }
        }

        /// <summary>
        /// Evaluated lazily, so each enumeration looks the ids up in the current master; ids
        /// missing from it are dropped rather than returned as null.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public IEnumerable<BEMLBankSetting> SelectedBanks => m_SelectedBankIdInfo.Ids
            .Select(bankId => m_RelationalMaster.Banks.FirstOrDefault(bank => bank.Id == bankId))
            .Where(bank => bank != null);

        [System.ComponentModel.Browsable(false)]
        public IEnumerable<BEMLCardSetting> SelectedCards => m_SelectedCardIdInfo.Ids
            .Select(cardId => m_RelationalMaster.Cards.FirstOrDefault(card => card.Id == cardId))
            .Where(card => card != null);

        public void Initialize(
            IClientProcess clientInfo,
            IRelationalMaster relationalMaster,
            SourceDetailType sourceDetailType)
        {
            // 必須パラメータチェック
            ObjectNullValidator.ExecuteThrowException(
                NullExceptionType.ArgumentNull,
                clientInfo,
                relationalMaster);

            // The master and both selections must be set before SourceDetailType below, because
            // its setter calls UpdateLabel, which reads them.
            m_ClientInfo = clientInfo;
            m_RelationalMaster = relationalMaster;
            m_SelectedBankIdInfo = new SelectBankIdInfo(
                AccountSelectType.All,
                relationalMaster.Banks.Select(bank => bank.Id));
            m_SelectedCardIdInfo = new SelectCardIdInfo(
                AccountSelectType.All,
                relationalMaster.Cards.Select(card => card.Id));
            SourceDetailType = sourceDetailType;
        }

        public void RefreshRelationalMaster(IRelationalMaster relationalMaster)
        {
            // 必須パラメータチェック
            if (relationalMaster == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("relationalMaster");
            }

            // Keeps each selection mode and rebuilds its ids against the new master, then redraws
            // the label; Initialize must have run, since the current selections are read here.
            m_RelationalMaster = relationalMaster;
            m_SelectedBankIdInfo = new SelectBankIdInfo(
                m_SelectedBankIdInfo.SelectType,
                GetAdjustedIds(m_SelectedBankIdInfo, relationalMaster.Banks.Select(bank => bank.Id)));
            m_SelectedCardIdInfo = new SelectCardIdInfo(
                m_SelectedCardIdInfo.SelectType,
                GetAdjustedIds(m_SelectedCardIdInfo, relationalMaster.Cards.Select(card => card.Id)));
            UpdateLabel();
        }

        /// <summary>
        /// All takes every id of the new master, while Manual keeps only previously chosen ids that
        /// still exist, e.g. chosen {1, 2, 5} against master ids {1, 2, 3} gives {1, 2}; Intersect
        /// also drops duplicates and keeps the chosen order.
        /// </summary>
        private IEnumerable<int> GetAdjustedIds(SelectIdInfo selectIdInfo, IEnumerable<int> ids)
        {
            switch (selectIdInfo.SelectType)
            {
                case AccountSelectType.All:
                    return ids.ToArray();
                case AccountSelectType.Manual:
                    return selectIdInfo.Ids.Intersect(ids).ToArray();
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException(nameof(AccountSelectType));
            }
        }

        public event EventHandler<EventArgs> SelectedIdChanged;

        private void RefButton_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the current mode and ids for the active source type and is
            // disposed by the using block whether or not it is confirmed.
            using (AccountSelectRefDialog dialog = new AccountSelectRefDialog(
                SourceDetailType,
                m_ClientInfo,
                m_RelationalMaster,
                SelectedIdInfo.SelectType,
                SelectedIdInfo.Ids))
            {
                dialog.Location = ClTool.GetPopupLocation(RefButton);
                // Cancelling leaves both selections unchanged and raises no event.
                if (dialog.ShowDialog(this.ParentForm) == DialogResult.OK)
                {
                    // Only the selection of the active type is replaced; the other type's
                    // selection is kept for when the type is switched back.
                    if (SourceDetailType == SourceDetailType.Bank)
                    {
                        m_SelectedBankIdInfo = new SelectBankIdInfo(dialog.SelectedType, dialog.SelectedIds);
                    }
                    else
                    {
                        m_SelectedCardIdInfo = new SelectCardIdInfo(dialog.SelectedType, dialog.SelectedIds);
                    }
                    // The event is raised before the label is redrawn, so handlers already see the
                    // new selection through SelectedBanks or SelectedCards.
                    SelectedIdChanged?.Invoke(this, new EventArgs());
                    UpdateLabel();
                }
            }
        }

        private void UpdateLabel()
        {
            // Text comes from whichever selection matches the current source type, looked up in
            // the current master.
            LabelAccountSelect.NameText = SelectedIdInfo.GetText(m_RelationalMaster);
        }

        #region IReferable メンバ

        public bool CanRefer
        {
            get
            {
                // A reference request is accepted only while focus is inside this control and the
                // button is enabled.
                return this.ContainsFocus && RefButton.Enabled;
            }
        }

        public void PerformRefer()
        {
            // Goes through the button's click, so a keyboard reference request follows the same
            // dialog path as a mouse click.
            RefButton.PerformClick();
        }

        #endregion
    }
}
