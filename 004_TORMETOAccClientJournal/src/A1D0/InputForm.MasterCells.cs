/*
 * Writes master selections (Kmk, Hojo or Cyu, Sho, Bu, tax class), Rem text, amounts and numbers
 * into one row of the input grid, and copies each value into the matching entry of
 * m_BEReserve.DataList so the grid and the stored row stay in step. The Validate methods look up a
 * typed code through Controller.JournalMasters and return false when the lookup fails; otherwise
 * they pass the found entity to the matching Set method. The setters cascade: SetMasterHojo first
 * clears the Sho, then sets the tax class from the Hojo and may set a Sho on its own, and
 * SetMasterSho sets the tax class again from the Sho. Stored changes are reported through
 * Controller.BeginChanged. GetSelectedEntity reads the stored ids back and, where this row has
 * none, falls back to the previous row.
 */
using System;
using System.Collections.Generic;
using TORMETO.UITools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Acc.ClientProxy;

namespace TORMETO.Acc.Client.Journal.A1D0
{
	public partial class InputForm : EntityInputForm
	{
		#region 入力コントロールに値をセットするメソッド

		/// <summary>
		/// 勘定科目グリッドのセルに値を設定します。
		/// </summary>
		/// <param name="row">行位置</param>
		/// <param name="drCr">借方貸方区分</param>
		/// <param name="hojo">補助科目</param>
		/// <param name="setAutoSho">提要設定フラグ</param>
		private void SetMasterHojo(int row, DrCrMode drCr, BEHojoSimple hojo, bool setAutoSho)
		{
            // Clearing the Sho first drops any Sho chosen under the earlier Hojo before the new
            // Hojo is written. A null Sho empties both Sho cells for the side and sets the Sho id
            // to 0, but does not touch the tax class.
            this.SetMasterSho(row, drCr, null);

            BETaxClass taxClass = null;

			if (drCr == DrCrMode.Dr)
			{
				// A null Hojo empties the Dr Hojo code, Cyu code and text cells and sets DrHojoId
				// to 0. It then returns without changing the tax class or the tax calc mode.
				if (hojo == null)
				{
                    this.Table.SetCellValue(row, "DrHojoCode", string.Empty);
                    this.Table.SetCellValue(row, "DrCyuCode", string.Empty);
                    this.Table.SetCellValue(row, "DrHojoText", string.Empty);
                    this.m_BEReserve.DataList[row].DrHojoId = 0;

					return;
				}

				// The stored id is compared before it is overwritten. Picking the same Hojo again
				// rewrites the cells without calling BeginChanged.
				if (this.m_BEReserve.DataList[row].DrHojoId != hojo.Id)
				{
					this.Controller.BeginChanged();
				}
				// A Hojo-type code goes to DrHojoCode and a Cyu-type code goes to DrCyuCode. The
				// text cell and DrHojoId are written for either type.
				if (hojo.HojoType == HojoType.Hojo)
				{
                    Table.SetCellValue(row, "DrHojoCode", hojo.Code);
				}
				else if (hojo.HojoType == HojoType.Cyu)
				{
                    Table.SetCellValue(row, "DrCyuCode", hojo.Code);
				}
				this.Table.SetCellValue(row, "DrHojoText", hojo.Name);
				this.m_BEReserve.DataList[row].DrHojoId = hojo.Id;

                // The tax class comes from the Hojo's Dr tax class id. SetMasterTaxClass writes it
                // to the cells and to DrTaxClassId, and a null result empties them.
                taxClass = this.Controller.JournalMasters.GetTaxClass(hojo.DrTaxClassId);
                SetMasterTaxClass(row, DrCrMode.Dr, taxClass);

				// 税計算モードを手動設定でないときに、直前の設定で表示を更新
                if (m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr == false)
                {
                    ChangeTaxCalcMode(row, drCr, TaxCalcMode.PreSetting, false);
                }

				// 中科目「一意」の時は自動で提要も入力
				if (hojo.HojoType == HojoType.Cyu && hojo.ShoCount == 1)
				{
					if (setAutoSho)
					{
						List<BEHojoSimple> shoList = this.Controller.JournalMasters.GetHojoSimpleShoListByCyuId(hojo.Id);
                        this.SetMasterSho(row, drCr, shoList[0]);
					}
				}
			}
			else if (drCr == DrCrMode.Cr)
			{
				// The Cr branch matches the Dr branch but uses the Cr cells, CrHojoId and
				// CrTaxClassId. A drCr value other than Dr or Cr writes nothing here, after the
				// Sho has already been cleared.
				if (hojo == null)
				{
                    Table.SetCellValue(row, "CrHojoCode", string.Empty);
                    Table.SetCellValue(row, "CrCyuCode", string.Empty);
                    Table.SetCellValue(row, "CrHojoText", string.Empty);
					this.m_BEReserve.DataList[row].CrHojoId = 0;

					return;
				}

				if (this.m_BEReserve.DataList[row].CrHojoId != hojo.Id)
				{
					this.Controller.BeginChanged();
				}
				if (hojo.HojoType == HojoType.Hojo)
				{
					Table.SetCellValue(row, "CrHojoCode", hojo.Code);
				}
				else if (hojo.HojoType == HojoType.Cyu)
				{
					Table.SetCellValue(row, "CrCyuCode", hojo.Code);
				}
				this.Table.SetCellValue(row, "CrHojoText", hojo.Name);
				this.m_BEReserve.DataList[row].CrHojoId = hojo.Id;

                taxClass = this.Controller.JournalMasters.GetTaxClass(hojo.CrTaxClassId);
                SetMasterTaxClass(row, DrCrMode.Cr, taxClass);

				// 税計算モードを手動設定でないときに、直前の設定で表示を更新
                if (m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr == false)
                {
                    ChangeTaxCalcMode(row, drCr, TaxCalcMode.PreSetting, false);
                }

				// 中科目「一意」の時は自動で提要も入力
				if (hojo.HojoType == HojoType.Cyu && hojo.ShoCount == 1)
				{
					if (setAutoSho)
					{
						List<BEHojoSimple> shoList = this.Controller.JournalMasters.GetHojoSimpleShoListByCyuId(hojo.Id);
                        this.SetMasterSho(row, drCr, shoList[0]);
					}
				}
			}
		}

