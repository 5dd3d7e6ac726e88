/*
 * Decides where focus moves among the cells of the journal input row, copies empty cells from the
 * row above, reads and writes cells with a pending inserted row taken into account, recolours the
 * tax sub-cells and flips the main Kmk's debit/credit side. The focus methods return only a cell
 * name. They read m_DisplayEntity's match ids, the Controller's masters and RefAndInputSetting,
 * and the enabled flags of Table cells. SetCellValue and GetCellValue send reads and writes to the
 * insert-row buffer while Table.IsInsertingRow is set. ChangeDrCr uses that routing to clear the
 * old money side, fill the new one and re-resolve both tax classes for the input row.
 */
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A250
{
	/// <summary>
	/// 入力画面
	/// </summary>
	public partial class MainForm : JournalCommonClientBase
	{
		/// <summary>
		/// 変換後のフォーカスセルを決定する
		/// </summary>
		/// <param name="focusedCellName">変換前のセル名</param>
		/// <param name="direction">左：false 右：true</param>
		/// <returns>変換後のセル名</returns>
		private string GetNextFocusCellName(string focusedCellName, bool direction)
		{
			// Any cell or branch not handled below leaves this empty, and string.Empty is what the
			// caller gets back.
			string returnCellName = string.Empty;
			// The match-side Kmk comes from MatchKmkId and may be null. Forward from KmkCode a
			// null Kmk keeps focus on KmkCode, and the backward branches check kmk != null before
			// using it.
			BEKmk kmk = this.Controller.JournalMasters.GetKmk(this.m_DisplayEntity.MatchKmkId, true);
			bool taxClassEnabled = JournalCommonTools.GetTaxClassEnabled(kmk);
			// MainBuCode is reachable only when Bu is enabled for MainKmk and the company, and
			// MainBu is either unset (BuId 0) or a group.
			bool buEnabled = JournalCommonTools.GetBuEnabled(this.MainKmk, this.Controller.XComp.Comp) &&
					(this.MainBu.BuId == 0 || this.MainBu.IsGroup);
			// BuCode on the row is judged on the matched Kmk, not on MainKmk.
			bool matchBuEnabled = JournalCommonTools.GetBuEnabled(kmk, this.Controller.XComp.Comp);

			// true walks Date, JournalNum, MainBuCode, KmkCode, HojoCode/CyuCode, ShoCode,
			// TaxClassCode, BuCode, RemCode/RemText and then the money cells, skipping cells that
			// do not apply. false walks the same chain back.
			if (direction)
			{
				//日付→管理番号→部門→科目
				if (focusedCellName == "Date")
				{
					// JournalNum is skipped when numbers are assigned automatically: the company
					// numbers by close date, or a new slip is entered in auto-number mode. The
					// backward MainBuCode and KmkCode branches test the same condition.
					if (this.Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.CloseDateAuto ||
						(this.Controller.State == JournalClientState.New && this.Controller.AutoNumberMode))
					{
						returnCellName = buEnabled ? "MainBuCode" : "KmkCode";
					}
					else
					{
						returnCellName = "JournalNum";
					}
				}
				else if (focusedCellName == "JournalNum")
				{
					returnCellName = buEnabled ? "MainBuCode" : "KmkCode";
				}
				else if (focusedCellName == "KmkCode")
				{
					if (kmk == null)
					{
						return "KmkCode";
					}

					// Forward, a cell is chosen only when more than one entry exists. Example:
					// HojoCount 0, CyuCount 1 and a matched Hojo with ShoCount 3 skips CyuCode and
					// goes to ShoCode.
					if (kmk.HojoCount > 1)
					{
						returnCellName = "HojoCode";
					}
					else if (kmk.CyuCount > 1)
					{
						returnCellName = "CyuCode";
					}
					else if (kmk.CyuCount == 1)
					{
						BEHojo hojo = this.Controller.JournalMasters.GetHojo(this.m_DisplayEntity.MatchHojoId);
						if (hojo != null && hojo.ShoCount > 1)
						{
							returnCellName = "ShoCode";
						}
					}

					// No sub-code cell was chosen, so the common tail applies: TaxClassCode unless
					// IsSkipTaxClass is set, then BuCode, then RemCode or RemText by
					// IsInputRemByCode. The following branches repeat this tail from their own
					// starting point.
					if (string.IsNullOrEmpty(returnCellName))
					{
						if (taxClassEnabled &&
							!this.Controller.RefAndInputSetting.IsSkipTaxClass)
						{
							returnCellName = "TaxClassCode";
						}
						else if (matchBuEnabled)
						{
							returnCellName = "BuCode";
						}
						else if (this.Controller.RefAndInputSetting.IsInputRemByCode)
						{
							returnCellName = "RemCode";
						}
						else
						{
							returnCellName = "RemText";
						}
					}
				}
				else if (focusedCellName == "HojoCode" ||
					focusedCellName == "CyuCode")
				{
					// ShoCode follows only when the matched Hojo has more than one Sho.
					BEHojo hojo = this.Controller.JournalMasters.GetHojo(this.m_DisplayEntity.MatchHojoId);
					if (hojo != null && hojo.ShoCount > 1)
					{
						returnCellName = "ShoCode";
					}
					else if (taxClassEnabled &&
						!this.Controller.RefAndInputSetting.IsSkipTaxClass)
					{
						returnCellName = "TaxClassCode";
					}
					else if (matchBuEnabled)
					{
						returnCellName = "BuCode";
					}
					else if (this.Controller.RefAndInputSetting.IsInputRemByCode)
					{
						returnCellName = "RemCode";
					}
					else
					{
						returnCellName = "RemText";
					}
				}
				else if (focusedCellName == "ShoCode")
				{
					if (taxClassEnabled &&
						!this.Controller.RefAndInputSetting.IsSkipTaxClass)
					{
						returnCellName = "TaxClassCode";
					}
					else if (matchBuEnabled)
					{
						returnCellName = "BuCode";
					}
					else if (this.Controller.RefAndInputSetting.IsInputRemByCode)
					{
						returnCellName = "RemCode";
					}
					else
					{
						returnCellName = "RemText";
					}
				}
				else if (focusedCellName == "TaxClassCode")
				{
					if (matchBuEnabled)
					{
						returnCellName = "BuCode";
					}
					else if (this.Controller.RefAndInputSetting.IsInputRemByCode)
					{
						returnCellName = "RemCode";
					}
					else
					{
						returnCellName = "RemText";
					}
				}
				else if (focusedCellName == "BuCode")
				{
					if (this.Controller.RefAndInputSetting.IsInputRemByCode)
					{
						returnCellName = "RemCode";
					}
					else
					{
						returnCellName = "RemText";
					}
				}
				else if (focusedCellName == "RemText")
				{
					// From RemText, forward has a target only with IsSkipNumbers set.
					// DefineLeftRight picks LeftMoney or RightMoney from MainDrCrMode.
					if (this.Controller.RefAndInputSetting.IsSkipNumbers)
					{
						returnCellName = this.DefineLeftRight(this.m_DisplayEntity.MainDrCrMode) ? "LeftMoney" : "RightMoney";
					}
				}
				else if (focusedCellName == "Number2")
				{
					returnCellName = this.DefineLeftRight(this.m_DisplayEntity.MainDrCrMode) ? "LeftMoney" : "RightMoney";
				}
			}
			else
			{
				if (focusedCellName == "Date")
				{
					// Date is the first cell, so moving back keeps focus there.
					returnCellName = "Date";
				}
				else if (focusedCellName == "JournalNum")
				{
					returnCellName = "Date";
				}
				else if (focusedCellName == "MainBuCode")
				{
					if (this.Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.CloseDateAuto ||
						(this.Controller.State == JournalClientState.New && this.Controller.AutoNumberMode))
					{
						returnCellName = "Date";
					}
					else
					{
						returnCellName = "JournalNum";
					}
				}
				else if (focusedCellName == "KmkCode")
				{
					// Back from KmkCode mirrors the forward path: MainBuCode if it is reachable,
					// otherwise Date or JournalNum by the auto-number test.
					if (buEnabled)
					{
						returnCellName = "MainBuCode";
					}
					else if (this.Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.CloseDateAuto ||
						(this.Controller.State == JournalClientState.New && this.Controller.AutoNumberMode))
					{
						returnCellName = "Date";
					}
					else
					{
						returnCellName = "JournalNum";
					}
				}
				else if (focusedCellName == "HojoCode" ||
					focusedCellName == "CyuCode")
				{
					returnCellName = "KmkCode";
				}
				else if (focusedCellName == "ShoCode")
				{
					// Back from ShoCode always returns CyuCode.
					returnCellName = "CyuCode";
				}
				else if (focusedCellName == "TaxClassCode")
				{
					// The backward tests use counts above zero, while the forward tests use counts
					// above one. Example: HojoCount 1 goes back to HojoCode from here, though
					// forward from KmkCode it was skipped.
					if (kmk != null && kmk.HojoCount > 0)
					{
						returnCellName = "HojoCode";
					}
					else if (kmk != null && kmk.CyuCount > 0)
					{
						BEHojo hojo = this.Controller.JournalMasters.GetHojo(this.m_DisplayEntity.MatchHojoId);
						if (hojo != null &&
							hojo.ShoCount > 0)
						{
							returnCellName = "ShoCode";
						}
						else
						{
							returnCellName = "CyuCode";
						}
					}
					else
					{
						returnCellName = "KmkCode";
					}
				}
				else if (focusedCellName == "BuCode")
				{
					// With OnlyForwardSkipTaxClass set, TaxClassCode is still reached going back,
					// so IsSkipTaxClass affects forward moves only.
					if (taxClassEnabled &&
						(
						!this.Controller.RefAndInputSetting.IsSkipTaxClass ||
						this.Controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
					{
						returnCellName = "TaxClassCode";
					}
					else if (kmk != null && kmk.HojoCount > 0)
					{
						returnCellName = "HojoCode";
					}
					else if (kmk != null && kmk.CyuCount > 0)
					{
						BEHojo hojo = this.Controller.JournalMasters.GetHojo(this.m_DisplayEntity.MatchHojoId);
						if (hojo != null &&
							hojo.ShoCount > 0)
						{
							returnCellName = "ShoCode";
						}
						else
						{
							returnCellName = "CyuCode";
						}
					}
					else
					{
						returnCellName = "KmkCode";
					}
				}
				else if (focusedCellName == "RemCode")
				{
					// Back from RemCode goes to BuCode when enabled, otherwise down the same chain
					// as BuCode's backward branch.
					if (matchBuEnabled)
					{
						returnCellName = "BuCode";
					}
					else
					{
						if (taxClassEnabled &&
							(
							!this.Controller.RefAndInputSetting.IsSkipTaxClass ||
							this.Controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
						{
							returnCellName = "TaxClassCode";
						}
						else if (kmk != null && kmk.HojoCount > 0)
						{
							returnCellName = "HojoCode";
						}
						else if (kmk != null && kmk.CyuCount > 0)
						{
							BEHojo hojo = this.Controller.JournalMasters.GetHojo(this.m_DisplayEntity.MatchHojoId);
							if (hojo != null &&
								hojo.ShoCount > 0)
							{
								returnCellName = "ShoCode";
							}
							else
							{
								returnCellName = "CyuCode";
							}
						}
						else
						{
							returnCellName = "KmkCode";
						}
					}
				}
				else if (focusedCellName == "RemText")
				{
					// When remarks are entered by code, RemText has no backward target here and
					// the result stays empty.
					if (!this.Controller.RefAndInputSetting.IsInputRemByCode)
					{
						if (matchBuEnabled)
						{
							returnCellName = "BuCode";
						}
						else
						{
							if (taxClassEnabled &&
								(
								!this.Controller.RefAndInputSetting.IsSkipTaxClass ||
								this.Controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
							{
								returnCellName = "TaxClassCode";
							}
							else if (kmk != null && kmk.HojoCount > 0)
							{
								returnCellName = "HojoCode";
							}
							else if (kmk != null && kmk.CyuCount > 0)
							{
								BEHojo hojo = this.Controller.JournalMasters.GetHojo(this.m_DisplayEntity.MatchHojoId);
								if (hojo != null &&
									hojo.ShoCount > 0)
								{
									returnCellName = "ShoCode";
								}
								else
								{
									returnCellName = "CyuCode";
								}
							}
							else
							{
								returnCellName = "KmkCode";
							}
						}
					}
				}
				else if (focusedCellName == "LeftMoney" ||
					focusedCellName == "RightMoney")
				{
					// From a money cell, focus goes back to the remark cell only with
					// IsSkipNumbers set.
					if (this.Controller.RefAndInputSetting.IsSkipNumbers)
					{
						returnCellName = this.Controller.RefAndInputSetting.IsInputRemByCode ? "RemCode" : "RemText";
					}
				}
			}

			return returnCellName;
		}

		/// <summary>
		/// 変換後のフォーカスセルを決定する（参照画面の前セル用）
		/// </summary>
		/// <returns>変換後のセル名</returns>
		private string GetNextFocusCellNameForRefDialogEx()
		{
			// Without a matched Kmk, nothing further can be chosen, so focus goes to KmkCode.
			BEKmk kmk = this.Controller.JournalMasters.GetKmk(this.m_DisplayEntity.MatchKmkId, false);
			if (kmk == null)
			{
				return "KmkCode";
			}

			// Focus goes to the first enabled code cell whose id does not resolve yet. The cell's
			// Enabled flag decides here, not the Hojo or Cyu counts.
			if (this.Controller.JournalMasters.GetHojo(this.m_DisplayEntity.MatchHojoId) == null)
			{
				if (this.Table.BodyColumns.GetCell("HojoCode").Enabled)
				{
					return "HojoCode";
				}
				if (this.Table.BodyColumns.GetCell("CyuCode").Enabled)
				{
					return "CyuCode";
				}
			}

			// MatchShoId is looked up through GetHojo as well.
			if (this.Controller.JournalMasters.GetHojo(this.m_DisplayEntity.MatchShoId) == null &&
				this.Table.BodyColumns.GetCell("ShoCode").Enabled)
			{
				return "ShoCode";
			}

			// Once every code resolves, the tail is the same as in GetNextFocusCellName:
			// TaxClassCode, BuCode, then RemCode or RemText.
			if (JournalCommonTools.GetTaxClassEnabled(kmk) &&
				!this.Controller.RefAndInputSetting.IsSkipTaxClass)
			{
				return "TaxClassCode";
			}
			else if (JournalCommonTools.GetBuEnabled(kmk, this.Controller.XComp.Comp))
			{
				return "BuCode";
			}
			else if (this.Controller.RefAndInputSetting.IsInputRemByCode)
			{
				return "RemCode";
			}
			else
			{
				return "RemText";
			}
		}

		/// <summary>
		/// 値が未入力の場合、前行の値を取得する
		/// </summary>
		/// <param name="row">行</param>
		/// <param name="cellName">セル名</param>
		/// <param name="newCellValue">変更された値</param>
		/// <returns>設定する値</returns>
		private object GetOnLineValue(int row, string cellName, object newCellValue)
		{
			object returnValue = newCellValue;
			// A value with non-empty text is returned as typed. Only null or empty text leads to
			// copying from the row above.
			if (newCellValue != null && !string.IsNullOrEmpty(newCellValue.ToString()))
			{
				return returnValue;
			}
			// Row 0 has no row above, and the short-circuit keeps index -1 from being read. A
			// previous slip still in the New state is not copied from.
			if (row < 1 || this.Controller.InputSlipList[row - 1].SlipState == SlipState.New)
			{
				return returnValue;
			}

			// Only KmkCode, HojoCode, CyuCode, ShoCode, MainBuCode, BuCode and RemText copy.
			// Example: an empty RemText on row 3 takes row 2's RemText, and any other cell name
			// returns the empty value unchanged.
			if (cellName == "KmkCode")
			{
				returnValue = this.Table.GetCellValue(row - 1, cellName);
			}
			else if (cellName == "HojoCode" || cellName == "CyuCode")
			{
				returnValue = this.Table.GetCellValue(row - 1, cellName);
			}
			else if (cellName == "ShoCode")
			{
				returnValue = this.Table.GetCellValue(row - 1, cellName);
			}
			else if (cellName == "MainBuCode" || cellName == "BuCode")
			{
				returnValue = this.Table.GetCellValue(row - 1, cellName);
			}
			else if (cellName == "RemText")
			{
				returnValue = this.Table.GetCellValue(row - 1, cellName);
			}
			return returnValue;
		}

		/// <summary>
		/// Cellに値を設定する
		/// </summary>
		/// <param name="row">行</param>
		/// <param name="cellName">セル名</param>
		/// <param name="value">設定する値</param>
		private void SetCellValue(int row, string cellName, object value)
		{
			// While inserting, the value goes to the insert row and row is ignored.
			if (this.Table.IsInsertingRow)
			{
				this.Table.SetInsertCellValue(cellName, value);
			}
			else
			{
				this.Table.SetCellValue(row, cellName, value);
			}
		}

		/// <summary>
		/// Cellの値を取得する
		/// </summary>
		/// <param name="row">行</param>
		/// <param name="cellName">セル名</param>
		/// <returns>Celの値</returns>
		private object GetCellValue(int row, string cellName)
		{
			// Mirrors SetCellValue: while inserting, row is ignored and the insert row is read.
			if (this.Table.IsInsertingRow)
			{
				return this.Table.GetInsertCellValue(cellName);
			}
			else
			{
				return this.Table.GetCellValue(row, cellName);
			}
		}

		/// <summary>
		/// 消費税の状態（計算区分、消費税額）が変更されたセルの色を変える
		/// </summary>
		/// <param name="row">行</param>
		/// <param name="isMain">主科目側の場合true</param>
		private void SetTaxCellColor(int row, bool isMain)
		{
			// The main side uses the table's row fore colour, and the match side uses another fore
			// colour.
			System.Drawing.Color foreColor = isMain ?
				DefaultLabelStyle.TableRowForeColor : DefaultLabelStyle.TotalRowForeColor3;

            // While a row is being inserted, rows after the insert point are drawn one place
            // lower, so the stripe parity is worked on the shifted index. Example: insert at 2,
            // row 3 is drawn as 4 and gets the even-row colour.
            int bgColorRow = row;
            if (this.Table.IsInsertingRow && this.Table.InsertRowIndex < row)
            {
                bgColorRow += 1;
            }

            // Even rows, including 0, take the default back colour, and odd rows take the
            // alternate one.
            System.Drawing.Color backColor = (bgColorRow == 0 || bgColorRow % 2 == 0) ?
                this.Table.BodyColumns.DefaultStyle.BackColor :
                this.Table.BodyColumns.DefaultAltStyle.BackColor;

			// The styled row is the insert row when row is the insert index, otherwise Rows[row].
			// A fresh TormetoRow stands in for a null one and is stored back below.
			TormetoRow targetRow = null;
			if (this.Table.IsInsertingRow && row == this.Table.InsertRowIndex)
			{
				if (this.Table.InsertRow == null)
				{
					targetRow = new TormetoRow();
				}
				else
				{
					targetRow = this.Table.InsertRow;
				}
			}
			else
			{
				if (this.Table.Rows[row] == null)
				{
					targetRow = new TormetoRow();
				}
				else
				{
					targetRow = this.Table.Rows[row];
				}
			}
			// The LeftMoney column entry and its LeftTaxCalcMode and LeftTaxMoney cells are
			// created when absent, so the list holds at least two cells before positions 0 and 1
			// are styled.
			TormetoColumn column = this.Table.BodyColumns["LeftMoney"];
			TormetoRowColumn tormetoRowColumn = targetRow.Columns.Find(t => t.Name == column.Name);
			if (tormetoRowColumn == null)
			{
				tormetoRowColumn = new TormetoRowColumn(column.Name);
				targetRow.Columns.Add(tormetoRowColumn);
			}

			if (!tormetoRowColumn.Cells.Exists(t => t.Name == "LeftTaxCalcMode"))
			{
				tormetoRowColumn.Cells.Add(new TormetoRowCell("LeftTaxCalcMode"));
			}
			if (!tormetoRowColumn.Cells.Exists(t => t.Name == "LeftTaxMoney"))
			{
				tormetoRowColumn.Cells.Add(new TormetoRowCell("LeftTaxMoney"));
			}

			// Styles are assigned by position, not by name, so both of the first two cells of the
			// column get the colours.
			tormetoRowColumn.Cells[0].Style = new TormetoColumnStyle(foreColor, backColor);
			tormetoRowColumn.Cells[1].Style = new TormetoColumnStyle(foreColor, backColor);

			// The same steps repeat for the RightMoney column and its right-side tax cells.
			column = this.Table.BodyColumns["RightMoney"];
			tormetoRowColumn = targetRow.Columns.Find(t => t.Name == column.Name);
			if (tormetoRowColumn == null)
			{
				tormetoRowColumn = new TormetoRowColumn(column.Name);
				targetRow.Columns.Add(tormetoRowColumn);
			}

			if (!tormetoRowColumn.Cells.Exists(t => t.Name == "RightTaxCalcMode"))
			{
				tormetoRowColumn.Cells.Add(new TormetoRowCell("RightTaxCalcMode"));
			}
			if (!tormetoRowColumn.Cells.Exists(t => t.Name == "RightTaxMoney"))
			{
				tormetoRowColumn.Cells.Add(new TormetoRowCell("RightTaxMoney"));
			}

			tormetoRowColumn.Cells[0].Style = new TormetoColumnStyle(foreColor, backColor);
			tormetoRowColumn.Cells[1].Style = new TormetoColumnStyle(foreColor, backColor);
			// The row is written back so that a newly created row object is kept, and then it is
			// redrawn.
			if (this.Table.IsInsertingRow && row == this.Table.InsertRowIndex)
			{
				this.Table.InsertRow = targetRow;
			}
			else
			{
				this.Table.Rows[row] = targetRow;
			}
			this.Table.RedrawRow(row);
		}

		/// <summary>
		/// ドラッグ＆ドロップキー欄を更新する
		/// </summary>
		/// <param name="row">行</param>
		private void UpdateLabelIcon(int row)
		{
			// LabelId 0 is shown as -1, and other ids are shifted down by one. Example: LabelId 3
			// is stored as 2.
			if (this.m_DisplayEntity.LabelId == 0)
			{
				this.SetCellValue(row, "Label", -1);
			}
			else
			{
				this.SetCellValue(row, "Label", m_DisplayEntity.LabelId - 1);
			}
		}

		/// <summary>
		/// 科目貸借区分を反転する
		/// </summary>
		private void ChangeDrCr(bool isChangeCellEnable)
		{
			// The old side is captured before the toggle, so its cells can be cleared afterwards.
			var beforeIsLeft = this.DefineLeftRight(this.m_DisplayEntity.MainDrCrMode);

			// Dr becomes Cr, and any other mode becomes Dr.
			this.m_DisplayEntity.MainDrCrMode = this.m_DisplayEntity.MainDrCrMode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr;

			if (beforeIsLeft)
			{
				// Enabled flags change only when isChangeCellEnable is true. Values are always
				// moved.
				if (isChangeCellEnable)
				{
					Table.BodyColumns.GetCell("LeftMoney").Enabled = false;
					Table.BodyColumns.GetCell("LeftTaxMoney").Enabled = false;
					Table.BodyColumns.GetCell("RightMoney").Enabled = true;
					Table.BodyColumns.GetCell("RightTaxMoney").Enabled = true;
				}

				// The old left-side money, tax money and calc mode are cleared on Table.InputRow,
				// and SetMoney re-enters m_DisplayEntity.Money. The flag passed is false here and
				// true in the opposite branch.
				this.SetCellValue(Table.InputRow, "LeftMoney", string.Empty);
				this.SetCellValue(Table.InputRow, "LeftTaxMoney", string.Empty);
				this.SetCellValue(Table.InputRow, "LeftTaxCalcMode", string.Empty);
				this.SetMoney(Table.InputRow, m_DisplayEntity.Money, false);
			}
			else
			{
				if (isChangeCellEnable)
				{
					Table.BodyColumns.GetCell("RightMoney").Enabled = false;
					Table.BodyColumns.GetCell("RightTaxMoney").Enabled = false;
					Table.BodyColumns.GetCell("LeftMoney").Enabled = true;
					Table.BodyColumns.GetCell("LeftTaxMoney").Enabled = true;
				}

				this.SetMoney(Table.InputRow, m_DisplayEntity.Money, true);
				this.SetCellValue(Table.InputRow, "RightMoney", string.Empty);
				this.SetCellValue(Table.InputRow, "RightTaxMoney", string.Empty);
				this.SetCellValue(Table.InputRow, "RightTaxCalcMode", string.Empty);
			}

			int taxclassId = 0;
			// The main tax class id comes from MainHojo when MainKmk has Hojo, otherwise from
			// MainKmk. The Dr id is used when the new mode is Dr.
			if (this.MainKmk.HojoCount > 0)
			{
				taxclassId = m_DisplayEntity.MainDrCrMode == DrCrMode.Dr ? this.MainHojo.DrTaxClassId : this.MainHojo.CrTaxClassId;
			}
			else
			{
				taxclassId = m_DisplayEntity.MainDrCrMode == DrCrMode.Dr ? this.MainKmk.DrTaxClassId : this.MainKmk.CrTaxClassId;
			}
			// SwitchTaxClass resolves the id against the slip date and the controller's
			// TaxClassList.
			BETaxClass mainTaxClass =ClTool.SwitchTaxClass(taxclassId, m_DisplayEntity.Date,this.Controller.TaxClassList);

			int matchTaxclassId = 0;

			// The match side takes the opposite side's id, Cr when main is Dr, from the most
			// specific record found: Sho, then Hojo, then Kmk. A null Kmk leaves the id at 0.
			BEKmk kmk = this.Controller.JournalMasters.GetKmk(this.m_DisplayEntity.MatchKmkId, true);
			BEHojo hojo = null;
			if (kmk != null)
			{
				if (kmk.HojoCount > 0)
				{
					hojo = this.Controller.JournalMasters.GetHojo(this.m_DisplayEntity.MatchHojoId);
					if (hojo != null)
					{
						matchTaxclassId = m_DisplayEntity.MainDrCrMode == DrCrMode.Dr ? hojo.CrTaxClassId : hojo.DrTaxClassId;
					}
					else
					{
						matchTaxclassId = this.m_DisplayEntity.MainDrCrMode == DrCrMode.Dr ? kmk.CrTaxClassId : kmk.DrTaxClassId;
					}
				}
				else if (kmk.CyuCount > 0)
				{
					hojo = this.Controller.JournalMasters.GetHojo(this.m_DisplayEntity.MatchHojoId);
					if (hojo != null)
					{
						if (hojo.ShoCount > 0)
						{
							BEHojo sho = this.Controller.JournalMasters.GetHojo(this.m_DisplayEntity.MatchShoId);
							if (sho != null)
							{
								matchTaxclassId = m_DisplayEntity.MainDrCrMode == DrCrMode.Dr ? sho.CrTaxClassId : sho.DrTaxClassId;
							}
							else
							{
								matchTaxclassId = m_DisplayEntity.MainDrCrMode == DrCrMode.Dr ? hojo.CrTaxClassId : hojo.DrTaxClassId;
							}
						}
						else
						{
							matchTaxclassId = m_DisplayEntity.MainDrCrMode == DrCrMode.Dr ? hojo.CrTaxClassId : hojo.DrTaxClassId;
						}
					}
					else
					{
						matchTaxclassId = this.m_DisplayEntity.MainDrCrMode == DrCrMode.Dr ? kmk.CrTaxClassId : kmk.DrTaxClassId;
					}
				}
				else
				{
					matchTaxclassId = this.m_DisplayEntity.MainDrCrMode == DrCrMode.Dr ? kmk.CrTaxClassId : kmk.DrTaxClassId;
				}
			}
			BETaxClass matchTaxClass = ClTool.SwitchTaxClass(matchTaxclassId, m_DisplayEntity.Date, this.Controller.TaxClassList);
			// Only the match-side class also passes through SwitchTaxClassForInvoice. TaxCalcMode
			// is then re-derived from both classes and both calc modes, before both classes are
			// written to the input row.
			matchTaxClass = SwitchTaxClassForInvoice(matchTaxClass);
			m_DisplayEntity.TaxCalcMode = GetValidTaxCalcMode(mainTaxClass, matchTaxClass, m_DisplayEntity.MainTaxCalcMode, m_DisplayEntity.MatchTaxCalcMode);
			this.SetMasterTaxClass(this.Table.InputRow, mainTaxClass, true);
			this.SetMasterTaxClass(this.Table.InputRow, matchTaxClass, false);
		}
	}
}
