/*
 * Shows the result of a batch allocation run in two lists. Each successful result becomes a group
 * in the success list, with one row per distinct Mgr (and Bu, when used) and its journal number.
 * Each failed result becomes one row in the failure list, showing its source text and error
 * message. The constructor fixes the inputs and whether the Bu column appears. OnLoad then loads
 * the saved check-box setting, sets focus, fills both lists and sizes their columns, in that
 * order. The check-box value is written back on close only while the box is enabled, and the
 * error-log button opens all failures in Notepad.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A280
{
    public partial class BatchAllocationResultDialog : TormetoDialog
    {
        private IContainer components;

        private TORMETO.Controls.TormetoListView SuccessListView;

        private TORMETO.Controls.TormetoGuideLabel SuccessGuideLabel;

        private TORMETO.Controls.TormetoCheckBox CheckBoxConfirmationResult;

        private TORMETO.Controls.TormetoGuideLabel FailedGuideLabel;

        private TORMETO.Controls.TormetoListView FailureListView;

        private TORMETO.Controls.TormetoButton ErrorLogButton;

        private ColumnHeader KmkColumnHeader;

        private ColumnHeader ErrorMessageColumnHeader;

        private AllocationMasters Masters { get; }

        private BEComp Comp { get; }

        private IClientProcess ClientInfo { get; }

        /// <summary>
        /// Each result's Status must be Success or Error; CreateListViewItem throws for any other
        /// status reached through the success path.
        /// </summary>
        private IEnumerable<BusinessEntityResult<BEInputAllocation>> AllocationResults { get; }

        /// <summary>
        /// This is the value SaveProfile stores on close.
        /// </summary>
        public bool Checked => CheckBoxConfirmationResult.Checked;

        private bool UseBu { get; }

        public BatchAllocationResultDialog(List<BusinessEntityResult<BEInputAllocation>> inputAllocationResults, AllocationMasters masters, BEComp comp, IClientProcess clientProcess)
        {
            InitializeComponent();
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNullException, inputAllocationResults, masters, comp, clientProcess);
            AllocationResults = inputAllocationResults;
            Masters = masters;
            Comp = comp;
            ClientInfo = clientProcess;
            // The Bu column is shown only when the company manages Bu and at least one result
            // splits by Bu. For example, BuManageMode NoManage gives false even if every result
            // uses AllocationSplitMode.Bu.
            UseBu = ((comp.BuManageMode != BuManageMode.NoManage) && inputAllocationResults.Any((BusinessEntityResult<BEInputAllocation> target) => target.Target.AllocationSplitMode == AllocationSplitMode.Bu));
        }

        protected override void OnLoad(EventArgs e)
        {
            // With no results the dialog closes before base.OnLoad runs. Disabling the box first
            // makes OnClosed skip saving the profile.
            if (!AllocationResults.Any())
            {
                CheckBoxConfirmationResult.Enabled = false;
                Close();
            }
            else
            {
                // The saved setting is applied first. InitializeControls may then disable the box,
                // which also stops OnClosed from saving it.
                LoadProfile();
                base.OnLoad(e);
                InitializeControls();
                SetListViewItems(AllocationResults);
                ResizeColumns();
                CenterToParent();
            }
        }

        private void LoadProfile()
        {
            CheckBoxConfirmationResult.Checked = JournalProfile.GetCheckInputSlip(ClientInfo);
        }

        private void InitializeControls()
        {
            // The error button stays disabled unless some result failed. If there are also
            // successes, focus moves on to the check box below.
            if (AllocationResults.Any((BusinessEntityResult<BEInputAllocation> target) => target.Status == BusinessStatus.Error))
            {
                ErrorLogButton.Enabled = true;
                ErrorLogButton.Select();
                ErrorLogButton.Focus();
            }
            if (AllocationResults.Any((BusinessEntityResult<BEInputAllocation> target) => target.Status == BusinessStatus.Success))
            {
                CheckBoxConfirmationResult.Select();
                CheckBoxConfirmationResult.Focus();
            }
            else
            {
                // With no successes there is nothing to confirm, so the box is disabled and its
                // value is not saved on close.
                CheckBoxConfirmationResult.Enabled = false;
            }
            // Success columns are built at run time because the Bu column depends on UseBu. The
            // failure list gets its two columns in InitializeComponent.
            SuccessListView.Columns.AddRange(CreateColumnHeader().ToArray());
        }

        private IEnumerable<ColumnHeader> CreateColumnHeader()
        {
            yield return new ColumnHeader
            {
                Text = TermTool.会計区分,
                Name = "MgrColumnHeader"
            };
            // Column order must match the string arrays built in CreateListViewItem(int, int, int,
            // ...): Mgr, then Bu when UseBu, then journal number.
            if (UseBu)
            {
                yield return new ColumnHeader
                {
                    Text = TermTool.事業,
                    Name = "BuColumnHeader"
                };
            }
            yield return new ColumnHeader
            {
                Text = "伝票番号",
                TextAlign = HorizontalAlignment.Right,
                Name = "JournalNumberHeader"
            };
        }

        /// <summary>
        /// Any status other than Error goes down the success path.
        /// </summary>
        private void SetListViewItems(IEnumerable<BusinessEntityResult<BEInputAllocation>> allocationResults)
        {
            foreach (BusinessEntityResult<BEInputAllocation> allocationResult in allocationResults)
            {
                if (allocationResult.Status == BusinessStatus.Error)
                {
                    SetFailureListViewItem(allocationResult);
                }
                else
                {
                    SetSucessListViewItem(allocationResult);
                }
            }
        }

        private void SetFailureListViewItem(BusinessEntityResult<BEInputAllocation> allocationResult)
        {
            FailureListView.Items.Add(CreateListViewItem(allocationResult));
        }

        private void SetSucessListViewItem(BusinessEntityResult<BEInputAllocation> allocationResult)
        {
            // The set is local to one result, so duplicates are removed only within a group, not
            // across groups.
            HashSet<MgrBuUniqueKey> mgrBuHashSet = new HashSet<MgrBuUniqueKey>();
            ListViewGroup sucessGroup = new ListViewGroup(CreateAllocationSourceText(allocationResult.Target));
            SuccessListView.Groups.Add(sucessGroup);
            SuccessListView.Items.Add(CreateListViewItem(allocationResult, sucessGroup));
            // The target's own row is added first, and data rows with the same key are skipped.
            // For example, target (Mgr 1, Bu 2) with data (1,2), (3,2), (3,5) and UseBu false
            // gives keys (1,0), (3,0), (3,0). That yields rows for Mgr 1 and Mgr 3 only, the
            // second using the first (3,x) entry's journal number.
            mgrBuHashSet.Add(CreateMgrBuKey(allocationResult.Target.MgrId, allocationResult.Target.BuId));
            allocationResult.Target.DataList.ForEach(delegate (BEInputSlipAllocationData data)
            {
                MgrBuUniqueKey mgrBuKey = CreateMgrBuKey(data.MgrId, data.BuId);
                if (!mgrBuHashSet.Contains(mgrBuKey))
                {
                    SuccessListView.Items.Add(CreateListViewItem(data.MgrId, data.BuId, data.JournalNumber, sucessGroup));
                    mgrBuHashSet.Add(mgrBuKey);
                }
            });
        }

        private MgrBuUniqueKey CreateMgrBuKey(int mgrId, int buId)
        {
            // Without the Bu column, Bu is forced to 0 so rows that differ only in Bu collapse
            // into one.
            return new MgrBuUniqueKey(mgrId, UseBu ? buId : 0);
        }

        private ListViewItem CreateListViewItem(BusinessEntityResult<BEInputAllocation> allocationResult, ListViewGroup group = null)
        {
            switch (allocationResult.Status)
            {
                case BusinessStatus.Success:
                    return CreateListViewItem(allocationResult.Target.MgrId, allocationResult.Target.BuId, allocationResult.Target.JournalNumber, group);
                case BusinessStatus.Error:
                    // The two cells match the failure list's designer columns: source text and
                    // detail.
                    return new ListViewItem(new string[2]
                    {
                        CreateAllocationSourceText(allocationResult.Target),
                        allocationResult.ErrorMessage
                    });
                default:
                    throw new InvalidOperationException("想定外のBusinessStatusです。");
            }
        }

        private ListViewItem CreateListViewItem(int mgrId, int buId, int journalNumber, ListViewGroup group = null)
        {
            // A lookup that returns null becomes an empty cell through CreateMasterText.
            BEMgr mgr = Masters.GetMgr(mgrId);
            BEBu bu = Masters.GetBu(buId, false);
            return new ListViewItem(UseBu ? new string[3]
            {
                CreateMasterText(mgr),
                CreateMasterText(bu),
                journalNumber.ToString()
            } : new string[2]
            {
                CreateMasterText(mgr),
                journalNumber.ToString()
            }, group);
        }

        private string CreateMasterText<T>(T master) where T : IMasterCodeAndName
        {
            if (master == null)
            {
                return string.Empty;
            }
            // For example, Code "01" and Name "Head" give "01 Head".
            return master.Code + " " + master.Name;
        }

        private void ResizeColumns()
        {
            foreach (ColumnHeader item in SuccessListView.Columns)
            {
                // In WinForms, a width of -2 sizes a column to fit its header and contents, and
                // the last column fills the remaining width.
                item.Width = -2;
            }
            foreach (ColumnHeader item2 in FailureListView.Columns)
            {
                item2.Width = -2;
            }
            // Narrowing the last column leaves room for a vertical scroll bar without forcing a
            // horizontal one.
            SuccessListView.Columns[SuccessListView.Columns.Count - 1].Width -= SystemInformation.VerticalScrollBarWidth;
            FailureListView.Columns[FailureListView.Columns.Count - 1].Width -= SystemInformation.VerticalScrollBarWidth;
        }

        private string CreateAllocationSourceText(BEInputAllocation inputAllocation)
        {
            // A missing Kmk, Hojo or Sho master makes the whole text empty.
            BEKmk kmk = Masters.GetKmk(inputAllocation.KmkId, false);
            if (kmk == null)
            {
                return string.Empty;
            }
            // A missing tax class leaves an empty code, e.g. "Name(100/)".
            string taxClassCode = Masters.GetTaxClass(inputAllocation.TaxClassId)?.Code ?? string.Empty;
            string fundText = string.Empty;
            // The fund suffix is added only when the product is not MiniMoney and the Kmk's
            // ShikinFundMode is off.
            if (Comp.ProductType != NpcProductType.MiniMoney && !kmk.ShikinFundMode)
            {
                fundText = (inputAllocation.FundTradeMode ? "/資金" : "/非資金");
            }
            // The Sho master is also looked up through GetHojo. With Kmk 100, Hojo 2, Sho 5, tax
            // code 10 and FundTradeMode true, this gives "ShoName(100-2-5/10/資金)".
            if (inputAllocation.ShoId != 0)
            {
                BEHojo hojo = Masters.GetHojo(inputAllocation.HojoId);
                if (hojo == null)
                {
                    return string.Empty;
                }
                BEHojo subHojo = Masters.GetHojo(inputAllocation.ShoId);
                if (subHojo == null)
                {
                    return string.Empty;
                }
                return subHojo.Name + "(" + kmk.Code + "-" + hojo.Code + "-" + subHojo.Code + "/" + taxClassCode + fundText + ")";
            }
            // With only a Hojo this gives e.g. "HojoName(100-2/10/非資金)".
            if (inputAllocation.HojoId != 0)
            {
                BEHojo hojo2 = Masters.GetHojo(inputAllocation.HojoId);
                if (hojo2 == null)
                {
                    return string.Empty;
                }
                return hojo2.Name + "(" + kmk.Code + "-" + hojo2.Code + "/" + taxClassCode + fundText + ")";
            }
            // With neither Hojo nor Sho set, the Kmk name and code are used.
            return kmk.Name + "(" + kmk.Code + "/" + taxClassCode + fundText + ")";
        }

        protected override void OnClosed(EventArgs e)
        {
            // The box is enabled only when results existed and at least one succeeded.
            if (CheckBoxConfirmationResult.Enabled)
            {
                SaveProfile();
            }
            base.OnClosed(e);
        }

        private void SaveProfile()
        {
            JournalProfile.SetCheckInputSlip(ClientInfo, Checked);
        }

        private void ErrorLogButton_Click(object sender, EventArgs e)
        {
            // Notepad opens even for an empty string, though the button is enabled only when a
            // failure exists.
            NotepadHelper.ShowMessage(CreateErrorMessage());
        }

        private string CreateErrorMessage()
        {
            // Failures appear one per line in their original order, with no trailing newline.
            return string.Join(Environment.NewLine, from target in AllocationResults
                                                    where target.Status == BusinessStatus.Error
                                                    select CreateErrorMessage(target));
        }

        private string CreateErrorMessage(BusinessEntityResult<BEInputAllocation> failureResult)
        {
            // A tab separates source and message, and newlines are removed so each failure stays
            // on one line.
            return CreateAllocationSourceText(failureResult.Target) + "\t" + DeleteNewLine(failureResult.ErrorMessage);
        }

        private string DeleteNewLine(string message)
        {
            // Returns a copy with every Environment.NewLine sequence removed.
            return message.Clone().ToString().Replace(Environment.NewLine, string.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ButtonOK, ButtonCancel and ButtonHelp come from TormetoDialog; cancel and help are
        /// hidden through CancelVisible and HelpVisible. The check box starts checked here, but
        /// LoadProfile overrides that.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuccessListView = new TORMETO.Controls.TormetoListView();
            this.SuccessGuideLabel = new TORMETO.Controls.TormetoGuideLabel();
            this.CheckBoxConfirmationResult = new TORMETO.Controls.TormetoCheckBox();
            this.FailedGuideLabel = new TORMETO.Controls.TormetoGuideLabel();
            this.FailureListView = new TORMETO.Controls.TormetoListView();
            this.KmkColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ErrorMessageColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ErrorLogButton = new TORMETO.Controls.TormetoButton();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(767, 472);
            this.ButtonOK.Size = new System.Drawing.Size(96, 25);
            this.ButtonOK.TabIndex = 7;
            this.ButtonOK.Text = "OK(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(766, 471);
            this.ButtonCancel.Size = new System.Drawing.Size(96, 25);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(766, 471);
            this.ButtonHelp.Size = new System.Drawing.Size(96, 25);
            // 
            // SuccessListView
            // 
            this.SuccessListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.SuccessListView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.SuccessListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SuccessListView.DeactiveSelectionBackColor = System.Drawing.Color.Empty;
            this.SuccessListView.FullRowSelect = true;
            this.SuccessListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.SuccessListView.HoverSelection = true;
            this.SuccessListView.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.SuccessListView.Location = new System.Drawing.Point(12, 35);
            this.SuccessListView.Margin = new System.Windows.Forms.Padding(4);
            this.SuccessListView.MultiSelect = false;
            this.SuccessListView.Name = "SuccessListView";
            this.SuccessListView.Size = new System.Drawing.Size(850, 190);
            this.SuccessListView.TabIndex = 1;
            this.SuccessListView.UseAltBackColor = true;
            this.SuccessListView.UseCompatibleStateImageBehavior = false;
            this.SuccessListView.View = System.Windows.Forms.View.Details;
            // 
            // SuccessGuideLabel
            // 
            this.SuccessGuideLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SuccessGuideLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.SuccessGuideLabel.ForeColor = System.Drawing.Color.Black;
            this.SuccessGuideLabel.Location = new System.Drawing.Point(12, 12);
            this.SuccessGuideLabel.Margin = new System.Windows.Forms.Padding(12, 11, 12, 0);
            this.SuccessGuideLabel.MaxTextLength = 34;
            this.SuccessGuideLabel.Name = "SuccessGuideLabel";
            this.SuccessGuideLabel.Size = new System.Drawing.Size(300, 23);
            this.SuccessGuideLabel.TabIndex = 0;
            this.SuccessGuideLabel.Text = "下記の伝票番号に登録されました";
            // 
            // CheckBoxConfirmationResult
            // 
            this.CheckBoxConfirmationResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckBoxConfirmationResult.Checked = true;
            this.CheckBoxConfirmationResult.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxConfirmationResult.Location = new System.Drawing.Point(12, 474);
            this.CheckBoxConfirmationResult.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.CheckBoxConfirmationResult.MaxTextLength = 40;
            this.CheckBoxConfirmationResult.Name = "CheckBoxConfirmationResult";
            this.CheckBoxConfirmationResult.Size = new System.Drawing.Size(320, 23);
            this.CheckBoxConfirmationResult.TabIndex = 6;
            this.CheckBoxConfirmationResult.Text = "配賦した伝票を確認する(&C)";
            this.CheckBoxConfirmationResult.UseVisualStyleBackColor = true;
            // 
            // FailedGuideLabel
            // 
            this.FailedGuideLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FailedGuideLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.FailedGuideLabel.ForeColor = System.Drawing.Color.Black;
            this.FailedGuideLabel.IconType = TORMETO.Controls.TormetoGuideLabel.Icons.Icon_Info;
            this.FailedGuideLabel.Location = new System.Drawing.Point(12, 243);
            this.FailedGuideLabel.Margin = new System.Windows.Forms.Padding(12, 11, 12, 0);
            this.FailedGuideLabel.MaxTextLength = 34;
            this.FailedGuideLabel.Name = "FailedGuideLabel";
            this.FailedGuideLabel.Size = new System.Drawing.Size(300, 23);
            this.FailedGuideLabel.TabIndex = 2;
            this.FailedGuideLabel.Text = "下記の配賦が登録に失敗しました";
            // 
            // FailureListView
            // 
            this.FailureListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FailureListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FailureListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.KmkColumnHeader,
            this.ErrorMessageColumnHeader});
            this.FailureListView.DeactiveSelectionBackColor = System.Drawing.Color.Empty;
            this.FailureListView.FullRowSelect = true;
            this.FailureListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.FailureListView.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.FailureListView.Location = new System.Drawing.Point(12, 266);
            this.FailureListView.Margin = new System.Windows.Forms.Padding(4);
            this.FailureListView.MultiSelect = false;
            this.FailureListView.Name = "FailureListView";
            this.FailureListView.Size = new System.Drawing.Size(850, 190);
            this.FailureListView.TabIndex = 5;
            this.FailureListView.UseAltBackColor = true;
            this.FailureListView.UseCompatibleStateImageBehavior = false;
            this.FailureListView.View = System.Windows.Forms.View.Details;
            // 
            // KmkColumnHeader
            // 
            this.KmkColumnHeader.Text = "配賦元科目";
            this.KmkColumnHeader.Width = 280;
            // 
            // ErrorMessageColumnHeader
            // 
            this.ErrorMessageColumnHeader.Text = "詳細";
            this.ErrorMessageColumnHeader.Width = 519;
            // 
            // ErrorLogButton
            // 
            this.ErrorLogButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ErrorLogButton.Enabled = false;
            this.ErrorLogButton.Location = new System.Drawing.Point(767, 243);
            this.ErrorLogButton.Margin = new System.Windows.Forms.Padding(4, 15, 4, 15);
            this.ErrorLogButton.Name = "ErrorLogButton";
            this.ErrorLogButton.Size = new System.Drawing.Size(96, 25);
            this.ErrorLogButton.TabIndex = 3;
            this.ErrorLogButton.Text = "エラーログ(&L)";
            this.ErrorLogButton.UseVisualStyleBackColor = true;
            this.ErrorLogButton.Click += new System.EventHandler(this.ErrorLogButton_Click);
            // 
            // BatchAllocationResultDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelVisible = false;
            this.ClientSize = new System.Drawing.Size(875, 511);
            this.Controls.Add(this.SuccessListView);
            this.Controls.Add(this.FailureListView);
            this.Controls.Add(this.ErrorLogButton);
            this.Controls.Add(this.FailedGuideLabel);
            this.Controls.Add(this.CheckBoxConfirmationResult);
            this.Controls.Add(this.SuccessGuideLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpVisible = false;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MinimumSize = new System.Drawing.Size(767, 415);
            this.Name = "BatchAllocationResultDialog";
            this.OkText = "OK";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StatusBarVisible = false;
            this.Text = "配賦結果";
            this.Controls.SetChildIndex(this.SuccessGuideLabel, 0);
            this.Controls.SetChildIndex(this.CheckBoxConfirmationResult, 0);
            this.Controls.SetChildIndex(this.FailedGuideLabel, 0);
            this.Controls.SetChildIndex(this.ErrorLogButton, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.FailureListView, 0);
            this.Controls.SetChildIndex(this.SuccessListView, 0);
            this.ResumeLayout(false);

        }
    }
}
