/*
 * Takes what the user picked in the reference dialogs (Hojo, Mgr, Bu, Rem) and writes it into
 * either the allocation source table or the allocation destination table, then decides which cell
 * gets focus next. It also validates typed codes, keeps cell text and the per-row ids in
 * m_DataList in step, and lays out and initializes both tables. The SetMaster* methods cascade: a
 * Kmk change clears Hojo, a Hojo change clears Sho, and a Mgr change can clear or auto-fill the
 * main Bu. Each of these steps then recalculates tax money, journal numbers, ratios or temp Kmk
 * items as needed. Which table is active comes from the shared fields m_TableAllocationFocused and
 * m_FocusedTable, which are set before the dialog opens.
 */
namespace TORMETO.Acc.Client.Journal.A280
{
    using global::TORMETO.Acc.BusinessEntity;
    using global::TORMETO.Acc.ClCommon;
    using global::TORMETO.Acc.ClTools;
    using global::TORMETO.Acc.Client.Journal.Common;
    using global::TORMETO.Acc.UIParts.Dialogs;
    using global::TORMETO.BaseFramework;
    using global::TORMETO.Controls;
    using TORMETO.EBTool;
    using TORMETO.EDocIntegration;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public partial class MainForm : JournalCommonClientBase
    {
        // 他画面ダイアログから戻ってきた時の処理を追加
        protected override void RefDialogHojoExClosed(DialogResult dialogResult)
        {
            // The base handling runs first, and everything below reads the dialog's state after
            // it.
            base.RefDialogHojoExClosed(dialogResult);

            // フォーカスのあるテーブルによって処理を分ける
            TormetoTable table = m_TableAllocationFocused ? TableAllocation : TableAllocationDestination;

            // The row and cell are read from the chosen table before anything moves focus. Later
            // steps use them to put focus back or to advance from the same cell.
            int row = table.InputRow;
            string cellName = table.InputName;

            // On any result other than OK, focus goes back to the cell that opened the dialog. For
            // the allocation table it goes straight to that table; for the destination table it
            // goes through the form's own SetCellFocus.
            if (dialogResult != DialogResult.OK)
            {
                // フォーカスを戻す
                if (m_TableAllocationFocused)
                {
                    TableAllocation.SetCellFocus(row, cellName);
                }
                else
                {
                    SetCellFocus(row, table.InputName);
                }
                return;
            }

            // An OK with no selected item ends here, with nothing written and focus left
            // unchanged.
            BEHojo selecedHojo = RefDialogHojoEx.SelectedItem;
            if (selecedHojo == null) return;

            // text stays empty when SetItemType matches no case, or when the Memo case finds Memo
            // null.
            string text = string.Empty;
            switch (RefDialogHojoEx.SetItemType)
            {
                case SetItemType.Adress:
                    // Address1 and Address2 are joined with one space; for example "X" and "Y"
                    // give "X Y".
                    text = string.Format("{0} {1}", selecedHojo.Address1, selecedHojo.Address2);
                    break;
                case SetItemType.Name:
                    text = selecedHojo.Name;
                    break;
                case SetItemType.TelephoneNumber:
                    text = selecedHojo.Tel;
                    break;
                case SetItemType.Fax:
                    text = selecedHojo.Fax;
                    break;
                case SetItemType.CorporateMyNumber:
                    text = selecedHojo.CorporateMyNumber;
                    break;
                case SetItemType.RegistrationNumber:
                    text = selecedHojo.RegistrationNumber;
                    break;
                case SetItemType.OutOfTarget:
                    // OutOfTarget writes a fixed literal instead of any field of the selected
                    // record.
                    text = "免税事業者等からの仕入れ";
                    break;
                case SetItemType.Memo:
                    if (selecedHojo.Memo != null)
                    {
                        text = selecedHojo.Memo.Summary;
                    }
                    break;
            }

            string remMemoText = string.Empty;
            if (cellName == "RemText")
            {
                // Only a RemText cell gets a value here: ClTool.AdjastRemText merges the picked
                // text with the cell's current input state. For other cells remMemoText stays
                // empty.
                remMemoText = ClTool.AdjastRemText(table.GetInputCellState(), text);
            }

            if (m_TableAllocationFocused)
            {
                // For the allocation source table the summary is stored through the Controller,
                // and the table is then redrawn from its bound values.
                Controller.SetAllocationSourceSummary(remMemoText);
                TableAllocation.RefreshCellValues();

                // 摘要以外なら無条件に次のセルにフォーカスを移動
                if (cellName != "RemText")
                {
                    // When the input cell is RemText, focus stays on it; any other cell advances
                    // inside the allocation table.
                    TableAllocation.NextInputCell(cellName);
                }
            }
            else
            {
                // For the destination table the text goes through the string overload of
                // SetMasterRem for the captured row.
                SetMasterRem(row, remMemoText);

                // 摘要以外なら無条件に次のセルにフォーカスを移動
                if (cellName != "RemText")
                {
                    // An empty name from GetNextFocusCellName means no next cell was found. In
                    // that case the row's buttons are enabled and the table's own NextInputCell
                    // advances focus instead.
                    string nextCellName = GetNextFocusCellName(row, cellName, true);
                    if (string.IsNullOrEmpty(nextCellName))
                    {
                        // ボタン類を操作可能にする
                        ControlCellsEnabled(row);

                        // AutoInputModeを拡張したことによりフォーカスが移動しなくなっているため従来の処理に戻して移動させる。
                        TableAllocationDestination.NextInputCell(cellName);
                    }
                    else
                    {
                        // A named next cell is focused on the same row.
                        SetCellFocus(row, nextCellName);
                    }
                }
            }
        }

        // 他画面ダイアログから戻ってきた時の処理を追加
        protected override void RefDialogMgrClosed(DialogResult dialogResult)
        {
            // Mgr selection always targets the destination table's current input row.
            base.RefDialogMgrClosed(dialogResult);

            int row = TableAllocationDestination.InputRow;

            // On cancel, focus returns to the row's MgrCode cell.
            if (dialogResult != DialogResult.OK)
            {
                // フォーカスを戻す
                SetCellFocus(row, "MgrCode");
                return;
            }

            BEMgr selectedMgr = RefDialogMgr.SelectedItem;
            // An OK with no selected Mgr changes nothing and leaves focus as it is.
            if (selectedMgr == null) return;

            // コードが変更された場合のみ、コードの設定処理を実行する
            if (selectedMgr.Id == GetMgrId(row))
            {
                // Picking the Mgr the row already holds skips SetMasterMgr, so Bu, journal number
                // and ratio are not recalculated. Cells are enabled and focus advances exactly as
                // after a change.
                ControlCellsEnabled(row);
                TableAllocationDestination.NextInputCell("MgrCode");
                return;
            }

            // マスターの設定処理を実行する
            SetMasterMgr(row, selectedMgr);

            // コードの入力を確定させてダイアログを終了させたので、画面遷移を行う
            ControlCellsEnabled(row);
            // Whether or not the Mgr changed, focus moves on from MgrCode through the table's
            // NextInputCell.
            TableAllocationDestination.NextInputCell("MgrCode");
        }

        // 他画面ダイアログから戻ってきた時の処理を追加
        protected override void RefDialogBuClosed(DialogResult dialogResult)
        {
            // Bu selection applies to the destination table's current input row and to its match
            // Bu, not its main Bu.
            base.RefDialogBuClosed(dialogResult);

            int row = TableAllocationDestination.InputRow;

            // On cancel, focus returns to the row's MatchBuCode cell.
            if (dialogResult != DialogResult.OK)
            {
                // フォーカスを戻す
                SetCellFocus(row, "MatchBuCode");
                return;
            }

            BEBuEx selectedBu = RefDialogBu.SelectedItem;
            if (selectedBu == null) return;

            // The dialog item wraps its entity in Target; anything that is not a BEBu ends the
            // handler with no change.
            BEBu bu = selectedBu.Target as BEBu;
            if (bu == null) return;

            // コードが変更された場合のみ、コードの設定処理を実行する
            if (bu.Id == GetBuId(row, false))
            {
                // Even when the Bu is unchanged, a row still being inserted must pass
                // ValidateInputingData(false) before CommitInsetRow. A non-empty message returns
                // at once and leaves focus where it is.
                if (TableAllocationDestination.IsInsertingRow)
                {
                    // 入力チェックを行い
                    string message = ValidateInputingData(false);
                    if (string.IsNullOrEmpty(message))
                    {
                        // 行挿入を確定する
                        CommitInsetRow();
                    }
                    else
                    {
                        return;
                    }
                }

                // Focus moves to MgrCode on the row below, so entry continues with the next
                // allocation line.
                SetCellFocus(row + 1, "MgrCode");

                return;
            }

            // マスターの設定処理を実行する
            SetMasterMatchBu(row, bu, true);

            // 行挿入モードなら、挿入を確定する
            if (TableAllocationDestination.IsInsertingRow)
            {
                // 入力チェックを行い
                string message = ValidateInputingData(false);
                // Same rule as the unchanged case: the insert is committed only when validation
                // returns no message. Otherwise the handler stops before moving focus.
                if (string.IsNullOrEmpty(message))
                {
                    // 行挿入を確定する
                    CommitInsetRow();
                }
                else
                {
                    return;
                }
            }

            // 次の行の部門Cへフォーカスを移動
            SetCellFocus(row + 1, "MgrCode");
        }

        // 他画面ダイアログから戻ってきた時の処理を追加
        protected override void RefDialogRemClosed(DialogResult dialogResult)
        {
            // m_FocusedTable records which table opened the Rem dialog; null means neither did,
            // and nothing happens.
            base.RefDialogRemClosed(dialogResult);

            if (m_FocusedTable == null)
            {
                return;
            }

            // The table is compared before m_FocusedTable is cleared. Clearing it means a later
            // close without a fresh open returns early at the null check.
            bool isAllocationTable = (m_FocusedTable == TableAllocation);

            // フォーカスをクリアする
            m_FocusedTable = null;

            // フォーカスのあるテーブルによって処理を分ける
            if (isAllocationTable)
            {
                string cellName = TableAllocation.InputName;

                // On cancel in the allocation table, focus goes to row 0 of that table, whatever
                // its InputRow is.
                if (dialogResult != DialogResult.OK)
                {
                    // フォーカスを戻す
                    TableAllocation.SetCellFocus(0, cellName);
                    return;
                }

                BERem selectedRem = RefDialogRem.SelectedItem;

                if (selectedRem == null)
                {
                    return;
                }

                // An allocation-table selection is written as the source summary and does not move
                // focus.
                SetAllocationSummary(selectedRem);
            }
            else
            {
                // Cell and row are read before any focus change so that cancel can return to them.
                string cellName = TableAllocationDestination.InputName;
                int row = TableAllocationDestination.InputRow;

                if (dialogResult != DialogResult.OK)
                {
                    // フォーカスを戻す
                    SetCellFocus(row, cellName);
                    return;
                }

                BERem selectedRem = RefDialogRem.SelectedItem;

                if (selectedRem == null)
                {
                    return;
                }

                // This overload of SetMasterRem takes the BERem entity, unlike the string overload
                // used after the Hojo dialog.
                SetMasterRem(row, selectedRem);

                // 摘要以外なら無条件に次のセルにフォーカスを移動
                if (cellName != "RemText")
                {
                    // 移動後のセルのフォーカスの処理を追加
                    string nextCellName = GetNextFocusCellName(row, cellName, true);
                    // Same advance rule as after the Hojo dialog. An empty next-cell name falls
                    // back to enabling the row and calling the table's NextInputCell.
                    if (string.IsNullOrEmpty(nextCellName))
                    {
                        // ボタン類を操作可能にする
                        ControlCellsEnabled(row);

                        // AutoInputModeを拡張したことによりフォーカスが移動しなくなっているため従来の処理に戻して移動させる。
                        TableAllocationDestination.NextInputCell(cellName);
                    }
                    else
                    {
                        SetCellFocus(row, nextCellName);
                    }
                }
            }
        }

        // 部門参照ダイアログで全社部門表示チェックが変更された時に呼ばれる
        protected override void OnBuRefDlgShowAllBuCheckedChanged(bool isChecked)
        {
            // The row comes from the selected area rather than InputRow, and that row's Mgr limits
            // the Bu list.
            var row = TableAllocationDestination.SelectedArea.Y;
            int mgrId = GetMgrId(row);

            // The list is cleared and refilled, so the dialog shows only the newly filtered Bu
            // entries.
            RefDialogBu.Items.Clear();
            // isCheckedがtrueの場合は部門グループで絞り込まない
            if (isChecked)
            {
                // Checked means filtering by Mgr alone, without BuGroupId.
                RefDialogBu.Items.AddRange(Controller.JournalMasters.GetFilteredBuExList(mgrId));
            }
            else
            {
                RefDialogBu.Items.AddRange(Controller.JournalMasters.GetFilteredBuExList(mgrId, Controller.BuGroupId));
            }
            // The dialog's displayed entities are rebuilt from the new Items contents.
            RefDialogBu.UpdateListEntities();
        }

        // 全社, 部門グループが変更されたときに呼ばれる
        public override void UpdateBuGroup()
        {
            // Only the application id "Ssc20" updates the text; any other id returns without
            // changes.
            if (ApplicationConfig.AppId != "Ssc20")
            {
                return;
            }

            // mgr is the entry whose Id matches the logged-on user's MgrId, or null when none
            // matches. The resulting text goes into position 0 of CalculateInfo.
            BEMgr mgr = Controller.MgrList.Find(m => m.Id == Controller.LogOnUser.MgrId);
            CalculateInfo.SetText(0,
                JournalCommonTools.GetAttachedBuGroupText(mgr, Controller.BuGroup));
        }

        /// <summary>
        /// 消費税区分，インボイス経過措置(留意事項)の登録前チェック
        /// </summary>
        public override bool CheckInputDateAndTaxClass<T>(T entity, ref bool isShowMessage)
        {
            // When ProgramId is "A280", every check below is skipped and registration proceeds.
            if (ProgramId == "A280")
            {
                return true;
            }

            // An entity of any other type fails the check without showing any message.
            A280InputEntity ent = entity as A280InputEntity;
            if (ent == null)
            {
                return false;
            }

            // Each allocation item can raise two questions in turn: the tax rate one first, then
            // the invoice transition one.
            foreach (var data in ent.InputAllocationList)
            {
                //消費税率チェック
                var taxMessage = JournalCommonTools.CreateConsumptionTaxRevisionMessage(data, Controller.JournalMasters);
                if (!string.IsNullOrEmpty(taxMessage))
                {
                    // Declining a question focuses the Date cell on row 0 and returns false, which
                    // stops the loop at that item.
                    if (!ShowQuestionMessage(taxMessage, false))
                    {
                        SetCellFocus(0, "Date");
                        return false;
                    }
                    // Accepting a question sets the caller's ref flag to false. The flag stays
                    // true only when no question was shown.
                    isShowMessage = false;
                }

                //インボイス経過措置チェック
                var beforeInvoiceTaxMessage = JournalCommonTools.CreateBeforeInvoiceTaxRevisionMessage(data, Controller.JournalMasters);
                if (!string.IsNullOrEmpty(beforeInvoiceTaxMessage))
                {
                    if (!ShowQuestionMessage(beforeInvoiceTaxMessage, false))
                    {
                        SetCellFocus(0, "Date");
                        return false;
                    }
                    isShowMessage = false;
                }
            }

            return true;
        }

        // 初期値設定処理
        private void InitializeTable()
        {
            // N220の場合は初期化する。
            if (ProgramId == "N220")
            {
                // 上段の検索項目の初期化を行う
                AllocationConditionTableController m_AccTableController;
                // The upper search table controller is built and initialized only when ProgramId
                // is "N220". That path also sets up the e-document link icons.
                m_AccTableController = new AllocationConditionTableController(
                        this.ViewAllocationSource,
                        InputProgramClass.RecognizingSlip,
                        Controller
                    );
                // テーブルの初期化
                m_AccTableController.InitializeTable(DisplaySlipStyle.Master, true, true);
                // 会計画像リストの初期化
                m_AccTableController.InitializeTableImageList(Controller.LabelList);

                // 電子帳簿保存法アイコンの初期化
                InitializeEDocImageList();
            }

            // 振替元部門のテーブルの初期化
            var tableAllocationController = new TableAllocationController(this.TableAllocation);
            // The allocation source table is initialized first, then its image list is filled from
            // Controller.LabelList.
            tableAllocationController.InitializeTable();
            // 会計テーブルの初期化
            tableAllocationController.InitializeTableImageList(Controller.LabelList);

            // 振替先部門のテーブルの初期化
            A280TableController tableController =
                new A280TableController(TableAllocationDestination, Controller.Comp);
            // The destination table controller also receives Controller.Comp and gets the same
            // label image list.
            tableController.InitializeTable();
            // 会計テーブルの初期化
            tableController.InitializeTableImageList(Controller.LabelList);

            // Both flags are set only after the destination table is initialized.
            TableAllocationDestination.LastRowInsertMode = true;
            this.TableAllocationDestination.AutoInputMode = true;

            // UpdateLayout runs last because it reads the column widths and heights that the
            // initialization above has set.
            UpdateLayout();
        }

        // 電子帳簿保存法ステータス変更リンク追加 ver1.17.15.b(2024/7/25) start
        // 電子帳簿保存法のリンク状態アイコンを追加する
        public void InitializeEDocImageList()
        {
            // A null Controller and a disabled upload area both take the else branch, because the
            // null-conditional comparison with true is then false.
            if (Controller?.EDocUploadDataArea.Enabled == true)
            {
                // The image list is switched to 32-bit color before the two link icons are added.
                this.ViewAllocationSource.CellIamgeList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;

                // The icon indices start at the list's current count; for example, with 5 existing
                // images NoLink gets 5 and Link gets 6.
                int index = this.ViewAllocationSource.CellIamgeList.Images.Count;
                this.ViewAllocationSource.CellIamgeList.Images.Add(PublicResource.NoLink_s20);
                m_EDocNoLinkStampIndex = index;
                index++;

                this.ViewAllocationSource.CellIamgeList.Images.Add(PublicResource.Link_s20);
                m_EDocLinkStampIndex = index;
                index++;
            }
            else
            {
                // -1 in both index fields means no link icon images were added.
                m_EDocNoLinkStampIndex = -1;
                m_EDocLinkStampIndex = -1;
            }
        }

        // 電子帳簿保存法ステータスリンクの表示を更新する
        public void RefreshEDocIconChanged()
        {
            // Redraws the source view so cells pick up changed link icons through their bound
            // values.
            this.ViewAllocationSource.RefreshCellValues();
        }
        // 電子帳簿保存法ステータス変更リンク追加 ver1.17.15.b(2024/7/25) end

        // 上段テーブルレイアウト処理
        private void UpdateLayout()
        {
            // The label width equals the first three destination head columns minus the panel's
            // left offset; for example, 60 + 80 + 100 with Left 40 gives 200.
            var table = TableAllocationDestination;

            // 下段の科目ヘッダーの幅を伝票上段に合わせる
            LabelBlank.Width = (int)(table.HeadColumns[0].Width + table.HeadColumns[1].Width + table.HeadColumns[2].Width)
                - FlowLayoutPanelInput.Left;

            // 伝票上段テーブル
            table = TableAllocation;
            // The allocation table is sized to its header plus body, with no spare space.
            table.Height = table.HeadHeight + table.BodyHeight;
            table.Left = FlowLayoutPanelInput.Right;
            // Its bottom edge lines up with the bottom of FlowLayoutPanelInput, directly to the
            // right of the panel.
            table.Top = FlowLayoutPanelInput.Bottom - table.Height;
            // The width stretches from the panel's right edge to the destination table's right
            // edge.
            table.Width = TableAllocationDestination.Right - FlowLayoutPanelInput.Right;
        }

        // 各マスタの入力チェック メソッド群 ==============================================

        // 科目コードチェック
        private bool ValidateKmk(int row, string code)
        {
            // Empty codes, unknown codes, and Kmk ids outside the Controller's filtered id set all
            // fail. Nothing is written in any of these cases.
            BEKmk kmk = null;
            if (!string.IsNullOrEmpty(code))
            {
                kmk = Controller.JournalMasters.GetKmk(code, true);
                if (kmk == null || !Controller.GetFilteredKmkIdHashSet().Contains(kmk.Id))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            // On success, setAutoHojo is true, so a Kmk with a single Hojo or Cyu also fills that
            // child.
            SetMasterKmk(row, kmk, true);

            return true;
        }

        // 相手科目チェック
        private bool ValidateHojo(int row, string code)
        {
            // Hojo validation needs a non-empty code and a Kmk already set on the row.
            if (string.IsNullOrEmpty(code))
            {
                return false;
            }

            // Id 0 means no Kmk is stored for the row, or the row is past the end of m_DataList.
            int kmkId = GetKmkId(row);
            if (kmkId == 0)
            {
                return false;
            }

            BEKmk kmk = Controller.JournalMasters.GetKmk(kmkId, false);

            // The Hojo is looked up by code within the row's Kmk, so the same code under another
            // Kmk does not match.
            BEHojo hojo = Controller.JournalMasters.GetHojo(code, kmk.Id);
            if (hojo == null)
            {
                return false;
            }

            // setAutoSho is false, so a typed Hojo never auto-fills its Sho.
            SetMasterHojo(row, hojo, false);

            return true;
        }

        // 相手中項目チェック
        private bool ValidateCyu(int row, string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return false;
            }

            int kmkId = GetKmkId(row);
            if (kmkId == 0)
            {
                return false;
            }

            BEKmk kmk = Controller.JournalMasters.GetKmk(kmkId, false);

            BEHojo cyu = Controller.JournalMasters.GetHojo(code, kmk.Id);
            // Same lookup as ValidateHojo, but the entry must also be of HojoType.Cyu.
            if (cyu == null || cyu.HojoType != HojoType.Cyu)
            {
                return false;
            }

            SetMasterHojo(row, cyu, false);

            return true;
        }

        // 相手細項目チェック
        private bool ValidateSho(int row, string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return false;
            }

            // A Sho can only be validated when the row's stored Hojo is a Cyu, because Sho codes
            // are looked up under that Cyu's id.
            int hojoId = GetHojoId(row);
            BEHojo cyu = Controller.JournalMasters.GetHojo(hojoId);
            if (cyu == null || cyu.HojoType != HojoType.Cyu)
            {
                return false;
            }

            // The result must also carry HojoType.Sho before it is written.
            BEHojo sho = Controller.JournalMasters.GetSho(code, cyu.Id);
            if (sho == null || sho.HojoType != HojoType.Sho)
            {
                return false;
            }

            SetMasterSho(row, sho);

            return true;
        }

