/*
 * Handles editing and transfer for the journal grid TableDenp and the header list ViewList.
 * Per-cell validation sends each changed code, amount or text to a matching Validate or SetMaster
 * call, and fills default codes when a cell is left unchanged. It then stores the row list in the
 * controller's InputSlipDataListDictionary under the selected header Id and refreshes the grid.
 * The next focus cell passes from ValidatingCell to LostCellFocus through m_NextCellName.
 * OnTransfer collects checked header rows, runs the controller's pre-transfer check, shows the
 * settings dialog and calls Transfer, then rebuilds the form on success.
 */
namespace TORMETO.Acc.Client.Journal.AI40
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
    using TORMETO.Acc.ClCommon;
    using TORMETO.Acc.ClTools;
    using TORMETO.Acc.UIParts;
    using TORMETO.BaseFramework;
    using TORMETO.BusinessEntity;
    using TORMETO.ClientTemplates.OutputClients;
    using TORMETO.Controls;
    using TORMETO.EDocIntegration.Models;
    using TORMETO.OutputTools;
    using TORMETO.UITools;

    public sealed partial class MainForm : ReportOutputMainFormBase, ICursorOwner
    {
        /// <summary>
        /// Runs before a grid cell value is committed. A changed value is routed by cell name, and
        /// only the six code validators set moveResult, so only they can block the move. An
        /// unchanged value may instead trigger automatic fills. Last, it sets args.Cancel and
        /// MoveForCancel, records the next focus cell and saves the row list.
        /// </summary>
        private void TableDenp_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // Stops early when the worker is busy, no document is shown, no header row is
            // selected, or the header list is empty. The dictionary write near the end indexes
            // CurrentHeaderList by SelectedArea.Y, so both must be valid.
            if (this.SelectedViewWorker.IsBusy || this.ViewDocument == null || this.ViewList.SelectedArea.Y < 0 || this.ViewDocument.CurrentHeaderList.Count <= 0)
            {
                return;
            }

            // Cleared first so that a target left from an earlier edit is not applied by
            // LostCellFocus when this validation cancels or ends with an up or down move.
            this.m_NextCellName = string.Empty;
            var moveType = this.Controller.ConvertMoveTypeForValidatingCause(args.Cause, args.KeyData);
            // Null becomes an empty string, so a cleared cell and a cell that was never filled
            // compare the same.
            var newValue = args.NewValue == null ? string.Empty : args.NewValue.ToString();
            var curValue = args.CurValue == null ? string.Empty : args.CurValue.ToString();
            var moveResult = true;

            // 他のView項目にも影響する入力項目
            var isMasterChanged = newValue != curValue;
            // Plain string equality decides this, so "100" against "100.0" counts as a change.
            if (isMasterChanged)
            {
                // The Main and Match cells share one validator. The cell name is passed through so
                // one call serves both sides.
                if (args.CellName == "KmkCodeMain" || args.CellName == "KmkCodeMatch")
                {
                    moveResult = this.ValidateKmk(args.Point.Y, args.CellName, newValue);
                }
                else if (args.CellName == "HojoCodeMain" || args.CellName == "HojoCodeMatch")
                {
                    moveResult = this.ValidateHojo(args.Point.Y, args.CellName, newValue);
                }
                else if (args.CellName == "CyuCodeMain" || args.CellName == "CyuCodeMatch")
                {
                    moveResult = this.ValidateCyu(args.Point.Y, args.CellName, newValue);
                }
                else if (args.CellName == "ShoCodeMain" || args.CellName == "ShoCodeMatch")
                {
                    moveResult = this.ValidateSho(args.Point.Y, args.CellName, newValue);
                }
                else if (args.CellName == "TaxClassCodeMain" || args.CellName == "TaxClassCodeMatch")
                {
                    moveResult = this.ValidateTaxClass(args.Point.Y, args.CellName, newValue);
                }
                else if (args.CellName == "BuCodeMain" || args.CellName == "BuCodeMatch")
                {
                    moveResult = this.ValidateBu(args.Point.Y, args.CellName, newValue);
                }
                else if (args.CellName == "RemCode")
                {
                    // The result of ValidateRem is not used, and a changed RemCode edit is always
                    // cancelled. With Tab the cell is emptied, the caret stays, and the method
                    // returns at once, which skips the dictionary save and every refresh below.
                    // Any other key lets focus move on.
                    this.ValidateRem(args.Point.Y, newValue);
                    args.Cancel = true;
                    if (args.KeyData == Keys.Tab)
                    {
                        args.MoveForCancel = false;
                        this.TableDenp.SetCellValue(args.Point.Y, args.CellName, string.Empty);
                        return;
                    }
                    else
                    {
                        args.MoveForCancel = true;
                    }
                }
                else if (args.CellName == "Summary")
                {
                    SetMasterRem(args.Point.Y, newValue);
                }
                else if (args.CellName == "MoneyTextMain")
                {
                    // TryParse leaves zero on failure, so empty or unparsable text such as "abc"
                    // is stored as 0 rather than rejected. NumberStyles.Number is used, so "1,000"
                    // parses as 1000 where the culture's group separator is a comma.
                    var money = default(decimal);
                    if (!string.IsNullOrEmpty(newValue))
                    {
                        decimal.TryParse(newValue, out money);
                    }

                    // GetDrCrMode picks the side from the cell name, so MoneyTextMain and
                    // MoneyTextMatch reach the same setter with different modes.
                    SetMasterMoney(GetDrCrMode(args.CellName), args.Point.Y, money);
                }
                else if (args.CellName == "MoneyTextMatch")
                {
                    var money = default(decimal);
                    if (!string.IsNullOrEmpty(newValue))
                    {
                        decimal.TryParse(newValue, out money);
                    }

                    SetMasterMoney(GetDrCrMode(args.CellName), args.Point.Y, money);
                }
                else if (args.CellName == "ConsumptionTaxTextMain")
                {
                    // Same parsing rule as the amounts: empty or unparsable text gives a tax of 0.
                    var tax = default(decimal);
                    if (!string.IsNullOrEmpty(newValue))
                    {
                        decimal.TryParse(newValue, out tax);
                    }

                    SetMasterTaxMoney(GetDrCrMode(args.CellName), args.Point.Y, tax);
                }
                else if (args.CellName == "ConsumptionTaxTextMatch")
                {
                    var tax = default(decimal);
                    if (!string.IsNullOrEmpty(newValue))
                    {
                        decimal.TryParse(newValue, out tax);
                    }

                    SetMasterTaxMoney(GetDrCrMode(args.CellName), args.Point.Y, tax);
                }
                else if (args.CellName == "Number1")
                {
                    // Number1 and Number2 are passed as raw text, with no parsing here.
                    SetNumber1(args.Point.Y, newValue);
                }
                else if (args.CellName == "Number2")
                {
                    SetNumber2(args.Point.Y, newValue);
                }
            }
            else
            {
                // Unchanged branch: the user left the cell without editing it. Here dependent
                // codes are filled automatically instead of validated.
                var drCrMode = this.GetDrCrMode(args.CellName);
                // Applies only to an empty cell left by a key or with no key. For example, tabbing
                // out of an empty BuCodeMain fills a Bu code.
                if ((args.Cause == ValidatingCause.LeaveKeyPressed || args.Cause == ValidatingCause.NoneKeyPressed)
                    && string.IsNullOrEmpty(newValue))
                {
                    if (args.CellName == "BuCodeMain" || args.CellName == "BuCodeMatch")
                    {
                        BEBu beBu = null;

                        // コピー時に相手科目からコピーする場合
                        if (this.m_RefAndInputSetting.IsMatchBuCopy)
                        {
                            // When IsMatchBuCopy is set, the opposite side's Bu id is tried first:
                            // editing Dr reads Cr, and editing Cr reads Dr.
                            beBu = this.Controller.JournalMasters.GetBu(
                                this.GetDataBuId(args.Point.Y, drCrMode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
                        }

                        // 相手科目からコピーが出来なかった場合、科目の既定部門
                        if (beBu == null)
                        {
                            // Second choice is the initial Bu id for this side's Kmk under the
                            // data source's MgrId.
                            beBu = this.Controller.JournalMasters.GetBu(
                                this.Controller.GetInitialBuId(
                                    GetDataKmkId(args.Point.Y, drCrMode), this.Controller.DataSource.MgrId),
                                true);
                        }

                        // それでもダメな場合は共通部門
                        if (beBu == null)
                        {
                            // Last choice is GetCommonBu. If that is also null, nothing is set and
                            // the cell stays empty.
                            beBu = this.Controller.JournalMasters.GetCommonBu(this.Controller.DataSource.MgrId, true);
                        }

                        if (beBu != null)
                        {
                            SetMasterBu(drCrMode, args.Point.Y, beBu.Code);
                        }
                    }
                }

                // Kmk cells reach this point whatever their value, since the cell was not edited.
                // Both sides' KmkIds are read from the row entity, and the one for the edited side
                // is chosen.
                if (args.CellName == "KmkCodeMain" || args.CellName == "KmkCodeMatch")
                {
                    var mainKmkId = this.GetDenpEntity(args.Point.Y).MainElements.KmkId;
                    var matchKmkId = this.GetDenpEntity(args.Point.Y).MatchElements.KmkId;

                    var mainBeKmk = this.Controller.JournalMasters.GetKmk(mainKmkId, false);
                    var matchBeKmk = this.Controller.JournalMasters.GetKmk(matchKmkId, false);

                    //借方・貸方の判定
                    var beKmk = (drCrMode == DrCrMode.Dr) ? mainBeKmk : matchBeKmk;

                    //KMKのCode判定
                    if (beKmk != null)
                    {
                        //HojoCountが1の場合のみ
                        //HojoがCyu持ちの場合もある
                        if (beKmk.HojoCount == 1 || beKmk.CyuCount == 1)
                        {
                            // Runs only when HojoCount or CyuCount is exactly 1. The first simple
                            // Hojo for the Kmk is set, and the null-conditional keeps a null list
                            // from throwing.
                            var beHojo = this.Controller.JournalMasters.GetHojoSimpleListByKmkId(beKmk.Id)?.FirstOrDefault();

                            if (beHojo != null)
                            {
                                // GetDrCrMode(args.CellName) gives the same value as drCrMode
                                // here.
                                SetMasterHojo(this.GetDrCrMode(args.CellName), args.Point.Y, beHojo.Code);

                                if (beHojo.ShoCount == 1)
                                {
                                    // Sho is filled only while the row's Sho id is 0, so an
                                    // existing choice is never overwritten.
                                    if (this.GetDataShoId(args.Point.Y, drCrMode) == 0)
                                    {
                                        // The Hojo's Id is passed to GetHojoSimpleShoListByCyuId,
                                        // and the first entry's Code becomes the Sho.
                                        var beCyu = this.Controller.JournalMasters.GetHojoSimpleShoListByCyuId(beHojo.Id)?.FirstOrDefault();
                                        if (beCyu != null)
                                        {
                                            SetMasterSho(drCrMode, args.Point.Y, beCyu.Code);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(newValue))
                {
                    // A non-empty, unedited Cyu cell runs the same single-Sho fill, starting from
                    // the row's current Hojo id.
                    if (args.CellName == "CyuCodeMain" || args.CellName == "CyuCodeMatch")
                    {
                        var beHojo = this.Controller.JournalMasters.GetHojoSimple(this.GetDataHojoId(args.Point.Y, drCrMode));

                        if (beHojo != null)
                        {
                            if (beHojo.ShoCount == 1)
                            {
                                if (this.GetDataShoId(args.Point.Y, drCrMode) == 0)
                                {
                                    var beCyu = this.Controller.JournalMasters.GetHojoSimpleShoListByCyuId(beHojo.Id)?.FirstOrDefault();
                                    if (beCyu != null)
                                    {
                                        SetMasterSho(drCrMode, args.Point.Y, beCyu.Code);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // An unchanged value is cancelled but with MoveForCancel set, so focus still moves on.
            if (!isMasterChanged)
            {
                args.Cancel = true;
                args.MoveForCancel = true;
            }

            // 入力エラーの場合
            if (!moveResult)
            {
                // A failed code validation keeps the edit cancelled. With a right-direction key
                // the caret stays on the bad cell; otherwise focus moves anyway.
                args.Cancel = true;
                if (moveType == MoveType.RightDirectionKey)
                {
                    args.MoveForCancel = false;
                }
                else
                {
                    args.MoveForCancel = true;
                }
            }
            else if (args.Cause == ValidatingCause.LeaveKeyPressed)
            {
                // テキストボックスから上下キーで項目を移動する場合はMoveを行わない
                if (moveType == MoveType.UpKey || moveType == MoveType.DownKey)
                {
                    // Up and down keys leave m_NextCellName empty, so LostCellFocus moves nothing
                    // and the grid's own vertical move applies. Other keys ask
                    // GetNextFocusCellName, which is told whether the move is rightward.
                    // SetInputSlipDataMgr runs before the row list is stored under the current
                    // header Id, which later lets CheckBeforeTransfer see these edits.
                    this.m_NextCellName = string.Empty;
                }
                else
                {
                    // 次項目名取得
                    this.m_NextCellName = this.GetNextFocusCellName(args.Point.Y, args.CellName, moveType == MoveType.RightDirectionKey);
                }
            }

            // Must run before the dictionary save on the next line.
            this.SetInputSlipDataMgr(args.Point.Y);
            // 入力した明細を取引データごとに保持する（転送前の確認は保持した明細で行う）
            this.Controller.InputSlipDataListDictionary[this.ViewDocument.CurrentHeaderList[this.ViewList.SelectedArea.Y].Id] = this.ViewDocument.InputSlipDataList;

            // 摘要以外は影響範囲が広いので明細行以外も更新
            if (args.CellName != "Summary")
            {
                // Only a Summary edit skips the wider RefreshTableValues, because the other cells
                // affect more than their own row.
                this.RefreshTableValues(args.Point.Y);
            }

            // Calculated totals and cell enabled states are recomputed from the updated row before
            // the grid redraws its values.
            this.RefreshCalcInfo();
            //セル毎の処理
            this.ControlCellsEnabled(args.Point.Y);

            // 値を更新する
            this.TableDenp.RefreshCellValues();
        }

        /// <summary>
        /// Blanks the tax class code cells on every focus loss. It then applies the focus target
        /// recorded by ValidatingCell, but only for table cells with a non-empty target.
        /// </summary>
        private void TableDenp_LostCellFocus(object sender, CellEventArgs args)
        {
            if (args.CellName == "TaxClassCodeMain" || args.CellName == "TaxClassCodeMatch")
            {
                TableDenp.SetCellValue(args.Point.Y, args.CellName, string.Empty);
            }

            if (args.ElementType != ViewElementType.Table || string.IsNullOrEmpty(this.m_NextCellName))
            {
                return;
            }

            // Moving from MoneyTextMatch to MoneyTextMain goes down a row, for example from row 3
            // to row 4. No move happens when Y is 998.
            if (args.CellName == "MoneyTextMatch" && this.m_NextCellName == "MoneyTextMain")
            {
                if (args.Point.Y != 998)
                {
                    this.SetCellFocus(args.Point.Y + 1, this.m_NextCellName);
                }
            }
            else if (args.CellName == "MoneyTextMain" && this.m_NextCellName == "ConsumptionTaxTextMatch")
            {
                // The reverse hop from MoneyTextMain to ConsumptionTaxTextMatch goes up a row. At
                // row 0 no move happens.
                if (args.Point.Y != 0)
                {
                    this.SetCellFocus(args.Point.Y - 1, this.m_NextCellName);
                }
            }
            else
            {
                this.SetCellFocus(args.Point.Y, this.m_NextCellName);
            }

            // Cleared after use so a later focus loss without a fresh validation does not move
            // focus again.
            this.m_NextCellName = string.Empty;
        }

        /// <summary>
        /// For one row, checks the Main elements as Dr and the Match elements as Cr with three
        /// validators at the selected header's date. It then colours each side's tax class code and
        /// text cells. It also writes the selected header into the passed entity's BEDealData.
        /// </summary>
        private void AdjustTaxClassCellForeColor(int index, BEDealReceivedJournal beDealReceivedJournal)
        {
            var dataMgr = this.Controller.DataSource.CreateMasterContainer();
            beDealReceivedJournal.BEDealData = this.ViewDocument.CurrentHeaderList[ViewList.SelectedArea.Y];
            var date = beDealReceivedJournal.BEDealData.Date;

            // Each validator is created from Comp and checks against the master container built
            // above.
            var containsNewTaxClass = TaxRateTransitionPeriodValidator.CreateBeforeEffectuationTaxClassValidator(Comp).ContainsNewTaxClass(beDealReceivedJournal.MainElements, date, dataMgr);
            var containsOldTaxClass = TaxRateTransitionPeriodValidator.CreateAfterEffectuationTaxClassValidator(Comp).ContainsOldTaxClass(beDealReceivedJournal.MainElements, date, DrCrMode.Dr, dataMgr);
            var containsInvoiceTaxClass = InvoiceTaxClassValidator.CreateBeforeEffectuationInvoiceTaxClassValidator(Comp).ContainsNewTaxClass(beDealReceivedJournal.MainElements, date, dataMgr);

            string[] columnNameList = new[] { "DrMasterColumn" };
            string[] cellNames = { "TaxClassCodeMain", "TaxClassTextMain" };
            TableDenp.SetTaxClassCellColor(index, columnNameList, cellNames, GetForeColor(containsNewTaxClass, containsOldTaxClass, containsInvoiceTaxClass));

            // Same three checks repeated for the Match side. Only ContainsOldTaxClass takes the
            // side, here Cr.
            containsNewTaxClass = TaxRateTransitionPeriodValidator.CreateBeforeEffectuationTaxClassValidator(Comp).ContainsNewTaxClass(beDealReceivedJournal.MatchElements, date, dataMgr);
            containsOldTaxClass = TaxRateTransitionPeriodValidator.CreateAfterEffectuationTaxClassValidator(Comp).ContainsOldTaxClass(beDealReceivedJournal.MatchElements, date, DrCrMode.Cr, dataMgr);
            containsInvoiceTaxClass = InvoiceTaxClassValidator.CreateBeforeEffectuationInvoiceTaxClassValidator(Comp).ContainsNewTaxClass(beDealReceivedJournal.MatchElements, date, dataMgr);

            columnNameList = new[] { "CrMasterColumn" };
            cellNames = new[] { "TaxClassCodeMatch", "TaxClassTextMatch" };
            TableDenp.SetTaxClassCellColor(index, columnNameList, cellNames, GetForeColor(containsNewTaxClass, containsOldTaxClass, containsInvoiceTaxClass));
        }

        /// <summary>
        /// Any of the three flags set gives the UnfitTaxClass colour. All three false gives
        /// Color.Empty.
        /// </summary>
        private static Color GetForeColor(bool containsNewTaxClass, bool containsOldTaxClass, bool containsInvoiceTaxClass)
        {
            if (!containsNewTaxClass && !containsOldTaxClass && !containsInvoiceTaxClass)
            {
                return Color.Empty;
            }

            return AccColors.TaxClassColors.UnfitTaxClass;
        }

        /// <summary>
        /// Detaching maps to "(", Discount maps to "&gt;", and any other mode gives an empty
        /// string.
        /// </summary>
        private string GetTaxMark(TaxCalcMode mode)
        {
            switch (mode)
            {
                case TaxCalcMode.Detaching:
                    return "(";
                case TaxCalcMode.Discount:
                    return ">";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the mark only when TaxBreakdownList has more than one entry; zero or one entry
        /// gives an empty string.
        /// </summary>
        private string GetMultiMark(BEDealData beDealData)
        {
            if (beDealData.TaxBreakdownList.Count > 1)
            {
                return "複";
            }
            else
            {
                return string.Empty;
            }
        }

        public void DisplayTotalMoney()
        {
            // With no row list loaded, nothing is written and the footer cells keep their previous
            // values.
            if (this.ViewDocument.InputSlipDataList != null)
            {
                this.TableDenp.SetFootCellValue("DrTotal", this.ViewDocument.DrTotalMoney);
                this.TableDenp.SetFootCellValue("CrTotal", this.ViewDocument.CrTotalMoney);
                this.TableDenp.SetFootCellValue("Diff", this.ViewDocument.TotalDifferenceMoney);
            }
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a right-button release resets the cursor; other buttons are ignored.
            if (e.Button == MouseButtons.Right)
            {
                // 選択カーソルへ戻す
                this.CursorManager.InitializeMouseCursor();
            }
        }

        private void Control_MouseSuspendEnd(object sender, MouseEventArgs e)
        {
            // Pairs with Control_MouseSuspendStart: Suspend is true between the start and end
            // events.
            this.CursorManager.Suspend = false;
        }

        private void Control_MouseSuspendStart(object sender, EventArgs e)
        {
            this.CursorManager.Suspend = true;
        }

        private void SplitContainer_Panel2_DragEnter(object sender, DragEventArgs e)
        {
            // Drops are refused for ProgramId "AG10".
            if (ProgramId == "AG10")
            {
                return;
            }

            // 自社データの変更・ロック・ドラッグ＆ドロップ付替解除処理中なら何もしない
            if (!this.Controller.EDocUploadDataArea.Enabled
                || this.ViewDocument.InputSlipDataList == null || this.ViewDocument.ExistsLockMaster)
            {
                return;
            }

            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void SplitContainer_Panel2_DragDrop(object sender, DragEventArgs e)
        {
            // Same ProgramId check as DragEnter.
            if (ProgramId == "AG10")
            {
                return;
            }

            // 自社データの変更ができなかったり、データが存在しない場合は何もしない
            if (!this.Controller.EDocUploadDataArea.Enabled || this.TableDenp.DataRowCount == 0)
            {
                return;
            }

            if (this.SelectedHeader == null)
            {
                return;
            }

            if (this.ViewDocument.InputSlipDataList == null || this.ViewDocument.ExistsLockMaster)
            {
                return;
            }

            var dropdata = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // Sorted with the default string comparer, so "a.pdf" is added before "b.pdf". Each
            // path becomes a DocumentItem in the Added state.
            Array.Sort(dropdata);
            foreach (var path in dropdata)
            {
                this.Controller.EDocIntegrator.Items.Add(new DocumentItem(path, DocumentItemState.Added, 0));
            }
        }

        /// <summary>取引データを取得します。</summary>
        private BEDealData SelectedHeader
        {
            // Returns null when no data is displayed. A one-row selection uses its Y. Otherwise
            // the input frame row is used, and a negative frame Y gives null.
            get
            {
                if (!this.IsDisplayData)
                {
                    return null;
                }

                if (this.ViewList.SelectedArea.Height == 1)
                {
                    return this.ViewDocument.GetSelectedHeaderOrNull(this.ViewList.SelectedArea.Y);
                }

                return this.ViewList.InputFrame.Y >= 0
                    ? this.ViewDocument.GetSelectedHeaderOrNull(this.ViewList.InputFrame.Y)
                    : null;
            }
        }

        private void ClearTableDenpContainer()
        {
            // Turns off tab stop, zeroes the row count, then clears cell values and rows.
            this.TableDenp.TabStop = false;
            this.TableDenp.DataRowCount = 0;
            this.TableDenp.ClearCellValues();
            this.TableDenp.Rows.Clear();
        }

        private void UpdateForm()
        {
            // Clears the data and list columns, shows and enables both select buttons, then
            // rebuilds the columns from the controller's deal item settings.
            this.ClearAllData();
            this.ButtonAllSelect.Visible = true;
            this.ButtonAllSelect.Enabled = true;
            this.ButtonAllCancel.Visible = true;
            this.ButtonAllCancel.Enabled = true;
            this.ViewList.HeadColumns.Clear();
            this.ViewList.BodyColumns.Clear();

            var beDealItemSettings = this.Controller.GetBEDealItems();

            this.InitializeViewList(beDealItemSettings);
            this.ViewList.UpdateView();
        }

        /// <summary>
        /// Returns true only after a completed transfer. Every failure path restores the default
        /// cursor, refreshes the grid and redraws totals for a one-row selection before returning
        /// false.
        /// </summary>
        private bool OnTransfer()
        {
            // Commits the cell being edited before rows are collected.
            this.TableDenp.ValidateInputCellValue();
            this.TableDenp.RefreshCellValues();
            if (this.ViewList.SelectedArea.Height == 1)
            {
                this.DisplayTotalMoney();
            }

            // Keyed by header Id. Add throws if two checked rows share an Id.
            var dictionary = new System.Collections.Generic.Dictionary<int, DealDataSimple>();
            this.Cursor = Cursors.WaitCursor;
            for (var rowIndex = 0; rowIndex < this.ViewList.DataRowCount; rowIndex++)
            {
                // A null checkbox value counts as unchecked.
                if ((bool)(this.ViewList.GetCellValue(rowIndex, "CellCheckBox") ?? false))
                {
                    var beDealData = this.ViewDocument.GetSelectedHeader(rowIndex);
                    dictionary.Add(beDealData.Id, new DealDataSimple { Date = beDealData.Date, Number = beDealData.Number });
                }
            }

            // 転送設定用情報のセット
            this.Controller.TransferSettingParams.Comp = this.Comp;
            this.Controller.TransferSettingParams.AreaUser = this.Controller.DataSource.LogOnUser;
            this.Controller.TransferSettingParams.DealDataSimpleDictinary = dictionary;
            // DesignatedDay is reset to Empty on every transfer.
            this.Controller.TransferSettingParams.DesignatedDay = IntDate.Empty;

            var beReceivedJournalList = new System.Collections.Generic.List<BEDealReceivedJournal>();
            var checkResult = this.Controller.CheckBeforeTransfer(
                this.ViewDocument, this.Controller.DataSource, beReceivedJournalList, this.Controller.Condition.DealDataCondition.OtherBelongingBase);
            // A result of -1 means continue. A larger value is the Id of a failing header: focus
            // moves to the list, and the frame is set to that header's index in
            // TransferImplementHeaderList. For example, 42 finds the header with Id 42; if none
            // matches, FindIndex gives -1. Values below -1 only restore the cursor and return
            // false.
            if (checkResult != -1)
            {
                if (checkResult > -1)
                {
                    this.TableDenp.InputFrame = new Point(-1, -1);
                    this.TableDenp.SelectedArea = new Rectangle(-1, -1, 0, 0);
                    if (!this.m_IsActiveView)
                    {
                        this.SwitchActiveView();
                    }

                    if (!this.ViewList.Focused)
                    {
                        this.ViewList.Select();
                    }

                    var getIndex = this.ViewDocument.TransferImplementHeaderList.FindIndex(
                        t => t.BEHeader.Id == checkResult);
                    this.ViewList.InputFrame = new Point(0, getIndex);
                }

                this.Cursor = Cursors.Default;
                this.TableDenp.RefreshCellValues();
                if (this.ViewList.SelectedArea.Height == 1)
                {
                    this.DisplayTotalMoney();
                }

                return false;
            }

            // Anything but OK cancels the transfer, and the using block disposes the dialog either
            // way.
            using (var transferSettingDialog = new TransferSettingDialog(this.Controller.TransferSettingParams))
            {
                if (transferSettingDialog.ShowDialog(this) != DialogResult.OK)
                {
                    this.Cursor = Cursors.Default;
                    this.TableDenp.RefreshCellValues();
                    if (this.ViewList.SelectedArea.Height == 1)
                    {
                        this.DisplayTotalMoney();
                    }

                    return false;
                }
            }

            // A failed Transfer restores the view and returns false.
            if (!this.Controller.Transfer(beReceivedJournalList))
            {
                this.Cursor = Cursors.Default;
                this.TableDenp.RefreshCellValues();
                if (this.ViewList.SelectedArea.Height == 1)
                {
                    this.DisplayTotalMoney();
                }

                return false;
            }

            // On success the form is rebuilt and totals refreshed. The dictionary is replaced with
            // an empty one so earlier edits are dropped. The checklist opens only when
            // IsCheckCreatedSlip is set.
            TormetoMessageBox.ShowInformation(this, "仕訳の転送が完了しました。", this.Controller.ClientInfo.Caption);
            this.UpdateForm();
            this.Controller.CurrentOperation = CurrentOperation.Refresh;
            base.OnEditTotal();
            this.Controller.InputSlipDataListDictionary =
                new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<BEDealReceivedJournal>>();

            if (this.Controller.TransferSettingParams.IsCheckCreatedSlip)
            {
                this.LaunchChecklist();
            }

            this.Cursor = Cursors.Default;

            return true;
        }

        /// <summary>仕訳チェックリストツールを起動します。</summary>
        private void LaunchChecklist()
        {
            // Builds a ConditionEx covering the company's start-to-end dates, journal classes
            // Normal to Close3, today's input date, journal numbers 1 to 99999 and all ranks. It
            // then launches client "A310"; any result but Success is shown in a message box.
            var prm = new ConditionEx();

            // 1. 確定のみ
            prm.IsMonthly = false;

            // 2. 伝票日付
            prm.CalcDateFrom = this.Controller.XComp.Comp.StartDate;
            prm.CalcDateTo = this.Controller.XComp.Comp.EndDate;

            // 3. 処理区分
            prm.JournalClassFrom = JournalClass.Normal;
            prm.JournalClassTo = JournalClass.Close3;

            // 4. 入力日
            prm.InputPeriodFrom = true;
            prm.InputDateFrom = IntDate.Today;
            prm.InputPeriodTo = true;
            prm.InputDateTo = IntDate.Today;

            // 5. 伝番
            prm.JournalNumFrom = 1;
            prm.JournalNumTo = 99999;

            // 6. 承認ランク
            prm.ApprovedRank = ApprovalClass.AllRank;
            prm.UnapprovedRank = ApprovalClass.AllRank;

            // 7. 承認者
            prm.ApproveUser = 0;

            // 8. 入力者
            prm.InputUser = 0;

            // 9. 入力元
            prm.InputModule = string.Empty;
            prm.InputProgramClass = InputProgramClass.None;

            // 10. 削除データ表示
            prm.OtherCondition.IsDelLine = false;

            // 11. 特殊伝票
            prm.MgrBu = new MgrBuCondition { Id = 0, Type = MgrBuConditionType.None };

            // 仕訳チェックリスト起動
            var launchResult = this.Controller.ClientInfo.LaunchClient(
                "A310", prm, true);
            if (launchResult != ClientLaunchResult.Success)
            {
                TormetoMessageBox.ShowLaunchResult(this, launchResult, this.Controller.ClientInfo.Caption);
            }
        }

        protected override void OnEditAllSelect()
        {
            // Selects every column and row of whichever grid has focus; with neither focused,
            // nothing changes.
            if (this.TableDenp.Focused)
            {
                this.TableDenp.SelectedArea = new Rectangle(0, 0, this.TableDenp.BodyColumns.Count, this.TableDenp.DataRowCount);
            }
            else if (this.ViewList.Focused)
            {
                this.ViewList.SelectedArea = new Rectangle(0, 0, this.ViewList.BodyColumns.Count, this.ViewList.DataRowCount);
            }
        }

        private void OpenLabelDialog(int index)
        {
            // Copies the selected header's UpdateTime into InputSlipHeader before the dialog
            // opens. The icon updates only when the dialog returns true, but the dictionary save
            // and refresh happen either way.
            var inputSlipData = this.ViewDocument.InputSlipDataList[index];
            this.ViewDocument.InputSlipHeader.UpdateTime = this.SelectedHeader.UpdateTime;
            if (this.Controller.ShowLabelDialog(inputSlipData, this.m_RefAndInputSetting.InitLabel))
            {
                this.UpdateLabelIcon(index);
            }

            var id = this.ViewDocument.CurrentHeaderList[this.ViewList.SelectedArea.Y].Id;
            this.Controller.InputSlipDataListDictionary[id] = this.ViewDocument.InputSlipDataList;

            this.TableDenp.RefreshCellValues();
            this.DisplayTotalMoney();
        }

        private void UpdateLabelIcon(int row)
        {
            var entity = this.ViewDocument.InputSlipDataList[row];
            // LabelId 0 gives index -1. Any other id is shifted down by one, so LabelId 3 gives
            // image index 2.
            if (entity.LabelId == 0)
            {
                this.TableDenp.SetCellValue(row, "Label", -1);
            }
            else
            {
                this.TableDenp.SetCellValue(row, "Label", entity.LabelId - 1);
            }
        }

        private void OnLabel()
        {
            // Outside deal data mode, or without a single selection, this enters label cursor
            // mode. Otherwise it opens the dialog for the selected table row.
            if (this.CursorManager.CursorMode != CursorMode.DealDataMode || !this.IsSingleSelect)
            {
                this.CursorManager.StartLabelMode();
            }
            else
            {
                this.OpenLabelDialog(this.TableDenp.SelectedArea.Y);
            }
        }

        private void OnIntranSetting()
        {
            // Same choice as OnLabel, but enters in-tran cursor mode or opens the in-tran dialog.
            if (this.CursorManager.CursorMode != CursorMode.DealDataMode || !this.IsSingleSelect)
            {
                this.CursorManager.StartInTranMode();
            }
            else
            {
                this.OpenIntranSettingDialog(this.TableDenp.SelectedArea.Y);
            }
        }

        private void OpenIntranSettingDialog(int index)
        {
            // Copies UpdateTime as OpenLabelDialog does. The row list is saved whatever the dialog
            // does.
            this.ViewDocument.InputSlipHeader.UpdateTime = this.SelectedHeader.UpdateTime;
            this.Controller.ShowInTranDialog(index, this.ViewDocument);
            var id = this.ViewDocument.CurrentHeaderList[this.ViewList.SelectedArea.Y].Id;
            this.Controller.InputSlipDataListDictionary[id] = this.ViewDocument.InputSlipDataList;
        }

        public void UpdateInTranIcon(int row, bool isSet)
        {
            var entity = this.ViewDocument.InputSlipDataList[row];
            // The image index comes from the entity's InTranType. isSet true marks the row's
            // setting Manual; false leaves Manual as it was.
            this.TableDenp.SetCellValue(row, "InTran", JournalCommonTools.GetInTranImageIndex(entity.InTranType));
            if (isSet)
            {
                this.m_InTranSettings[row].Manual = true;
            }
        }
    }
}