		/// <summary>
		/// 摘要提要のセルに値を設定します。
		/// </summary>
		/// <param name="row">行位置</param>
		/// <param name="drCr">借方貸方区分</param>
		/// <param name="sho">補助科目</param>
		private void SetMasterSho(int row, DrCrMode drCr, BEHojoSimple sho)
		{
            BETaxClass taxClass = null;
            IDrCrDefine drCrDef;
            
            // drCrDef supplies the cell names for the chosen side. Any other drCr value throws
            // before any cell or id is touched.
            switch (drCr)
            {
                case DrCrMode.Dr: drCrDef = this.m_DrDefine; break;
                case DrCrMode.Cr: drCrDef = this.m_CrDefine; break;
                default: throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }

			// A null Sho empties the code and text cells and sets the stored Sho id to 0. The tax
			// class and the tax calc mode are left as they were.
			if (sho == null)
			{
                Table.SetCellValue(row, drCrDef.BodyShoCodeName, string.Empty);
                Table.SetCellValue(row, drCrDef.BodyShoTextName, string.Empty);
                this.SetShoId(row, drCr, 0);
				return;
			}

			// The Sho carries separate Dr and Cr tax class ids, and the side being set picks which
			// one is used.
			if (drCr == DrCrMode.Dr)
			{
				taxClass = this.Controller.JournalMasters.GetTaxClass(sho.DrTaxClassId);
			}
			else
			{
				taxClass = this.Controller.JournalMasters.GetTaxClass(sho.CrTaxClassId);
			}

            // This check must come before SetShoId below overwrites the stored id. Otherwise every
            // call would look unchanged.
            if (this.GetShoId(row, drCr) != sho.Id)
            {
                this.Controller.BeginChanged();
            }

            Table.SetCellValue(row, drCrDef.BodyShoCodeName, sho.Code);
            Table.SetCellValue(row, drCrDef.BodyShoTextName, sho.Name);
            this.SetShoId(row, drCr, sho.Id);

			// This tax class is applied last in the Hojo, then Sho sequence, so the Sho's tax
			// class wins over the Hojo's.
			this.SetMasterTaxClass(row, drCr, taxClass);

			// 税計算モードを手動設定でないときに、直前の設定で表示を更新
            bool isManualSetting = (drCr == DrCrMode.Dr)
                ? m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr
                : m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr;
            if (isManualSetting == false)
            {
                ChangeTaxCalcMode(row, drCr, TaxCalcMode.PreSetting, false);
            }
		}

