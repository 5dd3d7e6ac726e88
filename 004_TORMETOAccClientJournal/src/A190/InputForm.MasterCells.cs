/*
 * Keeps the journal grid (Table) and the per-row debit/credit records in m_BEAuto.DataList in
 * step, with DrCrMode choosing the debit or credit columns and fields. The SetMaster and Set
 * methods write the display cells through Table.SetCellValue and store the matching id, money or
 * summary in the same row's record. The Validate methods look a typed code up in
 * Controller.JournalMasters and return false when no master matches; otherwise they pass the found
 * master to the matching setter. GetSelectedEntity and GetOnLineValue fall back to the previous
 * row when the current row lacks a value. Several setters call Controller.BeginChanged when a
 * value changes, some only outside initialization or undo input.
 */
namespace TORMETO.Acc.Client.Journal.A190
{
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.ClCommon;
    using TORMETO.Acc.ClTools;
    using TORMETO.Acc.UIParts;
    using TORMETO.Acc.UIParts.Dialogs;
    using TORMETO.BaseFramework;
    using TORMETO.Controls;
    using TORMETO.UITools;
    using System;
    using System.Linq;

    public partial class InputForm : EntityInputForm
    {
        #region 明細テーブルに値を代入（データのみ）
        // 05.\u3000科目
        #region private void SetMasterSho(int row, DrCrMode drCr, BEHojoSimple sho)
        /// <summary>
        /// 明細テーブルに補助科目を設定する
        /// </summary>
        /// <param name="row">反映する行</param>
        /// <param name="drCr">貸借区分</param>
        /// <param name="sho">補助科目</param>
        private void SetMasterSho(int row, DrCrMode drCr, BEHojoSimple sho)
        {
            // 貸借区分ごとにカラムを分岐
            BETaxClass newTaxClass = null;
            // drCrDefine supplies the code and text column names for the chosen side, so the steps
            // below write the same way for debit and credit.
            IDrCrDefine drCrDefine = null;
            switch (drCr)
            {
                case DrCrMode.Dr:
                    drCrDefine = this.m_DrDefine;
                    break;
                case DrCrMode.Cr:
                    drCrDefine = this.m_CrDefine;
                    break;
                default:
                    // Any DrCrMode other than Dr or Cr is rejected here, before any cell or record
                    // is written.
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
            // 補助科目が空の場合：各カラムの値をクリア
            if (sho == null)
            {
                // A null sho clears the code and text cells and stores id 0, then returns early.
                // On this path the tax class, the tax calculation mode and the change flag are all
                // left untouched.
                this.Table.SetCellValue(row, drCrDefine.BodyShoCodeName, string.Empty);//05.補助科目CＤ
                this.Table.SetCellValue(row, drCrDefine.BodyShoTextName, string.Empty);//01.\u3000補助科目
                this.SetShoId(row, drCr, 0);//05.\u3000補助科目内部ID
                return;
            }

            // The new tax class is the sho's default for the same side: DrTaxClassId for debit,
            // CrTaxClassId for credit.
            if (drCr == DrCrMode.Dr)
            {
                newTaxClass = this.Controller.JournalMasters.GetTaxClass(sho.DrTaxClassId);
            }
            else
            {
                newTaxClass = this.Controller.JournalMasters.GetTaxClass(sho.CrTaxClassId);
            }

            // The change flag is raised only when the stored sho id differs from the incoming one,
            // so re-selecting the same sho does not mark the form changed. This comparison must
            // run before SetShoId overwrites the stored id.
            if (this.GetShoId(row, drCr) != sho.Id)
            {
                this.Controller.BeginChanged();
            }

            this.Table.SetCellValue(row, drCrDefine.BodyShoCodeName, sho.Code);//05.補助科目CＤ
            this.Table.SetCellValue(row, drCrDefine.BodyShoTextName, sho.Name);//01.\u3000補助科目
            this.SetShoId(row, drCr, sho.Id);//05.補助科目内部ID
            // Selecting a sho also replaces the row's tax class with the sho's default.
            // SetMasterTaxClass may raise the change flag again if that id differs.
            this.SetMasterTaxClass(row, drCr, newTaxClass);

            // Unless the user has set the tax calculation mode by hand on this side of the row,
            // the mode is reset to Exclusive. m_TaxCalcModeSettingInfoList is indexed by the same
            // row number as DataList.
            if (drCr == DrCrMode.Dr ? !m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr : !m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr)
            {
                this.ChangeTaxCalcMode(row, drCr, TaxCalcMode.Exclusive, false);
            }

        }
        #endregion

        #region private BERefEntityEx GetSelectedEntity(int row, DrCrMode drCr)
        /// <summary>
        /// 明細テーブルから、REFで選択させるエンティティを取得する
        /// </summary>
        /// <param name="row">抽出する行</param>
        /// <param name="drCr">貸借区分</param>
        private BERefEntityEx GetSelectedEntity(int row, DrCrMode drCr)
        {
            // All three ids are read up front. The search then runs from the most specific level
            // to the least: sho, then hojo or cyu, then kmk. It returns the first master found,
            // and at each level it falls back to the previous row when the current row has no id
            // at that level.
            int kmkId = this.GetKmkId(row, drCr);
            int hojoId = this.GetHojoId(row, drCr);
            int shoId = this.GetShoId(row, drCr);

            #region 05.\u3000補助科目がある場合
            // When a sho id is present, the sho is returned with its Cyu as parent. If the lookup
            // yields null, the search skips the previous-row branch and moves on to the hojo
            // level.
            if (shoId > 0)
            {
                BEHojoSimple hojoSimple = this.Controller.JournalMasters.GetHojoSimple(shoId);
                if (hojoSimple != null)
                {
                    return new BERefEntityEx()
                    {
                        Id = hojoSimple.Id,
                        EntityType = EntityType.Sho,
                        ParentId = hojoSimple.CyuId,
                        ParentEntityType = EntityType.Cyu,
                        Target = hojoSimple,
                    };
                }
            }
            #endregion
            #region 01.\u3000補助科目がない場合
            else
            {
                #region 前行があり、かつ、科目、相手科目が同じの場合、前行の補助科目、中項目を取得
                // The previous row's sho is used only when this row's kmk and hojo are each empty
                // or equal to the previous row's. Example: row 3 holds kmk 10, hojo 0, sho 0 and
                // row 2 holds kmk 10, hojo 20, sho 30; both checks pass and sho 30 is returned.
                if (row > 0)
                {
                    if (kmkId == 0 || kmkId == GetKmkId(row - 1, drCr))
                    {
                        if (hojoId == 0 || hojoId == GetHojoId(row - 1, drCr))
                        {
                            // If the previous row has no sho, the id passed here is 0. Whenever
                            // the lookup returns null, the search continues at the hojo level.
                            BEHojoSimple hojoSimple1 = this.Controller.JournalMasters.GetHojoSimple(this.GetShoId(row - 1, drCr));
                            if (hojoSimple1 != null)
                            {
                                return new BERefEntityEx()
                                {
                                    Id = hojoSimple1.Id,
                                    EntityType = EntityType.Sho,
                                    ParentId = hojoSimple1.CyuId,
                                    ParentEntityType = EntityType.Cyu,
                                    Target = hojoSimple1,
                                };
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion

            #region 05.補助科目、01.\u3000中項目がある場合
            // A hojo id may refer to a Hojo record or a Cyu record. HojoType decides which
            // EntityType is reported, and both report the kmk as parent. Any other HojoType falls
            // through to the kmk level.
            if (hojoId > 0)
            {
                BEHojoSimple hojoSimple = this.Controller.JournalMasters.GetHojoSimple(hojoId);
                if (hojoSimple != null)
                {
                    if (hojoSimple.HojoType == HojoType.Hojo)
                    {
                        return new BERefEntityEx()
                        {
                            Id = hojoSimple.Id,
                            EntityType = EntityType.Hojo,
                            ParentId = hojoSimple.KmkId,
                            ParentEntityType = EntityType.Kmk,
                            Target = hojoSimple,
                        };
                    }
                    #region 8307障害対応　指定した仕訳IDの相手科目➡相手補助科目➡相手中項目の順で補足を行うように修正する
                    else if (hojoSimple.HojoType == HojoType.Cyu)
                    {
                        // A Cyu is reported with the kmk as its parent, the same way as a Hojo.
                        return new BERefEntityEx()
                        {
                            Id = hojoSimple.Id,
                            EntityType = EntityType.Cyu,
                            ParentId = hojoSimple.KmkId,
                            ParentEntityType = EntityType.Kmk,
                            Target = hojoSimple,
                        };
                    }
                    #endregion
                }
            }
            #endregion
            #region 01.\u3000補助科目、01.\u3000中項目がない場合
            else
            {
                #region 前行があり、かつ、科目、相手科目が同じの場合、前行の中項目を取得
                // The previous row's hojo or cyu is taken only when this row's kmk is empty or
                // matches the previous row's. There is no hojo comparison here, since this row has
                // no hojo id.
                if (row > 0)
                {
                    if (kmkId == 0 || kmkId == GetKmkId(row - 1, drCr))
                    {
                        BEHojoSimple hojoSimple1 = this.Controller.JournalMasters.GetHojoSimple(GetHojoId(row - 1, drCr));
                        if (hojoSimple1 != null)
                        {
                            #region 8307障害対応　指定した仕訳IDの相手科目➡相手補助科目➡相手中項目の順で補足を行うように修正する
                            // The HojoType split is the same as for the current row: Hojo and Cyu
                            // are both parented to the kmk, and any other type falls through.
                            if (hojoSimple1.HojoType == HojoType.Hojo)
                            {
                                return new BERefEntityEx()
                                {
                                    Id = hojoSimple1.Id,
                                    EntityType = EntityType.Hojo,
                                    ParentId = hojoSimple1.KmkId,
                                    ParentEntityType = EntityType.Kmk,
                                    Target = hojoSimple1,
                                };
                            }
                            else if (hojoSimple1.HojoType == HojoType.Cyu)
                            {
                                return new BERefEntityEx()
                                {
                                    Id = hojoSimple1.Id,
                                    EntityType = EntityType.Cyu,
                                    ParentId = hojoSimple1.KmkId,
                                    ParentEntityType = EntityType.Kmk,
                                    Target = hojoSimple1,
                                };
                            }
                            #endregion
                        }
                    }
                }
                #endregion
            }
            #endregion

            #region 05.\u3000科目がある場合
            // At the kmk level the result carries ParentId 0 and ParentEntityType Kmk.
            if (kmkId > 0)
            {
                BEKmk kmk = this.Controller.JournalMasters.GetKmk(kmkId, true);
                if (kmk != null)
                {
                    return new BERefEntityEx()
                    {
                        Id = kmk.Id,
                        EntityType = EntityType.Kmk,
                        ParentId = 0,
                        ParentEntityType = EntityType.Kmk,
                        Target = kmk,
                    };
                }
            }
            #endregion
            #region 05.\u3000科目がない場合
            else
            {
                #region 前行があり、かつ、相手科目が同じの場合、前行の科目を取得
                // The previous row's kmk is taken with no comparison, because this row has no kmk
                // of its own. On row 0 nothing is copied.
                if (row > 0)
                {
                    BEKmk kmk = this.Controller.JournalMasters.GetKmk(GetKmkId(row - 1, drCr), true);
                    if (kmk != null)
                    {
                        return new BERefEntityEx()
                        {
                            Id = kmk.Id,
                            EntityType = EntityType.Kmk,
                            ParentId = 0,
                            ParentEntityType = EntityType.Kmk,
                            Target = kmk,
                        };
                    }
                }
                #endregion
            }
            #endregion

            // Reached when no level yields a master; for example, row 0 with every id 0.
            return null;
        }
        #endregion

        #region マスタレコードクラスの代入値

        #region private int GetKmkId(int row, DrCrMode drCr)
        /// <summary>
        /// オンラインオートレコードマスタクラスから、指定した貸借区分の科目マスタIDを取得します。
        /// </summary>
        /// <param name="row">行番号</param>
        /// <param name="drCr">貸借区分</param>
        /// <returns>指定した貸借区分の科目マスタID</returns>
        private int GetKmkId(int row, DrCrMode drCr)
        {
            // Like every id getter and setter below, this indexes DataList directly by row, so row
            // must be a valid index. It throws TormetoArgumentException for any DrCrMode other
            // than Dr or Cr.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return this.m_BEAuto.DataList[row].DrKmkId;
                case DrCrMode.Cr:
                    return this.m_BEAuto.DataList[row].CrKmkId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }
        #endregion

        #region private void SetKmkId(int row, DrCrMode drCr, int kmkId)
        /// <summary>
        /// オンラインオートレコードマスタクラスに指定した貸借区分の科目マスタIDを設定します。
        /// </summary>
        /// <param name="row">行番号</param>
        /// <param name="drCr">貸借区分</param>
        /// <param name="kmkId">科目マスタID</param>
        private void SetKmkId(int row, DrCrMode drCr, int kmkId)
        {
            // Writes only the record field; no grid cell changes and no change flag is raised.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    this.m_BEAuto.DataList[row].DrKmkId = kmkId;
                    break;
                case DrCrMode.Cr:
                    this.m_BEAuto.DataList[row].CrKmkId = kmkId;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }
        #endregion

        #region private int GetHojoId(int row, DrCrMode drCr)
        /// <summary>
        /// オンラインオートレコードマスタクラスから、指定した貸借区分の補助科目マスタIDを取得します。
        /// </summary>
        /// <param name="row">行番号</param>
        /// <param name="drCr">貸借区分</param>
        /// <returns>指定した貸借区分の補助科目マスタID</returns>
        private int GetHojoId(int row, DrCrMode drCr)
        {
            // A hojo id of 0 means the side has no hojo or cyu. GetSelectedEntity and ValidateSho
            // rely on this.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return this.m_BEAuto.DataList[row].DrHojoId;
                case DrCrMode.Cr:
                    return this.m_BEAuto.DataList[row].CrHojoId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }
        #endregion

        #region private void SetHojoId(int row, DrCrMode drCr, int hojoId)
        /// <summary>
        /// オンラインオートレコードマスタクラスに指定した貸借区分の補助科目マスタIDを設定します。
        /// </summary>
        /// <param name="row">行番号</param>
        /// <param name="drCr">貸借区分</param>
        /// <param name="hojoId">補助科目マスタID</param>
        private void SetHojoId(int row, DrCrMode drCr, int hojoId)
        {
            // Writes only the record field; no cell is touched and BeginChanged is not called.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    this.m_BEAuto.DataList[row].DrHojoId = hojoId;
                    break;
                case DrCrMode.Cr:
                    this.m_BEAuto.DataList[row].CrHojoId = hojoId;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }
        #endregion

        #region private int GetShoId(int row, DrCrMode drCr)
        /// <summary>
        /// オンラインオートレコードマスタクラスから、指定した貸借区分の補助科目マスタIDを取得します。
        /// </summary>
        /// <param name="row">行番号</param>
        /// <param name="drCr">貸借区分</param>
        /// <returns>指定した貸借区分の補助科目マスタID</returns>
        private int GetShoId(int row, DrCrMode drCr)
        {
            // A sho id of 0 means no sho on that side. SetMasterSho compares against this value
            // before deciding whether to raise the change flag.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return this.m_BEAuto.DataList[row].DrShoId;
                case DrCrMode.Cr:
                    return this.m_BEAuto.DataList[row].CrShoId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }
        #endregion

        #region private void SetShoId(int row, DrCrMode drCr, int shoId)
        /// <summary>
        /// オンラインオートレコードマスタクラスに指定した貸借区分の補助科目マスタIDを設定します。
        /// </summary>
        /// <param name="row">行番号</param>
        /// <param name="drCr">貸借区分</param>
        /// <param name="shoId">補助科目マスタID</param>
        private void SetShoId(int row, DrCrMode drCr, int shoId)
        {
            // Writes only the record field. SetMasterSho calls this after writing the code and
            // text cells.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    this.m_BEAuto.DataList[row].DrShoId = shoId;
                    break;
                case DrCrMode.Cr:
                    this.m_BEAuto.DataList[row].CrShoId = shoId;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }
        #endregion

        #region private int GetBuId(int row, DrCrMode drCr)
        /// <summary>
        /// オンラインオートレコードマスタクラスから、指定した貸借区分の部門IDを取得します。
        /// </summary>
        /// <param name="row">行番号</param>
        /// <param name="drCr">貸借区分</param>
        /// <returns>指定した貸借区分の部門ID</returns>
        private int GetBuId(int row, DrCrMode drCr)
        {
            // Reads the stored bu id for the side; 0 means no bu.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return this.m_BEAuto.DataList[row].DrBuId;
                case DrCrMode.Cr:
                    return this.m_BEAuto.DataList[row].CrBuId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }
        #endregion

        #region private void SetBuId(int row, DrCrMode drCr, int buId)
        /// <summary>
        /// オンラインオートレコードマスタクラスに指定した貸借区分の部門IDを設定します。
        /// </summary>
        /// <param name="row">行番号</param>
        /// <param name="drCr">貸借区分</param>
        /// <param name="buId">部門ID</param>
        private void SetBuId(int row, DrCrMode drCr, int buId)
        {
            // Writes only the record field. SetMasterBu calls this on both its set and clear
            // paths.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    this.m_BEAuto.DataList[row].DrBuId = buId;
                    break;
                case DrCrMode.Cr:
                    this.m_BEAuto.DataList[row].CrBuId = buId;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }
        #endregion

        #region private void SetMasterBu(int row, DrCrMode drCr, BEBu bu, bool setInitialBu, bool isEnabledBu)
        /// <summary>
        /// 明細テーブルに部門を設定する
        /// </summary>
        /// <param name="row">反映する行</param>
        /// <param name="drCr">貸借区分</param>
        /// <param name="bu">部門</param>
        /// <param name="setInitialBu">初期値をセットするかどうか</param>
        /// <param name="isEnabledBu">部門がアイテムライセンスを超えている場合、falseで呼び出すと<br/>
        /// 部門は未設定となる。Undo時はアイテムライセンスを超えていても、部門を設定しなければならない<br/>
        /// ため、こちらのフラグがfalseになる。</param>
        private void SetMasterBu(int row, DrCrMode drCr, BEBu bu, bool setInitialBu, bool isEnabledBu)
        {
            // drCrDefine gives the bu code and text column names for the side.
            IDrCrDefine drCrDefine = this.GetDrCrDefine(drCr);

            #region 初期値として、前行の部門をセットする
            // 前行コピーを一番後に処理したいため、ここで実際の部門データに貸借に合わせて反映しない
            if (bu == null && setInitialBu)
            {
                // With no bu passed and setInitialBu true, the bu is taken from the previous row's
                // bu code cell. GetOnLineValue returns that cell when the column is DrBuCode or
                // CrBuCode and row is at least 1. On row 0 it returns the null passed in, so no
                // lookup happens.
                if (bu == null)
                {
                    // 前行コピー
                    object preRowDepartCode = this.GetOnLineValue(row, drCrDefine.BodyBuCodeName, null);
                    if (preRowDepartCode != null)
                    {
                        string departCode = preRowDepartCode == null ? string.Empty : preRowDepartCode.ToString();
                        // The code is looked up for the current MgrId. A code with no match leaves
                        // bu null, and the row is then cleared below.
                        bu = this.Controller.JournalMasters.GetBu(departCode, true, Controller.MgrId);
                    }
                }
            }
            #endregion

            #region 部門データに貸借に合わせて反映する
            // 部門データが存在する場合：部門をセットし、キー変更フラグをFalseにする
            if (bu != null)
            {
                // When isEnabledBu is false, the cells are left as they were but the id is still
                // stored. The record then carries the bu while the grid does not show it.
                if (isEnabledBu)
                {
                    this.Table.SetCellValue(row, drCrDefine.BodyBuCodeName, bu.Code);//05.部門CＤ
                    // The name cell is written only in the GENERAL_1 display style; other styles
                    // get the code alone.
                    if (this.DisplayRowCountType == DisplaySlipStyle.GENERAL_1)
                    {
                        this.Table.SetCellValue(row, drCrDefine.BodyBuTextName, bu.Name);//05.部門名称
                    }
                    
                }
                this.SetBuId(row, drCr, bu.Id);
            }
            else
            {
                // No bu, whether passed or copied: both cells are cleared and id 0 is stored,
                // whatever isEnabledBu says.
                this.Table.SetCellValue(row, drCrDefine.BodyBuCodeName, string.Empty);//05.部門CＤ
                if (this.DisplayRowCountType == DisplaySlipStyle.GENERAL_1)
                {
                    this.Table.SetCellValue(row, drCrDefine.BodyBuTextName, string.Empty);//部門名称
                }
                this.SetBuId(row, drCr, 0);
            }
            #endregion
        }
        #endregion

        #region private void SetMasterTaxClass(int row, DrCrMode drCr, BETaxClass taxClass)
        /// <summary>
        /// 明細テーブルに税区分を設定する
        /// </summary>
        /// <param name="row">反映する行</param>
        /// <param name="drCr">貸借区分</param>
        /// <param name="taxClass">税区分</param>
        private void SetMasterTaxClass(int row, DrCrMode drCr, BETaxClass taxClass)
        {
            // taxClassId keeps the old id before it is overwritten, so the change check below can
            // compare the old id with the new one.
            int taxClassId = 0;

            // 借方：税区分マスタ、税区分名称
            if (drCr == DrCrMode.Dr)
            {
                taxClassId = this.m_BEAuto.DataList[row].DrTaxClassId;

                if (taxClass == null)
                {
                    // A null tax class clears both cells and stores id 0.
                    this.Table.SetCellValue(row, "DrTaxClassCode", string.Empty);
                    this.Table.SetCellValue(row, "DrTaxClassName", string.Empty);
                    this.m_BEAuto.DataList[row].DrTaxClassId = 0;
                }
                else
                {
                    // GENERAL_0 shows the code. GENERAL_1 clears the code cell and shows the name.
                    // Any other style writes no cell, but the id below is still stored.
                    switch (this.DisplayRowCountType)
                    {
                        case DisplaySlipStyle.GENERAL_0:
                            this.Table.SetCellValue(row, "DrTaxClassCode", taxClass.Code);
                            break;
                        case DisplaySlipStyle.GENERAL_1:
                            this.Table.SetCellValue(row, "DrTaxClassCode", string.Empty);
                            this.Table.SetCellValue(row, "DrTaxClassName", taxClass.Name);
                            break;
                    }
                    this.m_BEAuto.DataList[row].DrTaxClassId = taxClass.Id;
                }

                /// 税区分変更フラグON
                if (!this.m_IsInitializing && !this.InputUndoState)
                {
                    // BeginChanged fires only for a real id change, and never during
                    // initialization or undo input. Example: old 5 and new 5 raise no flag; old 5
                    // with a null taxClass stores 0 and raises it.
                    if (this.m_BEAuto.DataList[row].DrTaxClassId != taxClassId)
                    {
                        this.Controller.BeginChanged();
                    }
                }
            }
            // 貸方：税区分マスタ、税区分名称
            else if (drCr == DrCrMode.Cr)
            {
                // The credit branch repeats the debit steps with the Cr columns and CrTaxClassId.
                // A DrCrMode other than Dr or Cr changes nothing in this method.
                taxClassId = this.m_BEAuto.DataList[row].CrTaxClassId;

                if (taxClass == null)
                {
                    this.Table.SetCellValue(row, "CrTaxClassCode", string.Empty);
                    this.Table.SetCellValue(row, "CrTaxClassName", string.Empty);
                    this.m_BEAuto.DataList[row].CrTaxClassId = 0;
                }
                else
                {
                    switch (this.DisplayRowCountType)
                    {
                        case DisplaySlipStyle.GENERAL_0:
                            this.Table.SetCellValue(row, "CrTaxClassCode", taxClass.Code);
                            break;
                        case DisplaySlipStyle.GENERAL_1:
                            this.Table.SetCellValue(row, "CrTaxClassCode", string.Empty);
                            this.Table.SetCellValue(row, "CrTaxClassName", taxClass.Name);
                            break;
                    }
                    this.m_BEAuto.DataList[row].CrTaxClassId = taxClass.Id;
                }

                /// 税区分変更フラグON
                if (!this.m_IsInitializing && !this.InputUndoState)
                {
                    if (this.m_BEAuto.DataList[row].CrTaxClassId != taxClassId)
                    {
                        this.Controller.BeginChanged();
                    }
                }
            }
        }
        #endregion

        #region private void SetMasterRem(int row, string remText)
        /// <summary>
        /// 明細テーブルに摘要を設定する
        /// </summary>
        /// <param name="row">反映する行</param>
        /// <param name="remText">摘要文字列</param>
        private void SetMasterRem(int row, string remText)
        {
            // This overload always writes the grid cell as well as the record.
            this.SetMasterRem(row, remText, true);
        }
        #endregion

        #region private void SetMasterRem(int row, string remText, bool isSetCellValue)
        /// <summary>
        /// 明細テーブルに摘要を設定する
        /// </summary>
        /// <param name="row">反映する行</param>
        /// <param name="remText">摘要文字列</param>
        /// <param name="isSetCellValue">セルに値を設定するかどうか</param>
        private void SetMasterRem(int row, string remText, bool isSetCellValue)
        {
            // Null becomes an empty string, so neither the cell nor AdjustRemTextLength receives
            // null from here.
            string aRemText = string.IsNullOrEmpty(remText) ? string.Empty : remText;

            // With isSetCellValue false, only the record's Summary changes and the cell keeps what
            // it shows.
            if (isSetCellValue)
            {
                this.Table.SetCellValue(row, "RemText", aRemText);
            }

            // The record stores the result of AdjustRemTextLength, while the cell keeps aRemText
            // as given.
            this.m_BEAuto.DataList[row].Summary = JournalCommonTools.AdjustRemTextLength(aRemText);

            // BeginChanged is called on every call, even when the text is unchanged, unless
            // Controller is null or undo input is active.
            if (this.Controller != null && !this.InputUndoState)
            {
                this.Controller.BeginChanged();
            }
        }
        #endregion

        #region private void SetMasterRem(int row, BERem rem)
        /// <summary>
        /// 明細テーブルに摘要を設定する
        /// </summary>
        /// <param name="row">反映する行</param>
        /// <param name="rem">摘要</param>
        private void SetMasterRem(int row, BERem rem)
        {
            // A null rem clears the cell and the Summary. The change flag below is still raised.
            if (rem == null)
            {
                this.Table.SetCellValue(row, "RemText", string.Empty);
                this.m_BEAuto.DataList[row].Summary = string.Empty;
            }
            else
            {
                string newValue = string.Empty;
                // How the rem name is applied depends on which cell is being edited. From the code
                // cell, the name is appended to the text already in the row; for example, text "A"
                // and name "B" give "AB". A null text cell yields the name alone.
                if (this.Table.InputName == "RemCode")
                {
                    // 摘要テキストを取得
                    object remText = this.Table.GetCellValue(row, "RemText");
                    string t = remText != null ? remText.ToString() + rem.Name : rem.Name;

                    newValue = t;
                    newValue = t;
                }
                else if (this.Table.InputName == "RemText")
                {
                    // From the text cell, ClTool.AdjastRemText builds the new text from the input
                    // cell state and the rem name.
                    newValue = ClTool.AdjastRemText(this.Table.GetInputCellState(), rem.Name);
                }

                // If InputName is neither RemCode nor RemText, newValue is still empty here, so
                // the cell and Summary are cleared.
                this.Table.SetCellValue(row, "RemText", newValue);

                // 摘要の文字列調整を行う
                this.m_BEAuto.DataList[row].Summary = JournalCommonTools.AdjustRemTextLength(newValue);
            }

            if (this.Controller != null && !this.InputUndoState)
            {
                this.Controller.BeginChanged();
            }
        }
        #endregion

        #region private void SetMoney(int row, DrCrMode drCr, decimal money)
        /// <summary>
        /// 明細テーブルに金額を設定する
        /// </summary>
        /// <param name="row">反映する行</param>
        /// <param name="drCr">貸借区分</param>
        /// <param name="money">金額</param>
        private void SetMoney(int row, DrCrMode drCr, decimal money)
        {
            // 貸借区分ごとにカラムを分岐
            if (drCr == DrCrMode.Dr)
            {
                // Zero is shown as an empty cell, but 0 is still stored in DrMoney; a blank cell
                // and a zero record stand for the same state.
                if (money == 0) //明細の金額部が未入力とする
                {
                    this.Table.SetCellValue(row, "DrMoney", string.Empty);
                }
                else //金額を表示
                {
                    this.Table.SetCellValue(row, "DrMoney", money);
                }

                this.m_BEAuto.DataList[row].DrMoney = money;
            }
            else if (drCr == DrCrMode.Cr)
            {
                // The credit side follows the same rule: a 0 amount gives an empty CrMoney cell
                // while 0 is stored.
                if (money == 0) //明細の金額部が未入力とする
                {
                    this.Table.SetCellValue(row, "CrMoney", string.Empty);
                }
                else //金額を表示
                {
                    this.Table.SetCellValue(row, "CrMoney", money);
                }
                this.m_BEAuto.DataList[row].CrMoney = money;
            }
        }
        #endregion

        #region private void SetNumber1(int row, string number1)
        /// <summary>
        /// 明細テーブルに番号１を設定する
        /// </summary>
        /// <param name="row">反映する行</param>
        /// <param name="number1">番号１</param>
        private void SetNumber1(int row, string number1)
        {
            // The cell and the record get number1 exactly as passed; no change flag is raised.
            this.Table.SetCellValue(row, "Number1", number1);
            this.m_BEAuto.DataList[row].Number1 = number1;
        }
        #endregion

        #region private void SetNumber2(int row, string number2)
        /// <summary>
        /// 明細テーブルに番号2を設定する
        /// </summary>
        /// <param name="row">反映する行</param>
        /// <param name="number2">番号2</param>
        private void SetNumber2(int row, string number2)
        {
            // Number2 is stored the same way as Number1, with no flag raised.
            this.Table.SetCellValue(row, "Number2", number2);
            this.m_BEAuto.DataList[row].Number2 = number2;
        }
        #endregion

        #endregion

        #endregion

        #region Masterチェック

        #region private bool ValidateKmk(int row, string cellName, string code)
        /// <summary>
        /// 科目の入力をチェックする
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="cellName">セル名</param>
        /// <param name="code">科目コード</param>
        /// <returns>科目コードが存在しない場合Falseと返す、それ以外の場合Trueと返す</returns>
        private bool ValidateKmk(int row, string cellName, string code)
        {
            BEKmk kmk = null;
            // An empty code is accepted and passes a null kmk on to SetMasterKmk. Only a non-empty
            // code with no match returns false, and then the row is left untouched.
            if (!string.IsNullOrEmpty(code))
            {
                kmk = this.Controller.JournalMasters.GetKmk(code, true);
                if (kmk == null)
                {
                    return false;
                }
            }

            // Any cellName other than DrKmkCode is treated as the credit side.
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
        #endregion

        #region private bool ValidateHojo(int row, string cellName, string code)
        /// <summary>
        /// 補助の入力をチェックする
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="cellName">セル名</param>
        /// <param name="code">補助コード</param>
        /// <returns>補助コードが存在しない場合Falseと返す、それ以外の場合Trueと返す</returns>
        private bool ValidateHojo(int row, string cellName, string code)
        {
            BEHojoSimple hojoSimple = null;
            if (!string.IsNullOrEmpty(code))
            {
                int kmkId = 0;
                // The hojo code is looked up within the kmk already set on the same side. A
                // non-empty code on a row whose kmk id is 0 fails before any lookup.
                if (cellName == "DrHojoCode")
                {
                    kmkId = this.m_BEAuto.DataList[row].DrKmkId;
                }
                else
                {
                    kmkId = this.m_BEAuto.DataList[row].CrKmkId;
                }
                if (kmkId == 0)
                {
                    return false;
                }

                BEKmk kmk = this.Controller.JournalMasters.GetKmk(kmkId, false);
                // The lookup is by code within the kmk, and no HojoType is checked here, so either
                // a Hojo or a Cyu record can be accepted. ValidateCyu does check the type.
                hojoSimple = this.Controller.JournalMasters.GetHojoSimple(code, kmk.Id);
                if (hojoSimple == null)
                {
                    return false;
                }
            }

            // An empty code passes a null hojo on to SetMasterHojo.
            if (cellName == "DrHojoCode")
            {
                this.SetMasterHojo(row, DrCrMode.Dr, hojoSimple, true);
            }
            else
            {
                this.SetMasterHojo(row, DrCrMode.Cr, hojoSimple, true);
            }

            return true;
        }
        #endregion

        #region private bool ValidateCyu(int row, string cellName, string code)
        /// <summary>
        /// 中項目の入力をチェックする
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="cellName">セル名</param>
        /// <param name="code">中項目コード</param>
        /// <returns>中項目コードが存在しない場合Falseと返す、それ以外の場合Trueと返す</returns>
        private bool ValidateCyu(int row, string cellName, string code)
        {
            // Unlike ValidateKmk and ValidateHojo, an empty code has no separate branch: it goes
            // to the lookup like any other code. The side comes from GetDrCrMode(cellName).
            DrCrMode drCr = this.GetDrCrMode(cellName);
            int kmkId = this.GetKmkId(row, drCr);

            BEKmk kmk = this.Controller.JournalMasters.GetKmk(kmkId, false);
            if (kmk == null)
            {
                return false;
            }

            BEHojoSimple hojoSimple = this.Controller.JournalMasters.GetHojoSimple(code, kmk.Id);
            // A code that matches a record other than a Cyu, such as a plain Hojo, is rejected and
            // the row is left unchanged.
            if (hojoSimple == null || hojoSimple.HojoType != HojoType.Cyu)
            {
                return false;
            }
            this.SetMasterHojo(row, drCr, hojoSimple, true);

            return true;
        }
        #endregion

        #region private bool ValidateSho(int row, string cellName, string code)
        /// <summary>
        /// 補助科目の入力をチェックする
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="cellName">セル名</param>
        /// <param name="code">補助科目コード</param>
        /// <returns>補助科目コードが存在しない場合Falseと返す、それ以外の場合Trueと返す</returns>
        private bool ValidateSho(int row, string cellName, string code)
        {
            DrCrMode drCr = this.GetDrCrMode(cellName);
            // The sho is searched under the row's current hojo id, and that id must refer to a Cyu
            // record. If the side has a plain Hojo or no hojo at all, every sho code fails.
            int hojoId = this.GetHojoId(row, drCr);

            BEHojoSimple hojoSimple = this.Controller.JournalMasters.GetHojoSimple(hojoId);
            if (hojoSimple == null || hojoSimple.HojoType != HojoType.Cyu)
            {
                return false;
            }

            // GetHojoSimpleSho searches by code under the Cyu id, and the result must also have
            // HojoType Sho.
            BEHojoSimple hojoSho = this.Controller.JournalMasters.GetHojoSimpleSho(code, hojoSimple.Id);
            if (hojoSho == null || hojoSho.HojoType != HojoType.Sho)
            {
                return false;
            }
            // SetMasterSho also resets the tax class to the sho's default and, unless it was set
            // by hand, the tax calculation mode.
            this.SetMasterSho(row, drCr, hojoSho);

            return true;
        }
        #endregion

        #region private bool ValidateTaxClass(int row, string cellName, string code)
        /// <summary>
        /// 税区分の入力をチェックする
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="cellName">セル名</param>
        /// <param name="code">税区分コード</param>
        /// <returns>税区分コードが存在しない場合Falseと返す、それ以外の場合Trueと返す</returns>
        private bool ValidateTaxClass(int row, string cellName, string code)
        {
            // There is no empty-code branch: the code goes straight to the lookup, and a failed
            // lookup returns false without touching the row.
            BETaxClass taxClass = this.Controller.JournalMasters.GetTaxClass(code);
            if (taxClass == null)
            {
                return false;
            }

            // Any cellName other than DrTaxClassCode is treated as the credit side.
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
        #endregion

        #region private bool ValidateBu(int row, string cellName, string code)
        /// <summary>
        /// 部門の入力をチェックする
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="cellName">セル名</param>
        /// <param name="code">部門コード</param>
        /// <returns>部門コードが存在しない場合Falseと返す、それ以外の場合Trueと返す</returns>
        private bool ValidateBu(int row, string cellName, string code)
        {
            BEBu bu = null;
            if (!string.IsNullOrEmpty(code))
            {
                bu = this.Controller.JournalMasters.GetBu(code, true, Controller.MgrId);
                if (bu == null)
                {
                    return false;
                }
            }

            // setInitialBu is true here, so an empty code (bu null) makes SetMasterBu copy the
            // previous row's bu when there is one, instead of clearing. isEnabledBu is true, so
            // the cells are written.
            this.SetMasterBu(row, this.GetDrCrMode(cellName), bu, true, true);

            return true;
        }
        #endregion

        #region private bool ValidateRem(int row, string code)
        /// <summary>
        /// 摘要の入力をチェックする
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="code">摘要コード</param>
        /// <returns>摘要コードが存在しない場合Falseと返す、それ以外の場合Trueと返す</returns>
        private bool ValidateRem(int row, string code)
        {
            // Always returns true: an unknown rem code leaves the row as it is instead of failing
            // validation.
            BERem rem = this.Controller.JournalMasters.GetRem(code);
            if (rem != null)
            {
                this.SetMasterRem(row, rem);
            }
            return true;
        }
        #endregion

        #region private bool IsEnableInsertFunction()
        /// <summary>
        /// 差し込みの使用可能を判定する
        /// </summary>
        /// <returns>最終行が未入力の場合Trueを返す、それ以外の場合Falseを返す</returns>
        private bool IsEnableInsertFunction()
        {
            bool isEnable = true;

            // Looks only at the DataList entry at index 998, so DataList must hold at least 999
            // entries. Hojo, sho, bu and tax class ids are not examined, unlike in
            // IsEnableLinePaste.
            int drKmkId = this.m_BEAuto.DataList[998].DrKmkId;
            int crKmkId = this.m_BEAuto.DataList[998].CrKmkId;
            Decimal drMoney = this.m_BEAuto.DataList[998].DrMoney;
            Decimal crMoney = this.m_BEAuto.DataList[998].CrMoney;
            String summary = this.m_BEAuto.DataList[998].Summary;

            // Any non-zero kmk id or money, or a non-empty summary, disables insert. Example:
            // DrMoney 0 and CrMoney 500 give false.
            if (drKmkId != 0
                || crKmkId != 0
                || drMoney != 0
                || crMoney != 0
                || (summary != null && !string.IsNullOrEmpty(summary))
            )
                {
                isEnable = false;
                }

            return isEnable;
        }
        #endregion

        #region private bool IsEnableLinePaste(int row)
        /// <summary>
        /// 行貼付がEnableかどうかを判断する
        /// </summary>
        /// <param name="row">行数</param>
        /// <returns>行が全てブランクの場合Trueを返す、それ以外の場合Falseを返す</returns>
        private bool IsEnableLinePaste(int row)
        {
            // Negative rows and the VIEW label state never allow paste.
            if (row < 0)
            {
                return false;
            }

            if (this.LabelState == LabelStateType.VIEW)
            {
                return false;
            }

            // A row beyond the end of DataList returns false instead of throwing. A row in range
            // must have every id, both money fields and the summary at their empty values; Number1
            // and Number2 are not checked.
            if (0 <= row && row < this.m_BEAuto.DataList.Count)
            {
                // 行の中身が全て初期値の場合は行貼付可能にする
                if (this.m_BEAuto.DataList[row].DrMoney == 0
                    && this.m_BEAuto.DataList[row].CrMoney == 0
                    && this.m_BEAuto.DataList[row].DrKmkId == 0
                    && this.m_BEAuto.DataList[row].CrKmkId == 0
                    && this.m_BEAuto.DataList[row].DrHojoId == 0
                    && this.m_BEAuto.DataList[row].CrHojoId == 0
                    && this.m_BEAuto.DataList[row].DrShoId == 0
                    && this.m_BEAuto.DataList[row].CrShoId == 0
                    && this.m_BEAuto.DataList[row].DrBuId == 0
                    && this.m_BEAuto.DataList[row].CrBuId == 0
                    && this.m_BEAuto.DataList[row].DrTaxClassId == 0
                    && this.m_BEAuto.DataList[row].CrTaxClassId == 0
                    && string.IsNullOrEmpty(this.m_BEAuto.DataList[row].Summary)
                        )
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #endregion

        #region 前行参照用
        /// <summary>
        /// 前行参照用のメソッド
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="cellName">セル名</param>
        /// <param name="newCellValue">入力値</param>
        /// <returns>入力値が空の場合は前行の値、それ以外の場合は入力値</returns>
        private object GetOnLineValue(int row, string cellName, object newCellValue)
        {
            // A non-empty new value is returned unchanged. For null or empty input on a listed
            // column (kmk, hojo, cyu, sho or bu code of either side, or RemText), the previous
            // row's cell value is returned instead.
            object ret = newCellValue;
            if (newCellValue != null && !string.IsNullOrEmpty(newCellValue.ToString()))
            {
                return ret;
            }
            // 前行が実態値を参照
            if (cellName == "DrKmkCode" || cellName == "CrKmkCode")
            {
                // Row 0 has no previous row, so the input is returned as is; this check repeats in
                // every branch below.
                if (row < 1)
                {
                    return ret;
                }
                // The copied value is the raw cell object, which may itself be null or empty.
                // SetMasterBu tests for null before using it.
                ret = this.Table.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "DrHojoCode" || cellName == "CrHojoCode" || cellName == "DrCyuCode" || cellName == "CrCyuCode")
            {
                if (row < 1)
                {
                    return ret;
                }
                ret = this.Table.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "DrShoCode" || cellName == "CrShoCode")
            {
                if (row < 1)
                {
                    return ret;
                }
                ret = this.Table.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "DrBuCode" || cellName == "CrBuCode")
            {
                if (row < 1)
                {
                    return ret;
                }
                ret = this.Table.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "RemText")
            {
                if (row < 1)
                {
                    return ret;
                }
                ret = this.Table.GetCellValue(row - 1, cellName);
            }
            // Column names not listed above reach here with ret still holding the input.
            return ret;
        }
        #endregion

    }
}