        // 部門Cコードチェック
        private bool ValidateMgr(int row, string code)
        {
            BEMgr mgr = null;
            if (!string.IsNullOrEmpty(code))
            {
                // Empty or unknown Mgr codes fail; a found Mgr goes through the full SetMasterMgr
                // cascade.
                mgr = Controller.JournalMasters.GetMgr(code, true);
                if (mgr == null)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            SetMasterMgr(row, mgr);

            return true;
        }

        // 部門コードチェック
        private bool ValidateBu(int row, string cellName, string code)
        {
            BEBu bu = null;
            if (!string.IsNullOrEmpty(code))
            {
                // The Bu lookup is limited to the row's current Mgr, so the same code can fail
                // under another Mgr.
                bu = Controller.JournalMasters.GetBu(code, true, GetMgrId(row));
                if (bu == null)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            // The id is compared with the main Bu or the match Bu according to the cell name. An
            // unchanged Bu still returns true without rewriting anything.
            if (bu.Id != GetBuId(row, IsMainBu(cellName)))
            {
                if (IsMainBu(cellName))
                {
                    SetMasterMainBu(row, bu, true);
                }
                else
                {
                    SetMasterMatchBu(row, bu, true);
                }
            }

            return true;
        }

        // 伝票番号チェック
        private bool ValidateJournalNumber(int row, string number)
        {
            // When the Controller does not allow journal number input, every number fails.
            if (!Controller.InputJournalNumber)
            {
                return false;
            }

            // ValidateNumber already demands a positive int, so the parse below always succeeds
            // for numbers that reach it.
            if (!ValidateNumber(number))
            {
                return false;
            }

            int newNumber = 0;
            if (!int.TryParse(number, out newNumber))
            {
                return false;
            }

            // The parsed value goes to SetJournalNumber with the flag true.
            SetJournalNumber(row, newNumber, true);

            return true;
        }

        // 数値チェック
        private bool ValidateNumber(string number)
        {
            // For example, "12" passes, while "0", "-3", "abc", empty and a value beyond int range
            // all return false.
            if (string.IsNullOrEmpty(number))
            {
                return false;
            }

            int value = 0;
            if (!int.TryParse(number, out value))
            {
                return false;
            }

            if (value <= 0)
            {
                return false;
            }

            return true;
        }

        // 行挿入を確定する
        private void CommitInsetRow()
        {
            // 行挿入前の行設定を保持
            var insertRowIndex = TableAllocationDestination.InsertRowIndex;
            // The insert index and row are read before the commit, and the saved row is written
            // back to that index afterwards.
            var insertRow = TableAllocationDestination.InsertRow;

            // 行挿入を確定する
            TableAllocationDestination.CommitInsertRow();

            // 挿入を確定した行は、前のバインドした行の設定を使用する
            if (insertRowIndex >= 0 && insertRow != null)
            {
                // Restoring the saved row keeps the settings of the row bound before the commit.
                // The row is then redrawn.
                TableAllocationDestination.Rows[insertRowIndex] = insertRow;
            }

            // 行描画
            TableAllocationDestination.Rows.DrawRow(insertRowIndex);
        }

        // 伝票番号と按分率の入力欄の表示を行ごとに切り替える
        private void RefreshRows()
        {
            // 部門Cと部門の組み合わせのキーを作る
            MgrBuUniqueKey key;
            // 部門Cと部門の同値チェック用キーリストを作成
            HashSet<MgrBuUniqueKey> journalNumberHashSet = new HashSet<MgrBuUniqueKey>();
            // journalNumberHashSet drives the JournalNumber column and buHashSet drives the
            // BuRatio and TempKmkItem columns. Each set collects the Mgr/Bu keys already met while
            // walking the rows.
            HashSet<MgrBuUniqueKey> buHashSet = new HashSet<MgrBuUniqueKey>();

            // 部門チェックフラグ
            bool isBuManage = BuManageMode != BuManageMode.NotManage;
            // 部門別に分割するか
            bool isSplitModeBu = Controller.AllocationSplitMode == AllocationSplitMode.Bu;

            // 伝票番号を部門Cにて比較して切り替えられるか
            bool changeJournalNumberRow = Controller.Comp.JournalNumberMode != JournalNumberMode.Unique
                && Controller.State != JournalClientState.Modify;

            // Journal number switching applies only when the company's JournalNumberMode is not
            // Unique and the state is not Modify.
            if (changeJournalNumberRow)
            {
                // 部門Cと部門別分割時の部門を利用してキーを生成
                key = new MgrBuUniqueKey(
                Controller.GetAllocationSourceMgrId(), isBuManage && isSplitModeBu ? Controller.GetAllocationSourceBuId() : 0);

                // 部門Cが選択されている
                if (key.MgrId != 0)
                {
                    // 部門A、部門別表示
                    if (isBuManage == false || isSplitModeBu == false || key.BuId != 0)
                    {
                        // 未登録なら登録する
                        journalNumberHashSet.Add(key);
                    }
                }
            }

            // Rows are walked in list order, and a key is added only after its row is handled. A
            // key's first row therefore gets RemoveRowColumn and later rows with the same key get
            // SetRow. For example, keys (1,0),(2,0),(1,0) give Remove, Remove, SetRow; with the
            // source key (1,0) seeded, the first row also gets SetRow.
            m_DataList.ForEach(data =>
            {
                // 伝票番号を部門Cにて比較して切り替えられるか
                if (changeJournalNumberRow)
                {
                    //部門Cと部門のキーを取得
                    key = new MgrBuUniqueKey(data.MgrId, isBuManage && isSplitModeBu ? data.BuId : 0);
                    // The journal key includes BuId only when Bu is managed and the split mode is
                    // Bu; otherwise Bu is 0 and rows compare by Mgr alone.
                    if (journalNumberHashSet.Contains(key))
                    {
                        // 表示する
                        SetRow(data.LineNumber - 1, InputItemType.JournalNumber);
                    }
                    else
                    {
                        // 非表示
                        RemoveRowColumn(data.LineNumber - 1, InputItemType.JournalNumber);
                    }

                    // 部門Cが選択されている
                    if (key.MgrId != 0)
                    {
                        // 部門A、部門別表示
                        if (isBuManage == false || isSplitModeBu == false || key.BuId != 0)
                        {
                            // 未登録なら登録する
                            journalNumberHashSet.Add(key);
                        }
                    }
                }

                // 部門Cと部門のキーを取得
                key = new MgrBuUniqueKey(data.MgrId, isBuManage ? data.BuId : 0);
                // The ratio key includes BuId whenever Bu is managed, regardless of the split
                // mode.
                if (buHashSet.Contains(key))
                {
                    // 表示する
                    SetRow(data.LineNumber - 1, InputItemType.BuRatio);
                    // TempKmkItem follows BuRatio, but only when Bu is managed.
                    if (isBuManage)
                    {
                        SetRow(data.LineNumber - 1, InputItemType.TempKmkItem);
                    }
                }
                else
                {
                    // 非表示
                    RemoveRowColumn(data.LineNumber - 1, InputItemType.BuRatio);
                    if (isBuManage)
                    {
                        RemoveRowColumn(data.LineNumber - 1, InputItemType.TempKmkItem);
                    }
                }

                // 部門Cが選択されている
                if (key.MgrId != 0)
                {
                    // 部門A、部門別表示
                    if (isBuManage == false || key.BuId != 0)
                    {
                        // 未登録なら登録する
                        buHashSet.Add(key);
                    }
                }
            });
        }

        // 借方/貸方を取得する
        private DrCrMode GetDrCrMode(string cellName)
        {
            // The cell name's Dr or Cr prefix decides the result; any name not listed returns
            // DrCrMode.None.
            if (cellName == "DrKmkCode" || cellName == "DrKmkText"
                || cellName == "DrHojoCode" || cellName == "DrHojoText"
                || cellName == "DrCyuCode" || cellName == "DrShoCode" || cellName == "DrShoText"
                || cellName == "DrBuCode" || cellName == "DrBuText"
                || cellName == "DrTaxClassCode" || cellName == "DrTaxClassName"
                || cellName == "DrMoney" || cellName == "DrTaxMoney" || cellName == "DrTaxCalcMode"
                || cellName == "DrPercent")
            {
                return DrCrMode.Dr;
            }
            else if (cellName == "CrKmkCode" || cellName == "CrKmkText"
                || cellName == "CrHojoCode" || cellName == "CrHojoText"
                || cellName == "CrCyuCode" || cellName == "CrShoCode" || cellName == "CrShoText"
                || cellName == "CrBuCode" || cellName == "CrBuText"
                || cellName == "CrTaxClassCode" || cellName == "CrTaxClassName"
                || cellName == "CrMoney" || cellName == "CrTaxMoney" || cellName == "CrTaxCalcMode"
                || cellName == "CrPercent")
            {
                return DrCrMode.Cr;
            }

            return DrCrMode.None;
        }

        // Mainか
        private bool IsMainBu(string cellName)
        {
            // Both the main Bu code cell and its text cell count as main; every other cell name is
            // treated as the match Bu.
            return (cellName == "MainBuCode" || cellName == "MainBuText");
        }

        // 行IDを取得する
        private int GetId(int row)
        {
            // Rows past the end return 0; for example, with 3 items row 3 gives 0.
            if (m_DataList.Count - 1 < row)
            {
                // 引数が異常
                return 0;
            }


            // The id comes from the Dr or Cr side, following the allocation source's mode. Any
            // other mode throws.
            switch (Controller.GetAllocationSourceDrCrMode())
            {
                case DrCrMode.Dr:
                    return m_DataList[row].DrId;
                case DrCrMode.Cr:
                    return m_DataList[row].CrId;
                default:
                    throw new TormetoException("想定外の DrCrMode が指定されました。");
            }
        }

        // 伝票番号を取得する
        private int GetJournalNumber(int row)
        {
            if (m_DataList.Count - 1 < row)
            {
                // 引数が異常
                return 0;
            }

            return m_DataList[row].JournalNumber;
        }

        // 科目IDを取得する
        private int GetKmkId(int row)
        {
            // Like the other getters here, this returns 0 for rows past the end, and the setters
            // silently ignore such rows.
            if (m_DataList.Count - 1 < row)
            {
                // 引数が異常
                return 0;
            }

            return m_DataList[row].KmkId;
        }

        // 科目IDを設定する
        private void SetKmkId(int row, int id)
        {
            if (m_DataList.Count - 1 < row)
            {
                // 引数が異常
                return;
            }

            m_DataList[row].KmkId = id;
        }

        // 補助IDを取得する
        private int GetHojoId(int row)
        {
            if (m_DataList.Count - 1 < row)
            {
                // 引数が異常
                return 0;
            }

            return m_DataList[row].HojoId;
        }

        // 補助IDを設定する
        private void SetHojoId(int row, int id)
        {
            if (m_DataList.Count - 1 < row)
            {
                // 引数が異常
                return;
            }

            m_DataList[row].HojoId = id;
        }

        // 相手細項目IDを取得する
        private int GetShoId(int row)
        {
            if (m_DataList.Count - 1 < row)
            {
                // 引数が異常
                return 0;
            }

            return m_DataList[row].ShoId;
        }

        // 相手細項目IDを設定する
        private void SetShoId(int row, int id)
        {
            if (m_DataList.Count - 1 < row)
            {
                // 引数が異常
                return;
            }

            m_DataList[row].ShoId = id;
        }

        // 部門CIDを取得する
        private int GetMgrId(int row)
        {
            if (m_DataList.Count - 1 < row)
            {
                // 引数が異常
                return 0;
            }

            return m_DataList[row].MgrId;
        }

        // 部門CIDを設定する
        private void SetMgrId(int row, int id)
        {
            if (m_DataList.Count - 1 < row)
            {
                // 引数が異常
                return;
            }

            m_DataList[row].MgrId = id;
        }

        // 部門IDを取得する
        private int GetBuId(int row, bool isMain)
        {
            if (m_DataList.Count - 1 < row)
            {
                // 引数が異常
                return 0;
            }

            // isMain false reads MatchBuId and true reads BuId; SetBuId uses the same split.
            if (!isMain)
            {
                return m_DataList[row].MatchBuId;
            }

            return m_DataList[row].BuId;
        }

        // 部門IDを設定する
        private void SetBuId(int row, bool isMain, int id)
        {
            if (m_DataList.Count - 1 < row)
            {
                // 引数が異常
                return;
            }

            if (isMain)
            {
                m_DataList[row].BuId = id;
            }
            else
            {
                m_DataList[row].MatchBuId = id;
            }
        }

        // 金額を取得する
        private decimal GetMoney(int row)
        {
            if (m_DataList.Count - 1 < row)
            {
                // 引数が異常
                return 0;
            }

            return m_DataList[row].Money;
        }

        // 消費税額を取得する
        private decimal GetTaxMoney(int row)
        {
            if (m_DataList.Count - 1 < row)
            {
                // 引数が異常
                return 0;
            }

            return m_DataList[row].TaxMoney;
        }

        // マスターを設定するメソッド群 ===================================================

        // 科目の設定
        private void SetMasterKmk(int row, BEKmk kmk, bool setAutoHojo)
        {
            // 相手科目をクリアする
            SetMasterHojo(row, null, false);

            // The Hojo and, through it, the Sho are cleared before this branch. A new or empty Kmk
            // therefore never keeps old child values.
            if (kmk == null)
            {
                SetCellValue(row, "KmkCode", string.Empty);
                SetCellValue(row, "KmkText", string.Empty);
                SetKmkId(row, 0);
            }
            else
            {
                SetCellValue(row, "KmkCode", kmk.Code);
                SetCellValue(row, "KmkText", kmk.Name);
                SetKmkId(row, kmk.Id);

                // 相手科目が一つしか存在しないのなら自動で設定する
                if ((kmk.HojoCount == 1 || kmk.CyuCount == 1) && setAutoHojo)
                {
                    // With one Hojo or one Cyu and setAutoHojo true, the first list entry is set
                    // with setAutoSho true. The return skips the tax update here because the Hojo
                    // path does its own.
                    List<BEHojo> hojoList = Controller.JournalMasters.GetHojoListByKmkId(kmk.Id);
                    SetMasterHojo(row, hojoList[0], true);
                    return;
                }

                // 税額を表示する
                SetTaxMoney(row, GetTaxOrgMoney(row), true);
            }
        }

        // 相手科目の設定
        private void SetMasterHojo(int row, BEHojo hojo, bool setAutoSho)
        {
            // The Sho is cleared first because it belongs to the old Hojo.
            SetMasterSho(row, null);

            if (hojo == null)
            {
                SetCellValue(row, "HojoCode", string.Empty);
                SetCellValue(row, "CyuCode", string.Empty);
                SetCellValue(row, "HojoText", string.Empty);
                SetHojoId(row, 0);
            }
            else
            {
                // Both code cells are emptied, then only the one matching HojoType is filled. Any
                // other type leaves both empty while still setting the text and id.
                SetCellValue(row, "HojoCode", string.Empty);
                SetCellValue(row, "CyuCode", string.Empty);
                switch (hojo.HojoType)
                {
                    case HojoType.Hojo:
                        // 通常項目なら通常項目コードに値をセット
                        SetCellValue(row, "HojoCode", hojo.Code);
                        break;
                    case HojoType.Cyu:
                        // 中項目なら中項目コードに値をセット
                        SetCellValue(row, "CyuCode", hojo.Code);
                        break;
                }

                SetCellValue(row, "HojoText", hojo.Name);
                SetHojoId(row, hojo.Id);

                // 細項目数に応じて自動セット
                if (hojo.HojoType == HojoType.Cyu && hojo.ShoCount == 1 && setAutoSho)
                {
                    // A Cyu with exactly one Sho fills that Sho, and its tax update replaces the
                    // one below.
                    List<BEHojo> shoList = Controller.JournalMasters.GetShoListByCyuId(hojo.Id);
                    SetMasterSho(row, shoList[0]);
                    return;
                }

                // 税額を更新する
                SetTaxMoney(row, GetTaxOrgMoney(row), true);
            }
        }

        // 相手細項目の設定
        private void SetMasterSho(int row, BEHojo sho)
        {
            if (sho == null)
            {
                SetCellValue(row, "ShoCode", string.Empty);
                SetCellValue(row, "ShoText", string.Empty);
                SetShoId(row, 0);
            }
            else
            {
                // BeginChanged is called only when the Sho id actually differs from the one
                // stored.
                if (GetShoId(row) != sho.Id)
                {
                    // 細項目が変わった場合は変更開始を通知する
                    Controller.BeginChanged();
                }

                SetCellValue(row, "ShoCode", sho.Code);
                SetCellValue(row, "ShoText", sho.Name);
                SetShoId(row, sho.Id);

                // 税額を更新する
                SetTaxMoney(row, GetTaxOrgMoney(row), true);
            }
        }

        // 部門Cの設定
        private void SetMasterMgr(int row, BEMgr mgr)
        {
            // The old Mgr id is kept so that journal numbers and ratios can be moved away from the
            // previous Mgr below.
            var oldMgrId = GetMgrId(row);

            // 部門欄をクリアする
            if (BuManageMode != BuManageMode.NotManage && GetBuId(row, true) != 0)
            {
                // When Bu is managed, a main Bu already set is cleared with updateMatchBu true.
                // That clearing also runs its own temp Kmk, journal number and ratio updates.
                SetMasterMainBu(row, null, true);
            }

            if (mgr == null)
            {
                SetCellValue(row, "MgrCode", string.Empty);
                SetCellValue(row, "MgrName", string.Empty);
                SetMgrId(row, 0);
            }
            else
            {
                SetCellValue(row, "MgrCode", mgr.Code);
                SetCellValue(row, "MgrName", mgr.Name);
                SetMgrId(row, mgr.Id);

                // 上段の部門欄に部門が選択できる場合
                if (BuManageMode != BuManageMode.NotManage)
                {
                    // 紐付くデフォルト部門を取得し、一件の場合はデフォルトで値を表示する
                    List<BEBu> buList = Controller.GetBuListByMgrId(mgr.Id);
                    // Exactly one Bu linked to the Mgr is auto-filled; zero, several or a null
                    // list leave the main Bu empty.
                    if (buList != null && buList.Count == 1)
                    {
                        SetMasterMainBu(row, buList[0], true);
                    }
                }
            }

            // 部門Cに応じて科目の参照制限を更新する
            this.RefDialogEx.UpdateKmkWindLock(GetMgrId(row));
            // 伝票別の場合は伝票番号を次に入力できるものに再設定
            if (Controller.AllocationSplitMode == AllocationSplitMode.Mgr && GetMgrId(row) != oldMgrId)
            {
                // In Mgr split mode, the journal number is reassigned only when the Mgr id
                // actually changed.
                UpdateJournalNumber(row, oldMgrId, 0);
            }
            // 部門管理しない場合は部門Cで按分率を再設定
            if (BuManageMode == BuManageMode.NotManage)
            {
                // Without Bu management, ratios are reassigned by Mgr using the old Mgr id.
                UpdateBuRatio(row, oldMgrId, 0);
            }
        }

        // 上段の部門の設定
        private void SetMasterMainBu(int row, BEBu bu, bool updateMatchBu)
        {
            // The old main Bu id is kept for the temp Kmk, journal number and ratio updates below.
            var oldMainBuId = GetBuId(row, true);

            if (bu == null)
            {
                SetCellValue(row, "MainBuCode", string.Empty);
                SetCellValue(row, "MainBuText", string.Empty);

                SetBuId(row, true, 0);
            }
            else
            {
                SetCellValue(row, "MainBuCode", bu.Code);
                SetCellValue(row, "MainBuText", bu.Name);

                SetBuId(row, true, bu.Id);
            }

            // With updateMatchBu set, temp Kmk items are recalculated from the old main Bu.
            if (updateMatchBu)
            {
                // 仮勘定項目を更新する
                UpdateTempKmkItem(row, oldMainBuId);
            }

            // 部門別集計設定の場合は伝番を次に入力できるものに再設定
            if (Controller.AllocationSplitMode == AllocationSplitMode.Bu && GetBuId(row, true) != oldMainBuId)
            {
                // In Bu split mode, the journal number is reassigned only when the main Bu id
                // changed. The ratio update after this always runs.
                UpdateJournalNumber(row, 0, oldMainBuId);
            }
            // 部門Cに関わらず部門で按分率を再割り当て
            UpdateBuRatio(row, 0, oldMainBuId);
        }
    }
}