        /// <summary>
        /// 指定行の科目に基づいて補助／中科目も考慮した共通URパラメタを返します。
        /// </summary>
        /// <param name="row"></param>
        /// <param name="drCr"></param>
        /// <returns></returns>
        private BERefEntityEx GetSelectedEntity(int row, DrCrMode drCr)
        {
            // The lookup tries the Sho first, then the Hojo or Cyu, then the Kmk, and returns the
            // first entity found. Example: row 3 has Kmk 10, Hojo 0 and Sho 0, and row 2 has Kmk
            // 10 and Sho 40. The Sho step sees shoId 0, Kmk 10 equal to row 2's and Hojo 0, so it
            // returns Sho 40 with its CyuId as parent.
            int kmkId = GetKmkId(row, drCr);
            int hojoId = GetHojoId(row, drCr);
            int shoId = GetShoId(row, drCr);

            // 指定行に提要が指定されていればそれを返す。
            if (shoId > 0)
            {
                BEHojoSimple sho = Controller.JournalMasters.GetHojoSimple(shoId);
                if (sho != null)
                {
                    return new BERefEntityEx()
                    {
                        Id = sho.Id,
                        EntityType = EntityType.Sho,
                        ParentId = sho.CyuId,
                        ParentEntityType = EntityType.Cyu,
                        Target = sho
                    };
                }
            }
            // 行位置が0より大きくて
            else if (row > 0)
            {
                // 科目と補助が指定しないか（し指定している場合は直前列と同じ値で）
                if ((kmkId == 0 || kmkId == GetKmkId(row - 1, drCr)) && (hojoId == 0 || hojoId == GetHojoId(row - 1, drCr)))
                {
                    // 提要がIDで取れて
                    BEHojoSimple sho = Controller.JournalMasters.GetHojoSimple(GetShoId(row - 1, drCr));
                    // When the lookup gives null, the search continues with the Hojo step below.
                    if (sho != null)
                    {
                        // それを返す
                        return new BERefEntityEx()
                        {
                            Id = sho.Id,
                            EntityType = EntityType.Sho,
                            ParentId = sho.CyuId,
                            ParentEntityType = EntityType.Cyu,
                            Target = sho
                        };
                    }
                }
            }

            // 指定行に補助／中科目が指定されていれば
            if (hojoId > 0)
            {
                // A Hojo whose HojoType is neither Hojo nor Cyu matches neither branch and falls
                // through to the Kmk step.
                BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(hojoId);

                if (hojo != null)
                {
                    // 補助か中科目の取得モードを返す
                    if (hojo.HojoType == HojoType.Hojo)
                    {
                        return new BERefEntityEx()
                        {
                            Id = hojo.Id,
                            EntityType = EntityType.Hojo,
                            ParentId = hojo.KmkId,
                            ParentEntityType = EntityType.Kmk,
                            Target = hojo
                        };
                    }
                    else if (hojo.HojoType == HojoType.Cyu)
                    {
                        return new BERefEntityEx()
                        {
                            Id = hojo.Id,
                            EntityType = EntityType.Cyu,
                            ParentId = hojo.KmkId,
                            ParentEntityType = EntityType.Kmk,
                            Target = hojo
                        };
                    }
                }
            }
            // 行位置が0より大きくて
            else if (row > 0)
            {
                // 科目が指定しないか（し指定している場合は直前列と同じ値で）
                if ((kmkId == 0 || kmkId == GetKmkId(row - 1, drCr)))
                {
                    // 前列の補助／中科目が取れて
                    BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(GetHojoId(row - 1, drCr));
                    if (hojo != null)
                    {
                        // 補助か中科目の取得モードを返す
                        if (hojo.HojoType == HojoType.Hojo)
                        {
                            return new BERefEntityEx()
                            {
                                Id = hojo.Id,
                                EntityType = EntityType.Hojo,
                                ParentId = hojo.KmkId,
                                ParentEntityType = EntityType.Kmk,
                                Target = hojo
                            };
                        }
                        else if (hojo.HojoType == HojoType.Cyu)
                        {
                            return new BERefEntityEx()
                            {
                                Id = hojo.Id,
                                EntityType = EntityType.Cyu,
                                ParentId = hojo.KmkId,
                                ParentEntityType = EntityType.Kmk,
                                Target = hojo
                            };
                        }
                    }
                }
            }

            // 指定行に勘定科目が指定されていれば
            if (kmkId > 0)
            {
                // 返す
                BEKmk kmk = Controller.JournalMasters.GetKmk(kmkId, true);

                if (kmk != null)
                {
                    return new BERefEntityEx()
                    {
                        Id = kmk.Id,
                        EntityType = EntityType.Kmk,
                        ParentId = 0,
                        ParentEntityType = EntityType.Kmk,
                        Target = kmk
                    };
                }
            }
            else if (row > 0)
            {
                BEKmk kmk = Controller.JournalMasters.GetKmk(GetKmkId(row - 1, drCr), true);
                if (kmk != null)
                {
                    return new BERefEntityEx()
                    {
                        Id = kmk.Id,
                        EntityType = EntityType.Kmk,
                        ParentId = 0,
                        ParentEntityType = EntityType.Kmk,
                        Target = kmk
                    };
                }
            }

            // Null is returned when no level resolves, for example on row 0 when the Sho, Hojo and
            // Kmk ids are all 0.
            return null;
        }

