/*
 * Supports a form that distributes a source amount across destination rows. The form is built from
 * two tables and a source view. Minimum layout sizes are derived from the destination table's
 * column widths. Values move between an A280InputEntity and the form's controls through the init,
 * retrieve, validate and clear overrides, with rows and header controls locked or unlocked
 * according to the slip state. Reference dialogs are filled with filtered kmk and hojo entries,
 * and a selection is applied back to the current destination row. FocusInfo is shared by
 * BackupLastFocus, RestoreLastFocus and FocusFirstRow: the backup writes it, and the other two
 * consume it and set it to null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.Label;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A280
{
	/// <summary>
	/// 資金繰入力のメインフォームクラスです。
	/// </summary>
	public partial class MainForm : JournalCommonClientBase
	{
		/// <summary>
		/// タブページの最小表示領域を算出します。
		/// </summary>
		/// <returns>サイズ</returns>
		private Size CalculatePanelTabPageMinimumSize()
		{
			// The tab page height stacks the source part and the destination part plus the page's
			// own top and bottom margins. The width comes from the source part alone, which is
			// itself derived from the destination table's width.
			Size allocationSourceSize = this.CalculatePanelAllocationSourceMinimumSize();
			Size allocationDestinationSize = this.CalculateTableAllocationDestinationMinimumSize();

			var width = this.PanelAllocationSource.Margin.Left +
				this.PanelAllocationSource.Margin.Right +
				allocationSourceSize.Width;

			var height = this.PanelTabPage.Margin.Top +
				this.PanelTabPage.Margin.Bottom +
				allocationSourceSize.Height +
				allocationDestinationSize.Height;

			return new Size(width, height);
		}

		/// <summary>
		/// 配賦元部分の最小表示領域を算出します。
		/// </summary>
		/// <returns>サイズ</returns>
		private Size CalculatePanelAllocationSourceMinimumSize()
		{
			// The source part's width is the destination table's minimum width plus that table's
			// left and right margins. Its height uses the panel's current height, not a computed
			// minimum.
			Size allocationDestinationSize = this.CalculateTableAllocationDestinationMinimumSize();

			var width = this.TableAllocationDestination.Margin.Left +
				this.TableAllocationDestination.Margin.Right +
				allocationDestinationSize.Width;

			var height = this.PanelAllocationSource.Margin.Top +
				this.PanelAllocationSource.Height;

			return new Size(width, height);
		}

		/// <summary>
		/// 配賦先の最小表示領域を算出します。
		/// </summary>
		/// <returns>サイズ</returns>
		private Size CalculateTableAllocationDestinationMinimumSize()
		{
			// Width is the sum of all head column widths plus one scrollbar. For example, columns
			// of 80, 120 and 100 give 300 + ScrollBarWidth. Height adds the head, body and foot
			// bands, the bottom margin and a horizontal scrollbar.
			var width = this.TableAllocationDestination.HeadColumns.Cast<TormetoColumn>()
				.Sum(column => (int)column.Width) +
				DpiAdjustTool.ScrollBarWidth;

			var height = this.TableAllocationDestination.HeadHeight +
				this.TableAllocationDestination.BodyHeight +
				this.TableAllocationDestination.FootHeight +
				this.TableAllocationDestination.Margin.Bottom +
				DpiAdjustTool.ScrollBarHeight;

			return new Size(width, height);
		}

		/// <summary>
		/// 配賦明細表部分の最小幅を算出します。
		/// </summary>
		/// <returns>サイズ</returns>
		private int CalculateTableAllocationMinimumWidth()
		{
			// Only the trailing destination columns that correspond to TableAllocation's columns
			// are summed. For example, 8 destination head columns and 5 allocation head columns
			// skip the first 3 and add the widths of the last 5 plus ScrollBarWidth.
			return this.TableAllocationDestination.HeadColumns.Cast<TormetoColumn>()
				.Skip(this.TableAllocationDestination.HeadColumns.Count - this.TableAllocation.HeadColumns.Count)
				.Sum(column => (int)column.Width) +
				DpiAdjustTool.ScrollBarWidth;
		}

		/// <summary>
		/// 新規登録状態に変更します。
		/// </summary>
		public override void ChangeNewState()
		{
			try
			{
				// The flag stays set for everything base.ChangeNewState runs, and the finally
				// block clears it even if that call throws.
				this.m_IsStateChanging = true;
				base.ChangeNewState();
			}
			finally
			{
				this.m_IsStateChanging = false;
			}
		}

		#region Override

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Stays false when the form is launched by the client. The allocation setting dialog
			// can then only auto-open after the condition dialog was shown here and returned true.
			var hasShownCondition = false;
			if (!this.Controller.IsLaunchedByClient)
			{
				hasShownCondition = this.Controller.ShowConditionDialog(false, true);
			}
			this.ViewAllocationSource.RefreshCellValues();
			this.TableAllocation.RefreshCellValues();

			if (Controller.State == JournalClientState.New)
			{
				this.FocusFirst();

				// 配賦集計設定で[配賦集計設定の画面を呼び出す]オプションがONのとき、
				// かつ、条件設定画面を表示する状態で画面を表示したとき、
				// 画面表示後に自動で設定を表示する
				if (hasShownCondition && this.Controller.IsAutoShowAllocationSetting)
					ShowBatchSettingDialog();
			}
		}

		#region InitRefDialog

		public override void InitRefDialog()
		{
			// 部課を管理しないとき、担当のみ参照可能にする
			if (this.Controller.Comp.BuManageMode == BuManageMode.NotManage)
			{
				// These flags must be set before base.InitRefDialog, which runs next. When bu is
				// not managed, only mgr can be browsed.
				base.RefDlgMgrSupport = true;
				base.RefDlgMgrBuEntityExSupport = false;
			}
			base.InitRefDialog();

			// Applied after the base initialisation so the base step cannot re-enable or re-show
			// the show-all checkbox.
			base.RefDialogRem.ShowAllEntityCheckBoxEnabled = false;
			base.RefDialogRem.ShowAllEntityCheckBoxVisible = false;
		}

		public override void InitRefDialogItem()
		{
			// パラメータに Controller がない場合は処理しない
			if (this.Controller == null) return;

			// The base step runs with entity-ex support off. The entity-ex item list is then
			// rebuilt below and support is switched back on.
			base.RefDlgEntityExSupport = false;
			base.InitRefDialogItem();

			base.RefDlgEntityExSupport = true;

			// 資金繰表科目集合
			var kmkList = this.Controller.JournalMasters.GetFilteredKmkList();
			// A set of the filtered kmk ids keeps each hojo membership test cheap.
			var filteredKmkSet = new HashSet<int>(kmkList.Select(kmk => kmk.Id));

			// 資金繰表科目にひもづいている補助一覧
			var hojoList = this.Controller.HojoList.FindAll(hojo =>
				{
					// A hojo is kept only when it is unlocked and belongs to one of the filtered
					// kmk. Hojo under other kmk never reach the dialog.
					return hojo.KmkLockType == MasterLockType.None &&
						filteredKmkSet.Contains(hojo.KmkId);
				});

			var refEntityExs = new List<BERefEntityEx>();
			refEntityExs.AddRange(RefDialogCommonTools.ConvertKmkToEntityEx(kmkList));
			refEntityExs.AddRange(RefDialogCommonTools.ConvertHojoToEntityEx(hojoList));

			// Clearing first means repeated calls replace the items instead of appending
			// duplicates.
			base.RefDialogEx.Items.Clear();
			base.RefDialogEx.Items.AddRange(refEntityExs);
			this.RefDialogEx.UpdateKmkWindLock(this.Controller.MgrId);

			// The kmk attribute filter is applied only when an attribute group list exists;
			// otherwise the dialog keeps the plain item list.
			if (this.Controller.KmkAttributeGroupList != null)
			{
				this.RefDialogEx.UpdateKmk(kmkList);
				this.RefDialogEx.UpdateKmkFilter(this.Controller.KmkAttributeGroupList);
			}

			base.RefDialogRem.Items.Clear();
			base.RefDialogRem.Items.AddRange(this.Controller.RemList);
		}

		#endregion InitRefDialog

		#region InitializeFormItemValue

		/// <summary>
		/// 明細の値からフォームの入力項目へ値を代入します。
		/// </summary>
		/// <param name="entity">明細EO</param>
		public override void InitializeFormItemValues<T>(T entity)
		{
			base.InitializeFormItemValues(entity);

			this.SettingMenuItemIsUpdateByConfirming.Checked = Controller.IsUpdateByConfirming;

			this.SettingMenuItemContinuousInput.Checked = this.Controller.IsContinuousInput;
			this.SettingMenuItemIsAutoShowAllocationSetting.Checked = this.Controller.IsAutoShowAllocationSetting;
			UpdateBuGroup();

			// Drop is disabled up front. It is re-enabled only in the unlocked branch at the end,
			// so an early return below leaves it off.
			this.ViewAllocationSource.AllowDrop = false;

			// 直接配賦のとき、添付リンクの情報を更新する.
			if (this.Controller.IsDirectAllocation)
				this.Controller.RefreshEDocLink();

			A280InputEntity inputEntity = (object)entity as A280InputEntity;

			// Returns before the date, number and lock handling when there are no allocations, no
			// selected key or nothing displayed. Those controls then keep their previous values.
			if (inputEntity.InputAllocationList.Count == 0 ||
				this.Controller.IsNullOrEmptySelectedKey() ||
				this.DisplayEntityDictionary.Count == 0)
				return;

			this.TableAllocation.RefreshCellValues();

			if (base.ProgramId == "N220")
				this.ViewAllocationSource.RefreshCellValues();

			BEInputAllocation inputAllocation = inputEntity.GetInputAllocationByKey(Controller.SelectedAllocationKmkUniqueKey);

			// DataRowCount must be set before the lock loops below, which iterate up to it.
			this.TableAllocationDestination.DataRowCount = inputAllocation.DataList.Count;

			InitializeAllocationSource(false);

			this.LabeledDate.AccTermTo = (DateTime)this.Controller.Comp.EndDate;	// 会計期間To
			this.LabeledDate.AccTermFrom = (DateTime)this.Controller.Comp.StartDate;	// 会計期間From
			this.LabeledDate.CalendarStyle = (this.Controller.Comp.KoyomiMode == KoyomiMode.Wareki) ?
				CalendarStyle.Wareki : CalendarStyle.Seireki;	// 暦表示モード

			// An empty date on the allocation falls back to the controller's default date.
			LabeledDate.IntDate = (inputAllocation.Date == IntDate.Empty) ? this.Controller.DefaultDate : inputAllocation.Date;

			// 伝票番号がある場合のみ伝票番号関連のコントロールを設定する
			if (this.Controller.Comp.JournalNumberMode != JournalNumberMode.NotUse)
			{
				// 検索画面を表示した時、伝票番号を入力可能にする。
				if (this.Controller.IsSearchModeOn)
				{
					this.LabeledTextBoxDenpNum.AllowTextFlags = AllowTextFlags.Digit;
					this.LabeledTextBoxDenpNum.ReadOnly = false;
					this.LabeledTextBoxDenpNum.TabStop = true;
					this.LabeledTextBoxDenpNum.Text = inputAllocation.JournalNumber.ToString();
					this.LabeledTextBoxDenpNum.TextAlign = HorizontalAlignment.Right;
				}
				// 伝票番号を入力しない設定のとき、または修正時に伝票番号がないときは自動付番とし操作不可にする
				else if (!this.Controller.InputJournalNumber
						|| (
							(this.Controller.State == JournalClientState.Modify) && (inputAllocation.JournalNumber == 0)
						)
				)
				{
					this.LabeledTextBoxDenpNum.AllowTextFlags = AllowTextFlags.Symbol_All;
					this.LabeledTextBoxDenpNum.TextAlign = HorizontalAlignment.Center;
					this.LabeledTextBoxDenpNum.Text = "自動";
					this.LabeledTextBoxDenpNum.ReadOnly = true;
					this.LabeledTextBoxDenpNum.TabStop = false;
				}
				else
				{
					this.LabeledTextBoxDenpNum.AllowTextFlags = AllowTextFlags.Digit;
					this.LabeledTextBoxDenpNum.ReadOnly = false;
					this.LabeledTextBoxDenpNum.TabStop = true;
					this.LabeledTextBoxDenpNum.TextAlign = HorizontalAlignment.Right;
					if (inputAllocation.JournalNumber != 0)
					{
						this.LabeledTextBoxDenpNum.Text = inputAllocation.JournalNumber.ToString();
					}
					else
					{
						this.LabeledTextBoxDenpNum.Text = string.Empty;
					}
				}

				// 担当がない場合、または部課単位で分割する際に部課がない場合は伝票番号を入力不可にする
				if (inputAllocation.MgrId == 0 ||
					(
						BuManageMode != BuManageMode.NotManage &&
						Controller.AllocationSplitMode == AllocationSplitMode.Bu &&
						inputAllocation.BuId == 0
					))
				{
					this.LabeledTextBoxDenpNum.ReadOnly = true;
					this.LabeledTextBoxDenpNum.TabStop = false;
				}
			}

			// A non-confirmed slip is shown fully locked. Rows and foot cells are locked, the date
			// and number are disabled, and the mgr, other, basis and result labels are replaced by
			// lock strings.
			if (inputAllocation.SlipState == SlipState.NonConfirmed)
			{
				this.ViewAllocationSource.AllowDrop = false;

				this.ViewAllocationSource.Rows[0] = new TormetoRow
				{
					Locked = true,
				};

				this.TableAllocation.Rows[0] = new TormetoRow
				{
					Locked = true,
				};

				// Rows may not exist yet, so a missing row is created already locked instead of
				// being dereferenced.
				for (int i = 0; i < this.TableAllocationDestination.DataRowCount; i++)
				{
					if (this.TableAllocationDestination.Rows[i] == null)
					{
						this.TableAllocationDestination.Rows[i] = new TormetoRow
						{
							Locked = true,
						};
					}
					else
					{
						this.TableAllocationDestination.Rows[i].Locked = true;
					}
				}
				// A foot row is created when missing before its cells are walked.
				if (this.TableAllocationDestination.FootRow == null)
				{
					this.TableAllocationDestination.FootRow = new TormetoRow();
				}
				foreach (var column in this.TableAllocationDestination.FootRow.Columns)
				{
					foreach (var cell in column.Cells)
					{
						cell.Locked = true;
					}
				}

				this.LabeledDate.Enabled = false;
				this.LabeledTextBoxDenpNum.Enabled = false;
				// The mgr label gets a fixed 40-length lock string. The other labels use their own
				// name length minus 2.
				this.LabeledLabelMgr.NameText = TextTool.GetLockString(40);
				if (BuManageMode != BuManageMode.NotManage)
				{
					this.LabelOther.NameText = TextTool.GetLockString(this.LabelOther.NameTextLength - 2);
				}
				this.LabeledLabelAllocationBasis.NameText = TextTool.GetLockString(this.LabeledLabelAllocationBasis.NameTextLength - 2);
				this.LabeledLabelResultSetting.NameText = TextTool.GetLockString(this.LabeledLabelResultSetting.NameTextLength - 2);
			}
			else
			{
				this.ViewAllocationSource.AllowDrop = true;

				// Editable slips refresh cell values, rows, the total ratio and the balance before
				// unlocking, so the unlocked rows show current figures.
				this.TableAllocationDestination.RefreshCellValues();
				RefreshRows();
				UpdateTotalRatio();
				CalcBalanceMoney();
				this.TableAllocation.Rows[0] = new TormetoRow
				{
					Locked = false,
				};
				for (int i = 0; i < this.TableAllocationDestination.DataRowCount; i++)
				{
					if (this.TableAllocationDestination.Rows[i] == null)
					{
						this.TableAllocationDestination.Rows[i] = new TormetoRow
						{
							Locked = false,
						};
					}
					else
					{
						this.TableAllocationDestination.Rows[i].Locked = false;
					}
				}
				if (this.TableAllocationDestination.FootRow == null)
				{
					this.TableAllocationDestination.FootRow = new TormetoRow();
				}
				foreach (var column in this.TableAllocationDestination.FootRow.Columns)
				{
					foreach (var cell in column.Cells)
					{
						cell.Locked = false;
					}
				}
			}
		}

		#endregion InitializeFormItemValue

		#region RetrieveFormItemValues

		/// <summary>
		/// フォームの入力項目から明細へ値を代入します。
		/// </summary>
		/// <param name="entity">明細EO</param>
		public override void RetrieveFormItemValues<T>(T entity)
		{
			// Only the control holding focus is committed, because saving raises no focus-leave
			// event that would commit the pending input.
			if (this.TableAllocationDestination.ContainsFocus)
			{
				//入力フォーカスが移動したイベントは発生しないので
				//強制的に入力中の内容をコミット
				this.TableAllocationDestination.ValidateInputCellValue();
				if (this.TableAllocationDestination.IsInsertingRow)
				{
					// A row being inserted is committed only when validation returns an empty
					// message; otherwise it is rolled back so a half-entered row is not saved.
					if (string.IsNullOrEmpty(ValidateInputingData(false)))
						CommitInsetRow();
					else
						TableAllocationDestination.RollbackInsertRow();
				}
			}
			else if (this.TableAllocation.ContainsFocus)
			{
				//入力フォーカスが移動したイベントは発生しないので
				//強制的に入力中の内容をコミット
				this.TableAllocation.ValidateInputCellValue();
			}
			else if (this.LabeledDate.ContainsFocus)
			{
				//テキストボックスからフォーカスが外れることによって発生する日付変更イベントは発生しないので
				//強制的に入力中の内容をコミット
				this.LabeledDate.Complete();
			}
			else if (this.LabeledTextBoxDenpNum.ContainsFocus)
			{
				//テキストボックスからフォーカスが外れることによって発生するイベントは発生しないので
				//強制的に入力中の内容をコミット
				this.LabeledTextBoxDenpNum.Validate();
			}

			A280InputEntity inputEntity = (object)entity as A280InputEntity;

			// Each allocation's header values are copied from the controller's copy, looked up by
			// a key built from the allocation itself. The detail lines come from the displayed
			// entity dictionary under the same key.
			inputEntity.InputAllocationList.ForEach(beInputAllocation =>
			{
				AllocationKmkUniqueKey allocationKmkUniqueKey = new AllocationKmkUniqueKey(beInputAllocation);
				BEInputAllocation BEInputAllocation = this.Controller.GetInputAllocation(allocationKmkUniqueKey);

				List<BEInputSlipAllocationData> beInputSlipAllocationDataList = this.DisplayEntityDictionary[allocationKmkUniqueKey];

				beInputAllocation.Date = BEInputAllocation.Date;
				beInputAllocation.JournalNumber = BEInputAllocation.JournalNumber;
				beInputAllocation.InitJournalNumber = BEInputAllocation.InitJournalNumber;
				// The journal class is taken from the form's current selection, not from the
				// controller's allocation.
				beInputAllocation.JournalClass = this.SelectedJournalClass;
				beInputAllocation.AllocationBasis = BEInputAllocation.AllocationBasis;
				beInputAllocation.AllocationBasisId = BEInputAllocation.AllocationBasisId;
				beInputAllocation.CalcKmkId = BEInputAllocation.CalcKmkId;
				beInputAllocation.CalcHojoId = BEInputAllocation.CalcHojoId;
				beInputAllocation.CalcShoId = BEInputAllocation.CalcShoId;
				beInputAllocation.CalculationCode = BEInputAllocation.CalculationCode;
				beInputAllocation.Money = BEInputAllocation.Money;
				beInputAllocation.TaxMoney = BEInputAllocation.TaxMoney;
				beInputAllocation.TaxOrgMoney = BEInputAllocation.TaxOrgMoney;
				beInputAllocation.Summary = BEInputAllocation.Summary;
				beInputAllocation.InTranType = BEInputAllocation.InTranType;

				// When the money is outside the allowed range, the header fields above are still
				// copied. The return leaves only this iteration, so that allocation keeps its
				// previous DataList while later allocations are still processed.
				if (beInputAllocation.Money < A280TableDefine.MinLimitMoney || A280TableDefine.MaxLimitMoney < beInputAllocation.Money)
				{
					return;
				}

				beInputAllocation.DataList.Clear();
				beInputAllocation.DataList.AddRange(beInputSlipAllocationDataList);
			});
		}

		#endregion RetrieveFormItemValues

		#region ValidateFormItemValues

		public override bool ValidateFormItemValues<T>(T entity)
		{
			A280InputEntity inputEntity = (object)entity as A280InputEntity;

			// The data check runs only after the allocation check passes, and the first failure
			// stops validation.
			if (!ValidateInputAllocation(inputEntity))
			{
				return false;
			}
			if (!ValidateData(inputEntity))
			{
				return false;
			}
			return true;
		}

		#endregion ValidateFormItemValues

		#region ClearFormItemValues

		public override void ClearFormItemValues()
		{
			// The inputting data is always reset. The rest is skipped while switching to modify,
			// so the source list and tables survive the switch.
			m_InputtingData = CreateInitialData();

			// 訂正への切替時は配賦元一覧の情報をクリアしない(処理を飛ばす).
			if (!this.Controller.IsChangingToModify)
			{
				ClearAllocationSource();

				this.TableAllocation.ClearCellValues(false);
				this.TableAllocationDestination.Rows.Clear();
				this.TableAllocationDestination.ClearCellValues(false);
				// After the rows are cleared, the row count is reset to 0 so the table shows no
				// body rows.
				this.TableAllocationDestination.DataRowCount = 0;
				InitializeTabControl(null);
			}
		}

		#endregion ClearFormItemValues

		#region UpdateLocalLabel

		public override void UpdateLocalLabel(BEJournalLabel beJournalLabel, int row)
		{
			bool isAllocationSource = true;

			// Every entry under the label's header gets the new update time. Only the entry whose
			// RemId equals the label Id receives the label. If none matches, the label is treated
			// as a source label.
			this.m_DataList.ForEach(delegate (BEInputSlipAllocationData data)
			{
				if (data.HeaderId != beJournalLabel.JournalHeaderId)
				{
					return;
				}
				if (data.RemId == beJournalLabel.Id)
				{
					isAllocationSource = false;
					data.LabelId = beJournalLabel.LabelId;
					data.LabelString = beJournalLabel.LabelString;
				}
				data.UpdateTime = beJournalLabel.UpdateTime;
			});

			// 配賦先の明細のラベルが更新された場合はアイコンを更新する。
			if (!isAllocationSource)
			{
				this.UpdateLabelIcon(row);
			}
			else
			{
				// 配賦元のラベルが更新された場合は配賦元一覧を再表示する.
				if (base.ProgramId == "N220")
					this.ViewAllocationSource.RefreshCellValues();
			}
		}

		#endregion UpdateLocalLabel

		#region BackupLastFocus

		/// <summary>
		/// フォーカスを保存します。
		/// </summary>
		public override void BackupLastFocus()
		{
			Control focusedControl = FindFocusedControl(this.Controls);
			if (focusedControl == this.TableAllocationDestination)
			{
				// An InputRow below 0 means no cell is being edited, so the selected area's top
				// row is saved as the row instead.
				if (this.TableAllocationDestination.InputRow < 0)
				{
					FocusInfo = new FocusInfo
					{
						FocusedControl = focusedControl,
						IsTable = true,
						TableRow = TableAllocationDestination.SelectedArea.Y,
						FocusCellName = TableAllocationDestination.InputName,
					};
				}
				else
				{
				FocusInfo = new FocusInfo
				{
					FocusedControl = focusedControl,
					IsTable = true,
					TableRow = TableAllocationDestination.InputRow,
					FocusCellName = TableAllocationDestination.InputName,
				};
				}
			}
			else
			{
				// Other controls save only the control itself; no row or cell is recorded.
				FocusInfo = new FocusInfo
				{
					FocusedControl = focusedControl,
					IsTable = false,
				};
			}
		}

		#endregion BackupLastFocus

		#region RestoreLastFocus

		/// <summary>
		/// 最後にフォーカスのあったコントロールにフォーカスを戻します。
		/// </summary>
		public override void RestoreLastFocus()
		{
			// Falls back to the first control when nothing was saved or the saved control can no
			// longer take focus. FocusInfo is cleared on every path, so a backup is restored at
			// most once.
			if (FocusInfo == null || FocusInfo.FocusedControl == null ||
				!FocusInfo.FocusedControl.CanFocus ||
				!FocusInfo.FocusedControl.CanSelect)
			{
				this.FocusFirst();
				FocusInfo = null;
				return;
			}

			if (FocusInfo.IsTable)
			{
				// With a saved cell name, that exact cell is refocused. Without one, the input
				// frame is placed at column 0 of the saved row.
				if (!string.IsNullOrEmpty(FocusInfo.FocusCellName))
				{
					SetCellFocus(FocusInfo.TableRow, FocusInfo.FocusCellName);
				}
				else
				{
				this.TableAllocationDestination.InputFrame = new Point(
					0, FocusInfo.TableRow);
				}
			}
			else
			{
				FocusInfo.FocusedControl.Focus();
			}

			FocusInfo = null;
		}

		/// <summary>
		/// フォーカスを最初の行に戻します。
		/// </summary>
		private void FocusFirstRow()
		{
			if (FocusInfo == null || FocusInfo.FocusedControl == null ||
				!FocusInfo.FocusedControl.CanFocus ||
				!FocusInfo.FocusedControl.CanSelect)
			{
				// The selection and input frame are cleared with -1 coordinates, meaning no cell
				// is active.
				this.TableAllocationDestination.SelectedArea = new Rectangle(-1, -1, 0, 0);
				this.TableAllocationDestination.InputFrame = new Point(-1, -1);
				FocusInfo = null;
				return;
			}

			if (FocusInfo.IsTable)
			{
				// With existing lines, focus goes to the MgrCode cell of row 0. An empty table
				// instead starts inserting a new row 0.
				if (m_DataList.Count > 0)
				{
					SetCellFocus(0, "MgrCode");
				}
				else
				{
					this.TableAllocationDestination.BeginInsertRow(0);
				}
			}
			else
			{
				this.TableAllocationDestination.SelectedArea = new Rectangle(-1, -1, 0, 0);
				this.TableAllocationDestination.InputFrame = new Point(-1, -1);
				FocusInfo.FocusedControl.Focus();
			}

			FocusInfo = null;
		}

		#endregion RestoreLastFocus

		#region ChangeDefaultState

		public override void ChangeDefaultState()
		{
			base.ChangeDefaultState();
			// Input controls are disabled after the base state change, so the default state leaves
			// them non-editable.
			ChangeInputControlEnabled(false);
		}

		#endregion ChangeDefaultState

		#region PerfomSave

		public override bool PerformSave()
		{
			// Delegates to OnSave with false.
			return this.OnSave(false);
		}

		#endregion PerfomSave

		#region RefDialogEntityExClosed

		/// <summary>
		/// 参照ダイアログを閉じた際に呼び出されるメソッドです。
		/// </summary>
		/// <param name="dialogResult">ダイアログ結果</param>
		protected override void RefDialogEntityExClosed(DialogResult dialogResult)
		{
			base.RefDialogEntityExClosed(dialogResult);

			// Row and cell are read before anything changes them, so every later step targets the
			// row the dialog was opened from.
			string cellName = this.TableAllocationDestination.InputName;
			int row = this.TableAllocationDestination.InputRow;

			if (dialogResult != DialogResult.OK)
			{
				SetCellFocus(row, cellName);
				return;
			}

			BERefEntityEx entity = base.RefDialogEx.SelectedItem;

			// A null selection returns without calling SetCellFocus, unlike the cancel path above.
			if (entity == null)
			{
				return;
			}

			BEKmk kmk = null;
			BEHojo hojo = null;
			BEHojo subHojo = null;
			AllocationMasters masters = Controller.JournalMasters;

			// Resolves the masters at each level. Kmk gives only a kmk. Hojo and Cyu give the hojo
			// and its kmk. Sho gives the sho, its kmk and its parent hojo through CyuId. Any other
			// type throws.
			switch (entity.EntityType)
			{
				case EntityType.Kmk:    // 科目
					kmk = masters.GetKmk(entity.Id, false);
					break;

				case EntityType.Hojo:       // 補助科目
				case EntityType.Cyu:        // 摘要補助科目

					// 摘要補助を取得.
					hojo = masters.GetHojo(entity.Id);

					// 科目を検索.
					kmk = masters.GetKmk(hojo.KmkId, false);

					break;

				case EntityType.Sho:        // 摘要内訳科目

					// 摘要内訳を取得.
					subHojo = masters.GetHojo(entity.Id);

					// 科目を検索.
					kmk = masters.GetKmk(subHojo.KmkId, false);

					// 摘要補助を取得.
					hojo = masters.GetHojo(subHojo.CyuId);

					break;

				default:
					throw new TormetoException("想定していないエンティティタイプが設定されています。");
			}

			int beforeKmkId = this.GetKmkId(row);
			int beforeHojoId = this.GetHojoId(row);
			int beforeShoId = this.GetShoId(row);

			// 選択された科目、補助または内訳が前と異なっていればマスターを設定する
			if (((entity.EntityType == EntityType.Kmk) && (beforeKmkId != kmk.Id)) ||
				(((entity.EntityType == EntityType.Hojo) || (entity.EntityType == EntityType.Cyu)) && (beforeHojoId != hojo.Id)) ||
				((entity.EntityType == EntityType.Sho) && (beforeShoId != subHojo.Id)))
			{
				SetMasterKmk(row, kmk, true);
				if (kmk != null && hojo != null)
				{
					// The hojo is set only when the kmk has more than one hojo or cyu. The sho is
					// set only under a Cyu-type hojo that has more than one sho.
					if (kmk.HojoCount > 1 || kmk.CyuCount > 1)
					{
						SetMasterHojo(row, hojo, true);
					}
					if (hojo.HojoType == HojoType.Cyu && subHojo != null)
					{
						if (hojo.ShoCount > 1)
						{
							SetMasterSho(row, subHojo);
						}
					}
				}
			}

			// Cell enabling and the next focus are recomputed after every OK selection, whether or
			// not the masters changed.
			ControlCellsEnabled(row);

			SetCellFocus(row, GetNextFocusCellNameForRefDialogEx(row, entity.EntityType));
		}

		#endregion RefDialogEntityExClosed

		#endregion Override
	}
}
