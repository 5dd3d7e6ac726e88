/*
 * Keeps the journal screen in step with master data and product settings, and checks a slip before
 * it is saved. RefrectMaster and UpdateBuGroup rebuild a ConditionEx from the Controller's master
 * lists and bind it to the code sets; RefrectMaster hands one instance to the management-number,
 * department and item-summary code sets. The product type (Npc, NpcDokuji or NpcKyodan) decides
 * which journal tables are laid out, which tab pages are shown and which tables are refreshed.
 * BackupLastFocus records the focused control, and for a table its row and cell, in FocusInfo;
 * RestoreLastFocus reads it back. CheckInputDateAndTaxClass can ask up to four confirmation
 * questions in a row, and any refusal ends it with false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.Client.Journal.A270
{
    public partial class MainForm : JournalCommonClientBase
    {
        #region マスタの更新

        /// <summary>
        /// マスタ情報を再描画します。
        /// </summary>
        public override void RefrectMaster()
        {
            // A new ConditionData is built on every call, so its lists hold only what the
            // Controller holds now and never pile up across refreshes.
            var condition = new ConditionData();
            // The ConditionEx already bound to CodeSetMgr is reused, so values it holds carry
            // over; a new one is made when nothing of that type is bound.
            var conditionEx = CodeSetMgr.BindingEntity as ConditionEx;
            if (conditionEx == null)
            {
                conditionEx = new ConditionEx();
            }
            // Management numbers, departments and department groups are offered only when their
            // lock type is None, while the item-summary and area-user lists are copied unfiltered.
            condition.MgrList.AddRange(Controller.MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));
            condition.BuList.AddRange(Controller.BuList.FindAll(bu => bu.BuLockType == MasterLockType.None));
            condition.RemList.AddRange(Controller.RemList);
            condition.BuGroupList.AddRange(Controller.BuGroupList.FindAll(buGroup => buGroup.BuLockType == MasterLockType.None));
            condition.AreaUserList.AddRange(Controller.AreaUserList);
            condition.Comp = Controller.XComp.Comp;
            conditionEx.ConditionData = condition;
            // The item-summary text is read from the control before rebinding, so whatever is in
            // the box survives the ToViewControl bind below.
            conditionEx.RemString1 = this.EditCodeSetRem.EditText;
            // The current selection is stored in the entity before rebinding, so it is still
            // selected afterwards; a Target that is not a BEMgr gives id 0, and no selection
            // leaves MgrId as it was.
            BEMgrEx selectedMgr = CodeSetMgr.SelectedData as BEMgrEx;    // 管理番号
            if (selectedMgr != null)
            {
                BEMgr mgr = selectedMgr.Target as BEMgr;
                conditionEx.MgrCondition.MgrId = mgr != null ? mgr.Id : 0;
            }
            BEBuEx selectedBu = CodeSetBu.SelectedData as BEBuEx;       // 部門
            if (selectedBu != null)
            {
                BEBu bu = selectedBu.Target as BEBu;
                conditionEx.BuCondition.BuId = bu != null ? bu.Id : 0;
            }

            // 管理番号
            CodeSetMgr.ClientProcess = Controller.ClientInfo;
            // Binding to the view pushes the rebuilt lists and the kept ids into the code set.
            CodeSetMgr.BindingEntity = conditionEx;
            CodeSetMgr.BindData(DataBindingDirection.ToViewControl);

            // 部門
            CodeSetBu.ClientProcess = Controller.ClientInfo;
            CodeSetBu.BindingEntity = conditionEx;
            CodeSetBu.BindData(DataBindingDirection.ToViewControl);

            // 部門コードセット及び項目摘要コードセットのレイアウト再構築
            bool isBuManageMode = Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage;      // 部門管理モード
            // The panel height changes only when visibility actually flips, so repeated calls do
            // not keep shrinking or growing it. For example, a visible department set with
            // BuManageMode NotManage takes CodeSetBu.Height off the panel; on the next call it is
            // already hidden, and neither branch runs.
            if (CodeSetBu.Visible && !isBuManageMode)
            {
                // 非表示にするとき
                FlowLayoutPanel.SetTopBlank(EditCodeSetRem, 1);
                PanelCondition.Height -= CodeSetBu.Height;
            }
            else if (!CodeSetBu.Visible && isBuManageMode)
            {
                // 表示にするとき
                FlowLayoutPanel.SetTopBlank(EditCodeSetRem, 0);
                PanelCondition.Height += CodeSetBu.Height;
            }
            // Visibility is set only after the branches above, because they compare against the
            // old value.
            CodeSetBu.Visible = isBuManageMode;

            // 項目摘要コードセットの値設定
            EditCodeSetRem.ClientProcess = this;
            EditCodeSetRem.BindingEntity = conditionEx;
            EditCodeSetRem.BindData(DataBindingDirection.ToViewControl);
            // In department-managed mode the code field width is LimitLength, raised to at least
            // 4, plus 2. LimitLength 3 gives 4 + 2 = 6, and LimitLength 8 gives 10. Without
            // department management the item-summary code is fixed at 6, the same as the minimum
            // case.
            if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
            {
                var codeLength = Math.Max(CodeSetBu.LimitLength, 4);
                CodeSetBu.MaxCodeLength = codeLength + 2;
                CodeSetBu.MaxNameLength = 42;
                EditCodeSetRem.CodeMaxTextLength = codeLength + 2;
            }
            else
            {
                EditCodeSetRem.CodeMaxTextLength = 6;
            }

            // The tables are refreshed after all rebinding, so their cells show the updated
            // masters.
            Table.RefreshCellValues();                              // 仕訳テーブル表示更新
            // The income-and-expenditure table exists for both the Npc and NpcKyodan editions, but the
            // direct-method table exists only for Npc. The indirect-method table is not refreshed
            // here.
            if ((Controller.ProductType == NpcProductType.Npc) || (Controller.ProductType == NpcProductType.NpcKyodan))
            {
                TableSyushi.RefreshCellValues();                    // 仕訳テーブル(収支)表示更新
            }
            if (Controller.ProductType == NpcProductType.Npc)
            {
                TableCfDirect.RefreshCellValues();                  // 仕訳テーブル(CF-直接法)表示更新
            }
        }

        #endregion マスタの更新

        #region オーバーライド処理

        /// <summary>
        /// コントロールの初期化処理を行います。
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Setup runs only on a live handle, because OnCreateControl can be reached when the
            // form is not in a usable state.
            if (IsHandleCreated && !IsDisposed)
            {
                // Only for AppId "Ssc20" is the department-group change command shown; its label
                // limits are also set to 19, so the four condition labels share one width.
                if (ApplicationConfig.AppId != "Ssc20")
                {
                    CommandItemBuGroupChange.Enabled = false;
                    CommandItemBuGroupChange.Visible = false;
                }
                else
                {
                    CommandItemBuGroupChange.Enabled = true;
                    CommandItemBuGroupChange.Visible = true;

                    // 管理番号ラベル(管理番号)
                    CodeSetMgr.MaxLabelLength = 19;
                    // 事業年度１ラベル(年度１)
                    LabeledDate.MaxLabelLength = 19;
                    // 部門ラベル
                    CodeSetBu.MaxLabelLength = 19;
                    // 項目摘要コードセット(項目名)
                    EditCodeSetRem.LabelMaxTextLength = 19;
                }

                // NpcDokuji hides the command that totals income and expenditure and outputs the
                // cash-flow statement, which matches that product showing only the main journal
                // tab.
                if (Controller.ProductType == NpcProductType.NpcDokuji)
                {
                    // 収支データ集計及び資金収支計算書作成ボタンの制御
                    CommandItemCalculateOutputSyushiAndCashFlow.Enabled = false;
                    CommandItemCalculateOutputSyushiAndCashFlow.Visible = false;
                }
                else
                {
                    CommandItemCalculateOutputSyushiAndCashFlow.Enabled = true;
                    CommandItemCalculateOutputSyushiAndCashFlow.Visible = true;
                }
                // Both controls are sized to the table panel so they line up with it.
                EditCodeSetRem.Width = PanelTable.Width;
                CalculateInfo.Width = PanelTable.Width;

                InitializeTabControl();
            }
        }

        /// <summary>
        /// 仕訳帳のタブコントロールの表示可否設定を初期化します。
        /// </summary>
        private void InitializeTabControl()
        {
            // 各タブページに識別データタグを設定
            TabPageJournal.Tag = JournalTabPageName.Journal;
            // The tags use the same JournalTabPageName values as the table tags in
            // InitializeTable, so a tab page and its table carry the same identifier.
            TabPageJournalSyushi.Tag = JournalTabPageName.JournalSyushi;
            TabPageJournalCfDirect.Tag = JournalTabPageName.JournalCfDirect;
            TabPageJournalCfIndirect.Tag = JournalTabPageName.JournalCfIndirect;

            // Each known product type maps to its own set of visible tabs. Any other value throws,
            // so a new product type needs a case here as well as branches in InitializeTable and
            // RefrectMaster.
            switch (Controller.ProductType)
            {
                case NpcProductType.Npc:
                    // タブページを表示状態にする。
                    TabControl.TabPageVisible(new List<TabPage>
                        { TabPageJournal, TabPageJournalSyushi, TabPageJournalCfDirect, TabPageJournalCfIndirect });
                    break;
                case NpcProductType.NpcDokuji:
                    // タブページを表示状態にする。
                    TabControl.TabPageVisible(new List<TabPage>
                        { TabPageJournal });
                    break;
                case NpcProductType.NpcKyodan:
                    // タブページを表示状態にする。
                    TabControl.TabPageVisible(new List<TabPage>
                        { TabPageJournal, TabPageJournalSyushi });
                    break;
                default:
                    throw new TormetoArgumentException("想定していない仕訳タブの名称が渡されました。");
            }
        }

        /// <summary>
        /// 直前のフォーカス位置を保持します。
        /// </summary>
        public override void BackupLastFocus()
        {
            // FocusInfo is replaced on every call; RestoreLastFocus handles a record whose
            // FocusedControl is null.
            var control = FindFocusedControl(this.Controls);
            var table = control as TormetoTable;
            if (table != null)
            {
                // A negative InputRow means no cell is being edited, so the row is taken from the
                // selected area instead. Both branches record the current InputName as the cell.
                if (table.InputRow < 0)
                {
                    FocusInfo = new FocusInfo()
                    {
                        FocusedControl = control,
                        IsTable = true,
                        TableRow = table.SelectedArea.Y,
                        FocusCellName = table.InputName
                    };
                }
                else
                {
                    FocusInfo = new FocusInfo()
                    {
                        FocusedControl = control,
                        IsTable = true,
                        TableRow = table.InputRow,
                        FocusCellName = table.InputName
                    };
                }
            }
            else
            {
                FocusInfo = new FocusInfo()
                {
                    FocusedControl = control,
                    IsTable = false
                };
            }
        }

        /// <summary>
        /// 直前のフォーカス位置を復元します。
        /// </summary>
        public override void RestoreLastFocus()
        {
            // With nothing recorded, focus goes to the form's first position.
            if ((FocusInfo == null) || (FocusInfo.FocusedControl == null))
            {
                // 初期フォーカス位置に移動
                FocusFirst();
                return;
            }

            // 画面上からフォーカスを失っているか
            if (FocusInfo.FocusedControl.CanFocus && FocusInfo.FocusedControl.CanSelect)
            {
                var table = FocusInfo.FocusedControl as TormetoTable;
                if (FocusInfo.IsTable && (table != null))
                {
                    if (!string.IsNullOrEmpty(FocusInfo.FocusCellName))
                    {
                        // The recorded row may be gone after data changes. For example, a saved
                        // row 5 in a table now holding 3 rows moves the input frame to column 0 of
                        // row 2, the last row.
                        if (FocusInfo.TableRow < table.DataRowCount)
                        {
                            // 表の場合は復元するセル名と記録した行があるか
                            // 復元するセルと行に移動する
                            table.SetCellFocus(FocusInfo.TableRow, FocusInfo.FocusCellName);
                        }
                        else
                        {
                            // 記録した行が無くなっていたので前の行に移動
                            table.InputFrame = new System.Drawing.Point(0, table.DataRowCount - 1);
                        }
                    }
                    else
                    {
                        // With no cell name recorded, only the row is restored, at column 0.
                        table.InputFrame = new System.Drawing.Point(0, FocusInfo.TableRow);
                    }
                }
                else
                {
                    // Controls that are not tables simply get focus back.
                    FocusInfo.FocusedControl.Focus();
                }
            }
            else
            {
                // 初期フォーカス位置に移動
                FocusFirst();
            }
        }

        /// <summary>
        /// 画面が新規登録状態の場合に呼ばれます。
        /// </summary>
        public override void ChangeNewState()
        {
            // ボタン、表の行数制約(最大行数0)を無効に
            ChangeControlsEnabled(true);
            // Controls are enabled and the first column scrolled into view before the base class
            // changes state.
            EnsureTopColumnVisible();
            base.ChangeNewState();
        }

        /// <summary>
        /// 画面が参照状態の場合に呼ばれます。
        /// </summary>
        public override void ChangeReferState()
        {
            EnsureTopColumnVisible();
            base.ChangeReferState();
        }

        /// <summary>
        /// 消費税区分参照ダイアログにおいて、
        /// 「全ての税区分を表示する」チェックボックスの状態が変更されたときに呼ばれるメソッドです。
        /// </summary>
        /// <param name="isChecked">消費税区分参照ダイアログの「全ての税区分を表示する」チェックボックスのチェック状態</param>
        protected override void OnTaxClassRefDlgShowAllTaxClassCheckedChanged(bool isChecked)
        {
            // The list is cleared and rebuilt on every toggle, so old entries never remain.
            RefDialogTax.Items.Clear();
            if (isChecked)
            {
                RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, Controller.XComp.Comp));
            }
            else
            {
                BETaxClass currentRowItem = null;
                // The edited column decides the side: "DrTaxClassCode" uses the debit tax class,
                // and any other column the credit one. The row is Table.InputRow in
                // m_DisplayEntityList.
                if (Table.InputName == "DrTaxClassCode")
                {
                    currentRowItem = Controller.JournalMasters.GetTaxClass(m_DisplayEntityList[Table.InputRow].DrTaxClassId);
                }
                else
                {
                    currentRowItem = Controller.JournalMasters.GetTaxClass(m_DisplayEntityList[Table.InputRow].CrTaxClassId);
                }

                // When the row's tax class is found, its code is passed to the filter along with
                // the company; when it is not found, the same list as the "show all" case is used.
                if (currentRowItem != null)
                {
                    RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, currentRowItem.Code, Controller.XComp.Comp));
                }
                else
                {
                    RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, Controller.XComp.Comp));
                }
            }
            // The dialog's displayed entities are refreshed after the item list has been replaced.
            RefDialogTax.UpdateListEntities();
        }

        /// <summary>
        /// 保存先の日付と摘要を指定して、ボタンにより登録を実行します。
        /// </summary>
        public override bool PerformSave()
        {
            // PerformSave goes straight to OnSave with false and returns its result.
            return OnSave(false);
        }

        /// <summary>
        /// 伝票日付による消費税率区分変更チェック
        /// </summary>
        /// <param name="entity">伝票情報</param>
        /// <param name="isShowMessage">単一伝票保存メッセージ判定</param>
        /// <returns>消費税チェック処理結果</returns>
        public override bool CheckInputDateAndTaxClass<T>(T entity, ref bool isShowMessage)
        {
            // An entity that is not a BEInputSlip fails the check right away.
            var inputSlip = entity as BEInputSlip;
            if (inputSlip == null)
            {
                return false;
            }

            var koyomi = Controller.XComp.Comp.KoyomiMode;     // 暦モード
            string updating5PercentTaxClassErrorMessage = string.Empty;
            // The 5% to 8% check runs only when the company's period starts before
            // Applied8PercentDate and ends on or after it.
            var isExist5PercentTaxClass = false;
            // お使いの仕訳帳のデータを5%から8%に更新する際、5%消費税区分が設定されているデータがあるとき
            if (Controller.XComp.Comp.StartDate < BETaxClass.Applied8PercentDate &&
                Controller.XComp.Comp.EndDate >= BETaxClass.Applied8PercentDate)
            {
                // 仕訳情報の中に、5%消費税区分の科目があるかチェック
                isExist5PercentTaxClass = inputSlip.DataList.Exists(entry =>
                {
                    // The slip's header date, not the entry, picks the rule. Before the date, an
                    // 8% class on either side is flagged. On or after it, a 5% class is flagged
                    // when the side's default master class is 8%.
                    if (inputSlip.Header.Date < BETaxClass.Applied8PercentDate)
                    {
                        // 4月1日以前の日付に8%消費税区分が設定されているか
                        if (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId)) ||
                            JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId)))
                        {
                            // 指定された日付で更新を行うと、消費税区分が4月1日以前の日付に設定され整合性が取れなくなる旨を通知
                            updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax(
                                "伝票日付", koyomi, false, true);
                            // Exists stops at the first matching entry, so the message comes from
                            // that entry alone.
                            return true;
                        }
                    }
                    else
                    {
                        // 4月1日以降の日付に5%消費税区分が設定されているか
                        if (JournalCommonTools.IsFivePercentTaxClass(
                            Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId)))
                        {
                            // 消費税区分が5%で、「科目コード」が未入力でなければ
                            if (entry.DrShoId != 0)
                            {
                                // The first nonzero id among Sho, Hojo and Kmk picks the single
                                // master consulted; Sho ids are also looked up through GetHojo.
                                var shoMaster = Controller.JournalMasters.GetHojo(entry.DrShoId);
                                if (shoMaster != null)
                                {
                                    if (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(shoMaster.DrTaxClassId)))
                                    {
                                        updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax(
                                            "伝票日付", koyomi, true, false);
                                        return true;
                                    }
                                }
                            }
                            // 消費税区分が5%で、「内訳科目コード」が未入力でなければ
                            else if (entry.DrHojoId != 0)
                            {
                                var hojoMaster = Controller.JournalMasters.GetHojo(entry.DrHojoId);
                                if (hojoMaster != null)
                                {
                                    if (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(hojoMaster.DrTaxClassId)))
                                    {
                                        updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax(
                                            "伝票日付", koyomi, true, false);
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                // 科目コード
                                var kmkMaster = Controller.JournalMasters.GetKmk(entry.DrKmkId, false);
                                if (kmkMaster != null)
                                {
                                    // 消費税区分が8%
                                    if (JournalCommonTools.IsEightPercentTaxClass(
                                        Controller.JournalMasters.GetTaxClass(kmkMaster.DrTaxClassId)))
                                    {
                                        updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax(
                                            "伝票日付", koyomi, true, false);
                                        return true;
                                    }
                                }
                            }
                        }
                        // The credit side is checked only when the debit side did not already flag
                        // the entry, and it uses the same Sho, Hojo, Kmk order with credit tax
                        // classes.
                        if (JournalCommonTools.IsFivePercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId)))
                        {
                            // 消費税区分が5%で、「科目コード」が未入力でなければ
                            if (entry.CrShoId != 0)
                            {
                                var shoMaster = Controller.JournalMasters.GetHojo(entry.CrShoId);
                                if (shoMaster != null)
                                {
                                    if (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(shoMaster.CrTaxClassId)))
                                    {
                                        updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax(
                                            "伝票日付", koyomi, true, false);
                                        return true;
                                    }
                                }
                            }
                            // 消費税区分が5%で、「内訳科目コード」が未入力でなければ
                            else if (entry.CrHojoId != 0)
                            {
                                var hojoMaster = Controller.JournalMasters.GetHojo(entry.CrHojoId);
                                if (hojoMaster != null)
                                {
                                    if (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(hojoMaster.CrTaxClassId)))
                                    {
                                        updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax(
                                            "伝票日付", koyomi, true, false);
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                // 科目コード
                                var kmkMaster = Controller.JournalMasters.GetKmk(entry.CrKmkId, false);
                                if (kmkMaster != null)
                                {
                                    // 消費税区分が8%
                                    if (JournalCommonTools.IsEightPercentTaxClass(
                                        Controller.JournalMasters.GetTaxClass(kmkMaster.CrTaxClassId)))
                                    {
                                        updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax(
                                            "伝票日付", koyomi, true, false);
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    // No rule matched, so this entry passes and Exists moves on to the next.
                    return false;
                });
            }
            // A flagged slip asks the question; declining stops the save check with false.
            if (isExist5PercentTaxClass)
            {
                // 「あり」選択時：処理を続行。
                // 「なし」選択時：仕訳伝票データの保存を中止。
                if (!TormetoMessageBox.ShowQuestion(this, updating5PercentTaxClassErrorMessage, ProgramName, false))
                {
                    return false;
                }
                // isShowMessage becomes false only after the user confirms; it stays unchanged
                // when no question appears.
                isShowMessage = false;
            }

            var applyReverseChargeTaxClassErrorMessage = string.Empty;
            // The reverse-charge check needs the period to span AppliedReverseChargeDate and flags
            // only slips dated before it. A reverse-charge class on the debit side is checked
            // first, then the credit side.
            var isExistReverseChargeTaxClass = false;
            // お使いの仕訳帳のデータを「リバースチャージ(新消費税8%)、リバースチャージ(新消費税10%）」に更新する際、
            // リバースチャージの消費区分が設定されて、かつ「新課税貸倒等、新3%特定課税仕入等、8%特定課税仕入等、新3%特定課税仕入等」
            // 以外の消費区分が設定されているか
            if (Controller.XComp.Comp.StartDate < BETaxClass.AppliedReverseChargeDate &&
                Controller.XComp.Comp.EndDate >= BETaxClass.AppliedReverseChargeDate)
            {
                // 仕訳情報の中に、リバースチャージの消費税区分があって、税区分は特定課税仕入でないかチェック
                isExistReverseChargeTaxClass = inputSlip.DataList.Exists(entry =>
                {
                    if (inputSlip.Header.Date < BETaxClass.AppliedReverseChargeDate)
                    {
                        // リバースチャージ消費税区分か
                        var drTaxClass = Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId);
                        if (JournalCommonTools.IsReverseChargeTaxClass(drTaxClass))
                        {
                            // 指定された日付で更新を行うと、消費税区分がリバースチャージ消費税区分の設定は
                            // (新)課税貸倒等、(新)3%特定課税仕入、8%特定課税仕入、(新)3%特定課税仕入課税以外は10月1日以前の日付
                            // に設定され整合性が取れなくなる旨を通知
                            // 消費税区分に、新課税貸倒等、新3%特定課税仕入、8%特定課税仕入、新3%特定課税仕入が設定されている場合は整合性は取れる
                            applyReverseChargeTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTaxForReverseCharge(
                                "伝票日付", koyomi, drTaxClass.Is特定課税仕入());
                            return true;
                        }
                        // リバースチャージ消費税区分か
                        var crTaxClass = Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId);
                        if (JournalCommonTools.IsReverseChargeTaxClass(crTaxClass))
                        {
                            applyReverseChargeTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTaxForReverseCharge(
                                "伝票日付", koyomi, crTaxClass.Is特定課税仕入());
                            return true;
                        }
                    }
                    return false;
                });
            }
            if (isExistReverseChargeTaxClass)
            {
                // 「あり」選択時：処理を続行
                // 「なし」選択時：仕訳伝票データの保存を中止
                if (!TormetoMessageBox.ShowQuestion(this, applyReverseChargeTaxClassErrorMessage, ProgramName, false))
                {
                    return false;
                }
                isShowMessage = false;
            }

            // 消費税区分改定メッセージ作成
            var revisionMessage = JournalCommonTools.CreateConsumptionTaxRevisionMessage<JournalMasters>(
                inputSlip, Controller.JournalMasters);
            // The two revision messages are built for every slip, whatever the period; an empty
            // string means there is nothing to confirm.
            if (!string.IsNullOrEmpty(revisionMessage))
            {
                // 「はい(Y)」：処理を続行。
                // 「いいえ(N)」：仕訳伝票データの保存を中止。
                if (!ShowQuestionMessage(revisionMessage, false))
                {
                    return false;
                }
                isShowMessage = false;
            }

            // 経過措置税区分改定メッセージ作成
            var beforeInvoiceRevisionMessage = JournalCommonTools.CreateBeforeInvoiceTaxRevisionMessage<JournalMasters>(
                inputSlip, Controller.JournalMasters);
            if (!string.IsNullOrEmpty(beforeInvoiceRevisionMessage))
            {
                // 「はい(Y)」：処理を続行。
                // 「いいえ(N)」：仕訳伝票データの保存を中止。
                if (!ShowQuestionMessage(beforeInvoiceRevisionMessage, false))
                {
                    return false;
                }
                isShowMessage = false;
            }

            // True means every question asked was confirmed. For example, a slip flagged by the 8%
            // check that also gets a revision message asks two questions; answering yes to both
            // returns true with isShowMessage false.
            return true;
        }

        /// <summary>
        /// ユーザー変更による部門グループ名を更新します。
        /// </summary>
        public override void UpdateBuGroup()
        {
            // Prove製品では対応しない。
            if (ApplicationConfig.AppId != "Ssc20")
            {
                return;
            }
            // The log-on user's management record is looked up by MgrId and passed on as found,
            // even when no match gives null.
            BEMgr logOnMgr = Controller.MgrList.Find(mgr => mgr.Id == Controller.LogOnUser.MgrId);
            CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(logOnMgr, Controller.BuGroup));

            // The entity bound to CodeSetBu is reused when present. Otherwise one is built like
            // RefrectMaster's, but without the item-summary list or text.
            var conditionEx = CodeSetBu.BindingEntity as ConditionEx;
            if (conditionEx == null)
            {
                conditionEx = new ConditionEx();
                var condition = new ConditionData();
                condition.MgrList.AddRange(Controller.MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));
                condition.BuList.AddRange(Controller.BuList.FindAll(bu => bu.BuLockType == MasterLockType.None));
                condition.BuGroupList.AddRange(Controller.BuGroupList.FindAll(buGroup => buGroup.BuLockType == MasterLockType.None));
                condition.Comp = Controller.XComp.Comp;
                conditionEx.ConditionData = condition;
            }
            // The current department selection is carried into the entity so rebinding keeps it.
            BEBuEx selectedBu = CodeSetBu.SelectedData as BEBuEx;       // 部門
            if (selectedBu != null)
            {
                BEBu bu = selectedBu.Target as BEBu;
                conditionEx.BuCondition.BuId = bu != null ? bu.Id : 0;
            }

            // 初期設定のユーザーエリア一覧で書き換え
            conditionEx.ConditionData.AreaUserList.Clear();
            // The area-user list is cleared before refilling, so it matches the Controller's list
            // without duplicates.
            conditionEx.ConditionData.AreaUserList.AddRange(Controller.AreaUserList);

            // Only the department code set is rebound here; the other code sets are not refreshed.
            CodeSetBu.BindingEntity = conditionEx;
            CodeSetBu.BindData(DataBindingDirection.ToViewControl);
        }

        #endregion オーバーライド処理

        #region Private Methods

        /// <summary>
        /// Tables are tagged with the same identifiers as their tab pages. The main journal table
        /// is always laid out, the income-and-expenditure table only for Npc and NpcKyodan, and
        /// both cash-flow tables only for Npc. Each table goes through header, body, then footer
        /// before UpdateTable applies the layout.
        /// </summary>
        private void InitializeTable()
        {
            Table.Tag = JournalTabPageName.Journal;
            TableSyushi.Tag = JournalTabPageName.JournalSyushi;
            TableCfDirect.Tag = JournalTabPageName.JournalCfDirect;
            TableCfIndirect.Tag = JournalTabPageName.JournalCfIndirect;

            // ヘッダー部の整列
            InitializeHeader(Table);
            // ボディー部の整列
            InitializeBody(Table);
            // フッター部の整列
            InitializeFooter(Table);
            // UpdateTable runs once the header, body and footer are all laid out.
            Table.UpdateTable();

            if ((Controller.ProductType == NpcProductType.Npc) || (Controller.ProductType == NpcProductType.NpcKyodan))
            {
                // ヘッダー部の整列
                InitializeHeader(TableSyushi);
                // ボディー部の整列
                InitializeBody(TableSyushi);
                // フッター部の整列
                InitializeFooter(TableSyushi);
                TableSyushi.UpdateTable();
            }

            if (Controller.ProductType == NpcProductType.Npc)
            {
                // ヘッダー部の整列
                InitializeHeader(TableCfDirect);
                // ボディー部の整列
                InitializeBody(TableCfDirect);
                // フッター部の整列
                InitializeFooter(TableCfDirect);
                // The direct and indirect cash-flow tables both belong to Npc alone, matching the
                // four tabs that only Npc shows.
                TableCfDirect.UpdateTable();

                // ヘッダー部の整列
                InitializeHeader(TableCfIndirect);
                // ボディー部の整列
                InitializeBody(TableCfIndirect);
                // フッター部の整列
                InitializeFooter(TableCfIndirect);
                TableCfIndirect.UpdateTable();
            }
        }

        #endregion Private Methods
    }
}
