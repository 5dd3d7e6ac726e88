/*
 * Drives the journal-entry form's life cycle: it fills controls from a slip entity, reads them
 * back into an entity, validates it, and switches between new and reference states. Incoming slips
 * go through UpdateLocalEntity, which stores them in m_BEInputSlip and pads them to six rows, the
 * same count the table is given. InitializeFormItemValues and the async-load callback then push
 * that slip into the date, number, manager, department and account controls.
 * RetrieveFormItemValues copies control values back and drops blank rows. The condition entities
 * m_ConditionEx, m_ConditionExDr and m_ConditionExCr are shared by the code-set controls and are
 * rebuilt by InitializeConditionEx before each binding pass.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.ClientTemplates;
using TORMETO.UITools;
using TORMETO.ClientProxy;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.OutputTools;

namespace TORMETO.Acc.Client.Journal.N310
{
	public partial class MainForm :
		TORMETO.Acc.ClTools.JournalCommonClientBase,
		TORMETO.ClientTemplates.OutputClients.IOutputMainForm
	{
		/// <summary>
		/// Runs once an asynchronous load has finished. Local setup such as the date, state, totals
		/// and foot-row locking happens before the base call. Afterwards, a slip opened from
		/// another client or from a failed-registration record is pushed into the controls while
		/// Controller.IsInitializing is true, and the flag is cleared when that is done.
		/// </summary>
		protected override void InitializeForm_AsyncLoadCallbackCore()
		{
			Controller.LoadOutputCondition();

			CommandManager.Enabled = true;

			UseStartupStatus = false;

			// Six data rows, matching the padding done in UpdateLocalEntity and the "1 / 6" status
			// text.
			Table.TableControl.DataRowCount = 6;

			m_TableController.InitializeTableImageList(Controller.LabelList);

			// An empty slip date falls back to the controller's default date.
			if (m_BEInputSlip.Header.Date == IntDate.Empty)
			{
				LabeledDate.IntDate = Controller.DefaultDate;

			}
			else
			{
				LabeledDate.IntDate = m_BEInputSlip.Header.Date;
			}

			// Slips opened by another client keep their loaded content; every other launch is
			// reset to the new-entry state.
			if (!Controller.IsLaunchedByClient)
			{
				ChangeNewState();
			}

			if (Controller.IsLaunchedByReport)
			{
				// A report launch puts the input frame on column 0 of the line the report asked
				// for.
				Table.TableControl.InputFrame = new Point(0, Controller.LaunchedLine);
			}

			CalcMoney();

			//既存データ参照なら、入力開始セルへ 	 
			if ((Controller.IsLaunchedByClient) && (!Controller.ModifiableEntity))
			{
				// flag is true when the header has no lock, so the second argument is true for any
				// LockType other than None.
				bool flag = (m_BEInputSlip.Header.LockType == MasterLockType.None);
				// This pass disables editing before the base initialisation runs; the call at 98
				// enables the controls again according to ModifiableEntity once the slip has been
				// pushed into them.
				ChangeControlsEnabled(false, (!flag));

				// 仮伝の場合更新不可なので合計をロックする
				if (Controller.SlipState == SlipState.T1)
				{
					if (Table.TableControl.FootRow == null)
					{
						// Makes sure FootRow is not null before its columns are walked to lock
						// each cell.
						Table.TableControl.FootRow = new TormetoRow();
					}

					foreach (TormetoRowColumn column in Table.TableControl.FootRow.Columns)
					{
						foreach (TormetoRowCell cell in column.Cells)
						{
							cell.Locked = true;
						}
					}
				}
			}

			// The base callback runs only after the local table and date setup, so it sees those
			// values.
			base.InitializeForm_AsyncLoadCallbackCore();

			// Has no effect until both account code sets have a binding entity; see
			// UpdateKmkWindLock.
			UpdateKmkWindLock();

			//既存データ参照なら、入力開始セルへ 	 
			if (Controller.IsLaunchedByClient || Controller.IsLaunchedByErrorJournal)
			{
				// ロード中は、日時組付明細に値を流す
				Controller.IsInitializing = true;

				// Runs with IsInitializing set, so values from the slip reach the detail rows
				// during loading.
				UpdateFormItems(m_BEInputSlip);

				bool flag = (m_BEInputSlip.Header.LockType == MasterLockType.None);
				ChangeControlsEnabled(Controller.ModifiableEntity, (!flag));

				// 前回登録失敗伝票を参照する場合、警告メッセージをステータスバーに表示する
				if (Controller.IsLaunchedByErrorJournal)
				{
					// 予算残高チェック
					Controller.RefreshBudgetBalanceCondition();

					// 伝票番号手動入力の場合、前回登録失敗伝票を参照するときは、伝票番号をセットする
					if ((Controller.Comp.JournalNumberMode == JournalNumberMode.Manually) && (Controller.JournalNumber != 0))
					{
						// A stored number of 0 means there is nothing to restore, and the box
						// keeps its current text.
						LabeledTextBoxDenpNum.Text = Controller.JournalNumber.ToString();
					}

					// 前回異常終了時はDBエラー発生時はコントローラ側で制御を変更
					Controller.ShowKickError();
				}

				// ロード完了
				Controller.IsInitializing = false;
			}

            // 手入力状態をセットするため再描画
            m_TableController.InitializeTableImageList(Controller.LabelList);
		}

		/// <summary>
		/// The layout work runs only when a live window handle exists and the form has not been
		/// disposed.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			if (IsHandleCreated && !IsDisposed)
			{
				// 摘要コードの最大幅を設定する
				ControlSizeUnit dspKmkSizeUnit = new ControlSizeUnit(HeaderLabel);
				// The error text area is 24 base-width units wide; for example, a BaseWidth of 8
				// gives 192.
				HeaderLabel.ErrorDisplayTextLength = dspKmkSizeUnit.BaseWidth * 24;

				CommandItemBuGroupChange.Enabled = true;
				CommandItemBuGroupChange.Visible = true;

				// 部門グループ＆部門コード＆部門名称設定
				int maxBuLen = (Controller.Comp.BuManageMode != BuManageMode.NotManage)
					? Controller.Comp.BuCodeLength + 2
					: 5;

				// When departments are managed, the limit is the company code length plus 2, so a
				// length of 4 gives 6; otherwise it is fixed at 5. Both the manager and department
				// code sets get the same limit.
				CodeSetMgr.MaxCodeLength = maxBuLen;
				CodeSetService.MaxCodeLength = maxBuLen;

			}
		}

		/// <summary>
		/// Brings an already-running instance to the front before base.OnShown.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			if (Controller.IsLaunchedByClient)
			{
				// すでに起動してる場合は、最前面に表示する(最前面に表示を遅延させないとフォーカスチェンジ時のエラーが発生する)
				this.WakeupAndForeground();
			}

			base.OnShown(e);

			if (!DesignMode && Controller != null)
			{
				// The load counts as synchronous when async loading is either unsupported or not
				// in use. In that case the failed-registration warning is shown here, because the
				// async path shows it in InitializeForm_AsyncLoadCallbackCore.
				if ((!Controller.CanAsyncLoad) || (!Controller.IsAsyncLoad))
				{
					// 同期ロードの場合は前回登録失敗表示判定をここで行う
					if (Controller.IsLaunchedByErrorJournal)
					{
						Controller.ShowKickError();
					}
				}
			}
		}

		/// <summary>
		/// A null entity returns without touching any control. Under synchronous loading the table
		/// is built lazily, the first time m_TableController is still null.
		/// </summary>
		public override void InitializeFormItemValues<T>(T entity)
		{
			if (entity == null)
			{
				return;
			}
			else
			{
				if ((!Controller.CanAsyncLoad) || (!Controller.IsAsyncLoad))
				{
					// 同期ロードでテーブル未初期化の場合は、ここで初期化する
					if (m_TableController == null)
					{
						InitializeTable();

						Table.InitializeTableWidth();

						// 金額セルの文字列幅を初期化
						m_TableController.ChangeTextWidth();
					}
				}

				base.InitializeFormItemValues<T>(entity);

				// 更新確認メニューのチェック状態
				SettingMenuItemIsUpdateByConfirming.Checked = Controller.IsUpdateByConfirming;

				BEInputSlip slip = entity as BEInputSlip;

				// データ行が無い場合は会社の端数処理を使う
				BEInputSlipData firstData = slip.DataList.FirstOrDefault();
				// The tax rounding mode comes from the first row's debit side; a slip with no rows
				// uses the company setting.
				OnTax(firstData != null ? firstData.DrTaxCalcMode : Controller.Comp.TaxCalcMode, false);

				InitializeMgrItems();
				// Runs after InitializeMgrItems, so the slip's manager replaces the log-on user's
				// initial manager selected there.
				CodeSetMgr.SetSelectedData(slip.Header.MgrId, false);

				// 会計期間を設定する
				LabeledDate.AccTermTo = (DateTime)Controller.Comp.EndDate;
				LabeledDate.AccTermFrom = (DateTime)Controller.Comp.StartDate;
				LabeledDate.CalendarStyle
					= (Controller.Comp.KoyomiMode == TORMETO.BaseFramework.KoyomiMode.Japanese)
						? CalendarStyle.JapaneseCalendar
						: CalendarStyle.GregorianCalender;

				// The date is chosen in this order: the slip date, then the controller default,
				// then the company's start date.
				if (slip.Header.Date == IntDate.Empty)
				{
					if (Controller.DefaultDate == IntDate.Empty)
					{
						LabeledDate.IntDate = Controller.XComp.Comp.StartDate;
					}
					else
					{
						LabeledDate.IntDate = Controller.DefaultDate;
					}
				}
				else
				{
					LabeledDate.IntDate = slip.Header.Date;
				}

				// The search-mode branch is tested before the Manually branch, so search mode
				// makes the box editable and shows the slip number even when numbers are typed by
				// hand. The final branch shows fixed text in a read-only box that cannot be tabbed
				// to.
				if (Controller.Comp.JournalNumberMode == JournalNumberMode.NotUse)
				{
					LabeledTextBoxDenpNum.Visible = false;
					this.FlowLayoutPanelJournal.SetFlowBreak(LabeledDate, true);
				}
				else if (Controller.IsSearchModeOn)
				{
					LabeledTextBoxDenpNum.AllowTextFlags = AllowTextFlags.AllDigitAllowed;
					LabeledTextBoxDenpNum.ReadOnly = false;
					LabeledTextBoxDenpNum.TabStop = true;
					LabeledTextBoxDenpNum.Text = slip.Header.Number.ToString();
					LabeledTextBoxDenpNum.TextAlign = HorizontalAlignment.Right;
				}
				else if (Controller.Comp.JournalNumberMode == JournalNumberMode.Manually)
				{
					LabeledTextBoxDenpNum.AllowTextFlags = AllowTextFlags.AllDigitAllowed;
					LabeledTextBoxDenpNum.TextAlign = HorizontalAlignment.Left;
					LabeledTextBoxDenpNum.ReadOnly = false;
					LabeledTextBoxDenpNum.TabStop = true;
					LabeledTextBoxDenpNum.TextAlign = HorizontalAlignment.Right;

					// A zero slip number leaves both the text box and Controller.JournalNumber
					// unchanged.
					if (slip.Header.Number != 0)
					{
						LabeledTextBoxDenpNum.Text = slip.Header.Number.ToString();
						Controller.JournalNumber = slip.Header.Number;
					}
				}
				else
				{
					LabeledTextBoxDenpNum.AllowTextFlags = AllowTextFlags.AllowAll;
					LabeledTextBoxDenpNum.TextAlign = HorizontalAlignment.Center;
					LabeledTextBoxDenpNum.Text = "自動";
					LabeledTextBoxDenpNum.ReadOnly = true;
					LabeledTextBoxDenpNum.TabStop = false;
				}

				// A slip in state T1 locks the manager code set and the table up to
				// Controller.DataCount; any other state unlocks both.
				if (slip.SlipState == SlipState.T1)
				{
					CodeSetMgr.Locked = true;
					Table.Lock(Controller.DataCount);
				}
				else
				{
					CodeSetMgr.Locked = false;
					Table.UnLock();
				}

				// Without department management, the department code set is hidden and disabled,
				// and the line break after the number box is removed.
				if (Controller.Comp.BuManageMode == BuManageMode.NotManage)
				{
					CodeSetService.Visible = false;
					CodeSetService.Enabled = false;
					FlowLayoutPanelJournal.SetFlowBreak(LabeledTextBoxDenpNum, false);
				}

				// 再計算
				CalcMoney();

				// コードセット初期化
				InitializeCodeSetItems();

				// Runs after the totals are recalculated and the code sets are bound, so the
				// controls receive the final values.
				UpdateFormItems(slip);

				// 前回登録失敗伝票を参照する場合、警告メッセージをステータスバーに表示する
				if ((Controller.IsLaunchedByErrorJournal) && (Controller.State == JournalClientState.Search || Controller.State == JournalClientState.New))
				{
					// The warning shows only for a failed-registration slip while the state is
					// Search or New; any other case clears the text.
					HeaderLabel.ErrorDisplayText = "前回登録失敗伝票表示中";
				}
				else
				{
					HeaderLabel.ErrorDisplayText = string.Empty;
				}

				// 電計リンクの設定
				Controller.RefreshEDockLink();
			}
		}

		public override void InitRefDialog()
		{
			base.InitRefDialog();

			RefDialogAuto.AutoStartPosition = true;
		}

		/// <summary>
		/// Rebuilds m_ConditionEx and binds it to the manager code set, then selects the log-on
		/// user's initial manager. InitializeFormItemValues may override that choice with the
		/// slip's manager.
		/// </summary>
		public override void InitializeMgrItems()
		{
			base.InitializeMgrItems();

			InitializeConditionEx();

			// 担務者参照モード設定
			CodeSetMgr.PredicateMgr = this.PredicateMgr;

			// マスタ
			CodeSetMgr.BindingEntity = m_ConditionEx;
			CodeSetMgr.ClientProcess = Controller.ClientInfo;
			CodeSetMgr.BindData(DataBindingDirection.Entity);

			// ログオンユーザーの初期担当者を選択
			CodeSetMgr.SetSelectedData(Controller.LogOnUser.InitMgrId, false);
		}

		/// <summary>
		/// Skipped while an async load is in progress. For the debit and credit account code sets,
		/// BindData is called with DataControl and then with Entity; the department set is bound
		/// with Entity only.
		/// </summary>
		public override void InitializeCodeSetItems()
		{
			if (Controller.IsAsyncLoading)
				return;

			base.InitializeCodeSetItems();

			InitializeConditionEx();

			// 部門コードセット
			CodeSetService.PredicateBu = PredicateBu;
			CodeSetService.ClientProcess = Controller.ClientInfo;
			CodeSetService.BindingEntity = m_ConditionEx;
			CodeSetService.BindData(DataBindingDirection.Entity);

			// 科目コードセット
			CodeSettingDr.PredicateKmk = PredicateKmk;
			CodeSettingDr.ClientProcess = Controller.ClientInfo;
			CodeSettingDr.BindingEntity = m_ConditionExDr;
			CodeSettingDr.BindData(DataBindingDirection.DataControl);
			CodeSettingDr.BindData(DataBindingDirection.Entity);

			// 科目コードセット
			CodeSettingCr.PredicateKmk = PredicateKmk;
			CodeSettingCr.ClientProcess = Controller.ClientInfo;
			CodeSettingCr.BindingEntity = m_ConditionExCr;
			CodeSettingCr.BindData(DataBindingDirection.DataControl);
			CodeSettingCr.BindData(DataBindingDirection.Entity);
		}

		/// <summary>
		/// Clears the table cell values; the number box is emptied only in manual-number mode,
		/// because other modes manage its text themselves.
		/// </summary>
		public override void ClearFormItemValues()
		{
			Table.TableControl.ClearCellValues(false);

			// 伝票番号手動入力設定
			if (Controller.Comp.JournalNumberMode == JournalNumberMode.Manually)
			{
				LabeledTextBoxDenpNum.Text = string.Empty;
			}
		}

		/// <summary>
		/// Only the control that holds focus is validated or completed, and this happens before any
		/// value is read from the controls.
		/// </summary>
		public override void RetrieveFormItemValues<T>(T entity)
		{
			// セルバリデーション
			if (Table.ContainsFocus)
			{
				Table.TableControl.ValidateInputCellValue();
			}
			else if (LabeledDate.ContainsFocus)
			{
				LabeledDate.Complete();
			}
			else if (LabeledTextBoxDenpNum.ContainsFocus)
			{
				LabeledTextBoxDenpNum.Validate();
			}

			BEInputSlip slip = entity as BEInputSlip;
			slip.Header.MgrId = Controller.MgrId;
			slip.Header.Date = LabeledDate.IntDate;

			if ((Controller.IsSearchModeOn && (Controller.XComp.Comp.JournalNumberMode != JournalNumberMode.NotUse))
				|| (Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Manually))
			{
				// Empty or non-numeric text leaves ret false. For example, "125" yields 125, while
				// "12a" or an empty box yields 0.
				int i = 0;
				bool ret = false;
				if (!string.IsNullOrEmpty(LabeledTextBoxDenpNum.Text))
				{
					ret = int.TryParse(LabeledTextBoxDenpNum.Text, out i);
				}
				// 失敗したら 0 を入れて登録NGになる
				Controller.JournalNumber = ret ? i : 0;
				slip.Header.Number = Controller.JournalNumber; ;
			}

			slip.Keiri.DetailInputStyle = m_TableController.DetailLineCellInputStyle;
			slip.Keiri.Remarks = Table.RemarksText;
			slip.Header.JournalClass = JournalClass.Normal;

			slip.Header.AuxiliaryInputMode = m_BEInputSlip.Header.AuxiliaryInputMode;

			// 明細クリア
			slip.DataList.Clear();

			// The rows are taken from the Clone() of m_BEInputSlip, not from the entity passed in,
			// whose list was just cleared.
			List<BEInputSlipData> dataList = m_BEInputSlip.Clone().DataList;

			// The predicate stamps m_TaxCalcMode on every row, including rows it then removes.
			// While m_IsUpdating is set, every row is kept.
			dataList.RemoveAll(data =>
			{
				// 消費税端数処理
				data.DrTaxCalcMode = m_TaxCalcMode;
				data.CrTaxCalcMode = m_TaxCalcMode;

				if (m_IsUpdating)
				{
					return false;
				}
				else
				{
					return (data.DrMoney == decimal.Zero)
						&& (data.CrMoney == decimal.Zero)
						&& string.IsNullOrEmpty(data.Summary)
						&& !IsDetailLineKmkSet(data.LineNumber - 1);
				}
			});

			slip.DataList.AddRange(dataList);
		}

		/// <summary>
		/// Checks run in the order header, data, error messages. The first failure returns false
		/// and skips the remaining checks; a non-BEInputSlip entity fails at once.
		/// </summary>
		public override bool ValidateFormItemValues<T>(T entity)
		{
			BEInputSlip slip = entity as BEInputSlip;
			if (slip == null)
			{
				return false;
			}
			else
			{
				if (!ValidateHeader(slip))
				{
					return false;
				}

				if (!ValidateData(slip))
				{
					return false;
				}

				// エラーメッセージのチェック
				if (!CheckJournalErrorMessage(slip))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// row is a zero-based index into m_BEInputSlip.DataList. Copying UpdateTime keeps the
		/// local slip's search key in step with the stored label change.
		/// </summary>
		public override void UpdateLocalLabel(BEJournalLabel beJournalLabel, int row)
		{
			// 検索キーを同期させる
			m_BEInputSlip.Header.UpdateTime = beJournalLabel.UpdateTime;

			// 付箋状態を設定
			m_BEInputSlip.DataList[row].LabelId = beJournalLabel.LabelId;
			m_BEInputSlip.DataList[row].LabelString = beJournalLabel.LabelString;

			UpdateLabelIcon(row, beJournalLabel.LabelString);
		}

		public override void UpdateLocalInTran(BEJournalInTran beJournalInTran, int row)
		{
			// 検索キーを同期させる
			m_BEInputSlip.Header.UpdateTime = beJournalInTran.UpdateTime;

			// 分析情報を同期させる
			m_BEInputSlip.DataList[row].InTranType = beJournalInTran.InTranType;
			UpdateInTranIcon(row);
		}

		/// <summary>
		/// Applies the analysis type to every row that has any account, sub-account, detail id or
		/// amount set, and also to the row passed in even if it is blank. Each updated row is
		/// flagged as manually set.
		/// </summary>
		public override void UpdateLocalInTranAll(BEJournalInTran beJournalInTran, int row)
		{
			// 検索キーを同期させる
			m_BEInputSlip.Header.UpdateTime = beJournalInTran.UpdateTime;

			// 全明細の分析情報を同期させる
			int rowIndex = 0;
			BEInputSlipData target = null;
			m_BEInputSlip.DataList.ForEach(data =>
			{
				// The position comes from LineNumber - 1, which relies on SetDataLineNumber having
				// numbered the rows 1 to N in list order.
				rowIndex = data.LineNumber - 1;
				target = m_BEInputSlip.DataList[rowIndex];

				if ((target.DrKmkId != 0)
					|| (target.CrKmkId != 0)
					|| (target.DrHojoId != 0)
					|| (target.CrHojoId != 0)
					|| (target.DrShoId != 0)
					|| (target.CrShoId != 0)
					|| (target.DrMoney != Decimal.Zero)
					|| (target.CrMoney != Decimal.Zero)
					|| (row == rowIndex))
				{
					target.InTranType = beJournalInTran.InTranType;
					UpdateInTranIcon(rowIndex);

					// 手動入力フラグをONにする
					m_InTranSettings[rowIndex].Manual = true;
				}
			});
		}

		/// <summary>
		/// Stores the Clone() of the incoming slip as m_BEInputSlip, records which rows already
		/// carry an analysis type, and pads the list to six rows from its first row. A
		/// non-BEInputSlip entity is ignored.
		/// </summary>
		public override void UpdateLocalEntity<T>(T entity)
		{
			BEInputSlip slip = entity as BEInputSlip;
			if (slip == null)
			{
				return;
			}
			else
			{
				m_BEInputSlip = slip.Clone();

				// 分析編集モード
				m_InTranSettings.Initialize(6);
				for (int i = 0; i < m_BEInputSlip.DataList.Count; i++)
				{
					m_InTranSettings[i].Existing = (m_BEInputSlip.DataList[i].InTranType != InTranType.None);
				}

				// 6行に足りない分は行を補完
				int targetRow = 6 - slip.DataList.Count;
				// Padding count example: a slip with 2 rows gets 4 new rows. A slip with six or
				// more rows gets none, because a negative or zero count skips the loop.
				BEInputSlipData copyData = m_BEInputSlip.DataList.FirstOrDefault();

				for (int i = 0; i < targetRow; i++)
				{
					BEInputSlipData data = new BEInputSlipData();
					// With no first row to copy, the padding rows are left as new BEInputSlipData
					// objects with default values.
					if (copyData != null)
					{
						data.DrKmkId = copyData.DrKmkId;
						data.CrKmkId = copyData.CrKmkId;
						data.DrBuId = copyData.DrBuId;
						data.CrBuId = copyData.CrBuId;
						data.Number1 = copyData.Number1;
						data.Number2 = copyData.Number2;

						// 分析自動設定
						if (Controller.RefAndInputSetting.IsAutoInTran)
						{
							data.InTranType = JournalCommonTools.GetInTran(Controller.Comp.BuManageMode,
								Controller.JournalMasters.GetKmk(copyData.DrKmkId, true),
								Controller.JournalMasters.GetKmk(copyData.CrKmkId, true));
						}

						// In Cr style, the debit sub-account and detail are copied, and the credit
						// sub-account only when the credit detail id is nonzero; Dr style mirrors
						// this. Normal copies all four, and any other style copies none of them.
						switch (m_BEInputSlip.Keiri.DetailInputStyle)
						{
							case DetailInputStyle.Cr:
								{
									data.DrHojoId = copyData.DrHojoId;
									data.DrShoId = copyData.DrShoId;
									if (copyData.CrShoId != 0)
									{
										data.CrHojoId = copyData.CrHojoId;
									}
									break;
								}
							case DetailInputStyle.Dr:
								{
									data.CrHojoId = copyData.CrHojoId;
									data.CrShoId = copyData.CrShoId;
									if (copyData.DrShoId != 0)
									{
										data.DrHojoId = copyData.DrHojoId;
									}
									break;
								}
							case DetailInputStyle.Normal:
								{
									data.DrHojoId = copyData.DrHojoId;
									data.DrShoId = copyData.DrShoId;
									data.CrHojoId = copyData.CrHojoId;
									data.CrShoId = copyData.CrShoId;
									break;
								}
						}
						// Tax classes are worked out from the copied ids, so they match the
						// prefilled accounts.
						data.DrTaxClassId = GetTaxClassId(data.DrKmkId, data.DrHojoId, data.DrShoId, DrCrMode.Dr);
						data.CrTaxClassId = GetTaxClassId(data.CrKmkId, data.CrHojoId, data.CrShoId, DrCrMode.Cr);
					}

					m_BEInputSlip.DataList.Add(data);
				}

				// キー順の行番号を設定しなおす
				m_BEInputSlip.SetDataLineNumber();

				//予算残高チェックを行っているときは、更新支援実行に向けて
				//金額を変更した場合のみ再チェックされるように、変更前金額を
				//保存する。
				Controller.SetBudgetBlanceModifiedEntity(m_BEInputSlip);
			}
		}

		/// <summary>
		/// Does nothing until InitializeCodeSetItems or RefrectMaster has given both account code
		/// sets a binding entity.
		/// </summary>
		protected override void UpdateKmkWindLock()
		{
			if ((CodeSettingDr.BindingEntity == null)
				|| (CodeSettingCr.BindingEntity == null))
			{
				return;
			}

			CodeSettingDr.WindLockMgrId = Controller.MgrId;
			CodeSettingCr.WindLockMgrId = Controller.MgrId;

			m_RefDialogEx.UpdateKmkWindLock(Controller.MgrId);
		}

		/// <summary>
		/// Rebuilds each condition entity from the current selections, using 0 for anything not
		/// selected, and rebinds the manager, department, debit and credit code sets. It then
		/// refreshes the reference dialog and the department-group text.
		/// </summary>
		public override void RefrectMaster()
		{
			// 参照用のデータを作成する
			this.InitializeConditionEx();

			// 担当者
			m_ConditionEx.MgrCondition = new MgrCondition()
			{
				MgrId = Controller.MgrId
			};

			// 担務者参照モード設定
			CodeSetMgr.PredicateMgr = this.PredicateMgr;

			// マスタ
			CodeSetMgr.ClientProcess = Controller.ClientInfo;
			CodeSetMgr.BindingEntity = m_ConditionEx;
			CodeSetMgr.BindData(DataBindingDirection.Entity);

			// 部門
			m_ConditionEx.BuCondition = new BuCondition()
			{
				BuId = (m_Bu != null) ? m_Bu.Id : 0
			};

			// 部門参照モード設定
			CodeSetService.PredicateBu = this.PredicateBu;

			// マスタ
			CodeSetService.ClientProcess = Controller.ClientInfo;
			CodeSetService.BindingEntity = m_ConditionEx;
			CodeSetService.BindData(DataBindingDirection.Entity);

			// 科目
			m_ConditionExDr.Kmk = (CodeSettingDr.SelectedKmk != null) ? CodeSettingDr.SelectedKmk.Id : 0;
			m_ConditionExDr.Hojo = (CodeSettingDr.SelectedHojo != null) ? CodeSettingDr.SelectedHojo.Id : 0;
			m_ConditionExDr.Sho = (CodeSettingDr.SelectedSho != null) ? CodeSettingDr.SelectedSho.Id : 0;

			// 科目参照モード設定
			CodeSettingDr.PredicateKmk = this.PredicateKmk;

			// マスタ
			CodeSettingDr.ClientProcess = Controller.ClientInfo;
			CodeSettingDr.BindingEntity = m_ConditionExDr;
			CodeSettingDr.BindData(DataBindingDirection.Entity);

			// 科目
			m_ConditionExCr.Kmk = (CodeSettingCr.SelectedKmk != null) ? CodeSettingCr.SelectedKmk.Id : 0;
			m_ConditionExCr.Hojo = (CodeSettingCr.SelectedHojo != null) ? CodeSettingCr.SelectedHojo.Id : 0;
			m_ConditionExCr.Sho = (CodeSettingCr.SelectedSho != null) ? CodeSettingCr.SelectedSho.Id : 0;

			// 科目参照モード設定
			CodeSettingCr.PredicateKmk = this.PredicateKmk;

			// マスタ
			CodeSettingCr.ClientProcess = Controller.ClientInfo;
			CodeSettingCr.BindingEntity = m_ConditionExCr;
			CodeSettingCr.BindData(DataBindingDirection.Entity);

			InitializeRefDialogEx();

			// Looks up the manager whose Id equals the log-on user's MgrId; the result is passed
			// on to GetAttachedBuGroupText as found.
			BEMgr mgr = Controller.MgrList.Find(nowmgr =>
				{
					return (nowmgr.Id == Controller.LogOnUser.MgrId);
				});
			CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(mgr, Controller.BuGroup));
		}

		/// <summary>
		/// m_IsStateChanging is set for the whole switch, and the finally block clears it even if a
		/// step throws.
		/// </summary>
		public override void ChangeNewState()
		{
			try
			{
				m_IsStateChanging = true;

				ChangeControlsEnabled(true, true);

				Controller.InitSearchCondition();

				if ((Table.TableControl.BodyColumns.Count > 0)
					&& (Table.TableControl.DataRowCount > 0))
				{
					Table.TableControl.EnsureColumnVisible(new Point(0, 0));
				}

				// The row counter starts at 1 of a fixed 6, the table's row count.
				StatusLabelSelectRow.Text = string.Format("{0} / {1}", "1", 6.ToString());

				base.ChangeNewState();
			}
			finally
			{
				m_IsStateChanging = false;
			}
		}

		public override void ChangeReferState()
		{
			if ((Table.TableControl.BodyColumns.Count > 0)
				&& (Table.TableControl.DataRowCount > 0))
			{
				Table.TableControl.EnsureColumnVisible(new Point(0, 0));
			}

			StatusLabelSelectRow.Text = string.Format("{0} / {1}", "1", 6.ToString());

			base.ChangeReferState();
		}

		/// <summary>
		/// Records which control has focus. For the table it also records the row and cell name,
		/// taken from the input row when one is active and otherwise from the selected area.
		/// </summary>
		public override void BackupLastFocus()
		{
			Control focusedControl = FindFocusedControl(this.Controls);

			// TormetoViewのTableControlにフォーカスが当たっているかを確認する
			if (focusedControl is TormetoTable)
			{
				if (Table.TableControl.InputRow < 0)
				{
					// A selected area of (-1, -1, 0, 0) means nothing is selected, so focus is
					// stored without table details.
					if (Table.TableControl.SelectedArea == new Rectangle(-1, -1, 0, 0))
					{
						this.FocusInfo = new FocusInfo()
						{
							// 起動時のPcaTableのフォーカスは復帰しない
							FocusedControl = focusedControl,
							IsTable = false
						};
					}
					else
					{
						this.FocusInfo = new FocusInfo()
						{
							FocusedControl = focusedControl,
							IsTable = true,
							TableRow = Table.TableControl.SelectedArea.Y,
							FocusCellName = Table.TableControl.InputName
						};
					}
				}
				else
				{
					this.FocusInfo = new FocusInfo()
					{
						FocusedControl = focusedControl,
						IsTable = true,
						TableRow = Table.TableControl.InputRow,
						FocusCellName = Table.TableControl.InputName
					};
				}
			}
			else
			{
				this.FocusInfo = new FocusInfo()
				{
					FocusedControl = focusedControl,
					IsTable = false
				};
			}
		}
	}
}
