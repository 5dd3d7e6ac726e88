/*
 * Keeps the A250 journal entry row and its entity, m_DisplayEntity, in step as the user picks a
 * date, a counter account (Kmk), its Hojo or Cyu, a Sho, or a Bu, and decides which cells of the
 * row stay editable. Picking a counter Kmk cascades: it clears the lower levels, works out the
 * debit/credit side again, resolves the tax classes and the tax calculation mode, can auto-fill a
 * single Hojo or Cyu, then updates InTran and recalculates tax. Each lower-level setter repeats
 * the side and tax resolution at its own level. For the tax calculation mode it falls back upward
 * (Sho, Cyu, Kmk, company). ControlCellsEnabled reads the same entity state to lock or unlock
 * cells.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.BaseFramework;

using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;


namespace TORMETO.Acc.Client.Journal.A250
{
	public partial class MainForm : JournalCommonClientBase
	{
		#region セルコントローラ設定
		/// <summary>
		/// Enables the cells that are editable by default, then narrows them by the company Bu
		/// mode, the counter Kmk, the journal-number mode, the money side and whether a Sho is
		/// allowed. Later blocks override earlier ones, so their order matters: the tax money cells
		/// enabled at the top can be disabled again by the tax-rate check and then by the
		/// money-side check.
		/// </summary>
		private void ControlCellsEnabled()
		{
			Table.BodyColumns.GetCell("Date").Enabled = true;
			Table.BodyColumns.GetCell("JournalNum").Enabled = true;
			Table.BodyColumns.GetCell("KmkCode").Enabled = true;
			Table.BodyColumns.GetCell("RemCode").Enabled = true;
			Table.BodyColumns.GetCell("RemText").Enabled = true;
			Table.BodyColumns.GetCell("Number1").Enabled = true;
			Table.BodyColumns.GetCell("Number2").Enabled = true;
			Table.BodyColumns.GetCell("LeftMoney").Enabled = true;
			Table.BodyColumns.GetCell("RightMoney").Enabled = true;
			Table.BodyColumns.GetCell("LeftTaxMoney").Enabled = true;
			Table.BodyColumns.GetCell("RightTaxMoney").Enabled = true;
			// 部門の制御
			if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
			{
				// MainBuCode is editable only if the main Kmk allows a Bu and the main Bu is
				// either unset (BuId 0) or a group, so a single fixed main Bu locks the cell.
				Table.BodyColumns.GetCell("MainBuCode").Enabled = JournalCommonTools.GetBuEnabled(this.MainKmk, Controller.XComp.Comp)
					&& ( ( this.MainBu.BuId == 0 ) || this.MainBu.IsGroup );
			}
			// 科目名枝番税区分のセル制御
			BEKmk beMatchKmk = Controller.JournalMasters.GetKmk(m_DisplayEntity.MatchKmkId, false);
			// If no counter Kmk resolves (MatchKmkId 0 or not found), the else branch disables
			// every cell that depends on it, including both tax money cells.
			if (beMatchKmk != null)
			{
				Table.BodyColumns.GetCell("HojoCode").Enabled = JournalCommonTools.GetHojoEnabled(beMatchKmk);
				Table.BodyColumns.GetCell("CyuCode").Enabled = JournalCommonTools.GetCyuEnabled(beMatchKmk);
				// 枝番の制御
				if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
				{
					Table.BodyColumns.GetCell("BuCode").Enabled = JournalCommonTools.GetBuEnabled(beMatchKmk, Controller.XComp.Comp);
				}

				Table.BodyColumns.GetCell("TaxClassCode").Enabled = JournalCommonTools.GetTaxClassEnabled(beMatchKmk);

				//消費税率0％はKmkによらず入力禁止
				BETaxClass clsKmkTaxCls = Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MainTaxClassId);
				// A main tax class that can't be found counts the same as a 0% rate. With a
				// consumption-tax Kmk, both tax money cells are then locked whatever
				// IsEnableTaxMoneyCell returns.
				if ((clsKmkTaxCls == null || clsKmkTaxCls.Rate == 0)
					&& JournalCommonTools.IsConsumptionTaxKmk(beMatchKmk))
				{
					Table.BodyColumns.GetCell("LeftTaxMoney").Enabled = false;
					Table.BodyColumns.GetCell("RightTaxMoney").Enabled = false;
				}
				else
				{
					Table.BodyColumns.GetCell("LeftTaxMoney").Enabled = IsEnableTaxMoneyCell();
					Table.BodyColumns.GetCell("RightTaxMoney").Enabled = IsEnableTaxMoneyCell();
				}
			}
			else
			{
				Table.BodyColumns.GetCell("HojoCode").Enabled = false;
				Table.BodyColumns.GetCell("CyuCode").Enabled = false;
				Table.BodyColumns.GetCell("ShoCode").Enabled = false;
				Table.BodyColumns.GetCell("TaxClassCode").Enabled = false;
				if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
				{
					Table.BodyColumns.GetCell("BuCode").Enabled = false;
				}
                Table.BodyColumns.GetCell("LeftTaxMoney").Enabled = false;
                Table.BodyColumns.GetCell("RightTaxMoney").Enabled = false;
			}

			//伝票番号の制御
			if (Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Manually
				|| (Table.IsInsertingRow == false
				&& Controller.XComp.Comp.JournalNumberMode != JournalNumberMode.NotUse))
			{
				// Reached when numbering is Manually, or when an existing row is being edited
				// under any mode except NotUse. A new row under automatic numbering, and every row
				// under NotUse, take the static-text branch.
				Table.BodyColumns.GetCell("JournalNum").Enabled = true;
				Table.BodyColumns.GetCell("JournalNum").AllowTextFlags = AllowTextFlags.Number;
				Table.BodyColumns.GetCell("JournalNum").Type = CellType.TextBox;
				Table.BodyColumns.GetCell("JournalNum").CellStyle.Alignment = StringAlignment.Far;
				// Typed numbers are limited to 1..99999 and five digits.
				Table.BodyColumns.GetCell("JournalNum").MaxLimit = 99999;
				Table.BodyColumns.GetCell("JournalNum").MinLimit = 1;
				Table.BodyColumns.GetCell("JournalNum").LimitLength = 5;
				Table.BodyColumns.GetCell("JournalNum").SuppressF8Key = true;
			}
			else
			{
				// The read-only form keeps the right alignment and the five-digit length so the
				// number looks the same as in the editable form.
				Table.BodyColumns.GetCell("JournalNum").Enabled = false;
				Table.BodyColumns.GetCell("JournalNum").AllowTextFlags = AllowTextFlags.All;
				Table.BodyColumns.GetCell("JournalNum").Type = CellType.StaticText;
				Table.BodyColumns.GetCell("JournalNum").CellStyle.Alignment = StringAlignment.Far;
				Table.BodyColumns.GetCell("JournalNum").LimitLength = 5;
			}

			// 金額セルの制御
			if (m_DisplayEntity.Money != 0)
			{
				// Once an amount exists, the opposite side's money and tax cells are locked so the
				// amount sits on one side only. When DefineLeftRight returns true for the main
				// side, only the left pair stays editable.
				if (DefineLeftRight(m_DisplayEntity.MainDrCrMode))
				{
					Table.BodyColumns.GetCell("RightMoney").Enabled = false;        // 右金額
					Table.BodyColumns.GetCell("RightTaxMoney").Enabled = false; // 右消費税額

				}
				else
				{
					Table.BodyColumns.GetCell("LeftMoney").Enabled = false;         // 左金額
					Table.BodyColumns.GetCell("LeftTaxMoney").Enabled = false;  // 左消費税額
				}
			}

			// 支所時事用
			if (m_DisplayEntity.MatchHojoId > 0)
			{
				// ShoCode is editable only when the counter Hojo is found and GetShoEnabled allows
				// a Sho for it.
				BEHojo hojo = Controller.JournalMasters.GetHojo(m_DisplayEntity.MatchHojoId);
				Table.BodyColumns.GetCell("ShoCode").Enabled = ((hojo != null) && JournalCommonTools.GetShoEnabled(hojo));
			}
			else
			{
				Table.BodyColumns.GetCell("ShoCode").Enabled = false;
			}
		}
		#endregion

		#region 明細行設定
		// 日付の設定
		private void SetDate(int row, IntDate date)
		{
			// 日付が期間にあっているかチェックして自動調整する
			IntDate intDate = ClTool.AdjustDate(Controller.XComp.Comp.StartDate, Controller.XComp.Comp.EndDate, date);

			// The display is rewritten only when AdjustDate moved the date into the company
			// period, but the entity always receives the adjusted value.
			if (intDate != date)
			{
				// ディスプレイを差し替えます
				SetCellValue(row, "Date", intDate);
			}
			m_DisplayEntity.Date = intDate;
		}

		// 相手科目名
		private void SetMasterMatchKmk(int row, BEKmk kmk, bool isSetAutoHojo, bool setAutoMainTaxClass)
		{
			BETaxClass clsTargetTaxClass = null;

			// Child selections are cleared before the new Kmk is applied, so no Hojo, Sho or Bu
			// from the previous Kmk survives. Each clearing setter also runs CalcTax, so tax is
			// recalculated several times per change.
			SetMasterMatchHojo(row, null, false);
			SetMasterMatchSho(row, null);
			SetMasterBu(row, null, false, JournalCommonTools.GetBuEnabled(kmk, Controller.XComp.Comp), false);

			if (setAutoMainTaxClass)
			{
				// With automatic tax classes on, both the main (true) and counter (false) tax
				// classes are blanked here and resolved again below.
				SetMasterTaxClass(row, null, true);
				SetMasterTaxClass(row, null, false);
			}

			// A null Kmk blanks the code and name and zeroes MatchKmkId. Unless the user set the
			// tax calculation mode by hand, the mode becomes TaxCalcMode.None.
			if (kmk == null)
			{
				// ディスプレイを初期化する

				SetCellValue(row, "KmkCode", string.Empty);
				SetCellValue(row, "KmkText", string.Empty);

				m_DisplayEntity.MatchKmkId = 0;

				// 相手科目が空にされた場合は「不課税」に仕訳区分を切り替える。
				if (!m_DisplayEntity.IsTaxCalcModeManualSetting_Match)
				{
					OnTaxMatch(TaxCalcMode.None, false);
				}

			}
			else
			{
				m_DisplayEntity.MatchKmkId = kmk.Id;

				// Built after MatchKmkId is set. MatchHojoId and MatchShoId were already zeroed by
				// the clears above, so the side is decided from the main side and the counter Kmk
				// alone.
				JournalBookInfo bookInfo = new JournalBookInfo
				{
					MainKmkId = MainKmk.Id,
					MainHojoId = MainHojo != null ? MainHojo.Id : 0,
					MatchKmkId = m_DisplayEntity.MatchKmkId,
					MatchHojoId = m_DisplayEntity.MatchHojoId,
					MatchShoId = m_DisplayEntity.MatchShoId
				};

				// 「貸借反転ＯＫ」を利用できるように貸借区分を再計算する。

				SetCellValue(row, "KmkCode", kmk.Code);
				SetCellValue(row, "KmkText", kmk.Name);

				// 貸借が反転していたら反転する
				DrCrMode drCrMode = JournalCommonTools.DefineMainKmkDrCrMode(bookInfo, Controller.JournalMasters, BookType);

				// 科目が条件で借方のみの場合やSWAPしたい場合に
				// A250は金額は仕訳区分で補正されるので、反転処理をいれる。
				if (m_DisplayEntity.MainDrCrMode != drCrMode)
				{
					// Flips the row when the masters require a different main side. The tax class
					// below is then chosen from the side after the flip.
					ChangeDrCr(true);
				}

				// 税区分をデフォルトに戻す
				DrCrMode matchDrCrMode = (m_DisplayEntity.MainDrCrMode == DrCrMode.Dr) ? DrCrMode.Cr : DrCrMode.Dr;
				if (matchDrCrMode == DrCrMode.Dr)
				{
					// 相手科目の科目
					clsTargetTaxClass = ClCommon.ClTool.SwitchTaxClass(kmk.DrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
				}
				else
				{
					// 相手科目の科目
					clsTargetTaxClass = ClCommon.ClTool.SwitchTaxClass(kmk.CrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
				}

				// あわせ科目の時は仕入区分を補正する
				clsTargetTaxClass = SwitchTaxClassForInvoice(clsTargetTaxClass);

				// false targets the counter tax class, matching the blanking call above.
				SetMasterTaxClass(row, clsTargetTaxClass, false);

				if (setAutoMainTaxClass)
				{
					// 本科目の枝番
					if (m_DisplayEntity.MainDrCrMode == DrCrMode.Dr)
					{
						if (MainHojo != null)
						{
							clsTargetTaxClass = ClCommon.ClTool.SwitchTaxClass(MainHojo.DrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
						}
						else
						{
							// 本科目の科目
							clsTargetTaxClass = ClCommon.ClTool.SwitchTaxClass(MainKmk.DrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
						}
					}
					else
					{
						if (MainHojo != null)
						{
							// 本科目の枝番
							clsTargetTaxClass = ClCommon.ClTool.SwitchTaxClass(MainHojo.CrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
						}
						else
						{
							// 本科目の科目
							clsTargetTaxClass = ClCommon.ClTool.SwitchTaxClass(MainKmk.CrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
						}
					}

					SetMasterTaxClass(row, clsTargetTaxClass, true);
				}

				// A tax calculation mode set by hand is never overwritten. Otherwise the Kmk's own
				// mode is used, unless it is None, in which case the company default applies.
				if (!m_DisplayEntity.IsTaxCalcModeManualSetting_Match)
				{
					// 相手科目のマスタの仕訳区分を仕訳に設定する
					if (kmk.TaxCalcMode != TaxCalcMode.None)
					{
						OnTaxMatch(kmk.TaxCalcMode);
					}
					else
					{
						OnTaxMatch(Controller.XComp.Comp.TaxCalcMode);
					}
				}

				// 科目に補助科目が一つしか入力されていなければ、補助科目を仕訳に入力する
				if (kmk.HojoCount == 1 && isSetAutoHojo)
				{
					BEHojo hojo = Controller.JournalMasters.GetHojoListByKmkId(kmk.Id)[0];
					SetMasterMatchHojo(row, hojo, true);
				}
				// 科目に中科目が一つしか入力されていなければ、中科目を仕訳に入力する
				else if (kmk.CyuCount == 1 && isSetAutoHojo)
				{
					BEHojo cyu = Controller.JournalMasters.GetHojoListByKmkId(kmk.Id).FindAll(target => (target.HojoType == HojoType.Cyu))[0];
					SetMasterMatchHojo(row, cyu, true);
				}
			}

			// Runs for both the null and the non-null Kmk, so InTran and tax always follow the new
			// counter Kmk.
			ReflectInTran(row);

			CalcTax(row);
		}

		/// <summary>
		/// Acts only when InTran was not set by hand and automatic InTran is on; the type is
		/// derived from the main and counter Kmk together.
		/// </summary>
		private void ReflectInTran(int row)
		{
			if (!m_DisplayEntity.InTranSetting.Manual && Controller.RefAndInputSetting.IsAutoInTran)
			{
				InTranType intran = JournalCommonTools.GetInTran(
					Controller.Comp.BuManageMode,
					new BEKmk[] {
						Controller.JournalMasters.GetKmk(m_DisplayEntity.MainKmkId, true),
						Controller.JournalMasters.GetKmk(m_DisplayEntity.MatchKmkId, true)
					});

				// When the entry already carries InTran and the new result is None, the existing
				// type and icon are kept.
				if (m_DisplayEntity.InTranSetting.Existing == true && intran == InTranType.None)
				{
					return;
				}

				m_DisplayEntity.InTranType = intran;
				UpdateInTranIcon(row);
			}
		}

		// 補助科目
		private void SetMasterMatchHojo(int row, BEHojo hojo, bool isSetAutoSho)
		{
			// The Sho is cleared first because it belongs to the previous Hojo or Cyu.
			SetMasterMatchSho(row, null);
			BETaxClass clsTargetTaxClass = null;

			if (hojo == null)
			{
				// ディスプレイを初期化する
				SetCellValue(row, "HojoCode", string.Empty);
				SetCellValue(row, "CyuCode", string.Empty);
				SetCellValue(row, "HojoText", string.Empty);
				m_DisplayEntity.MatchHojoId = 0;
			}
			else
			{
				if (m_DisplayEntity.MatchHojoId != hojo.Id)
				{
					// BeginChanged is raised only when the selected Hojo id actually differs from
					// the current one.
					Controller.BeginChanged();
				}

				m_DisplayEntity.MatchHojoId = hojo.Id;

				// 補助科目
				if (hojo.HojoType == HojoType.Hojo)
				{
					SetCellValue(row, "HojoCode", hojo.Code);
				}
				// 中科目
				else if (hojo.HojoType == HojoType.Cyu)
				{
					SetCellValue(row, "CyuCode", hojo.Code);
				}

				SetCellValue(row, "HojoText", hojo.Name);

				JournalBookInfo bookInfo = new JournalBookInfo
				{
					MainKmkId = MainKmk.Id,
					MainHojoId = MainHojo != null ? MainHojo.Id : 0,
					MatchKmkId = m_DisplayEntity.MatchKmkId,
					MatchHojoId = m_DisplayEntity.MatchHojoId,
					MatchShoId = m_DisplayEntity.MatchShoId
				};

				// 「貸借反転ＯＫ」を利用できるように貸借区分を再計算する。

				// 貸借が反転していたら反転する
				DrCrMode drCrMode = JournalCommonTools.DefineMainKmkDrCrMode(bookInfo, Controller.JournalMasters, BookType);

				// 科目が条件で借方のみの場合やSWAPしたい場合に
				// A250は金額は仕訳区分で補正されるので、反転処理をいれる。
				if (m_DisplayEntity.MainDrCrMode != drCrMode)
				{
					ChangeDrCr(true);
				}

				DrCrMode matchDrCrMode = (m_DisplayEntity.MainDrCrMode == DrCrMode.Dr) ? DrCrMode.Cr : DrCrMode.Dr;
				if (matchDrCrMode == DrCrMode.Dr)
				{
					clsTargetTaxClass = ClCommon.ClTool.SwitchTaxClass(hojo.DrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
				}
				else
				{
					clsTargetTaxClass = ClCommon.ClTool.SwitchTaxClass(hojo.CrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
				}

				// あわせ科目の時は仕入区分を補正する
				clsTargetTaxClass = SwitchTaxClassForInvoice(clsTargetTaxClass);

				SetMasterTaxClass(row, clsTargetTaxClass, false);

				// Fallback for the tax calculation mode is Hojo, then the counter Kmk, then the
				// company, each skipped while it is None.
				if (!m_DisplayEntity.IsTaxCalcModeManualSetting_Match)
				{
					// 相手科目補助科目のマスタの仕訳区分を仕訳に設定する
					if (hojo.TaxCalcMode != TaxCalcMode.None)
					{
						OnTaxMatch(hojo.TaxCalcMode);
					}
					else
					{
						BEKmk beKmk = Controller.JournalMasters.GetKmk(m_DisplayEntity.MatchKmkId, false);
						if ((beKmk != null) && (beKmk.TaxCalcMode != TaxCalcMode.None))
						{
							OnTaxMatch(beKmk.TaxCalcMode);
						}
						else
						{
							OnTaxMatch(Controller.XComp.Comp.TaxCalcMode);
						}
					}
				}

				// 補助科目が中科目で入力されていて、中科目に支所が一つしか入力されていなければ、支所を仕訳に入力する
				if ((hojo.HojoType == HojoType.Cyu) && hojo.ShoCount == 1)
				{
					if (isSetAutoSho)
					{
						List<BEHojo> list = Controller.JournalMasters.GetShoListByCyuId(hojo.Id);
						SetMasterMatchSho(row, list[0]);
					}
				}
			}
			CalcTax(row);
		}

		// 支所
		private void SetMasterMatchSho(int row, BEHojo sho)
		{
			BETaxClass clsTargetTaxClass = null;

			if (sho == null)
			{
				// ディスプレイを初期化する
				SetCellValue(row, "ShoCode", string.Empty);
				SetCellValue(row, "ShoText", string.Empty);
				m_DisplayEntity.MatchShoId = 0;
			}
			else
			{
				// Same change notice as for the Hojo: raised only on a new Sho id.
				if (m_DisplayEntity.MatchShoId != sho.Id)
				{
					Controller.BeginChanged();
				}

				SetCellValue(row, "ShoCode", sho.Code);
				SetCellValue(row, "ShoText", sho.Name);
				m_DisplayEntity.MatchShoId = sho.Id;

				JournalBookInfo bookInfo = new JournalBookInfo
				{
					MainKmkId = MainKmk.Id,
					MainHojoId = MainHojo != null ? MainHojo.Id : 0,
					MatchKmkId = m_DisplayEntity.MatchKmkId,
					MatchHojoId = m_DisplayEntity.MatchHojoId,
					MatchShoId = m_DisplayEntity.MatchShoId
				};

				// 貸借が反転していたら反転する
				DrCrMode drCrMode = JournalCommonTools.DefineMainKmkDrCrMode(bookInfo, Controller.JournalMasters, BookType);
				if (m_DisplayEntity.MainDrCrMode != drCrMode)
				{
					ChangeDrCr(true);
				}

				DrCrMode matchDrCrMode = (m_DisplayEntity.MainDrCrMode == DrCrMode.Dr) ? DrCrMode.Cr : DrCrMode.Dr;
				if (matchDrCrMode == DrCrMode.Dr)
				{
					clsTargetTaxClass = ClCommon.ClTool.SwitchTaxClass(sho.DrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
				}
				else
				{
					clsTargetTaxClass = ClCommon.ClTool.SwitchTaxClass(sho.CrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
				}

				// あわせ科目の時は仕入区分を補正する
				clsTargetTaxClass = SwitchTaxClassForInvoice(clsTargetTaxClass);

				SetMasterTaxClass(row, clsTargetTaxClass, false);

				// Fallback chain here is Sho, then the Cyu found by MatchHojoId, then the counter
				// Kmk, then the company.
				if (!m_DisplayEntity.IsTaxCalcModeManualSetting_Match)
				{
					// 相手科目支所マスタの仕訳区分を仕訳に設定する
					if (sho.TaxCalcMode != TaxCalcMode.None)
					{
						OnTaxMatch(sho.TaxCalcMode);
					}
					else
					{
						BEHojo beCyu = Controller.JournalMasters.GetHojo(m_DisplayEntity.MatchHojoId);
						if ((beCyu != null) && (beCyu.TaxCalcMode != TaxCalcMode.None))
						{
							OnTaxMatch(beCyu.TaxCalcMode);
						}
						else
						{
							BEKmk beKmk = Controller.JournalMasters.GetKmk(m_DisplayEntity.MatchKmkId, false);
							if ((beKmk != null) && (beKmk.TaxCalcMode != TaxCalcMode.None))
							{
								OnTaxMatch(beKmk.TaxCalcMode);
							}
							else
							{
								OnTaxMatch(Controller.XComp.Comp.TaxCalcMode);
							}
						}
					}
				}
			}

			// 仕訳情報の再計算を行う
			CalcTax(row);
		}


		// 部門
		private void SetMasterBu(int row, BEBu bu, bool setDefaultBu, bool isEnabledBu, bool isMain)
		{
			// 仕訳にデフォルト部門部門を入力する
			if (bu == null && setDefaultBu)
			{
				// The group filter applies only on the main side when the main Bu is a group. The
				// group is found with First, which throws if BuGroupList has no entry with that
				// id.
				var isGroupAdjust = isMain && MainBu.BuId != 0 && MainBu.IsGroup;
				HashSet<int> idSet = null;

				if (isGroupAdjust)
				{
					var beBuGroup = Controller.BuGroupList.First(target => target.Id == MainBu.BuId);
					idSet = new HashSet<int>( beBuGroup.ExpandIdList );
				}

				// The lambda captures bu, so it nulls the outer variable when the chosen Bu is
				// outside the group. Example: group expands to {3,5} and the typed code resolves
				// to Id 7, so bu becomes null and the common Bu is tried next.
				Action adjustBu = () =>
				{
					if ((bu != null) && isGroupAdjust && idSet.Contains(bu.Id) == false)
					{
						bu = null;
					}
				};

				// Always true here, since the enclosing branch requires bu == null; a code typed
				// into the row is tried before the common Bu.
				if (bu == null)
				{
					//入力部門欄にコードが入力されていたら、微調整
					if (isMain)
					{
						object value = GetOnLineValue(row, "MainBuCode", null);
						if (value != null)
						{
							string code = value.ToString();
							bu = Controller.JournalMasters.GetBu(code, true, Controller.MgrId);
						}

						adjustBu();
					}
					else
					{
						// A code typed on the counter side is looked up but not filtered by the
						// main group.
						object value = GetOnLineValue(row, "BuCode", null);
						if (value != null)
						{
							string code = value.ToString();
							bu = Controller.JournalMasters.GetBu(code, true, Controller.MgrId);
						}
					}
				}

				if (bu == null)
				{
					// A common Bu that falls outside the main group is also dropped, leaving the
					// Bu cleared below.
					bu = Controller.JournalMasters.GetCommonBu(Controller.MgrId, true);

					adjustBu();
				}
			}

			// 仕訳に部門を入力する
			if (bu != null)
			{
				// 本科目の部門
				if (isMain)
				{
					// isEnabledBu controls only the display. The entity receives the Bu id even
					// when the cell stays empty.
					if (isEnabledBu)
					{
						SetCellValue(row, "MainBuCode", bu.Code);
						// モード１では部門名を表示する
						if (Controller.DisplaySlipStyle == DisplaySlipStyle.Style1)
						{
							SetCellValue(row, "MainBuText", bu.Name);
						}
					}
					m_DisplayEntity.MainBuId = bu.Id;
				}
				// 相手科目の部門
				else
				{
					if (isEnabledBu)
					{
						SetCellValue(row, "BuCode", bu.Code);
						// モード１では部門名を表示する
						if (Controller.DisplaySlipStyle == DisplaySlipStyle.Style1)
						{
							SetCellValue(row, "BuName", bu.Name);
						}
					}
					m_DisplayEntity.MatchBuId = bu.Id;
				}
			}
			// 部門をクリアする
			else
			{
				// 本科目の部門をクリア
				if (isMain)
				{
					// Clearing empties the display and zeroes the id whatever isEnabledBu says.
					SetCellValue(row, "MainBuCode", string.Empty);
					// モード１では部門名を表示する
					if (Controller.DisplaySlipStyle == DisplaySlipStyle.Style1)
					{
						SetCellValue(row, "MainBuText", string.Empty);
					}
					m_DisplayEntity.MainBuId = 0;
				}
				// 相手科目の部門をクリア
				else
				{
					SetCellValue(row, "BuCode", string.Empty);
					// モード１では部門名を表示する
					if (Controller.DisplaySlipStyle == DisplaySlipStyle.Style1)
					{
						SetCellValue(row, "BuName", string.Empty);
					}
					m_DisplayEntity.MatchBuId = 0;
				}
			}
		}

		// 部門の微調整
		void AdjustAutoSetBu(ref BEBu beBu, bool isMain)
		{
			// Applies the same group filter as adjustBu through a ref parameter. The Bu is left
			// unchanged on the counter side, for a non-group or unset main Bu, or when it is
			// already null.
			if ( isMain == false 
				|| MainBu.BuId == 0 || MainBu.IsGroup == false
				|| beBu == null )
			{
				return;
			}

			if( Controller.BuGroupList.First( target => target.Id == MainBu.BuId )
				.ExpandIdList.Contains(beBu.Id) == false )
			{
				beBu = null;
			}
		}
		#endregion
	}
}
