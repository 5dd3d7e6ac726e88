/*
 * Writes the chosen master records (Kmk, Hojo, Cyu/Sho, Mgr, Bu, tax class, remarks) and amounts
 * into the rows of the allocation-destination grid, keeping each row's cells and its entry in
 * m_DataList in step. Setters run as a cascade: each clears the levels beneath it first, then
 * picks a tax class, fills single-choice children automatically and calls CalcTax again. Ratio and
 * journal-number setters copy their value to sibling rows that share the same Mgr (and Bu).
 * CalcMoneyByRatio turns the ratios into Dr and Cr amounts and then refreshes the footer totals.
 * Controller.BeginChanged is used to mark the slip as changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.ClientTemplates;

namespace TORMETO.Acc.Client.Journal.N210
{
    public partial class MainForm : JournalCommonClientBase
    {
        #region セル値設定
        /// <summary>
        /// マスター情報をセルに設定 - 科目
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="kmk">科目</param>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="setAutoHojo">補助の自動設定を行うならtrue</param>
        private void SetMasterKmk(int row, DrCrMode drCrMode, BEKmk kmk, bool setAutoHojo)
        {
            // 科目の情報は一度消す
            SetMasterHojo(row, drCrMode, null, false);
            // The lower levels are cleared before the new Kmk is written, so no Hojo, Sho or tax
            // class from an earlier Kmk stays on the row. SetMasterHojo(null) clears the Sho as
            // well, so one call empties both levels.
            SetMasterTaxClass(row, drCrMode, null);
            IDrCrDefine define = this.GetDrCrDefine(drCrMode);
            // With a null Kmk the row ends up with empty code and text and a Kmk id of 0, and the
            // Hojo, Sho and tax class cleared just above stay cleared.
            if (kmk == null)
            {
                // 科目をセットしない場合、科目関連の属性を削除
                SetCellValue(row, define.BodyKmkCodeName, string.Empty);
                SetCellValue(row, define.BodyKmkTextName, string.Empty);
                SetKmkId(row, drCrMode, 0);
            }
            else
            {
                SetCellValue(row, define.BodyKmkCodeName, kmk.Code);
                SetCellValue(row, define.BodyKmkTextName, kmk.Name);
                this.SetKmkId(row, drCrMode, kmk.Id);
                // デフォルト課税区分情報は
                // 伝票の主科目の時は固定、明細はデフォルトをセット。一旦課税して計算
                BETaxClass taxClass = null;
                // If this side is the allocation source side, the row takes the source's tax
                // class. Otherwise it takes the Kmk's default tax class, switched by
                // SwitchTaxClass to the class valid on LabeledDate.IntDate from TaxClassList.
                if (drCrMode == this.Controller.AllocationSourceDrCrMode)
                {
                    // 伝票主科目と一緒であるので、主科目の課税区分を固定する
                    taxClass = Controller.JournalMasters.GetTaxClass(this.Controller.GetAllocationSourceTaxClassId(drCrMode));
                }
                else
                {
                    taxClass = ClTool.SwitchTaxClass(this.GetTaxClassId(kmk, drCrMode), this.LabeledDate.IntDate, Controller.TaxClassList);
                }
                // SetMasterTaxClass compares the old and new tax class id itself and calls
                // BeginChanged only when the id changes.
                this.SetMasterTaxClass(row, drCrMode, taxClass);
                // もし補助が一つしかなかったら、自動的に補助も設定
                if ((kmk.HojoCount == 1 || kmk.CyuCount == 1) && setAutoHojo)
                {
                    // This is reached only when the Kmk reports exactly one Hojo or one Cyu. The
                    // code relies on GetHojoListByKmkId returning at least one entry and takes the
                    // first. Passing true lets a Cyu with a single Sho fill the Sho too.
                    List<BEHojo> hojoList = Controller.JournalMasters.GetHojoListByKmkId(kmk.Id);
                    this.SetMasterHojo(row, drCrMode, hojoList[0], true);
                }
            }
            // CalcTax runs again here after every nested setter has run, so the tax reflects the
            // final tax class of the row. This covers the null branch as well.
            this.CalcTax(row, drCrMode);
        }

        /// <summary>
        /// マスター情報をセルに設定 - 補助
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="hojo">補助</param>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="setAutoSho">補助が子補助の時、補助が一つだったら自動設定を行うならtrue</param>
        private void SetMasterHojo(int row, DrCrMode drCrMode, BEHojo hojo, bool setAutoSho)
        {
            // 補助の情報は一度消す
            this.SetMasterSho(row, drCrMode, null);
            // The Sho is cleared first, so a Sho that belonged to the previous Hojo or Cyu never
            // stays on the row.
            IDrCrDefine define = this.GetDrCrDefine(drCrMode);
            if (hojo == null)
            {
                // Both the Hojo and the Cyu code cells are emptied, because a record of either
                // type may have filled one of them.
                SetCellValue(row, define.BodyHojoCodeName, string.Empty);
                SetCellValue(row, define.BodyCyuCodeName, string.Empty);
                SetCellValue(row, define.BodyHojoTextName, string.Empty);
                this.SetHojoId(row, drCrMode, 0);
            }
            else
            {
                // HojoType decides which code cell gets the code: Hojo goes to the Hojo code cell
                // and Cyu to the Cyu code cell. For any other type no code cell is written, but
                // the name and id still are.
                if (hojo.HojoType == HojoType.Hojo)
                {
                    SetCellValue(row, define.BodyHojoCodeName, hojo.Code);
                }
                else if (hojo.HojoType == HojoType.Cyu)
                {
                    SetCellValue(row, define.BodyCyuCodeName, hojo.Code);
                }

                SetCellValue(row, define.BodyHojoTextName, hojo.Name);
                SetHojoId(row, drCrMode, hojo.Id);

                // デフォルト課税区分情報は
                // 伝票の主科目の時は固定、明細はデフォルトをセット。一旦課税して計算
                BETaxClass taxClass = null;
                // The tax class is picked the same way as for a Kmk, but from the Hojo overload of
                // GetTaxClassId. A tax class given by the Hojo replaces the one set by
                // SetMasterKmk.
                if (drCrMode == this.Controller.AllocationSourceDrCrMode)
                {
                    // 伝票主科目と一緒であるので、主科目の課税区分を固定する
                    taxClass = Controller.JournalMasters.GetTaxClass(this.Controller.GetAllocationSourceTaxClassId(drCrMode));
                }
                else
                {
                    taxClass = ClTool.SwitchTaxClass(this.GetTaxClassId(hojo, drCrMode), this.LabeledDate.IntDate, Controller.TaxClassList);
                }

                this.SetMasterTaxClass(row, drCrMode, taxClass);

                // もし子補助が一つしかなかったら、自動的に子補助も設定
                if (hojo.HojoType == HojoType.Cyu && hojo.ShoCount == 1)
                {
                    // A single Sho is filled in automatically only when it belongs to a Cyu and
                    // the caller asked for it. SetMasterKmk's null-clearing call passes false.
                    if (setAutoSho)
                    {
                        List<BEHojo> shoList = Controller.JournalMasters.GetShoListByCyuId(hojo.Id);
                        this.SetMasterSho(row, drCrMode, shoList[0]);
                    }
                }
            }
            this.CalcTax(row, drCrMode);
        }

        /// <summary>
        /// マスター情報をセルに設定 - 子補助
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="sho">子補助</param>
        private void SetMasterSho(int row, DrCrMode drCrMode, BEHojo sho)
        {
            // A Sho is the lowest level, so nothing further down needs clearing before it is set.
            IDrCrDefine define = this.GetDrCrDefine(drCrMode);
            if (sho == null)
            {
                SetCellValue(row, define.BodyShoCodeName, string.Empty);
                SetCellValue(row, define.BodyShoTextName, string.Empty);
                this.SetShoId(row, drCrMode, 0);
            }
            else
            {
                // 違う子補助が設定されたら、変更を通知する
                if (this.GetShoId(row, drCrMode) != sho.Id)
                {
                    // The stored Sho id is read before it is overwritten, so BeginChanged fires
                    // only when a different Sho is chosen. The clearing branch does not notify
                    // here.
                    Controller.BeginChanged();
                }
                SetCellValue(row, define.BodyShoCodeName, sho.Code);
                SetCellValue(row, define.BodyShoTextName, sho.Name);
                this.SetShoId(row, drCrMode, sho.Id);

                // デフォルト課税区分情報は
                // 伝票の主科目の時は固定、明細はデフォルトをセット。一旦課税して計算
                BETaxClass taxClass = null;
                // If the Sho gives a tax class, it replaces the one the parent Cyu set, using the
                // same source-side rule.
                if (drCrMode == this.Controller.AllocationSourceDrCrMode)
                {
                    // 伝票主科目と一緒であるので、主科目の課税区分を固定する
                    taxClass = Controller.JournalMasters.GetTaxClass(this.Controller.GetAllocationSourceTaxClassId(drCrMode));
                }
                else
                {
                    taxClass = ClTool.SwitchTaxClass(this.GetTaxClassId(sho, drCrMode), this.LabeledDate.IntDate, Controller.TaxClassList);
                }

                this.SetMasterTaxClass(row, drCrMode, taxClass);
            }
            this.CalcTax(row, drCrMode);
        }

        /// <summary>
        /// マスター情報をセルに設定 - 管理
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="mgr">管理</param>
        private void SetMasterMgr(int row, BEMgr mgr)
        {
            // 部門の情報は一度消す
            if (IsBuManage)
            {
                // When Bu management is on, both Bu cells are cleared before the Mgr changes.
                // Clearing MainBuCode also resets the row's Bu ratio through SetMasterBu.
                this.SetMasterBu(row, "MainBuCode", null);
                this.SetMasterBu(row, "MatchBuCode", null);
            }
            if (mgr == null)
            {
                SetCellValue(row, "MgrCode", string.Empty);
                SetCellValue(row, "MgrName", string.Empty);
                // With Mgr id 0, the UpdateKmkWindLock call below receives 0 from GetMgrId.
                this.SetMgrId(row, 0);
            }
            else
            {
                SetCellValue(row, "MgrCode", mgr.Code);
                SetCellValue(row, "MgrName", mgr.Name);
                this.SetMgrId(row, mgr.Id);
                // 部門が一つしかない場合自動設定する
                if (mgr.Id != 0 && IsBuManage)
                {
                    // Id 0 is excluded from the lookup even when a record is passed. A Bu is
                    // filled only when the Mgr has exactly one; none or several leave the Bu cells
                    // empty for the user.
                    List<BEBu> buList = Controller.GetBuListByMgrId(mgr.Id);
                    if (buList != null && buList.Count == 1)
                    {
                        // Both Bu ids were cleared above, so setting the main Bu here also copies
                        // it into MatchBuCode.
                        this.SetMasterBu(row, "MainBuCode", buList[0]);
                    }
                    // 管理によって部門の絞込みを行う
                    if (RefDialogBu != null)
                    {
                        // The Bu reference dialog is refilled with only the Bu entries filtered by
                        // this Mgr id, replacing whatever list it held before.
                        RefDialogBu.Items.Clear();
                        RefDialogBu.Items.AddRange(Controller.JournalMasters.GetFilteredBuExList(mgr.Id));
                    }
                }
            }

            // Without Bu management the ratio belongs to the Mgr. A Mgr change resets it here, and
            // false keeps the sibling rows unchanged.
            if (!IsBuManage)
            {
                // 按分区分をクリアする
                this.SetBuRatio(row, 0, false);
            }

            // 科目のロック状態を更新する
            RefDialogEx.UpdateKmkWindLock(GetMgrId(row));
        }

        /// <summary>
        /// マスター情報をセルに設定 - 部門
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="cellName">セル名</param>
        /// <param name="bu">部門</param>
        private void SetMasterBu(int row, string cellName, BEBu bu)
        {
            // An unknown cell name maps to an empty text cell name. IsMainBu decides whether the
            // main or the matching Bu id slot is written.
            String textCellName = this.GetBuTextCellName(cellName);
            if (bu == null)
            {
                SetCellValue(row, cellName, string.Empty);
                SetCellValue(row, textCellName, string.Empty);
                this.SetBuId(row, this.IsMainBu(cellName), 0);
            }
            else
            {
                SetCellValue(row, cellName, bu.Code);
                SetCellValue(row, textCellName, bu.Name);
                this.SetBuId(row, this.IsMainBu(cellName), bu.Id);

                // メイン部門の場合、マッチング部門がセットされていないなら、同じ部門をセットする
                if (this.IsMainBu(cellName) && this.GetBuId(row, false) == 0)
                {
                    // A main Bu is copied into the matching Bu only while the matching id is 0.
                    // For example, setting main Bu 5 on a row with no match gives match 5, but an
                    // existing match of 7 stays 7. The recursion stops because MatchBuCode is not
                    // a main Bu.
                    this.SetMasterBu(row, "MatchBuCode", bu);
                }

            }

            // Any change to the main Bu, including clearing it, resets the row's ratio without
            // spreading that reset to sibling rows.
            if (this.IsMainBu(cellName))
            {
                // 按分区分をクリアする
                this.SetBuRatio(row, 0, false);
            }
        }

        /// <summary>
        /// 部門コードのCellNameから部門名称のCellNameを取得する
        /// </summary>
        /// <param name="codeCellName">コードセルCellName</param>
        /// <returns>部門名称のCellName</returns>
        private string GetBuTextCellName(string codeCellName)
        {
            // Only the two known code cell names are mapped; every other name returns an empty
            // string.
            string retValue = string.Empty;
            if (codeCellName == "MainBuCode")
            {
                retValue = "MainBuText";
            }
            else if (codeCellName == "MatchBuCode")
            {
                retValue = "MatchBuText";
            }

            return retValue;
        }

        /// <summary>
        /// マスター情報をセルに設定 - 課税区分
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="taxClass">課税区分</param>
        private void SetMasterTaxClass(int row, DrCrMode drCrMode, BETaxClass taxClass)
        {
            IDrCrDefine define = this.GetDrCrDefine(drCrMode);
            // The previous id is captured before any write, so the later comparison sees a real
            // change and not the value just written.
            int beforeTaxClassId = this.GetTaxClassId(row, drCrMode);
            if (taxClass == null)
            {
                SetCellValue(row, define.BodyTaxClassCodeName, string.Empty);
                SetCellValue(row, define.BodyTaxClassTextName, string.Empty);
                SetTaxClassId(row, drCrMode, 0);
            }
            else
            {
                SetCellValue(row, define.BodyTaxClassCodeName, string.Empty);
                SetCellValue(row, define.BodyTaxClassTextName, taxClass.Name);
                SetTaxClassId(row, drCrMode, taxClass.Id);
            }

            // 以前の値と異なっていたら、変更を通知する
            if (beforeTaxClassId != GetTaxClassId(row, drCrMode))
            {
                Controller.BeginChanged();
            }

            // Tax is recalculated on every call, even when the tax class id is unchanged.
            this.CalcTax(row, drCrMode);
        }

        /// <summary>
        /// マスター情報をセルに設定 - 摘要
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="remText">短摘要</param>
        private void SetMasterRem(int row, string remText)
        {
            // Shorthand for the common case where the text is written to the cell as well.
            SetMasterRem(row, remText, true);
        }

        /// <summary>
        /// マスター情報をセルに設定 - 摘要
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="remText">短摘要</param>
        /// <param name="isSetCellValue">セルにセットするか</param>
        private void SetMasterRem(int row, string remText, bool isSetCellValue)
        {
            // A null remark is treated as empty, so the cell and Summary never receive null.
            string wRem = (String.IsNullOrEmpty(remText)) ? string.Empty : remText;
            if (isSetCellValue)
            {
                // The cell shows the text as given, while Summary stores the result of
                // AdjustRemTextLength. The two can differ when that call changes the length.
                SetCellValue(row, "RemText", wRem);
            }
            //内部の配列には直接調整後の摘要をセットする
            m_DataList[row].Summary = JournalCommonTools.AdjustRemTextLength(wRem);

            // 変更を通知する
            if (Controller != null)
            {
                // The Controller null check lets this run before a Controller exists without
                // marking anything as changed.
                Controller.BeginChanged();
            }
        }

        /// <summary>
        /// マスター情報をセルに設定 - 摘要
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="rem">短摘要</param>
        private void SetMasterRem(int row, BERem rem)
        {
            // 摘要の情報は一度消す
            if (rem == null)
            {
                SetCellValue(row, "RemText", string.Empty);
                m_DataList[row].Summary = string.Empty;
            }
            else
            {
                String remText = string.Empty;
                // When the input cell is RemCode, the remark name is appended to the text already
                // in RemText; for example "Rent " and "March" give "Rent March". When it is
                // RemText, AdjastRemText merges the name using the state of the input cell. For
                // any other input cell the text stays empty, so RemText is cleared.
                if (TableAllocationDestination.InputName == "RemCode")
                {
                    object currentRemText = GetCellValue(row, "RemText");
                    String appendRem = (currentRemText != null) ? currentRemText.ToString() + rem.Name : rem.Name;
                    remText = appendRem;
                    remText = appendRem;
                }
                else if (TableAllocationDestination.InputName == "RemText")
                {
                    remText = ClTool.AdjastRemText(TableAllocationDestination.GetInputCellState(), rem.Name);
                }

                SetCellValue(row, "RemText", remText);
                //内部の配列には直接調整後の摘要をセットする
                m_DataList[row].Summary = JournalCommonTools.AdjustRemTextLength(remText);
            }

            // 変更を通知する
            if (Controller != null)
            {
                Controller.BeginChanged();
            }
        }

        /// <summary>
        /// マスター情報をセルに設定 - 金額
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="money">金額</param>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="isSetCellValue">セルにセットするか</param>
        private void SetMoney(int row, DrCrMode drCrMode, decimal money, bool isSetCellValue)
        {
            // The stored amount is always updated, even for 0 and even when the cell is not
            // touched, so calculations that read the collection stay current.
            IDrCrDefine define = this.GetDrCrDefine(drCrMode);

            //まずはコレクションに値を設定する。(0でも設定する)
            this.SetMoney(row, drCrMode, money);

            if (!isSetCellValue)
            {
                return;
            }

            // 0円はクリア(課税による再計算をしたときに消えたいため)
            if (money == 0)
            {
                // A zero amount blanks the money, tax and tax-mode cells. This way a row that a
                // tax recalculation brings to 0 shows empty instead of 0 and a leftover tax mark.
                this.SetCellValue(row, define.BodyMoneyName, string.Empty);
                this.SetCellValue(row, define.BodyTaxMoneyName, string.Empty);
                this.SetCellValue(row, define.BodyTaxCalcModeName, string.Empty);
            }
            else
            {
                this.SetCellValue(row, define.BodyMoneyName, money);
            }
        }

        /// <summary>
        /// 消費税をセットする
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="taxMoney">金額</param>
        /// <param name="taxCalcMode">課税計算区分</param>
        private void SetTaxMoney(int row, DrCrMode drCrMode, decimal taxMoney, TaxCalcMode taxCalcMode)
        {
            // 課税計算区分に応じた記号を表示
            IDrCrDefine define = this.GetDrCrDefine(drCrMode);
            // Zero tax shows blank cells. Otherwise the mode cell shows "(" for ExcludingTax, ">"
            // for IncludingTax, and nothing for any other mode.
            if (taxMoney == 0)
            {
                this.SetCellValue(row, define.BodyTaxMoneyName, string.Empty);
                this.SetCellValue(row, define.BodyTaxCalcModeName, string.Empty);
            }
            else
            {
                this.SetCellValue(row, define.BodyTaxMoneyName, taxMoney);
                if (taxCalcMode == TaxCalcMode.ExcludingTax)
                {
                    this.SetCellValue(row, define.BodyTaxCalcModeName, "(");
                }
                else if (taxCalcMode == TaxCalcMode.IncludingTax)
                {
                    this.SetCellValue(row, define.BodyTaxCalcModeName, ">");
                }
                else
                {
                    this.SetCellValue(row, define.BodyTaxCalcModeName, string.Empty);
                }
            }
            // The three-argument overload stores the tax amount in the row data. It runs for zero
            // amounts too, after the display cells are set.
            SetTaxMoney(row, drCrMode, taxMoney);
        }

        /// <summary>
        /// 按分区分をセットする
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="buRatio">部門按分</param>
        /// <param name="isSetSameBuRatio">兄弟仕訳にも同じ按分率をセットするか</param>
        private void SetBuRatio(int row, decimal buRatio, bool isSetSameBuRatio = true)
        {
            // 按分計算の必要計算が起こるかチェックする
            bool mustCalcFlg = (m_DataList[row].BuRatio != buRatio);

            // mustCalcFlg is taken before the row is overwritten, so it compares the old ratio
            // with the new one. A ratio of 0 clears the Kmk ratio directly, without SetKmkRatio,
            // so that clear does not start a recalculation of its own.
            if (buRatio == 0)
            {
                SetCellValue(row, "RatioBu", string.Empty);
                SetCellValue(row, "BracketRight", string.Empty);
                SetCellValue(row, "BracketLeft", string.Empty);
                SetCellValue(row, "RatioKmk", string.Empty);
                m_DataList[row].BuRatio = 0;
                m_DataList[row].KmkRatio = 0;
            }
            else
            {
                SetCellValue(row, "RatioBu", buRatio);
                m_DataList[row].BuRatio = buRatio;
            }

            // Callers that reset the ratio because the Mgr or Bu changed pass false, so sibling
            // rows keep their ratio.
            if (isSetSameBuRatio)
            {
                // セットされている兄弟仕訳と同じ按分率をセット
                this.SetSameBuRatio(row, buRatio);
            }

            // Recalculation happens only if this row's ratio actually changed. For example, 30 to
            // 0 recalculates, and 30 to 30 does not, even though the siblings were still updated.
            if (mustCalcFlg)
            {
                // 按分変更を伝える
                this.CalcMoneyByRatio();
            }
        }

        /// <summary>
        /// セットされている兄弟仕訳と同じ按分率をセット
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="newBuRatio">新しい部門按分</param>
        private void SetSameBuRatio(int row, decimal newBuRatio)
        {
            // 管理+部門が同じ仕訳
            int mgrId = this.GetMgrId(row);
            // A sibling row shares this row's Mgr id and, when Bu management is on, its main Bu
            // id.
            int buId = this.GetBuId(row, true);

            // まずはロジック上のデータ
            m_DataList.ForEach(delegate(BEInputSlipAllocationData data)
            {
                if (data.MgrId != mgrId
                   || (this.IsBuManage && data.BuId != buId))
                {
                    return;
                }

                // LineNumber is one higher than the row index, so LineNumber - 1 is compared with
                // row. This skips the row itself, which the caller has already set.
                if (row != data.LineNumber - 1)
                {
                    data.BuRatio = newBuRatio;
                    this.SetCellValue(data.LineNumber - 1, "RatioBu", newBuRatio != 0 ? newBuRatio.ToString() : string.Empty);
                    // Zeroing a sibling's Bu ratio also zeroes its Kmk ratio. SetKmkRatio may
                    // start a recalculation for that sibling.
                    if (newBuRatio == 0)
                    {
                        // 部門按分が0だったら、科目按分0
                        this.SetKmkRatio(data.LineNumber - 1, 0);
                    }
                }
            });

            // 再描画
            this.RefreshRows(GlayOutCell.Ratio);
        }

        /// <summary>
        /// セットされている兄弟仕訳と同じ按分率をセット
        /// </summary>
        /// <param name="row">行</param>
        private void SetSameBuRatio(int row)
        {
            // 管理+部門が同じ仕訳
            int mgrId = this.GetMgrId(row);
            // This overload takes the ratio from the row's group instead of receiving one. The
            // group uses the same Mgr and Bu matching as the overload above.
            int buId = this.GetBuId(row, true);
            decimal sameBuRatio = 0;
            int topRowIndex = row;

            m_DataList.ForEach(delegate(BEInputSlipAllocationData data)
            {
                if (data.MgrId != mgrId
                   || (this.IsBuManage && data.BuId != buId))
                {
                    return;
                }

                // sameBuRatio ends up as the last nonzero ratio in list order within the group.
                if (data.BuRatio != 0)
                {
                    sameBuRatio = data.BuRatio;
                }

                // topRowIndex ends up as the smallest row index in the group, starting from this
                // row.
                topRowIndex = topRowIndex > data.LineNumber - 1 ? data.LineNumber - 1 : topRowIndex;

            });

            // 一番上の行の按分区分値を使う
            decimal newBuRatio = topRowIndex != row ? m_DataList[topRowIndex].BuRatio : sameBuRatio;

            // 按分計算の必要計算が起こるかチェックする
            bool mustCalcFlg = (m_DataList[row].BuRatio != newBuRatio);

            m_DataList[row].BuRatio = newBuRatio;
            // A zero ratio blanks the cell and clears the Kmk ratio as well.
            if (newBuRatio == 0)
            {
                SetCellValue(row, "RatioBu", string.Empty);
                SetKmkRatio(row, 0);
            }
            else
            {
                SetCellValue(row, "RatioBu", newBuRatio);
            }

            // 再描画
            this.RefreshRows(GlayOutCell.Ratio);

            // The grid is redrawn before the recalculation, and the recalculation runs only when
            // the row's ratio changed.
            if (mustCalcFlg)
            {
                // 按分変更を伝える
                this.CalcMoneyByRatio();
            }
        }

        /// <summary>
        /// 科目按分をセットする
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="kmkRatio">科目按分</param>
        private void SetKmkRatio(int row, decimal kmkRatio)
        {
            // 按分計算の必要計算が起こるかチェックする
            bool mustCalcFlg = (m_DataList[row].KmkRatio != kmkRatio);

            // A zero ratio blanks the value and both brackets. A nonzero ratio is shown between
            // the parenthesis brackets given by GetStringBracket, where the flag selects the left
            // or right bracket.
            if (kmkRatio == 0)
            {
                SetCellValue(row, "BracketRight", string.Empty);
                SetCellValue(row, "BracketLeft", string.Empty);
                SetCellValue(row, "RatioKmk", string.Empty);
                m_DataList[row].KmkRatio = 0;
            }
            else
            {
                SetCellValue(row, "BracketRight", AccCommonTableDefine.StringDefine.GetStringBracket(MoneyColumnBracket.Parenthesis, false));
                SetCellValue(row, "BracketLeft", AccCommonTableDefine.StringDefine.GetStringBracket(MoneyColumnBracket.Parenthesis, true));
                SetCellValue(row, "RatioKmk", kmkRatio);
                m_DataList[row].KmkRatio = kmkRatio;
            }

            // Recalculation runs only when the stored Kmk ratio changes.
            if (mustCalcFlg)
            {
                // 按分変更を伝える
                this.CalcMoneyByRatio();
            }
        }

        /// <summary>
        /// 仕訳番号をセットする
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="number">仕訳番号</param>
        private void SetJournalNumber(int row, int number)
        {
            // 仕訳番号０の時は表示上もクリアする
            if (number == 0)
            {
                // 0 means no journal number, so the cell is blanked instead of showing 0.
                SetCellValue(row, "JournalNum", string.Empty);
                m_DataList[row].JournalNumber = 0;
            }
            else
            {
                SetCellValue(row, "JournalNum", number);
                m_DataList[row].JournalNumber = number;
            }

            // 仕訳番号の設定内容に応じて、管理・部門ごとの仕訳番号を更新する
            if (Controller.Comp.JournalNumberMode == JournalNumberMode.Manually
                || (Controller.State == JournalClientState.Web && Controller.Comp.JournalNumberMode != JournalNumberMode.NotUse))
            {
                // The key is built from the row's Mgr id and main Bu id. Only a key already in the
                // dictionary is updated; no new key is added here.
                MgrBuUniqueKey wkUniqueKey = this.Controller.CreateMgrBuUniqueKeyForJournalNumber(GetMgrId(row), GetBuId(row, true));
                if (this.Controller.JournalNumberDictionary.ContainsKey(wkUniqueKey))
                {
                    this.Controller.JournalNumberDictionary[wkUniqueKey] = number;
                }
            }

            // The number is also copied to the other rows of the same journal.
            this.SetSameJournalNumber(row, number);
        }

        /// <summary>
        /// セットされている同一仕訳に新しい仕訳番号を設定
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="newJournalNumber">新しい仕訳番号</param>
        private void SetSameJournalNumber(int row, int newJournalNumber)
        {
            // 管理+部門が同じ仕訳
            int mgrId = this.GetMgrId(row);
            int buId = this.GetBuId(row, true);

            // まずはロジック上のデータ
            m_DataList.ForEach(delegate(BEInputSlipAllocationData data)
            {

                // Rows are grouped by AllocationSplitMode: under Mgr, rows with the same Mgr id
                // match. Under Bu, both Mgr id and main Bu id must match. Under any other mode no
                // other row is updated.
                if (row != data.LineNumber - 1)
                {
                    if ((this.Controller.AllocationSplitMode == AllocationSplitMode.Mgr && data.MgrId == mgrId)
                        || (this.Controller.AllocationSplitMode == AllocationSplitMode.Bu && data.MgrId == mgrId && data.BuId == buId))
                    {
                        data.JournalNumber = newJournalNumber;
                        this.SetCellValue(data.LineNumber - 1, "JournalNum", newJournalNumber);
                    }
                }
            });
        }

        /// <summary>
        /// 按分によって作られた仕訳行の金額計算
        /// </summary>
        private void CalcMoneyByRatio(bool isSetCellValue = true)
        {
            DrCrMode drCrMode = this.Controller.AllocationSourceDrCrMode;
            // JournalCommonTools.CalcMoneyByRatio spreads the source amount and source tax over
            // m_DataList. The loop below reads each row's Money and TaxMoney as that row's share.
            JournalCommonTools.CalcMoneyByRatio(m_DataList, this.Controller.GetAllocationSourceMoney(drCrMode), this.Controller.GetAllocationSourceTaxMoney(drCrMode), this.IsBuManage);

            m_DataList.ForEach(delegate(BEInputSlipAllocationData data)
            {
                int row = data.LineNumber - 1;
                // A row with no share has both Dr and Cr amounts cleared. With cells shown, the
                // tax cells and mode marks on both sides are blanked. Otherwise only the stored
                // tax is zeroed.
                if (data.Money == 0)
                {
                    // 金額が0の場合、借貸金額はクリア
                    data.DrMoney = 0;
                    data.CrMoney = 0;

                    if (isSetCellValue)
                    {
                        SetCellValue(row, "DrMoney", string.Empty);
                        SetCellValue(row, "CrMoney", string.Empty);
                        // 税抜税込区分はDr,Crともにクリアする
                        SetTaxMoney(row, DrCrMode.Dr, 0, TaxCalcMode.Nothing);
                        SetTaxMoney(row, DrCrMode.Cr, 0, TaxCalcMode.Nothing);
                    }
                    else
                    {
                        SetTaxMoney(row, DrCrMode.Dr, 0);
                        SetTaxMoney(row, DrCrMode.Cr, 0);
                    }
                }
                else
                {
                    BEKmk wKmk;

                    switch (drCrMode)
                    {
                        // When the source is on the Cr side, the row's Cr side gets the share. Tax
                        // is kept off a missing Kmk and off a consumption-tax Kmk.
                        case DrCrMode.Cr:
                            // 配賦元:貸方
                            data.CrMoney = data.Money;
                            // 消費税科目の場合は消費税額を設定しない
                            wKmk = this.Controller.JournalMasters.GetKmk(data.CrKmkId, false);
                            if (wKmk == null || JournalCommonTools.IsConsumptionTaxKmk(wKmk))
                            {
                                data.CrTaxMoney = 0;
                                data.CrTaxOrgMoney = 0;
                            }
                            else
                            {
                                data.CrTaxMoney = data.TaxMoney;
                                data.CrTaxOrgMoney = data.TaxMoney;
                            }

                            // The Dr side balances the row. If the source is tax-inclusive, the
                            // tax is added, so Money 1000 with TaxMoney 100 gives CrMoney 1000,
                            // CrTaxMoney 100 and DrMoney 1100.
                            data.DrMoney = data.Money;
                            // 配賦元が内税ならば消費税額を加算する
                            if (this.Controller.GetAllocationSourceTaxCalcMode(DrCrMode.Cr) == TaxCalcMode.IncludingTax)
                            {
                                data.DrMoney += data.TaxMoney;
                            }

                            if (isSetCellValue)
                            {
                                SetCellValue(row, "CrMoney", data.Money);
                                SetTaxMoney(row, DrCrMode.Cr, data.CrTaxMoney, this.Controller.GetAllocationSourceTaxCalcMode(DrCrMode.Cr));
                                SetCellValue(row, "DrMoney", data.DrMoney);
                            }
                            else
                            {
                                SetTaxMoney(row, DrCrMode.Cr, data.CrTaxMoney);
                            }

                            // 課税計算
                            this.CalcTax(row, DrCrMode.Dr, true, isSetCellValue);

                            break;
                        // This mirrors the Cr case with the sides swapped. The Dr side gets the
                        // share, and the Cr side gets it plus the tax when the source is
                        // tax-inclusive.
                        case DrCrMode.Dr:
                            // 配賦元:借方

                            data.DrMoney = data.Money;
                            // 消費税科目の場合は消費税額を設定しない
                            wKmk = this.Controller.JournalMasters.GetKmk(data.DrKmkId, false);
                            if (wKmk == null || JournalCommonTools.IsConsumptionTaxKmk(wKmk))
                            {
                                data.DrTaxMoney = 0;
                                data.DrTaxOrgMoney = 0;
                            }
                            else
                            {
                                data.DrTaxMoney = data.TaxMoney;
                                data.DrTaxOrgMoney = data.TaxMoney;
                            }

                            data.CrMoney = data.Money;
                            // 配賦元が内税ならば消費税額を加算する
                            if (this.Controller.GetAllocationSourceTaxCalcMode(DrCrMode.Dr) == TaxCalcMode.IncludingTax)
                            {
                                data.CrMoney += data.TaxMoney;
                            }
                            if (isSetCellValue)
                            {
                                SetCellValue(row, "DrMoney", data.Money);
                                SetTaxMoney(row, DrCrMode.Dr, data.DrTaxMoney, this.Controller.GetAllocationSourceTaxCalcMode(DrCrMode.Dr));
                                SetCellValue(row, "CrMoney", data.CrMoney);
                            }
                            else
                            {
                                //コレクションに保持しているだけなのでロジックの再計算は必要ない
                                SetTaxMoney(row, DrCrMode.Dr, data.DrTaxMoney);
                            }

                            // 課税計算
                            this.CalcTax(row, DrCrMode.Cr, true, isSetCellValue);

                            break;
                        default:
                            // DrCrMode values other than Dr and Cr are rejected with an exception.
                            throw new TormetoException("想定していない貸借区分が渡されました。");
                    }
                    // 計算用の値は初期化
                    data.Money = 0;
                    data.TaxMoney = 0;
                }
            });

            // The footer totals are refreshed only when the cells were updated.
            if (isSetCellValue)
            {
                // 合計値再計算
                this.CalcTotalMoney();
            }
        }

        /// <summary>
        /// 合計値再計算
        /// </summary>
        private void CalcTotalMoney()
        {
            // Tax is added to a side's total only when that side is tax-inclusive. For example,
            // DrMoney 1000 with inclusive DrTaxMoney 100 adds 1100, and the same amounts with
            // exclusive tax add 1000.
            decimal drTotal = 0;
            decimal crTotal = 0;
            m_DataList.ForEach(delegate(BEInputSlipAllocationData data)
            {
                drTotal += data.DrMoney;
                if (data.DrTaxCalcMode == TaxCalcMode.IncludingTax)
                {
                    drTotal += data.DrTaxMoney;
                }
                crTotal += data.CrMoney;
                if (data.CrTaxCalcMode == TaxCalcMode.IncludingTax)
                {
                    crTotal += data.CrTaxMoney;
                }
            });

            this.TableAllocationDestination.SetFootCellValue("DrTotal", drTotal);
            this.TableAllocationDestination.SetFootCellValue("CrTotal", crTotal);
            // Diff is Dr minus Cr, so it is 0 when the rows balance.
            this.TableAllocationDestination.SetFootCellValue("Diff", drTotal - crTotal);

            // 配賦先が合計値に対する割合
            this.CalcParcentage(this.Controller.AllocationSourceDrCrMode == DrCrMode.Dr ? drTotal : crTotal);
        }


        #endregion
    }
}
