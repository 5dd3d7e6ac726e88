/*
 * Decides, for one row of the entry grid, which body cells accept input and which cell the cursor
 * moves to next; it also keeps the footer totals and sets up the form's controls.
 * ControlCellsEnabled reads the row's Dr and Cr kmk and hojo ids from m_BEAuto.DataList, looks
 * them up in Controller.JournalMasters and sets the Enabled flags on the BodyColumns cells.
 * GetNextFocusCellName and its GetNextCellName_ helpers map the focused cell name to the next one,
 * and return an empty string when no rule applies. SetCellFocus and MoveFocusNextCell recompute
 * the flags for the target row before they move focus. CalcMoney writes the totals for the whole
 * list to the footer, and InitializeControls wires the context menu, status bar, command items and
 * text length limits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using TORMETO.ClientProxy;
using TORMETO.ClientTemplates;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using TORMETO.UITools;
using TORMETO.Acc.ClientProxy;
using TORMETO.Services;

namespace TORMETO.Acc.Client.Journal.A190
{
	public partial class InputForm : EntityInputForm
	{
        #region メソッド
        /// <summary>
        /// 行のセルの入力可能状態を制御します。
        /// </summary>
        /// <param name="row"></param>
        private void ControlCellsEnabled(int row)
		{
			// 借方科目
			Table.BodyColumns.GetCell("DrKmkCode").Enabled = true;

			// 借方金額
			Table.BodyColumns.GetCell("DrMoney").Enabled = true;

			// 摘要コード
			Table.BodyColumns.GetCell("RemCode").Enabled = true;

			// 摘要
			Table.BodyColumns.GetCell("RemText").Enabled = true;

			// 貸方科目
			Table.BodyColumns.GetCell("CrKmkCode").Enabled = true;

			// 貸方金額
			Table.BodyColumns.GetCell("CrMoney").Enabled = true;

			// The Dr kmk is looked up here, before the id check below. Its result is used only
			// when DrKmkId is non-zero.
			var kmk = Controller.JournalMasters.GetKmk(m_BEAuto.DataList[row].DrKmkId, true);
			
            // A zero id means no Dr kmk has been entered, so every dependent Dr cell is switched
            // off. If the id is non-zero but the lookup returns null, the Hojo, Cyu, TaxClass and
            // Bu cells keep whatever Enabled state they had before.
            if (m_BEAuto.DataList[row].DrKmkId != 0)
			{
				if (kmk != null)
				{
					// 補助科目
					Table.BodyColumns.GetCell("DrHojoCode").Enabled = JournalCommonTools.GetHojoEnabled(kmk);

					// 部門
					Table.BodyColumns.GetCell("DrCyuCode").Enabled = JournalCommonTools.GetCyuEnabled(kmk);

					// 消費税
					Table.BodyColumns.GetCell("DrTaxClassCode").Enabled = JournalCommonTools.GetTaxClassEnabled(kmk);

					// The Bu cell is touched only when the company manages Bu. Under NotManage its
					// Enabled flag is left as it is.
					if (Controller.Comp.BuManageMode != BuManageMode.NotManage)
					{
						Table.BodyColumns.GetCell("DrBuCode").Enabled = GetBuEnabled(kmk);
					}
				}
			}
			else
			{
				// 補助科目
				Table.BodyColumns.GetCell("DrHojoCode").Enabled = false;

				// 部門
				Table.BodyColumns.GetCell("DrCyuCode").Enabled = false;

				// 内訳
				Table.BodyColumns.GetCell("DrShoCode").Enabled = false;
				
                // 消費税
				Table.BodyColumns.GetCell("DrTaxClassCode").Enabled = false;

				if (Controller.Comp.BuManageMode != BuManageMode.NotManage)
				{
					Table.BodyColumns.GetCell("DrBuCode").Enabled = false;
				}
			}
			
            // The Cr side follows the same rules as the Dr side. Here the Cr kmk is looked up only
            // when CrKmkId is non-zero.
            if (m_BEAuto.DataList[row].CrKmkId != 0)
			{
				// Despite its name, drKmk holds the kmk for CrKmkId.
				var drKmk = Controller.JournalMasters.GetKmk(m_BEAuto.DataList[row].CrKmkId, true);
				if (drKmk != null)
				{
					// 補助科目
					Table.BodyColumns.GetCell("CrHojoCode").Enabled = JournalCommonTools.GetHojoEnabled(drKmk);

					// 部門
					Table.BodyColumns.GetCell("CrCyuCode").Enabled = JournalCommonTools.GetCyuEnabled(drKmk);

					// 消費税
					Table.BodyColumns.GetCell("CrTaxClassCode").Enabled = JournalCommonTools.GetTaxClassEnabled(drKmk);

					if (Controller.Comp.BuManageMode != BuManageMode.NotManage)
					{
						Table.BodyColumns.GetCell("CrBuCode").Enabled = GetBuEnabled(drKmk);
					}
				}
			}
			else
			{
				// 補助科目
				Table.BodyColumns.GetCell("CrHojoCode").Enabled = false;

				// 部門
				Table.BodyColumns.GetCell("CrCyuCode").Enabled = false;

				// 内訳
				Table.BodyColumns.GetCell("CrShoCode").Enabled = false;

                // 消費税
				Table.BodyColumns.GetCell("CrTaxClassCode").Enabled = false;

				if (Controller.Comp.BuManageMode != BuManageMode.NotManage)
				{
					Table.BodyColumns.GetCell("CrBuCode").Enabled = false;
				}
			}

			// The Sho cells are decided last, from the hojo ids. For that reason the Sho settings
			// in the zero-kmk branches above are always overwritten here.
			var hojoSimple = default(BEHojoSimple);

			// 借方 内訳
			if (m_BEAuto.DataList[row].DrHojoId > 0)
			{
				// The Sho cell is enabled only when the hojo is found and JournalCommonTools
				// allows Sho for it. An id of zero or less, or a failed lookup, disables the cell.
				hojoSimple = Controller.JournalMasters.GetHojoSimple(m_BEAuto.DataList[row].DrHojoId);
				Table.BodyColumns.GetCell("DrShoCode").Enabled = (hojoSimple != null && JournalCommonTools.GetShoEnabled(hojoSimple));
			}
			else
			{
				Table.BodyColumns.GetCell("DrShoCode").Enabled = false;
			}

			// 貸方 内訳
			if (m_BEAuto.DataList[row].CrHojoId > 0)
			{
				hojoSimple = Controller.JournalMasters.GetHojoSimple(m_BEAuto.DataList[row].CrHojoId);
				Table.BodyColumns.GetCell("CrShoCode").Enabled = (hojoSimple != null && JournalCommonTools.GetShoEnabled(hojoSimple));
			}
			else
			{
				Table.BodyColumns.GetCell("CrShoCode").Enabled = false;
			}
		}

		private bool GetBuEnabled(BEKmk kmk)
		{
			// A MgrId of 0 disables Bu for every kmk without asking JournalCommonTools. Any other
			// value defers to the kmk and company settings.
			if (Controller.MgrId == 0)
			{
				return false; // 部門管理NGの場合はその時点でFalse
			}

			return JournalCommonTools.GetBuEnabled(kmk, Controller.Comp);
		}

		#region 入力支援

		#region 入力項目
		/// <summary>
		/// 行番号、入力するセル名から次の入力セルを取得します。
		/// </summary>
		/// <param name="row">行番号</param>
		/// <param name="focusedCellName">現在フォーカスを持っているセル名</param>
		/// <param name="direction">前方に移動するならTrue</param>
		/// <returns>次の入力セル名</returns>
		private string GetNextFocusCellName(int row, string focusedCellName, bool direction)
		{
			// An empty result tells the caller that no rule matched. MoveFocusNextCell then falls
			// back to the grid's own NextInputCell.
			string nextCellName = string.Empty;

			// Both kmk lookups and the four flags below are computed up front for every call, even
			// though only some branches use them.
			var drKmk = Controller.JournalMasters.GetKmk(m_BEAuto.DataList[row].DrKmkId, true);
			var crKmk = Controller.JournalMasters.GetKmk(m_BEAuto.DataList[row].CrKmkId, true);

			bool isDrTaxClassEnabled = JournalCommonTools.GetTaxClassEnabled(drKmk);
			bool isCrTaxClassEnabled = JournalCommonTools.GetTaxClassEnabled(crKmk);
			bool isDrBuEnabled = GetBuEnabled(drKmk);
			bool isCrBuEnabled = GetBuEnabled(crKmk);

			// In the forward case, a cell not listed below (for example RemCode or CrMoney) yields
			// an empty string.
			if (direction)
			{
				#region 順方向に移動
				// パラメータで指定されたセルの次に入力可能なセル名を取得します。

				if (focusedCellName == "DrKmkCode")
				{
					// [DrKmkCode] + 
					nextCellName = GetNextCellName_Kmk(row, DrCrMode.Dr);
				}
				// 貸方科目
				if (focusedCellName == "CrKmkCode")
				{
					// [CrKmkCode] + 
					nextCellName = GetNextCellName_Kmk(row, DrCrMode.Cr);
				}
				// 借方補助科目
				else if (focusedCellName == "DrHojoCode")
				{
					// [DrHojoCode] + 
					nextCellName = GetNextCellName_Hojo(row, DrCrMode.Dr);
				}
				// 貸方補助科目
				else if (focusedCellName == "CrHojoCode")
				{
					// [CrHojoCode] + 
					nextCellName = GetNextCellName_Hojo(row, DrCrMode.Cr);
				}
				// 借方部門
				else if (focusedCellName == "DrCyuCode")
				{
					// [DrCyuCode] + 
					nextCellName = GetNextCellName_Hojo(row, DrCrMode.Dr);
				}
				// 貸方部門
				else if (focusedCellName == "CrCyuCode")
				{
					// [CrCyuCode] + 
					nextCellName = GetNextCellName_Hojo(row, DrCrMode.Cr);
				}
				// 借方内訳
				else if (focusedCellName == "DrShoCode")
				{
					// [DrShoCode] +
					nextCellName = GetNextCellName_TaxAndBuAndRem(DrCrMode.Dr, drKmk);
				}
				// 貸方内訳
				else if (focusedCellName == "CrShoCode")
				{
					// [CrShoCode] +
					nextCellName = GetNextCellName_TaxAndBuAndMoney(DrCrMode.Cr, crKmk);
				}
				// 借方消費税
				else if (focusedCellName == "DrTaxClassCode")
				{
					// [DrTaxClassCode] +
					if (isDrBuEnabled)
					{
						// Going forward from Dr tax, the order is the Bu cell if it is enabled,
						// then the remark cell. RemCode is used when remarks are entered by code,
						// otherwise RemText.
						nextCellName = "DrBuCode";
					}
					else if (m_RefAndInputSetting.IsInputRemByCode)
					{
						nextCellName = "RemCode";
					}
					else
					{
						nextCellName = "RemText";
					}
				}
				// 貸方消費税
				else if (focusedCellName == "CrTaxClassCode")
				{
					// [CrTaxClassCode] +
					if (isCrBuEnabled)
					{
						nextCellName = "CrBuCode";
					}
					else
					{
						// The Cr side has no remark cell, so it goes on to the Cr amount.
						nextCellName = "CrMoney";
					}
				}
				// 借方部門
				else if (focusedCellName == "DrBuCode")
				{
					// [DrBuCode] +
					if (m_RefAndInputSetting.IsInputRemByCode)
					{
						nextCellName = "RemCode";
					}
					else
					{
						nextCellName = "RemText";
					}
				}
				// 借方金額
				else if (focusedCellName == "DrMoney")
				{
					// [DrMoney] +
					nextCellName = "DrKmkCode";
				}
				// 摘要
				else if (focusedCellName == "RemText")
				{
					// [RemText] +
					if (m_RefAndInputSetting.IsSkipNumbers)
					{
						// With IsSkipNumbers set, leaving RemText jumps straight to the Cr kmk.
						// Otherwise the result stays empty and the grid's default next cell is
						// used.
						nextCellName = "CrKmkCode";
					}
				}
				#endregion
			}
			else
			{
				#region 逆方向に移動
				// 指定されたセルの前に入力可能なセル名を取得します。

				// 貸方科目
				if (focusedCellName == "CrKmkCode")
				{
					// [CrKmkCode] + 
					if (m_RefAndInputSetting.IsSkipNumbers)
					{
						// This mirrors the forward RemText rule: with IsSkipNumbers set, going
						// back from the Cr kmk returns to the remark cell that is in use.
						if (m_RefAndInputSetting.IsInputRemByCode)
						{
							nextCellName = "RemCode";
						}
						else
						{
							nextCellName = "RemText";
						}
					}
				}
				// 借方補助科目 + 借方部門
				else if (focusedCellName == "DrHojoCode" || focusedCellName == "DrCyuCode")
				{
					// [DrHojoCode] + [DrCyuCode] +
					nextCellName = "DrKmkCode";
				}
				// 貸方補助科目 + 貸方部門
				else if (focusedCellName == "CrHojoCode" || focusedCellName == "CrCyuCode")
				{
					// [CrHojoCode] + [CrCyuCode] +
					nextCellName = "CrKmkCode";
				}
				// 借方内訳
				else if (focusedCellName == "DrShoCode")
				{
					// [DrShoCode] +
					nextCellName = "DrCyuCode";
				}
				// 貸方内訳
				else if (focusedCellName == "CrShoCode")
				{
					// [CrShoCode] +
					nextCellName = "CrCyuCode";
				}
				// 借方消費税
				else if (focusedCellName == "DrTaxClassCode")
				{
					// [DrTaxClassCode] +
					if (drKmk != null && drKmk.CyuCount > 0)
					{
						// The backward chain from tax tries Sho, then Cyu, then Hojo, then the kmk
						// itself. Sho is chosen only when the kmk has Cyu entries and the row's
						// hojo has Sho entries. Here any count above 0 qualifies, unlike the
						// counts above 1 that the forward helpers require. Example: HojoCount 1
						// and CyuCount 0 lead back to DrHojoCode, although going forward the Hojo
						// cell is skipped.
						var hojoSimple = Controller.JournalMasters.GetHojoSimple(
							GetHojoId(row, DrCrMode.Dr));
						if (hojoSimple != null && hojoSimple.ShoCount > 0)
						{
							nextCellName = "DrShoCode";
						}
						else
						{
							nextCellName = "DrCyuCode";
						}
					}
					else if (drKmk != null && drKmk.HojoCount > 0)
					{
						nextCellName = "DrHojoCode";
					}
					else
					{
						nextCellName = "DrKmkCode";
					}
				}
				// 貸方消費税
				else if (focusedCellName == "CrTaxClassCode")
				{
					// [CrTaxClassCode] +
					if (crKmk != null && crKmk.CyuCount > 0)
					{
						var hojoSimple = Controller.JournalMasters.GetHojoSimple(GetHojoId(row, DrCrMode.Cr));
						if (hojoSimple != null && hojoSimple.ShoCount > 0)
						{
							nextCellName = "CrShoCode";
						}
						else
						{
							nextCellName = "CrCyuCode";
						}
					}
					else if (crKmk != null && crKmk.HojoCount > 0)
					{
						nextCellName = "CrHojoCode";
					}
					else
					{
						nextCellName = "CrKmkCode";
					}
				}
				// 借方部門
				else if (focusedCellName == "DrBuCode")
				{
					// [DrBuCode] +
					if (isDrTaxClassEnabled)
					{
						// The tax cell is a stop going backward unless the tax skip applies in
						// both directions. Example: IsSkipTaxClass true with
						// OnlyForwardSkipTaxClass false gives false, so the tax cell is passed
						// over and the Sho/Cyu/Hojo/kmk chain below is used. With
						// OnlyForwardSkipTaxClass true the result is true, and focus returns to
						// DrTaxClassCode.
						if ((!m_RefAndInputSetting.IsSkipTaxClass || m_RefAndInputSetting.OnlyForwardSkipTaxClass) == true)
						{
							nextCellName = "DrTaxClassCode";
							// Returns early so that the chain below cannot overwrite the tax cell.
							return nextCellName;
						}
					}

					if (drKmk != null && drKmk.CyuCount > 0)
					{
						var hojoSimple = Controller.JournalMasters.GetHojoSimple(
							GetHojoId(row, DrCrMode.Dr));
						if (hojoSimple != null && hojoSimple.ShoCount > 0)
						{
							nextCellName = "DrShoCode";
						}
						else
						{
							nextCellName = "DrCyuCode";
						}
					}
					else if (drKmk != null && drKmk.HojoCount > 0)
					{
						nextCellName = "DrHojoCode";
					}
					else
					{
						nextCellName = "DrKmkCode";
					}
				}
				// 貸方部門
				else if (focusedCellName == "CrBuCode")
				{
					// [CrBuCode] +
					if (isCrTaxClassEnabled)
					{
						if ((!m_RefAndInputSetting.IsSkipTaxClass || m_RefAndInputSetting.OnlyForwardSkipTaxClass) == true)
						{
							nextCellName = "CrTaxClassCode";
							return nextCellName;
						}
					}

					if (crKmk != null && crKmk.CyuCount > 0)
					{
						var hojoSimple = Controller.JournalMasters.GetHojoSimple(GetHojoId(row, DrCrMode.Cr));
						if (hojoSimple != null && hojoSimple.ShoCount > 0)
						{
							nextCellName = "CrShoCode";
						}
						else
						{
							nextCellName = "CrCyuCode";
						}
					}
					else if (crKmk != null && crKmk.HojoCount > 0)
					{
						nextCellName = "CrHojoCode";
					}
					else
					{
						nextCellName = "CrKmkCode";
					}
				}
				// 摘要コード
				else if (focusedCellName == "RemCode")
				{
					// [RemCode] +
					if (isDrBuEnabled)
					{
						// Going back from RemCode, the order is Bu first (if enabled), then tax
						// (subject to the skip settings), then the Sho/Cyu/Hojo/kmk chain of the
						// Dr side.
						nextCellName = "DrBuCode";
					}
					else
					{
						if (isDrTaxClassEnabled)
						{
							if ((!m_RefAndInputSetting.IsSkipTaxClass || m_RefAndInputSetting.OnlyForwardSkipTaxClass) == true)
							{
								nextCellName = "DrTaxClassCode";
								return nextCellName;
							}
						}

						if (drKmk != null && drKmk.CyuCount > 0)
						{
							var hojoSimple = Controller.JournalMasters.GetHojoSimple(
								GetHojoId(row, DrCrMode.Dr));
							if (hojoSimple != null && hojoSimple.ShoCount > 0)
							{
								nextCellName = "DrShoCode";
							}
							else
							{
								nextCellName = "DrCyuCode";
							}
						}
						else if (drKmk != null && drKmk.HojoCount > 0)
						{
							nextCellName = "DrHojoCode";
						}
						else
						{
							nextCellName = "DrKmkCode";
						}
					}
				}
				// 摘要
				else if (focusedCellName == "RemText")
				{
					// [RemText] +
					if (!m_RefAndInputSetting.IsInputRemByCode)
					{
						// This applies only when RemText is the sole remark cell. When remarks are
						// entered by code, the result stays empty and the grid's default previous
						// cell applies.
						if (isDrBuEnabled)
						{
							nextCellName = "DrBuCode";
						}
						else
						{
							if (isDrTaxClassEnabled)
							{
								if ((!m_RefAndInputSetting.IsSkipTaxClass || m_RefAndInputSetting.OnlyForwardSkipTaxClass) == true)
								{
									nextCellName = "DrTaxClassCode";
									return nextCellName;
								}
							}

							if (drKmk != null && drKmk.CyuCount > 0)
							{
								var hojoSimple = Controller.JournalMasters.GetHojoSimple(
									GetHojoId(row, DrCrMode.Dr));
								if (hojoSimple != null && hojoSimple.ShoCount > 0)
								{
									nextCellName = "DrShoCode";
								}
								else
								{
									nextCellName = "DrCyuCode";
								}
							}
							else if (drKmk != null && drKmk.HojoCount > 0)
							{
								nextCellName = "DrHojoCode";
							}
							else
							{
								nextCellName = "DrKmkCode";
							}
						}
					}
				}
				// 貸方金額
				else if (focusedCellName == "CrMoney")
				{
					// [CrMoney] +
					if (isCrBuEnabled)
					{
						// Going back from the Cr amount follows the same Bu, then tax, then chain
						// order, using the Cr-side cells and the Cr kmk.
						nextCellName = "CrBuCode";
					}
					else
					{
						if (isCrTaxClassEnabled)
						{
							if ((!m_RefAndInputSetting.IsSkipTaxClass || m_RefAndInputSetting.OnlyForwardSkipTaxClass) == true)
							{
								nextCellName = "CrTaxClassCode";
								return nextCellName;
							}
						}

						if (crKmk != null && crKmk.CyuCount > 0)
						{
							var hojoSimple = Controller.JournalMasters.GetHojoSimple(GetHojoId(row, DrCrMode.Cr));
							if (hojoSimple != null && hojoSimple.ShoCount > 0)
							{
								nextCellName = "CrShoCode";
							}
							else
							{
								nextCellName = "CrCyuCode";
							}
						}
						else if (crKmk != null && crKmk.HojoCount > 0)
						{
							nextCellName = "CrHojoCode";
						}
						else
						{
							nextCellName = "CrKmkCode";
						}
					}
				}
				#endregion
			}

			return nextCellName;
		}

		/// <summary>
		/// 行番号と科目が入力されたセル名から次の入力セルを取得します。
		/// </summary>
		/// <param name="row">行番号</param>
		/// <param name="drCr">借方貸方どちらかを指定します</param>
		/// <returns>次の入力セル名</returns>
		private string GetNextCellName_Kmk(int row, DrCrMode drCr)
		{
			// define supplies the Dr- or Cr-specific body cell names, so one body serves both
			// sides.
			var define = this.GetDrCrDefine(drCr);

			var kmk = Controller.JournalMasters.GetKmk(GetKmkId(row, drCr), false);
			// With no kmk, the Dr side jumps to RemText when remarks are not entered by code.
			// Otherwise an empty string hands the move to the grid.
			if (kmk == null)
			{
				// 科目が入力されていない場合
				// 借方で、コードで摘要入力しない場合
				if (drCr == DrCrMode.Dr && !m_RefAndInputSetting.IsInputRemByCode)
				{
					return "RemText";
				}
				return string.Empty;
			}

			// 補助科目
			if (kmk.HojoCount > 1)
			{
				return define.BodyHojoCodeName; // 補助科目
			}

			// 部門
			if (kmk.CyuCount > 1)
			{
				return define.BodyCyuCodeName; // 部門科目
			}

			// With exactly one Cyu entry, the Cyu cell itself is skipped. Sho is offered only when
			// the row's hojo has more than one Sho entry.
			if (kmk.CyuCount == 1)
			{
				var hojoSimple =
					Controller.JournalMasters.GetHojoSimple(GetHojoId(row, drCr));
				if (hojoSimple != null && hojoSimple.ShoCount > 1)
				{
					return define.BodyShoCodeName; // 内訳科目
				}
			}

			// Once no Hojo/Cyu/Sho stop applies, the side decides the rest: Dr continues toward
			// the remark cells, and Cr continues toward the amount.
			if (drCr == DrCrMode.Dr)
			{
				return GetNextCellName_TaxAndBuAndRem(drCr, kmk);
			}
			else
			{
				return GetNextCellName_TaxAndBuAndMoney(drCr, kmk);
			}
		}

		/// <summary>
		/// 補助科目のフォーカスを制御します
		/// </summary>
		/// <param name="row">行</param>
		/// <param name="drCr">借方貸方どちらかを指定します</param>
		/// <returns>制御結果</returns>
		private string GetNextCellName_Hojo(int row, DrCrMode drCr)
		{
			var define = this.GetDrCrDefine(drCr);
			var hojoSimple =
				Controller.JournalMasters.GetHojoSimple(GetHojoId(row, drCr));
			// With no hojo on the Dr side, focus jumps to RemText if remarks are not entered by
			// code. Otherwise control falls through to the tax helpers with the row's kmk.
			if (hojoSimple == null)
			{
				if (drCr == DrCrMode.Dr && !m_RefAndInputSetting.IsInputRemByCode)
				{
					return "RemText";
				}
			}
			else if (hojoSimple.HojoType == HojoType.Cyu && hojoSimple.ShoCount > 1)
			{
				return define.BodyShoCodeName; // 内訳科目
			}

			// 次のフォーカス
			var kmk = Controller.JournalMasters.GetKmk(GetKmkId(row, drCr), false);
			if (drCr == DrCrMode.Dr)
			{
				return GetNextCellName_TaxAndBuAndRem(drCr, kmk);
			}
			else
			{
				return GetNextCellName_TaxAndBuAndMoney(drCr, kmk);
			}
		}

		/// <summary>
		/// 指定行までの借方貸方金額の差額を取得します。
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		private decimal GetDrCrDiffMoneyToInputRow(int row)
		{
			// Sums rows 0 through row inclusive and returns Dr minus Cr. Example: row 0 has Dr 100
			// and row 1 has Cr 60; with row = 1 the result is 100 - 60 = 40.
			decimal drTotal = 0m;
			decimal crTotal = 0m;
			int i = 0;

			BEAutoEntry rec = null;
			// The do-while always reads DataList[0] before testing the bound, so the list must
			// have at least one row.
			do
			{
				rec = m_BEAuto.DataList[i];
				drTotal += rec.DrMoney;
				crTotal += rec.CrMoney;
				i++;
			} while (i <= row);

			return drTotal - crTotal;
		}

		/// <summary>
		/// 現在の入力表借方貸方金額を再計算します。
		/// </summary>
		private void CalcMoney()
		{
			// Totals cover every row in the list, not only the rows up to the input row. An empty
			// list gives 0 in all three footer cells.
			var drTotal = 0m;
			var crTotal = 0m;
			var diff = 0m;

			m_BEAuto.DataList.ForEach(entry =>
			{
				drTotal += entry.DrMoney;
				crTotal += entry.CrMoney;
			});

			// A non-zero Diff means the entries do not balance. Example: Dr 500 and Cr 300 give
			// 200.
			diff = drTotal - crTotal;

			Table.SetFootCellValue("DrTotal", drTotal);
			Table.SetFootCellValue("CrTotal", crTotal);
			Table.SetFootCellValue("Diff", diff);
		}

		/// <summary>
		/// 指定行のセルにフォーカスします。
		/// </summary>
		/// <param name="row"></param>
		/// <param name="cellName"></param>
		private void SetCellFocus(int row, string cellName)
		{
			// A negative row means there is no target row, so the call does nothing.
			if (row < 0)
			{
				return;
			}

			// The Enabled flags sit on the shared BodyColumns cells rather than per row, so they
			// must be recomputed from this row's data before the check below.
			ControlCellsEnabled(row);

			var cell = Table.BodyColumns.GetCell(cellName);
			// If the requested cell is missing or disabled, focus is moved to a nearby enabled
			// cell instead.
			if (cell != null && cell.Enabled)
			{
				Table.SetCellFocus(row, cellName);
			}
			else
			{
				#region アクティブセルを移動
				// When the grid has no current input row, the first enabled cell found (columns in
				// order, then cells in order) receives focus, provided row is within DataRowCount.
				if (Table.InputRow < 0)
				{
					// 現在のアクティブセルが無くなる場合

					// 指定行数の入力可能なセルの内、先頭のセルにアクティブセルを移動する
					string firstEnableCellName = string.Empty;
					foreach (TormetoColumn column in Table.BodyColumns)
					{
						foreach (TormetoCell c in column.Cells)
						{
							if (c.Enabled)
							{
								firstEnableCellName = c.Name;
								// The inner break only leaves the cell loop. The check below
								// leaves the column loop once a name has been found.
								break;
							}
						}
						if (!string.IsNullOrEmpty(firstEnableCellName))
						{
							break;
						}
					}

					// Table.PreviousInputCell runs after this block even when the block has just
					// set focus.
					if (!string.IsNullOrEmpty(firstEnableCellName) && row >= 0 && row < Table.DataRowCount)
					{
						Table.SetCellFocus(row, firstEnableCellName);
					}
				}
				// 指定行数の入力可能なセルの内、指定セルに近い前のセルにアクティブセルを移動する
				Table.PreviousInputCell(cellName);
				#endregion
			}
		}

		/// <summary>
		/// 入力可能なセルにフォーカスします
		/// </summary>
		/// <param name="row">行</param>
		/// <param name="cellName">セル名</param>
		private void MoveFocusNextCell(int row, string cellName)
		{
			// Only the forward direction is used here.
			var nextCellName = GetNextFocusCellName(row, cellName, true);

			if (string.IsNullOrEmpty(nextCellName))
			{
				// The flags are refreshed for this row before the grid's default next-cell step,
				// so that disabled cells are skipped.
				ControlCellsEnabled(row);
				// 指定行数の入力可能なセルの内、指定セルに近い次のセルにアクティブセルを移動する
				Table.NextInputCell(cellName);
				return;
			}

			// SetCellFocus checks that the chosen cell is enabled and falls back if it is not.
			SetCellFocus(row, nextCellName);
		}
		#endregion

		#endregion
		#region 【その他の初期化】

		/// <summary>
		/// 画面コントロールの初期化を行います。
		/// </summary>
		private void InitializeControls()
		{
			// 明細グリッドのコンテキストメニューを設定

			Table.ContextMenuStrip = this.ContextMenuStripInput;

			// The command items must exist before the status bar and menus are set up, because
			// InitializeCommandManager also binds them to the context menu items.
			InitializeCommandManager();

			m_SelectedRowIndexLabel = new ToolStripStatusLabel(string.Format("1 / {0}", 999.ToString()));
			m_SelectedRowIndexLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
			m_SelectedRowIndexLabel.BorderStyle = Border3DStyle.SunkenOuter;
			// The row index label is appended after the existing status items. Items[0] is then
			// set to spring, so it fills the remaining width with left-aligned text.
			StatusBar.Items.Add(m_SelectedRowIndexLabel);

			((ToolStripStatusLabel)StatusBar.Items[0]).Spring = true;
			((ToolStripStatusLabel)StatusBar.Items[0]).TextAlign = ContentAlignment.MiddleLeft;

			InitializeMenuItems();

			InitializeToolStrip();

			// ステータスバーのサイズ変更を設定します
			StatusBar.SizingGrip = true;

			// コンポーネント
			LabeledTextBoxCode.LimitLength = 4;
			CodeSetMasterList.LimitLength = 4;
			LabeledTextBoxTitle.LimitLength = 34;
			LabeledTextBoxKana.LimitLength = 5;
			// Math.Max(6, 7) evaluates to 7. The same maximum is applied to the code text box, the
			// code list and the kana text box.
			var maxCodeLength = Math.Max(6, 7);
			LabeledTextBoxCode.MaxTextLength = maxCodeLength;
			CodeSetMasterList.MaxCodeLength = maxCodeLength;
			LabeledTextBoxTitle.MaxTextLength = 36;
			LabeledTextBoxKana.MaxTextLength = maxCodeLength;
		}

		private void InitializeCommandManager()
		{
			// Each field is assigned inside the array initializer, so the fields and the
			// registered items are the same instances.
			CommandManager.CommandItems.AddRange(new[]
			{
				// エンティティコマンド
				m_CommandItemSelectAll = new TormetoCommandItem(),
				m_CommandItemLineCopy = new TormetoCommandItem(),
				m_CommandItemLinePaste = new TormetoCommandItem(),
				m_CommandItemLineInsert = new TormetoCommandItem(),
				m_CommandItemLineDelete = new TormetoCommandItem(), 
				
                // オリジナルコマンド
				m_CommandItemTaxDrNo = new TormetoCommandItem(),
				m_CommandItemTaxDrIn = new TormetoCommandItem(),
				m_CommandItemTaxDrOut = new TormetoCommandItem(),
				m_CommandItemTaxCrNo = new TormetoCommandItem(),
				m_CommandItemTaxCrIn = new TormetoCommandItem(),
				m_CommandItemTaxCrOut = new TormetoCommandItem(),
				m_CommandItemInputSetting = new TormetoCommandItem(),
				m_CommandItemInitBuSetting = new TormetoCommandItem(),
				m_CommandItemDisplayStyleNormal = new TormetoCommandItem(),
				m_CommandItemDisplayStyleV12 = new TormetoCommandItem(),
				m_CommandItemTaxDrNoneSpecified = new TormetoCommandItem(),
				m_CommandItemTaxCrNoneSpecified = new TormetoCommandItem(),
				m_CommandItemLineDeleteByConfirming = new TormetoCommandItem(),
				m_CommandItemLabel = new TormetoCommandItem(),
				m_CommandItemInTran = new TormetoCommandItem()
			});

			// Both event handlers are attached once, here. Calling this method twice would
			// register them twice.
			CommandManager.Command += CommandManager_Command;
			CommandManager.UpdateCommandUI += CommandManager_UpdateCommandUI;

			CommandManager.SetCommandItem(this.ContextMenuItemSelectAll, this.m_CommandItemSelectAll);
			CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, this.m_CommandItemLineCopy);
			CommandManager.SetCommandItem(this.ContextMenuItemLinePaste, this.m_CommandItemLinePaste);
			CommandManager.SetCommandItem(this.ContextMenuItemLineInsert, this.m_CommandItemLineInsert);
			CommandManager.SetCommandItem(this.ContextMenuItemLineDel, this.m_CommandItemLineDelete);
			// The reload item and the separators are bound with a null command, so they are tied
			// to no command item.
			CommandManager.SetCommandItem(this.ContextMenuItemReload, null);
			CommandManager.SetCommandItem(this.toolStripSeparator1, null);
			CommandManager.SetCommandItem(this.toolStripSeparator2, null);
			CommandManager.SetCommandItem(this.toolStripSeparator3, null);
			CommandManager.SetCommandItem(this.toolStripSeparator4, null);
			CommandManager.SetCommandItem(this.ContextMenuItemLineLabel, m_CommandItemLabel);
			CommandManager.SetCommandItem(this.ContextMenuItemLineInTran, m_CommandItemInTran);
		}
		
		#endregion
		#endregion
	}
}
