/*
 * Shows the allocation source journal row, decides which cells of each allocation destination row
 * accept input, and opens the shared lookup dialogs for account, hojo, cyu, sho and summary
 * entries. SetViewAllocationSourceItems copies the Controller's source values for both debit and
 * credit into row 0 of ViewAllocationSource. ControlCellsEnabled and its helpers read the row's
 * Mgr, Bu, Kmk, Hojo and tax values to turn cells on or off. The Show*RefDialog methods all
 * reconfigure the same RefDialogEx instance each time and check that it has something to list
 * before showing it. That dialog's item filter is ValidateKmkTaxClassCombination, and
 * GetSelectedEntity picks the item it starts on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.Client.Journal.N210
{
	public partial class MainForm : JournalCommonClientBase
	{
		#region private メソッド

		/// <summary>
		/// Fills the single source row for both sides; must run after the Controller's source
		/// values are loaded, since every cell is read from it.
		/// </summary>
		private void SetViewAllocationSourceItems()
		{
			// Shared by the debit and credit calls below, so each cell name comes from the
			// DrCrDefine of the side being filled.
			Action<DrCrMode> actionSetViewAllocationSourceItems = drCrMode =>
			{
				var drCrDefine = this.GetDrCrDefine(drCrMode);

				// Only the side that is not the source side gets a fresh row, with its account and
				// amount columns greyed out. The source side keeps its normal look.
				if (drCrMode != this.Controller.AllocationSourceDrCrMode)
				{
					var rowView = new TormetoRow();

					// 科目列
					var columnKmk = new TormetoRowColumn(drCrDefine.ColumnNameKmk);
					columnKmk.Style = TormetoColumnStyle.NewRowStyle();
					columnKmk.Style.ForeColor = DefaultLabelStyle.TableRowForeColorDisabled;
					rowView.Columns.Add(columnKmk);

					// 金額列
					var columnKmkMoney = new TormetoRowColumn(drCrDefine.ColumnNameMoney);
					columnKmkMoney.Style = TormetoColumnStyle.NewRowStyle();
					columnKmkMoney.Style.ForeColor = DefaultLabelStyle.TableRowForeColorDisabled;
					rowView.Columns.Add(columnKmkMoney);

					// 行コントローラに各列を追加して
					this.ViewAllocationSource.Rows[0] = rowView;
					// 描画メソッドで描画

					this.ViewAllocationSource.Rows.DrawRow(0); // 1行目
				}

				// 科目コード
				var kmk = this.Controller.JournalMasters.GetKmk(
					this.Controller.GetAllocationSourceKmkId(drCrMode), false);
				// A missing account, hojo, sho or tax class leaves its cells blank instead of
				// failing.
				this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyKmkCodeName, kmk == null ? string.Empty : kmk.Code);
				// 科目名称
				this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyKmkTextName, kmk == null ? string.Empty : kmk.Name);

				// 補助
				var hojo = this.Controller.JournalMasters.GetHojo(
					this.Controller.GetAllocationSourceHojoId(drCrMode));
				this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyHojoTextName, hojo == null ? string.Empty : hojo.Name);

				// A hojo fills the hojo code cell and a cyu fills the cyu code cell. Only the
				// empty case below clears both. When a hojo is written, the cyu cell is left as it
				// was.
				if (hojo != null && hojo.HojoType == HojoType.Hojo)
				{
					this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyHojoCodeName, hojo.Code);
				}
				else if (hojo != null && hojo.HojoType == HojoType.Cyu)
				{
					this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyCyuCodeName, hojo.Code);
				}
				else
				{
					this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyHojoCodeName, string.Empty);
					this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyCyuCodeName, string.Empty);
				}

				// 枝番
				var sho = this.Controller.JournalMasters.GetHojo(
					this.Controller.GetAllocationSourceShoId(drCrMode));
				this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyShoCodeName, sho == null ? string.Empty : sho.Code);
				this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyShoTextName, sho == null ? string.Empty : sho.Name);
				// 税区分
				var taxClass = this.Controller.JournalMasters.GetTaxClass(
					this.Controller.GetAllocationSourceTaxClassId(drCrMode));
				this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyTaxClassTextName, taxClass == null ? string.Empty : taxClass.Name);
				// 本体金額
				var taxExclusiveMoney = this.Controller.GetAllocationSourceMoney(drCrMode);
				// Zero is shown as a blank cell rather than "0". For example, a source amount of 0
				// leaves BodyMoneyName empty.
				if (taxExclusiveMoney != 0)
				{
					this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyMoneyName, taxExclusiveMoney);
				}
				else
				{
					this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyMoneyName, string.Empty);
				}
				// 消費税額
				var taxMoney = this.Controller.GetAllocationSourceTaxMoney(drCrMode);
				this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyTaxMoneyName,
					taxMoney != 0 ? taxMoney.ToString() : string.Empty);

				if (taxMoney != 0)
				{
					this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyTaxMoneyName, taxMoney);
				}
				else
				{
					this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyTaxMoneyName, string.Empty);
				}

				// 税入力末尾の演算子
				if(this.Controller.GetAllocationSourceTaxMoney(drCrMode) == 0)
				{
					return;
				}

				var taxCalcMode = this.Controller.GetAllocationSourceTaxCalcMode(drCrMode);
				// 内税 (In) shows "(" and 外税 (Out) shows ">"; any other mode writes
				// nothing to the marker cell.
				if(taxCalcMode == TaxCalcMode.In)
				{
					this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyTaxCalcModeName, "(");
				}
				else if(taxCalcMode == TaxCalcMode.Out)
				{
					this.ViewAllocationSource.SetCellValue(0, drCrDefine.BodyTaxCalcModeName, ">");
				}
			};

			// Debit then credit. Only one of the two calls can differ from
			// AllocationSourceDrCrMode, so row 0 is replaced exactly once.
			actionSetViewAllocationSourceItems(DrCrMode.Dr);
			actionSetViewAllocationSourceItems(DrCrMode.Cr);

			// 摘要
			this.ViewAllocationSource.SetCellValue(0, "RemText", this.Controller.AllocationSourceSummary);
		}

		/// <summary>
		/// 指定した行のセルのロック状態を制御します。
		/// </summary>
		/// <param name="row"></param>
		private void ControlCellsEnabled(int row)
		{
			// Three levels of locking. With no Mgr chosen, only MgrCode is enabled. With Bu
			// management on and no Bu chosen, MgrCode and MainBuCode are enabled. Otherwise each
			// cell is judged on its own.
			if (this.GetMgrId(row) == 0)
			{
				foreach (TormetoColumn column in this.TableAllocationDestination.BodyColumns)
				{
					foreach (TormetoCell cell in column.Cells)
					{
						cell.Enabled = cell.Name.Equals("MgrCode");
					}
				}
			}
			else if (this.IsBuManage && this.GetBuId(row, true) == 0)
			{
				foreach (TormetoColumn column in this.TableAllocationDestination.BodyColumns)
				{
					foreach (TormetoCell cell in column.Cells)
					{
						cell.Enabled = cell.Name.Equals("MgrCode") || cell.Name.Equals("MainBuCode");
					}
				}
			}
			else
			{
				// Turns the general entry cells on first. The lines below then override RatioKmk,
				// the Bu cells, the tax cells and the other cells that depend on the row, so this
				// assignment must come first.
				this.TableAllocationDestination.BodyColumns.GetCell("MgrCode").Enabled =
					this.TableAllocationDestination.BodyColumns.GetCell("RatioKmk").Enabled =
					this.TableAllocationDestination.BodyColumns.GetCell("DrKmkCode").Enabled =
					this.TableAllocationDestination.BodyColumns.GetCell("DrMoney").Enabled =
					this.TableAllocationDestination.BodyColumns.GetCell("RemCode").Enabled =
					this.TableAllocationDestination.BodyColumns.GetCell("RemText").Enabled =
					this.TableAllocationDestination.BodyColumns.GetCell("CrKmkCode").Enabled =
					this.TableAllocationDestination.BodyColumns.GetCell("CrMoney").Enabled =
					this.TableAllocationDestination.BodyColumns.GetCell("DrTaxMoney").Enabled =
					this.TableAllocationDestination.BodyColumns.GetCell("CrTaxMoney").Enabled = true;

				if (this.IsBuManage)
				{
					// This branch is reached only when GetMgrId(row) is non-zero, so both Bu cells
					// end up enabled here.
					this.TableAllocationDestination.BodyColumns.GetCell("MainBuCode").Enabled =
						this.TableAllocationDestination.BodyColumns.GetCell("MatchBuCode").Enabled = this.GetMgrId(row) != 0;
				}

				this.TableAllocationDestination.BodyColumns.GetCell("RatioBu").Enabled =
					this.IsRatioCellEnabled(row);
				// Overrides the RatioKmk value set above. The cell is open only when the row's
				// BuRatio is non-zero.
				this.TableAllocationDestination.BodyColumns.GetCell("RatioKmk").Enabled =
					this.m_DataList[row].BuRatio != 0;

				this.TableAllocationDestination.BodyColumns.GetCell("JournalNum").Enabled =
					this.IsJournalNumberCellEnabled(row);

				// The account-related cells are locked for each side on its own. The sho cells
				// follow, because they depend on the hojo chosen on that side.
				this.ControlKmkCellsEnabled(row, DrCrMode.Dr);
				this.ControlKmkCellsEnabled(row, DrCrMode.Cr);

				this.ControlShoCellsEnabled(row, DrCrMode.Dr);
				this.ControlShoCellsEnabled(row, DrCrMode.Cr);
			}
		}

		/// <summary>
		/// 指定した行の指定した貸借区分の科目関連のセルのロック状態を制御します。
		/// </summary>
		/// <param name="row"></param>
		/// <param name="drCrMode"></param>
		private void ControlKmkCellsEnabled(int row, DrCrMode drCrMode)
		{
			var drCrDefine = this.GetDrCrDefine(drCrMode);

			// With no account on this side, its hojo, cyu, sho, tax class and tax amount cells are
			// all locked.
			if (this.GetKmkId(row, drCrMode) == 0)
			{
				this.TableAllocationDestination.BodyColumns.GetCell(drCrDefine.BodyHojoCodeName).Enabled =
					this.TableAllocationDestination.BodyColumns.GetCell(drCrDefine.BodyCyuCodeName).Enabled =
					this.TableAllocationDestination.BodyColumns.GetCell(drCrDefine.BodyShoCodeName).Enabled =
					this.TableAllocationDestination.BodyColumns.GetCell(drCrDefine.BodyTaxClassCodeName).Enabled =
					this.TableAllocationDestination.BodyColumns.GetCell(drCrDefine.BodyTaxMoneyName).Enabled = false;
			}
			else
			{
				var kamoku = this.Controller.JournalMasters.GetKmk(
					this.GetKmkId(row, drCrMode), true);
				// If the account id does not resolve to a master entry, the cells keep their
				// current state.
				if (kamoku != null)
				{
					this.TableAllocationDestination.BodyColumns.GetCell(drCrDefine.BodyHojoCodeName).Enabled =
						JournalCommonTools.GetHojoEnabled(kamoku);
					this.TableAllocationDestination.BodyColumns.GetCell(drCrDefine.BodyCyuCodeName).Enabled =
						JournalCommonTools.GetCyuEnabled(kamoku);
					this.TableAllocationDestination.BodyColumns.GetCell(drCrDefine.BodyTaxClassCodeName).Enabled =
						this.IsTaxClassEnabled(kamoku, drCrMode);
					// A consumption tax account never takes a separate tax amount, so that cell is
					// locked whatever the other settings are.
					if (JournalCommonTools.IsConsumptionTaxKmk(kamoku))
					{
						this.TableAllocationDestination.BodyColumns.GetCell(drCrDefine.BodyTaxMoneyName).Enabled = false;
					}
					else
					{
						this.TableAllocationDestination.BodyColumns.GetCell(drCrDefine.BodyTaxMoneyName).Enabled =
							this.IsTaxMoneyCellEnabled(row, drCrMode);
					}
				}
			}
		}

		/// <summary>
		/// 指定した行の指定した貸借区分の枝番の関連のセルのロック状態を制御します。
		/// </summary>
		/// <param name="row"></param>
		/// <param name="drCrMode"></param>
		private void ControlShoCellsEnabled(int row, DrCrMode drCrMode)
		{
			var drCrDefine = this.GetDrCrDefine(drCrMode);

			// 補助情報がない場合は枝番欄は入力不可
			if (this.GetHojoId(row, drCrMode) > 0)
			{
				var hojo = this.Controller.JournalMasters.GetHojo(
					this.GetHojoId(row, drCrMode));
				this.TableAllocationDestination.BodyColumns.GetCell(drCrDefine.BodyShoCodeName).Enabled =
					(hojo != null && JournalCommonTools.GetShoEnabled(hojo));
			}
			else
			{
				this.TableAllocationDestination.BodyColumns.GetCell(drCrDefine.BodyShoCodeName).Enabled = false;
			}
		}

		/// <summary>
		/// 指定した行の仕訳番号入力項目のロック状態を取得します。
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		private bool IsJournalNumberCellEnabled(int row)
		{
			// 仕訳番号モードが指定伝票の場合
			if (this.Controller.Comp.JournalNumberMode == JournalNumberMode.Manually)
			{
				// 管理ごと分割モードの場合
				return (this.Controller.AllocationSplitMode == AllocationSplitMode.Mgr && this.GetMgrId(row) != 0) ||
					// 部門ごと分割モードの場合
					 (this.Controller.AllocationSplitMode == AllocationSplitMode.Bu && this.GetBuId(row, true) != 0);
			}

			// 新規登録モードで編集可能かつ仕訳番号モードが自動採番以外の場合
			if (this.Controller.State == JournalClientState.New && this.Controller.ModifiableEntity &&
				this.Controller.Comp.JournalNumberMode != JournalNumberMode.Monthly)
			{
				// 管理部門の組み合わせごとの仕訳番号を保持している（一度は入力されている）場合
				if (this.Controller.JournalNumberDictionary.ContainsKey(
										this.Controller.CreateMgrBuUniqueKeyForJournalNumber(
																	GetMgrId(row), this.GetBuId(row, true))))
				{
					// 管理ごと分割モードの場合
					return (this.Controller.AllocationSplitMode == AllocationSplitMode.Mgr && this.GetMgrId(row) != 0) ||
						// 部門ごと分割モードの場合
						 (this.Controller.AllocationSplitMode == AllocationSplitMode.Bu && this.GetBuId(row, true) != 0);
				}
				else
				{
					// 同じ管理部門組み合わせの行に仕訳番号が入力されているかどうか
					return this.SearchSameJournalNumber(row);
				}
			}

			// Reached when the numbering mode is not Manually and either the journal is not a new,
			// modifiable entry or the mode is Monthly. The number cell is then locked.
			return false;
		}

		/// <summary>
		/// 仕訳番号入力項目の各入力モードの制御を行います。
		/// </summary>
		/// <param name="cellType"></param>
		private void SetJournalNumberCellType(CellType cellType)
		{
			// Called with the cell type for the current numbering mode. It changes only the shared
			// JournalNum cell definition, not single rows.
			var journalNumberCell = this.TableAllocationDestination.BodyColumns.GetCell("JournalNum");
			journalNumberCell.Type = cellType;

			// モード別に入力モードを設定
			if (cellType == CellType.Number)
			{
				// Number mode takes digits only, up to 5 characters and a value of at most 99999.
				// For example, typing 123456 is stopped at 12345.
				journalNumberCell.AllowTextFlags = AllowTextFlags.AllowDigits;

				// 最大5桁まで
				journalNumberCell.LimitLength = 5;

				// 最大99999を設定
				journalNumberCell.MaxLimit = 99999;
			}
			else if (cellType == CellType.NumberAscii)
			{
				// The NumberAscii branch allows any text but does not reset LimitLength or
				// MaxLimit, so values set earlier by the Number branch stay on the cell.
				journalNumberCell.AllowTextFlags = AllowTextFlags.AllowAll;
			}
		}

		/// <summary>
		/// 指定した行の貸借比率入力項目のロック状態を取得します。
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		private bool IsRatioCellEnabled(int row)
		{
			// With Bu management the ratio needs a Bu on the row. Without it, the ratio needs a
			// Mgr.
			return this.IsBuManage ? this.GetBuId(row, true) != 0 : this.GetMgrId(row) != 0;
		}

		/// <summary>
		/// 指定した貸借区分の科目の税区分のロック状態を取得します。
		/// </summary>
		/// <param name="kmk"></param>
		/// <param name="drCrMode"></param>
		/// <returns></returns>
		private bool IsTaxClassEnabled(BEKmk kmk, DrCrMode drCrMode)
		{
			// The tax class on the source side is fixed by the source entry and is never editable
			// in destination rows.
			if (this.Controller.AllocationSourceDrCrMode == drCrMode)
			{
				return false;
			}

			return JournalCommonTools.GetTaxClassEnabled(kmk);
		}

		/// <summary>
		/// 指定した行の指定した貸借区分の消費税入力項目のロック状態を取得します。
		/// </summary>
		/// <param name="row"></param>
		/// <param name="drCrMode"></param>
		/// <returns></returns>
		private bool IsTaxMoneyCellEnabled(int row, DrCrMode drCrMode)
		{
			// Four checks, each of which locks the cell: the setting forbids editing tax, the
			// source side's tax mode is None, the row's tax class is missing or has a zero rate,
			// or the row's amount on this side is zero.
			if (!this.Controller.RefAndInputSetting.CanEditTaxMoney)
			{
				return false;
			}

			// This checks the tax calc mode of the allocation source, not of the row, so every row
			// follows the source entry.
			if (this.Controller.GetAllocationSourceTaxCalcMode(drCrMode) == TaxCalcMode.None)
			{
				return false;
			}

			var taxClass = this.Controller.JournalMasters.GetTaxClass(this.GetTaxClassId(row, drCrMode));
			if (taxClass == null || taxClass.Rate == 0)
			{
				return false;
			}

			if (this.GetMoney(row, drCrMode) == 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// 指定した行の科目の登録呼出ダイアログを表示します。
		/// </summary>
		/// <param name="row">表示対象の行</param>
		/// <param name="cellName">呼出ボタンが押されたセル名</param>
		private void ShowKmkRefDialog(int row, string cellName)
		{
			// RefDialogEx may be null, for example when there is nothing to look up. Every
			// Show*RefDialog method then shows the same "no data" message.
			if (this.RefDialogEx == null)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}

			// The lock is updated from the row's Mgr before the items are filtered.
			this.RefDialogEx.UpdateKmkWindLock(this.GetMgrId(row));
			this.RefDialogEx.SelectedItem = this.GetSelectedEntity(row, this.GetDrCrMode(cellName));
			// This predicate calls GetDrCrMode(cellName) each time it runs, while the other
			// dialogs capture the side once in a local.
			this.RefDialogEx.PredicateItems = entity => this.ValidateKmkTaxClassCombination(entity, this.GetDrCrMode(cellName));
			this.RefDialogEx.Location = ClTool.GetPopupLocation(this.TableAllocationDestination.RefButton);
			this.RefDialogEx.ExtensionSetting.Type = EntityType.Kmk;
			this.RefDialogEx.ExtensionSetting.ListViewFilter = entity => entity.EntityType == EntityType.Kmk;
			// Checked only after the selection, predicate and list filter have been assigned. An
			// empty result shows the message and the dialog stays hidden.
			if (!this.RefDialogEx.HasDisplayItems)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}

			// BeginInvoke posts the Show call to the form's message queue, so the dialog opens
			// after the current cell event has finished.
			this.BeginInvoke(new Action<IWin32Window>(this.RefDialogEx.Show), this);
		}

		/// <summary>
		/// 指定した行の補助の登録呼出ダイアログを表示します。
		/// </summary>
		/// <param name="row">表示対象の行</param>
		/// <param name="cellName">呼出ボタンが押されたセル名</param>
		private void ShowHojoRefDialog(int row, string cellName)
		{
			if (this.RefDialogEx == null)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}

			var drCrMode = this.GetDrCrMode(cellName);
			// The hojo list holds only hojo entries whose parent is the row's account on the side
			// whose button was pressed. With no account, kmkId is 0.
			var kmkId = this.GetKmkId(row, drCrMode);

			this.RefDialogEx.SelectedItem = this.GetSelectedEntity(row, drCrMode);
			this.RefDialogEx.Location = ClTool.GetPopupLocation(this.TableAllocationDestination.RefButton);
			this.RefDialogEx.PredicateItems = entity => this.ValidateKmkTaxClassCombination(entity, drCrMode);
			this.RefDialogEx.ExtensionSetting.Type = EntityType.Hojo;
			this.RefDialogEx.ExtensionSetting.ListViewFilter =
				entity => (entity.ParentId == kmkId && entity.EntityType == EntityType.Hojo);
			if (!this.RefDialogEx.HasDisplayItems)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}

			this.BeginInvoke(new Action<IWin32Window>(this.RefDialogEx.Show), this);
		}

		/// <summary>
		/// 指定した行の工事の登録呼出ダイアログを表示します。
		/// </summary>
		/// <param name="row">表示対象の行</param>
		/// <param name="cellName">呼出ボタンが押されたセル名</param>
		private void ShowCyuRefDialog(int row, string cellName)
		{
			if (this.RefDialogEx == null)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}

			var drCrMode = this.GetDrCrMode(cellName);
			// Same as the hojo lookup, but limited to cyu entries under the row's account.
			var kmkId = this.GetKmkId(row, drCrMode);

			this.RefDialogEx.SelectedItem = this.GetSelectedEntity(row, drCrMode);
			this.RefDialogEx.Location = ClTool.GetPopupLocation(this.TableAllocationDestination.RefButton);
			this.RefDialogEx.PredicateItems = entity => this.ValidateKmkTaxClassCombination(entity, drCrMode);
			this.RefDialogEx.ExtensionSetting.Type = EntityType.Cyu;
			this.RefDialogEx.ExtensionSetting.ListViewFilter =
				entity => (entity.ParentId == kmkId && entity.EntityType == EntityType.Cyu);
			if (!this.RefDialogEx.HasDisplayItems)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}

			this.BeginInvoke(new Action<IWin32Window>(this.RefDialogEx.Show), this);
		}

		/// <summary>
		/// 指定した行の枝番の登録呼出ダイアログを表示します。
		/// </summary>
		/// <param name="row">表示対象の行</param>
		/// <param name="cellName">呼出ボタンが押されたセル名</param>
		private void ShowShoRefDialog(int row, string cellName)
		{
			if (this.RefDialogEx == null)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}

			var drCrMode = this.GetDrCrMode(cellName);
			// The sho list is limited to entries whose parent is the row's hojo id on this side.
			var cyuId = this.GetHojoId(row, drCrMode);

			this.RefDialogEx.SelectedItem = this.GetSelectedEntity(row, drCrMode);
			this.RefDialogEx.Location = ClTool.GetPopupLocation(this.TableAllocationDestination.RefButton);
			this.RefDialogEx.PredicateItems = entity => this.ValidateKmkTaxClassCombination(entity, drCrMode);
			this.RefDialogEx.ExtensionSetting.Type = EntityType.Sho;
			this.RefDialogEx.ExtensionSetting.ListViewFilter =
				entity => (entity.ParentId == cyuId && entity.EntityType == EntityType.Sho);
			if (!this.RefDialogEx.HasDisplayItems)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}

			this.BeginInvoke(new Action<IWin32Window>(this.RefDialogEx.Show), this);
		}

		/// <summary>
		/// 指定したエンティティオブジェクトの自身もしくは紐付く科目が、
		/// 指定した貸借区分と元票の貸借が逆の場合に、
		/// 元票で選択された科目・税区分の組み合わせのエンティティのみを許可する判定を行います。
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="drCrMode"></param>
		/// <returns></returns>
		private bool ValidateKmkTaxClassCombination(BERefEntityEx entity, DrCrMode drCrMode)
		{
			// Only the source side is restricted. On the other side every entity passes.
			if (drCrMode != this.Controller.AllocationSourceDrCrMode)
			{
				return true;
			}

			// Resolves the entity's account. For example, with source side Dr and drCrMode Dr, a
			// Hojo with ParentId 12 passes only if KmkIdHashSet contains 12.
			var kmkId = 0;
			switch (entity.EntityType)
			{
				case EntityType.Kmk:
					kmkId = entity.Id;
					break;
				case EntityType.Hojo:
				case EntityType.Cyu:
					kmkId = entity.ParentId;
					break;
				case EntityType.Sho:
					// A sho reaches its account through its BEHojo target. A sho without that
					// target is rejected, not thrown.
					var hojo = entity.Target as BEHojo;
					if (hojo == null)
					{
						return false;
					}
					kmkId = hojo.KmkId;
					break;
				default:
					// Any entity type other than Kmk, Hojo, Cyu and Sho throws, so a new type must
					// be added here before it can be listed.
					throw new TormetoArgumentException("想定していないエンティティタイプです。");
			}

			return this.Controller.KmkIdHashSet.Contains(kmkId);
		}

		/// <summary>
		/// 指定した行の枝番、補助、科目の内のどれかに入っている値で初選択状態にして返します。
		/// </summary>
		/// <param name="row"></param>
		/// <param name="drCrMode"></param>
		/// <returns></returns>
		private BERefEntityEx GetSelectedEntity(int row, DrCrMode drCrMode)
		{
			// Picks the deepest level that is filled in: sho first, then hojo or cyu, then
			// account. For example, a row with account 5 and hojo 8 but no sho starts the dialog
			// on hojo 8.
			var shoId = this.GetShoId(row, drCrMode);
			if (shoId > 0)
			{
				var sho = this.Controller.JournalMasters.GetHojo(shoId);
				if (sho != null)
				{
					// The sho entry points to its cyu as its parent and carries the master object
					// as Target, which ValidateKmkTaxClassCombination reads.
					var selectedEntity = new BERefEntityEx();
					selectedEntity.Id = sho.Id;
					selectedEntity.EntityType = EntityType.Sho;
					selectedEntity.ParentId = sho.CyuId;
					selectedEntity.ParentEntityType = EntityType.Cyu;
					selectedEntity.Target = sho;
					return selectedEntity;
				}
			}

			var hojoId = this.GetHojoId(row, drCrMode);
			if (hojoId > 0)
			{
				var hojo = this.Controller.JournalMasters.GetHojo(hojoId);
				if (hojo != null)
				{
					// Hojo and cyu entries are built without a Target. A hojo of any other
					// HojoType falls through to the account check.
					if (hojo.HojoType == HojoType.Hojo)
					{
						var selectedEntity = new BERefEntityEx();
						selectedEntity.Id = hojo.Id;
						selectedEntity.EntityType = EntityType.Hojo;
						selectedEntity.ParentId = hojo.KmkId;
						selectedEntity.ParentEntityType = EntityType.Kmk;
						return selectedEntity;
					}
					else if (hojo.HojoType == HojoType.Cyu)
					{
						var selectedEntity = new BERefEntityEx();
						selectedEntity.Id = hojo.Id;
						selectedEntity.EntityType = EntityType.Cyu;
						selectedEntity.ParentId = hojo.KmkId;
						selectedEntity.ParentEntityType = EntityType.Kmk;
						return selectedEntity;
					}
				}
			}

			var kmkId = this.GetKmkId(row, drCrMode);
			if (kmkId > 0)
			{
				var kmk = this.Controller.JournalMasters.GetKmk(kmkId, true);
				if (kmk != null)
				{
					// Accounts are top-level, so the parent id is 0.
					var selectedEntity = new BERefEntityEx();
					selectedEntity.Id = kmk.Id;
					selectedEntity.EntityType = EntityType.Kmk;
					selectedEntity.ParentId = 0;
					selectedEntity.ParentEntityType = EntityType.Kmk;
					selectedEntity.Target = kmk;
					return selectedEntity;
				}
			}

			// Null when none of the three ids resolves, so the dialog opens with nothing selected.
			return null;
		}

		/// <summary>
		/// 指定した行の摘要入力欄より、補助.摘要呼出ダイアログを表示します。
		/// </summary>
		private void ShowHojoExRefDialog()
		{
			// Unlike the other lookups, a null dialog returns here without any message.
			if (this.RefDialogHojoEx == null) { return; }
			this.RefDialogHojoEx.Location = ClTool.GetPopupLocation(this.TableAllocationDestination.RefButton);

			// The list is cleared and rebuilt from Controller.HojoList on every call, so it
			// reflects the current hojo list rather than an earlier one.
			this.RefDialogHojoEx.Items.Clear();
			this.RefDialogHojoEx.Items.AddRange(
				JournalCommonTools.CreateHojoRemList(this.Controller.HojoList));

			if (!this.RefDialogHojoEx.HasDisplayItems)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}

			this.BeginInvoke(new Action<IWin32Window>(this.RefDialogHojoEx.Show), this);
		}

		#endregion
	}
}
