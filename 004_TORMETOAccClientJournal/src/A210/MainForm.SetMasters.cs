/*
 * These methods write master selections and entered values into one row of the grid (Table) and
 * into the matching slip record (m_BEInputSlip.DataList[row]) together, for either the debit or
 * the credit side. Choosing a sub-account first clears the small account, then resolves the tax
 * class for the slip date and for invoices, and may also switch the opposite side's tax class. The
 * tax calculation mode is taken from the first of small account, sub-account, account and company
 * that is not "follow account", unless the row's side was set by hand. SetMasterTaxClass recolours
 * the cells, and it and the other setters end by calling CalcTax, so amounts follow every master
 * change. Controller.BeginChanged is called mostly only when a stored id really differs.
 */
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.ClientTemplates;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Controls;
using static TORMETO.Acc.ClCommon.AccColors;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 入出金伝票入力のＵＩクラス
    /// </summary>
    /// <remarks>
    /// 入出金伝票入力のＵＩクラスを実装します。<br/>
    /// </remarks>
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm, IWin32Window
    {
        /// <summary>
        /// 補助科目をテーブルの該当行と伝票データにセットする。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <param name="hojo">補助科目</param>
        /// <param name="setAutoSho">小科目を自動でセットするかどうか</param>
        /// <remarks>補助科目に合わせて税区分と消費税計算方式もセットする。</remarks>
        private void SetMasterHojo(int row, DrCrMode drCr, BEHojo hojo, bool setAutoSho)
        {
            // The budget-balance dictionary gets the new sub-account, which may be null, before
            // the row is touched; SetMasterSho does the same with its small account.
            Controller.AddBudgetBalanceHojoDict(hojo, drCr);
            // The small account is cleared first, so no small account from the previous
            // sub-account stays on the row; the auto-fill step further down may set one again.
            SetMasterSho(row, drCr, null);

            var taxClass = default(BETaxClass);
            // There is no default case, so any side other than Dr or Cr skips both branches and
            // only CalcTax runs.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    // A null sub-account clears the sub code, middle code and name cells and sets
                    // the id to 0; the tax class and calculation mode are left as they were.
                    if (hojo == null)
                    {
                        Table.SetCellValue(row, "DrHojoCode", string.Empty);
                        Table.SetCellValue(row, "DrCyuCode", string.Empty);
                        Table.SetCellValue(row, "DrHojoText", string.Empty);
                        m_BEInputSlip.DataList[row].DrHojoId = 0;
                    }
                    else
                    {
                        // The old id is compared before it is overwritten, so choosing the same
                        // sub-account again does not call BeginChanged here, though
                        // SetMasterTaxClass may still do so.
                        if (m_BEInputSlip.DataList[row].DrHojoId != hojo.Id)
                        {
                            Controller.BeginChanged();
                        }

                        // HojoType picks which code cell is written: Hojo goes to DrHojoCode and
                        // Cyu goes to DrCyuCode; the other code cell is not touched, and any other
                        // type writes only the name and id.
                        if (hojo.HojoType == HojoType.Hojo)
                        {
                            Table.SetCellValue(row, "DrHojoCode", hojo.Code);
                        }
                        else if (hojo.HojoType == HojoType.Cyu)
                        {
                            Table.SetCellValue(row, "DrCyuCode", hojo.Code);
                        }

                        Table.SetCellValue(row, "DrHojoText", hojo.Name);
                        m_BEInputSlip.DataList[row].DrHojoId = hojo.Id;

                        // The sub-account's debit default tax class is resolved for the slip date
                        // against TaxClassList; taxClass.Id is read on the next step with no null
                        // check, so this call must return a tax class.
                        taxClass = ClTool.SwitchTaxClass(hojo.DrTaxClassId, LabeledDate.IntDate, Controller.TaxClassList);

                        // 税区分をセットする
                        int refHojoId = JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, drCr, Controller.JournalMasters);
                        // The date-resolved class is then switched for invoices using the
                        // reference sub-account id found for this row and side.
                        taxClass = JournalCommonTools.SwitchTaxClassForInvoice(taxClass.Id, LabeledDate.IntDate, refHojoId, Controller.JournalMasters);
                        // SetMasterTaxClass stores the id, may call BeginChanged, recolours the
                        // account and tax cells and recalculates tax.
                        SetMasterTaxClass(row, DrCrMode.Dr, taxClass);

                        // 相手側の税区分を請求書に合わせる必要があるときは、貸方の税区分を切り替える
                        if (JournalCommonTools.NeedsAdjustMatchTaxClassForInvoice(
                                hojo.Id,
                                m_BEInputSlip.DataList[row].CrHojoId,
                                m_BEInputSlip.DataList[row].CrTaxClassId,
                                Controller.JournalMasters))
                        {
                            // The credit side is switched from its own current tax class id, but
                            // with the reference id that was found for the debit side.
                            var switchedTaxClass = JournalCommonTools.SwitchTaxClassForInvoice(m_BEInputSlip.DataList[row].CrTaxClassId, LabeledDate.IntDate, refHojoId, Controller.JournalMasters);
                            SetMasterTaxClass(row, DrCrMode.Cr, switchedTaxClass);
                        }

                        // Each row keeps a manual flag per side in m_TaxCalcModeSettingInfoList;
                        // when the user set the mode by hand, a new sub-account does not override
                        // it.
                        if (!m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr)
                        {
                            // Example: if the sub-account is UsedMasterKmk and the debit account
                            // is Uchizei, then Uchizei is applied; if the account is also
                            // UsedMasterKmk or is not found, the company mode is used.
                            if (hojo.TaxCalcMode != TaxCalcMode.UsedMasterKmk)
                            {
                                OnTaxDr(hojo.TaxCalcMode, row);
                            }
                            else
                            {
                                // 科目の計算方式が科目準拠以外ならそれを使い、そうでなければ会社の計算方式を使う
                                BEKmk beKmk = Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].DrKmkId);

                                if (beKmk != null && beKmk.TaxCalcMode != TaxCalcMode.UsedMasterKmk)
                                {
                                    OnTaxDr(beKmk.TaxCalcMode, row);
                                }
                                else
                                {
                                    OnTaxDr(Controller.XComp.Comp.TaxCalcMode, row);
                                }
                            }
                        }

                        // 中科目で小科目が１件だけのときは、その小科目を自動でセットする
                        if (hojo.HojoType == HojoType.Cyu &&
                            hojo.ShoCount == 1)
                        {
                            // Auto-fill runs only for a Cyu entry with ShoCount 1 and setAutoSho
                            // true; shoList[0] relies on the list lookup agreeing with ShoCount.
                            // SetMasterSho then sets the tax class again from the small account,
                            // replacing the one set above.
                            if (setAutoSho)
                            {
                                var shoList = Controller.JournalMasters.GetShoListByCyuId(hojo.Id);
                                SetMasterSho(row, drCr, shoList[0]);
                            }
                        }
                    }

                    break;
                // The credit branch repeats every debit step with the Cr cells and ids; its
                // invoice adjustment switches the debit side's tax class.
                case DrCrMode.Cr:
                    if (hojo == null)
                    {
                        Table.SetCellValue(row, "CrHojoCode", string.Empty);
                        Table.SetCellValue(row, "CrCyuCode", string.Empty);
                        Table.SetCellValue(row, "CrHojoText", string.Empty);
                        m_BEInputSlip.DataList[row].CrHojoId = 0;
                    }
                    else
                    {
                        if (m_BEInputSlip.DataList[row].CrHojoId != hojo.Id)
                        {
                            Controller.BeginChanged();
                        }

                        if (hojo.HojoType == HojoType.Hojo)
                        {
                            Table.SetCellValue(row, "CrHojoCode", hojo.Code);
                        }
                        else if (hojo.HojoType == HojoType.Cyu)
                        {
                            Table.SetCellValue(row, "CrCyuCode", hojo.Code);
                        }

                        Table.SetCellValue(row, "CrHojoText", hojo.Name);
                        m_BEInputSlip.DataList[row].CrHojoId = hojo.Id;

                        taxClass = ClTool.SwitchTaxClass(hojo.CrTaxClassId, LabeledDate.IntDate, Controller.TaxClassList);

                        // 税区分をセットする
                        int refHojoId = JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, drCr, Controller.JournalMasters);
                        taxClass = JournalCommonTools.SwitchTaxClassForInvoice(taxClass.Id, LabeledDate.IntDate, refHojoId, Controller.JournalMasters);
                        SetMasterTaxClass(row, DrCrMode.Cr, taxClass);

                        // 相手側の税区分を請求書に合わせる必要があるときは、借方の税区分を切り替える
                        if (JournalCommonTools.NeedsAdjustMatchTaxClassForInvoice(
                                hojo.Id,
                                m_BEInputSlip.DataList[row].DrHojoId,
                                m_BEInputSlip.DataList[row].DrTaxClassId,
                                Controller.JournalMasters))
                        {
                            var switchedTaxClass = JournalCommonTools.SwitchTaxClassForInvoice(m_BEInputSlip.DataList[row].DrTaxClassId, LabeledDate.IntDate, refHojoId, Controller.JournalMasters);
                            SetMasterTaxClass(row, DrCrMode.Dr, switchedTaxClass);
                        }

                        if (!m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr)
                        {
                            if (hojo.TaxCalcMode != TaxCalcMode.UsedMasterKmk)
                            {
                                OnTaxCr(hojo.TaxCalcMode, row);
                            }
                            else
                            {
                                // 科目の計算方式が科目準拠以外ならそれを使い、そうでなければ会社の計算方式を使う
                                BEKmk beKmk = Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].CrKmkId);

                                if (beKmk != null && beKmk.TaxCalcMode != TaxCalcMode.UsedMasterKmk)
                                {
                                    OnTaxCr(beKmk.TaxCalcMode, row);
                                }
                                else
                                {
                                    OnTaxCr(Controller.XComp.Comp.TaxCalcMode, row);
                                }
                            }
                        }

                        // 中科目で小科目が１件だけのときは、その小科目を自動でセットする
                        if (hojo.HojoType == HojoType.Cyu &&
                            hojo.ShoCount == 1)
                        {
                            if (setAutoSho)
                            {
                                var shoList = Controller.JournalMasters.GetShoListByCyuId(hojo.Id);
                                SetMasterSho(row, drCr, shoList[0]);
                            }
                        }
                    }

                    break;
            }

            // Tax is recalculated on every path, including a null sub-account.
            CalcTax(row, drCr);
        }


        /// <summary>
        /// 小科目をテーブルの該当行と伝票データにセットする。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <param name="sho">小科目</param>
        /// <remarks>小科目に合わせて税区分と消費税計算方式もセットする。</remarks>
        private void SetMasterSho(int row, DrCrMode drCr, BEHojo sho)
        {
            // This is called even for a null small account, for example when SetMasterHojo clears
            // the row.
            Controller.AddBudgetBalanceHojoDict(sho, drCr);

            var taxClass = default(BETaxClass);
            // dc supplies this side's cell names; unlike SetMasterHojo, an unexpected side throws
            // before any cell or data changes.
            IDrCrDefine dc;
            switch (drCr)
            {
                case DrCrMode.Dr:
                    dc = m_DrDefine;
                    break;
                case DrCrMode.Cr:
                    dc = m_CrDefine;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }

            // A null small account clears its code and name cells and its stored id only; the tax
            // class and calculation mode stay as they were.
            if (sho == null)
            {
                Table.SetCellValue(row, dc.BodyShoCodeName, string.Empty);
                Table.SetCellValue(row, dc.BodyShoTextName, string.Empty);
                SetShoId(row, drCr, sho);
            }
            else
            {
                // BeginChanged is called only when the selected id differs from the one stored for
                // this side.
                if (GetShoId(row, drCr) != sho.Id)
                {
                    Controller.BeginChanged();
                }

                Table.SetCellValue(row, dc.BodyShoCodeName, sho.Code);
                Table.SetCellValue(row, dc.BodyShoTextName, sho.Name);
                SetShoId(row, drCr, sho);

                // The tax class is resolved in the same two steps as for a sub-account, date first
                // and then invoice, but here the opposite side is not adjusted.
                taxClass = ClTool.SwitchTaxClass(GetTaxClassId(sho, drCr), LabeledDate.IntDate, Controller.TaxClassList);

                // 税区分をセットする
                int refHojoId = JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, drCr, Controller.JournalMasters);
                taxClass = JournalCommonTools.SwitchTaxClassForInvoice(taxClass.Id, LabeledDate.IntDate, refHojoId, Controller.JournalMasters);
                SetMasterTaxClass(row, drCr, taxClass);

                // The fallback chain is one step longer than for a sub-account. Example: if the
                // small account is UsedMasterKmk and the row's sub-account is Sotozei, Sotozei is
                // used even when the account is Uchizei.
                if (!GetIsManualSetting(row, drCr))
                {
                    if (sho.TaxCalcMode != TaxCalcMode.UsedMasterKmk)
                    {
                        OnTax(drCr, sho.TaxCalcMode, row);
                    }
                    else
                    {
                        // 補助科目、科目の順に科目準拠以外の計算方式を探し、無ければ会社の計算方式を使う
                        BEHojo beHojo = Controller.JournalMasters.GetHojo(GetHojoId(row, drCr));

                        if (beHojo != null && beHojo.TaxCalcMode != TaxCalcMode.UsedMasterKmk)
                        {
                            OnTax(drCr, beHojo.TaxCalcMode, row);
                        }
                        else
                        {
                            BEKmk beKmk = Controller.JournalMasters.GetKmk(GetKmkId(row, drCr));

                            if (beKmk != null && beKmk.TaxCalcMode != TaxCalcMode.UsedMasterKmk)
                            {
                                OnTax(drCr, beKmk.TaxCalcMode, row);
                            }
                            else
                            {
                                OnTax(drCr, Controller.XComp.Comp.TaxCalcMode, row);
                            }
                        }
                    }
                }
            }


            // As with the sub-account, tax is recalculated whether the small account was set or
            // cleared.
            CalcTax(row, drCr);
        }

        /// <summary>
        /// 部門をテーブルの該当行と伝票データにセットする。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <param name="bu">部門</param>
        /// <param name="autoBuSetting">部門が未指定のとき自動で部門を決めるかどうか</param>
        /// <param name="isEnabledBu">部門の入力が可能かどうか</param>
        /// <remarks>
        /// <para>部門が未指定で自動設定するときは、行に入力されている部門コードの部門を、
        /// それも無ければ共通部門をセットする。</para>
        /// </remarks>
        private void SetMasterBu(int row, DrCrMode drCr, BEBu bu, bool autoBuSetting, bool isEnabledBu)
        {
            // dc gives the code and name cell names for the chosen side.
            IDrCrDefine dc = GetDrCrDefine(drCr);

            // 部門が指定されておらず自動設定するときのみ、部門を探す
            if (bu == null && autoBuSetting)
            {

                if (bu == null)
                {
                    // 行に入力されている部門コードから部門を取得する
                    object onLineValue = GetOnLineValue(row, dc.BodyBuCodeName);

                    // The code already typed into the row is used only when the cell holds a
                    // value; otherwise the lookup falls straight to the common department.
                    if (onLineValue != null)
                    {
                        string buCode = onLineValue != null ? onLineValue.ToString() : string.Empty;
                        // The department is looked up by code within Controller.MgrId.
                        bu = Controller.JournalMasters.GetBu(buCode, true, Controller.MgrId);
                    }
                }

                // If the typed code gives no department, the common department for MgrId is used;
                // this can still be null, in which case the row is cleared below.
                if (bu == null)
                {
                    // 部門が存在しないとき、共通部門を検索する
                    bu = Controller.JournalMasters.GetCommonBu(Controller.MgrId, true);
                }

                // 部門が見つかったときは変更ありとする
                if (bu != null)
                {
                    // Once automatic lookup finds a department, BeginChanged is called without
                    // comparing it with the id already stored.
                    Controller.BeginChanged();
                }
            }

            // 部門情報を更新する
            SetMasterBu(row, drCr, bu, isEnabledBu);
        }

        /// <summary>
        /// 科目の初期部門をテーブルの該当行と伝票データにセットする。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <param name="beKmk">科目</param>
        /// <remarks>初期部門が無効なときは共通部門をセットする。部門管理していないときは何もしない。</remarks>
        private void SetMasterBuForSave(int row, DrCrMode drCr, BEKmk beKmk)
        {
            // An account is required, so a null one throws before anything is changed.
            if (beKmk == null)
            {
                throw new TormetoArgumentException("科目に null が設定されています。");
            }

            // When MgrId is 0 the method returns at once and leaves the department cells and id as
            // they are.
            if (Controller.MgrId == 0)
            {
                return;
            }

            BEBu bu;

            // The account's initial department id comes from the controller; if that department is
            // not found, the common department is tried, and if that is also missing the
            // department is cleared.
            bu = Controller.JournalMasters.GetBu(Controller.GetInitialBuId(beKmk.Id), true);
            if (bu == null)
            {
                // 科目にセットされている初期設定値の部門が無効なら共通部門を検索する
                bu = Controller.JournalMasters.GetCommonBu(Controller.MgrId, true);
            }
            // isEnabledBu is passed as true, so the code cell is always written on this path.
            SetMasterBu(row, drCr, bu, true);
        }


        /// <summary>
        /// 部門をテーブルの該当行と伝票データにセットする。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <param name="bu">部門</param>
        /// <param name="isEnabledBu">部門の入力が可能かどうか</param>
        /// <remarks>部門の入力ができないときは、テーブルには表示せず伝票データのみ更新する。</remarks>
        private void SetMasterBu(int row, DrCrMode drCr, BEBu bu, bool isEnabledBu)
        {
            // dc gives the code and name cell names for the chosen side.
            IDrCrDefine dc = GetDrCrDefine(drCr);

            if (bu != null)
            {
                // When input is disabled, only the stored id changes, and the cells keep whatever
                // they showed before.
                if (isEnabledBu) //入力可能なときのみ
                {
                    Table.SetCellValue(row, dc.BodyBuCodeName, bu.Code);

                    // The name cell is written only in the Online slip style; the Normal style
                    // shows the code alone.
                    if (Controller.DisplaySlipStyle == DisplaySlipStyle.Online)
                    {
                        Table.SetCellValue(row, dc.BodyBuTextName, bu.Name);
                    }
                }

                SetBuId(row, drCr, bu.Id);
            }
            else
            {
                // Clearing empties the cells even when input is disabled, and the stored id
                // becomes 0.
                Table.SetCellValue(row, dc.BodyBuCodeName, string.Empty);

                if (Controller.DisplaySlipStyle == DisplaySlipStyle.Online)
                {
                    Table.SetCellValue(row, dc.BodyBuTextName, string.Empty);
                }

                SetBuId(row, drCr, 0);
            }
        }

        /// <summary>
        /// 税区分をテーブルの該当行と伝票データにセットする。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <param name="taxClass">税区分</param>
        /// <remarks>税区分が変わったときは変更ありとし、セルの色と消費税を更新する。</remarks>
        private void SetMasterTaxClass(int row, DrCrMode drCr, BETaxClass taxClass)
        {
            // The previous id is captured first, so a change can be detected after the new value
            // is written.
            int onFocusTaxClassId = 0;
            if (drCr == DrCrMode.Dr)
            {
                onFocusTaxClassId = m_BEInputSlip.DataList[row].DrTaxClassId;

                // A null tax class clears both the code and the name cell and stores id 0.
                if (taxClass == null)
                {
                    // 税区分をクリアする
                    Table.SetCellValue(row, "DrTaxClassCode", string.Empty);
                    Table.SetCellValue(row, "DrTaxClassName", string.Empty);
                    m_BEInputSlip.DataList[row].DrTaxClassId = 0;
                }
                else
                {
                    // In the Normal style only the code cell is written and the name cell is left
                    // as it was; in the Online style the code is blanked and the name is shown. In
                    // any other style no cell is written, but the id is still stored.
                    switch (Controller.DisplaySlipStyle)
                    {
                        case DisplaySlipStyle.Normal:
                            // 税区分コードを表示する
                            Table.SetCellValue(row, "DrTaxClassCode", taxClass.Code);
                            break;
                        case DisplaySlipStyle.Online:
                            Table.SetCellValue(row, "DrTaxClassCode", string.Empty);
                            Table.SetCellValue(row, "DrTaxClassName", taxClass.Name);
                            break;
                    }
                    m_BEInputSlip.DataList[row].DrTaxClassId = taxClass.Id;
                }

                // Example: if the stored id was 5 and taxClass is null, the id becomes 0, which
                // differs from 5, so BeginChanged is called; setting 5 again does not call it.
                if (m_BEInputSlip.DataList[row].DrTaxClassId != onFocusTaxClassId)
                {
                    Controller.BeginChanged();
                }
            }
            else if (drCr == DrCrMode.Cr)
            {
                // The credit side repeats the debit steps with the Cr cells and the CrTaxClassId
                // field.
                onFocusTaxClassId = m_BEInputSlip.DataList[row].CrTaxClassId;

                if (taxClass == null)
                {
                    // 税区分をクリアする
                    Table.SetCellValue(row, "CrTaxClassCode", string.Empty);
                    Table.SetCellValue(row, "CrTaxClassName", string.Empty);
                    m_BEInputSlip.DataList[row].CrTaxClassId = 0;
                }
                else
                {
                    switch (Controller.DisplaySlipStyle)
                    {
                        case DisplaySlipStyle.Normal:
                            // 税区分コードを表示する
                            Table.SetCellValue(row, "CrTaxClassCode", taxClass.Code);
                            break;
                        case DisplaySlipStyle.Online:
                            Table.SetCellValue(row, "CrTaxClassCode", string.Empty);
                            Table.SetCellValue(row, "CrTaxClassName", taxClass.Name);
                            break;
                    }
                    m_BEInputSlip.DataList[row].CrTaxClassId = taxClass.Id;
                }

                if (m_BEInputSlip.DataList[row].CrTaxClassId != onFocusTaxClassId)
                {
                    Controller.BeginChanged();
                }
            }

            // Colour and tax are refreshed on every call, even when the id did not change.
            SetTaxClassCellColor(row, drCr);
            CalcTax(row, drCr);
        }

        /// <summary>
        /// 税区分に応じた文字色を、科目と税区分のセルにセットする。
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <param name="drCrMode">借方貸方区分</param>
        /// <remarks>税区分に応じた文字色を、科目と税区分のセルにセットする。</remarks>
        private void SetTaxClassCellColor(int rowIndex, DrCrMode drCrMode)
        {
            IDrCrDefine dc = GetDrCrDefine(drCrMode);
            // The colour is computed from the slip row and the masters; any side other than Dr
            // takes the credit colour.
            Color color = drCrMode == DrCrMode.Dr
                    ? TaxClassColors.GetDrForeColor(rowIndex, m_BEInputSlip, Controller.JournalMasters)
                    : TaxClassColors.GetCrForeColor(rowIndex, m_BEInputSlip, Controller.JournalMasters);

            // The same colour goes to the side's account and tax columns and to its tax class code
            // and text body cells, all named by dc.
            Table.SetTaxClassCellColor(
                rowIndex,
                new string[]
                {
                    dc.ColumnNameKmk,
                    dc.ColumnNameTax,
                },

                new string[]
                {
                    dc.BodyTaxClassCodeName,
                    dc.BodyTaxClassTextName,
                },
                color);
        }

        /// <summary>
        /// 摘要テキストをセットする
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="remText">摘要テキスト</param>
        /// <remarks>
        /// <para>摘要テキストをテーブルと伝票データにセットする。</para>
        /// </remarks>
        private void SetMasterRem(int row, string remText)
        {
            // This overload always writes the grid cell as well as the slip data.
            SetMasterRem(row, remText, true); // 摘要テキストを更新する
        }

        /// <summary>
        /// 摘要テキストを伝票データにセットし、必要ならテーブルにもセットする。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="remText">摘要テキスト</param>
        /// <param name="isSetCellValue">テーブルにもセットするかどうか</param>
        /// <remarks>
        /// <para>伝票データには桁数を調整した摘要をセットする。</para>
        /// </remarks>
        private void SetMasterRem(int row, string remText, bool isSetCellValue)
        {
            // Null and empty text are both turned into an empty string, so neither the cell nor
            // Summary ever gets null.
            string remStr = string.IsNullOrEmpty(remText) ? string.Empty : remText;
            // When isSetCellValue is false, only the slip data changes and the grid cell stays as
            // it is.
            if (isSetCellValue)
            {
                Table.SetCellValue(row, "RemText", remStr);
            }

            // Only Summary gets the length-adjusted text, so the cell can show longer text than
            // what is stored.
            m_BEInputSlip.DataList[row].Summary = JournalCommonTools.AdjustRemTextLength(remStr);

            // BeginChanged is called whenever a controller exists, even if the text is unchanged.
            if (Controller != null) Controller.BeginChanged();
        }


        /// <summary>
        /// 摘要マスターの摘要をテーブルの該当行と伝票データにセットする。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="rem">摘要</param>
        /// <remarks>
        /// <para>摘要コードから入力したときは、入力済みの摘要に摘要名を追記する。</para>
        /// <para>摘要テキストから入力したときは、摘要置換文字を変換する。</para>
        /// </remarks>
        private void SetMasterRem(int row, BERem rem)
        {
            // A null remark clears both the cell and Summary.
            if (rem == null)
            {
                Table.SetCellValue(row, "RemText", string.Empty);
                m_BEInputSlip.DataList[row].Summary = string.Empty;
            }
            else
            {
                // If the input cell is neither RemCode nor RemText, remtxt stays empty and the
                // remark cell is cleared.
                var remtxt = string.Empty;

                // 摘要コードで入力されたときは、入力済みの摘要に摘要名を追記する
                if (Table.InputName == "RemCode")
                {
                    var name = Table.GetCellValue(row, "RemText");
                    // Example: if the cell already shows "Rent " and the remark name is "May", the
                    // result is "Rent May"; if the cell value is null, only the remark name is
                    // used.
                    remtxt = name != null ? name + rem.Name : rem.Name;
                }
                else if (Table.InputName == "RemText")
                {
                    // (/)の日付等の文字列を変換
                    remtxt = ClTool.AdjastRemText(Table.GetInputCellState(), rem.Name);
                }

                // The cell shows the full text, while Summary below gets the length-adjusted text.
                Table.SetCellValue(row, "RemText", remtxt);

                // 桁数を調整する
                m_BEInputSlip.DataList[row].Summary = JournalCommonTools.AdjustRemTextLength(remtxt);
            }

            // BeginChanged is called after any remark selection, including a null one.
            if (Controller != null) Controller.BeginChanged();
        }

        /// <summary>
        /// 金額をテーブルの該当行と伝票データにセットする。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <param name="money">金額</param>
        /// <remarks>金額が 0 のときは、金額と消費税の表示をクリアする。</remarks>
        private void SetMoney(int row, DrCrMode drCr, decimal money)
        {
            if (drCr == DrCrMode.Dr)
            {
                // Zero clears the amount, tax amount and calculation-mode cells of this side; the
                // stored tax amount is not changed here.
                if (money == 0)
                {
                    Table.SetCellValue(row, "DrMoney", string.Empty);
                    Table.SetCellValue(row, "DrTaxMoney", string.Empty);
                    Table.SetCellValue(row, "DrTaxCalcMode", string.Empty);
                }
                else
                {
                    Table.SetCellValue(row, "DrMoney", money);
                }

                // The amount is stored even when it is zero, so the slip keeps 0 while the cell is
                // blank.
                m_BEInputSlip.DataList[row].DrMoney = money;
            }
            else if (drCr == DrCrMode.Cr)
            {
                if (money == 0)
                {
                    Table.SetCellValue(row, "CrMoney", string.Empty);
                    Table.SetCellValue(row, "CrTaxMoney", string.Empty);
                    Table.SetCellValue(row, "CrTaxCalcMode", string.Empty);
                }
                else
                {
                    Table.SetCellValue(row, "CrMoney", money);
                }

                m_BEInputSlip.DataList[row].CrMoney = money;
            }
        }

        /// <summary>
        /// 番号１をテーブルの該当行と伝票データにセットする。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="number1">番号１</param>
        /// <remarks>番号１をテーブルの該当行と伝票データにセットする。</remarks>
        private void SetNumber1(int row, string number1)
        {
            // The number is written as given, null included, with no check or trimming.
            Table.SetCellValue(row, "Number1", number1);
            m_BEInputSlip.DataList[row].Number1 = number1;
        }

        /// <summary>
        /// 番号２をテーブルの該当行と伝票データにセットする。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="number2">番号２</param>
        /// <remarks>番号２をテーブルの該当行と伝票データにセットする。</remarks>
        private void SetNumber2(int row, string number2)
        {
            // The number is written unchanged to both the cell and the slip, as in SetNumber1.
            Table.SetCellValue(row, "Number2", number2);
            m_BEInputSlip.DataList[row].Number2 = number2;
        }

        /// <summary>
        /// 消費税計算方式を伝票データにセットする。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <param name="taxCalcMode">消費税計算方式</param>
        /// <remarks>消費税計算方式を伝票データにセットする。</remarks>
        private void SetTaxCalcMode(int row, DrCrMode drCr, TaxCalcMode taxCalcMode)
        {
            // Only the slip data is updated and no cell is written; any side other than Dr or Cr
            // changes nothing.
            if (drCr == DrCrMode.Dr)
            {
                m_BEInputSlip.DataList[row].DrTaxCalcMode = taxCalcMode;
            }
            else if (drCr == DrCrMode.Cr)
            {
                m_BEInputSlip.DataList[row].CrTaxCalcMode = taxCalcMode;
            }
        }

        /// <summary>
        /// 消費税金額をテーブルの該当行と伝票データにセットする。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCr">借方貸方区分</param>
        /// <param name="taxMoney">消費税金額</param>
        /// <param name="taxCalcMode">消費税計算方式</param>
        /// <remarks>内税は "("、外税は ">" を計算方式の欄に表示する。</remarks>
        private void SetTaxMoney(int row, DrCrMode drCr, decimal taxMoney, TaxCalcMode taxCalcMode)
        {
            if (drCr == DrCrMode.Dr)
            {
                // A zero tax amount blanks both the amount and the mode marker cells.
                if (taxMoney == decimal.Zero)
                {
                    Table.SetCellValue(row, "DrTaxMoney", string.Empty);
                    Table.SetCellValue(row, "DrTaxCalcMode", string.Empty);
                }
                else
                {
                    Table.SetCellValue(row, "DrTaxMoney", taxMoney);

                    // Example: a tax of 80 with Uchizei shows 80 and the marker "("; with Sotozei
                    // it shows ">"; any other mode shows no marker.
                    if (taxCalcMode == TaxCalcMode.Uchizei)
                    {
                        Table.SetCellValue(row, "DrTaxCalcMode", "(");
                    }
                    else if (taxCalcMode == TaxCalcMode.Sotozei)
                    {
                        Table.SetCellValue(row, "DrTaxCalcMode", ">");
                    }
                    else
                    {
                        Table.SetCellValue(row, "DrTaxCalcMode", string.Empty);
                    }
                }

                // The tax amount is stored even when it is zero; the calculation mode passed in is
                // only shown and is not stored here.
                m_BEInputSlip.DataList[row].DrTaxMoney = taxMoney;
            }
            else if (drCr == DrCrMode.Cr)
            {
                if (taxMoney == decimal.Zero)
                {
                    Table.SetCellValue(row, "CrTaxMoney", string.Empty);
                    Table.SetCellValue(row, "CrTaxCalcMode", string.Empty);
                }
                else
                {
                    Table.SetCellValue(row, "CrTaxMoney", taxMoney);

                    if (taxCalcMode == TaxCalcMode.Uchizei)
                    {
                        Table.SetCellValue(row, "CrTaxCalcMode", "(");
                    }
                    else if (taxCalcMode == TaxCalcMode.Sotozei)
                    {
                        Table.SetCellValue(row, "CrTaxCalcMode", ">");
                    }
                    else
                    {
                        Table.SetCellValue(row, "CrTaxCalcMode", string.Empty);
                    }
                }

                m_BEInputSlip.DataList[row].CrTaxMoney = taxMoney;
            }
        }

        /// <summary>
        /// 入力された科目コードを検証し、科目をセットする。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="cellName">入力欄の名前</param>
        /// <param name="code">コード</param>
        /// <returns>科目を設定できたかどうか(該当する科目が無かったとき、false が戻る)</returns>
        /// <remarks>コードが空のときは科目をクリアする。</remarks>
        private bool ValidateKmk(int row, string cellName, string code)
        {
            BEKmk beKmk = null;
            // An empty or null code leaves beKmk null, so the account for the side is cleared and
            // true is returned.
            if (!string.IsNullOrEmpty(code))
            {
                beKmk = Controller.JournalMasters.GetKmk(code, true);

                // An unknown code returns false without touching the row, so the caller decides
                // how to treat the bad input.
                if (beKmk == null)
                {
                    return false;
                }
            }

            // Only "DrKmkCode" selects the debit side; any other cell name is treated as credit.
            if (cellName == "DrKmkCode")
            {
                SetMasterKmk(row, DrCrMode.Dr, beKmk, true);
            }
            else
            {
                SetMasterKmk(row, DrCrMode.Cr, beKmk, true);
            }

            return true;
        }
    }
}