        /// <summary>
        /// 借方貸方区分から勘定科目のＩＤを取得します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <remarks>借方貸方区分の渡し方が誤っている場合にはエラーが発生します。</remarks>
        private int GetKmkId(int row, DrCrMode drCr)
        {
            // Like the other Get/Set id helpers below, this picks the Dr or Cr field of
            // DataList[row] by side. row must be a valid index into DataList, and any other drCr
            // value throws.
            switch (drCr)
            {
                case DrCrMode.Dr: return this.m_BEReserve.DataList[row].DrKmkId;
                case DrCrMode.Cr: return this.m_BEReserve.DataList[row].CrKmkId;
                default: throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 借方貸方区分から勘定科目のＩＤを設定します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <param name="kmkId">勘定科目ＩＤ</param>
        /// <remarks>借方貸方区分の渡し方が誤っている場合にはエラーが発生します。</remarks>
        private void SetKmkId(int row, DrCrMode drCr, int kmkId)
        {
            // Only the stored id changes here; no grid cell is written and BeginChanged is not
            // called.
            switch (drCr)
            {
                case DrCrMode.Dr: this.m_BEReserve.DataList[row].DrKmkId = kmkId; break;
                case DrCrMode.Cr: this.m_BEReserve.DataList[row].CrKmkId = kmkId; break;
                default: throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 借方貸方区分から補助／中科目のＩＤを取得します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <remarks>借方貸方区分の渡し方が誤っている場合にはエラーが発生します。</remarks>
        private int GetHojoId(int row, DrCrMode drCr)
        {
            // Returns 0 when no Hojo or Cyu is stored for the side.
            switch (drCr)
            {
                case DrCrMode.Dr: return this.m_BEReserve.DataList[row].DrHojoId;
                case DrCrMode.Cr: return this.m_BEReserve.DataList[row].CrHojoId;
                default: throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 借方貸方区分から補助／中科目のＩＤを設定します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <param name="hojoId">補助科目ＩＤ</param>
        /// <remarks>借方貸方区分の渡し方が誤っている場合にはエラーが発生します。</remarks>
        private void SetHojoId(int row, DrCrMode drCr, int hojoId)
        {
            // Only the stored id changes here; the grid cells are left as they are.
            switch (drCr)
            {
                case DrCrMode.Dr: this.m_BEReserve.DataList[row].DrHojoId = hojoId; break;
                case DrCrMode.Cr: this.m_BEReserve.DataList[row].CrHojoId = hojoId; break;
                default: throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 借方貸方区分から摘要／提要のＩＤを取得します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <remarks>借方貸方区分の渡し方が誤っている場合にはエラーが発生します。</remarks>
        private int GetShoId(int row, DrCrMode drCr)
        {
            // GetSelectedEntity and SetMasterSho treat 0 as "no Sho".
            switch (drCr)
            {
                case DrCrMode.Dr: return this.m_BEReserve.DataList[row].DrShoId;
                case DrCrMode.Cr: return this.m_BEReserve.DataList[row].CrShoId;
                default: throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 借方貸方区分から摘要／提要のＩＤを設定します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <param name="shoId">提要ＩＤ</param>
        /// <remarks>借方貸方区分の渡し方が誤っている場合にはエラーが発生します。</remarks>
        private void SetShoId(int row, DrCrMode drCr, int shoId)
        {
            // SetMasterSho passes 0 here when it clears the Sho.
            switch (drCr)
            {
                case DrCrMode.Dr: this.m_BEReserve.DataList[row].DrShoId = shoId; break;
                case DrCrMode.Cr: this.m_BEReserve.DataList[row].CrShoId = shoId; break;
                default: throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 借方貸方区分から部門のＩＤを取得します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <remarks>借方貸方区分の渡し方が誤っている場合にはエラーが発生します。</remarks>
        private int GetBuId(int row, DrCrMode drCr)
        {
            // SetMasterBu keeps this id even when the Bu cells are disabled and not written.
            switch (drCr)
            {
                case DrCrMode.Dr: return this.m_BEReserve.DataList[row].DrBuId;
                case DrCrMode.Cr: return this.m_BEReserve.DataList[row].CrBuId;
                default: throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 借方貸方区分から部門のＩＤを設定します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <param name="buId">部門ＩＤ</param>
        /// <remarks>借方貸方区分の渡し方が誤っている場合にはエラーが発生します。</remarks>
        private void SetBuId(int row, DrCrMode drCr, int buId)
        {
            // Only the stored id changes here; the cells are written by SetMasterBu.
            switch (drCr)
            {
                case DrCrMode.Dr: this.m_BEReserve.DataList[row].DrBuId = buId; break;
                case DrCrMode.Cr: this.m_BEReserve.DataList[row].CrBuId = buId; break;
                default: throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

		/// <summary>
		/// 伝票グリッドの部門のセルに値を設定します。
		/// </summary>
		/// <param name="row">行位置</param>
		/// <param name="drCr">貸借区分</param>
		/// <param name="bu">部門情報</param>
		/// <param name="autoBuSetting">自動設定フラグ</param>
		/// <param name="isEnabledBu">「部門」がDisabled状態かどうか</param>
		private void SetMasterBu(int row, DrCrMode drCr, BEBu bu, bool autoBuSetting, bool isEnabledBu)
		{
            // The side's definition supplies the Bu code and name cell names.
            IDrCrDefine drCrDef = this.GetDrCrDefine(drCr);

			// 部門の自動設定
            if (bu == null && autoBuSetting && bu == null)
			{
                // When no Bu is passed and autoBuSetting is true, this tries to resolve the Bu
                // from the value GetOnLineValue returns for the row's Bu code cell. The lookup is
                // scoped by Controller.MgrId.
                object col2Bu = this.GetOnLineValue(row, drCrDef.BodyBuCodeName, null);
                if (col2Bu != null)
                {
                    string cellText2Bu = (col2Bu == null ? string.Empty : col2Bu.ToString());
                    bu = this.Controller.JournalMasters.GetBu(cellText2Bu, true, this.Controller.MgrId);
                }
			}

			if (bu != null)
			{
                // The cells are written only when isEnabledBu is true, but the Bu id is stored
                // either way. The name cell is written only in FullRow display.
                if (isEnabledBu)
                {
                    Table.SetCellValue(row, drCrDef.BodyBuCodeName, bu.Code);
                    if (DisplayRowCountType == DisplaySlipStyle.FullRow)
                    {
                        Table.SetCellValue(row, drCrDef.BodyBuTextName, bu.Name);
                    }
                }
                this.SetBuId(row, drCr, bu.Id);
				return;
			}

			// セルに空値を出力しこれまでのコードキャッシュもカットする。
            Table.SetCellValue(row, drCrDef.BodyBuCodeName, string.Empty);
            if (DisplayRowCountType == DisplaySlipStyle.FullRow)
            {
                Table.SetCellValue(row, drCrDef.BodyBuTextName, string.Empty);
            }
            this.SetBuId(row, drCr, 0);
		}

		/// <summary>
		/// 伝票グリッドの借方貸方区分の内容に、指定の情報を反映させます。
		/// </summary>
		/// <param name="row">行位置</param>
		/// <param name="drCr">借方貸方区分</param>
		/// <param name="taxClass">税区分</param>
		private void SetMasterTaxClass(int row, DrCrMode drCr, BETaxClass taxClass)
		{
            // The old id is captured before it is overwritten, so BeginChanged fires only on a
            // real change.
            int oldClassId = 0;

			if (drCr == DrCrMode.Dr)
			{
				oldClassId = this.m_BEReserve.DataList[row].DrTaxClassId;
				if (taxClass == null)
				{
                    Table.SetCellValue(row, "DrTaxClassCode", string.Empty);
                    Table.SetCellValue(row, "DrTaxClassName", string.Empty);
					this.m_BEReserve.DataList[row].DrTaxClassId = 0;
				}
				else
				{
					// [22372]借方画面表示項目の表示状態が「１行表示」の場合、税区分名称は出力しない。
					switch (DisplayRowCountType)
					{
						case DisplaySlipStyle.OlineOnly:
							Table.SetCellValue(row, "DrTaxClassCode", taxClass.Code);
							break;
						case DisplaySlipStyle.FullRow:
							Table.SetCellValue(row, "DrTaxClassCode", string.Empty);
							Table.SetCellValue(row, "DrTaxClassName", taxClass.Name);
							break;
					}

					this.m_BEReserve.DataList[row].DrTaxClassId = taxClass.Id;
				}

                // BeginChanged is skipped while initializing or in undo state, and when the id is
                // unchanged. For example, old 5 and new 5 gives no change, while old 0 and new 5
                // marks the form changed.
                if (!m_IsInitializing && !this.InputUndoState && this.m_BEReserve.DataList[row].DrTaxClassId != oldClassId)
                {
					this.Controller.BeginChanged();
                }
			}
			else if (drCr == DrCrMode.Cr)
			{
				oldClassId = this.m_BEReserve.DataList[row].CrTaxClassId;
				if (taxClass == null)
				{
					Table.SetCellValue(row, "CrTaxClassCode", string.Empty);
					Table.SetCellValue(row, "CrTaxClassName", string.Empty);
					this.m_BEReserve.DataList[row].CrTaxClassId = 0;
				}
				else
				{
					// [22372]貸方画面表示項目の表示状態が「１行表示」の場合、税区分の名称は出力しない。
					switch (DisplayRowCountType)
					{
						case DisplaySlipStyle.OlineOnly:
							Table.SetCellValue(row, "CrTaxClassCode", taxClass.Code);
							break;
						case DisplaySlipStyle.FullRow:
							Table.SetCellValue(row, "CrTaxClassCode", string.Empty);
							Table.SetCellValue(row, "CrTaxClassName", taxClass.Name);
							break;
					}

					this.m_BEReserve.DataList[row].CrTaxClassId = taxClass.Id;
				}

                // The Cr side follows the same rule as the Dr side for deciding when the form
                // counts as changed.
                if (!m_IsInitializing && !this.InputUndoState && this.m_BEReserve.DataList[row].CrTaxClassId != oldClassId)
                {
                    this.Controller.BeginChanged();
                }
			}
		}
        /// <summary>
        /// 摘要のセルに値を設定します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="remText">摘要テキスト</param>
        private void SetMasterRem(int row, string remText)
        {
            // This overload always writes the RemText cell as well as Summary.
            SetMasterRem(row, remText, true);
        }
        /// <summary>
        /// 摘要のセルに値を設定します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="remText">摘要テキスト</param>
        /// <param name="isSetCellValue">控テーブルのセル設定フラグ</param>
        private void SetMasterRem(int row, string remText, bool isSetCellValue)
        {
            // Null becomes an empty string, so the cell and Summary never receive null.
            string reaRemText = string.IsNullOrEmpty(remText) ? string.Empty : remText;

            // Passing false updates only Summary and leaves the RemText cell as it is.
            if (isSetCellValue)
            {
                Table.SetCellValue(row, "RemText", reaRemText);
            }
            // Summary stores the text after AdjustRemTextLength, while the cell keeps the
            // unadjusted text, so the two can differ.
            m_BEReserve.DataList[row].Summary = JournalCommonTools.AdjustRemTextLength(reaRemText); // [21776] 摘要が39桁になるように桁調整（桁あふれを続きセル表示して対応、２行表示）

            // BeginChanged is called on every call outside undo state, without comparing the old
            // text. A null Controller skips the call.
            if (this.Controller != null && !this.InputUndoState)
            {
                this.Controller.BeginChanged();
            }
        }
        /// <summary>
        /// 摘要のセルに値を設定します。（補足情報コントロール表示用に指定の情報を反映させます。）
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="rem">摘要</param>
        private void SetMasterRem(int row, BERem rem)
        {
            // A null Rem empties both the cell and Summary without any length adjustment.
            if (rem == null)
            {
                Table.SetCellValue(row, "RemText", string.Empty);
                m_BEReserve.DataList[row].Summary = string.Empty;
            }
            else
            {
                string insertRemText = string.Empty;
                // The result depends on which cell is being edited. For RemCode, rem.Name is
                // appended to the existing RemText, so "ABC" plus "Fee" gives "ABCFee". For
                // RemText, the name is merged with the input cell state through
                // ClTool.AdjastRemText. For any other cell, insertRemText stays empty and the cell
                // is emptied.
                if (Table.InputName == "RemCode")
                {
                    object remText1 = Table.GetCellValue(row, "RemText");
                    var remaksRemText = remText1 != null ? (remText1.ToString() + rem.Name) : rem.Name;
                    insertRemText = remaksRemText;
                }
                else if (Table.InputName == "RemText")
                {
                    insertRemText = ClTool.AdjastRemText(Table.GetInputCellState(), rem.Name);
                }

                // The cell gets the unadjusted text and Summary gets the length-adjusted text, as
                // in the string overload.
                Table.SetCellValue(row, "RemText", insertRemText);
                m_BEReserve.DataList[row].Summary = JournalCommonTools.AdjustRemTextLength(insertRemText); // [21776] 摘要が39桁になるように桁調整（桁あふれを続きセル表示して対応、２行表示）
            }

            if (this.Controller != null && !this.InputUndoState)
            {
                this.Controller.BeginChanged();
            }
        }

		/// <summary>
		/// 貸借の金額のセルに値を設定します。
		/// </summary>
		/// <param name="row">行位置</param>
		/// <param name="drCr">借方貸方区分</param>
		/// <param name="money">金額</param>
		private void SetMoney(int row, DrCrMode drCr, Decimal money)
		{
            // A zero amount shows as an empty cell but is stored as 0. This method never calls
            // BeginChanged, and a drCr other than Dr or Cr writes nothing.
            if (drCr == DrCrMode.Dr)
            {
                if (money == 0)
                {
                    Table.SetCellValue(row, "DrMoney", string.Empty);
                }
                else
                {
                    Table.SetCellValue(row, "DrMoney", money);
                }
                this.m_BEReserve.DataList[row].DrMoney = money;
            }
            else if (drCr == DrCrMode.Cr)
            {
                if (money == 0)
                {
                    Table.SetCellValue(row, "CrMoney", string.Empty);
                }
                else
                {
                    Table.SetCellValue(row, "CrMoney", money);
                }
                this.m_BEReserve.DataList[row].CrMoney = money;
            }
		}
		
		/// <summary>
		/// 番号１のセルに値を設定します。
		/// </summary>
		/// <param name="row">行位置</param>
		/// <param name="number1">番号１</param>
		private void SetNumber1(int row, string number1)
		{
			// The value is written to the cell and stored exactly as given, with no trimming or
			// empty-string handling.
			Table.SetCellValue(row, "Number1", number1);
			this.m_BEReserve.DataList[row].Number1 = number1;
		}

		/// <summary>
		/// 番号２のセルに値を設定します。
		/// </summary>
		/// <param name="row">行位置</param>
		/// <param name="number2">番号２</param>
		private void SetNumber2(int row, string number2)
		{
			// Written to the cell and stored exactly as given, like Number1.
			Table.SetCellValue(row, "Number2", number2);
			this.m_BEReserve.DataList[row].Number2 = number2;
		}
        #endregion

        #region バリデータ

        /// <summary>
        /// 勘定科目の内容を検査します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="cellName">借方貸方区分</param>
        /// <param name="code">勘定科目コード</param>
        /// <returns>検査結果</returns>
        private bool ValidateKmk(int row, string cellName, string code)
        {
            // An empty code is valid and passes a null Kmk on. A non-empty code that cannot be
            // found returns false and leaves the row untouched.
            BEKmk kmk = null;
            // ゼロありで検索する
            if (!string.IsNullOrEmpty(code))
            {
                kmk = this.Controller.JournalMasters.GetKmk(code, true);
                if (kmk == null)
                {

                    return false;
                }
            }

            // Any cellName other than "DrKmkCode" is treated as the Cr side.
            if (cellName == "DrKmkCode")
            {
                this.SetMasterKmk(row, DrCrMode.Dr, kmk, true);
            }
            else
            {
                this.SetMasterKmk(row, DrCrMode.Cr, kmk, true);
            }

            return true;
        }

        /// <summary>
        /// 補助科目／中科目の内容を検査します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="cellName">借方貸方区分</param>
        /// <param name="code">補助科目コード</param>
        /// <returns>検査結果</returns>
        private bool ValidateHojo(int row, string cellName, string code)
        {
            BEHojoSimple hojo = null;

            // ゼロありで検索する
            if (!string.IsNullOrEmpty(code))
            {
                // A Hojo code is looked up only within the row's Kmk, so a missing Kmk (id 0)
                // fails the check.
                int kmkId = 0;
                if (cellName == "DrHojoCode")
                {
                    kmkId = this.m_BEReserve.DataList[row].DrKmkId;
                }
                else
                {
                    kmkId = this.m_BEReserve.DataList[row].CrKmkId;
                }
                if (kmkId == 0)
                {
                    return false;
                }

                BEKmk kmk = this.Controller.JournalMasters.GetKmk(kmkId, false);

                hojo = this.Controller.JournalMasters.GetHojoSimple(code, kmk.Id);
                if (hojo == null)
                {
                    return false;
                }
            }

            // An empty code passes null, which clears the Hojo and Cyu cells. Any cellName other
            // than "DrHojoCode" is treated as Cr.
            if (cellName == "DrHojoCode")
            {
                this.SetMasterHojo(row, DrCrMode.Dr, hojo, true);
            }
            else
            {
                this.SetMasterHojo(row, DrCrMode.Cr, hojo, true);
            }

            return true;
        }

        /// <summary>
        /// 中科目の内容を検査します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="cellName">借方貸方区分</param>
        /// <param name="code">補助科目コード</param>
        /// <returns>検査結果</returns>
        private bool ValidateCyu(int row, string cellName, string code)
        {
            // There is no empty-code shortcut here. A row with no findable Kmk fails, and the code
            // must resolve to a Cyu-type entry under that Kmk.
            DrCrMode drCr = this.GetDrCrMode(cellName);
            int kmkId = this.GetKmkId(row, drCr);

            BEKmk kmk = this.Controller.JournalMasters.GetKmk(kmkId, false);
            if (kmk == null)
            {
                return false;
            }

            BEHojoSimple cyu = this.Controller.JournalMasters.GetHojoSimple(code, kmk.Id);
            if (cyu == null || cyu.HojoType != HojoType.Cyu)
            {
                return false;
            }

            // セルへの反映
            this.SetMasterHojo(row, drCr, cyu, true);

            return true;
        }

        /// <summary>
        /// 摘要提要の内容を検査します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="cellName">借方貸方区分</param>
        /// <param name="code">補助科目コード</param>
        /// <returns>検査結果</returns>
        private bool ValidateSho(int row, string cellName, string code)
        {
            // A Sho is looked up under the row's current Cyu, so the stored Hojo id must refer to
            // a Cyu-type entry.
            DrCrMode drCr = this.GetDrCrMode(cellName);
            int hojoId = this.GetHojoId(row, drCr);

            BEHojoSimple cyu = this.Controller.JournalMasters.GetHojoSimple(hojoId);
            if (cyu == null || cyu.HojoType != HojoType.Cyu)
            {
                return false;
            }

            // The result must also be of Sho type; any other type fails the check without changing
            // the row.
            BEHojoSimple sho = this.Controller.JournalMasters.GetHojoSimpleSho(code, cyu.Id);
            if (sho == null || sho.HojoType != HojoType.Sho)
            {
                return false;
            }

            // セルへの設定
            this.SetMasterSho(row, drCr, sho);

            return true;
        }
        /// <summary>
        /// 税区分の内容を検査します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="cellName">借方貸方区分</param>
        /// <param name="code">補助科目コード</param>
        /// <returns>検査結果</returns>
        private bool ValidateTaxClass(int row, string cellName, string code)
        {
            // A code is looked up as given, and any failed lookup returns false with the row
            // unchanged.
            BETaxClass taxClass = this.Controller.JournalMasters.GetTaxClass(code);
            if (taxClass == null)
            {
                return false;
            }

            // Any cellName other than "DrTaxClassCode" is treated as the Cr side.
            if (cellName == "DrTaxClassCode")
            {
                this.SetMasterTaxClass(row, DrCrMode.Dr, taxClass);
            }
            else
            {
                this.SetMasterTaxClass(row, DrCrMode.Cr, taxClass);
            }

            return true;
        }

        /// <summary>
        /// 部門コードの内容を検査します。
		/// </summary>
		/// <param name="row">行位置</param>
		/// <param name="cellName">借方貸方区分</param>
        /// <param name="code">補助科目コード</param>
		/// <returns>検査結果</returns>
		private bool ValidateBu(int row, string cellName, string code)
        {
            BEBu bu = null;

            // An empty code passes a null Bu. Because autoBuSetting is true, SetMasterBu then
            // tries to resolve the Bu from the row's Bu code cell before clearing it.
            if (!string.IsNullOrEmpty(code))
            {
                bu = this.Controller.JournalMasters.GetBu(code, true, this.Controller.MgrId);
                if (bu == null)
                {
                    return false;
                }
            }

            // The side comes from GetDrCrMode, and isEnabledBu is true, so the cells are always
            // written.
            this.SetMasterBu(row, this.GetDrCrMode(cellName), bu, true, true);

            return true;
        }

        /// <summary>
        /// 摘要の内容を検査します。
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="code">摘要コード</param>
        /// <returns>検査結果</returns>
        private bool ValidateRem(int row, string code)
        {
            // This check always returns true. An unknown code leaves the row's Rem text and
            // Summary as they were.
            BERem rem = this.Controller.JournalMasters.GetRem(code);
            if (rem != null)
            {
                this.SetMasterRem(row, rem);
            }

            return true;
        }

		#endregion
    }
}
