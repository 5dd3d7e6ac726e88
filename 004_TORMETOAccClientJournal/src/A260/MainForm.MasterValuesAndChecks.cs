/*
 * Keeps each journal grid row in step with its slip data: every setter writes both the visible
 * cells in TableInput and the matching field of m_BEInputSlip.DataList[row]. The Validate methods
 * look up a typed code through Controller.JournalMasters and return false when nothing matches;
 * otherwise they pass the entity to the matching SetMaster method. Setters call
 * Controller.BeginChanged when a stored id changes, or every time for remarks. The Sho and
 * tax-class setters end with CalcTax so that the amount and tax cells are recomputed. SetMasterSho
 * also picks a tax class and, unless the user set one by hand, a tax calculation mode by falling
 * back from Sho to Hojo to Kmk to the company setting.
 */
using System;

namespace TORMETO.Acc.Client.Journal.A260
{
	public partial class MainForm : TORMETO.Acc.ClTools.JournalCommonClientBase
	{
		#region マスタ値設定 (コード)
		/// <summary>
		/// 入力設定 (枝)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="drCr">借貸区分</param>
		/// <param name="sho">枝エンティティ</param>
		private void SetMasterSho(int row, TORMETO.Acc.BusinessEntity.DrCrMode drCr, TORMETO.Acc.BusinessEntity.BEHojo sho)
		{
			// beTaxClass is assigned twice: first from the Sho's own tax class for the slip date,
			// then replaced by the invoice-aware result, which is what reaches the row.
			TORMETO.Acc.BusinessEntity.BETaxClass beTaxClass = null;

			// 伝票日付取得
			TORMETO.BaseFramework.IntDate iDate = (TORMETO.BaseFramework.IntDate)TableInput.GetCellValue(TableInput.InputRow, "Date");

			// The slip date used by both tax-class lookups comes from TableInput.InputRow, the row
			// being edited, not from row, through an explicit cast of that cell's value to
			// IntDate.
			if (drCr == TORMETO.Acc.BusinessEntity.DrCrMode.Dr)
			{
				//初期化
				if (sho == null)
				{
					// Clearing touches only the Sho cells and id; tax class and mode are left as
					// they are, though CalcTax at the end still runs.
					TableInput.SetCellValue(row, "DrShoCode", string.Empty);
					TableInput.SetCellValue(row, "DrShoText", string.Empty);
					m_BEInputSlip.DataList[row].DrShoId = 0;
				}
				else
				{
					//変更チェック (データの退避)
					if (m_BEInputSlip.DataList[row].DrShoId != sho.Id)
					{
						// The old id is compared before the new one is stored, so re-entering the
						// same Sho does not mark the slip changed.
						Controller.BeginChanged();
					}

					// Cells and id are rewritten even when the Sho is unchanged, so the tax class
					// and mode below are reapplied on every call.
					TableInput.SetCellValue(row, "DrShoCode", sho.Code);
					TableInput.SetCellValue(row, "DrShoText", sho.Name);
					m_BEInputSlip.DataList[row].DrShoId = sho.Id;

					//借方の税区分(レコードの更新を含む)
					beTaxClass = TORMETO.Acc.ClCommon.ClTool.SwitchTaxClass( sho.DrTaxClassId, iDate, Controller.TaxClassList );

					// FindReferenceHojoId chooses a Hojo id from this row and side, and
					// SwitchTaxClassForInvoice may replace the class taken from the Sho.
					// SwitchTaxClass must return a non-null class here, since its Id is read
					// directly.
					int hojoId = TORMETO.Acc.ClTools.JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, drCr, Controller.JournalMasters);
					beTaxClass = TORMETO.Acc.ClTools.JournalCommonTools.SwitchTaxClassForInvoice(beTaxClass.Id, iDate, hojoId, Controller.JournalMasters);

					// SetMasterTaxClass writes the cells and id, may call BeginChanged, and runs
					// CalcTax itself, so on this path CalcTax runs twice.
					SetMasterTaxClass(row, TORMETO.Acc.BusinessEntity.DrCrMode.Dr, beTaxClass);

					// When the debit mode was set by hand for this row, the Sho never overrides
					// it; only the tax class above changes.
					if (!m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr)
					{
						//借方の消費税計算モード(レコードの更新を含む)
						if (sho.TaxCalcMode != TORMETO.BaseFramework.TaxCalcMode.Follow)
						{
							// A sub-account set to OutTax (外税, which A260 has no item for) is applied
							// to the row as NoTax. Every level of the fallback chain below maps OutTax the same way.
							if (sho.TaxCalcMode == TORMETO.BaseFramework.TaxCalcMode.OutTax)
							{
								OnTaxDr(TORMETO.BaseFramework.TaxCalcMode.NoTax);
							}
							else
							{
								// Modes other than Follow and OutTax pass through unchanged, e.g.
								// a Sho set to InTax gives OnTaxDr(InTax).
								OnTaxDr(sho.TaxCalcMode);
							}
						}
						else
						{
							// 枝の消費税計算モードが『自動入力』の場合、下記の処理に行く

							TORMETO.Acc.BusinessEntity.BEHojo beHojo = null;
							// When the Sho says Follow, the first non-Follow mode among the row's
							// DrHojo, DrKmk and the company wins. Example: Sho Follow, Hojo
							// Follow, Kmk InTax gives OnTaxDr(InTax), and the company is not
							// consulted. A null Hojo or Kmk is treated like Follow.
							TORMETO.Acc.BusinessEntity.BEKmk kmk = null;

							// 補助の消費税計算モードが取得出来なかった場合、科目の消費税計算モードで処理
							beHojo = Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[row].DrHojoId);
							if (beHojo != null && beHojo.TaxCalcMode != TORMETO.BaseFramework.TaxCalcMode.Follow)
							{
								if (beHojo.TaxCalcMode == TORMETO.BaseFramework.TaxCalcMode.OutTax)
								{
									OnTaxDr(TORMETO.BaseFramework.TaxCalcMode.NoTax);
								}
								else
								{
									OnTaxDr(beHojo.TaxCalcMode);
								}
							}
							else
							{
								// 科目の消費税計算モードが取得出来なかった場合、会社の消費税会計モードで処理
								kmk = Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].DrKmkId, false);
								if (kmk != null && kmk.TaxCalcMode != TORMETO.BaseFramework.TaxCalcMode.Follow)
								{
									if (kmk.TaxCalcMode == TORMETO.BaseFramework.TaxCalcMode.OutTax)
									{
										OnTaxDr(TORMETO.BaseFramework.TaxCalcMode.NoTax);
									}
									else
									{
										OnTaxDr(kmk.TaxCalcMode);
									}
								}
								else
								{
									// The company level is the last resort. Whatever it holds,
									// apart from OutTax, including Follow, reaches OnTaxDr
									// unchanged.
									if (Controller.XComp.Comp.TaxCalcMode == TORMETO.BaseFramework.TaxCalcMode.OutTax)
									{
										OnTaxDr(TORMETO.BaseFramework.TaxCalcMode.NoTax);
									}
									else
									{
										OnTaxDr(Controller.XComp.Comp.TaxCalcMode);
									}
								}
							}
						}
					}
				}
			}
			else if (drCr == TORMETO.Acc.BusinessEntity.DrCrMode.Cr)
			{
				// Mirrors the debit branch using the Cr fields, IsManualSetting_Cr and OnTaxCr. A
				// drCr that is neither Dr nor Cr skips both branches, and only CalcTax runs.
				if (sho == null)
				{
					TableInput.SetCellValue(row, "CrShoCode", string.Empty);
					TableInput.SetCellValue(row, "CrShoText", string.Empty);
					m_BEInputSlip.DataList[row].CrShoId = 0;
				}
				else
				{
					//変更チェック (データの退避)
					if (m_BEInputSlip.DataList[row].CrShoId != sho.Id)
					{
						Controller.BeginChanged();
					}

					TableInput.SetCellValue(row, "CrShoCode", sho.Code);
					TableInput.SetCellValue(row, "CrShoText", sho.Name);
					m_BEInputSlip.DataList[row].CrShoId = sho.Id;

					//貸方の税区分(レコードの更新を含む)
					beTaxClass = TORMETO.Acc.ClCommon.ClTool.SwitchTaxClass( sho.CrTaxClassId, iDate, Controller.TaxClassList );

					// Same invoice-aware replacement as on the debit side. The first
					// SwitchTaxClass result must be non-null because its Id is read.
					int hojoId = TORMETO.Acc.ClTools.JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, drCr, Controller.JournalMasters);
					beTaxClass = TORMETO.Acc.ClTools.JournalCommonTools.SwitchTaxClassForInvoice(beTaxClass.Id, iDate, hojoId, Controller.JournalMasters);

					SetMasterTaxClass(row, TORMETO.Acc.BusinessEntity.DrCrMode.Cr, beTaxClass);

					// A credit mode chosen by hand is kept, and only the tax class above is
					// applied.
					if (!m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr)
					{
						//貸方の消費税計算モード(レコードの更新を含む)
						if (sho.TaxCalcMode != TORMETO.BaseFramework.TaxCalcMode.Follow)
						{
							if (sho.TaxCalcMode == TORMETO.BaseFramework.TaxCalcMode.OutTax)
							{
								OnTaxCr(TORMETO.BaseFramework.TaxCalcMode.NoTax);
							}
							else
							{
								OnTaxCr(sho.TaxCalcMode);
							}
						}
						else
						{
							// 枝の消費税計算モードが『自動入力』の場合、下記の処理に行く

							TORMETO.Acc.BusinessEntity.BEHojo beHojo = null;
							TORMETO.Acc.BusinessEntity.BEKmk kmk = null;

							// 補助の消費税計算モードが取得出来なかった場合、科目の消費税計算モードで処理
							beHojo = Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[row].CrHojoId);
							// Same fallback order as the debit side: CrHojo, then CrKmk, then the
							// company. OutTax maps to NoTax at each level.
							if (beHojo != null && beHojo.TaxCalcMode != TORMETO.BaseFramework.TaxCalcMode.Follow)
							{
								if (beHojo.TaxCalcMode == TORMETO.BaseFramework.TaxCalcMode.OutTax)
								{
									OnTaxCr(TORMETO.BaseFramework.TaxCalcMode.NoTax);
								}
								else
								{
									OnTaxCr(beHojo.TaxCalcMode);
								}
							}
							else
							{
								// 科目の消費税計算モードが取得出来なかった場合、会社の消費税会計モードで処理
								kmk = Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].CrKmkId, false);
								if (kmk != null && kmk.TaxCalcMode != TORMETO.BaseFramework.TaxCalcMode.Follow)
								{
									if (kmk.TaxCalcMode == TORMETO.BaseFramework.TaxCalcMode.OutTax)
									{
										OnTaxCr(TORMETO.BaseFramework.TaxCalcMode.NoTax);
									}
									else
									{
										OnTaxCr(kmk.TaxCalcMode);
									}
								}
								else
								{
									if (Controller.XComp.Comp.TaxCalcMode == TORMETO.BaseFramework.TaxCalcMode.OutTax)
									{
										OnTaxCr(TORMETO.BaseFramework.TaxCalcMode.NoTax);
									}
									else
									{
										OnTaxCr(Controller.XComp.Comp.TaxCalcMode);
									}
								}
							}
						}
					}
				}
			}

			//金額セル、消費税セルの再計算
			CalcTax(row, drCr);
		}

		/// <summary>
		/// 入力設定 (担当者)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="mgr">担当者エンティティ</param>
		private void SetMasterMgr(int row, TORMETO.Acc.BusinessEntity.BEMgr mgr)
		{
			// A null mgr clears both sides' Bu through the five-argument SetMasterBu with
			// setDefaultBu false, so no default Bu is looked up. This happens only when Bu
			// management is on.
			if (mgr == null)
			{
				//部門処理
				if (Controller.XComp.Comp.BuManageMode != TORMETO.Acc.BusinessEntity.BuManageMode.NotManage)
				{
					//部門クリア
					SetMasterBu(row, TORMETO.Acc.BusinessEntity.DrCrMode.Dr, null, false, false);
					SetMasterBu(row, TORMETO.Acc.BusinessEntity.DrCrMode.Cr, null, false, false);
				}

				// The MgrName cell is written only in Name display style, so in Code style it
				// keeps its earlier content.
				TableInput.SetCellValue(row, "MgrCode", string.Empty);
				if (Controller.DisplaySlipStyle == TORMETO.Acc.ClCommon.DisplaySlipStyle.Name)
				{
					TableInput.SetCellValue(row, "MgrName", string.Empty);
				}

				//名称取得用
				Controller.Mgr = null;
			}
			else
			{
				// Controller.Mgr is set after the cells. UpdateKmkWindLock then runs at the end on
				// both the null and non-null paths.
				TableInput.SetCellValue(row, "MgrCode", mgr.Code);
				if (Controller.DisplaySlipStyle == TORMETO.Acc.ClCommon.DisplaySlipStyle.Name)
				{
					TableInput.SetCellValue(row, "MgrName", mgr.Name);
				}

				//名称取得用
				Controller.Mgr = mgr;

				//部門処理
				if (Controller.XComp.Comp.BuManageMode != TORMETO.Acc.BusinessEntity.BuManageMode.NotManage)
				{
					// Only in Insert or Duplicate state are both Bu ids and cells cleared when a
					// Mgr is chosen. Bu lookups in this file are scoped by Controller.MgrId, so
					// earlier Bu values may not fit the new Mgr. Other states keep the row's Bu.
					if (Controller.State == TORMETO.Acc.ClTools.JournalClientState.Insert || Controller.State == TORMETO.Acc.ClTools.JournalClientState.Duplicate)
					{
						m_BEInputSlip.DataList[row].CrBuId = 0;
						m_BEInputSlip.DataList[row].DrBuId = 0;
						TableInput.SetCellValue(row, "DrBuCode", string.Empty);
						TableInput.SetCellValue(row, "DrBuText", string.Empty);
						TableInput.SetCellValue(row, "CrBuCode", string.Empty);
						TableInput.SetCellValue(row, "CrBuText", string.Empty);
					}

					// Gated on Controller.MgrId rather than mgr.Id. When that id is 0, neither the
					// reference dialog item nor Controller.InitialBu is refreshed.
					if (Controller.MgrId != 0)
					{
						UpdateRefDialogBuItem();

						Controller.InitialBu = Controller.JournalMasters.GetInitialBu( Controller.MgrId, false );
					}
				}
			}

			//起動時の科目に対する部門入力チェックを実施（ロックが切り替わる可能性あり）
			UpdateKmkWindLock();
		}

		/// <summary>
		///  入力設定 (部門)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="drCr">借貸区分</param>
		/// <param name="bu">部門エンティティ</param>
		private void SetMasterBu(int row, TORMETO.Acc.BusinessEntity.DrCrMode drCr, TORMETO.Acc.BusinessEntity.BEBu bu, bool setDefaultBu, bool isEnabledBu)
		{
			// When bu is non-null, or setDefaultBu is false, the given bu, possibly null, goes
			// straight to the four-argument overload. Otherwise a default is sought: first from
			// the previous values, then the common Bu.
			TORMETO.Acc.ClTools.IDrCrDefine drcrDef = GetDrCrDefine(drCr);

			//初期値設定
			if (bu == null && setDefaultBu)
			{
				//前回値
				if (bu == null)
				{
					// A default from earlier values is tried only when both the MgrCode cell and
					// this side's Bu code cell yield non-null values.
					object mgrcode = GetOnLineValue("MgrCode", null);
					object bucode = GetOnLineValue(drcrDef.BodyBuCodeName, null);

					if (mgrcode != null && bucode != null)
					{
						// The Mgr code taken from that value must resolve through GetMgr, since
						// its Id is read directly to scope the Bu lookup.
						string mgrCodeText = mgrcode == null ? string.Empty : mgrcode.ToString();
						string buCodeText = bucode == null ? string.Empty : bucode.ToString();

						// 前回発生部門担当者ID取得
						bu = Controller.JournalMasters.GetBu(buCodeText, true, Controller.JournalMasters.GetMgr(mgrCodeText, true).Id);

						//一般モード
						if (bu != null && bu.MgrId != Controller.MgrId)
						{
							// The earlier Bu is kept only if it belongs to the current
							// Controller.MgrId. Example: a Bu with MgrId 5 while MgrId is 7 is
							// dropped, and the common Bu is tried.
							bu = null;
						}
					}
				}

				//共通部門
				if (bu == null)
				{
					// The common Bu for the current MgrId is the last default. If it is also null,
					// the overload clears the cells and stores id 0.
					bu = Controller.JournalMasters.GetCommonBu(Controller.MgrId, true);
				}
			}

			//部門の設定
			SetMasterBu(row, drCr, bu, isEnabledBu);
		}

		/// <summary>
		/// Requires a non-null Kmk and throws TormetoArgumentException otherwise. With
		/// Controller.MgrId 0 it returns without touching the row. Otherwise it stores and always
		/// displays the Kmk's initial Bu, or the common Bu when none is found.
		/// </summary>
		private void SetMasterBuForSave(int row, TORMETO.Acc.BusinessEntity.DrCrMode drCr, TORMETO.Acc.BusinessEntity.BEKmk beKmk)
		{
			if (beKmk == null)
			{
				throw new TORMETO.BaseFramework.TormetoArgumentException("科目に null が設定されています。");
			}

			// 初期値設定
			if (Controller.MgrId == 0)
			{
				return;
			}

			// Controller must implement IInitialBuController<JournalMasters> for this cast. GetBu
			// may return null for the resolved id, which triggers the common Bu fallback.
			TORMETO.Acc.BusinessEntity.BEBu beBu = Controller.JournalMasters.GetBu(TORMETO.Acc.ClTools.InitialBuControllerExtention.GetInitialBuId((TORMETO.Acc.ClTools.IInitialBuController<TORMETO.Acc.ClTools.JournalMasters>)Controller, beKmk.Id), true);

			// 共通部門
			if (beBu == null)
			{
				beBu = Controller.JournalMasters.GetCommonBu(Controller.MgrId, true);
			}

			SetMasterBu(row, drCr, beBu, true);
		}

		/// <summary>
		///  入力設定 (部門)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="drCr">借貸区分</param>
		/// <param name="bu">部門エンティティ</param>
		/// <param name="isEnabledBu">部門をセルに表示するか否か</param>
		private void SetMasterBu(int row, TORMETO.Acc.BusinessEntity.DrCrMode drCr, TORMETO.Acc.BusinessEntity.BEBu bu, bool isEnabledBu)
		{
			// isEnabledBu only decides whether a non-null Bu is shown in the cells; its id is
			// stored through SetBuId either way. A null Bu always clears the cells and stores 0.
			// No change mark is raised here.
			TORMETO.Acc.ClTools.IDrCrDefine def = GetDrCrDefine(drCr);
			if (bu != null)
			{
				if (isEnabledBu)
				{
					TableInput.SetCellValue(row, def.BodyBuCodeName, bu.Code);
					if (Controller.DisplaySlipStyle == TORMETO.Acc.ClCommon.DisplaySlipStyle.Name)
						TableInput.SetCellValue(row, def.BodyBuTextName, bu.Name);
				}

				SetBuId(drCr, bu.Id);
			}
			else
			{
				TableInput.SetCellValue(row, def.BodyBuCodeName, string.Empty);
				if (Controller.DisplaySlipStyle == TORMETO.Acc.ClCommon.DisplaySlipStyle.Name)
					TableInput.SetCellValue(row, def.BodyBuTextName, string.Empty);

				SetBuId(drCr, 0);
			}
		}

		/// <summary>
		/// 入力設定 (税区分)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="drCr">借貸区分</param>
		/// <param name="taxClass">税区分エンティティ</param>
		private void SetMasterTaxClass(int row, TORMETO.Acc.BusinessEntity.DrCrMode drCr, TORMETO.Acc.BusinessEntity.BETaxClass taxClass)
		{
			//変更チェック (データの退避)
			int oldTaxClassId = 0;
			// The old id is captured before writing, so BeginChanged fires only on a real change.
			// Example: old 3, new 3 gives no mark; null stores 0.
			if (drCr == TORMETO.Acc.BusinessEntity.DrCrMode.Dr)
			{
				oldTaxClassId = m_BEInputSlip.DataList[row].DrTaxClassId;

				if (taxClass == null)
				{
					TableInput.SetCellValue(row, "DrTaxClassCode", string.Empty);
					TableInput.SetCellValue(row, "DrTaxClassName", string.Empty);
					m_BEInputSlip.DataList[row].DrTaxClassId = 0;
				}
				else
				{
					// Code style writes only the code cell. Name style blanks the code cell and
					// shows the name. Any other style writes no cell, but the id below is still
					// stored.
					switch (Controller.DisplaySlipStyle)
					{
						case TORMETO.Acc.ClCommon.DisplaySlipStyle.Code:
							TableInput.SetCellValue(row, "DrTaxClassCode", taxClass.Code);
							break;

						case TORMETO.Acc.ClCommon.DisplaySlipStyle.Name:
							TableInput.SetCellValue(row, "DrTaxClassCode", string.Empty);
							TableInput.SetCellValue(row, "DrTaxClassName", taxClass.Name);
							break;
					}
					m_BEInputSlip.DataList[row].DrTaxClassId = taxClass.Id;
				}

				//変更チェック
				if (m_BEInputSlip.DataList[row].DrTaxClassId != oldTaxClassId)
				{
					Controller.BeginChanged();
				}
			}
			else if (drCr == TORMETO.Acc.BusinessEntity.DrCrMode.Cr)
			{
				// Mirrors the debit branch with the Cr cells and id. CalcTax then runs for the
				// side after every call, even when nothing changed.
				oldTaxClassId = m_BEInputSlip.DataList[row].CrTaxClassId;

				if (taxClass == null)
				{
					//初期化
					TableInput.SetCellValue(row, "CrTaxClassCode", string.Empty);
					TableInput.SetCellValue(row, "CrTaxClassName", string.Empty);
					m_BEInputSlip.DataList[row].CrTaxClassId = 0;
				}
				else
				{
					switch (Controller.DisplaySlipStyle)
					{
						case TORMETO.Acc.ClCommon.DisplaySlipStyle.Code:
							TableInput.SetCellValue(row, "CrTaxClassCode", taxClass.Code);
							break;

						case TORMETO.Acc.ClCommon.DisplaySlipStyle.Name:
							TableInput.SetCellValue(row, "CrTaxClassCode", string.Empty);
							TableInput.SetCellValue(row, "CrTaxClassName", taxClass.Name);
							break;
					}
					m_BEInputSlip.DataList[row].CrTaxClassId = taxClass.Id;
				}

				//変更チェック
				if (m_BEInputSlip.DataList[row].CrTaxClassId != oldTaxClassId)
				{
					Controller.BeginChanged();
				}
			}

			//金額セル、消費税セルの再計算
			CalcTax(row, drCr);
		}

		/// <summary>
		/// 入力設定 (摘要テキスト)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="remText">摘要テキスト</param>
		private void SetMasterRem(int row, string remText)
		{
			// Convenience overload that always writes the RemText cell.
			SetMasterRem(row, remText, true);
		}

		/// <summary>
		/// 入力設定 (摘要テキスト)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="remText">摘要テキスト</param>
		/// <param name="isSetCellValue">セルに値を設定するか否か</param>
		private void SetMasterRem(int row, string remText, bool isSetCellValue)
		{
            // A null text is normalised to empty, so the cell and Summary never receive null.
            string remStr = (string.IsNullOrEmpty(remText)) ? string.Empty : remText;
			if (isSetCellValue)
			{
				TableInput.SetCellValue(row, "RemText", remStr);
			}
			// The cell gets the full text, but Summary gets the length-adjusted text, so the two
			// can differ for long input.
			m_BEInputSlip.DataList[row].Summary = TORMETO.Acc.ClTools.JournalCommonTools.AdjustRemTextLength(remStr);

			//変更チェック
			if (Controller != null)
			{
				// Marks the slip changed whenever Controller exists, even if the text is
				// identical.
				Controller.BeginChanged();
			}
		}

		/// <summary>
		/// 入力設定 (摘要)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="rem">摘要エンティティ</param>
		private void SetMasterRem(int row, TORMETO.Acc.BusinessEntity.BERem rem)
		{
			// A null rem clears the cell and Summary directly, without the length adjustment.
			if (rem == null)
			{
				TableInput.SetCellValue(row, "RemText", string.Empty);
				m_BEInputSlip.DataList[row].Summary = string.Empty;
			}
			else
			{
				string remString = string.Empty;
				// The result depends on which cell is being edited. From RemCode, rem.Name is
				// appended to the current RemText; e.g. "ABC" plus name "DEF" gives "ABCDEF". From
				// RemText, AdjastRemText combines the input cell state with the name. From any
				// other cell, remString stays empty and RemText is cleared.
				if (TableInput.InputName == "RemCode")
				{
					object currentRemText = TableInput.GetCellValue(row, "RemText");
					string joinedRemText = (currentRemText != null) ? currentRemText.ToString() + rem.Name : rem.Name;

				remString = joinedRemText;
                remString = joinedRemText;
				}
				else if (TableInput.InputName == "RemText")
				{
					// 摘要を調整する。
					remString = TORMETO.Acc.ClCommon.ClTool.AdjastRemText(TableInput.GetInputCellState(), rem.Name);
				}

				// As in the text overload, Summary is stored length-adjusted while the cell shows
				// the unadjusted string.
				TableInput.SetCellValue(row, "RemText", remString);
				m_BEInputSlip.DataList[row].Summary = TORMETO.Acc.ClTools.JournalCommonTools.AdjustRemTextLength(remString);
			}

			//変更チェック
			if (Controller != null)
			{
				Controller.BeginChanged();
			}
		}

		#endregion
		/// <summary>
		/// 入力設定 (金額)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="money">金額(借方貸方同額)</param>
		private void SetMoney(int row, decimal money)
		{
			// Debit and credit always receive the same amount; this grid has a single Money cell
			// for both.
			m_BEInputSlip.DataList[row].DrMoney = money;
			m_BEInputSlip.DataList[row].CrMoney = money;

			// Zero blanks the Money, TaxMoney and TaxCalcMode cells instead of showing 0, while
			// the data tax fields are left untouched. A non-zero amount writes only the Money
			// cell.
			if (money == 0)
			{
				TableInput.SetCellValue(row, "Money", string.Empty);
				TableInput.SetCellValue(row, "TaxMoney", string.Empty);
				TableInput.SetCellValue(row, "TaxCalcMode", string.Empty);
			}
			else
			{
				TableInput.SetCellValue(row, "Money", money);
			}
		}

		/// <summary>
		/// 入力設定 (Number1)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="number1">Number1</param>
		private void SetNumber1(int row, string number1)
		{
			// Writes the cell and data field to the same value; no change mark is raised here.
			TableInput.SetCellValue(row, "Number1", number1);
			m_BEInputSlip.DataList[row].Number1 = number1;
		}

		/// <summary>
		/// 入力設定 (Number2)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="number2">Number2</param>
		private void SetNumber2(int row, string number2)
		{
			// Same as SetNumber1 for the second field.
			TableInput.SetCellValue(row, "Number2", number2);
			m_BEInputSlip.DataList[row].Number2 = number2;
		}

		/// <summary>
		/// データに消費税計算を設定
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="drCr">借貸区分</param>
		/// <param name="taxCalcMode">消費税計算</param>
		private void SetTaxCalcMode(int row, TORMETO.Acc.BusinessEntity.DrCrMode drCr, TORMETO.BaseFramework.TaxCalcMode taxCalcMode)
		{
			// Updates only the data field for one side; no cell is written and no change mark is
			// raised. Other drCr values are ignored.
			if (drCr == TORMETO.Acc.BusinessEntity.DrCrMode.Dr)
			{
				m_BEInputSlip.DataList[row].DrTaxCalcMode = taxCalcMode;
			}
			else if (drCr == TORMETO.Acc.BusinessEntity.DrCrMode.Cr)
			{
				m_BEInputSlip.DataList[row].CrTaxCalcMode = taxCalcMode;
			}
		}

		/// <summary>
		/// 入力設定 (消費税)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="drCr">借貸区分</param>
		/// <param name="taxMoney">消費税</param>
		/// <param name="taxCalcMode">消費税計算(表示記号用)</param>
		private void SetTaxMoney(int row, TORMETO.Acc.BusinessEntity.DrCrMode drCr, decimal taxMoney, TORMETO.BaseFramework.TaxCalcMode taxCalcMode)
		{
			// Stores the amount for one side, then displays whichever side's stored tax has the
			// larger absolute value, with ties taking the credit value. Example: Dr -500 and Cr
			// 300 display -500.
			if (drCr == TORMETO.Acc.BusinessEntity.DrCrMode.Dr)
			{
				m_BEInputSlip.DataList[row].DrTaxMoney = taxMoney;
			}
			else if (drCr == TORMETO.Acc.BusinessEntity.DrCrMode.Cr)
			{
				m_BEInputSlip.DataList[row].CrTaxMoney = taxMoney;
			}

			//"0"保持
			decimal displayTaxMoney = Math.Abs(m_BEInputSlip.DataList[row].DrTaxMoney) > Math.Abs(m_BEInputSlip.DataList[row].CrTaxMoney) ?
				m_BEInputSlip.DataList[row].DrTaxMoney : m_BEInputSlip.DataList[row].CrTaxMoney;

			// When both sides' tax is zero, both tax cells are blanked so that no 0 is shown.
			if (displayTaxMoney == 0)
			{
				//"0"の場合は消費税セルを初期化(表示上の"0"消去)
				TableInput.SetCellValue(row, "TaxMoney", string.Empty);
				TableInput.SetCellValue(row, "TaxCalcMode", string.Empty);
			}
			else
			{
				TableInput.SetCellValue(row, "TaxMoney", displayTaxMoney);

				//計算欄の表示記号
				if (taxCalcMode == TORMETO.BaseFramework.TaxCalcMode.InTax)
				{
					// The mark comes from the taxCalcMode argument, even when the displayed amount
					// came from the other side: "(" for InTax, ">" for OutTax, empty otherwise.
					TableInput.SetCellValue(row, "TaxCalcMode", "(");
				}
				else if (taxCalcMode == TORMETO.BaseFramework.TaxCalcMode.OutTax)
				{
					TableInput.SetCellValue(row, "TaxCalcMode", ">");
				}
				else
				{
					TableInput.SetCellValue(row, "TaxCalcMode", string.Empty);
				}
			}
		}

		#region マスタ存在チェック (コード)
		/// <summary>
		/// 存在チェック (科目コード)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="cellName">セル名</param>
		/// <param name="code">科目コード</param>
		private bool ValidateKmk(int row, string cellName, string code)
		{
			// An empty code is accepted and passes a null Kmk on, so that side is cleared. A
			// non-empty unknown code returns false and leaves the row untouched.
			TORMETO.Acc.BusinessEntity.BEKmk kmk = null;

			// 未入力の場合はチェックしない。
			if ( !string.IsNullOrEmpty( code ) )
			{
				kmk = Controller.JournalMasters.GetKmk( code, true );
				if ( kmk == null )
				{
					return false;
				}
			}

			// GetDrCrMode maps the cell name to the side being set.
			SetMasterKmk( row, GetDrCrMode( cellName ), kmk, true );
			return true;
		}

		/// <summary>
		/// 存在チェック (補助コード)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="cellName">セル名</param>
		/// <param name="code">補助コード</param>
		/// <returns>補助の存在チェック</returns>
		private bool ValidateHojo(int row, string cellName, string code)
		{
			// A Hojo code is checked only against the Kmk already set on that side. With no Kmk
			// (id 0) it fails.
			TORMETO.Acc.BusinessEntity.DrCrMode drCr = GetDrCrMode(cellName);
			int kmkId = GetKmkId(drCr);
			if (kmkId == 0)
			{
				return false;
			}

			//科目取得（ここでNullになるまたはエラーになることはない。）
			TORMETO.Acc.BusinessEntity.BEKmk kmk = Controller.JournalMasters.GetKmk(kmkId, false);

			// Here any HojoType is accepted, whereas ValidateCyu requires HojoType.Hojo. The last
			// argument to SetMasterHojo is false here and true there.
			TORMETO.Acc.BusinessEntity.BEHojo hojo = Controller.JournalMasters.GetHojo(code, kmk.Id);
			if ( hojo == null )
			{
				return false;
			}

			SetMasterHojo( row, drCr, hojo, false );
			return true;
		}

		/// <summary>
		/// 存在チェック (科コード)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="cellName">セル名</param>
		/// <param name="code">科コード</param>
		/// <returns>科の存在チェック</returns>
		private bool ValidateCyu(int row, string cellName, string code)
		{
			TORMETO.Acc.BusinessEntity.DrCrMode drCr = GetDrCrMode(cellName);
			int kmkId = GetKmkId(drCr);
			if (kmkId == 0)
			{
				return false;
			}

			//科目取得（ここでNullになるまたはエラーになることはない。）
			TORMETO.Acc.BusinessEntity.BEKmk kmk = Controller.JournalMasters.GetKmk(kmkId, false);

			TORMETO.Acc.BusinessEntity.BEHojo hojo = Controller.JournalMasters.GetHojo(code, kmk.Id);
			// Only entries of type Hojo under the side's Kmk pass.
			if (hojo == null || hojo.HojoType != TORMETO.Acc.BusinessEntity.HojoType.Hojo)
			{
				return false;
			}

			SetMasterHojo( row, drCr, hojo, true );
			return true;
		}

		/// <summary>
		/// 存在チェック (枝コード)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="cellName">セル名</param>
		/// <param name="code">枝コード</param>
		/// <returns>枝の存在チェック</returns>
		private bool ValidateSho(int row, string cellName, string code)
		{
			TORMETO.Acc.BusinessEntity.DrCrMode drCr = GetDrCrMode(cellName);
			// The side's current Hojo must exist and be of type Hojo before a Sho code can be
			// looked up beneath it.
			int hojoId = GetHojoId(drCr);
			TORMETO.Acc.BusinessEntity.BEHojo hojo = Controller.JournalMasters.GetHojo(hojoId);
			if (hojo == null || hojo.HojoType != TORMETO.Acc.BusinessEntity.HojoType.Hojo)
			{
				return false;
			}

			// The Sho code is searched within that Hojo and must have type Sho. An empty code gets
			// no special case and simply goes to GetSho.
			TORMETO.Acc.BusinessEntity.BEHojo sho = Controller.JournalMasters.GetSho(code, hojo.Id);
			if (sho == null || sho.HojoType != TORMETO.Acc.BusinessEntity.HojoType.Sho)
			{
				return false;
			}

			SetMasterSho(row, drCr, sho);
			return true;
		}

		/// <summary>
		/// 存在チェック (税区分)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="cellName">セル名</param>
		/// <param name="code">税区分コード</param>
		private bool ValidateTaxClass(int row, string cellName, string code)
		{
			// An unknown code returns false and leaves the row unchanged.
			TORMETO.Acc.BusinessEntity.BETaxClass beTaxClass = Controller.JournalMasters.GetTaxClass(code);
			if (beTaxClass == null)
			{
				return false;
			}

			// Any cell name other than "DrTaxClassCode" is treated as the credit side.
			if (cellName == "DrTaxClassCode")
			{
				SetMasterTaxClass(row, TORMETO.Acc.BusinessEntity.DrCrMode.Dr, beTaxClass);
			}
			else
			{
				SetMasterTaxClass(row, TORMETO.Acc.BusinessEntity.DrCrMode.Cr, beTaxClass);
			}

			return true;
		}

		/// <summary>
		/// 存在チェック (担当者コード)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="code">担当者コード</param>
		private bool ValidateMgr(int row, string code)
		{
			// An empty code is accepted and clears the Mgr through SetMasterMgr(null), which also
			// clears Bu when it is managed.
			TORMETO.Acc.BusinessEntity.BEMgr mgr = null;
			// 未入力の場合はチェックしない。
			if ( !string.IsNullOrEmpty( code ) )
			{
				mgr = Controller.JournalMasters.GetMgr( code, true );
				if ( mgr == null )
				{
					return false;
				}
			}

			SetMasterMgr(row, mgr);
			return true;
		}

		/// <summary>
		/// 存在チェック (部門コード)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="cellName">セル名</param>
		/// <param name="code">部門コード</param>
		private bool ValidateBu(int row, string cellName, string code)
		{
			TORMETO.Acc.BusinessEntity.BEBu beBu = null;
			// 未入力の場合はチェックしない。
			if ( !string.IsNullOrEmpty( code ) )
			{
				// The Bu lookup is scoped to the current Controller.MgrId, so a code belonging to
				// another Mgr fails.
				beBu = Controller.JournalMasters.GetBu(code, true, Controller.MgrId);
				if (beBu == null)
				{
					return false;
				}
			}

			// Any other cell name means credit. setDefaultBu is true, so an empty code fills in a
			// default instead of clearing: the earlier Bu, else the common Bu.
			if (cellName == "DrBuCode")
			{
				SetMasterBu(row, TORMETO.Acc.BusinessEntity.DrCrMode.Dr, beBu, true, true);
			}
			else
			{
				SetMasterBu(row, TORMETO.Acc.BusinessEntity.DrCrMode.Cr, beBu, true, true);
			}
			return true;
		}

		/// <summary>
		/// 存在チェック (摘要コード)
		/// </summary>
		/// <param name="row">入力行(1～)</param>
		/// <param name="code">摘要コード</param>
		private bool ValidateRem(int row, string code)
		{
			// Always returns true. An unknown code leaves the row and the change state untouched.
			TORMETO.Acc.BusinessEntity.BERem rem = Controller.JournalMasters.GetRem(code);
			if (rem != null)
			{
				SetMasterRem(row, rem);
			}
			return true;
		}
		#endregion
	}
}
