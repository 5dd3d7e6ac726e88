/*
 * Runs the load, display and data-binding steps of the journal entry form, and moves slip data
 * between a BEInputSlip and the form's controls and table. OnLoad sets up the status bar,
 * controller, calculation rows and table. It then either finishes set-up at once or, when the
 * controller loads asynchronously, leaves those steps to InitializeForm_AsyncLoadCallbackCore.
 * InitializeFormItemValues pushes a slip into the date, number box, manager code set and row
 * locks, and RetrieveFormItemValues reads them back into a slip. UpdateLocalEntity keeps a padded
 * clone in m_BEInputSlip and per-row flags in m_InTranSettings, which the Update* methods keep
 * current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.EDocIntegration;

namespace TORMETO.Acc.Client.Journal.A210
{
	public partial class MainForm : JournalCommonClientBase, IOutputMainForm
	{
		protected override void OnLoad(EventArgs e)
		{
			this.BusyStatusLabel = this.CreateBusyStatusLabel("BusyStatusLabel", ToolStripItemDisplayStyle.ImageAndText);
			this.BusyStatusLabel.Visible = false; //処理中アイコンを非表示にしておく
			// Inserting at Count - 1 places the busy label just ahead of the last existing status
			// bar item.
			this.StatusBar.Items.Insert(this.StatusBar.Items.Count - 1, this.BusyStatusLabel);

			// Initialize runs before CanAsyncLoad and IsAsyncLoad are read, so their values decide
			// between the two load paths below.
			this.Controller.Initialize();

			// This test and the negated ones further down are exact complements, so each step runs
			// either here or in InitializeForm_AsyncLoadCallbackCore, never both; the callback
			// re-enables CommandManager and clears UseStartupStatus.
			if ((this.Controller.CanAsyncLoad) && (this.Controller.IsAsyncLoad))
			{
				CommandManager.Enabled = false; //ウィンドウ全体をDisableにする
				UseStartupStatus = true;
				Table.DataRowCount = 999;
			}

			this.Controller.InitSearchCondition();

			base.OnLoad(e);

			if ((!this.Controller.CanAsyncLoad) || (!this.Controller.IsAsyncLoad))
			{
				Table.DataRowCount = 999;
				if (!this.Controller.IsLaunchedByClient)
				{
					this.ChangeNewState();
				}
			}
			// Under AppId "Ssc20" the calculation area gets a third row, and row 0 shows the bu
			// group text for the logged-on user's manager; UpdateBuGroup rewrites the same row 0
			// later.
			if (ApplicationConfig.AppId == "Ssc20")
			{
				//親子会社環境：部ｸﾞﾙｰﾌﾟ行を追加
				this.CalculateInfo.DataRowCount = 3; // 部ｸﾞﾙｰﾌﾟ行
				var logOnMgr = this.Controller.MgrList.Find(mgr => mgr.Id == this.Controller.LogOnUser.MgrId);
				CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(logOnMgr, this.Controller.BuGroup));
			}
			else
			{
				this.CalculateInfo.DataRowCount = 2;
			}

			this.InitializeTable();

			if ((!this.Controller.CanAsyncLoad) || (!this.Controller.IsAsyncLoad))
			{
				this.Controller.LoadOutputCondition();

				if (this.Controller.IsLaunchedByReport)
				{
					// The input frame is set to X 0 and Y LaunchedLine; for example, LaunchedLine
					// 5 gives Point(0, 5).
					Table.InputFrame = new Point(0, this.Controller.LaunchedLine);
				}

				this.CalcMoney();

				// クライアントから呼び出された場合の、データの更新を不可にする場合
				if ((this.Controller.IsLaunchedByClient) && (!this.Controller.ModifiableEntity))
				{
					// In a read-only launch the controls are disabled, but the header stays usable
					// unless its lock type is Input.
					var isHeaderValid = m_BEInputSlip.Header.LockType != MasterLockType.Input;
					ChangeControlsEnabled(false, isHeaderValid);
					if (this.Controller.SlipState == SlipState.Discarded)
					{
						// A foot row is created when missing so that the lock loop below always
						// has a row to walk.
						if (Table.FootRow == null)
						{
							Table.FootRow = new TormetoRow();
						}
						foreach (TormetoRowColumn column in Table.FootRow.Columns)
						{
							foreach (TormetoRowCell cell in column.Cells)
							{
								cell.Locked = true;
							}
						}
					}
				}

				// Without a journal list there is no next kicked slip, so that menu entry is
				// removed and its command hidden.
				if (!this.Controller.IsLaunchedWithJournalList)
				{
					SettingMenu.DropDownItems.Remove(SettingMenuItemNextKickedJournal);
					CommandItemNextKickedJournal.Visible = false;
				}
			}

			// The term range set here comes from the current company; InitializeFormItemValues
			// resets it from the previous company when the previous term is selected.
			this.LabeledDate.AccTermTo = this.Controller.XComp.Comp.EndDate;
			this.LabeledDate.AccTermFrom = this.Controller.XComp.Comp.StartDate;

			// 基準日暦区分の設定
			LabeledDate.CalendarStyle = this.Controller.XComp.Comp.KoyomiMode == KoyomiMode.Kaikei
				? CalendarStyle.KaikeiNendo : CalendarStyle.Christain;
			var clientRec = FlowLayoutPanel.ClientRectangle;
			// The EDoc button sits 16 pixels to the right of the panel's client area, level with
			// its top.
			EDocLinkButton.Location = new Point(clientRec.Right + 16, clientRec.Top);
			EDocLinkButton.Visible = Controller != null && Controller.EDocUploadDataArea != null && Controller.EDocUploadDataArea.Enabled;
			// The handler returns without a popup when there is no integrator or the selected
			// slip's header is locked for Input; otherwise the popup opens just below the clicked
			// button, offset by its height.
			EDocLinkButton.Click += (sender, e2) =>
			{
				if (Controller == null || Controller.EDocIntegrator == null)
				{
					return;
				}

				if (this.Controller.SelectedEntity.Header.LockType == MasterLockType.Input)
				{
					return;
				}

				var senderControl = sender as Control;
				this.Controller.EDocIntegrator.ShowPopup(senderControl, new Point(0, senderControl.Height), ToolStripDropDownDirection.Default, m_BEInputSlip, ShowPopupOptions.Default, CreateLineNumberProvider());
			};
		}
		/// <summary>
		/// Runs the steps OnLoad skipped on the asynchronous path, in much the same order, and also
		/// sets the date from the slip, or from DefaultDate when the slip date is empty.
		/// </summary>
		protected override void InitializeForm_AsyncLoadCallbackCore()
		{
			Controller.LoadOutputCondition();

			CommandManager.Enabled = true; //ウィンドウ全体のEnabledをもとに戻
			UseStartupStatus = false;

			Table.DataRowCount = 999;

			if (m_BEInputSlip.Header.Date == IntDate.Empty)
			{
				this.LabeledDate.IntDate = Controller.DefaultDate;
			}
			else
			{
				this.LabeledDate.IntDate = m_BEInputSlip.Header.Date;
			}

			if (!Controller.IsLaunchedByClient)
			{
				ChangeNewState();
			}

			if (Controller.IsLaunchedByReport)
			{
				Table.InputFrame = new Point(0, Controller.LaunchedLine);
			}

			// クライアントから呼び出された場合の、データの更新を不可にする場合
			if ((Controller.IsLaunchedByClient) && (!Controller.ModifiableEntity))
			{
				var isHeaderValid = m_BEInputSlip.Header.LockType != MasterLockType.Input;
				ChangeControlsEnabled(false, isHeaderValid);
				if (Controller.SlipState == SlipState.Discarded)
				{
					if (Table.FootRow == null)
					{
						Table.FootRow = new TormetoRow();
					}
					foreach (TormetoRowColumn column in Table.FootRow.Columns)
					{
						foreach (TormetoRowCell cell in column.Cells)
						{
							cell.Locked = true;
						}
					}
				}

			}

			if (!Controller.IsLaunchedWithJournalList)
			{
				SettingMenu.DropDownItems.Remove((ToolStripItem)SettingMenuItemNextKickedJournal);
				CommandItemNextKickedJournal.Visible = false;
			}

			// CalcMoney runs after the base callback.
			base.InitializeForm_AsyncLoadCallbackCore();
			this.CalcMoney();

			// On an error journal launch the kick error is shown here; OnShown shows it only on
			// the synchronous path, so it appears once on either path.
			if (this.Controller.IsLaunchedByErrorJournal)
			{
				Controller.RefreshBudgetBalanceCondition();
				if (Controller.Comp.JournalNumberMode == Acc.BusinessEntity.JournalNumberMode.Manually && Controller.JournalNumber != 0)
				{
					// IsInitializing is set while the number text is written and restored in
					// finally, even if the write throws, so the change counts as initialisation
					// rather than user input.
					var backup = Controller.IsInitializing;
					try
					{
						Controller.IsInitializing = true;
						this.LabeledTextBoxDenpNum.Text = Controller.JournalNumber.ToString();
					}
					finally
					{
						Controller.IsInitializing = backup;
					}
				}
				Controller.ShowKickError();
			}
			else if (this.Controller.IsLaunchedByReserevAnnounce)
			{
				this.EnsureTopColumnVisible();
				this.OnReserve();
			}

			// Bu items are set up only when a manager is set and the company manages bu.
			if (Controller.Mgr != null && Controller.Comp.BuManageMode != BuManageMode.NotManage)
			{
				UpdateRefDialogBuItem();
				Controller.InitialBu = Controller.JournalMasters.GetInitialBu(Controller.MgrId);
			}
			this.InitializeCellImageList(this.Controller.LabelList);
		}

		/// <summary>
		/// Resets both EDoc stamp indexes to -1, meaning no stamp. When the upload area is enabled
		/// it appends two images and records their indexes; for example, with 4 images already in
		/// the list, NoLink gets 4 and Link gets 5.
		/// </summary>
		private void InitializeCellImageList(List<BELabel> labelList)
		{
			m_TableController.InitializeTableImageList(labelList);

			m_EDocNoLinkStampIndex = -1;
			m_EDocLinkStampIndex = -1;
			// A null Controller or a null EDocUploadDataArea counts as not enabled.
			if (Controller?.EDocUploadDataArea?.Enabled ?? false)
			{
				int index = Table.CellIamgeList.Images.Count;
				Table.CellIamgeList.Images.Add(TORMETO.EDocIntegration.PublicResource.NoLink_s20);
				m_EDocNoLinkStampIndex = index++;

				Table.CellIamgeList.Images.Add(TORMETO.EDocIntegration.PublicResource.Link_s20);
				m_EDocLinkStampIndex = index++;
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// The menu set-up below runs only on a live, undisposed form.
			if (this.IsHandleCreated && !this.IsDisposed)
			{
				// For A210 and A220 the journal class command is hidden and disabled; other
				// program ids show it and also reserve right-text width of 10 base units. Error
				// text gets 24 base units either way.
				if (ProgramId == "A210" || ProgramId == "A220")
				{
					ControlSizeUnit unit = new ControlSizeUnit(this.HeaderLabel);
					this.HeaderLabel.ErrorDisplayTextLength = unit.BaseWidth * 24;
					this.CommandItemJournalClass.Visible = false;
					this.CommandItemJournalClass.Enabled = false;
				}
				else
				{
					ControlSizeUnit unit = new ControlSizeUnit(this.HeaderLabel);
					this.HeaderLabel.RightTextLength = unit.BaseWidth * 10;
					this.HeaderLabel.ErrorDisplayTextLength = unit.BaseWidth * 24;
					this.CommandItemJournalClass.Visible = true;
					this.CommandItemJournalClass.Enabled = true;
				}
				//事業コンポ対応
				// セッティング用メニューの表示非表示を分ける
				if (Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
				{
					this.CommandItemInitBuSetting.Visible = false;
					this.CommandItemInitBuSetting.Enabled = false;
				}
				else
				{
					this.CommandItemInitBuSetting.Visible = true;
					this.CommandItemInitBuSetting.Enabled = true;
					// 事業
					SettingMenuItemIniBuSetting.Text = string.Format("入力{0}の初期値設定(&I)...", TermTool.事業);
				}

				if (ApplicationConfig.AppId != "Ssc20")
				{
					//通常ｸﾞﾙｰﾌﾟｺﾝﾎﾟ
					this.CommandItemBuGroupChange.Enabled = false;
					this.CommandItemBuGroupChange.Visible = false;
				}
				else
				{
					//親子会社環境
					this.CommandItemBuGroupChange.Enabled = true;
					this.CommandItemBuGroupChange.Visible = true;
				}
				// V12形式切り替え用
				DisplayMenuItemStyle_V12.Text = string.Format("{0}(&V)", TermTool.V12形式);
			}
		}

		protected override void OnShown(EventArgs e)
		{
			// The form is brought to the foreground before base.OnShown runs.
			this.WakeupAndForeground();
			base.OnShown(e);

			if (!this.DesignMode && this.Controller != null)
			{
				if ((!this.Controller.CanAsyncLoad) || (!this.Controller.IsAsyncLoad))
				{
					// Only the synchronous path shows the kick error here; the asynchronous
					// callback shows it itself.
					if (this.Controller.IsLaunchedByErrorJournal)
					{
						this.Controller.ShowKickError();
					}
				}
			}
		}

		public override void InitializeFormItemValues<T>(T entity)
		{
			base.InitializeFormItemValues<T>(entity);

			BEInputSlip beInputSlip = entity as BEInputSlip;

			//表示切り替え用
			switch (Controller.DisplaySlipStyle)
			{
				case DisplaySlipStyle.V11:
					DisplayMenuItemStyle_V12.PerformClick();
					break;
				case DisplaySlipStyle.Normal:
					DisplayMenuItemStyle_Normal.PerformClick();
					break;
			}
			SettingMenuItemIsUpdateByConfirming.Checked = this.Controller.IsUpdateByConfirming;

			OnTaxDr(TaxCalcMode.Kigyou, false);
			OnTaxCr(TaxCalcMode.Kigyou, false);
			this.InitializeMgrItems();
			this.CodeSetMgr.SetSelectedData(beInputSlip.Header.MgrId, false);

			// The term range follows the selected term's company, but the calendar style below
			// always comes from the current company.
			this.LabeledDate.AccTermFrom = this.Controller.CurrentTermEntitySelected ? this.Controller.XComp.Comp.StartDate : this.Controller.PreviousXComp.Comp.StartDate;
			this.LabeledDate.AccTermTo = this.Controller.CurrentTermEntitySelected ? this.Controller.XComp.Comp.EndDate : this.Controller.PreviousXComp.Comp.EndDate;
			// 基準日暦区分の設定
			LabeledDate.CalendarStyle = this.Controller.XComp.Comp.KoyomiMode == KoyomiMode.Kaikei
				? CalendarStyle.KaikeiNendo : CalendarStyle.Christain;
			// The date falls back in order: the slip's date, then DefaultDate, then the company
			// start date.
			if (beInputSlip.Header.Date == IntDate.Empty)
			{
				if (this.Controller.DefaultDate == IntDate.Empty)
				{
					LabeledDate.IntDate = this.Controller.XComp.Comp.StartDate;
				}
				else
				{
					LabeledDate.IntDate = this.Controller.DefaultDate;
				}
			}
			else
			{
				LabeledDate.IntDate = beInputSlip.Header.Date;
			}

			// AutoFromEdi hides the number box. Search mode makes it editable and shows the slip
			// number, even 0. Manually mode shows the number only when it is non-zero and copies
			// it into Controller.JournalNumber. Other modes show "自動" read-only.
			if (this.Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.AutoFromEdi)
			{
				this.LabeledTextBoxDenpNum.Visible = false;
			}
			else
			{
				if (this.Controller.IsSearchModeOn)
				{
					//起動モードが検索の場合
					LabeledTextBoxDenpNum.AllowTextFlags = AllowTextFlags.HalfSizeNumber;
					LabeledTextBoxDenpNum.ReadOnly = false;
					LabeledTextBoxDenpNum.TabStop = true;
					LabeledTextBoxDenpNum.Text = beInputSlip.Header.Number.ToString();
					LabeledTextBoxDenpNum.TextAlign = HorizontalAlignment.Right;
				}
				else
				{
					if (this.Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Manually)
					{
						//伝票No.入力方法>手入力
						LabeledTextBoxDenpNum.AllowTextFlags = AllowTextFlags.HalfSizeNumber;
						LabeledTextBoxDenpNum.TextAlign = HorizontalAlignment.Left;
						LabeledTextBoxDenpNum.ReadOnly = false;
						LabeledTextBoxDenpNum.TabStop = true;
						LabeledTextBoxDenpNum.TextAlign = HorizontalAlignment.Right;
						if (beInputSlip.Header.Number != 0)
						{
							LabeledTextBoxDenpNum.Text = beInputSlip.Header.Number.ToString();
							Controller.JournalNumber = beInputSlip.Header.Number;
						}
					}
					else
					{
						//伝票No.入力方法>チェック,自動
						LabeledTextBoxDenpNum.AllowTextFlags = AllowTextFlags.All;
						LabeledTextBoxDenpNum.TextAlign = HorizontalAlignment.Center;
						LabeledTextBoxDenpNum.Text = "自動";
						LabeledTextBoxDenpNum.ReadOnly = true;
						LabeledTextBoxDenpNum.TabStop = false;
					}
				}
			}

			// Journal class is applied only for A710 and A720, the same ids whose class
			// RetrieveFormItemValues reads back.
			if (ProgramId == "A710" || ProgramId == "A720")
			{
				OnJournalClass(beInputSlip.Header.JournalClass);
			}

			// A discarded slip locks the manager code set, every table row up to DataRowCount and
			// every foot cell; any other slip unlocks them all. Missing rows are created so that
			// the lock state always lands on a row object.
			if (beInputSlip.SlipState == SlipState.Discarded)
			{
				this.CodeSetMgr.Locked = true;
				for (int i = 0; i < Table.DataRowCount; i++)
				{
					if (Table.Rows[i] == null)
					{
						Table.Rows[i] = new TormetoRow();
					}
					// On a discarded slip every row is locked, including rows past DataCount.
					Table.Rows[i].Locked = true;
				}
				if (Table.FootRow == null)
				{
					Table.FootRow = new TormetoRow();
				}
				foreach (TormetoRowColumn column in Table.FootRow.Columns)
				{
					foreach (TormetoRowCell cell in column.Cells)
					{
						cell.Locked = true;
					}
				}
			}
			else
			{
				this.CodeSetMgr.Locked = false;
				for (int i = 0; i < Table.DataRowCount; i++)
				{
					if (Table.Rows[i] == null)
					{
						Table.Rows[i] = new TormetoRow() { Locked = false };
					}
					else
					{
						Table.Rows[i].Locked = false;
					}
				}
				if (Table.FootRow == null)
				{
					Table.FootRow = new TormetoRow();
				}
				foreach (TormetoRowColumn column in Table.FootRow.Columns)
				{
					foreach (TormetoRowCell cell in column.Cells)
					{
						cell.Locked = false;
					}
				}
			}

			// The image list is rebuilt from the current or previous term's labels, but only once
			// m_TableController exists.
			if (this.m_TableController != null)
			{
				this.InitializeCellImageList(this.Controller.CurrentTermEntitySelected ? this.Controller.LabelList : this.Controller.PreviousLabelList);
			}

			this.Table.RefreshCellValues();
			this.CalcMoney();
			if (this.Controller.IsLaunchedByErrorJournal && (this.Controller.State == JournalClientState.LaunchedByKickedSlipState || this.Controller.State == JournalClientState.Default))
			{
				this.HeaderLabel.ErrorDisplayText = "前回登録失敗伝票表示中";
			}
			else if (this.Controller.IsLaunchedWithJournalList)
			{
				this.HeaderLabel.ErrorDisplayText = "残り伝票数 " + this.Controller.KickedInputSlipRemainingCount;
			}

			// RefreshEDockLink runs last, after the table values and money totals have been
			// refreshed.
			this.Controller.RefreshEDockLink();
		}

		public override void ClearFormItemValues()
		{
			Table.ClearCellValues(false);
			// The tax-mode settings list is rebuilt to one entry per data row.
			m_TaxCalcModeSettingInfoList.InitializeListItems(Table.DataRowCount);
			// The number text is cleared only in Manually mode, because other modes show "自動" or
			// hide the box.
			if (this.Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Manually)
			{
				this.LabeledTextBoxDenpNum.Text = string.Empty;
			}
		}

		public override void RetrieveFormItemValues<T>(T entity)
		{
			// The control holding focus is committed first, so a value still being typed reaches
			// the slip.
			if (this.Table.ContainsFocus)
			{
				this.Table.ValidateInputCellValue();
			}
			else if (this.LabeledDate.ContainsFocus)
			{
				this.LabeledDate.Complete();
			}
			else if (this.LabeledTextBoxDenpNum.ContainsFocus)
			{
				this.LabeledTextBoxDenpNum.Validate();
			}
			BEInputSlip beInputSlip = entity as BEInputSlip;
			// 予約取引時は確保しておいたReserveIdを引き継ぎ
			beInputSlip.ReserveId = m_BEInputSlip.ReserveId;

			beInputSlip.Header.MgrId = this.Controller.MgrId;
			beInputSlip.Header.Date = this.LabeledDate.IntDate;

			// The number is read back when search mode is on (unless AutoFromEdi) or in Manually
			// mode. Empty or unparsable text gives 0, because TryParse sets its out value to 0 on
			// failure; for example, "12a" stores 0.
			if ((this.Controller.IsSearchModeOn && (this.Controller.XComp.Comp.JournalNumberMode != JournalNumberMode.AutoFromEdi))
				|| (this.Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Manually))
			{
				int journalNumber = 0;
				if (!string.IsNullOrEmpty(LabeledTextBoxDenpNum.Text)) { int.TryParse(LabeledTextBoxDenpNum.Text, out journalNumber); }
				this.Controller.JournalNumber = journalNumber;
				beInputSlip.Header.Number = this.Controller.JournalNumber;
			}

			// Program ids other than these four leave JournalClass as it was.
			switch (this.ProgramId)
			{
				case "A210":
				case "A220":
					beInputSlip.Header.JournalClass = JournalClass.Normal;
					break;
				case "A710":
				case "A720":
					beInputSlip.Header.JournalClass = this.SelectedJournalClass;
					break;
			}

			beInputSlip.Header.AuxiliaryInputMode = this.m_BEInputSlip.Header.AuxiliaryInputMode;
			beInputSlip.DataList.Clear();

			// The data rows come from a clone of the local slip, line-numbered by
			// SetDataLineNumber.
			BEInputSlip def = this.m_BEInputSlip.Clone();
			def.SetDataLineNumber();
			beInputSlip.DataList.AddRange(def.DataList);
		}

		/// <summary>
		/// Header, data and journal error checks run in that order and stop at the first failure,
		/// so later checks only see slips that passed the earlier ones.
		/// </summary>
		public override bool ValidateFormItemValues<T>(T entity)
		{
			BEInputSlip beInputSlip = entity as BEInputSlip;

			if (!ValidateHeader(beInputSlip))
			{
				return false;
			}

			if (!ValidateData(beInputSlip))
			{
				return false;
			}
			if (!this.CheckJournalErrorMessage(beInputSlip))
			{
				return false;
			}

			return true;
		}

		public override void SetDataLineNumber<T>(T entity)
		{
			var slip = entity as BEInputSlip;
			slip.SetDataLineNumber();
		}

		public override void UpdateLocalLabel(BEJournalLabel beJournalLabel, int row)
		{
			// The header's UpdateTime is copied as well, so the local slip matches the saved
			// label's timestamp; row indexes DataList directly.
			m_BEInputSlip.Header.UpdateTime = beJournalLabel.UpdateTime;
			m_BEInputSlip.DataList[row].LabelId = beJournalLabel.LabelId;
			m_BEInputSlip.DataList[row].LabelString = beJournalLabel.LabelString;
			this.UpdateLabelIcon(row);
		}

		public override void UpdateLocalInTran(BEJournalInTran beJournalInTran, int row)
		{
			m_BEInputSlip.Header.UpdateTime = beJournalInTran.UpdateTime;
			m_BEInputSlip.DataList[row].InTranType = beJournalInTran.InTranType;
			this.UpdateInTranIcon(row);
		}
		/// <summary>
		/// Applies the in-tran type to every row with any non-zero debit or credit kmk, hojo or sho
		/// id or money, and also to the row passed in even if it is blank. Each updated row gets
		/// its icon refreshed and is marked Manual.
		/// </summary>
		public override void UpdateLocalInTranAll(BEJournalInTran beJournalInTran, int row)
		{
			m_BEInputSlip.Header.UpdateTime = beJournalInTran.UpdateTime;
			for (int i = 0; i < m_BEInputSlip.DataList.Count; i++)
			{
				var data = m_BEInputSlip.DataList[i];
				if (data.DrKmkId != 0 || data.CrKmkId != 0
					|| data.DrHojoId != 0 || data.CrHojoId != 0
					|| data.DrShoId != 0 || data.CrShoId != 0
					|| data.DrMoney != 0 || data.CrMoney != 0
					|| row == i)
				{
					data.InTranType = beJournalInTran.InTranType;
					UpdateInTranIcon(i);
					m_InTranSettings[i].Manual = true;
				}
			}
		}
		public override void UpdateBuGroup()
		{
			if (ApplicationConfig.AppId == "Ssc20")
			{
				var logOnMgr = this.Controller.MgrList.Find(mgr => mgr.Id == this.Controller.LogOnUser.MgrId);
				CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(logOnMgr, this.Controller.BuGroup));
				// The show-all check box is enabled only when a bu group is selected, that is,
				// when BuGroupId is non-zero.
				this.RefDialogBu.ShowAllEntityCheckBoxEnabled = (this.Controller.BuGroupId != 0);
			}
		}

		/// <summary>
		/// Replaces the local slip with a clone, then records which saved rows already had an
		/// in-tran type.
		/// </summary>
		public override void UpdateLocalEntity<T>(T entity)
		{
			BEInputSlip beInputSlip = entity as BEInputSlip;
			m_BEInputSlip = beInputSlip.Clone();

			m_InTranSettings.Initialize(999);
			for (int i = 0; i < m_BEInputSlip.DataList.Count; i++)
			{
				// 保存済みレコードについては、保存データの状態を保持しておく
				m_InTranSettings[i].Existing = (uint)m_BEInputSlip.DataList[i].InTranType != 0;
			}
			{
				// Pads the local slip to 999 rows with blank rows that use the company tax mode on
				// both sides; for example, 12 saved rows get 987 added. With 999 or more rows, row
				// is zero or negative and nothing is added.
				int row = 999 - beInputSlip.DataList.Count;
				for (int i = 0; i < row; i++)
				{
					m_BEInputSlip.DataList.Add(new BEInputSlipData() { DrTaxCalcMode = this.Controller.XComp.Comp.TaxCalcMode, CrTaxCalcMode = this.Controller.XComp.Comp.TaxCalcMode });
				}
			}
			m_BEInputSlip.SetDataLineNumber();

			// Budget balance is handed the padded, renumbered local slip.
			this.Controller.SetBudgetBlanceModifiedEntity(m_BEInputSlip);
		}

		public override void InitializeMgrItems()
		{
			base.InitializeMgrItems();

			// コード体系で行っているのと同じようにSetSelectedDataするため
			// コード体系の親を作成
			ConditionEx condition = new ConditionEx();
			condition.ConditionData = new ConditionData();
			var list = this.Controller.CurrentTermEntitySelected ? this.Controller.MgrList : this.Controller.PreviousMgrList;
			condition.ConditionData.MgrList.AddRange(
				list.FindAll(mgr => mgr.MgrLockType != MasterLockType.Input)
			);
			CodeSetMgr.PredicateMgr = this.PredicateMgr;
			CodeSetMgr.BindingEntity = condition;
			CodeSetMgr.ClientProcess = this.Controller.ClientInfo;
			CodeSetMgr.BindData(DataBindingDirection.BusinessEntityToControls);
		}
	}
}
