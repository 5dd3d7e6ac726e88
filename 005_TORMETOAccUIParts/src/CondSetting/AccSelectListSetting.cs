/*
 * Shows a labelled combo box of list-condition patterns (department patterns or the Rem patterns,
 * depending on ListConditionType) plus a button that opens AccListEditDialog to create or edit the
 * selected pattern. Data comes in through DataBindEntityToControl, which reads ConditionData and
 * the current pattern Id from BindingEntity by reflection, fills the cached lists and rebuilds the
 * combo through InitComboBoxItem. Data goes out through DataBindControlToEntity, which writes the
 * selected PatternId back to BuPattern or RemPattern. Saves made inside the dialog return through
 * AccListSettingDialog_RequestDBUpdate, which relays them to the host's RequestDBUpdate handler,
 * updates m_ListConditionList and rebuilds the combo. Entity-to-control binding has to run before
 * the dialog is opened, because the dialog receives only the lists cached here.
 */
namespace TORMETO.Acc.UIParts.CondSetting
{
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.ClCommon;
    using TORMETO.Acc.UIParts.Dialogs;
    using TORMETO.BaseFramework;
    using TORMETO.Controls;
    using TORMETO.UITools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Composite control: a header line above a flow panel holding the pattern combo box and the
    /// edit button.
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public class AccSelectListSetting : UserControlBase, IAccDataBinding
    {
        private short m_BuCodeLength;
        private short m_BuGroupCodeLength;
        /// <summary>
        /// Patterns currently offered. It is the source for the combo items, and the Id lookups
        /// done when editing, updating or deleting a pattern.
        /// </summary>
        private List<BEListCondition> m_ListConditionList = new List<BEListCondition>();
        private List<BEBu> m_BuList = new List<BEBu>();
        private List<BEBuGroup> m_BuGroupList = new List<BEBuGroup>();
        private List<BERem> m_RemList = new List<BERem>();
        /// <summary>
        /// Mirrors the combo's items in the same order, so an index found here is the matching
        /// combo index.
        /// </summary>
        private List<PatternComboItem> m_PatternComboItemList = new List<PatternComboItem>();
        private SituationType m_SituationType = SituationType.Condition;
        private string m_ControlText = "AccSelectListSetting";
        private string m_ProgramName = string.Empty;
        /// <summary>
        /// Stored label width, applied to the combo only while SituationType is MainForm.
        /// </summary>
        private int m_MaxLabelLength;
        private bool m_EditButtonSupport = true;
        private IClientProcess m_ClientProcess;
        private IContainer components;
        private TormetoLabeledComboBox ComboBox;
        private TormetoLabeledLine Line;
        private TormetoButton Button;
        private TormetoFlowLayoutPanel FlowLayoutPanel;

        /// <summary>
        /// The host does the database work here. It receives the dialog's Update, Edit and Delete
        /// requests plus the checks before and after the edit dialog, and answers through Cancel,
        /// BusinessEntityResult or BusinessResult.
        /// </summary>
        [Description("データベースへの更新が要求されたときに発生するイベントです。")]
        public event EventHandler<RequestDBUpdateArgs<BEListCondition>> RequestDBUpdate;
        [Description("選択されている一覧表パターンが変更された時に発生するイベントです。")]
        public event EventHandler<SelectedListPatternChangedEventArgs> SelectedListPatternChanged;

        /// <summary>
        /// The two property assignments replace the null defaults with empty strings before any
        /// message box uses them.
        /// </summary>
        public AccSelectListSetting()
        {
            this.InitializeComponent();
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
        }

        [Browsable(false), DefaultValue(typeof(object), "null")]
        public object BindingEntity { get; set; }

        /// <summary>
        /// Only the two known directions do anything; any other DataBindingDirection value returns
        /// without binding.
        /// </summary>
        public void BindData(DataBindingDirection direction)
        {
            DataBindingDirection direction2 = direction;
            if (direction2 != DataBindingDirection.ControlToEntity)
            {
                if (direction2 != DataBindingDirection.EntityToControl)
                {
                    return;
                }
            }
            else
            {
                this.DataBindControlToEntity();
                return;
            }
            this.DataBindEntityToControl();
        }

        /// <summary>
        /// A host-supplied SelfCheckItemFunc replaces the built-in check entirely, and
        /// showMessageBox is then ignored.
        /// </summary>
        public bool CheckItem(bool showMessageBox)
        {
            if (this.SelfCheckItemFunc != null)
            {
                return this.SelfCheckItemFunc();
            }
            // Index 0 is the new-pattern entry and -1 means nothing is selected, so only a real
            // pattern (index 1 or higher) passes.
            bool flag = this.ComboBox.SelectedIndex > 0;
            if (!flag)
            {
                if (showMessageBox)
                {
                    // TrialBalanceMgrBuList gets the department-pattern message; every other
                    // ListConditionType gets the other message.
                    string message = (this.ListConditionType == ListConditionType.TrialBalanceMgrBuList) ? "部門パターンを指定してください。" : "摘要パターンを指定してください。";
                    TormetoMessageBox.ShowExclamation(this, message, this.MessageCaption);
                }
            }
            return flag;
        }

        /// <summary>
        /// Lets callers open the same dialog that a button click opens.
        /// </summary>
        public void PerformClicEditButton()
        {
            this.OnShowSettingDialog();
        }

        /// <summary>
        /// Receives save requests from the edit dialog. It forwards each one to the host when the
        /// host has subscribed, then mirrors the outcome in the cached list and the combo. With no
        /// subscriber, the dialog's data is applied locally without any host round trip.
        /// </summary>
        private void AccListSettingDialog_RequestDBUpdate(object sender, RequestDBUpdateArgs<BEListCondition> e)
        {
            int index;
            List<TORMETO.Acc.BusinessEntity.BEListCondition> list;
            Predicate<TORMETO.Acc.BusinessEntity.BEListCondition> match = null;
            List<TORMETO.Acc.BusinessEntity.BEListCondition> list2;
            Predicate<TORMETO.Acc.BusinessEntity.BEListCondition> predicate2 = null;
            switch (e.RequestDBUpdateType)
            {
                // Update is the create path: the returned Target is appended and then selected by
                // its new Id.
                case RequestDBUpdateTypeEnum.Update:
                    if (this.RequestDBUpdate != null)
                    {
                        this.RequestDBUpdate(this, e);
                        if (e.Cancel)
                        {
                            return;
                        }
                        if (e.BusinessEntityResult.Status == BusinessStatus.Error)
                        {
                            return;
                        }
                        if (e.BusinessEntityResult.Target == null)
                        {
                            return;
                        }
                    }
                    // For example, with patterns Ids 3 and 7 cached and Target Id 9 returned, the
                    // list grows to three entries and the combo is rebuilt with Id 9 selected.
                    this.m_ListConditionList.Add(e.BusinessEntityResult.Target);
                    this.InitComboBoxItem(this.m_ListConditionList, e.BusinessEntityResult.Target.Id);
                    break;

                case RequestDBUpdateTypeEnum.Edit:
                    if (this.RequestDBUpdate != null)
                    {
                        this.RequestDBUpdate(this, e);
                        if (e.Cancel)
                        {
                            return;
                        }
                        if (e.BusinessEntityResult.Status == BusinessStatus.Error)
                        {
                            return;
                        }
                        if (e.BusinessEntityResult.Target == null)
                        {
                            return;
                        }
                    }
                    list = this.m_ListConditionList;
                    if (match == null)
                    {
                        match = cond => cond.Id == e.BusinessEntityResult.Target.Id;
                    }
                    // The edited pattern replaces the cached entry that has the same Id, so its
                    // position in the cached list is unchanged; the combo re-sorts by name anyway.
                    index = list.FindIndex(match);
                    this.m_ListConditionList[index] = e.BusinessEntityResult.Target;
                    this.InitComboBoxItem(this.m_ListConditionList, e.BusinessEntityResult.Target.Id);
                    break;

                // Delete reports its status through BusinessResult rather than
                // BusinessEntityResult, and it matches by e.Entity because no entity comes back.
                case RequestDBUpdateTypeEnum.Delete:
                    if (this.RequestDBUpdate != null)
                    {
                        this.RequestDBUpdate(this, e);
                        if (e.Cancel)
                        {
                            return;
                        }
                        if (e.BusinessResult.Status == BusinessStatus.Error)
                        {
                            return;
                        }
                    }
                    list2 = this.m_ListConditionList;
                    if (predicate2 == null)
                    {
                        predicate2 = cond => cond.Id == e.Entity.Id;
                    }
                    list2.RemoveAll(predicate2);
                    // Selecting Id 0 puts the combo back on the new-pattern entry after the
                    // deleted pattern disappears.
                    this.InitComboBoxItem(this.m_ListConditionList, 0);
                    break;
            }
        }

        private void Button_Click(object sender, EventArgs e)
        {
            this.OnShowSettingDialog();
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The button is enabled for any selection, including the new-pattern entry. This is
            // recomputed on every change, apart from the EditButtonSupport setter.
            this.Button.Enabled = this.ComboBox.SelectedIndex >= 0;
            if (this.SelectedListPatternChanged != null)
            {
                SelectedListPatternChangedEventArgs args = new SelectedListPatternChangedEventArgs();
                PatternComboItem selectedItem = this.ComboBox.SelectedItem as PatternComboItem;
                // When the selection is not a PatternComboItem, the event still fires with the
                // args left at their defaults.
                if (selectedItem != null)
                {
                    args.SelectecPatternId = selectedItem.PatternId;
                    args.SelectecPatternName = selectedItem.Text;
                }
                this.SelectedListPatternChanged(this, args);
            }
        }

        /// <summary>
        /// Writes the selected PatternId into the entity property named for the current
        /// ListConditionType. The new-pattern entry writes 0. With no selection, a missing
        /// property, or any other ListConditionType, the entity is left unchanged.
        /// </summary>
        private void DataBindControlToEntity()
        {
            PatternComboItem selectedItem = this.ComboBox.SelectedItem as PatternComboItem;
            if (selectedItem == null)
            {
                return;
            }
            PropertyInfo property = null;
            switch (this.ListConditionType)
            {
                case ListConditionType.TrialBalanceMgrBuList:
                    property = this.BindingEntity.GetType().GetProperty("BuPattern");
                    if (property == null)
                    {
                        return;
                    }
                    property.SetValue(this.BindingEntity, selectedItem.PatternId, null);
                    break;

                case ListConditionType.TrialBalanceRemList:
                    property = this.BindingEntity.GetType().GetProperty("RemPattern");
                    if (property == null)
                    {
                        return;
                    }
                    property.SetValue(this.BindingEntity, selectedItem.PatternId, null);
                    break;
            }
        }

        /// <summary>
        /// Loads the patterns and reference lists for the current ListConditionType from the
        /// entity's ConditionData, then selects the pattern whose Id is stored in BuPattern or
        /// RemPattern.
        /// </summary>
        private void DataBindEntityToControl()
        {
            PropertyInfo property = null;
            int selectId = -1;
            property = this.BindingEntity.GetType().GetProperty("ConditionData");
            if (property == null)
            {
                return;
            }
            // Both a missing ConditionData property and a null value return before anything is
            // cleared, so the previous contents stay.
            ConditionData data = property.GetValue(this.BindingEntity, null) as ConditionData;
            if (data == null)
            {
                return;
            }
            property = null;
            // Clearing first keeps repeated binding from duplicating entries in the cached lists.
            this.m_ListConditionList.Clear();
            this.m_BuList.Clear();
            this.m_BuGroupList.Clear();
            this.m_RemList.Clear();
            switch (this.ListConditionType)
            {
                case ListConditionType.TrialBalanceMgrBuList:
                    this.m_ListConditionList.AddRange(data.BuPatternList);
                    // The code lengths and the Bu and BuGroup lists are kept only to hand to the
                    // department-pattern dialog later.
                    this.m_BuCodeLength = data.Comp.BuCodeLength;
                    this.m_BuGroupCodeLength = data.Comp.BuGroupCodeLength;
                    this.m_BuList.AddRange(data.BuList);
                    this.m_BuGroupList.AddRange(data.BuGroupList);
                    property = this.BindingEntity.GetType().GetProperty("BuPattern");
                    if (property == null)
                    {
                        return;
                    }
                    // Convert.ToInt32 accepts whatever numeric type the entity property uses.
                    selectId = Convert.ToInt32(property.GetValue(this.BindingEntity, null));
                    break;

                case ListConditionType.TrialBalanceRemList:
                    this.m_ListConditionList.AddRange(data.RemPatternList);
                    this.m_RemList.AddRange(data.RemList);
                    this.m_ListConditionList.ForEach(delegate (BEListCondition rem) {
                        AccSelectListSetting.PatternComboItem item = new PatternComboItem {
                            Text = rem.Name,
                            PatternId = rem.Id
                        };
                        this.ComboBox.Items.Add(item);
                    });
                    property = this.BindingEntity.GetType().GetProperty("RemPattern");
                    if (property == null)
                    {
                        return;
                    }
                    selectId = Convert.ToInt32(property.GetValue(this.BindingEntity, null));
                    break;
            }
            // selectId stays -1 for any other ListConditionType, and an Id that is not in the list
            // also fails to match, so both cases select the new-pattern entry.
            this.InitComboBoxItem(this.m_ListConditionList, selectId);
        }

        /// <summary>
        /// Rebuilds the combo from scratch: items sorted by name, then the new-pattern entry
        /// (PatternId 0) inserted at index 0 so it stays on top. Example: patterns "B" (Id 7) and
        /// "A" (Id 3) with selectId 7 give [new, A, B], and index 2 is selected.
        /// </summary>
        private void InitComboBoxItem(List<BEListCondition> listConditionList, int selectId)
        {
            this.ComboBox.Items.Clear();
            this.m_PatternComboItemList.Clear();
            listConditionList.ForEach(delegate (BEListCondition beListCondition) {
                AccSelectListSetting.PatternComboItem item = new PatternComboItem {
                    Text = beListCondition.Name,
                    PatternId = beListCondition.Id
                };
                this.m_PatternComboItemList.Add(item);
            });
            // Sorting happens before the new-pattern entry is inserted, so its text never affects
            // its position.
            this.m_PatternComboItemList.Sort(new PatternComboItemCompare());
            PatternComboItem item2 = new PatternComboItem {
                Text = "<新規作成>",
                PatternId = 0
            };
            this.m_PatternComboItemList.Insert(0, item2);
            this.ComboBox.Items.AddRange(this.m_PatternComboItemList.ToArray());
            int index = this.m_PatternComboItemList.FindIndex(item => (item.PatternId == selectId));
            if (index < 0)
            {
                this.ComboBox.SelectedIndex = 0;
            }
            else
            {
                this.ComboBox.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Picks the dialog that matches ListConditionType; any other type opens nothing.
        /// </summary>
        private void OnShowSettingDialog()
        {
            switch (this.ListConditionType)
            {
                case ListConditionType.TrialBalanceMgrBuList:
                    this.ShowEditDialog_BuPattern();
                    return;

                case ListConditionType.TrialBalanceRemList:
                    this.ShowEditDialog_RemPattern();
                    break;
            }
        }

        /// <summary>
        /// Opens the department-pattern dialog. It is in create mode when the new-pattern entry is
        /// selected, and otherwise edits the selected pattern. Wiring the dialog's RequestDBUpdate
        /// to the relay handler is what lets saves made inside the dialog reach the host and the
        /// combo.
        /// </summary>
        private void ShowEditDialog_BuPattern()
        {
            RequestDBUpdateArgs<BEListCondition> args;
            bool flag = this.ComboBox.SelectedIndex == 0;
            AccListEditDialog dialog = new AccListEditDialog(ListConditionType.TrialBalanceMgrBuList, flag, this.ClientProcess);
            dialog.RequestDBUpdate += new EventHandler<RequestDBUpdateArgs<BEListCondition>>(this.AccListSettingDialog_RequestDBUpdate);
            dialog.BuList.AddRange(this.m_BuList);
            dialog.BuGroupList.AddRange(this.m_BuGroupList);
            dialog.BuCodeLength = this.m_BuCodeLength;
            dialog.BuGroupCodeLength = this.m_BuGroupCodeLength;
            if (flag)
            {
                dialog.ShowDialog(this);
            }
            else
            {
                BEListCondition listCondition;
                PatternComboItem selectedItem = this.ComboBox.SelectedItem as PatternComboItem;
                if (selectedItem == null)
                {
                    return;
                }
                // The selected item holds only Id and name, so the full BEListCondition is taken
                // from the cache by Id.
                listCondition = this.m_ListConditionList.Find(cond => (cond.Id == selectedItem.PatternId));
                if (listCondition == null)
                {
                    return;
                }
                // Pre-edit check: the host can cancel silently or return an error. The error is
                // shown titled with m_ProgramName, and in both cases the dialog is not shown.
                if (this.RequestDBUpdate != null)
                {
                    args = new RequestDBUpdateArgs<BEListCondition> {
                        RequestDBUpdateType = RequestDBUpdateTypeEnum.CheckBeforeShowingEditDialog,
                        Entity = listCondition
                    };
                    this.RequestDBUpdate(this, args);
                    if (args.Cancel)
                    {
                        return;
                    }
                    if (args.BusinessResult.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(this, args.BusinessResult, this.m_ProgramName);
                        return;
                    }
                }
                dialog.ListCondition = listCondition;
                dialog.ShowDialog(this);
                // The post-edit check runs after the dialog closes whatever it returned, and only
                // Status is examined; Cancel is not consulted.
                if (this.RequestDBUpdate != null)
                {
                    args = new RequestDBUpdateArgs<BEListCondition> {
                        RequestDBUpdateType = RequestDBUpdateTypeEnum.ChecKAfterShowingEditDialog,
                        Entity = listCondition
                    };
                    this.RequestDBUpdate(this, args);
                    if (args.BusinessResult.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(this, args.BusinessResult, this.m_ProgramName);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the department-pattern version, but the dialog receives only the cached Rem
        /// list and no code lengths.
        /// </summary>
        private void ShowEditDialog_RemPattern()
        {
            RequestDBUpdateArgs<BEListCondition> args;
            bool flag = this.ComboBox.SelectedIndex == 0;
            AccListEditDialog dialog = new AccListEditDialog(ListConditionType.TrialBalanceRemList, flag, this.ClientProcess);
            dialog.RequestDBUpdate += new EventHandler<RequestDBUpdateArgs<BEListCondition>>(this.AccListSettingDialog_RequestDBUpdate);
            dialog.RemList.AddRange(this.m_RemList);
            if (flag)
            {
                dialog.ShowDialog(this);
            }
            else
            {
                BEListCondition listCondition;
                PatternComboItem selectedItem = this.ComboBox.SelectedItem as PatternComboItem;
                if (selectedItem == null)
                {
                    return;
                }
                listCondition = this.m_ListConditionList.Find(cond => (cond.Id == selectedItem.PatternId));
                if (listCondition == null)
                {
                    return;
                }
                if (this.RequestDBUpdate != null)
                {
                    args = new RequestDBUpdateArgs<BEListCondition> {
                        RequestDBUpdateType = RequestDBUpdateTypeEnum.CheckBeforeShowingEditDialog,
                        Entity = listCondition
                    };
                    this.RequestDBUpdate(this, args);
                    if (args.Cancel)
                    {
                        return;
                    }
                    if (args.BusinessResult.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(this, args.BusinessResult, this.m_ProgramName);
                        return;
                    }
                }
                dialog.ListCondition = listCondition;
                dialog.ShowDialog(this);
                if (this.RequestDBUpdate != null)
                {
                    args = new RequestDBUpdateArgs<BEListCondition> {
                        RequestDBUpdateType = RequestDBUpdateTypeEnum.ChecKAfterShowingEditDialog,
                        Entity = listCondition
                    };
                    this.RequestDBUpdate(this, args);
                    if (args.BusinessResult.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(this, args.BusinessResult, this.m_ProgramName);
                    }
                }
            }
        }

        /// <summary>
        /// Standard designer disposal of the component container, followed by the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button starts disabled and is enabled later by a selection change or by the
        /// EditButtonSupport setter. The header line is docked to the top and the panel sits just
        /// below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.ComboBox = new TormetoLabeledComboBox();
            this.Line = new TormetoLabeledLine();
            this.Button = new TormetoButton();
            this.FlowLayoutPanel = new TormetoFlowLayoutPanel();
            this.FlowLayoutPanel.SuspendLayout();
            base.SuspendLayout();
            this.ComboBox.DropDownWidth = 216;
            this.ComboBox.LabelText = "AccSelectListSetting";
            this.ComboBox.Location = new Point(0, 1);
            this.ComboBox.Margin = new Padding(0, 1, 0, 0);
            this.ComboBox.MaxLabelLength = 0;
            this.ComboBox.MaxTextLength = 36;
            this.ComboBox.Name = "ComboBox";
            this.ComboBox.SelectedIndex = -1;
            this.ComboBox.SelectedItem = null;
            this.ComboBox.SelectedText = "";
            this.ComboBox.SelectedValue = null;
            this.ComboBox.Size = new Size(216, 20);
            this.ComboBox.TabIndex = 0;
            this.ComboBox.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
            this.Line.Dock = DockStyle.Top;
            this.Line.ForeColor = Color.Blue;
            this.Line.Location = new Point(0, 0);
            this.Line.Margin = new Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new Size(382, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "AccSelectListSetting";
            this.Line.TextAlign = ContentAlignment.MiddleLeft;
            this.Button.Enabled = false;
            this.Button.Location = new Point(233, 0);
            this.Button.Margin = new Padding(18, 0, 0, 0);
            this.Button.Name = "Button";
            this.Button.Size = new Size(72, 22);
            this.Button.TabIndex = 1;
            this.Button.Text = "tormetoButton1";
            this.Button.UseVisualStyleBackColor = true;
            this.Button.Click += new EventHandler(this.Button_Click);
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.ComboBox);
            this.FlowLayoutPanel.Controls.Add(this.Button);
            this.FlowLayoutPanel.Location = new Point(6, 21);
            this.FlowLayoutPanel.Margin = new Padding(6, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new Size(305, 22);
            this.FlowLayoutPanel.TabIndex = 1;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.FlowLayoutPanel);
            base.Controls.Add(this.Line);
            base.Name = "AccSelectListSetting";
            base.Size = new Size(382, 49);
            this.FlowLayoutPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// When set, this replaces the built-in selection check in CheckItem.
        /// </summary>
        [Browsable(false)]
        public Func<bool> SelfCheckItemFunc { get; set; }

        /// <summary>
        /// Drives which ConditionData lists are loaded, which entity property is read and written,
        /// which dialog opens and which validation message appears.
        /// </summary>
        [Category("ACC"), DefaultValue(typeof(ListConditionType), "TrialBalanceBuList"), Description("条件指示、印刷指示、伝票検索における項目を設定します。")]
        public ListConditionType ListConditionType { get; set; }

        /// <summary>
        /// The setter derives m_ProgramName from the caption that CallReceiver returns for
        /// ClientGuid, or an empty string when null. That name titles the business error boxes; the
        /// separate ProgramName property plays no part in them.
        /// </summary>
        [Browsable(false)]
        public IClientProcess ClientProcess
        {
            get
            {
                return this.m_ClientProcess;
            }
            set
            {
                this.m_ClientProcess = value;
                this.m_ProgramName = (this.m_ClientProcess == null) ? string.Empty : this.m_ClientProcess.CallReceiver.GetCaption(this.m_ClientProcess.ClientGuid);
            }
        }

        [Browsable(false)]
        public string ProgramName { get; set; }

        [Browsable(false)]
        public string MessageCaption { get; set; }

        /// <summary>
        /// One text feeds both the header line and the combo label.
        /// </summary>
        [DefaultValue(typeof(string), "AccSelectListSetting"), Category("ACC"), Description("コントロールのテキストを設定します。")]
        public string ControlText
        {
            get
            {
                return this.m_ControlText;
            }
            set
            {
                this.m_ControlText = value;
                this.Line.Text = this.m_ControlText;
                this.ComboBox.LabelText = this.m_ControlText;
            }
        }

        [DefaultValue(typeof(string), ""), Description("ボタンのテキストを設定します。"), Category("ACC")]
        public string ButtonText
        {
            get
            {
                return this.Button.Text;
            }
            set
            {
                this.Button.Text = value;
            }
        }

        /// <summary>
        /// MainForm hides the header line, applies the stored label width, moves the panel to the
        /// origin and shrinks the control to the panel's size. Any other situation shows the line,
        /// zeroes the combo label width and places the panel just under the line.
        /// </summary>
        [Description("コントロールが配置されるダイアログ、状態を設定します。"), Category("ACC"), DefaultValue(typeof(SituationType), "Condition")]
        public SituationType SituationType
        {
            get
            {
                return this.m_SituationType;
            }
            set
            {
                this.m_SituationType = value;
                if (this.m_SituationType == SituationType.MainForm)
                {
                    this.Line.Visible = false;
                    this.ComboBox.MaxLabelLength = this.m_MaxLabelLength;
                    this.FlowLayoutPanel.Location = new Point(0, 0);
                    base.Size = this.FlowLayoutPanel.Size;
                }
                else
                {
                    this.Line.Visible = true;
                    this.Line.Enabled = true;
                    this.ComboBox.MaxLabelLength = 0;
                    this.FlowLayoutPanel.Location = new Point(6, this.Line.Height - 1);
                }
            }
        }

        /// <summary>
        /// Takes effect on the combo immediately only in MainForm mode; otherwise the value is kept
        /// until SituationType becomes MainForm.
        /// </summary>
        [DefaultValue(0), Category("ACC"), Description("コンボボックスのラベル幅を取得、設定します。このプロパティは SituationType が SituationType.MainForm の時のみ有効です。")]
        public int MaxLabelLength
        {
            get
            {
                return this.m_MaxLabelLength;
            }
            set
            {
                this.m_MaxLabelLength = value;
                if (this.SituationType == SituationType.MainForm)
                {
                    this.ComboBox.MaxLabelLength = this.m_MaxLabelLength;
                }
            }
        }

        /// <summary>
        /// Turning support off both hides and disables the button, and turning it on shows and
        /// enables it. A later selection change can still re-enable the button.
        /// </summary>
        [Category("ACC"), DefaultValue(true), Description("設定ボタン機能のサポートの有無を設定します。")]
        public bool EditButtonSupport
        {
            get
            {
                return this.m_EditButtonSupport;
            }
            set
            {
                this.m_EditButtonSupport = value;
                this.Button.Enabled = this.m_EditButtonSupport;
                this.Button.Visible = this.m_EditButtonSupport;
            }
        }

        /// <summary>
        /// ToString returns Text, so the combo displays the pattern name while PatternId travels
        /// with the item.
        /// </summary>
        private class PatternComboItem
        {
            public string Text { get; set; }

            public int PatternId { get; set; }

            public override string ToString()
            {
                return this.Text;
            }
        }

        /// <summary>
        /// Orders items by name with string.Compare, which compares using the current culture.
        /// </summary>
        private class PatternComboItemCompare : IComparer<AccSelectListSetting.PatternComboItem>
        {
            public int Compare(AccSelectListSetting.PatternComboItem x, AccSelectListSetting.PatternComboItem y)
            {
                return string.Compare(x.Text, y.Text);
            }
        }
    }
}
