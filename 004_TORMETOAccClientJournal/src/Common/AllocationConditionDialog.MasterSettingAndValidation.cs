/*
 * Fills in and checks the master entries on row 0 of the allocation dialog's Table, separately for
 * the Dr and Cr sides, and keeps m_BEInputAllocation in step with what is shown. The setters form
 * a chain from Kmk to Hojo or Cyu to Sho. Each setter clears the levels below it, writes the code
 * and name cells and the stored ID, and looks up a tax class. Unless manual setting is on, it
 * passes OnTax a TaxCalcMode taken from the most specific level that has one, then from its
 * parents, then from the company, and it finishes with CalcTax. The Validate methods turn a typed
 * code into a master record, return false when it is missing or of the wrong type, and otherwise
 * call the matching setter. The two reference-dialog close handlers apply the picked entry, may
 * fill in a default Bu and then move focus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 振替設定ダイアログ
    /// </summary>
    /// <typeparam name="T">具体直列ビジネスエンティティ</typeparam>
    public partial class AllocationConditionDialog<T> : TormetoDialog
        where T : class, ICloneable, new()
    {
        /// <summary>
        /// 科目コンポーネント(拡張版)のアイテムを更新する
        /// </summary>
        protected virtual void UpdateKmkDialogExItem()
        {
            // With MgrId 0 the method returns early and the reference dialog keeps the items it
            // already had. Otherwise a Kmk is dropped when any entry in its WindLockList has this
            // MgrId. A Hojo is kept only if its KmkLockType is None and its parent KmkId survived
            // that filter.
            if (m_BEInputAllocation.MgrId == 0) return;

            // 科目を取得する
            List<BEKmk> kmkList = AllocationMasters.GetFilteredKmkList();
            // 登録済みの科目のレコードを削除する
            kmkList = kmkList.FindAll(kmk => { return !kmk.WindLockList.Exists(windLock => { return windLock.MgrId == m_BEInputAllocation.MgrId; }); });
            // 絞込済科目コレクションを生成する
            HashSet<int> filteredKmkSet = new HashSet<int>(kmkList.Select(kmk => { return kmk.Id; }));

            // 補助を取得する
            List<BEHojo> hojoList = m_Controller.HojoList.FindAll(hojo => { return hojo.KmkLockType == MasterLockType.None && filteredKmkSet.Contains(hojo.KmkId); });

            // 一覧化する
            List<BERefEntityEx> itemList = new List<BERefEntityEx>();
            // Kmk entries are added before Hojo entries, so every Kmk comes first in the dialog.
            // For example, with remaining Kmk IDs {10, 11}, a Hojo whose KmkId is 12 is left out
            // because 12 is not in filteredKmkSet.
            itemList.AddRange(RefDialogCommonTools.ConvertKmkToEntityEx(kmkList));
            itemList.AddRange(RefDialogCommonTools.ConvertHojoToEntityEx(hojoList));

            // リストを更新する
            m_RefDialogEx.Items.Clear();
            // Clearing first makes the new list replace the old one instead of adding to it.
            m_RefDialogEx.Items.AddRange(itemList);
        }

        /// <summary>
        /// マスタ情報から科目情報を取得し、表示する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <param name="kmk">科目情報</param>
        /// <param name="setAutoHojo">補助を自動設定するか</param>
        void SetMasterKmk(DrCrMode drCr, BEKmk kmk, bool setAutoHojo)
        {
            // define gives the cell names for the chosen side, so one body serves both sides. The
            // three calls below clear Hojo (which in turn clears Sho), Bu and the tax class before
            // the new Kmk is written, so nothing from the old Kmk stays behind. Each of those
            // calls also runs CalcTax.
            IDrCrDefine define = this.GetDrCrDefine(drCr);

            // 補助情報を未設定にする
            this.SetMasterHojo(drCr, null, false);
            // 部門情報を未設定にする
            this.SetMasterBu(drCr, null, false, this.GetBuEnabled(kmk));
            // 税区分情報を未設定にする
            this.SetMasterTaxClass(drCr, null);

            // A null kmk blanks the Kmk cells and stores ID 0. When manual setting is off, OnTax
            // then runs with KazeiKomi and false as its third argument, not the true used when a
            // Kmk is present.
            if (kmk == null)
            {
                // 科目情報が未設定の場合
                // 科目をクリアする
                Table.SetCellValue(0, define.BodyKmkCodeName, string.Empty);
                Table.SetCellValue(0, define.BodyKmkTextName, string.Empty);
                // プロパティをクリアする
                this.SetKmkId(drCr, 0);

                // 手動設定モード
                if (this.GetIsManualSetting(drCr) == false)
                {
                    // 税区分を再計算する
                    this.OnTax(drCr, TaxCalcMode.KazeiKomi, false);
                }
            }
            else
            {
                // 科目情報が設定済みの場合
                // 科目を表示する
                Table.SetCellValue(0, define.BodyKmkCodeName, kmk.Code);
                Table.SetCellValue(0, define.BodyKmkTextName, kmk.Name);
                // プロパティを更新する
                this.SetKmkId(drCr, kmk.Id);

                // 税区分IDを取得する
                int taxClassId = drCr == DrCrMode.Dr ? kmk.DrTaxClassId : kmk.CrTaxClassId;
                // 税区分を表示する
                BETaxClass taxClass = AllocationMasters.GetTaxClass(taxClassId);
                // The tax class ID comes from DrTaxClassId or CrTaxClassId depending on the side.
                // If GetTaxClass returns null, SetMasterTaxClass clears the tax class instead.
                this.SetMasterTaxClass(drCr, taxClass);

                // 手動設定モード
                if (this.GetIsManualSetting(drCr) == false)
                {
                    // 科目に税計算モードが設定されていれば、それを採用し税区分を展開する
                    if (kmk.TaxCalcMode != TaxCalcMode.None)
                    {
                        // When manual setting is off, the Kmk's own TaxCalcMode is used unless it
                        // is None. In that case the company's mode on the next branch is used
                        // instead.
                        this.OnTax(drCr, kmk.TaxCalcMode, true);
                    }
                    // 科目に税計算モードが設定されていない場合、法人の税計算モードを採用する
                    else
                    {
                        // After this, and whether or not manual setting is on, a Kmk with
                        // HojoCount 1 and setAutoHojo true gets its single Hojo applied with
                        // auto-Sho on. Failing that, a Kmk with CyuCount 1 gets the first Cyu-type
                        // entry from its Hojo list. The HojoCount test comes first when both
                        // counts are 1.
                        this.OnTax(drCr, m_Controller.Comp.TaxCalcMode, true);
                    }
                }

                // 補助を自動設定する場合
                if (kmk.HojoCount == 1 & setAutoHojo == true)
                {
                    // 補助が1件の場合
                    BEHojo hojo = AllocationMasters.GetHojoListByKmkId(kmk.Id)[0];
                    // 補助を自動設定する
                    this.SetMasterHojo(drCr, hojo, true);
                }
                else if (kmk.CyuCount == 1 & setAutoHojo == true)
                {
                    // 中が自動設定
                    BEHojo cyu = AllocationMasters.GetHojoListByKmkId(kmk.Id).FindAll(target => { return target.HojoType == HojoType.Cyu; })[0];
                    // 補助を自動設定する
                    this.SetMasterHojo(drCr, cyu, true);
                }
            }

            // 再計算処理を呼び出す
            this.CalcTax(drCr);
        }

        /// <summary>
        /// マスタ情報から補助情報を取得し、表示する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <param name="hojo">補助情報</param>
        /// <param name="setAutoSho">小処理</param>
        void SetMasterHojo(DrCrMode drCr, BEHojo hojo, bool setAutoSho)
        {
            // Sho is cleared before anything else, because a Sho belongs to the previous Hojo or
            // Cyu.
            IDrCrDefine define = this.GetDrCrDefine(drCr);

            // 小情報を未設定にする
            this.SetMasterSho(drCr, null);

            // Both the Hojo and the Cyu code cells are blanked, because either may have been
            // filled by an earlier call.
            if (hojo == null)
            {
                // 補助情報が未設定の場合
                // 補助をクリアする
                Table.SetCellValue(0, define.BodyHojoCodeName, string.Empty);
                Table.SetCellValue(0, define.BodyCyuCodeName, string.Empty);
                Table.SetCellValue(0, define.BodyHojoTextName, string.Empty);
                // プロパティをクリアする
                this.SetHojoId(drCr, 0);
            }
            else
            {
                // 補助情報が設定済みの場合
                // 補助を表示する
                if (hojo.HojoType == HojoType.Hojo)
                {
                    // 補助の場合
                    Table.SetCellValue(0, define.BodyHojoCodeName, hojo.Code);
                }
                else if (hojo.HojoType == HojoType.Cyu)
                {
                    // 中の場合
                    Table.SetCellValue(0, define.BodyCyuCodeName, hojo.Code);
                }
                // A Hojo-type entry fills only the Hojo code cell and a Cyu-type entry fills only
                // the Cyu code cell. Any other HojoType fills no code cell. The name always goes
                // to the shared text cell.
                Table.SetCellValue(0, define.BodyHojoTextName, hojo.Name);
                // プロパティを更新する
                this.SetHojoId(drCr, hojo.Id);

                // 税区分IDを取得する
                BETaxClass taxClass = AllocationMasters.GetTaxClass(this.GetTaxClassId(hojo, drCr));
                // 税区分を表示する
                this.SetMasterTaxClass(drCr, taxClass);

                // 手動設定モード
                if (this.GetIsManualSetting(drCr) == false)
                {
                    // 補助に税計算モードが設定されていれば、それを採用し税区分を展開する
                    if (hojo.TaxCalcMode != TaxCalcMode.None)
                    {
                        // When manual setting is off, the mode is chosen in this order: the Hojo's
                        // mode, then the mode of the Kmk stored for this side, then the company's
                        // mode. For example, a Hojo with None under a Kmk set to KazeiNuki gives
                        // OnTax KazeiNuki.
                        this.OnTax(drCr, hojo.TaxCalcMode, true);
                    }
                    // 補助に税計算モードが設定されていない場合
                    else
                    {
                        // 科目を取得する
                        BEKmk kmk = AllocationMasters.GetKmk(this.GetKmkId(drCr), false);

                        // 科目がnullでない且つ、科目に税計算モードが設定されていた場合
                        if (kmk != null && kmk.TaxCalcMode != TaxCalcMode.None)
                        {
                            // The Kmk is read back by the ID stored for this side, not passed in.
                            // This lets a Hojo picked alone still inherit from whatever Kmk is
                            // currently set.
                            this.OnTax(drCr, kmk.TaxCalcMode, true);
                        }
                        // 科目がnullの場合、もしくは、科目に税計算モードが設定されていない場合、法人の税計算モードを採用する
                        else
                        {
                            // Whether or not manual setting is on, a Cyu with ShoCount 1 and
                            // setAutoSho true gets its single Sho from GetShoListByCyuId applied.
                            // The CalcTax in SetMasterSho then runs before this method's own final
                            // CalcTax.
                            this.OnTax(drCr, m_Controller.Comp.TaxCalcMode, true);
                        }
                    }
                }

                // 補助が中であり、小が1件の場合
                if (hojo.HojoType == HojoType.Cyu && hojo.ShoCount == 1 && setAutoSho)
                {
                    // 小情報リストを取得する
                    List<BEHojo> shoList = AllocationMasters.GetShoListByCyuId(hojo.Id);

                    // 小を自動設定する
                    this.SetMasterSho(drCr, shoList[0]);
                }
            }

            // 再計算処理を呼び出す
            this.CalcTax(drCr);
        }

        /// <summary>
        /// マスタ情報から小情報を取得し、表示する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <param name="sho">小情報</param>
        void SetMasterSho(DrCrMode drCr, BEHojo sho)
        {
            // Sho is the lowest level, so nothing below it is cleared, unlike the Kmk and Hojo
            // setters.
            IDrCrDefine define = this.GetDrCrDefine(drCr);

            // A null sho blanks both Sho cells and stores ID 0. CalcTax still runs at the end.
            if (sho == null)
            {
                // 小情報が未設定の場合
                // 小をクリアする
                Table.SetCellValue(0, define.BodyShoCodeName, string.Empty);
                Table.SetCellValue(0, define.BodyShoTextName, string.Empty);
                // プロパティをクリアする
                this.SetShoId(drCr, 0);
            }
            else
            {
                // 小を設定済みの場合
                // 小を表示する
                Table.SetCellValue(0, define.BodyShoCodeName, sho.Code);
                // The tax class comes from GetTaxClassId for this Sho and side. A null lookup
                // clears the tax class cells.
                Table.SetCellValue(0, define.BodyShoTextName, sho.Name);
                // プロパティを更新する
                this.SetShoId(drCr, sho.Id);

                // 税区分IDを取得する
                BETaxClass taxClass = AllocationMasters.GetTaxClass(this.GetTaxClassId(sho, drCr));
                // 税区分を表示する
                this.SetMasterTaxClass(drCr, taxClass);

                // 手動設定モード
                if (this.GetIsManualSetting(drCr) == false)
                {
                    // 小に税計算モードが設定されていれば、それを採用し税区分を展開する
                    if (sho.TaxCalcMode != TaxCalcMode.None)
                    {
                        // The fallback chain has four levels: the Sho's mode, then the Cyu found
                        // from the stored Hojo ID, then the stored Kmk, then the company mode read
                        // through m_Controller.XComp.Comp. For example, Sho None, Cyu None and Kmk
                        // TaxStd give TaxStd.
                        this.OnTax(drCr, sho.TaxCalcMode, true);
                    }
                    // 小に税計算モードが設定されていない場合
                    else
                    {
                        // 中を取得する
                        BEHojo cyu = AllocationMasters.GetHojo(this.GetHojoId(drCr));
                        // 中がnullでない且つ、中に税計算モードが設定されていた場合
                        if (cyu != null && cyu.TaxCalcMode != TaxCalcMode.None)
                        {
                            this.OnTax(drCr, cyu.TaxCalcMode, true);
                        }
                        // 中がnullの場合、もしくは、中に税計算モードが設定されていない場合
                        else
                        {
                            // 科目を取得する
                            BEKmk kmk = AllocationMasters.GetKmk(this.GetKmkId(drCr), false);

                            // 科目がnullでない且つ、科目に税計算モードが設定されていた場合
                            if (kmk != null && kmk.TaxCalcMode != TaxCalcMode.None)
                            {
                                this.OnTax(drCr, kmk.TaxCalcMode, true);
                            }
                            // 科目がnullの場合、もしくは、科目に税計算モードが設定されていない場合、法人の税計算モードを採用する
                            else
                            {
                                // This branch is reached when the Cyu and the Kmk are both missing
                                // or both have None.
                                this.OnTax(drCr, m_Controller.XComp.Comp.TaxCalcMode, true);
                            }
                        }
                    }
                }
            }

            // 再計算処理を呼び出す
            this.CalcTax(drCr);
        }

        /// <summary>
        /// マスタ情報から部門情報を取得し、表示する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <param name="bu">部門情報</param>
        void SetMasterBu(DrCrMode drCr, BEBu bu, bool autoBuSetting, bool isBuEnabled)
        {
            // Unlike the other setters, this method does not call CalcTax.
            IDrCrDefine define = this.GetDrCrDefine(drCr);

            // When no Bu is given and autoBuSetting is true, the common Bu for the current MgrId
            // is used instead. Only if that is also null are the Bu fields cleared.
            if (bu == null & autoBuSetting)
            {
                bu = AllocationMasters.GetCommonBu(m_BEInputAllocation.MgrId, true);
            }

            // This covers both a null argument with autoBuSetting false and a failed common-Bu
            // lookup.
            if (bu == null)
            {
                // 部門情報が未設定の場合
                // 部門をクリアする
                Table.SetCellValue(0, define.BodyBuCodeName, string.Empty);
                Table.SetCellValue(0, define.BodyBuTextName, string.Empty);
                // プロパティをクリアする
                this.SetBuId(drCr, 0);
            }
            else
            {
                // 部門情報が設定済みの場合
                if (isBuEnabled)
                {
                    // 部門を表示する
                    Table.SetCellValue(0, define.BodyBuCodeName, bu.Code);
                    // With isBuEnabled false, the Bu ID is still stored but neither cell is
                    // written, so the cells keep their earlier contents.
                    Table.SetCellValue(0, define.BodyBuTextName, bu.Name);
                }
                // プロパティを更新する
                this.SetBuId(drCr, bu.Id);
            }
        }

        /// <summary>
        /// マスタ情報から税区分情報を取得し、表示する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <param name="taxClass">税区分情報</param>
        void SetMasterTaxClass(DrCrMode drCr, BETaxClass taxClass)
        {
            // Callers include all three master setters, which clear it and then reapply it, and
            // the validation and dialog paths that set it directly.
            IDrCrDefine define = this.GetDrCrDefine(drCr);

            // A null taxClass stores ID 0, which later code treats as no tax class for this side.
            if (taxClass == null)
            {
                // 税区分情報が未設定の場合
                // 税区分をクリアする
                Table.SetCellValue(0, define.BodyTaxClassCodeName, string.Empty);
                Table.SetCellValue(0, define.BodyTaxClassTextName, string.Empty);
                // プロパティをクリアする
                this.SetTaxClassId(drCr, 0);
            }
            else
            {
                // 税区分情報が設定済みの場合
                // 税区分を表示する
                Table.SetCellValue(0, define.BodyTaxClassCodeName, string.Empty);
                // Only the name is shown. The code cell is written as empty in this branch as well
                // as in the null branch.
                Table.SetCellValue(0, define.BodyTaxClassTextName, taxClass.Name);
                // プロパティを更新する
                this.SetTaxClassId(drCr, taxClass.Id);
            }

            // 再計算処理を呼び出す
            this.CalcTax(drCr);
        }

        /// <summary>
        /// 摘要情報を取得し、表示する
        /// </summary>
        /// <param name="remText">摘要情報文字列</param>
        void SetMasterRem(string remText)
        {
            // 摘要に値を表示する
            this.SetMasterRem(remText, true);
        }

        /// <summary>
        /// 摘要情報を取得し、表示する
        /// </summary>
        /// <param name="remText">摘要情報文字列</param>
        /// <param name="isSetCellValue">セルに値を設定するか</param>
        void SetMasterRem(string remText, bool isSetCellValue)
        {
            // null値補填
            string remTextTool = string.IsNullOrEmpty(remText) ? string.Empty : remText;

            // Null or empty text becomes string.Empty. The cell is written only when
            // isSetCellValue is true, but JournalSummary is always updated. It gets the
            // AdjustRemTextLength result, so the stored summary can differ from the displayed
            // text.
            if (isSetCellValue)
            {
                // 摘要に値を表示する
                Table.SetCellValue(0, "RemText", remTextTool);
            }
            // プロパティを更新する
            m_BEInputAllocation.JournalSummary = JournalCommonTools.AdjustRemTextLength(remTextTool);
        }

        /// <summary>
        /// 摘要情報を取得し、表示する
        /// </summary>
        /// <param name="rem">摘要情報</param>
        void SetMasterRem(BERem rem)
        {
            // A null rem clears both the RemText cell and JournalSummary.
            if (rem == null)
            {
                // 摘要情報が未設定の場合
                // 摘要をクリアする
                Table.SetCellValue(0, "RemText", string.Empty);
                // プロパティをクリアする
                m_BEInputAllocation.JournalSummary = string.Empty;
            }
            else
            {
                // 摘要情報が設定済みの場合
                // 摘要を表示する
                string adjustedRemText = string.Empty;

                // The result depends on which cell is being edited. On RemCode, rem.Name is
                // appended to the current RemText, so "A" followed by a Rem named "B" gives "AB".
                // On RemText, ClTool.AdjastRemText combines the input cell state with rem.Name. On
                // any other cell adjustedRemText stays empty, so the cell and the summary are
                // cleared.
                if (Table.InputName == "RemCode")
                {
                    // 摘要コードに入力を行っている場合

                    // 摘要欄の入力値を取得する
                    object remTextObject = Table.GetCellValue(0, "RemText");
                    // 摘要欄の入力値を（正式な）文字列型にする
                    string remText = remTextObject != null ? remTextObject.ToString() + rem.Name : rem.Name;

                    // フォーマット変換
                    adjustedRemText = remText;
                }
                else if (Table.InputName == "RemText")
                {
                    // 摘要欄に入力を行っている場合

                    // フォーマット変換
                    adjustedRemText = ClTool.AdjastRemText(Table.GetInputCellState(), rem.Name);
                }
                // 摘要情報を表示する
                Table.SetCellValue(0, "RemText", adjustedRemText);

                // プロパティを更新する
                m_BEInputAllocation.JournalSummary = JournalCommonTools.AdjustRemTextLength(adjustedRemText);
            }
        }

        /// <summary>
        /// 金額を設定する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <param name="money">金額</param>
        void SetMoney(DrCrMode drCr, decimal money)
        {
            // A zero amount blanks the money cell and also both tax cells. A non-zero amount
            // writes only the money cell and leaves the tax cells as they were. The amount is
            // stored on m_BEInputAllocation in both cases, zero included.
            IDrCrDefine define = GetDrCrDefine(drCr);

            // 金額を設定する
            if (money == 0)
            {
                // 金額が修正されていない場合
                Table.SetCellValue(0, define.BodyMoneyName, string.Empty);
                Table.SetCellValue(0, define.BodyTaxMoneyName, string.Empty);
                Table.SetCellValue(0, define.BodyTaxCalcModeName, string.Empty);
            }
            else
            {
                // 金額が修正されている場合
                Table.SetCellValue(0, define.BodyMoneyName, money);
            }

            // プロパティを更新する
            switch (drCr)
            {
                // The cells are written before this switch. So for a DrCrMode other than Dr or Cr,
                // the exception comes after any cell changes.
                case DrCrMode.Dr:
                    {
                        m_BEInputAllocation.DrMoney = money;
                        break;
                    }
                case DrCrMode.Cr:
                    {
                        m_BEInputAllocation.CrMoney = money;
                        break;
                    }
                default:
                    {
                        throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
                    }
            }
        }

        /// <summary>
        /// 税金額を設定する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <param name="taxMoney">税金額</param>
        /// <param name="taxCalcMode">税計算モード</param>
        void SetTaxMoney(DrCrMode drCr, decimal taxMoney, TaxCalcMode taxCalcMode)
        {
            // A zero tax amount blanks the tax amount and mode-mark cells. A non-zero amount
            // writes the amount and a mark chosen from taxCalcMode.
            IDrCrDefine define = GetDrCrDefine(drCr);

            // 金額を設定する
            if (taxMoney == 0)
            {
                // 金額が修正されていない場合
                Table.SetCellValue(0, define.BodyTaxMoneyName, string.Empty);
                Table.SetCellValue(0, define.BodyTaxCalcModeName, string.Empty);
            }
            else
            {
                // 金額が修正されている場合
                Table.SetCellValue(0, define.BodyTaxMoneyName, taxMoney);

                // 税計算モードにより、記号を分岐する
                if (taxCalcMode == TaxCalcMode.KazeiNuki)
                {
                    // KazeiNuki shows "(" and TaxStd shows ">". Every other mode, KazeiKomi
                    // included, leaves the mark cell empty.
                    Table.SetCellValue(0, define.BodyTaxCalcModeName, "(");
                }
                else if (taxCalcMode == TaxCalcMode.TaxStd)
                {
                    Table.SetCellValue(0, define.BodyTaxCalcModeName, ">");
                }
                else
                {
                    Table.SetCellValue(0, define.BodyTaxCalcModeName, string.Empty);
                }
            }

            // プロパティを更新する
            switch (drCr)
            {
                case DrCrMode.Dr:
                    {
                        m_BEInputAllocation.DrTaxMoney = taxMoney;
                        break;
                    }
                case DrCrMode.Cr:
                    {
                        m_BEInputAllocation.CrTaxMoney = taxMoney;
                        break;
                    }
                default:
                    {
                        throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
                    }
            }
        }

        /// <summary>
        /// 科目マスタコード検索実行処理
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="code">コード</param>
        /// <returns>検索成功ならtrue、失敗ならfalse</returns>
        bool ValidateKmk(string cellName, string code)
        {
            // 科目を取得する
            BEKmk kmk = null;
            // An empty code is not an error: kmk stays null, SetMasterKmk clears the side, and
            // true is returned. A code that is not found, or a Kmk whose KmkGroupLevel is not
            // None, returns false and changes nothing.
            if (string.IsNullOrEmpty(code) == false)
            {
                // 抽出
                kmk = AllocationMasters.GetKmk(code, true);
                if (kmk == null || kmk.KmkGroupLevel != KmkGroupLevel.None)
                {
                    return false;
                }
            }

            // 科目を設定する
            SetMasterKmk(GetDrCrMode(cellName), kmk, true);

            // True here means the side was set or cleared. SetMasterKmk runs with setAutoHojo
            // true, so a Kmk with a single Hojo or Cyu gets it filled in.
            return true;
        }

        /// <summary>
        /// 補助マスタコード検索実行処理
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="code">コード</param>
        /// <returns>検索成功ならtrue、失敗ならfalse</returns>
        bool ValidateHojo(string cellName, string code)
        {
            // 科目IDを取得する
            DrCrMode drCr = GetDrCrMode(cellName);
            // A Hojo code can only be resolved under the Kmk already stored for this side. If that
            // Kmk lookup gives null, false is returned. The code is not checked for emptiness
            // before it is passed to GetHojo.
            int kmkId = GetKmkId(drCr);
            BEKmk kmk = AllocationMasters.GetKmk(kmkId, false);
            if (kmk == null)
            {
                return false;
            }

            // コード値を基に、補助情報を取得する
            BEHojo hojo = AllocationMasters.GetHojo(code, kmk.Id);
            // A record that exists but is a Cyu or Sho is rejected here. ValidateCyu handles Cyu
            // codes.
            if (hojo == null || hojo.HojoType != HojoType.Hojo)
            {
                return false;
            }

            // 補助情報を設定する
            SetMasterHojo(drCr, hojo, false);

            return true;
        }

        /// <summary>
        /// 中マスタコード検索実行処理
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="code">コード</param>
        /// <returns>検索成功ならtrue、失敗ならfalse</returns>
        bool ValidateCyu(string cellName, string code)
        {
            // 科目IDを取得する
            DrCrMode drCr = GetDrCrMode(cellName);
            // This works like ValidateHojo but accepts only Cyu-type entries. It passes setAutoSho
            // true, so a Cyu with exactly one Sho gets it filled in.
            int kmkId = GetKmkId(drCr);
            var kmk = AllocationMasters.GetKmk(kmkId, false);
            if (kmk == null)
            {
                return false;
            }

            // コード値を基に、中を取得する
            BEHojo cyu = AllocationMasters.GetHojo(code, kmk.Id);
            if (cyu == null || cyu.HojoType != HojoType.Cyu)
            {
                return false;
            }

            // 中を設定する
            SetMasterHojo(drCr, cyu, true);

            return true;
        }

        /// <summary>
        /// 小マスタコード検索実行処理
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="code">コード</param>
        /// <returns>検索成功ならtrue、失敗ならfalse</returns>
        bool ValidateSho(string cellName, string code)
        {
            // 中IDを取得する
            DrCrMode drCr = GetDrCrMode(cellName);
            // A Sho code needs a Cyu already stored in the side's Hojo ID. A plain Hojo or an
            // unset one returns false.
            int hojoId = GetHojoId(drCr);
            BEHojo hojo = AllocationMasters.GetHojo(hojoId);
            if (hojo == null || hojo.HojoType != HojoType.Cyu)
            {
                return false;
            }

            // コード値を基に、小を取得する
            BEHojo sho = AllocationMasters.GetSho(code, hojo.Id);
            // The Sho is looked up under the stored Cyu's ID, so the same code under a different
            // Cyu is not found.
            if (sho == null || sho.HojoType != HojoType.Sho)
            {
                return false;
            }

            // 小を設定する
            SetMasterSho(drCr, sho);

            return true;
        }

        /// <summary>
        /// 税区分マスタコード検索実行処理
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="code">コード</param>
        /// <returns>検索成功ならtrue、失敗ならfalse</returns>
        bool ValidateTaxClass(string cellName, string code)
        {
            // コード値を基に、税区分を取得する
            BETaxClass taxClass = AllocationMasters.GetTaxClass(code);
            // The tax class needs no parent entry. Any found code is applied to the side taken
            // from cellName.
            if (taxClass == null)
            {
                return false;
            }

            // 税区分を設定する
            SetMasterTaxClass(GetDrCrMode(cellName), taxClass);

            return true;
        }

        /// <summary>
        /// 部門マスタコード検索実行処理
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="code">コード</param>
        /// <returns>検索成功ならtrue、失敗ならfalse</returns>
        bool ValidateBu(string cellName, string code)
        {
            // 部門を取得する
            BEBu bu = null;
            // An empty code leaves bu null. SetMasterBu is then called with autoBuSetting true, so
            // clearing the Bu code brings back the common Bu for the MgrId if one exists.
            if (string.IsNullOrEmpty(code) == false)
            {
                // 抽出
                bu = AllocationMasters.GetBu(code, true, m_BEInputAllocation.MgrId);
                // The lookup is scoped to the current MgrId, so a code that exists only under
                // another MgrId fails.
                if (bu == null)
                {
                    return false;
                }
            }

            // 部門を設定する
            SetMasterBu(GetDrCrMode(cellName), bu, true, true);

            return true;
        }

        /// <summary>
        /// 摘要コード検索実行処理
        /// </summary>
        /// <param name="code">コード</param>
        /// <returns>検索成功ならtrue、失敗ならfalse</returns>
        bool ValidateRem(string code)
        {
            // 摘要情報を取得する
            BERem rem = AllocationMasters.GetRem(code);
            // A code that does not resolve leaves the summary as it was.
            if (rem != null)
            {
                // 摘要情報を設定する
                SetMasterRem(rem);
            }
            // This method returns true whether or not a Rem was found, so callers never see a
            // failure from it.
            return true;
        }

        /// <summary>
        /// 科目科目補助拡張参照ダイアログクローズ時の処理を行う
        /// </summary>
        /// <param name="dialogResult">ダイアログ戻り値</param>
        void RefDialogEntityExClosed(DialogResult dialogResult)
        {
            // The active cell name is read before anything else. It decides the side, the later
            // checks and the focus.
            string cellName = Table.InputName;

            // Cancelling or closing without OK only puts focus back on the cell that opened the
            // dialog.
            if (dialogResult != DialogResult.OK)
            {
                Table.SetCellFocus(0, cellName);
                return;
            }

            // 要素を取得する
            BERefEntityEx refEntity = m_RefDialogEx.SelectedItem;
            // OK with no selected item returns without moving focus.
            if (refEntity == null)
            {
                // 要素がnullの場合は抜ける
                return;
            }

            // 科目、補助、小情報を定義し、nullで初期化する
            BEKmk selectedKmk = null;
            // Each case below fills these variables, and any left null stays null. A Kmk pick sets
            // only selectedKmk, while a Sho pick sets all three.
            BEHojo selectedHojo = null;
            BEHojo selectedSho = null;

            // 変数の短小化
            AllocationMasters tool = AllocationMasters;

            // 参照要素の種類別の処理
            switch (refEntity.EntityType)
            {
                // A Kmk pick looks up only the Kmk by the entity ID.
                case EntityType.Kmk:
                {
                    // 科目の場合

                    // 科目を取得し、格納する
                    selectedKmk = tool.GetKmk(refEntity.Id, false);
                    break;
                }
                // Hojo and Cyu picks are handled alike. The parent Kmk is also fetched from the
                // Hojo's KmkId, so picking a Hojo under a different Kmk switches the Kmk too.
                case EntityType.Hojo:
                case EntityType.Cyu:
                {
                    // 補助もしくは中の場合

                    // 該当する補助を取得し、中に格納する
                    selectedHojo = tool.GetHojo(refEntity.Id);

                    // 選択された補助情報の科目IDから、親科目を取得する
                    // 科目検索から選択した補助が親科目の中の一番上となり科目が変わらないと法人税の税区分に反映しない事象を修正
                    // 渡された科目要素が更新されない不具合修正のため
                    selectedKmk = tool.GetKmk(selectedHojo.KmkId, false);

                    break;
                }
                // A Sho pick rebuilds the whole chain: the Kmk from its KmkId and the Cyu from its
                // CyuId.
                case EntityType.Sho:
                {
                    // 小の場合

                    // 該当する小を取得し、小に格納する
                    selectedSho = tool.GetHojo(refEntity.Id);

                    // 選択された小情報の科目IDから、親科目を取得する
                    selectedKmk = tool.GetKmk(selectedSho.KmkId, false);

                    // 選択された小情報の中IDから、親補助を取得する
                    selectedHojo = tool.GetHojo(selectedSho.CyuId);

                    break;
                }
                // Any other EntityType throws TormetoException before the form is changed.
                default:
                {
                    // 想定外の場合
                    throw new TormetoException("想定していないエンティティタイプが設定されています。");
                }
            }

            // 参照元の貸借区分を取得する
            DrCrMode drCr = GetDrCrMode(cellName);

            // 科目IDを取得する
            int kmkId = GetKmkId(drCr);
            // 補助IDを取得する
            int hojoId = GetHojoId(drCr);
            // 小IDを取得する
            int shoId = GetShoId(drCr);


            // 科目・補助・小のIDがすでにセットされているIDと異なる場合
            if ((refEntity.EntityType == EntityType.Kmk && kmkId != selectedKmk.Id)
                  // 科目検索から選択した補助が親科目の中の一番上となり科目が変わらないと法人税の税区分に反映しない事象を修正
                  || ((refEntity.EntityType == EntityType.Cyu || refEntity.EntityType == EntityType.Hojo)
                        && (kmkId != selectedKmk.Id || hojoId != selectedHojo.Id))
                  || (refEntity.EntityType == EntityType.Sho
                        && (kmkId != selectedKmk.Id || hojoId != selectedHojo.Id || shoId != selectedSho.Id)))
            {
                // This runs only when the pick differs from the IDs already stored for the side.
                // For example, with Kmk 5 and Hojo 7 stored, picking Hojo 8 under Kmk 5 reapplies
                // everything, while picking Hojo 7 again does nothing here. SetMasterKmk clears
                // the lower levels and may auto-fill a lone Hojo or Cyu.
                SetMasterKmk(drCr, selectedKmk, true);

                // For a pure Kmk pick selectedHojo is null, so only the Kmk and its auto-filled
                // children remain.
                if (selectedKmk != null && selectedHojo != null)
                {

                    // 科目に補助が複数ある場合
                    ///// 科目科目補助拡張版より零中小の検索を行った場合、中の補助区分を見る様に修正 /////
                    if (selectedKmk.HojoCount > 1 || selectedKmk.CyuCount > 1)
                    {

                        // 補助を設定する
                        SetMasterHojo(drCr, selectedHojo, true);
                    }

                    // 補助が中の場合
                    // 科目検索から選択した補助が親科目の中の一番上となり科目が変わらないと法人税の税区分に反映しない事象を修正
                    if (selectedHojo.HojoType == HojoType.Cyu && selectedSho != null)
                    {
                        // A Cyu with exactly one Sho already got it from the auto-Sho path in
                        // SetMasterHojo. So the picked Sho is applied explicitly only when the Cyu
                        // has more than one.
                        if (selectedHojo.ShoCount > 1)
                        {
                            // 小IDが使われている場合、小を設定する
                            SetMasterSho(drCr, selectedSho);
                        }
                    }
                }
            }

            // 現在の科目情報を取得する
            BEKmk drKmk = tool.GetKmk(m_BEInputAllocation.DrKmkId, false);
            // Both sides' Kmk are reread from m_BEInputAllocation after the update. The pairing
            // check runs only when a Kmk code cell was the source or the Kmk changed. A failed
            // check shows a message but does not undo the selection.
            BEKmk crKmk = tool.GetKmk(m_BEInputAllocation.CrKmkId, false);

            // 貸借科目の仕訳情報をチェックし、エラーの場合はメッセージを表示する
            if ((cellName == "DrKmkCode" || cellName == "CrKmkCode" || (selectedKmk != null && selectedKmk.Id != kmkId))
                    && !JournalCommonTools.CheckInputJournal(drKmk, crKmk))
            {
                // This is informational only: the method goes on to enable cells and move focus.
                TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", m_ProgramName);
            }

            // セルコントロールを行う
            ControlCellsEnabled();

            // 参照ダイアログで選択した時点での、遷移先情報を取得する
            string nextCellName = GetNextFocusCellNameForRefDialogEx(drCr);

            // When focus would land on a Bu code cell, a default Bu is looked for first. With
            // IsMatchBuCopy on, the Bu of the opposite side is tried first, and the Bu from
            // GetInitialBuId for this side's Kmk and MgrId is the fallback.
            if (nextCellName == "DrBuCode" || nextCellName == "CrBuCode")
            {
                BEBu commonBu = null;
                // 対のセルの部門に入力値がある場合
                if (m_Controller.RefAndInputSetting.IsMatchBuCopy)
                {
                    // 対のセルの部門入力値を取得する
                    commonBu = AllocationMasters.GetBu(GetBuId(drCr == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
                }
                // 対のセルの部門に入力値が無い場合、科目補助部門より取得。
                if (commonBu == null)
                {
                    commonBu = AllocationMasters.GetBu(m_Controller.GetInitialBuId(GetKmkId(drCr), m_BEInputAllocation.MgrId), true);
                }

                if (commonBu != null)
                {
                    // 部門を設定する
                    if (GetBuId(drCr) == 0)
                    {
                        // An existing Bu on this side is never overwritten. Only a side with Bu ID
                        // 0 takes the default.
                        SetMasterBu(drCr, commonBu, false, true);
                    }

                    // 部門選択後のフォーカス移動先を決定する
                    if (drCr == DrCrMode.Dr)
                    {
                        // When a default Bu exists, focus skips the Bu cell. The Dr side moves to
                        // whatever follows DrBuCode, and the Cr side goes straight to CrMoney. If
                        // there is no default, focus stays on the Bu cell.
                        nextCellName = GetNextFocusCellName("DrBuCode", true);
                    }
                    else
                    {
                        nextCellName = "CrMoney";
                    }
                }
            }

            // An empty next cell name, which happens for example when the Kmk was cleared, falls
            // back to Table.NextInputCell from the source cell.
            if (!String.IsNullOrEmpty(nextCellName))
            {
                SetCellFocus(nextCellName);
            }
            else
            {
                // 科目をクリアした場合は科目から補助にフォーカスが移らないので、ここで
                Table.NextInputCell(cellName);
            }
        }

        /// <summary>
        /// 税区分参照ダイアログのクローズ時に実行する処理を行う
        /// </summary>
        /// <param name="dialogResult"></param>
        void RefDialogTaxClassClosed(DialogResult dialogResult)
        {
            // The side is taken from the active cell before the result is checked, so it is ready
            // for the cancel path and for the Bu defaulting.
            string cellName = Table.InputName;
            DrCrMode drCr = GetDrCrMode(cellName);

            if (dialogResult != DialogResult.OK)
            {
                SetCellFocus(cellName);
                return;
            }

            // 要素を取得する
            BETaxClass taxClass = m_RefDialogTax.SelectedItem;
            // OK with no selection returns without moving focus.
            if (taxClass == null)
            {
                // 要素がnullの場合は抜ける
                return;
            }

            // 必要であれば税区分をセットする
            if (cellName == "DrTaxClassCode" || cellName == "CrTaxClassCode")
            {
                // The tax class is set only from a tax class code cell, and only when its ID
                // differs from the stored one. Picking the same class again skips
                // SetMasterTaxClass and its CalcTax.
                if (taxClass.Id != GetTaxClassId(drCr))
                {
                    // 取得した税区分が登録されたものと異なった場合
                    SetMasterTaxClass(drCr, taxClass);
                }
            }

            // 次のフォーカス移動先を取得する
            string nextCellName = GetNextFocusCellName(cellName, true);

            // This uses the same default-Bu logic and focus skipping as the EntityEx handler:
            // opposite side first when IsMatchBuCopy is on, then the initial Bu, and only into a
            // side with no Bu.
            if (nextCellName == "DrBuCode" || nextCellName == "CrBuCode")
            {
                BEBu commonBu = null;
                // 対のセルの部門に入力値がある場合
                if (m_Controller.RefAndInputSetting.IsMatchBuCopy)
                {
                    // 対のセルの部門入力値を取得する
                    commonBu = AllocationMasters.GetBu(GetBuId(drCr == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
                }
                // 対のセルの部門に入力値が無い場合、科目補助部門より取得。
                if (commonBu == null)
                {
                    commonBu = AllocationMasters.GetBu(m_Controller.GetInitialBuId(GetKmkId(drCr), m_BEInputAllocation.MgrId), true);
                }

                if (commonBu != null)
                {
                    // 部門を設定する
                    if (GetBuId(drCr) == 0)
                    {
                        SetMasterBu(drCr, commonBu, false, true);
                    }

                    // 部門選択後のフォーカス移動先を決定する
                    if (drCr == DrCrMode.Dr)
                    {
                        nextCellName = GetNextFocusCellName("DrBuCode", true);
                    }
                    else
                    {
                        nextCellName = "CrMoney";
                    }
                }
            }

            // Cell enabling is refreshed only on this empty-target branch. The EntityEx handler
            // calls ControlCellsEnabled every time.
            if (string.IsNullOrEmpty(nextCellName))
            {
                ControlCellsEnabled();
                // クラス化前： 税区分も空になる旨の案内を行ったため空入力は考えないが、一応ケース分け
                Table.NextInputCell(cellName);
            }
            else
            {
                // 部門に値があった場合、部門にフォーカス
                SetCellFocus(nextCellName);
            }
        }
    }
}
