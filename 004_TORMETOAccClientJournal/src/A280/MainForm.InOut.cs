/*
 * Adapts MainForm to the A280 (batch) and N220 (direct) allocation journal programs: it hides,
 * relabels and resizes controls by ProgramId, builds tab pages keyed by AllocationKmkUniqueKey,
 * fills in the allocation source details, and edits internal transaction types per row.
 * DisplayEntityDictionary maps each key to its row list, and m_DataList holds the rows of the
 * current table by row index. m_InputtingData is the row being entered. InitializeControls is
 * expected to run before InitializeTabControl and InitializeAllocationSource. Every GetDataList
 * variant settles half-entered input in TableAllocationDestination before reading the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.BaseFramework.LogWrapper;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Acc.BusinessEntity;

using TORMETO.OutputTools.Oda;
using TORMETO.Acc.ClTools.Journal;
using TORMETO.EBTool;
using TORMETO.EBTool.Besc.COMMON.FIELDOPERATOR;
using TORMETO.EBTool.Besc.DATA;
using TORMETO.EBTool.Besc.TOOL;
using TORMETO.EBTool.Options;
using System.Collections.Generic;
using TORMETO.EBTool.Besc.CONTROL;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework.Areas.Balance;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// MainForm の実現引数用の partial class です。
    /// </summary>
    public partial class MainForm
    {
        #region 内部取引区分

        /// <summary>
        /// 内部取引区分の設定ダイアログを表示します。
        /// </summary>
        /// <param name="isAllocationSource">True: 配賦元 False: 配賦先</param>
        /// <param name="isTemkKmk">True: 仮科目 False: 相手科目</param>
        /// <param name="row">行インデックス</param>
        private void ShowInTranDialog(bool isAllocationSource, bool isTemkKmk = true, int row = 0)
        {
            // Picks the type the dialog starts from: the controller's allocation source value, or
            // else the row's temp account type or the row's own type. For example,
            // isAllocationSource false, isTemkKmk false and row 3 start from
            // m_DataList[3].InTranType. The row is not read when isAllocationSource is true.
            InTranType inTranType;
            if (isAllocationSource)
            {
                inTranType = this.Controller.GetAllocationSourceInTranType();
            }
            else if (isTemkKmk)
            {
                inTranType = m_DataList[row].TempKmkInTranType;
            }
            else
            {
                inTranType = m_DataList[row].InTranType;
            }

            // The dialog gets the controller's name list, the starting type and BuManageMode, and
            // the using block disposes it on every return path.
            using (var dialog = new TORMETO.Acc.UIParts.Dialogs.AccInTranSettingsDialog(this.Controller.InTranNameList, inTranType, BuManageMode))
            {
                // Only the temp account case changes the title. isTemkKmk defaults to true, so a
                // call for the allocation source takes this title unless it passes false.
                if (isTemkKmk)
                {
                    dialog.Text = "仮科目内部取引区分の設定";
                }

                dialog.VisibleCheckBox = true;
                // Cancel returns before any row or controller value changes, and BeginChanged is
                // not called.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // ReflectAll applies the type to every row with a nonzero MgrId, plus the row the
                // dialog was opened from when it is not the allocation source. For example, with
                // MgrIds 5, 0, 7 and row 1, all three rows change; called for the allocation
                // source, only rows 0 and 2 change.
                if (dialog.ReflectAll)
                {
                    if (isTemkKmk)
                    {
                        // Temp account rows are only written when business units are managed and
                        // temp accounts are in use. Outside that case, SetInTranType would reset
                        // them to None anyway.
                        if (this.Controller.Comp.BuManageMode != BuManageMode.NotManage && this.Controller.AllocationTempKmkUseMode == AllocationTempKmkUseMode.Use)
                        {
                            for (int i = 0; i < m_DataList.Count; i++)
                            {
                                if (m_DataList[i].MgrId != 0 || (!isAllocationSource && row == i))
                                {
                                    // setSameInTran is false in bulk mode because each row gets
                                    // the selected type directly.
                                    this.SetInTranType(i, isTemkKmk, dialog.SelectedInTranType, false);
                                }
                            }
                        }

                        // The allocation source value is stored for temp accounts even when the
                        // condition above skipped the rows.
                        this.Controller.SetAllocationSourceInTranType(dialog.SelectedInTranType);
                    }
                    else
                    {
                        for (int i = 0; i < m_DataList.Count; i++)
                        {
                            if (m_DataList[i].MgrId != 0 || (!isAllocationSource && row == i))
                            {
                                this.SetInTranType(i, isTemkKmk, dialog.SelectedInTranType, false);
                            }
                        }
                    }
                    // Bulk updates refresh TableAllocation once at the end. The single-row path at
                    // the bottom relies on SetCellValue alone.
                    this.TableAllocation.RefreshCellValues();
                }
                else if(isAllocationSource)
                {
                    // For the allocation source without ReflectAll, only the controller value
                    // changes and no destination row is touched.
                    this.Controller.SetAllocationSourceInTranType(dialog.SelectedInTranType);
                    this.TableAllocation.RefreshCellValues();
                }
                else
                {
                    // A single-row edit passes setSameInTran true, so a temp account change can
                    // spread through SetSameInTran.
                    this.SetInTranType(row, isTemkKmk, dialog.SelectedInTranType, true);
                }

                // Reached on every OK path, whichever branch ran.
                this.Controller.BeginChanged();
            }
        }

        /// <summary>
        /// 仕訳種類情報を更新します。
        /// </summary>
        private void UpdateLabelIcon(int row)
        {
            // The Label cell takes a zero-based index one below LabelId, so LabelId 1 shows index
            // 0 and LabelId 3 shows index 2.
            this.SetCellValue(row, "Label", m_DataList[row].LabelId - 1);
        }

        private void SetInTranType(int row, bool isTempKmk, TORMETO.Acc.BusinessEntity.InTranType type, bool setSameInTran)
        {
            // Rows outside 0..Count-1 are ignored without error, negative ones included.
            if (row < 0 || m_DataList.Count <= row)
            {
                return;
            }

            if (isTempKmk)
            {
                // This is the same condition the dialog uses. When it fails, the row's temp type
                // is forced to None and its cell cleared, whatever type was passed.
                if (this.Controller.Comp.BuManageMode != BuManageMode.NotManage && this.Controller.AllocationTempKmkUseMode == AllocationTempKmkUseMode.Use)
                {
                    m_DataList[row].TempKmkInTranType = type;
                    // The temp account cell shows text from GetTempKmkInTranText. The normal cell
                    // at the bottom gets an image index from JournalCommonTools instead.
                    this.SetCellValue(row, "TempKmkInTranName", this.GetTempKmkInTranText(type));

                    if (setSameInTran)
                    {
                        // Only single-row edits pass true here. Bulk edits set every row
                        // themselves.
                        this.SetSameInTran(row, type);
                    }
                }
                else
                {
                    m_DataList[row].TempKmkInTranType = InTranType.None;
                    this.SetCellValue(row, "TempKmkInTranName", string.Empty);
                }
            }
            else
            {
                // The normal internal transaction type is stored with no business unit or temp
                // account check.
                m_DataList[row].InTranType = type;
                this.SetCellValue(row, "InTranName", JournalCommonTools.GetInTranImageIndex(type));
            }
        }

        #endregion


        /// <summary>
        /// 仕訳入力の初期値を生成して返します。
        /// </summary>
        /// <returns>仕訳入力行データ</returns>
        private BEInputSlipAllocationData CreateInitialData()
        {
            // A new row starts with LineType.Rounding and every other property at its default.
            return new BEInputSlipAllocationData()
            {
                // 初期行だから丸め
                LineType = LineType.Rounding
            };
        }

        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        public void InitializeControls()
        {
            // The A280 branch hides the direct-input panel, relabels the batch controls and
            // removes the condition and journal copy commands from every menu and bar.
            if (this.ProgramId == CustomProgramId.A280)
            {
                // 直接入力部分は非表示
                this.PanelConditionDirect.Visible = false;

                // The business unit box gets the normal window background color.
                this.LabeledTextBoxBu.TextBackColor = SystemColors.Window;

                // Without business unit management, the box holds a single line with the
                // accounting term. Otherwise it uses the business term. InitializeAllocationSource
                // may relabel it later, depending on the source account.
                if (this.Controller.Comp.BuManageMode == BuManageMode.NotManage)
                {
                    this.LabeledTextBoxBu.MaxLine = 1;
                    this.LabeledTextBoxBu.LabelText = TextTool.GetAllocationSourceText(TermTool.会計);
                }
                else
                {
                    this.LabeledTextBoxBu.LabelText = TextTool.GetAllocationSourceText(TermTool.事業_区分抜き);
                }

                // メニュー
                this.EditMenu.DropDownItems.Remove(this.EditMenuItemCalcCondition);
                // Menu, toolbar, function bar and context menu each drop the same commands, so
                // every entry point loses them.
                this.EditMenu.DropDownItems.Remove(this.EditMenuItemJournalCopy);
                this.SettingMenu.DropDownItems.Remove(this.SettingMenuItemIniBuSetting);

                this.EditMenuItemResultSetting.Text = "配賦基準の変更(&K)...";
                this.SettingMenuItemIsAutoShowAllocationSetting.Text = "配賦内容の一括設定自動表示(&D)";

                // ツールバー
                this.ToolStrip.Items.Remove(this.ToolStripButtonAllocationCondition);
                this.ToolStrip.Items.Remove(this.ToolStripButtonJournalCopy);

                this.ToolStripButtonBatchSetting.Text = "一括設定";
                this.ToolStripButtonResultSetting.Text = "基準変更";

                // ファンクションバー
                this.FunctionBar.Commands.Remove(this.FunctionCommandCondition);
                this.FunctionBar.Commands.Remove(this.FunctionCommandJournalCopy);

                this.FunctionCommandBatchSetting.Text = "一括設定";
                this.FunctionCommandResultSetting.Text = "基準変更";

                // 右クリック
                this.ContextMenuStripMain.Items.Remove(this.ContextMenuItemAllocationCondition);
                this.ContextMenuItemResultSetting.Text = "配賦基準の変更(&K)...";

                // 事業管理なしの場合はその他の表示を非表示化
                if (BuManageMode == BuManageMode.NotManage)
                {
                    this.LabelOther.Visible = false;
                    // The batch panel shrinks by the hidden label's height so no empty gap is
                    // left.
                    this.PanelConditionBatch.Height -= this.LabelOther.Height;
                }
            }
            else if (this.ProgramId == CustomProgramId.N220)
            {
                // The N220 branch hides the batch panel and the business unit box and relabels its
                // commands for direct input.
                this.PanelConditionBatch.Visible = false;

                this.LabeledTextBoxBu.Visible = false;
                // Margin is a struct, so it is copied, changed and assigned back. Changing the
                // property's copy in place would have no effect.
                var margin = this.LabeledLabelResultSetting.Margin;
                margin.Bottom = 5;
                this.LabeledLabelResultSetting.Margin = margin;

                this.EditMenuItemMaster.Text = "配賦基準の登録(&J)...";
                this.EditMenuItemBatchSetting.Text = "配賦先設定(&L)...";

                this.EditMenu.DropDownItems.Remove(this.EditMenuItemChangeJournalNumber);
                this.SettingMenu.DropDownItems.Remove(this.SettingMenuItemSelectKmk);
                this.SettingMenu.DropDownItems.Remove(this.ToolStripSeparator13);
                // The initial business unit setting item is removed without business unit
                // management. Otherwise its text is built with the business term.
                if (BuManageMode == BuManageMode.NotManage)
                {
                    this.SettingMenu.DropDownItems.Remove(this.SettingMenuItemIniBuSetting);
                }
                else
                {
                    this.SettingMenuItemIniBuSetting.Text = string.Format("入力{0}の初期値設定(&I)...", TermTool.事業);
                }

                this.ToolStripButtonPattern.Text = "配賦基準";

                this.FunctionBar.Commands.Remove(this.FunctionCommandSelectTargetKmk);

                if (BuManageMode == BuManageMode.NotManage)
                {
                    this.LabelOther.Visible = false;
                    this.FlowLayoutPanelAllocationSource.Visible = false;
                    // Without business unit management, the source panel is hidden and the direct
                    // panel shrinks by its height.
                    this.PanelConditionDirect.Height -= this.FlowLayoutPanelAllocationSource.Height;

                }
                else
                {
                    // Otherwise the source panel shrinks by LabelOther's Top offset, and
                    // SetTopBlank is called with 0 for LabelOther.
                    this.FlowLayoutPanelAllocationSource.Height -= this.LabelOther.Top;
                    this.FlowLayoutPanelAllocationSource.SetTopBlank(this.LabelOther, 0);
                }
            }

            // サイプレスでは、担当コード一括設定を非表示にする
            if (ApplicationConfig.AppId == ApplicationId.Psc20)
            {
                // When ApplicationConfig.AppId is Psc20, this removes the item for both programs,
                // after the program-specific setup.
                this.SettingMenu.DropDownItems.Remove(this.SettingMenuItemChangeBuGroup);
            }

            // 配賦配分
            // 仕訳種別
            this.SetJournalClass(JournalClass.Normal);

            // 仕訳番号法
            if (this.Controller.Comp.JournalNumberMode == JournalNumberMode.NotUse)
            {
                // When journal numbers are not used, the number box is hidden and the flow breaks
                // before the date control.
                this.LabeledTextBoxDenpNum.Visible = false;
                this.FlowLayoutPanelInput.SetFlowBreak(this.LabeledDate, true); // 日付の前で折り返す
            }

            // 表の初期化
            this.InitializeTable();
        }

        public void ClearDataListDictionary()
        {
            // Removes every key-to-row-list entry, so later lookups by key find nothing until
            // AddDatListDictionaryKey runs again.
            this.DisplayEntityDictionary.Clear();
        }

        public void AddDatListDictionaryKey(AllocationKmkUniqueKey key, List<BEInputSlipAllocationData> dataList)
        {
            // The stored list is the same instance that GetDataListReference returns and that
            // UpdateInputAllocationDataByMasters changes in place.
            this.DisplayEntityDictionary.Add(key, dataList);
        }

        public void RemoveDatListDictionaryKey(AllocationKmkUniqueKey key)
        {
            this.DisplayEntityDictionary.Remove(key);
        }

        public List<BEInputSlipAllocationData> UpdateInputAllocationDataByMasters(AllocationKmkUniqueKey key)
        {
            // An unknown key gives a new empty list, and that list is not added to the dictionary.
            if(DisplayEntityDictionary.ContainsKey(key) == false)
            {
                return new List<BEInputSlipAllocationData>();
            }

            var dataList = DisplayEntityDictionary[key];
            // Removes, in place, the rows whose MgrId no longer resolves through GetMgr(...,
            // true), so the dictionary entry shrinks as well.
            dataList.RemoveAll(target =>
            {
                return this.Controller.JournalMasters.GetMgr(target.MgrId, true) == null;
            });

            foreach (var data in dataList)
            {
                // Each remaining row is then refreshed from the masters by the controller, and the
                // same list instance is returned.
                this.Controller.UpdateInputAllocationDataByMasters(data);
            }

            return dataList;
        }

        public void InitializeTabControl(List<AllocationKmkUniqueKey> allocationKmkUniqueKeyList)
        {
            try
            {
                // The flag stays true while tabs are rebuilt. The finally block resets it on the
                // early returns and on an exception too.
                this.m_TabPageInitializing = true;

                // 入力モード
                if (this.ProgramId == CustomProgramId.N220)
                {
                    this.InitializeTabControl_Direct(allocationKmkUniqueKeyList);
                    return;
                }

                if (this.ProgramId == CustomProgramId.A280)
                {
                    this.InitializeTabControl_Batch(allocationKmkUniqueKeyList);
                    return;
                }

                // Any other ProgramId gets one tab with an empty key that hosts PanelTabPage.
                this.TabControl.TabPages.Clear();
                var tabPage = this.CreateTabPage(new AllocationKmkUniqueKey());
                this.TabControl.TabPages.Add(tabPage);
                tabPage.Controls.Add(this.PanelTabPage);
            }
            finally
            {
                this.m_TabPageInitializing = false;
            }
        }

        /// <summary>
        /// 画面タブページを生成します。
        /// </summary>
        /// <param name="key">配賦基準と対象科目のキー</param>
        /// <returns>入力画面タブページ</returns>
        private TabPage CreateTabPage(AllocationKmkUniqueKey key)
        {
            // Location and padding are scaled for the screen DPI. Tag holds the key, which is
            // later read back to tell the controller which tab is selected.
            return new TabPage()
            {
                Location = new System.Drawing.Point(ControlTool.GetPixelByDpi(4), ControlTool.GetPixelByDpi(22)),
                Padding = new System.Windows.Forms.Padding(ControlTool.GetPixelByDpi(3)),
                UseVisualStyleBackColor = true,
                Tag = key
            };
        }

        /// <summary>
        /// 画面表示用のデータリストから仕訳入力画面のタブページを構築します。
        /// </summary>
        /// <param name="allocationKmkUniqueKeyList">画面表示用のデータリスト</param>
        private void InitializeTabControl_Direct(List<AllocationKmkUniqueKey> allocationKmkUniqueKeyList)
        {
            // 配賦元がなかったり、科目が配賦元に存在しない場合は初期化
            if (allocationKmkUniqueKeyList == null || allocationKmkUniqueKeyList.Count == 0)
            {
                // N220 keeps the existing first tab instead of rebuilding. An empty or null list
                // resets its text and gives it an empty key.
                this.TabControl.TabPages[0].Text = string.Empty;
                this.TabControl.TabPages[0].Tag = new AllocationKmkUniqueKey();
                return;
            }

            // Only the first key is used. Any further keys in the list get no tab.
            this.TabControl.TabPages[0].Tag = allocationKmkUniqueKeyList[0];
        }

        /// <summary>
        /// 画面表示用のデータリストから仕訳入力画面のタブページを構築します。
        /// </summary>
        /// <param name="allocationKmkUniqueKeyList">画面表示用のデータリスト</param>
        private void InitializeTabControl_Batch(List<AllocationKmkUniqueKey> allocationKmkUniqueKeyList)
        {
            // A280 rebuilds every tab. With no keys, it falls back to one empty-key tab hosting
            // PanelTabPage.
            this.TabControl.TabPages.Clear();

            if (allocationKmkUniqueKeyList == null || allocationKmkUniqueKeyList.Count == 0)
            {
                var tabPage = this.CreateTabPage(new AllocationKmkUniqueKey());
                this.TabControl.TabPages.Add(tabPage);
                tabPage.Controls.Add(this.PanelTabPage);
                return;
            }

            var tabPageList = new List<TabPage>();
            TabPage selectedTabPage = null;

            allocationKmkUniqueKeyList.ForEach(key =>
            {
                // Keys with KmkId 0 get no tab. Each other key's tab is titled with the
                // controller's source text.
                if (key.KmkId != 0)
                {
                    var tabPage = this.CreateTabPage(key);
                    tabPage.Text = this.Controller.CreateAllocationSourceText(key);

                    tabPageList.Add(tabPage);
                    if (this.Controller.SelectedAllocationKmkUniqueKey == key)
                    {
                        selectedTabPage = tabPage;
                    }
                }
            });

            // Pages are added in one call after all are built.
            this.TabControl.TabPages.AddRange(tabPageList.ToArray());
            // One PanelTabPage is shared, so only the chosen tab hosts it. If the controller's
            // selected key matched no tab, the first tab is chosen and the controller is told its
            // key, keeping both in agreement.
            if (selectedTabPage != null)
            {
                selectedTabPage.Controls.Add(this.PanelTabPage);
                this.TabControl.SelectTab(selectedTabPage);
            }
            else
            {
                this.TabControl.TabPages[0].Controls.Add(this.PanelTabPage);
                this.TabControl.SelectTab(0);
                this.Controller.ChangeSelectedAllocationKmkUniqueKey((AllocationKmkUniqueKey)this.TabControl.SelectedTab.Tag);
            }
        }

        /// <summary>
        /// 配賦元を初期化します。
        /// </summary>
        private void InitializeAllocationSource(bool tabChanged = false)
        {
            // The master found for the source MgrId feeds the A280 text box or the N220 label
            // below. A null result shows as empty text.
            var mgr = this.Controller.JournalMasters.GetMgr(this.Controller.GetAllocationSourceMgrId(), false);
            if (this.ProgramId == CustomProgramId.A280)
            {
                // The period label is only written on a full initialization, not on a tab change.
                // Dates use the Western or the Japanese era format, according to KoyomiMode.
                if (!tabChanged)
                {
                    // 対象期間
                    this.LabeledLabelTerm.NameText =
                        this.Controller.Comp.KoyomiMode == TORMETO.BaseFramework.KoyomiMode.西暦 ?
                        this.Controller.CalcCondition.FromDate.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日") :
                        this.Controller.CalcCondition.FromDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
                    this.LabeledLabelTerm.NameText +=
                         " ～ " +
                        (this.Controller.Comp.KoyomiMode == TORMETO.BaseFramework.KoyomiMode.西暦 ?
                        this.Controller.CalcCondition.ToDate.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日") :
                        this.Controller.CalcCondition.ToDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日"));
                }

                // 配賦科目
                var sb = new StringBuilder();
                var maxLength = 0;

                // 会計
                var drConvertText = 3;
                var text = CreateLabelText(mgr, drConvertText);
                maxLength = StringTool.GetStringLength(text);
                sb.Append(text);

                // 事業(取引)
                var kmk = this.Controller.JournalMasters.GetKmk(this.Controller.GetAllocationSourceKmkId(), false);
                if (kmk != null)
                {
                    // In PLKmk mode a balance sheet source account keeps the accounting term and
                    // adds no business unit line. Any other managed mode relabels the box and adds
                    // a second line with the code padded to BuCodeLength.
                    if (this.Controller.Comp.BuManageMode == BuManageMode.PLKmk && kmk.IsBS(this.Controller.Comp.ProductType))
                    {
                        this.LabeledTextBoxBu.LabelText = TextTool.GetAllocationSourceText(TermTool.会計);
                    }
                    else if (this.Controller.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        this.LabeledTextBoxBu.LabelText = TextTool.GetAllocationSourceText(TermTool.事業_区分抜き);

                        sb.AppendLine();

                        // 事業コード抜き
                        var bu = this.Controller.JournalMasters.GetBu(this.Controller.GetAllocationSourceBuId(), false);
                        text = CreateLabelText(bu, this.Controller.Comp.BuCodeLength);

                        sb.Append(text);
                        maxLength = Math.Max(maxLength, StringTool.GetStringLength(text));
                    }
                }

                // The box width is the longer line plus 2. For example, lines of length 10 and 14
                // give 16.
                this.LabeledTextBoxBu.MaxTextLength = maxLength + 2;
                this.LabeledTextBoxBu.Text = sb.ToString();
            }
            else if (this.ProgramId == CustomProgramId.N220)
            {
                // N220 shows the master's name, or empty text when it was not found, and then
                // fills the source rows.
                this.LabeledLabelMgr.NameText = mgr != null ? mgr.Name : string.Empty;
                this.SetViewAllocationSourceRows();
            }

            // The tax mode header and LabelOther are only refreshed on a full initialization.
            // LabelOther is skipped without business unit management.
            if (!tabChanged)
            {
                this.SetTaxCalcMode();
                if (this.BuManageMode != BuManageMode.NotManage)
                {
                    this.LabelOther.NameText = this.Controller.GetAllocationSourceOtherText();
                }
            }
            var allocationBasis = this.Controller.GetAllocationSourceAllocationBasis();
            // With no allocation basis, the label shows "指定なし" instead of code and name.
            this.LabeledLabelAllocationBasis.NameText = allocationBasis != null ? string.Format("{0} {1}", allocationBasis.Code, allocationBasis.Name) : "指定なし";
            var resultSettingText = this.Controller.GetResultSettingText();
            this.LabeledLabelResultSetting.NameText = resultSettingText;

            // 名称の長い方に合わせる
            this.LabeledLabelResultSetting.NameTextLength = Math.Max(this.LabeledLabelAllocationBasis.NameTextLength, StringTool.GetStringLength(resultSettingText) + 2);
        }

        /// <summary>
        /// Gives empty text for null. Otherwise the code is padded on the right to the given width,
        /// followed by a space and the name.
        /// </summary>
        private string CreateLabelText<T>(T entity, int maxKmkCodeLength) where T : IMasterCodeAndName
        {
            if (entity == null)
            {
                return string.Empty;
            }
            var code = StringTool.PadRightSpace(entity.Code, maxKmkCodeLength);
            return string.Format("{0} {1}", code, entity.Name);
        }

        /// <summary>
        /// 選択している配賦元区分の入力用データを返します。
        /// </summary>
        public List<BEInputSlipAllocationData> GetDataList()
        {
            // Uses the key the controller currently has selected.
            return this.GetDataList(this.Controller.SelectedAllocationKmkUniqueKey);
        }

        /// <summary>
        /// 選択している配賦元配賦基準の入力用データを返します。
        /// </summary>
        /// <param name="key">配賦基準キー</param>
        public List<BEInputSlipAllocationData> GetDataList(AllocationKmkUniqueKey key)
        {
            // Pending input is settled first. Each row is then cloned, so the caller's edits do
            // not reach the displayed rows.
            this.SettleInputtingData();

            var dataList = this.DisplayEntityDictionary[key];

            return dataList.ConvertAll(data => data.Clone());
        }

        /// <summary>
        /// 選択している配賦元配賦基準の入力用データを返します。
        /// </summary>
        /// <param name="key">配賦基準キー</param>
        public List<BEInputSlipAllocationData> GetDataListReference(AllocationKmkUniqueKey key)
        {
            this.SettleInputtingData();
            // Unlike GetDataList, this returns the live list, so the caller's changes affect what
            // the form holds.
            return this.DisplayEntityDictionary[key];
        }

        private void SettleInputtingData()
        {
            // 入力中のデータを解決
            if (this.TableAllocationDestination.ContainsFocus)
            {
                this.TableAllocationDestination.ValidateInputCellValue();

                if (this.TableAllocationDestination.IsInsertingRow)
                {
                    var mgrId = this.GetMgrId(this.TableAllocationDestination.InsertRowIndex);
                    if (this.Controller.JournalMasters.GetMgr(mgrId, false) == null)
                    {
                        this.TableAllocationDestination.RollbackInsertRow();
                        return;
                    }

                    this.CommitInsetRow();
                }
            }
        }

        /// <summary>
        /// 指定した行の消費税額の値を変更可能かどうかを返します。
        /// </summary>
        private bool IsTaxMoneyCellEnabled(int row)
        {
            // Checks run in order and the first failing one returns false. For example, with
            // editing allowed but a source tax amount of 0, the cell is locked no matter what the
            // row holds.
            if (!this.Controller.RefAndInputSetting.CanEditTaxMoney)
            {
                return false;
            }

            // 配賦元の消費税計算方法が「税計算しない」はセル編集不可
            if (this.Controller.GetAllocationSourceTaxMoney() == 0)
            {
                return false;
            }

            // 配賦先の金額が 0 は編集不可
            if (this.GetMoney(row) == 0)
            {
                return false;
            }

            // 消費税科目は編集不可
            if (JournalCommonTools.IsConsumptionTaxKmk(this.Controller.JournalMasters.GetKmk(this.GetKmkId(row), true)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 指定した行の配賦先の事業が配賦元の事業と一致するか判定して、一致する場合は1にするか
        /// 下記の文言をinfolineに表示させます。
        /// 本配賦先の事業は配賦基準の事業と
        /// 同じ為1になります。
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool IsMatchBuEnabled(int row)
        {
            //事業（取引）単位管理以外は、強制1なので、この機能自体を出さない。
            if (this.Controller.Comp.BuManageMode == BuManageMode.NotManage)
            {
                return false;
            }
            var mgrId = this.GetMgrId(row);
            var buId = this.GetBuId(row, true);

            if (mgrId == 0 || buId == 0)
            {
                return false;
            }

            // 仮科目未使用な場合は無視
            if (this.Controller.AllocationTempKmkUseMode == AllocationTempKmkUseMode.Use && mgrId == this.Controller.GetAllocationSourceMgrId())
            {
                return false;
            }

            return true;
        }


        private string GetTaxCalcModeText()
        {
            // Returns "(" for tax-included, ">" for tax-excluded, and empty text for every other
            // mode.
            var taxCalcMode = this.Controller.GetAllocationSourceTaxCalcMode();
            switch (taxCalcMode)
            {
                case TaxCalcMode.内税自動計算:
                    return "(";
                case TaxCalcMode.外税自動計算:
                    return ">";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 計算の内訳の「税計算 : 」を変更します。
        /// </summary>
        private void SetTaxCalcMode()
        {
            if (this.ProgramId == CustomProgramId.N220)
            {
                this.SetTaxCalcMode(DrCrMode.Dr);
                this.SetTaxCalcMode(DrCrMode.Cr);
            }
            else if (this.ProgramId == CustomProgramId.A280)
            {
                // A280 writes one header to the last row of CalculateInfo_Batch. A mode not listed
                // leaves that row unchanged.
                var taxCalcMode = this.Controller.GetAllocationSourceTaxCalcMode();

                var row = this.CalculateInfo_Batch.DataRowCount - 1;
                var headerText = "【 {0} 】";
                switch (taxCalcMode)
                {
                    case TaxCalcMode.内税自動計算:
                        this.CalculateInfo_Batch.SetText(row, string.Format(headerText, "内税自動計算"));
                        break;
                    case TaxCalcMode.税計算しない:
                        this.CalculateInfo_Batch.SetText(row, string.Format(headerText, "税計算しない"));
                        break;
                    case TaxCalcMode.外税自動計算:
                        this.CalculateInfo_Batch.SetText(row, string.Format(headerText, "外税自動計算"));
                        break;
                    default:
                        break;
                }
            }
        }

        private void SetTaxCalcMode(DrCrMode drCr)
        {
            var taxCalcMode = this.Controller.GetAllocationSourceTaxCalcMode(drCr);

            // The debit header goes to the second-to-last row and the credit header to the last.
            // For example, DataRowCount 4 puts debit on row 2 and credit on row 3.
            var row = this.CalculateInfo_Direct.DataRowCount - (drCr == DrCrMode.Dr ? 2 : 1);
            var headerText = drCr == DrCrMode.Dr ? "【 借方 : {0} 】" : "【 貸方 : {0} 】";
            switch (taxCalcMode)
            {
                case TaxCalcMode.内税自動計算:
                    this.CalculateInfo_Direct.SetText(row, string.Format(headerText, "内税自動計算"));
                    break;
                case TaxCalcMode.税計算しない:
                    this.CalculateInfo_Direct.SetText(row, string.Format(headerText, "税計算しない"));
                    break;
                case TaxCalcMode.外税自動計算:
                    this.CalculateInfo_Direct.SetText(row, string.Format(headerText, "外税自動計算"));
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        ///　配賦元情報コントロールの値をクリアします。
        /// </summary>
        public void ClearAllocationSource()
        {
            // N220 clears the master label, the electronic document link and the source rows, then
            // writes blank debit and credit headers padded with full-width spaces. They start at
            // row 0 for Psc20 and row 1 otherwise.
            if (this.ProgramId == CustomProgramId.N220)
            {
                this.LabeledLabelMgr.NameText = string.Empty;
                this.Controller.RefreshEDocLink();
                this.ViewAllocationSource.ClearCellValues();
                var startRow = TORMETO.Acc.BusinessEntity.ApplicationConfig.AppId == ApplicationId.Psc20 ? 0 : 1;
                this.CalculateInfo.SetText(startRow++, string.Format("【 借方 : {0} 】", "　　　　　　"));
                this.CalculateInfo.SetText(startRow, string.Format("【 貸方 : {0} 】", "　　　　　　"));
            }
            else if (this.ProgramId == CustomProgramId.A280)
            {
                // A280 clears the period and business unit text and writes one blank header at the
                // same start row.
                this.LabeledLabelTerm.NameText = string.Empty;
                this.LabeledTextBoxBu.Text = string.Empty;
                var startRow = TORMETO.Acc.BusinessEntity.ApplicationConfig.AppId == ApplicationId.Psc20 ? 0 : 1;
                this.CalculateInfo.SetText(startRow++, string.Format("【 {0} 】", "　　　　　　"));
            }

            if (this.BuManageMode != BuManageMode.NotManage)
            {
                this.LabelOther.NameText = string.Empty;
            }

            // Every program clears the basis, result and journal number fields, whichever branch
            // ran.
            this.LabeledLabelAllocationBasis.NameText = string.Empty;
            this.LabeledLabelResultSetting.NameText = string.Empty;
            this.LabeledTextBoxDenpNum.Text = string.Empty;
        }

        /// <summary>
        /// 配賦先セルの入力可否を指定可能な値に変更します。
        /// </summary>
        /// <param name="enabled">入力可能なら True | 入力不可なら False</param>
        public void ChangeInputControlEnabled(bool enabled)
        {
            // まずは全部変更
            this.SuspendLayout();

            // Every cell of the destination table follows the flag, and so do tab stops and
            // last-row insertion.
            foreach (TormetoColumn columnOjbect in this.TableAllocationDestination.BodyColumns)
            {
                foreach (TormetoCell cellObject in columnOjbect.Cells)
                {
                    cellObject.Enabled = enabled;
                }
            }
            this.TableAllocationDestination.TabStop = enabled;
            this.TableAllocationDestination.LastRowInsertMode = enabled;

            // 折り畳める行のセルの変更
            foreach (TormetoColumn columnOjbect in this.TableAllocation.BodyColumns)
            {
                // In TableAllocation only cells named RemText change. Its other cells keep their
                // state.
                foreach (TormetoCell cellObject in columnOjbect.Cells)
                {
                    if (cellObject.Name == "RemText")
                    {
                        cellObject.Enabled = enabled;
                    }
                }
            }
            this.TableAllocation.TabStop = enabled;

            // 日付と仕訳番号は ColumnObjectでできないので追加で設定
            // セル以外のコントロールも追加で設定
            this.LabeledDate.Enabled = enabled;
            this.LabeledTextBoxDenpNum.Enabled = enabled;

            // Layout stays suspended during the changes so the form lays itself out once at the
            // end.
            this.ResumeLayout(true);
            this.PerformLayout();
        }

        /// <summary>
        /// 入力前の取引にエラーはないか調べます。
        /// </summary>
        /// <param name="showMessage">レイアウトが不正な場合、メッセージを表示する設定にする</param>
        private string ValidateInputingData(bool showMessage)
        {
            // Returns the name of the first invalid cell, or empty text when there is no row being
            // entered or nothing is missing. MgrId is checked first, so a row missing both values
            // reports only "MgrCode".
            var invalid = string.Empty;
            if(this.m_InputtingData == null)
            {
                return invalid;
            }

            if (this.m_InputtingData.MgrId == 0)
            {
                invalid = "MgrCode";
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を指定してください。", TermTool.会計区分), this.ProgramName);
                }
            }
            else if (this.BuManageMode != BuManageMode.NotManage && this.m_InputtingData.BuId == 0)
            {
                invalid = "BuCode";
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を指定してください。", TermTool.事業), this.ProgramName);
                }
            }
            return invalid;
        }
    }
}
