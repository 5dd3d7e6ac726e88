/*
 * Fills and runs the report's condition dialog. It shows or hides the sort, warehouse and grouping
 * controls according to two system settings, ZaikoKanri and LotOption. InitializeFormItemValues
 * copies ReportController.CurrentCondition into the controls, RetrieveFormItemValues copies them
 * back, and CheckErr rejects a lot-number output range unless lot is a grouping key. While
 * InitializeFormItemValues runs, m_InitializeFlg is true, so the change handlers skip their work;
 * at its end it calls SetControlEnabled and SetCheckBoxLot once itself. Several handlers and
 * helpers work out again whether the lot checkbox is enabled, from the sort index, the Goto combo
 * and the PelrinixBunruiItems keys.
 */
using TORMETO.BaseFramework;
using TORMETO.EBTool;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Pelrinix.Client.Report.SAB00
{
	/// <summary>
	/// Derives from PelrinixReportConditionDialogBase, which supplies BaseMultiOutputRange,
	/// RadioOutputType, the OK/Cancel/Help buttons and the initialize, retrieve and check hooks
	/// overridden below.
	/// </summary>
	internal class ConditionDialog : PelrinixReportConditionDialogBase
	{
        /// <summary>
        /// Casts the base controller to this report's ReportController. The constructor only
        /// accepts a ReportController, so the cast matches what was passed in.
        /// </summary>
        ReportController ReportController => (ReportController) base.ReportController;
        /// <summary>
        /// True only while InitializeFormItemValues writes the controls. The SelectedIndexChanged
        /// and Key text-changed handlers return early while it is set, so they never act on a
        /// half-loaded screen.
        /// </summary>
        private bool m_InitializeFlg;
        #region コンポーネント デザイナー変数
        private System.ComponentModel.IContainer components;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelBase;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelCondition;
        private TORMETO.Controls.TormetoGroupBox GroupBoxCondition;
        private TORMETO.Controls.TormetoLabeledDate LabeledDateCondition;
        private TORMETO.Controls.TormetoLabel LabelIzen;
        private TORMETO.Controls.TormetoCheckBox CheckBoxCondition;
        private TORMETO.Controls.TormetoGroupBox GroupBoxSort;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxSort;
        private TORMETO.Controls.TormetoGroupBox GroupBoxStrage;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxStrage;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Controls.TormetoGroupBox GroupBoxGoto;
        private TORMETO.Controls.TormetoLabel LabelGoto;
        private TORMETO.Controls.TormetoGroupBox GroupBoxLineMargin;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxLineMargin;
        private TORMETO.Controls.TormetoLabel LabelGyou;
        private System.Windows.Forms.Panel panel1;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoCheckBox CheckBoxConditionLot;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxGoto;
        #endregion
        public ConditionDialog(ReportController controller) : base(controller)
		{
            InitializeComponent();
        }
		protected override void OnCreateControl()
		{
            // Items are cleared before adding because InitializeComponent already adds the same
            // two entries; without Clear each list would show them twice. Index 0 is
            // warehouse-first and 1 is product-first, matching how Order is mapped in
            // InitializeFormItemValues and RetrieveFormItemValues.
            LabeledComboBoxSort.Items.Clear();
            LabeledComboBoxSort.Items.Add(@"倉庫別・商品順");
            LabeledComboBoxSort.Items.Add(@"商品別・倉庫順");

            // Item order matters: RetrieveFormItemValues casts SelectedIndex straight to
            // SokoCalcType, and InitializeFormItemValues casts CalcType back to an index.
            LabeledComboBoxStrage.Items.Clear();
            LabeledComboBoxStrage.Items.Add(@"倉庫毎");
            LabeledComboBoxStrage.Items.Add(@"倉庫計");
            // The Goto combo gets one entry per Key1IDList element in the same order, so
            // SetGotoIndexToID can use a combo index directly as a Key1IDList index.
            AddItemGotoCombo(ReportController.Key1IDList);

			// Key2IDList feeds the Goto key choices and Key3IDList the Betu key choices;
			// InitializeFormItemValues later picks among them through SelectIDGoto and
			// SelectIDBetu.
			PelrinixBunruiItems.AddItemGoto(
				ReportController.Key2IDList, ReportController.SysInfo);

			PelrinixBunruiItems.AddItemBetu(
				ReportController.Key3IDList, ReportController.SysInfo);
			PelrinixBunruiItems.ProgramID =
				ReportController.ClientInfo.ProgramId;

            // The index doubles as the row margin value. RetrieveFormItemValues stores
            // SelectedIndex as RowMargin, so index 1 gives RowMargin 1.
            LabeledComboBoxLineMargin.Items.Clear();
            LabeledComboBoxLineMargin.Items.Add(@"０");
            LabeledComboBoxLineMargin.Items.Add(@"１");


			base.OnCreateControl();

            if (ReportController.SysInfo.LotOption == OnOffType.On)
            {
                CheckBoxConditionLot.Visible = true;
                // With no sort choice (ZaikoKanri on) or warehouse-first sorting, the keys come
                // from PelrinixBunruiItems. The lot checkbox is disabled only when product is the Goto
                // key and lot is the Betu key.
                if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.On || LabeledComboBoxSort.SelectedIndex == 0)
                {
                    if (PelrinixBunruiItems.SelectIDGoto == KomokuID.SyohinCD &&
                        PelrinixBunruiItems.SelectIDBetu == KomokuID.Lot)
                    {
                        CheckBoxConditionLot.Enabled = false;
                    }
                    else
                    {
                        CheckBoxConditionLot.Enabled = true;
                    }
                }
                else
                {
                    // Reached when ZaikoKanri is off and the sort index is not 0. The checkbox is
                    // disabled only for product-first sorting with Goto combo index 1; a sort
                    // index of -1 leaves it enabled.
                    if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off && 
                        LabeledComboBoxSort.SelectedIndex == 1 && LabeledComboBoxGoto.SelectedIndex == 1)
                    {
                        CheckBoxConditionLot.Enabled = false;
                    }
                    else
                    {
                        CheckBoxConditionLot.Enabled = true;
                    }
                }
                // CheckBoxCondition has a flow break after it, so the lot checkbox starts a new
                // row. Setting its left margin to CheckBoxCondition.Left lines it up under that
                // checkbox, replacing the designer margin of 302.
                CheckBoxConditionLot.Margin = new Padding(CheckBoxCondition.Left, 0, 0, 0);
            }
            else
            {
                // Without the lot option the checkbox is hidden and disabled, and
                // RetrieveFormItemValues does not write WithLotYukoKigenGire.
                CheckBoxConditionLot.Visible = false;
                CheckBoxConditionLot.Enabled = false;
            }
		}
		/// <summary>
		/// Sizes are set after base.OnLoad so the widths of the laid-out panels can be read.
		/// GroupBoxGoto takes the size of PelrinixBunruiItems, and SetBunruiCotrol shows one in place of
		/// the other.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
            // Stretches the grouping control from its left edge to the right edge of the base
            // panel. For example, a base width of 545 and a Left of 310 give a Width of 235.
            PelrinixBunruiItems.Width = FlowLayoutPanelBase.Width - PelrinixBunruiItems.Left;
			GroupBoxGoto.Height = PelrinixBunruiItems.Height;
            GroupBoxGoto.Width = PelrinixBunruiItems.Width;
            // The sort and warehouse boxes exist only when ZaikoKanri is off. When it is on, they
            // are hidden and PelrinixBunruiItems takes the full condition-box width.
            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                GroupBoxSort.Visible = true;
                GroupBoxSort.Enabled = true;
                LabeledComboBoxSort.Visible = true;
                LabeledComboBoxSort.Enabled = true;
                GroupBoxGoto.Visible = true;
                GroupBoxGoto.Enabled = true;
                GroupBoxStrage.Visible = true;
                GroupBoxStrage.Enabled = true;
                LabeledComboBoxStrage.Visible = true;
                LabeledComboBoxStrage.Enabled = true;
            }
            else
            {
                GroupBoxSort.Visible = false;
                GroupBoxSort.Enabled = false;
                LabeledComboBoxSort.Visible = false;
                LabeledComboBoxSort.Enabled = false;
                GroupBoxGoto.Visible = false;
                GroupBoxGoto.Enabled = false;
                GroupBoxStrage.Visible = false;
                GroupBoxStrage.Enabled = false;
                LabeledComboBoxStrage.Visible = false;
                LabeledComboBoxStrage.Enabled = false;

                // A left margin of 0 lines it up with GroupBoxCondition at x 0, now that the sort
                // and warehouse boxes before it in the flow are hidden.
                PelrinixBunruiItems.Margin = new Padding(0, 9, 0, 0);
                PelrinixBunruiItems.Width = GroupBoxCondition.Width;
            }
            // The inner flow panel is AutoSize, so its height follows whether the lot checkbox row
            // is shown. For example, Top 20 and Height 39 give the group box a Height of 59.
            GroupBoxCondition.Height = FlowLayoutPanelCondition.Top + FlowLayoutPanelCondition.Height;
		}
		protected override void InitializeFormItemValues()
		{
			// Set before the base call and before every control write, so the handlers fired by
			// these writes return early.
			m_InitializeFlg = true;
			base.InitializeFormItemValues();
			LabeledDateCondition.IntDate = this.ReportController.CurrentCondition.CalcDateTo;
			LabeledDateCondition.CalendarStyle = ReportController.SysInfo.Nengo;
            LabeledDateCondition.FirstFocusItem =
                ReportController.InputDateSetting.FirstFocusCondition;
			CheckBoxCondition.Checked =
				ReportController.CurrentCondition.WithoutKinshiMaster;

            // Without the lot option the checkbox is forced unchecked rather than loaded from the
            // condition.
            if (ReportController.SysInfo.LotOption == OnOffType.On)
            {
                CheckBoxConditionLot.Checked =
                    ReportController.CurrentCondition.WithLotYukoKigenGire;
            }
            else
            {
                CheckBoxConditionLot.Checked = false;
            }

            // Order maps TanaKey to index 0 and every other value to 1. CalcType is used as an
            // index, so only 0 and 1 match the two items.
            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                LabeledComboBoxSort.SelectedIndex =
                    ReportController.CurrentCondition.Order == KomokuID.TanaKey ? 0 : 1;
                LabeledComboBoxStrage.SelectedIndex =(int)ReportController.CurrentCondition.CalcType; 
            }

            if (ReportController.SysInfo.LotOption == OnOffType.On)
            {
                // SetGotoIDToIndex falls back to index 0 when Key1 is not found in Key1IDList.
                LabeledComboBoxGoto.SelectedIndex =
                    SetGotoIDToIndex(this.ReportController.CurrentCondition.Key1);
                PelrinixBunruiItems.SelectIDGoto =
                    this.ReportController.CurrentCondition.Key2;
                PelrinixBunruiItems.SelectIDBetu =
                    this.ReportController.CurrentCondition.Key3;
            }
            else
            {
                // Without the lot option a saved Key3 of Lot is not restored. The screen gets no
                // Goto key and product code as the Betu key instead, and RetrieveFormItemValues
                // later stores these.
                if (this.ReportController.CurrentCondition.Key3 == KomokuID.Lot)
                {
                    PelrinixBunruiItems.SelectIDGoto = KomokuID.None;
                    PelrinixBunruiItems.SelectIDBetu = KomokuID.SyohinCD;
                }
                else
                {
                    PelrinixBunruiItems.SelectIDGoto =
                        this.ReportController.CurrentCondition.Key2;
                    PelrinixBunruiItems.SelectIDBetu =
                        this.ReportController.CurrentCondition.Key3;
                }
            }
			// RowMargin is cast straight to an index; the list holds only indices 0 and 1.
			LabeledComboBoxLineMargin.SelectedIndex =
				(int)this.ReportController.CurrentCondition.RowMargin;

            // Runs once with the final values, because the change handlers were suppressed by
            // m_InitializeFlg while the controls were set.
            SetControlEnabled();
            SetCheckBoxLot();

			m_InitializeFlg = false;
		}
		protected override void RetrieveFormItemValues()
		{
			base.RetrieveFormItemValues();
			LabeledDateCondition.Complete();
			this.ReportController.CurrentCondition.CalcDateTo =
				LabeledDateCondition.IntDate;
			this.ReportController.CurrentCondition.WithoutKinshiMaster =
				CheckBoxCondition.Checked;
            // Without the lot option WithLotYukoKigenGire keeps whatever value the condition
            // already had.
            if (ReportController.SysInfo.LotOption == OnOffType.On)
            {
                this.ReportController.CurrentCondition.WithLotYukoKigenGire =
                    CheckBoxConditionLot.Checked;
            }
            // Order and CalcType are written only when ZaikoKanri is off; otherwise they keep the
            // values they were loaded with.
            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                this.ReportController.CurrentCondition.Order =
                    LabeledComboBoxSort.SelectedIndex == 0 ? KomokuID.TanaKey : KomokuID.SyohinKey;
                this.ReportController.CurrentCondition.CalcType =
                    (SokoCalcType) LabeledComboBoxStrage.SelectedIndex;
            }
            if (ReportController.SysInfo.LotOption == OnOffType.On)
            {
                // Maps the Goto combo index back through Key1IDList; with no selection Key1
                // becomes KomokuID.None.
                this.ReportController.CurrentCondition.Key1 = SetGotoIndexToID();
            }
            else
            {
                // Without the lot option Key1 is always product code, matching the fixed product
                // label that SetBunruiCotrol(1) shows.
                this.ReportController.CurrentCondition.Key1 = KomokuID.SyohinCD;
            }
            //分類項目コントロールから取り出す
            this.ReportController.CurrentCondition.Key2 = PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key3 = PelrinixBunruiItems.SelectIDBetu;

            this.ReportController.CurrentCondition.RowMargin =
				(short)LabeledComboBoxLineMargin.SelectedIndex;
		}
		/// <summary>
		/// Handles only product-code range buttons. It opens the product search through ShowSms,
		/// bound to BaseMultiOutputRange and the clicked button and seeded with e.InitializeCode.
		/// Every other KomokuID goes to the base handler.
		/// </summary>
		protected override void OnRangeCodeSetClickReferButton(
			PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
		{
            if (e.KomokuID == KomokuID.SyohinCD)
            {
                PelrinixRefResult<BESakuinSms> sms = pelrinixRefDialog.ShowSms(
                    BaseMultiOutputRange,
                    e.ReferButton,
                    SakuinSystemType.Pelrinix,
                    SakuinMasterTypeSms.Syohin,
                    OnOffType.Off,
                    string.Empty,
                    e.InitializeCode);
                // The dialog status is returned through e. The code text of the clicked control is
                // set only when a Target came back.
                e.DialogResult = sms.DialogStatus;

                if (sms.Target != null)
                {
                    SetCodeText(e.ClickControl,
                        sms.Target.SyohinCode);
                }
            }
            else
            {
                base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
            }
		}
		/// <summary>
		/// Wired in InitializeComponent to the Enter events of RadioOutputType and
		/// PelrinixBunruiItems; it only defers to the base.
		/// </summary>
		protected override void SetStatusMessage(object sender, EventArgs e)
		{
			base.SetStatusMessage(sender, e);
		}
		/// <summary>
		/// Rejects a lot-number From or To value in any of range slots 1–3 unless lot is the
		/// grouping key. Which control holds that key depends on the sort order. Warehouse-first
		/// sorting (and ZaikoKanri on) uses the PelrinixBunruiItems Betu key. Product-first sorting uses
		/// the Goto combo. If the base check fails, this returns false without running the lot
		/// check.
		/// </summary>
		protected override bool CheckErr()
		{
			bool returnValue = true;
			if (base.CheckErr())
			{
				if (ReportController.SysInfo.LotOption == OnOffType.On)
				{
					// A range slot counts only when its item is Lot and either its From text or
					// its To text is non-empty. Slots 4 and 5 are not inspected.
					if ((BaseMultiOutputRange.SelectID1 == KomokuID.Lot &&
						(!String.IsNullOrEmpty(BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1) ||
						 !String.IsNullOrEmpty(BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1)))
						||
						(BaseMultiOutputRange.SelectID2 == KomokuID.Lot &&
						(!String.IsNullOrEmpty(BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2) ||
						 !String.IsNullOrEmpty(BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2)))
						||
						(BaseMultiOutputRange.SelectID3 == KomokuID.Lot &&
						(!String.IsNullOrEmpty(BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3) ||
						 !String.IsNullOrEmpty(BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3))))
                    {
                        if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
                        {
                            // With ZaikoKanri off, a sort index other than 0 or 1 (such as -1)
                            // passes without any lot check.
                            if (LabeledComboBoxSort.SelectedIndex == 0)
                            {
                                if (PelrinixBunruiItems.SelectIDBetu != KomokuID.Lot)
                                {
                                    TormetoMessageBox.ShowExclamation(this,
                                        @"分類項目に'ロットNo'が指定されていないときにロットNoの出力範囲を指定することはできません。",
                                        ReportController.Caption);
                                    return false;
                                }
                            }
                            else if (LabeledComboBoxSort.SelectedIndex == 1)
                            {
                                // SetGotoIndexToID returns None when nothing is selected, which
                                // also fails this check.
                                if (SetGotoIndexToID() != KomokuID.Lot)
                                {
                                    TormetoMessageBox.ShowExclamation(this,
                                        @"分類項目に'ロットNo'が指定されていないときにロットNoの出力範囲を指定することはできません。",
                                        ReportController.Caption);
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            if (PelrinixBunruiItems.SelectIDBetu != KomokuID.Lot)
                            {
                                TormetoMessageBox.ShowExclamation(this,
                                    @"分類項目に'ロットNo'が指定されていないときにロットNoの出力範囲を指定することはできません。",
                                    ReportController.Caption);
                                return false;
                            }
                        }
                    }
                }
            }
            else
            {
				returnValue = false;
			}
			return returnValue;
		}

        #region コントロールの制御
        /// <summary>
        /// Warehouse-first sorting enables warehouse totals and shows PelrinixBunruiItems. Product-first
        /// sorting disables warehouse totals and shows the single-key Goto box instead.
        /// </summary>
        private void SetControlEnabled()
        {
            //倉庫計算方法と表示順
            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                if (LabeledComboBoxSort.SelectedIndex == 0)
                {
                    //倉庫計
                    GroupBoxStrage.Enabled = true;
                    LabeledComboBoxStrage.Enabled = true;
                    SetBunruiCotrol(2);
                }
                else
                {
                    // Warehouse totals are disabled but keep their selected index, which
                    // RetrieveFormItemValues still writes to CalcType while ZaikoKanri is off.
                    GroupBoxStrage.Enabled = false;
                    LabeledComboBoxStrage.Enabled = false;
                    SetBunruiCotrol(1);
                }
            }
            else
            {
                // With ZaikoKanri on the sort box is hidden, so only the PelrinixBunruiItems form
                // of the grouping control is used.
                SetBunruiCotrol(2);
            }

            
        }
        #endregion

        /// <summary>
        /// The digit dialog is seeded from the first condition in ConditionCollection, and on OK
        /// the result is copied to every condition. First() throws InvalidOperationException if the
        /// collection is empty.
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            BESAB00Condition firstCondition = 
                ReportController.ConditionCollection.First();
            OutputDigitsDialogController outputDigitController =
                new OutputDigitsDialogController(firstCondition, ReportController.SysInfo);

            using (var outputDigitsDialog =
                new PelrinixOutputDigitsDialog(outputDigitController))
            {
                // Any result other than OK leaves every condition unchanged. The values are read
                // afterwards from outputDigitController, not from the dialog disposed by the using
                // block.
                if (outputDigitsDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }
            //桁数の設定を各条件に反映する 
            ReportController.ConditionCollection.ForEach(
                condition =>
                    {
                        condition.SyohinMeiDisplayDigits =
                            outputDigitController.Condition.SyohinMeiDisplayDigits;
                        condition.SyohinInfoWidthDigits =
                            outputDigitController.Condition.SyohinInfoWidthDigits;
                        condition.SyohinMei2DisplayDigits =
                            outputDigitController.Condition.SyohinMei2DisplayDigits;
                        condition.KikakuKatabanDisplayDigits =
                            outputDigitController.Condition.KikakuKatabanDisplayDigits;
                        // Warehouse digit settings are copied only when ZaikoKanri is off, the
                        // same case in which the warehouse controls are shown.
                        if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
                        {
                            condition.SokoDisplayDigits =
                                outputDigitController.Condition.SokoDisplayDigits;
                            condition.SokoWidthDigits =
                                outputDigitController.Condition.SokoWidthDigits;
                        }
                    });
        }

        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            ClickOutputItemButton();
        }

        protected override void ClickOutputItemButton()
        {
            // Writes the controls back first, so CurrentCondition matches the screen before
            // ShowItemSelectDialog runs.
            RetrieveFormItemValues();
            ReportController.ShowItemSelectDialog(this);
        }

        #region ComboBoxイベント
        private void LabeledComboBoxSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guarded so that setting the sort index inside InitializeFormItemValues does not redo
            // the layout and the lot state partway through loading.
            if (m_InitializeFlg) return;

            //倉庫計算方法と表示順
            SetControlEnabled();
            SetCheckBoxLot();
        }
        #endregion 

        #region 分類項目イベント
        /// <summary>
        /// Both keys are checked here together, and only the Betu key in the next handler.
        /// SetCheckBoxLot checks both keys together.
        /// </summary>
        private void PelrinixBunruiItems_Key1TextChanged(object sender, EventArgs e)
        {
            if (m_InitializeFlg) return;
            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.On || LabeledComboBoxSort.SelectedIndex == 0)
            {
                if (PelrinixBunruiItems.SelectIDGoto == KomokuID.SyohinCD &&
                    PelrinixBunruiItems.SelectIDBetu == KomokuID.Lot)
                {
                    CheckBoxConditionLot.Enabled = false;
                }
                else
                {
                    CheckBoxConditionLot.Enabled = true;
                }
            }
            else
            {
                // Product-first sorting shows GroupBoxGoto instead of PelrinixBunruiItems, so the
                // checkbox is enabled without looking at the grouping keys.
                CheckBoxConditionLot.Enabled = true;
            }
        }

        private void PelrinixBunruiItems_Key2TextChanged(object sender, EventArgs e)
        {
            if (m_InitializeFlg) return;
            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.On || LabeledComboBoxSort.SelectedIndex == 0)
            {
                if (PelrinixBunruiItems.SelectIDBetu == KomokuID.Lot)
                {
                    CheckBoxConditionLot.Enabled = false;
                }
                else
                {
                    CheckBoxConditionLot.Enabled = true;
                }
            }
            else
            {
                CheckBoxConditionLot.Enabled = true;

            }

        }

        private void LabeledComboBoxGoto_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 of the Goto combo disables the lot checkbox, as in the product-first branch
            // of SetCheckBoxLot. The sort index is not checked here.
            if (m_InitializeFlg) return;

            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {

                if (LabeledComboBoxGoto.SelectedIndex == 1)
                {
                    CheckBoxConditionLot.Enabled = false;
                }
                else
                {
                    CheckBoxConditionLot.Enabled = true;
                }
            }
            else
            {
                CheckBoxConditionLot.Enabled = true;
            }
        }
        #endregion

        #region 表示制御
        /// <summary>
        /// 1 shows the single-key GroupBoxGoto. With the lot option it holds a selectable combo;
        /// without it, a fixed product label. 2 shows PelrinixBunruiItems and hides the Goto box. Any
        /// other value changes nothing.
        /// </summary>
        private void SetBunruiCotrol(int dispType)
        {
            switch (dispType)
            {
                case 1:
                    PelrinixBunruiItems.Visible = false;
                    PelrinixBunruiItems.Enabled = false;
                    if (ReportController.SysInfo.LotOption == OnOffType.On)
                    {
                        // The text carries the same access key as PelrinixBunruiItems.ControlText,
                        // so either control, whichever is shown, answers to it.
                        this.GroupBoxGoto.Text = @"分類項目(&E)";
                        LabelGoto.Visible = false;
                        LabelGoto.Enabled = false;
                        LabeledComboBoxGoto.Visible = true;
                        LabeledComboBoxGoto.Enabled = true;
                    }
                    else
                    {
                        this.GroupBoxGoto.Text = @"分類項目";
                        LabelGoto.Visible = true;
                        LabelGoto.Enabled = true;
                        LabeledComboBoxGoto.Visible = false;
                        LabeledComboBoxGoto.Enabled = false;
                    }
                    GroupBoxGoto.Visible = true;
                    GroupBoxGoto.Enabled = true;
                    break;
                case 2:
                    PelrinixBunruiItems.Visible = true;
                    PelrinixBunruiItems.Enabled = true;

                    LabelGoto.Visible = false;
                    LabelGoto.Enabled = false;
                    LabeledComboBoxGoto.Visible = false;
                    LabeledComboBoxGoto.Enabled = false;

                    GroupBoxGoto.Visible = false;
                    GroupBoxGoto.Enabled = false;
                    break;
            }

        }
        /// <summary>
        /// Shared lot-checkbox rule. With warehouse-first sorting or ZaikoKanri on, the checkbox is
        /// disabled only for Goto SyohinCD with Betu Lot; with product-first sorting, only for Goto
        /// combo index 1. For example, ZaikoKanri off, sort 1 and Goto index 0 leave it enabled.
        /// </summary>
        private void SetCheckBoxLot()
        {
            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.On || LabeledComboBoxSort.SelectedIndex == 0)
            {
                if (PelrinixBunruiItems.SelectIDGoto == KomokuID.SyohinCD &&
                    PelrinixBunruiItems.SelectIDBetu == KomokuID.Lot)
                {
                    CheckBoxConditionLot.Enabled = false;
                }
                else
                {
                    CheckBoxConditionLot.Enabled = true;
                }
            }
            else
            {
                if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off &&
                    LabeledComboBoxSort.SelectedIndex == 1 && LabeledComboBoxGoto.SelectedIndex == 1)
                {
                    CheckBoxConditionLot.Enabled = false;
                }
                else
                {
                    CheckBoxConditionLot.Enabled = true;
                }

            }
        }
        #endregion


        #region ステータスバーに説明文の表示
        /// <summary>
        /// Each Enter handler here shows a help text in the status bar, and the matching Leave
        /// handler clears it to an empty string.
        /// </summary>
        private void LabeledDateCondition_Enter(object sender, EventArgs e)
        {
            StatusMessage = "指定された日付以前の商品が対象になります。";
        }

        private void LabeledDateCondition_Leave(object sender, EventArgs e)
        {
            StatusMessage = "";
        }

        private void CheckBoxCondition_Enter(object sender, EventArgs e)
        {
            StatusMessage = "チェックした場合、使用区分が[1:禁止]の商品は対象になりません。";

        }

        private void CheckBoxCondition_Leave(object sender, EventArgs e)
        {
            StatusMessage = "";
        }

        private void CheckBoxConditionLot_Enter(object sender, EventArgs e)
        {
            StatusMessage = "チェックした場合、有効期限切れのロットの在庫も含めて出力します。";
        }

        private void CheckBoxConditionLot_Leave(object sender, EventArgs e)
        {
            StatusMessage = "";
        }

        #endregion


        /// <summary>
        /// A null list leaves Items as they are. Otherwise each KomokuID becomes one display name,
        /// so combo index i matches Key1IDList[i].
        /// </summary>
        private void AddItemGotoCombo(List<TORMETO.Pelrinix.BusinessEntity.KomokuID> key1IDList)
        {
            if (key1IDList == null)
            {
                return;
            }
            LabeledComboBoxGoto.Items.Clear();
            key1IDList.ForEach(item =>
                {
                    LabeledComboBoxGoto.Items.Add(GetKomokuMei(item));
                });
        }

        /// <summary>
        /// Only product code and lot get a display name from SysInfo.GetName. Any other KomokuID
        /// adds an empty entry, which still takes a slot, so indices stay aligned with Key1IDList.
        /// </summary>
        private string GetKomokuMei(KomokuID komokuId)
        {
            switch (komokuId)
            {
                case KomokuID.SyohinCD:
                    return this.ReportController.SysInfo.GetName(KomokuID.SyohinCD, true);
                case KomokuID.Lot:
                    return this.ReportController.SysInfo.GetName(KomokuID.Lot, true);
                default:
                    return String.Empty;
            }
        }

        #region イベント内共通処理

        /// <summary>
        /// The inverse of SetGotoIDToIndex. It reads Key1IDList by position, which depends on
        /// AddItemGotoCombo having filled the combo from that same list; -1 yields None.
        /// </summary>
        private KomokuID SetGotoIndexToID()
        {
            if (LabeledComboBoxGoto.SelectedIndex == -1)
            {
                return KomokuID.None;
            }

            return this.ReportController.Key1IDList[LabeledComboBoxGoto.SelectedIndex];
        }

        /// <summary>
        /// A linear scan that keeps the last matching position and returns 0 when nothing matches.
        /// For example, the list [SyohinCD, Lot] gives 1 for Lot and 0 for None.
        /// </summary>
        private int SetGotoIDToIndex(KomokuID komokuId)
        {
            int index = 0;
            int retIndex = 0;
            this.ReportController.Key1IDList.ForEach(item =>
                {
                    if (item == komokuId)
                    {
                        retIndex = index;
                    }
                    index++;
                });
            return retIndex;
        }
        #endregion

        #region コンポーネント デザイナーで生成されたコード

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. GroupBoxCondition fills the first row of the base flow panel. The sort
        /// box, the warehouse box and PelrinixBunruiItems share the second row, then GroupBoxGoto,
        /// and then the line-margin box and the output-item button panel. Flow breaks after
        /// GroupBoxCondition, PelrinixBunruiItems and GroupBoxGoto start each new row. It also
        /// sizes the BaseMultiOutputRange fields and wires the change, Enter and Leave handlers
        /// used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.FlowLayoutPanelBase = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.GroupBoxCondition = new TORMETO.Controls.TormetoGroupBox();
            this.FlowLayoutPanelCondition = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledDateCondition = new TORMETO.Controls.TormetoLabeledDate();
            this.LabelIzen = new TORMETO.Controls.TormetoLabel();
            this.CheckBoxCondition = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxConditionLot = new TORMETO.Controls.TormetoCheckBox();
            this.GroupBoxSort = new TORMETO.Controls.TormetoGroupBox();
            this.LabeledComboBoxSort = new TORMETO.Controls.TormetoLabeledComboBox();
            this.GroupBoxStrage = new TORMETO.Controls.TormetoGroupBox();
            this.LabeledComboBoxStrage = new TORMETO.Controls.TormetoLabeledComboBox();
            this.GroupBoxGoto = new TORMETO.Controls.TormetoGroupBox();
            this.LabelGoto = new TORMETO.Controls.TormetoLabel();
            this.LabeledComboBoxGoto = new TORMETO.Controls.TormetoLabeledComboBox();
            this.GroupBoxLineMargin = new TORMETO.Controls.TormetoGroupBox();
            this.LabelGyou = new TORMETO.Controls.TormetoLabel();
            this.LabeledComboBoxLineMargin = new TORMETO.Controls.TormetoLabeledComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.FlowLayoutPanelBase.SuspendLayout();
            this.GroupBoxCondition.SuspendLayout();
            this.FlowLayoutPanelCondition.SuspendLayout();
            this.GroupBoxSort.SuspendLayout();
            this.GroupBoxStrage.SuspendLayout();
            this.GroupBoxGoto.SuspendLayout();
            this.GroupBoxLineMargin.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseMultiOutputRange
            // 
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText1 = "項目１";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText2 = "項目２";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText3 = "項目３";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText4 = "項目４";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText5 = "項目５";
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex1 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex2 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex3 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex4 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex5 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText1 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText2 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText3 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText4 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText5 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength1 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength2 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength3 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength4 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength5 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5 = "";
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 240);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(312, 406);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(408, 406);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(486, 406);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "順";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.FlowLayoutPanelBase.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(310, 53);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(6, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(198, 63);
            this.PelrinixBunruiItems.TabIndex = 3;
            this.PelrinixBunruiItems.Key1TextChanged += new System.EventHandler(this.PelrinixBunruiItems_Key1TextChanged);
            this.PelrinixBunruiItems.Key2TextChanged += new System.EventHandler(this.PelrinixBunruiItems_Key2TextChanged);
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // FlowLayoutPanelBase
            // 
            this.FlowLayoutPanelBase.AutoSize = true;
            this.FlowLayoutPanelBase.Controls.Add(this.GroupBoxCondition);
            this.FlowLayoutPanelBase.Controls.Add(this.GroupBoxSort);
            this.FlowLayoutPanelBase.Controls.Add(this.GroupBoxStrage);
            this.FlowLayoutPanelBase.Controls.Add(this.PelrinixBunruiItems);
            this.FlowLayoutPanelBase.Controls.Add(this.GroupBoxGoto);
            this.FlowLayoutPanelBase.Controls.Add(this.GroupBoxLineMargin);
            this.FlowLayoutPanelBase.Controls.Add(this.panel1);
            this.FlowLayoutPanelBase.Location = new System.Drawing.Point(12, 60);
            this.FlowLayoutPanelBase.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.FlowLayoutPanelBase.Name = "FlowLayoutPanelBase";
            this.FlowLayoutPanelBase.Size = new System.Drawing.Size(545, 237);
            this.FlowLayoutPanelBase.TabIndex = 1;
            // 
            // GroupBoxCondition
            // 
            this.GroupBoxCondition.AutoTopMargin = false;
            this.GroupBoxCondition.BottomControl = null;
            this.GroupBoxCondition.Controls.Add(this.FlowLayoutPanelCondition);
            this.FlowLayoutPanelBase.SetFlowBreak(this.GroupBoxCondition, true);
            this.GroupBoxCondition.LabeledLineVisible = true;
            this.GroupBoxCondition.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxCondition.Name = "GroupBoxCondition";
            this.GroupBoxCondition.Padding = new System.Windows.Forms.Padding(0, 8, 12, 0);
            this.GroupBoxCondition.Size = new System.Drawing.Size(545, 45);
            this.GroupBoxCondition.TabIndex = 0;
            this.GroupBoxCondition.TabStop = false;
            this.GroupBoxCondition.Text = "集計条件(&A)";
            // 
            // FlowLayoutPanelCondition
            // 
            this.FlowLayoutPanelCondition.AutoSize = true;
            this.FlowLayoutPanelCondition.Controls.Add(this.LabeledDateCondition);
            this.FlowLayoutPanelCondition.Controls.Add(this.LabelIzen);
            this.FlowLayoutPanelCondition.Controls.Add(this.CheckBoxCondition);
            this.FlowLayoutPanelCondition.Controls.Add(this.CheckBoxConditionLot);
            this.FlowLayoutPanelCondition.Location = new System.Drawing.Point(0, 20);
            this.FlowLayoutPanelCondition.Name = "FlowLayoutPanelCondition";
            this.FlowLayoutPanelCondition.Size = new System.Drawing.Size(542, 39);
            this.FlowLayoutPanelCondition.TabIndex = 0;
            // 
            // LabeledDateCondition
            // 
            this.LabeledDateCondition.ClientProcess = null;
            this.LabeledDateCondition.Holidays = null;
            this.LabeledDateCondition.LabelText = "有効期間終了日";
            this.LabeledDateCondition.Location = new System.Drawing.Point(6, 0);
            this.LabeledDateCondition.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledDateCondition.Name = "LabeledDateCondition";
            this.LabeledDateCondition.Size = new System.Drawing.Size(238, 20);
            this.LabeledDateCondition.TabIndex = 0;
            this.LabeledDateCondition.Enter += new System.EventHandler(this.LabeledDateCondition_Enter);
            this.LabeledDateCondition.Leave += new System.EventHandler(this.LabeledDateCondition_Leave);
            // 
            // LabelIzen
            // 
            this.LabelIzen.AutoTextSize = false;
            this.LabelIzen.Location = new System.Drawing.Point(249, 0);
            this.LabelIzen.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelIzen.MaxTextLength = 0;
            this.LabelIzen.Name = "LabelIzen";
            this.LabelIzen.Size = new System.Drawing.Size(36, 20);
            this.LabelIzen.TabIndex = 1;
            this.LabelIzen.Text = "以前";
            // 
            // CheckBoxCondition
            // 
            this.CheckBoxCondition.AutoTextSize = false;
            this.FlowLayoutPanelCondition.SetFlowBreak(this.CheckBoxCondition, true);
            this.CheckBoxCondition.Location = new System.Drawing.Point(302, 0);
            this.CheckBoxCondition.Margin = new System.Windows.Forms.Padding(18, 0, 0, 0);
            this.CheckBoxCondition.Name = "CheckBoxCondition";
            this.CheckBoxCondition.Size = new System.Drawing.Size(240, 20);
            this.CheckBoxCondition.TabIndex = 2;
            this.CheckBoxCondition.Text = "使用禁止商品は除外する";
            this.CheckBoxCondition.UseVisualStyleBackColor = true;
            this.CheckBoxCondition.Enter += new System.EventHandler(this.CheckBoxCondition_Enter);
            this.CheckBoxCondition.Leave += new System.EventHandler(this.CheckBoxCondition_Leave);
            // 
            // CheckBoxConditionLot
            // 
            this.CheckBoxConditionLot.AutoTextSize = false;
            this.FlowLayoutPanelCondition.SetFlowBreak(this.CheckBoxConditionLot, true);
            this.CheckBoxConditionLot.Location = new System.Drawing.Point(302, 19);
            this.CheckBoxConditionLot.Margin = new System.Windows.Forms.Padding(302, 0, 0, 0);
            this.CheckBoxConditionLot.Name = "CheckBoxConditionLot";
            this.CheckBoxConditionLot.Size = new System.Drawing.Size(240, 20);
            this.CheckBoxConditionLot.TabIndex = 3;
            this.CheckBoxConditionLot.Text = "ロット有効期限切れ在庫も出力する";
            this.CheckBoxConditionLot.UseVisualStyleBackColor = true;
            this.CheckBoxConditionLot.Enter += new System.EventHandler(this.CheckBoxConditionLot_Enter);
            this.CheckBoxConditionLot.Leave += new System.EventHandler(this.CheckBoxConditionLot_Leave);
            // 
            // GroupBoxSort
            // 
            this.GroupBoxSort.BottomControl = null;
            this.GroupBoxSort.Controls.Add(this.LabeledComboBoxSort);
            this.GroupBoxSort.LabeledLineVisible = true;
            this.GroupBoxSort.Location = new System.Drawing.Point(0, 53);
            this.GroupBoxSort.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.GroupBoxSort.Name = "GroupBoxSort";
            this.GroupBoxSort.Padding = new System.Windows.Forms.Padding(0, 8, 12, 0);
            this.GroupBoxSort.Size = new System.Drawing.Size(156, 63);
            this.GroupBoxSort.TabIndex = 2;
            this.GroupBoxSort.TabStop = false;
            this.GroupBoxSort.Text = "表示順(&B)";
            // 
            // LabeledComboBoxSort
            // 
            this.LabeledComboBoxSort.ClientProcess = null;
            this.LabeledComboBoxSort.DropDownWidth = 120;
            this.LabeledComboBoxSort.Items.AddRange(new object[] {
            "倉庫別・商品順",
            "商品別・倉庫順"});
            this.LabeledComboBoxSort.LabelText = "表示順";
            this.LabeledComboBoxSort.LabelTopAlign = true;
            this.LabeledComboBoxSort.Location = new System.Drawing.Point(6, 20);
            this.LabeledComboBoxSort.Name = "LabeledComboBoxSort";
            this.LabeledComboBoxSort.SelectedIndex = -1;
            this.LabeledComboBoxSort.SelectedItem = null;
            this.LabeledComboBoxSort.SelectedText = "";
            this.LabeledComboBoxSort.SelectedValue = null;
            this.LabeledComboBoxSort.Size = new System.Drawing.Size(120, 40);
            this.LabeledComboBoxSort.TabIndex = 0;
            this.LabeledComboBoxSort.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxSort_SelectedIndexChanged);
            // 
            // GroupBoxStrage
            // 
            this.GroupBoxStrage.AutoTopMargin = false;
            this.GroupBoxStrage.BottomControl = null;
            this.GroupBoxStrage.Controls.Add(this.LabeledComboBoxStrage);
            this.GroupBoxStrage.LabeledLineVisible = true;
            this.GroupBoxStrage.Location = new System.Drawing.Point(161, 53);
            this.GroupBoxStrage.Margin = new System.Windows.Forms.Padding(6, 9, 0, 0);
            this.GroupBoxStrage.Name = "GroupBoxStrage";
            this.GroupBoxStrage.Padding = new System.Windows.Forms.Padding(0, 8, 12, 0);
            this.GroupBoxStrage.Size = new System.Drawing.Size(144, 63);
            this.GroupBoxStrage.TabIndex = 2;
            this.GroupBoxStrage.TabStop = false;
            this.GroupBoxStrage.Text = "倉庫集計(&C)";
            // 
            // LabeledComboBoxStrage
            // 
            this.LabeledComboBoxStrage.ClientProcess = null;
            this.LabeledComboBoxStrage.DropDownWidth = 90;
            this.LabeledComboBoxStrage.Items.AddRange(new object[] {
            "倉庫毎",
            "倉庫計"});
            this.LabeledComboBoxStrage.LabelText = "倉庫集計";
            this.LabeledComboBoxStrage.LabelTopAlign = true;
            this.LabeledComboBoxStrage.Location = new System.Drawing.Point(6, 20);
            this.LabeledComboBoxStrage.MaxLabelLength = 15;
            this.LabeledComboBoxStrage.MaxTextLength = 15;
            this.LabeledComboBoxStrage.Name = "LabeledComboBoxStrage";
            this.LabeledComboBoxStrage.SelectedIndex = -1;
            this.LabeledComboBoxStrage.SelectedItem = null;
            this.LabeledComboBoxStrage.SelectedText = "";
            this.LabeledComboBoxStrage.SelectedValue = null;
            this.LabeledComboBoxStrage.Size = new System.Drawing.Size(90, 40);
            this.LabeledComboBoxStrage.TabIndex = 0;
            // 
            // GroupBoxGoto
            // 
            this.GroupBoxGoto.BottomControl = null;
            this.GroupBoxGoto.Controls.Add(this.LabelGoto);
            this.GroupBoxGoto.Controls.Add(this.LabeledComboBoxGoto);
            this.FlowLayoutPanelBase.SetFlowBreak(this.GroupBoxGoto, true);
            this.GroupBoxGoto.LabeledLineVisible = true;
            this.GroupBoxGoto.Location = new System.Drawing.Point(6, 124);
            this.GroupBoxGoto.Margin = new System.Windows.Forms.Padding(6, 9, 0, 0);
            this.GroupBoxGoto.Name = "GroupBoxGoto";
            this.GroupBoxGoto.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
            this.GroupBoxGoto.Size = new System.Drawing.Size(75, 63);
            this.GroupBoxGoto.TabIndex = 3;
            this.GroupBoxGoto.TabStop = false;
            this.GroupBoxGoto.Text = "分類項目";
            // 
            // LabelGoto
            // 
            this.LabelGoto.AutoTextSize = false;
            this.LabelGoto.Location = new System.Drawing.Point(6, 20);
            this.LabelGoto.MaxTextLength = 0;
            this.LabelGoto.Name = "LabelGoto";
            this.LabelGoto.Size = new System.Drawing.Size(90, 20);
            this.LabelGoto.TabIndex = 0;
            this.LabelGoto.Text = "毎：商品";
            // 
            // LabeledComboBoxGoto
            // 
            this.LabeledComboBoxGoto.ClientProcess = null;
            this.LabeledComboBoxGoto.DropDownWidth = 90;
            this.LabeledComboBoxGoto.LabelText = "毎";
            this.LabeledComboBoxGoto.LabelTopAlign = true;
            this.LabeledComboBoxGoto.Location = new System.Drawing.Point(16, 20);
            this.LabeledComboBoxGoto.MaxLabelLength = 15;
            this.LabeledComboBoxGoto.MaxTextLength = 15;
            this.LabeledComboBoxGoto.Name = "LabeledComboBoxGoto";
            this.LabeledComboBoxGoto.SelectedIndex = -1;
            this.LabeledComboBoxGoto.SelectedItem = null;
            this.LabeledComboBoxGoto.SelectedText = "";
            this.LabeledComboBoxGoto.SelectedValue = null;
            this.LabeledComboBoxGoto.Size = new System.Drawing.Size(90, 40);
            this.LabeledComboBoxGoto.TabIndex = 0;
            this.LabeledComboBoxGoto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabeledComboBoxGoto.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxGoto_SelectedIndexChanged);
            // 
            // GroupBoxLineMargin
            // 
            this.GroupBoxLineMargin.BottomControl = null;
            this.GroupBoxLineMargin.Controls.Add(this.LabelGyou);
            this.GroupBoxLineMargin.Controls.Add(this.LabeledComboBoxLineMargin);
            this.GroupBoxLineMargin.LabeledLineVisible = true;
            this.GroupBoxLineMargin.Location = new System.Drawing.Point(0, 195);
            this.GroupBoxLineMargin.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.GroupBoxLineMargin.Name = "GroupBoxLineMargin";
            this.GroupBoxLineMargin.Padding = new System.Windows.Forms.Padding(0, 8, 12, 0);
            this.GroupBoxLineMargin.Size = new System.Drawing.Size(281, 42);
            this.GroupBoxLineMargin.TabIndex = 4;
            this.GroupBoxLineMargin.TabStop = false;
            this.GroupBoxLineMargin.Text = "出力条件(&F)";
            // 
            // LabelGyou
            // 
            this.LabelGyou.AutoTextSize = false;
            this.LabelGyou.Location = new System.Drawing.Point(150, 20);
            this.LabelGyou.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelGyou.Name = "LabelGyou";
            this.LabelGyou.Size = new System.Drawing.Size(24, 20);
            this.LabelGyou.TabIndex = 1;
            this.LabelGyou.Text = "行";
            // 
            // LabeledComboBoxLineMargin
            // 
            this.LabeledComboBoxLineMargin.ClientProcess = null;
            this.LabeledComboBoxLineMargin.DropDownWidth = 72;
            this.LabeledComboBoxLineMargin.Items.AddRange(new object[] {
            "０",
            "１"});
            this.LabeledComboBoxLineMargin.LabelText = "行間隔";
            this.LabeledComboBoxLineMargin.Location = new System.Drawing.Point(6, 20);
            this.LabeledComboBoxLineMargin.MaxLabelLength = 12;
            this.LabeledComboBoxLineMargin.MaxTextLength = 12;
            this.LabeledComboBoxLineMargin.Name = "LabeledComboBoxLineMargin";
            this.LabeledComboBoxLineMargin.SelectedIndex = -1;
            this.LabeledComboBoxLineMargin.SelectedItem = null;
            this.LabeledComboBoxLineMargin.SelectedText = "";
            this.LabeledComboBoxLineMargin.SelectedValue = null;
            this.LabeledComboBoxLineMargin.Size = new System.Drawing.Size(144, 20);
            this.LabeledComboBoxLineMargin.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ButtonOutputItem);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(283, 189);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(259, 42);
            this.panel1.TabIndex = 6;
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOutputItem.Location = new System.Drawing.Point(163, 20);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 1;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 462);
            this.Controls.Add(this.FlowLayoutPanelBase);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelBase, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.FlowLayoutPanelBase.ResumeLayout(false);
            this.GroupBoxCondition.ResumeLayout(false);
            this.FlowLayoutPanelCondition.ResumeLayout(false);
            this.GroupBoxSort.ResumeLayout(false);
            this.GroupBoxStrage.ResumeLayout(false);
            this.GroupBoxGoto.ResumeLayout(false);
            this.GroupBoxLineMargin.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
