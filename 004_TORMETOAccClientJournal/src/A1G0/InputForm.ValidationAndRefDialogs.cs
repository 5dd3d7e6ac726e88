/*
 * Validates typed codes, whole records and reference-dialog picks for a form with two linked
 * tables: TableBu rows hold a Mgr/Bu pair, and TableKmk rows hold Kmk/Hojo/Cyu/Sho for the TableBu
 * row selected in TableBu.SelectedArea.Y. The code validators look a code up in Controller.Masters
 * and reject it if it is missing, refused, or already entered. Otherwise they write it through the
 * SetMaster* methods, which update m_AllocationBasisManager. The record validators run ordered
 * checks, stop at the first failure, show one message and hand focus data to the controller. Each
 * reference dialog is filtered, shown modally, and its result goes straight into the matching
 * *Closed handler, which applies the pick and moves focus.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.A1G0
{
	public partial class InputForm : EntityInputForm
	{
		/// <summary>
		/// Returns true only when the code resolves to a Kmk, CanSetMasterKmk accepts it, and the
		/// duplicate check passes; only then is the Kmk written to the row. When the Kmk has
		/// exactly one child, the duplicate check includes that child, because that child is the
		/// one the row would end up with.
		/// </summary>
		private bool ValidateKmk(int row, string code)
		{
			BEKmk kmk = null;
			kmk = Controller.Masters.GetKmk(code, true);
			bool result;
			if (kmk == null)
			{
				result = false;
			}
			else
			{
				if (!CanSetMasterKmk(kmk))
				{
					result = false;
				}
				else
				{
					bool exists = false;
					// A Kmk with no Hojo or Cyu is checked for duplicates on its own.
					if (kmk.HojoCount == 0 && kmk.CyuCount == 0)
					{
						exists = ExistsEntryedKmk(kmk, null, null);
					}
					else
					{
						// With exactly one Hojo or Cyu and no Sho, the first item of the Kmk's
						// list is taken as the implied child.
						if ((kmk.HojoCount == 1 || kmk.CyuCount == 1) && kmk.ShoCount == 0)
						{
							BEHojoSimple masterHojo = Controller.Masters.GetHojoSimpleListByKmkId(kmk.Id)[0];
							exists = ExistsEntryedKmk(kmk, masterHojo, null);
						}
						else if (kmk.CyuCount == 1 && kmk.ShoCount == 1)
						{
							BEHojoSimple cyu = Controller.Masters.GetHojoSimpleListByKmkId(kmk.Id)[0];
							if (cyu == null)
							{
								exists = ExistsEntryedKmk(kmk, cyu, null);
							}
							else
							{
								BEHojoSimple sho = Controller.Masters.GetShoListByCyuId(cyu.Id)[0];
								exists = ExistsEntryedKmk(kmk, cyu, sho);
							}
						}
					}
					if (exists)
					{
						result = false;
					}
					else
					{
						SetMasterKmk(row, kmk, true);
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The Kmk comes from the stored ids keyed by (selected TableBu row, this row), so a Kmk
		/// must already be on the row. The code is then looked up only among that Kmk's children.
		/// Sho is left out of the duplicate check.
		/// </summary>
		private bool ValidateHojo(int row, string code)
		{
			BEHojoSimple hojo = null;
			BEKmk masterKmk = Controller.Masters.GetKmk(m_AllocationBasisManager.GetKmkId(this.TableBu.SelectedArea.Y, row), false);
			bool result;
			if (masterKmk == null)
			{
				result = false;
			}
			else
			{
				hojo = Controller.Masters.GetHojoSimple(code, masterKmk.Id);
				if (hojo == null)
				{
					result = false;
				}
				else
				{
					if (ExistsEntryedKmk(masterKmk, hojo, null))
					{
						result = false;
					}
					else
					{
						SetMasterHojo(row, hojo, false);
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Works like ValidateHojo, but it stores the Cyu through SetMasterHojo with true. When the
		/// Cyu has exactly one Sho, that Sho is added to the duplicate check.
		/// </summary>
		private bool ValidateCyu(int row, string code)
		{
			BEKmk masterKmk = Controller.Masters.GetKmk(m_AllocationBasisManager.GetKmkId(this.TableBu.SelectedArea.Y, row), false);
			bool result;
			if (masterKmk == null)
			{
				result = false;
			}
			else
			{
				BEHojoSimple cyu = Controller.Masters.GetHojoSimple(code, masterKmk.Id);
				if (cyu == null)
				{
					result = false;
				}
				else
				{
					BEHojoSimple masterHojo = null;
					if (cyu.ShoCount == 1)
					{
						masterHojo = Controller.Masters.GetShoListByCyuId(cyu.Id)[0];
					}
					if (ExistsEntryedKmk(masterKmk, cyu, masterHojo))
					{
						result = false;
					}
					else
					{
						SetMasterHojo(row, cyu, true);
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Needs both a stored Kmk id and a stored Hojo id, with 0 meaning unset. The stored Hojo
		/// must be of type Hojo, and the code must resolve under it to an item of type Sho. Any
		/// other case returns false without writing anything.
		/// </summary>
		private bool ValidateSho(int row, string code)
		{
			int buRow = this.TableBu.SelectedArea.Y;
			bool result;
			if (m_AllocationBasisManager.GetKmkId(buRow, row) == 0 || m_AllocationBasisManager.GetHojoId(buRow, row) == 0)
			{
				result = false;
			}
			else
			{
				BEHojoSimple hojo = Controller.Masters.GetHojoSimple(m_AllocationBasisManager.GetHojoId(buRow, row));
				if (hojo == null || hojo.HojoType != HojoType.Hojo)
				{
					result = false;
				}
				else
				{
					BEHojoSimple sho = Controller.Masters.GetSho(code, hojo.Id);
					if (sho == null || sho.HojoType != HojoType.Sho)
					{
						result = false;
					}
					else
					{
						BEKmk masterKmk = Controller.Masters.GetKmk(m_AllocationBasisManager.GetKmkId(buRow, row), false);
						if (ExistsEntryedKmk(masterKmk, hojo, sho))
						{
							result = false;
						}
						else
						{
							SetMasterSho(row, sho);
							result = true;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the name of the first required TableBu cell that is still empty, or an empty
		/// string when the row is complete. MgrCode is checked before BuCode, and BuCode is
		/// required only when IsBuManage is set. Example: Mgr id 3 and Bu id 0 with IsBuManage
		/// gives "BuCode".
		/// </summary>
		private string ValidateInputingMgrBu(int row, bool showMessage)
		{
			string cellName = string.Empty;
			string result;
			if (m_AllocationBasisManager.GetMgrId(row) == 0)
			{
				cellName = "MgrCode";
				if (showMessage)
				{
					base.ShowExclamation(string.Format("{0}を指定してください。", TermTool.会計区分));
				}
				result = cellName;
			}
			else
			{
				if (this.Controller.IsBuManage && m_AllocationBasisManager.GetBuId(row) == 0)
				{
					cellName = "BuCode";
					if (showMessage)
					{
						base.ShowExclamation(string.Format("{0}を指定してください。", TermTool.事業));
					}
				}
				result = cellName;
			}
			return result;
		}

		/// <summary>
		/// Returns the first missing TableKmk cell in the order KmkCode, HojoCode, CyuCode,
		/// ShoCode, or an empty string. Hojo and Cyu share one stored id slot, so the Kmk's
		/// HojoCount and CyuCount decide which of the two cells is reported.
		/// </summary>
		private string ValidateInputingKmk(int row, bool showMessage)
		{
			string cellName = string.Empty;
			int buRow = this.TableBu.SelectedArea.Y;
			BEKmk masterKmk = Controller.Masters.GetKmk(m_AllocationBasisManager.GetKmkId(buRow, row), true);
			string result;
			if (masterKmk == null)
			{
				cellName = "KmkCode";
				if (showMessage)
				{
					base.ShowExclamation(string.Format("{0}を指定してください。", "主科目"));
				}
				result = cellName;
			}
			else
			{
				// hojo is null when no Hojo or Cyu id is stored, so the Sho branch is skipped in
				// that case.
				BEHojoSimple hojo = Controller.Masters.GetHojoSimple(m_AllocationBasisManager.GetHojoId(buRow, row));
				if (masterKmk.HojoCount > 0 && m_AllocationBasisManager.GetHojoId(buRow, row) == 0)
				{
					cellName = "HojoCode";
					if (showMessage)
					{
						base.ShowExclamation(string.Format("{0}を指定してください。", "補助科目"));
					}
				}
				else if (masterKmk.CyuCount > 0 && m_AllocationBasisManager.GetHojoId(buRow, row) == 0)
				{
					cellName = "CyuCode";
					if (showMessage)
					{
						base.ShowExclamation(string.Format("{0}を指定してください。", "中科目"));
					}
				}
				else if (hojo != null && hojo.ShoCount > 0 && m_AllocationBasisManager.GetShoId(buRow, row) == 0)
				{
					cellName = "ShoCode";
					if (showMessage)
					{
						base.ShowExclamation(string.Format("{0}を指定してください。", "小科目"));
					}
				}
				result = cellName;
			}
			return result;
		}

		/// <summary>
		/// Header checks run in the order code, name, then at least one TableBu row; the first
		/// failure sets the message and the control to focus. The static Validate* calls run only
		/// after all required fields are present, and their return values are not used here.
		/// </summary>
		private bool ValidateAllocationBasis(BEAllocationBasis allocationBasis)
		{
			bool isValid = true;
			string message = string.Empty;
			Control control = null;
			if (string.IsNullOrEmpty(allocationBasis.Code))
			{
				message = string.Format("{0}を入力してください。", "コード");
				control = this.GetCodeEditControl();
				isValid = false;
			}
			else if (string.IsNullOrEmpty(allocationBasis.Name))
			{
				message = string.Format("{0}を入力してください。", "配賦基準名");
				control = this.LabeledTextBoxName;
				isValid = false;
			}
			else if (m_AllocationBasisManager.GetBuTableDataRowCount() == 0)
			{
				message = string.Format("{0}を入力してください。", "配賦先");
				control = this.TableBu;
				isValid = false;
			}
			if (isValid)
			{
				BEAllocationBasis.ValidateCode(allocationBasis.Code, true, allocationBasis.Code);
				BEAllocationBasis.ValidateName(allocationBasis.Name, true, allocationBasis.Name);
				BEAllocationBasis.ValidateKana(allocationBasis.Kana, true, allocationBasis.Kana);
			}
			if (!isValid)
			{
				if (!string.IsNullOrEmpty(message))
				{
					base.ShowExclamation(message);
				}
				if (control != null)
				{
					control.Focus();
				}
			}
			return isValid;
		}

		/// <summary>
		/// Runs three passes over the entries, each only when the previous one passed: required
		/// cells, duplicate targets, then field validators. List.Exists serves as a loop that stops
		/// early: a lambda returns true at the first failing entry, so focusInfo describes that
		/// entry only.
		/// </summary>
		private bool ValidateAllocationBasisEntry(BEAllocationBasis allocationBasis)
		{
			bool validateResult = true;
			string errorMessage = string.Empty;
			AllocationBasisFocusInfo focusInfo = new AllocationBasisFocusInfo
			{
				IsTable = true
			};
			// An empty entry list fails at once and points focus at TableBu.
			if (!allocationBasis.AllocationBasisEntryList.Any<BEAllocationBasisEntry>())
			{
				errorMessage = MessageDefine.GetNoEntryedAllocationBasisEntryText(allocationBasis.Code, allocationBasis.Name);
				focusInfo.FocusedControl = this.TableBu;
				validateResult = false;
			}
			if (validateResult)
			{
				allocationBasis.AllocationBasisEntryList.Exists((BEAllocationBasisEntry entry) => {
					BEKmk masterKmk = Controller.Masters.GetKmk(entry.KmkId, false);
					BEBu masterBu = Controller.Masters.GetBu(entry.BuId, false);
					// The Bu is checked before the Kmk levels. An entry whose Kmk is not found is
					// not checked further in this pass.
					if (Controller.IsBuManage && masterBu == null)
					{
						errorMessage = string.Format("{0}を入力してください。", TermTool.事業);
						focusInfo.FocusedControl = this.TableBu;
						focusInfo.FocusCellName = "BuCode";
						focusInfo.IsBuTable = true;
						validateResult = false;
					}
					else if (masterKmk != null)
					{
						// When the Kmk has Hojo, a Hojo must resolve. Otherwise, when it has Cyu,
						// a Cyu must resolve, and a Sho is also required if that Cyu has any.
						if (masterKmk.HojoCount > 0)
						{
							if (Controller.Masters.GetHojoSimple(entry.HojoId) == null)
							{
								errorMessage = string.Format("{0}を入力してください。", "補助科目");
								focusInfo.FocusCellName = "HojoCode";
								focusInfo.FocusedControl = this.TableKmk;
								focusInfo.IsBuTable = false;
								validateResult = false;
							}
						}
						else if (masterKmk.CyuCount > 0)
						{
							BEHojoSimple masterHojoSimple = Controller.Masters.GetHojoSimple(entry.HojoId);
							if (masterHojoSimple == null)
							{
								errorMessage = string.Format("{0}を入力してください。", "中科目");
								focusInfo.FocusCellName = "CyuCode";
								focusInfo.FocusedControl = this.TableKmk;
								focusInfo.IsBuTable = false;
								validateResult = false;
							}
							else if (masterHojoSimple.ShoCount > 0 && Controller.Masters.GetHojoSimple(entry.ShoId) == null)
							{
								errorMessage = string.Format("{0}を入力してください。", "小科目");
								focusInfo.FocusCellName = "ShoCode";
								focusInfo.FocusedControl = this.TableKmk;
								focusInfo.IsBuTable = false;
								validateResult = false;
							}
						}
					}
					bool result;
					// Stores the failing entry's Mgr/Bu and Kmk/Hojo/Sho ids, so focus can be
					// placed on the matching rows of both tables.
					if (!validateResult)
					{
						focusInfo.MgrBuId = new PTuple<int, int>(entry.MgrId, entry.BuId);
						focusInfo.KmkId = new PTuple<int, int, int>(entry.KmkId, entry.HojoId, entry.ShoId);
						result = true;
					}
					else
					{
						result = false;
					}
					return result;
				});
			}
			if (validateResult)
			{
				// The key combines (MgrId, BuId) with (KmkId, HojoId, ShoId), so the same Kmk
				// target may repeat under different Mgr/Bu pairs. Example: two entries with Mgr 1,
				// Bu 2 and Kmk 5/0/0 fail on the second one.
				HashSet<PTuple<MgrBuUniqueKey, KmkHojoShoUniqueKey>> kmkIdHashSet = new HashSet<PTuple<MgrBuUniqueKey, KmkHojoShoUniqueKey>>();
				allocationBasis.AllocationBasisEntryList.Exists(delegate(BEAllocationBasisEntry entry)
				{
					bool result;
					// Entries with no Kmk are skipped, so several of them under one Mgr/Bu do not
					// count as duplicates.
					if (entry.KmkId == 0)
					{
						result = false;
					}
					else
					{
						PTuple<MgrBuUniqueKey, KmkHojoShoUniqueKey> uniqueKey = new PTuple<MgrBuUniqueKey, KmkHojoShoUniqueKey>(new MgrBuUniqueKey(entry.MgrId, entry.BuId), new KmkHojoShoUniqueKey(entry.KmkId, entry.HojoId, entry.ShoId));
						if (!kmkIdHashSet.Contains(uniqueKey))
						{
							kmkIdHashSet.Add(uniqueKey);
							result = false;
						}
						else
						{
							errorMessage = string.Format("配賦先{0}に同じ配賦先科目を複数登録することはできません。", (Controller.IsBuManage ? TermTool.事業 : TermTool.会計区分));
							focusInfo.FocusedControl = this.TableKmk;
							focusInfo.FocusCellName = "KmkCode";
							focusInfo.MgrBuId = new PTuple<int, int>(entry.MgrId, entry.BuId);
							focusInfo.KmkId = new PTuple<int, int, int>(entry.KmkId, entry.HojoId, entry.ShoId);
							focusInfo.IsBuTable = false;
							validateResult = false;
							result = true;
						}
					}
					return result;
				});
			}
			if (validateResult)
			{
				allocationBasis.AllocationBasisEntryList.ForEach(delegate(BEAllocationBasisEntry entry)
				{
					BEAllocationBasisEntry.ValidateMgrId(entry.MgrId, true, entry.MgrId);
					BEAllocationBasisEntry.ValidateBuId(entry.BuId, true, entry.BuId);
					BEAllocationBasisEntry.ValidateCalculationRatio(entry.CalculationRatio, true, entry.CalculationRatio);
					// The Kmk, Hojo and Sho field validators run only for entries that carry a
					// Kmk.
					if (entry.KmkId != 0)
					{
						BEAllocationBasisEntry.ValidateKmkId(entry.KmkId, true, entry.KmkId);
						BEAllocationBasisEntry.ValidateHojoId(entry.HojoId, true, entry.HojoId);
						BEAllocationBasisEntry.ValidateShoId(entry.ShoId, true, entry.ShoId);
					}
				});
			}
			// On failure the message is shown first, then focusInfo goes to
			// Controller.FocusInfoCache and SetCurrentFocus is called.
			if (!validateResult)
			{
				if (!string.IsNullOrEmpty(errorMessage))
				{
					base.ShowExclamation(errorMessage);
				}
				Controller.FocusInfoCache = focusInfo;
				this.SetCurrentFocus();
			}
			return validateResult;
		}

		/// <summary>
		/// The TableBu total is shown only in manual mode; otherwise the foot cell is left as it
		/// is.
		/// </summary>
		private void UpdateTotalBuRatio()
		{
			if (this.m_IsManual)
			{
				decimal totalBuRatio = m_AllocationBasisManager.GetTotalBuRatio();
				this.TableBu.SetFootCellValue("TotalRatioBu", totalBuRatio);
			}
		}

		/// <summary>
		/// The total covers the Kmk rows of the given TableBu row, and the manual flag is passed
		/// through to the calculation.
		/// </summary>
		private void UpdateTotalKmkRatio(int row)
		{
			decimal totalKmkRatio = m_AllocationBasisManager.GetTotalKmkRatio(row, this.m_IsManual);
			this.TableKmk.SetFootCellValue("TotalRatioKmk", totalKmkRatio);
		}

		/// <summary>
		/// Uses one shared dialog instance, and a null instance is reported as having nothing to
		/// show. Mgr picks list every Mgr item. Bu picks list only the Bu items of the row's Mgr.
		/// Example: no stored Mgr id, but MgrCode holds a code that resolves to Mgr 7, so only Bu
		/// items with ParentId 7 are listed.
		/// </summary>
		private void ShowMgrBuRefDialog(int row, EntityType entityType)
		{
			if (this.m_RefDialogExMgrBu == null)
			{
				base.ShowInformation("表示できるデータがありません。");
			}
			else
			{
				this.m_RefDialogExMgrBu.Location = ClTool.GetPopupLocation(this.TableBu.RefButton);
				this.m_RefDialogExMgrBu.SelectedItem = this.GetSelectedMgrBuEntity(row);
				ExtensionSetting extensionSetting = new ExtensionSetting();
				extensionSetting.Type = entityType;
				BEMgr masterMgr = null;
				if (entityType == EntityType.Mgr)
				{
					extensionSetting.ListViewFilter = ((BERefEntityEx entity) => entity.EntityType == entityType);
				}
				else
				{
					int mgrId = m_AllocationBasisManager.GetMgrId(row);
					if (mgrId == 0)
					{
						masterMgr = Controller.Masters.GetMgr(this.TableBu.GetCellValue(row, "MgrCode").ToString(), false);
						mgrId = ((masterMgr != null) ? masterMgr.Id : 0);
					}
					extensionSetting.ListViewFilter = ((BERefEntityEx entity) => entity.ParentId == mgrId && entity.EntityType == entityType);
				}
				this.m_RefDialogExMgrBu.ExtensionSetting = extensionSetting;
				// HasDisplayItems is checked after the filter is set, so an empty filtered list
				// shows a message instead of the dialog.
				if (!this.m_RefDialogExMgrBu.HasDisplayItems)
				{
					base.ShowInformation("表示できるデータがありません。");
				}
				else
				{
					// ShowDialog is modal, so the closed handler runs right after the user closes
					// the dialog.
					this.RefDialogEntityExMgrBuClosed(this.m_RefDialogExMgrBu.ShowDialog(this));
				}
			}
		}

		/// <summary>
		/// A cancel, or an OK with no selection, returns focus to the cell that opened the dialog.
		/// </summary>
		private void RefDialogEntityExMgrBuClosed(DialogResult dialogResult)
		{
			int inputRow = this.TableBu.InputRow;
			string inputName = this.TableBu.InputName;
			if (dialogResult != DialogResult.OK)
			{
				this.SetCellFocus(inputRow, inputName, this.TableBu);
			}
			else
			{
				BERefEntityEx selectedItem = this.m_RefDialogExMgrBu.SelectedItem;
				if (selectedItem == null)
				{
					this.SetCellFocus(inputRow, inputName, this.TableBu);
				}
				else
				{
					Masters masters = Controller.Masters;
					BEMgr mgr = null;
					BEBu bu = null;
					EntityType entityType = selectedItem.EntityType;
					// A Bu pick takes its Mgr from the pick's ParentId. A Mgr pick fills the Bu
					// automatically: under Bu management only when the Mgr has exactly one Bu,
					// otherwise with the common Bu of that Mgr.
					if (entityType != EntityType.Mgr)
					{
						if (entityType != EntityType.Bu)
						{
							throw new TormetoException("想定していないエンティティタイプが設定されています。");
						}
						mgr = masters.GetMgr(selectedItem.ParentId, true);
						bu = masters.GetBu(selectedItem.Id, true);
					}
					else
					{
						mgr = masters.GetMgr(selectedItem.Id, true);
						if (mgr != null)
						{
							if (Controller.IsBuManage)
							{
								List<BEBu> buList = masters.GetBuList(mgr.Id);
								if (buList != null && buList.Count == 1)
								{
									bu = buList[0];
								}
							}
							else
							{
								bu = Controller.Masters.GetCommonBu(mgr.Id, false);
							}
						}
					}
					// When the picked Mgr (and, under Bu management, the Bu) is already on the
					// row, nothing is written and only focus moves.
					bool isUnchanged = (!Controller.IsBuManage && mgr != null && m_AllocationBasisManager.GetMgrId(inputRow) == mgr.Id) || (Controller.IsBuManage && mgr != null && m_AllocationBasisManager.GetMgrId(inputRow) == mgr.Id && bu != null && m_AllocationBasisManager.GetBuId(inputRow) == bu.Id);
					if (!isUnchanged)
					{
						if (selectedItem.EntityType != EntityType.Mgr)
						{
							if (selectedItem.EntityType == EntityType.Bu)
							{
								if (!CanSetMasterBu(bu))
								{
									this.SetCellFocus(inputRow, inputName, this.TableBu);
									return;
								}
								// For a Bu pick, a different Mgr is written before the duplicate
								// check, so that the row's Mgr is the Bu's parent.
								if (mgr != null && m_AllocationBasisManager.GetMgrId(inputRow) != mgr.Id)
								{
									SetMasterMgr(inputRow, mgr, false);
								}
								if (ExistsEntryedMgrBu(mgr, bu))
								{
									this.SetCellFocus(inputRow, inputName, this.TableBu);
									return;
								}
								SetMasterBu(inputRow, bu);
							}
						}
						else
						{
							// A Mgr pick is rejected when its Mgr/Bu pair already exists or the Bu
							// is refused, and focus then goes back to MgrCode.
							if (ExistsEntryedMgrBu(mgr, bu) || !CanSetMasterBu(bu))
							{
								this.SetCellFocus(inputRow, "MgrCode", this.TableBu);
								return;
							}
							SetMasterMgr(inputRow, mgr, true);
						}
					}
					// An empty next-cell name means the row needs nothing more. In that case, when
					// not in manual mode, an inserting row is committed if ValidateInputingMgrBu
					// finds nothing missing.
					string nextCellName = this.GetNextFocusMgrBuCellName((selectedItem.EntityType == EntityType.Mgr) ? "MgrCode" : "BuCode", true);
					if (string.IsNullOrEmpty(nextCellName))
					{
						this.ControlMgrBuCellsEnabled(inputRow);
						if (this.TableBu.IsInsertingRow && !m_IsManual)
						{
							this.TableBu.ValidateInputCellValue();
							if (this.TableBu.IsInsertingRow && string.IsNullOrEmpty(ValidateInputingMgrBu(this.TableBu.InputRow, false)))
							{
								this.TableBu.CommitInsertRow();
							}
						}
						// Focus jumps to the next row's MgrCode when the picked cell is the last
						// one required in the current mode, and only outside manual mode.
						bool moveToNextRow = (inputName == "MgrCode" && !Controller.IsBuManage && !m_IsManual) || (inputName == "BuCode" && Controller.IsBuManage && !m_IsManual);
						if (moveToNextRow)
						{
							this.SetCellFocus(inputRow + 1, "MgrCode", this.TableBu);
						}
						else
						{
							this.TableBu.NextInputCell(inputName);
						}
					}
					else
					{
						this.SetCellFocus(inputRow, nextCellName, this.TableBu);
					}
				}
			}
		}

		/// <summary>
		/// ParentId limits child types to the children of one parent, while Kmk picks list every
		/// Kmk. UpdateKmkWindLock receives the Mgr id of the selected TableBu row before the item
		/// check.
		/// </summary>
		private void ShowKmkRefDialog(int row, EntityType entityType, int ParentId)
		{
			if (this.m_RefDialogExKmk == null)
			{
				base.ShowInformation("表示できるデータがありません。");
			}
			else
			{
				this.m_RefDialogExKmk.Location = ClTool.GetPopupLocation(this.TableKmk.RefButton);
				this.m_RefDialogExKmk.SelectedItem = this.GetSelectedKmkEntity(row);
				this.m_RefDialogExKmk.ExtensionSetting.Type = entityType;
				if (entityType == EntityType.Kmk)
				{
					this.m_RefDialogExKmk.ExtensionSetting.ListViewFilter = ((BERefEntityEx entity) => entity.EntityType == entityType);
				}
				else
				{
					this.m_RefDialogExKmk.ExtensionSetting.ListViewFilter = ((BERefEntityEx entity) => entity.ParentId == ParentId && entity.EntityType == entityType);
				}
				this.m_RefDialogExKmk.UpdateKmkWindLock(m_AllocationBasisManager.GetMgrId(this.TableBu.SelectedArea.Y));
				if (!this.m_RefDialogExKmk.HasDisplayItems)
				{
					base.ShowInformation("表示できるデータがありません。");
				}
				else
				{
					this.RefDialogEntityExKmkClosed(this.m_RefDialogExKmk.ShowDialog(this));
				}
			}
		}

		/// <summary>
		/// Turns the pick into a full Kmk/Hojo/Sho set. Sho and Cyu picks look up their parents. A
		/// Cyu or Kmk with exactly one child pulls that child in, and through it a single Sho.
		/// </summary>
		private void RefDialogEntityExKmkClosed(DialogResult dialogResult)
		{
			int inputRow = this.TableKmk.InputRow;
			string inputName = this.TableKmk.InputName;
			if (dialogResult != DialogResult.OK)
			{
				this.SetCellFocus(inputRow, inputName, this.TableKmk);
			}
			else
			{
				BERefEntityEx selectedItem = this.m_RefDialogExKmk.SelectedItem;
				if (selectedItem == null)
				{
					this.SetCellFocus(inputRow, inputName, this.TableKmk);
				}
				else
				{
					BEKmk kmk = null;
					BEHojoSimple hojo = null;
					BEHojoSimple sho = null;
					Masters masters = Controller.Masters;
					EntityType entityType = selectedItem.EntityType;
					if (entityType != EntityType.Kmk)
					{
						if (entityType != EntityType.Hojo)
						{
							if (entityType != EntityType.Cyu)
							{
								if (entityType != EntityType.Sho)
								{
									throw new TormetoException("想定していないエンティティタイプが設定されています。");
								}
								sho = masters.GetHojoSimple(selectedItem.Id);
								kmk = masters.GetKmk(sho.KmkId, true);
								hojo = masters.GetHojoSimple(sho.CyuId);
							}
							else
							{
								hojo = masters.GetHojoSimple(selectedItem.Id);
								kmk = masters.GetKmk(hojo.KmkId, true);
								if (hojo != null && hojo.HojoType == HojoType.Hojo && hojo.ShoCount == 1)
								{
									sho = Controller.Masters.GetShoListByCyuId(hojo.Id)[0];
								}
							}
						}
						else
						{
							hojo = masters.GetHojoSimple(selectedItem.Id);
							kmk = masters.GetKmk(hojo.KmkId, true);
						}
					}
					else
					{
						kmk = masters.GetKmk(selectedItem.Id, true);
						if (kmk != null)
						{
							if (kmk.HojoCount == 1 || kmk.CyuCount == 1)
							{
								hojo = Controller.Masters.GetHojoSimpleListByKmkId(kmk.Id)[0];
								if (hojo != null && hojo.HojoType == HojoType.Hojo && hojo.ShoCount == 1)
								{
									sho = Controller.Masters.GetShoListByCyuId(hojo.Id)[0];
								}
							}
						}
					}
					int buRow = this.TableBu.SelectedArea.Y;
					int kmkId = m_AllocationBasisManager.GetKmkId(buRow, inputRow);
					int hojoId = m_AllocationBasisManager.GetHojoId(buRow, inputRow);
					int shoId = m_AllocationBasisManager.GetShoId(buRow, inputRow);
					// The pick counts as unchanged when the row already holds the same id at the
					// picked level.
					bool isUnchanged = (selectedItem.EntityType == EntityType.Kmk && kmk != null && kmk.Id == kmkId) || ((selectedItem.EntityType == EntityType.Hojo || selectedItem.EntityType == EntityType.Cyu) && hojo != null && hojo.Id == hojoId) || (selectedItem.EntityType == EntityType.Sho && sho != null && sho.Id == shoId);
					if (!isUnchanged)
					{
						if (!CanSetMasterKmk(kmk) || ExistsEntryedKmk(kmk, hojo, sho))
						{
							this.SetCellFocus(inputRow, inputName, this.TableKmk);
							return;
						}
						// Writes happen from the top down. When the Kmk was just written and has
						// only one Hojo or Cyu, this step does not write the Hojo; the same holds
						// for a Sho under a newly written Hojo with one Sho.
						if (kmk != null && kmk.Id != kmkId)
						{
							SetMasterKmk(inputRow, kmk, true);
						}
						if (kmk != null && hojo != null)
						{
							if (kmk.HojoCount > 1 || kmk.CyuCount > 1 || kmk.Id == kmkId)
							{
								if (hojo.Id != hojoId)
								{
									SetMasterHojo(inputRow, hojo, true);
								}
							}
							if (hojo.HojoType == HojoType.Hojo && sho != null)
							{
								if (hojo.ShoCount > 1 || hojo.Id == hojoId)
								{
									if (sho.Id != shoId)
									{
										SetMasterSho(inputRow, sho);
									}
								}
							}
						}
					}
					// The row counts as complete when the Kmk has no sub-levels, the Hojo has no
					// Sho, or a Sho is stored. Focus then goes to RatioKmk, and an inserting row
					// is committed only when ValidateInputingKmk, with messages shown, finds
					// nothing missing.
					bool isKmkComplete = (kmk.HojoCount == 0 && kmk.CyuCount == 0) || (hojo != null && hojo.ShoCount == 0) || m_AllocationBasisManager.GetShoId(buRow, inputRow) != 0;
					string nextCellName = string.Empty;
					if (isKmkComplete)
					{
						if (this.TableKmk.IsInsertingRow)
						{
							nextCellName = ValidateInputingKmk(inputRow, true);
							if (string.IsNullOrEmpty(nextCellName))
							{
								this.TableKmk.CommitInsertRow();
							}
						}
						nextCellName = "RatioKmk";
					}
					else
					{
						// A Sho is still needed when a Hojo with more than one Sho is stored
						// without a Sho. It is also needed while inserting a Cyu-type Kmk that has
						// one Cyu whose Hojo has several Sho.
						bool needsSho = (m_AllocationBasisManager.GetShoId(buRow, inputRow) == 0 && hojo != null && hojo.ShoCount > 1 && m_AllocationBasisManager.GetHojoId(buRow, inputRow) != 0) || (this.TableKmk.IsInsertingRow && kmk.CombineType == KmkCombineMode.Cyu && kmk.CyuCount == 1 && hojo != null && hojo.ShoCount > 1);
						if (needsSho)
						{
							nextCellName = "ShoCode";
						}
						else
						{
							// Otherwise focus moves to HojoCode or CyuCode only when the Kmk has
							// more than one choice. When no cell name is set, the cells are
							// re-enabled and the table moves to its next input cell.
							if (m_AllocationBasisManager.GetKmkId(buRow, inputRow) != 0)
							{
								if (kmk.HojoCount > 1 || kmk.CyuCount > 1)
								{
									nextCellName = ((kmk.HojoCount > 1) ? "HojoCode" : "CyuCode");
								}
							}
						}
					}
					if (string.IsNullOrEmpty(nextCellName))
					{
						this.ControlKmkCellsEnabled(inputRow);
						this.TableKmk.NextInputCell(inputName);
					}
					else
					{
						this.SetCellFocus(inputRow, nextCellName, this.TableKmk);
					}
				}
			}
		}
	}
}
