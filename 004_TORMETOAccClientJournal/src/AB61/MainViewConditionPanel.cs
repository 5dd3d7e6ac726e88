/*
 * Provides a Windows Forms panel for choosing bank or credit-card accounts and a fetch target,
 * either everything after the already-received entries or a date range, and turns those choices
 * into a BETransactionDetailsCondition. Initialize must run first: it fills the radio buttons, the
 * account selector and the date range from the relational master while m_Initializing mutes the
 * change handlers. Later user edits raise ConditionChanged carrying the current account type.
 * Pressing the find button builds a condition through GetTargetValues and raises
 * FindTransactionDetails with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// Its IReceivedJournalControl members never report an error, so callers see this panel as
    /// always valid.
    /// </summary>
    public class MainViewConditionPanel : TORMETO.BaseFramework.UserControlBase, IReceivedJournalControl, IGetSetTargetValue<BETransactionDetailsCondition>
	{
        /// <summary>
        /// Set only for the length of Initialize, so the change handlers stay silent while controls
        /// are filled programmatically.
        /// </summary>
        private bool m_Initializing = false;
        private System.ComponentModel.IContainer components;

        private TormetoMultiRadioButton AccountTypeMultiRadioButton;
        private TormetoMultiRadioButton FindTargetMultiRadioButton;
        private TORMETO.Acc.UIParts.Date.AccRangeDate FindRangeDate;
        private TormetoButton FindButton;
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private AccountSelectControl AccountSelectControl;
        private TormetoLabel LabelTarget;
        private TormetoFlowLayoutPanel FlowLayoutPanelTarget;

		public MainViewConditionPanel()
		{
			// この呼び出しは、Windows.Forms コンポーネント デザイナで必要です。
			InitializeComponent();
            
            // ラベルスタイル
            LabelTarget.ForeColor = DefaultLabelStyle.ForeColor;
            LabelTarget.BackColor = DefaultLabelStyle.BackColor;
            LabelTarget.BorderStyle = DefaultLabelStyle.BorderStyle;
            LabelTarget.GradientMode = DefaultLabelStyle.GradientMode;
		}

        public void Initialize(TORMETO.BaseFramework.IClientProcess clientInfo, IRelationalMaster relationalMaster, SourceDetailType sourceDetailType)
        {
            // Fails before any control is touched if clientInfo or relationalMaster is null.
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, clientInfo, relationalMaster);

            m_Initializing = true;

            // 口座の種類
            AccountTypeMultiRadioButton.ItemList.Clear();
            AccountTypeMultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(SourceDetailType.Bank, "銀行口座", GetRadioButtonItemTextLength("銀行口座")));
            AccountTypeMultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(SourceDetailType.Card, "クレジットカード", GetRadioButtonItemTextLength("クレジットカード")));
            // The account-type choice is enabled only when the master has at least one bank and at
            // least one card; with only one kind there is nothing to switch to.
            AccountTypeMultiRadioButton.RadioButtons.ForEach(radioButton => radioButton.Enabled = relationalMaster.Banks.Any() && relationalMaster.Cards.Any());
            // This runs inside the initializing window, so the selected-value handler returns
            // early and AccountSelectControl gets the type from its own Initialize call below.
            AccountTypeMultiRadioButton.SelectedValue = sourceDetailType;

            // 口座
            AccountSelectControl.Initialize(clientInfo, relationalMaster, sourceDetailType);

            // 取得対象
            FindTargetMultiRadioButton.ItemList.Clear();
            FindTargetMultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(FindTargetType.LaterThanProcessedJournal, "受入済の明細以降を取得する", GetRadioButtonItemTextLength("受入済の明細以降を取得する")));
            FindTargetMultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(FindTargetType.TargetPeriod, "日付を指定して取得する", GetRadioButtonItemTextLength("日付を指定して取得する")));
            // Index 0 is the received-entries option; because the handler is muted here,
            // FindRangeDate keeps its current Enabled state.
            FindTargetMultiRadioButton.SelectedIndex = 0;
            
            // 取得対象範囲日付
            FindRangeDate.CalendarStyle = relationalMaster.Comp.KoyomiMode == TORMETO.BaseFramework.KoyomiMode.Seireki ? CalendarStyle.Seireki : CalendarStyle.Wareki;
            // The selectable range is limited to the company's accounting term, and From/To below
            // default to that whole term.
            FindRangeDate.AccTermFrom = (System.DateTime)relationalMaster.Comp.StartDate;
            FindRangeDate.AccTermTo = (System.DateTime)relationalMaster.Comp.EndDate;
            FindRangeDate.FromDate = (System.DateTime)FindRangeDate.AccTermIntDateFrom;
            FindRangeDate.ToDate = (System.DateTime)FindRangeDate.AccTermIntDateTo;

            m_Initializing = false;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Layout depends on the final control width, so it is skipped in the designer.
            if (!DesignMode)
            {
                // 集計開始ボタンの調整
                FindButton.Location = new System.Drawing.Point(Width - FindButton.Width, FindButton.Location.Y);

                LabelTarget.AutoTextSize = false;
                // Auto text sizing is turned off first so the label can stretch to the height of
                // the fetch-target panel beside it.
                LabelTarget.Height = FlowLayoutPanelTarget.Height;
            }
        }

        public void AdjustHeight()
        {
            // The panel takes the height of its auto-sized flow layout, so callers should run this
            // after the account list changes.
            Height = FlowLayoutPanel.Height;
        }

        private int GetRadioButtonItemTextLength(string itemText)
        {
            // Four is added to the measured text length to leave room beyond the label text.
            return TORMETO.BaseFramework.StringTool.GetStringLength(itemText) + 4;
        }

        public void RefreshRelationalMaster(IRelationalMaster relationalMaster)
        {
            if (relationalMaster == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("relationalMaster");
            }

            // Only the account selector depends on the master after Initialize, so it is the only
            // control refreshed.
            AccountSelectControl.RefreshRelationalMaster(relationalMaster);
        }

        public void ChangeSourceDetailType(SourceDetailType sourceDetailType)
        {
            // Outside Initialize this also raises the selected-value handler, so ConditionChanged
            // may fire as well.
            AccountTypeMultiRadioButton.SelectedValue = sourceDetailType;
            AccountSelectControl.SourceDetailType = sourceDetailType;
        }

        public void SetTargetValues(BETransactionDetailsCondition target)
        {
            if (target == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(target));
            }

            // Only the fetch target and dates are restored here; account type and selected
            // accounts are left unchanged. A null PeriodDate means "after received entries".
            if (target.PeriodDate == null)
            {
                FindTargetMultiRadioButton.SelectedValue = FindTargetType.LaterThanProcessedJournal;
            }
            else
            {
                FindTargetMultiRadioButton.SelectedValue = FindTargetType.TargetPeriod;
                FindRangeDate.FromDate = ((System.DateTime)target.PeriodDate.DateFrom);
                FindRangeDate.ToDate = ((System.DateTime)target.PeriodDate.DateTo);
            }
        }

        public BETransactionDetailsCondition GetTargetValues(BETransactionDetailsCondition target)
        {
            if (target == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(target));
            }

            BETransactionDetailsCondition condition;
            // Four cases are built: the account type picks SelectedBanks or SelectedCards, and
            // only the date-range target adds a PeriodDate taken from FindRangeDate.
            if ((FindTargetType)FindTargetMultiRadioButton.SelectedValue == FindTargetType.LaterThanProcessedJournal)
            {
                if (this.SourceDetailType == SourceDetailType.Bank)
                {
                    condition = new BETransactionDetailsCondition(AccountSelectControl.SelectedBanks);
                }
                else
                {
                    condition = new BETransactionDetailsCondition(AccountSelectControl.SelectedCards);
                }
            }
            else
            {
                if (this.SourceDetailType == SourceDetailType.Bank)
                {
                    condition = new BETransactionDetailsCondition(AccountSelectControl.SelectedBanks, new PeriodDate()
                    {
                        DateFrom = (TORMETO.BaseFramework.IntDate)FindRangeDate.FromDate,
                        DateTo = (TORMETO.BaseFramework.IntDate)FindRangeDate.ToDate
                    });
                }
                else
                {
                    condition = new BETransactionDetailsCondition(AccountSelectControl.SelectedCards, new PeriodDate()
                    {
                        DateFrom = (TORMETO.BaseFramework.IntDate)FindRangeDate.FromDate,
                        DateTo = (TORMETO.BaseFramework.IntDate)FindRangeDate.ToDate
                    });
                }
            }

            // The new condition is copied into the caller's object, and that same instance is
            // returned, so callers can pass in an existing condition to be filled.
            condition.CopyTo(target);
            return target;
        }
        /// <summary>
        /// Hidden from the designer property grid because the value is read live from the
        /// account-type radio button.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public SourceDetailType SourceDetailType
        {
            get { return (SourceDetailType)AccountTypeMultiRadioButton.SelectedValue; }
        }
        // 口座の種類が変更したときの処理
        private void AccountTypeMultiRadioButton_SelectedValueChanged(object sender, EventArgs e)
        {
            // Ignore changes while Initialize is filling the controls.
            if (m_Initializing)
            {
                return;
            }

            // Keeps the account selector showing banks or cards to match the chosen type.
            AccountSelectControl.SourceDetailType = this.SourceDetailType;

            OnConditionChanged();
        }

        // 口座が変更したときの処理
        private void AccountSelectControl_SelectedIdChanged(object sender, EventArgs e)
        {
            if (m_Initializing)
            {
                return;
            }

            OnConditionChanged();
        }

        // 取得対象が変更したときの処理
        private void FindTargetMultiRadioButton_SelectedValueChanged(object sender, EventArgs e)
        {
            if (m_Initializing)
            {
                return;
            }

            // The date range can be edited only when the date-range target is chosen.
            FindRangeDate.Enabled = (FindTargetType)FindTargetMultiRadioButton.SelectedValue == FindTargetType.TargetPeriod;

            OnConditionChanged();
        }

        // 取得対象範囲日付が変更したときの処理
        private void FindRangeDate_DateChanged(object sender, EventArgs e)
        {
            if (m_Initializing)
            {
                return;
            }

            // Both the From and To change events are routed to this handler.
            OnConditionChanged();
        }

        /// <summary>
        /// Raised after the account type, account selection, fetch target or dates change outside
        /// Initialize.
        /// </summary>
        public event EventHandler<ConditionChangedEventArgs> ConditionChanged;

        private void OnConditionChanged()
        {
            // The event args carry only the account type; subscribers read other values through
            // GetTargetValues.
            ConditionChanged?.Invoke(this, new ConditionChangedEventArgs(this.SourceDetailType));
        }

        /// <summary>
        /// Raised only by the find button, carrying the condition built from the current
        /// selections.
        /// </summary>
        public event EventHandler<FindTransactionDetailsEventArgs> FindTransactionDetails;

        private void FindButton_Click(object sender,System.EventArgs e)
        {
            // The empty bank-list condition is just a target that GetTargetValues overwrites via
            // CopyTo.
            FindTransactionDetails?.Invoke(this, new FindTransactionDetailsEventArgs(
                GetTargetValues(new BETransactionDetailsCondition(Enumerable.Empty<BEMLBankSetting>()))
            ));
        }

        #region IReceivedJournalControl メンバ
        public string ErrorMessage
        {
            // Always empty, matching HasError being false.
            get { return ""; }
        }
        public bool HasError
        {
            get { return false; }
        }
        public void FocusError()
        {
        }
        #endregion

        protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.AccountTypeMultiRadioButton = new TORMETO.Controls.TormetoMultiRadioButton();
			this.FindTargetMultiRadioButton = new TORMETO.Controls.TormetoMultiRadioButton();
			this.FindRangeDate = new TORMETO.Acc.UIParts.Date.AccRangeDate();
			this.FindButton = new TORMETO.Controls.TormetoButton();
			this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.AccountSelectControl = new TORMETO.Acc.Client.Journal.AB61.AccountSelectControl();
			this.LabelTarget = new TORMETO.Controls.TormetoLabel();
			this.FlowLayoutPanelTarget = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.FlowLayoutPanel.SuspendLayout();
			this.FlowLayoutPanelTarget.SuspendLayout();
			this.SuspendLayout();
			// 
			// AccountTypeMultiRadioButton
			// 
			this.AccountTypeMultiRadioButton.AutoTopMargin = false;
			this.AccountTypeMultiRadioButton.BindingEntity = null;
			this.AccountTypeMultiRadioButton.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.AccountTypeMultiRadioButton, true);
			this.AccountTypeMultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "銀行口座", 12, "Bank"));
			this.AccountTypeMultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("1", "クレジットカード", 20, "Card"));
			this.AccountTypeMultiRadioButton.Location = new System.Drawing.Point(0, 0);
			this.AccountTypeMultiRadioButton.MaxLabelLength = 15;
			this.AccountTypeMultiRadioButton.MaxTextLength = 36;
			this.AccountTypeMultiRadioButton.Name = "AccountTypeMultiRadioButton";
			this.AccountTypeMultiRadioButton.Size = new System.Drawing.Size(306, 20);
			this.AccountTypeMultiRadioButton.TabIndex = 0;
			this.AccountTypeMultiRadioButton.TargetProperty = null;
			this.AccountTypeMultiRadioButton.Text = "口座の種類(&K)";
			this.AccountTypeMultiRadioButton.SelectedValueChanged += new System.EventHandler(this.AccountTypeMultiRadioButton_SelectedValueChanged);
			// 
			// FindTargetMultiRadioButton
			// 
			this.FindTargetMultiRadioButton.AutoTopMargin = false;
			this.FindTargetMultiRadioButton.BindingEntity = null;
			this.FindTargetMultiRadioButton.ClientProcess = null;
			this.FlowLayoutPanelTarget.SetFlowBreak(this.FindTargetMultiRadioButton, true);
			this.FindTargetMultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "受入済の明細以降を取得する", 31, "Latest"));
			this.FindTargetMultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("1", "日付を指定して取得する", 26, "Date"));
			this.FindTargetMultiRadioButton.Location = new System.Drawing.Point(0, 0);
			this.FindTargetMultiRadioButton.MaxLabelLength = 0;
			this.FindTargetMultiRadioButton.MaxTextLength = 60;
			this.FindTargetMultiRadioButton.Name = "FindTargetMultiRadioButton";
			this.FindTargetMultiRadioButton.Size = new System.Drawing.Size(360, 20);
			this.FindTargetMultiRadioButton.TabIndex = 0;
			this.FindTargetMultiRadioButton.TargetProperty = null;
			this.FindTargetMultiRadioButton.Text = "取得対象(&T)";
			this.FindTargetMultiRadioButton.SelectedValueChanged += new System.EventHandler(this.FindTargetMultiRadioButton_SelectedValueChanged);
			// 
			// FindRangeDate
			// 
			this.FindRangeDate.AccTermFrom = new System.DateTime(1868, 9, 8, 0, 0, 0, 0);
			this.FindRangeDate.AccTermTo = new System.DateTime(2087, 12, 31, 0, 0, 0, 0);
			this.FindRangeDate.AutoTopMargin = false;
			this.FindRangeDate.ClientProcess = null;
			this.FindRangeDate.Enabled = false;
			this.FindRangeDate.Holidays = null;
			this.FindRangeDate.Location = new System.Drawing.Point(0, 19);
			this.FindRangeDate.MaxLabelLength = 0;
			this.FindRangeDate.MessageCaption = "";
			this.FindRangeDate.Name = "FindRangeDate";
			this.FindRangeDate.ProgramName = "";
			this.FindRangeDate.RangeBorder = true;
			this.FindRangeDate.RangeGroupBoxText = "Date";
			this.FindRangeDate.RangeGroupBoxVisible = false;
			this.FindRangeDate.Size = new System.Drawing.Size(266, 20);
			this.FindRangeDate.TabIndex = 1;
			this.FindRangeDate.DateChangedFrom += new System.EventHandler(this.FindRangeDate_DateChanged);
			this.FindRangeDate.DateChangedTo += new System.EventHandler(this.FindRangeDate_DateChanged);
			// 
			// FindButton
			// 
			this.FindButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.FindButton.Location = new System.Drawing.Point(644, 0);
			this.FindButton.Name = "FindButton";
			this.FindButton.Size = new System.Drawing.Size(72, 22);
			this.FindButton.TabIndex = 1;
			this.FindButton.Text = "集計開始";
			this.FindButton.UseVisualStyleBackColor = true;
			this.FindButton.Click += new System.EventHandler(this.FindButton_Click);
			// 
			// FlowLayoutPanel
			// 
			this.FlowLayoutPanel.AutoSize = true;
			this.FlowLayoutPanel.Controls.Add(this.AccountTypeMultiRadioButton);
			this.FlowLayoutPanel.Controls.Add(this.AccountSelectControl);
			this.FlowLayoutPanel.Controls.Add(this.LabelTarget);
			this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelTarget);
			this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.FlowLayoutPanel.Name = "FlowLayoutPanel";
			this.FlowLayoutPanel.Size = new System.Drawing.Size(450, 77);
			this.FlowLayoutPanel.TabIndex = 0;
			// 
			// AccountSelectControl
			// 
			this.AccountSelectControl.AutoSize = true;
			this.AccountSelectControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.FlowLayoutPanel.SetFlowBreak(this.AccountSelectControl, true);
			this.AccountSelectControl.LabelTextLength = 15;
			this.AccountSelectControl.Location = new System.Drawing.Point(0, 19);
			this.AccountSelectControl.Name = "AccountSelectControl";
			this.AccountSelectControl.NameTextLength = 36;
			this.AccountSelectControl.Size = new System.Drawing.Size(323, 20);
			this.AccountSelectControl.TabIndex = 1;
			this.AccountSelectControl.SelectedIdChanged += new System.EventHandler<System.EventArgs>(this.AccountSelectControl_SelectedIdChanged);
			// 
			// LabelTarget
			// 
			this.LabelTarget.CorrectWidth = 1;
			this.LabelTarget.Location = new System.Drawing.Point(0, 38);
			this.LabelTarget.MaxLine = 2;
			this.LabelTarget.MaxTextLength = 15;
			this.LabelTarget.Name = "LabelTarget";
			this.LabelTarget.Size = new System.Drawing.Size(91, 32);
			this.LabelTarget.TabIndex = 2;
			this.LabelTarget.Text = "取得対象(&T)";
			// 
			// FlowLayoutPanelTarget
			// 
			this.FlowLayoutPanelTarget.AutoSize = true;
			this.FlowLayoutPanelTarget.Controls.Add(this.FindTargetMultiRadioButton);
			this.FlowLayoutPanelTarget.Controls.Add(this.FindRangeDate);
			this.FlowLayoutPanelTarget.Location = new System.Drawing.Point(90, 38);
			this.FlowLayoutPanelTarget.Name = "FlowLayoutPanelTarget";
			this.FlowLayoutPanelTarget.Size = new System.Drawing.Size(360, 39);
			this.FlowLayoutPanelTarget.TabIndex = 6;
			// 
			// MainViewConditionPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.FindButton);
			this.Controls.Add(this.FlowLayoutPanel);
			this.Name = "MainViewConditionPanel";
			this.Size = new System.Drawing.Size(717, 78);
			this.FlowLayoutPanel.ResumeLayout(false);
			this.FlowLayoutPanel.PerformLayout();
			this.FlowLayoutPanelTarget.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
    #region イベントメッセージクラス
    /// <summary>
    /// Sent with ConditionChanged; SourceDetailType is the account type selected when the change
    /// happened.
    /// </summary>
    public class ConditionChangedEventArgs : EventArgs
    {
        public ConditionChangedEventArgs(SourceDetailType sourceDetailType)
        {
            this.SourceDetailType = sourceDetailType;
        }

        public SourceDetailType SourceDetailType { get; }
    }

    /// <summary>
    /// 集計開始ボタンクリックを示すイベントクラスです。
    /// </summary>
    public class FindTransactionDetailsEventArgs : EventArgs
    {
        /// <summary>
        /// Stores the condition built by GetTargetValues when the find button was pressed.
        /// </summary>
        public FindTransactionDetailsEventArgs(BETransactionDetailsCondition condition)
        {
            this.Condition = condition;
        }

        public BETransactionDetailsCondition Condition { get; }
    }
    #endregion
}
