/*
 * Keeps each row's slip data in m_BECashFlowAdjustedSlip.DataList and the input table's cells in
 * step, separately for the debit and credit sides. Typed codes go through the Validate methods,
 * which look them up in Controller.JournalMasters and pass the results to the SetMaster methods.
 * When an id really changes, these methods write it to the row data, clear the levels below it,
 * rewrite the code and name cells and call Controller.BeginChanged. ControlCellsEnabled then
 * derives which cells are editable from the row data. The reference dialogs are filtered by the
 * row's current parent ids, and SetBankruptcyDollarAdjustmentSlipData fills in departments and
 * adjusts the summary before saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.N810
{
    /// <summary>
    /// 伝票入力表の行（借方・貸方の科目・中科目・小科目・部門、金額、摘要、数字）を伝票データに設定する処理です。
    /// 表のセルは DemandCellData で伝票データから求めるので、伝票データを書き換えてからセルの値を合わせます。
    /// </summary>
    public partial class MainForm
    {
        #region セルの入力可否

        /// <summary>
        /// 行の内容に合わせて、入力行のセルの入力可否を切り替えます。
        /// 科目がなければ中科目・小科目・部門は入力できず、中科目・小科目・部門は科目（中科目）が持つときだけ入力できます。
        /// </summary>
        /// <param name="row">行（0～）</param>
        private void ControlCellsEnabled(int row)
        {
            // With no slip or a row outside DataList, no cell is touched. For example, row 3 with
            // three data rows stops here, which keeps the DataList[row] index below in range.
            if (this.m_BECashFlowAdjustedSlip == null || row < 0 || row >= this.m_BECashFlowAdjustedSlip.DataList.Count)
            {
                return;
            }
            BECashFlowAdjustedSlipData data = this.m_BECashFlowAdjustedSlip.DataList[row];
            // With no controller the row counts as editable; when ModifiableEntity is false, every
            // cell this method handles is disabled.
            bool modifiable = this.Controller == null || this.Controller.ModifiableEntity;

            // GetCell looks cells up by name only, so these settings land on the body column's
            // cell, and the row is used only to read the data that decides them.
            this.SetBodyCellEnabled("DrKmkCode", modifiable);
            this.SetBodyCellEnabled("CrKmkCode", modifiable);
            this.SetBodyCellEnabled("DrMoney", modifiable);
            this.SetBodyCellEnabled("CrMoney", modifiable);
            this.SetBodyCellEnabled("RemCode", modifiable);
            this.SetBodyCellEnabled("RemText", modifiable);
            this.SetBodyCellEnabled("Number1", modifiable);
            this.SetBodyCellEnabled("Number2", modifiable);

            // Each side is judged only from its own subject and middle-subject ids, so a debit
            // entry never unlocks credit cells.
            this.ControlSideCellsEnabled(DrCrMode.Dr, data.DrKmkId, data.DrHojoId, modifiable);
            this.ControlSideCellsEnabled(DrCrMode.Cr, data.CrKmkId, data.CrHojoId, modifiable);
        }

        /// <summary>借方または貸方の中科目・小科目・部門のセルの入力可否を切り替えます。</summary>
        private void ControlSideCellsEnabled(DrCrMode drCr, int kmkId, int cyuId, bool modifiable)
        {
            string prefix = drCr == DrCrMode.Dr ? "Dr" : "Cr";
            // An id of 0 means "not set" and skips the lookup, so the cells that depend on it end
            // up disabled: the middle subject and department depend on the subject, and the small
            // subject depends on the middle subject.
            BEKmk kmk = kmkId == 0 ? null : this.Controller.JournalMasters.GetKmk(kmkId, true);
            BEHojo cyu = cyuId == 0 ? null : this.Controller.JournalMasters.GetHojo(cyuId);

            // Example: debit subject set, GetCyuEnabled true, no middle subject yet: DrCyuCode is
            // enabled but DrShoCode stays disabled because cyu is null.
            this.SetBodyCellEnabled(prefix + "CyuCode", modifiable && kmk != null && JournalCommonTools.GetCyuEnabled(kmk));
            this.SetBodyCellEnabled(prefix + "ShoCode", modifiable && cyu != null && JournalCommonTools.GetShoEnabled(cyu));
            // 部門は管理を選んでいて、科目が部門を使うときだけ入力できます。
            this.SetBodyCellEnabled(prefix + "BuCode", modifiable && kmk != null && this.Controller.MgrId != 0
                && JournalCommonTools.GetBuEnabled(kmk, this.Controller.XComp.Comp));
        }

        /// <summary>入力表の明細のセル（あれば）の入力可否を設定します。</summary>
        private void SetBodyCellEnabled(string cellName, bool enabled)
        {
            // Cells that the table layout does not contain are skipped without error.
            TormetoCell cell = this.Table.BodyColumns.GetCell(cellName);
            if (cell != null)
            {
                cell.Enabled = enabled;
            }
        }

        #endregion

        #region マスタ値設定

        /// <summary>
        /// 科目を設定します。科目が変わると中科目・小科目を消し、部門を使わない科目なら部門も消します。
        /// </summary>
        /// <param name="row">行（0～）</param>
        /// <param name="drCr">貸借区分</param>
        /// <param name="kmk">科目（null なら科目を消します）</param>
        /// <param name="setAutoHojo">科目の中科目が一つだけならそれを設定するか</param>
        private void SetMasterKmk(int row, DrCrMode drCr, BEKmk kmk, bool setAutoHojo)
        {
            string prefix = drCr == DrCrMode.Dr ? "Dr" : "Cr";
            int kmkId = kmk == null ? 0 : kmk.Id;
            // Only a real change of subject id writes the id, clears the middle subject (which in
            // turn clears the small subject) and marks the slip changed. Re-entering the same
            // subject keeps the existing middle and small subjects, but the code and name cells
            // are still rewritten.
            if (this.GetKmkId(row, drCr) != kmkId)
            {
                this.SetKmkId(row, drCr, kmkId);
                // The id is written before the clearing so later steps see the new subject, and
                // false stops any automatic fill at this step.
                this.SetMasterCyu(row, drCr, null, false);
                this.Controller.BeginChanged();
            }
            this.Table.SetCellValue(row, prefix + "KmkCode", kmk == null ? string.Empty : kmk.Code);
            this.Table.SetCellValue(row, prefix + "KmkText", kmk == null ? string.Empty : kmk.Name);

            // SetMasterBu reads the subject id back from the row data, so it depends on SetKmkId
            // having run above. Its setDefaultBu argument is false here, so it can only clear the
            // department, never choose one.
            if (kmk == null || !JournalCommonTools.GetBuEnabled(kmk, this.Controller.XComp.Comp))
            {
                this.SetMasterBu(row, drCr, null, false, true);
            }

            // The automatic fill needs four things: the subject reports one middle subject, the
            // row has none yet, the master list really returns exactly one, and setAutoHojo is
            // true. Passing true on lets SetMasterCyu fill a single small subject in turn.
            if (kmk != null && setAutoHojo && kmk.CyuCount == 1 && this.GetCyuId(row, drCr) == 0)
            {
                List<BEHojo> cyuList = this.Controller.JournalMasters.GetHojoListByKmkId(kmk.Id);
                if (cyuList.Count == 1)
                {
                    this.SetMasterCyu(row, drCr, cyuList[0], true);
                }
            }
        }

        /// <summary>
        /// 中科目を設定します。中科目が変わると小科目を消します。
        /// </summary>
        /// <param name="row">行（0～）</param>
        /// <param name="drCr">貸借区分</param>
        /// <param name="cyu">中科目（null なら中科目を消します）</param>
        /// <param name="setAutoSho">中科目の小科目が一つだけならそれを設定するか</param>
        private void SetMasterCyu(int row, DrCrMode drCr, BEHojo cyu, bool setAutoSho)
        {
            string prefix = drCr == DrCrMode.Dr ? "Dr" : "Cr";
            int cyuId = cyu == null ? 0 : cyu.Id;
            // As with the subject, only a changed id clears the small subject and raises
            // BeginChanged; the same id keeps the current small subject.
            if (this.GetCyuId(row, drCr) != cyuId)
            {
                this.SetCyuId(row, drCr, cyuId);
                this.SetMasterSho(row, drCr, null);
                this.Controller.BeginChanged();
            }
            this.Table.SetCellValue(row, prefix + "CyuCode", cyu == null ? string.Empty : cyu.Code);
            this.Table.SetCellValue(row, prefix + "CyuText", cyu == null ? string.Empty : cyu.Name);

            // Example: a middle subject with ShoCount 1 whose list returns one entry gets that
            // entry's code and name in the small-subject cells. A row that already has a small
            // subject is left alone.
            if (cyu != null && setAutoSho && cyu.ShoCount == 1 && this.GetShoId(row, drCr) == 0)
            {
                List<BEHojo> shoList = this.Controller.JournalMasters.GetShoListByCyuId(cyu.Id);
                if (shoList.Count == 1)
                {
                    this.SetMasterSho(row, drCr, shoList[0]);
                }
            }
        }

        /// <summary>小科目を設定します。</summary>
        /// <param name="row">行（0～）</param>
        /// <param name="drCr">貸借区分</param>
        /// <param name="sho">小科目（null なら小科目を消します）</param>
        private void SetMasterSho(int row, DrCrMode drCr, BEHojo sho)
        {
            string prefix = drCr == DrCrMode.Dr ? "Dr" : "Cr";
            int shoId = sho == null ? 0 : sho.Id;
            // The small subject is the lowest level, so nothing below it is cleared.
            if (this.GetShoId(row, drCr) != shoId)
            {
                this.SetShoId(row, drCr, shoId);
                this.Controller.BeginChanged();
            }
            this.Table.SetCellValue(row, prefix + "ShoCode", sho == null ? string.Empty : sho.Code);
            this.Table.SetCellValue(row, prefix + "ShoText", sho == null ? string.Empty : sho.Name);
        }

        /// <summary>
        /// 部門を設定します。
        /// </summary>
        /// <param name="row">行（0～）</param>
        /// <param name="drCr">貸借区分</param>
        /// <param name="bu">部門</param>
        /// <param name="setDefaultBu">部門が null のとき、科目の初期部門（なければ管理の共通部門）を設定するか</param>
        /// <param name="isEnabledBu">部門をセルに表示するか</param>
        private void SetMasterBu(int row, DrCrMode drCr, BEBu bu, bool setDefaultBu, bool isEnabledBu)
        {
            string prefix = drCr == DrCrMode.Dr ? "Dr" : "Cr";
            // The subject comes from the row data, not from an argument, so callers must store the
            // subject id before choosing a department.
            BEKmk kmk = this.Controller.JournalMasters.GetKmk(this.GetKmkId(row, drCr), true);
            bool useBu = kmk != null && JournalCommonTools.GetBuEnabled(kmk, this.Controller.XComp.Comp);
            // The default is looked up only when no department was given, the default is wanted,
            // the subject uses departments and a manager is selected. It is the subject's initial
            // department, or the manager's common department if that lookup gives null.
            if (bu == null && setDefaultBu && useBu && this.Controller.MgrId != 0)
            {
                bu = this.Controller.JournalMasters.GetBu(this.Controller.GetInitialBuId(kmk.Id), true);
                if (bu == null)
                {
                    bu = this.Controller.JournalMasters.GetCommonBu(this.Controller.MgrId, true);
                }
            }
            // This also drops a department the user typed in, so ValidateBu can return true while
            // the row ends up without a department.
            if (!useBu)
            {
                // 部門を使わない科目には部門を持たせません。
                bu = null;
            }
            int buId = bu == null ? 0 : bu.Id;
            if (this.GetBuId(row, drCr) != buId)
            {
                this.SetBuId(row, drCr, buId);
                this.Controller.BeginChanged();
            }
            // When isEnabledBu is false and a department is set, only the id is stored and the
            // cells keep their old text. Every shown caller passes true.
            if (isEnabledBu || bu == null)
            {
                this.Table.SetCellValue(row, prefix + "BuCode", bu == null ? string.Empty : bu.Code);
                this.Table.SetCellValue(row, prefix + "BuText", bu == null ? string.Empty : bu.Name);
            }
        }

        /// <summary>摘要の文字列を設定します（セルにも表示します）。</summary>
        private void SetMasterRem(int row, string remText)
        {
            this.SetMasterRem(row, remText, true);
        }

        /// <summary>摘要の文字列を設定します。</summary>
        /// <param name="row">行（0～）</param>
        /// <param name="remText">摘要の文字列</param>
        /// <param name="isSetCellValue">セルに値を設定するか（入力中のセルなら false）</param>
        private void SetMasterRem(int row, string remText, bool isSetCellValue)
        {
            // Null becomes an empty string, so neither the cell nor the data receives null.
            string remString = string.IsNullOrEmpty(remText) ? string.Empty : remText;
            if (isSetCellValue)
            {
                // The caller passes false while the user is typing in this cell, so their text is
                // not overwritten.
                this.Table.SetCellValue(row, "RemText", remString);
            }
            // The data receives the result of AdjustRemTextLength, while the cell shows remString
            // unchanged, so the two can differ.
            this.m_BECashFlowAdjustedSlip.DataList[row].Summary = JournalCommonTools.AdjustRemTextLength(remString);
            // Unlike the subject setters, this marks the slip changed on every call, even with
            // unchanged text, and it tolerates a null controller.
            if (this.Controller != null)
            {
                this.Controller.BeginChanged();
            }
        }

        /// <summary>
        /// 摘要マスタの摘要を設定します。摘要コードの入力なら今の摘要の後ろに、摘要の入力なら入力位置に摘要名を入れます。
        /// </summary>
        private void SetMasterRem(int row, BERem rem)
        {
            string remString = string.Empty;
            if (rem != null)
            {
                // When the summary cell itself is being edited, ClTool.AdjastRemText merges the
                // name into the input cell's state. Otherwise the name is appended to the cell's
                // current text; for example, current "A" and a name of "B" give "AB". A null rem
                // clears the summary.
                if (this.Table.InputName == "RemText")
                {
                    remString = ClTool.AdjastRemText(this.Table.GetInputCellState(), rem.Name);
                }
                else
                {
                    object current = this.Table.GetCellValue(row, "RemText");
                    remString = (current != null ? current.ToString() : string.Empty) + rem.Name;
                }
            }
            this.SetMasterRem(row, remString, true);
        }

        /// <summary>金額を設定し、合計欄を計算し直します。</summary>
        /// <param name="row">行（0～）</param>
        /// <param name="drCr">貸借区分</param>
        /// <param name="money">金額</param>
        private void SetMoney(int row, DrCrMode drCr, decimal money)
        {
            // Only a differing amount is stored and marked as a change, but the cell and the
            // totals are refreshed on every call.
            if (this.GetMoney(row, drCr) != money)
            {
                this.SetMoneyCore(row, drCr, money);
                if (this.Controller != null)
                {
                    this.Controller.BeginChanged();
                }
            }
            // 0 は空欄で表示します。
            this.Table.SetCellValue(row, drCr == DrCrMode.Dr ? "DrMoney" : "CrMoney", money == 0 ? (object)string.Empty : money);
            // The totals are recalculated from scratch each time, so setting the same amount again
            // is harmless.
            this.CalcMoney();
        }

        /// <summary>数字１を設定します。</summary>
        private void SetNumber1(int row, string number1)
        {
            // Unlike the other setters, the numbers never call BeginChanged and are written
            // without comparing them to the old value.
            this.Table.SetCellValue(row, "Number1", number1);
            this.m_BECashFlowAdjustedSlip.DataList[row].Number1 = number1;
        }

        /// <summary>数字２を設定します。</summary>
        private void SetNumber2(int row, string number2)
        {
            this.Table.SetCellValue(row, "Number2", number2);
            this.m_BECashFlowAdjustedSlip.DataList[row].Number2 = number2;
        }

        /// <summary>
        /// 保存の前に行の伝票データを整えます: 部門を使う科目で部門がなければ科目の初期部門（なければ共通部門）を、
        /// 部門を使わない科目なら部門なしを設定し、摘要を長さに合わせます。
        /// </summary>
        /// <param name="row">行（0～）</param>
        /// <param name="data">行の伝票データ</param>
        private void SetBankruptcyDollarAdjustmentSlipData(int row, BECashFlowAdjustedSlipData data)
        {
            // Both sides are handled the same way, and a side with no subject is skipped.
            foreach (DrCrMode drCr in new[] { DrCrMode.Dr, DrCrMode.Cr })
            {
                int kmkId = drCr == DrCrMode.Dr ? data.DrKmkId : data.CrKmkId;
                if (kmkId == 0)
                {
                    continue;
                }
                BEKmk kmk = this.Controller.JournalMasters.GetKmk(kmkId, true);
                bool useBu = kmk != null && JournalCommonTools.GetBuEnabled(kmk, this.Controller.XComp.Comp);
                // If the subject does not use departments, SetMasterBu forces the department to
                // empty. If it does and no department is set, the default lookup runs. A
                // department already set on a subject that uses them is kept.
                if (!useBu || this.GetBuId(row, drCr) == 0)
                {
                    this.SetMasterBu(row, drCr, null, true, true);
                }
            }
            // The summary is written straight to the data without touching the cell, and null is
            // treated as empty.
            data.Summary = JournalCommonTools.AdjustRemTextLength(data.Summary ?? string.Empty);
        }

        #endregion

        #region マスタ存在チェック

        /// <summary>科目コードを確かめて設定します。空なら科目を消します。この画面で使える科目（参照科目）でなければ false です。</summary>
        private bool ValidateKmk(int row, string cellName, string code)
        {
            BEKmk kmk = null;
            if (!string.IsNullOrEmpty(code))
            {
                // A null ReferenceKmkList means no restriction. Otherwise the subject's id must
                // appear in the list, and a code that is unknown or not listed returns false
                // without changing the row.
                kmk = this.Controller.JournalMasters.GetKmk(code, false);
                List<BEKmk> referenceKmkList = this.Controller.ReferenceKmkList;
                if (kmk == null || (referenceKmkList != null && !referenceKmkList.Exists(item => item.Id == kmk.Id)))
                {
                    return false;
                }
            }
            // An empty code reaches here with kmk null, which clears the subject, middle subject,
            // small subject and department. True lets a single middle subject fill in
            // automatically.
            this.SetMasterKmk(row, this.GetDrCrMode(cellName), kmk, true);
            return true;
        }

        /// <summary>中科目コードを確かめて設定します。空なら中科目を消します。同じ側の科目の中科目でなければ false です。</summary>
        private bool ValidateCyu(int row, string cellName, string code)
        {
            DrCrMode drCr = this.GetDrCrMode(cellName);
            if (string.IsNullOrEmpty(code))
            {
                this.SetMasterCyu(row, drCr, null, false);
                return true;
            }
            // A middle-subject code without a subject on the same side is rejected, because the
            // code is looked up only under that subject.
            int kmkId = this.GetKmkId(row, drCr);
            if (kmkId == 0)
            {
                return false;
            }
            BEHojo cyu = this.Controller.JournalMasters.GetHojo(code, kmkId);
            if (cyu == null)
            {
                return false;
            }
            this.SetMasterCyu(row, drCr, cyu, true);
            return true;
        }

        /// <summary>小科目コードを確かめて設定します。空なら小科目を消します。同じ側の中科目の小科目でなければ false です。</summary>
        private bool ValidateSho(int row, string cellName, string code)
        {
            DrCrMode drCr = this.GetDrCrMode(cellName);
            if (string.IsNullOrEmpty(code))
            {
                this.SetMasterSho(row, drCr, null);
                return true;
            }
            // The small-subject code is looked up under the row's current middle subject; if that
            // id gives no master entry, the code is rejected.
            BEHojo cyu = this.Controller.JournalMasters.GetHojo(this.GetCyuId(row, drCr));
            if (cyu == null)
            {
                return false;
            }
            BEHojo sho = this.Controller.JournalMasters.GetSho(code, cyu.Id);
            if (sho == null)
            {
                return false;
            }
            this.SetMasterSho(row, drCr, sho);
            return true;
        }

        /// <summary>部門コード（伝票の管理の部門）を確かめて設定します。空なら科目の初期部門を設定します。</summary>
        private bool ValidateBu(int row, string cellName, string code)
        {
            BEBu bu = null;
            if (!string.IsNullOrEmpty(code))
            {
                // The department code is looked up within Controller.MgrId. An empty code leaves
                // bu null, so SetMasterBu picks the default department instead of clearing it.
                bu = this.Controller.JournalMasters.GetBu(code, true, this.Controller.MgrId);
                if (bu == null)
                {
                    return false;
                }
            }
            this.SetMasterBu(row, this.GetDrCrMode(cellName), bu, true, true);
            return true;
        }

        /// <summary>摘要コードの摘要を摘要に加えます。コードがなければ何も変えません（常に true）。</summary>
        private bool ValidateRem(int row, string code)
        {
            // Always returns true, so an unknown summary code is never rejected; GetRem is called
            // even for an empty code.
            BERem rem = this.Controller.JournalMasters.GetRem(code);
            if (rem != null)
            {
                this.SetMasterRem(row, rem);
            }
            return true;
        }

        #endregion

        #region 参照ダイアログ

        /// <summary>科目の参照ダイアログを表示します（科目だけを一覧にします）。</summary>
        private void ShowKmkRefDialog(int row, string cellName)
        {
            // The predicate filters the dialog's list view to subject entries only.
            this.ShowRefDialogEx(row, cellName, EntityType.Kmk, entity => entity.EntityType == EntityType.Kmk);
        }

        /// <summary>中科目の参照ダイアログを表示します（同じ側の科目の中科目だけを一覧にします）。</summary>
        private void ShowCyuRefDialog(int row, string cellName)
        {
            int kmkId = this.GetKmkId(row, this.GetDrCrMode(cellName));
            // The subject id is captured when the dialog opens. With no subject set it is 0, so
            // only middle subjects whose ParentId is 0 pass the filter.
            this.ShowRefDialogEx(row, cellName, EntityType.Cyu, entity => entity.EntityType == EntityType.Cyu && entity.ParentId == kmkId);
        }

        /// <summary>小科目の参照ダイアログを表示します（同じ側の中科目の小科目だけを一覧にします）。</summary>
        private void ShowShoRefDialog(int row, string cellName)
        {
            int cyuId = this.GetCyuId(row, this.GetDrCrMode(cellName));
            this.ShowRefDialogEx(row, cellName, EntityType.Sho, entity => entity.EntityType == EntityType.Sho && entity.ParentId == cyuId);
        }

        /// <summary>科目・中科目・小科目の参照ダイアログを、今の行の値を選んだ状態で表示します（閉じたら RefDialogEntityExClosed）。</summary>
        private void ShowRefDialogEx(int row, string cellName, EntityType type, Predicate<BERefEntityEx> filter)
        {
            // The dialog is left unopened, with the same message, when there is no dialog at all
            // or when nothing passes the filter. The check on HasDisplayItems comes after the type
            // and filter are assigned.
            if (this.RefDialogEx == null)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }
            this.RefDialogEx.SelectedItem = this.GetSelectedEntity(row, this.GetDrCrMode(cellName));
            this.RefDialogEx.Location = ClTool.GetPopupLocation(this.Table.RefButton);
            this.RefDialogEx.ExtensionSetting.Type = type;
            this.RefDialogEx.ExtensionSetting.ListViewFilter = filter;
            if (!this.RefDialogEx.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }
            // BeginInvoke queues Show with this form as owner, so the dialog opens after the
            // current event handler returns, not inside it.
            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogEx.Show), new object[] { this });
        }

        /// <summary>行の小科目・中科目・科目のうち一番下の設定済みのものを参照ダイアログの項目にします。</summary>
        private BERefEntityEx GetSelectedEntity(int row, DrCrMode drCr)
        {
            // The lowest level that is set wins. Example: a subject and middle subject but no
            // small subject give a middle-subject entry whose ParentId is the subject id. With
            // nothing set, the result is null and the dialog opens with no selection.
            BEHojo sho = this.Controller.JournalMasters.GetHojo(this.GetShoId(row, drCr));
            if (sho != null)
            {
                return new BERefEntityEx { Id = sho.Id, EntityType = EntityType.Sho, ParentId = sho.CyuId, ParentEntityType = EntityType.Cyu, Target = sho };
            }
            BEHojo cyu = this.Controller.JournalMasters.GetHojo(this.GetCyuId(row, drCr));
            if (cyu != null)
            {
                return new BERefEntityEx { Id = cyu.Id, EntityType = EntityType.Cyu, ParentId = cyu.KmkId, ParentEntityType = EntityType.Kmk, Target = cyu };
            }
            BEKmk kmk = this.Controller.JournalMasters.GetKmk(this.GetKmkId(row, drCr), true);
            if (kmk != null)
            {
                // A subject is the top level, so it gets ParentId 0, and its ParentEntityType is
                // also Kmk.
                return new BERefEntityEx { Id = kmk.Id, EntityType = EntityType.Kmk, ParentId = 0, ParentEntityType = EntityType.Kmk, Target = kmk };
            }
            return null;
        }

        #endregion
    }
}
