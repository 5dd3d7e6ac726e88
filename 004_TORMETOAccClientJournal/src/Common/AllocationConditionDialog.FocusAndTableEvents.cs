/*
 * Builds the lookup dialogs and input controls of the allocation condition dialog, tracks which
 * control holds focus, and handles the entry table's cell events. InitializeRefDialogAll needs
 * m_Controller; it creates each reference dialog and then loads their data. Table events dispatch
 * on the cell name. Reference clicks go to the Show*RefDialog methods. Validation sends Dr and Cr
 * cells to the Validate*, SetMaster* and money methods, sets m_NextCellName and refreshes which
 * cells are enabled. Entering a cell can fill defaults and open a dialog automatically.
 * BackupLastFocus stores m_FocusInfo, which RestoreLastFocus later reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.ClientProxy;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.Common
{
    public partial class AllocationConditionDialog<T> : TormetoDialog where T : class, ICloneable, new()
    {
        /// <summary>
        /// 参照ダイアログ（勘定科目，補助科目，部門，決算書名称，決算書式，摘要種別，税区分，自動仕訳ラベル）の初期化処理
        /// </summary>
        void InitializeRefDialogAll()
        {
            // Without a controller nothing below runs, so none of the dialog fields are assigned
            // and InitRefDialogItem is not called.
            if (this.m_Controller == null) return;

            #region 科目残表示 参照ウィンドウ

            // Unlike the AccRefDialog instances below, the result dialog is not hooked to
            // RefDialog_VisibleChanged or RefDialog_FormClosed here. Its entities come from the
            // company, the allocation Kmk list, the Hojo list cast to BEHojoSimple, the paper
            // titles and the trial balance pattern.
            this.m_RefDialogResult = new ResultRefDialog();

            this.m_RefDialogResult.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogResult.AutoStartPosition = false;
            this.m_RefDialogResult.InitializeEntities(
                this.m_Controller.Comp,
                this.m_Controller.AllocationKmkList,
                this.m_Controller.HojoList.Cast<BEHojoSimple>(),
                this.m_Controller.PaperTitleList,
                this.m_Controller.TrialBalancePattern);

            #endregion

            #region 勘定科目，補助科目，決算書名称，決算書書式 参照ダイアログ

            // This dialog runs with EnableExtension on. Its extension settings take the company's
            // code lengths for Kmk, Hojo, Cyu and Sho.
            this.m_RefDialogEx = new AccRefDialog<BERefEntityEx>(this.m_Controller.ClientInfo);

            this.m_RefDialogEx.SortColumnType = RefColumnType.Code;

            // Every AccRefDialog built here uses manual positioning with AutoStartPosition off and
            // shares the same VisibleChanged and FormClosed handlers. Those handlers therefore
            // receive any of these dialog types as sender.
            this.m_RefDialogEx.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogEx.AutoStartPosition = false;
            this.m_RefDialogEx.VisibleChanged += new EventHandler(this.RefDialog_VisibleChanged);
            this.m_RefDialogEx.FormClosed += new FormClosedEventHandler(this.RefDialog_FormClosed);
            this.m_RefDialogEx.EnableExtension = true;
            this.m_RefDialogEx.ExtensionSetting.KmkCodeLength = this.m_Controller.Comp.KmkCodeLength;
            this.m_RefDialogEx.ExtensionSetting.HojoCodeLength = this.m_Controller.Comp.HojoCodeLength;
            this.m_RefDialogEx.ExtensionSetting.CyuCodeLength = this.m_Controller.Comp.CyuCodeLength;
            this.m_RefDialogEx.ExtensionSetting.ShoCodeLength = this.m_Controller.Comp.ShoCodeLength;
            #endregion

            #region 税区分 参照ダイアログ

            this.m_RefDialogTax = new AccRefDialog<BETaxClass>( this.m_Controller.ClientInfo );

            this.m_RefDialogTax.SortColumnType = RefColumnType.Code;

            this.m_RefDialogTax.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogTax.AutoStartPosition = false;
            this.m_RefDialogTax.VisibleChanged += new EventHandler(this.RefDialog_VisibleChanged);
            this.m_RefDialogTax.FormClosed += new FormClosedEventHandler(this.RefDialog_FormClosed);
            // The tax class dialog starts with its show-all checkbox visible, enabled and
            // unchecked. Toggling it goes to RefDialogTax_ShowAllEntityCheckedChanged.
            this.m_RefDialogTax.ShowAllEntityCheckBoxEnabled = true;
            this.m_RefDialogTax.ShowAllEntityCheckBoxVisible = true;
            this.m_RefDialogTax.ShowAllEntityCheckBoxChecked = false;
            this.m_RefDialogTax.ShowAllEntityCheckedChanged += new EventHandler<ShowAllEntityCheckedChangedEventArgs>(this.RefDialogTax_ShowAllEntityCheckedChanged);

            #endregion

            #region 部門 参照ダイアログ

            // The Bu dialog is created only when IsBuManage is true. When it is false,
            // m_RefDialogBu is not assigned in this method, so any use of it elsewhere depends on
            // the same condition.
            if (this.IsBuManage)
            {
                this.m_RefDialogBu = new AccRefDialog<BEBuEx>(this.m_Controller.ClientInfo);

                this.m_RefDialogBu.SortColumnType = RefColumnType.Code;

                this.m_RefDialogBu.StartPosition = FormStartPosition.Manual;
                this.m_RefDialogBu.AutoStartPosition = false;
                this.m_RefDialogBu.VisibleChanged += new EventHandler(this.RefDialog_VisibleChanged);
                this.m_RefDialogBu.FormClosed += new FormClosedEventHandler(this.RefDialog_FormClosed);
            }

            #endregion

            #region 摘要付随情報（摘要種別） 参照ダイアログ

            this.m_RefDialogRem = new AccRefDialog<BERem>( this.m_Controller.ClientInfo );

            this.m_RefDialogRem.SortColumnType = RefColumnType.Code;

            this.m_RefDialogRem.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogRem.AutoStartPosition = false;
            this.m_RefDialogRem.VisibleChanged += new EventHandler( RefDialog_VisibleChanged );
            this.m_RefDialogRem.FormClosed += new FormClosedEventHandler( RefDialog_FormClosed );
            // The Rem dialog handles ShowAllEntityCheckedChanged, but unlike the tax dialog its
            // checkbox properties are not set here.
            this.m_RefDialogRem.ShowAllEntityCheckedChanged += new EventHandler<ShowAllEntityCheckedChangedEventArgs>(this.RefDialogRem_ShowAllEntityCheckedChanged);

            #endregion

            #region 自動仕訳ラベル 参照ダイアログ

            this.m_RefDialogAuto = new AccRefDialog<BEAuto>(this.m_Controller.ClientInfo);

            this.m_RefDialogAuto.SortColumnType = RefColumnType.Code;

            this.m_RefDialogAuto.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogAuto.AutoStartPosition = false;
            this.m_RefDialogAuto.VisibleChanged += new EventHandler(this.RefDialog_VisibleChanged);
            this.m_RefDialogAuto.FormClosed += new FormClosedEventHandler(this.RefDialog_FormClosed);
            // The Auto dialog receives the controller's Mgr list. InitRefDialogItem runs after
            // every dialog above has been constructed, so it has to stay at the end of this
            // method.
            this.m_RefDialogAuto.MgrList = this.m_Controller.MgrList;
            #endregion

            // 参照ダイアログデータ初期化
            this.InitRefDialogItem();
        }

        /// <summary>
        /// 課税取引の計算方法選択コンボボックスにデータソースとデフォルト値を設定する
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="taxCalcMode"></param>
        void InitializeComboBoxTaxCalcMode(TormetoLabeledComboBox comboBox, TaxCalcMode taxCalcMode)
        {
            // 課税取引の計算方法選択コンボボックス
            List<TaxCalcModeDataSource> dataSources = new List<TaxCalcModeDataSource>();
            dataSources.Add(new TaxCalcModeDataSource(TaxCalcMode.NonTaxRate));
            dataSources.Add(new TaxCalcModeDataSource(TaxCalcMode.TaxInRate));
            dataSources.Add(new TaxCalcModeDataSource(TaxCalcMode.TaxOutRate));

            // The list is bound first so that the incoming taxCalcMode can be matched against one
            // of the three items (NonTaxRate, TaxInRate, TaxOutRate) as the default selection.
            comboBox.DataSource = dataSources;
            comboBox.SelectedValue = taxCalcMode;
        }

        /// <summary>
        /// コードセット設定コントロールの初期化
        /// </summary>
        /// <param name="codeSetting">コードセット設定コントロール</param>
        /// <param name="condition">仕訳検索条件</param>
        void InitializeCodeSetting(AccLabeledCodeSetting codeSetting, FindConditionEx condition)
        {
            codeSetting.MessageCaption = this.m_ProgramName;
            codeSetting.ProgramName = m_ProgramName;
            codeSetting.ClientProcess = this.m_Controller.ClientInfo;
            // BindingEntity is set before BindData with EntityToControl, which copies the
            // condition's current values into the control.
            codeSetting.BindingEntity = condition;
            codeSetting.BindData(DataBindingDirection.EntityToControl);
        }

        /// <summary>
        /// Walks the control tree recursively and collects each control that implements
        /// IAccDataBinding. It descends only into TormetoFlowLayoutPanel, TormetoPanel and every
        /// TabPage of a TabControl, whether or not that page is selected; containers of other types
        /// are not searched. A binding control that is also one of these containers is both added
        /// and searched. An empty collection yields an empty list.
        /// </summary>
        private List<Control> GetBindTargetControl(Control.ControlCollection controls)
        {
            List<Control> targetItems = new List<Control>();

            foreach (Control control in controls)
            {
                if (control is IAccDataBinding)
                {
                    targetItems.Add(control);
                }

                TormetoFlowLayoutPanel flow = control as TormetoFlowLayoutPanel;
                if (flow != null)
                {
                    targetItems.AddRange(GetBindTargetControl(flow.Controls));
                }
                TormetoPanel panel = control as TormetoPanel;
                if (panel != null)
                {
                    targetItems.AddRange(GetBindTargetControl(panel.Controls));
                }

                System.Windows.Forms.TabControl tabControl = control as System.Windows.Forms.TabControl;
                if (tabControl != null)
                {
                    foreach (TabPage page in tabControl.TabPages)
                    {
                        targetItems.AddRange(GetBindTargetControl(page.Controls));
                    }
                }
            }

            return targetItems;
        }

        /// <summary>
        /// Serves as the fallback target of RestoreLastFocus. When FirstFocusControl is not set,
        /// nothing receives focus.
        /// </summary>
        void FocusFirst()
        {
            if (this.FirstFocusControl != null)
            {
                FirstFocusControl.Focus();
            }
        }

        void BackupLastFocus()
        {
            // If no control holds focus, FocusedControl is stored as null, and RestoreLastFocus
            // then falls back to FocusFirst. For a table, this.Table's InputName is kept as well,
            // so that RestoreLastFocus can reinstate the cell through SetCellFocus.
            Control focus = this.FindFocusedControl(base.Controls);
            if (focus is TormetoTable)
            {
                m_FocusInfo = new FocusInfo()
                {
                    FocusedControl = focus,
                    IsTable = true,
                    FocusCellName = this.Table.InputName,
                };
            }
            else
            {
                m_FocusInfo = new FocusInfo()
                {
                    FocusedControl = focus,
                    IsTable = false,
                };

            }
        }

        void RestoreLastFocus()
        {
            if (m_FocusInfo == null || m_FocusInfo.FocusedControl == null)
            {
                this.FocusFirst();
                return;
            }

            // A control that has since become hidden or disabled fails CanFocus or CanSelect, and
            // focus goes to FocusFirst instead. A table entry with no saved cell name moves the
            // input frame to a point with X of 0 and the saved TableRow as Y.
            if (m_FocusInfo.FocusedControl.CanFocus && m_FocusInfo.FocusedControl.CanSelect)
            {
                if (m_FocusInfo.IsTable)
                {
                    if (!string.IsNullOrEmpty(m_FocusInfo.FocusCellName))
                    {
                        this.SetCellFocus(m_FocusInfo.FocusCellName);
                    }
                    else
                    {
                        this.Table.InputFrame = new System.Drawing.Point(0, m_FocusInfo.TableRow);
                    }
                }
                else
                {
                    m_FocusInfo.FocusedControl.Focus();
                }
            }
            else
            {
                this.FocusFirst();
            }
        }

        /// <summary>
        /// Descends into flow panels, panels, tab controls and tab pages that contain focus, and
        /// returns the first other control whose ContainsFocus is true. That control may itself be
        /// composite, such as TormetoTable, and its children are not searched. It returns null when
        /// nothing in the collection contains focus. The break also stops the search at the first
        /// container holding focus, so if none of that container's children are found, null comes
        /// back.
        /// </summary>
        Control FindFocusedControl(Control.ControlCollection controls)
        {
            Control ret = null;
            foreach (Control control in controls)
            {
                if (control.ContainsFocus)
                {
                    if (control is TormetoFlowLayoutPanel
                        || control is TormetoPanel
                        || control is System.Windows.Forms.TabControl
                        || control is TabPage)
                    {
                        ret = this.FindFocusedControl(control.Controls);
                        break;
                    }
                    else
                    {
                        ret = control;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 管理区分識別IDをコードセットから取得する
        /// </summary>
        private int GetMgrIdByCodeSet()
        {
            // Returns 0 when the Mgr code set has no selection, when the selection is not a
            // BEMgrEx, or when its Target is not a BEMgr. Zero is the same MgrId value that
            // Table_GotCellFocus treats as no Mgr chosen.
            BEMgr mgr = (this.CodeSetMgr.SelectedData as BEMgrEx)?.Target as BEMgr;
            if (mgr == null) return 0;
            return mgr.Id;
        }

        /// <summary>
        /// 科目残リストのリストビューのソーターを作成する
        /// </summary>
        private ListViewResultSorterBase CreateListViewItemSorter()
        {
            // Each of the three program classes gets its own sorter built with CallReceiver's
            // Collation. Any other value throws TormetoException, so adding an InputProgramClass
            // also needs a case here.
            switch (m_InputProgramClass)
            {
                case InputProgramClass.SimpleAllocation:
                    return new ListViewResultSorterSimple(this.m_Controller.ClientInfo.CallReceiver.Collation);
                case InputProgramClass.DirectAllocation:
                    return new ListViewResultSorterDirect(this.m_Controller.ClientInfo.CallReceiver.Collation);
                case InputProgramClass.BatchAllocation:
                    return new ListViewResultSorterBatch(this.m_Controller.ClientInfo.CallReceiver.Collation);
                default:
                    throw new TormetoException("想定外の入力プログラム区分が指定されました。");
            }
        }

        #region テーブルイベント

        /// <summary>
        /// Dr and Cr cells share one Show method and pass the cell name on. RemCode and RemText
        /// open the same Rem dialog. Only DrMoney, not CrMoney, can open the Auto dialog, and only
        /// while IsAutoRefDialogEnabled returns true. Any other cell does nothing.
        /// </summary>
        void Table_ClickRefButton(object sender, CellEventArgs args)
        {
            string cellName = args.CellName;
            if (cellName == "DrKmkCode" || cellName == "CrKmkCode")
            {
                this.ShowKmkRefDialog(cellName);
            }
            else if (cellName == "DrHojoCode" || cellName == "CrHojoCode")
            {
                this.ShowHojoRefDialog(cellName);
            }
            else if (cellName == "DrCyuCode" || cellName == "CrCyuCode")
            {
                this.ShowCyuRefDialog(cellName);
            }
            else if (cellName == "DrShoCode" || cellName == "CrShoCode")
            {
                this.ShowShoRefDialog(cellName);
            }
            else if (cellName == "DrTaxClassCode" || cellName == "CrTaxClassCode")
            {
                this.ShowTaxClassRefDialog(cellName);
            }
            else if (cellName == "DrBuCode" || cellName == "CrBuCode")
            {
                this.ShowBuRefDialog(cellName);
            }
            else if (cellName == "RemCode" || cellName == "RemText")
            {
                this.ShowRemRefDialog();
            }
            else if (cellName == "DrMoney")
            {
                if (this.IsAutoRefDialogEnabled())
                {
                    this.ShowAutoRefDialog(true);
                }
            }
        }

        void Table_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // Cleared first so that a cancelled validation, or one caused by the mouse, leaves no
            // target left over from an earlier cell.
            m_NextCellName = string.Empty;
            // KeyData is split into its key and modifier parts. Keys.Return shares its value with
            // Keys.Enter, so the Enter key counts too.
            Keys keyCode = args.KeyData & Keys.KeyCode;
            Keys modifiers = args.KeyData & Keys.Modifiers;
            string value = args.NewValue == null ? string.Empty : args.NewValue.ToString();

            bool isChanged = false;
            // Two null values count as unchanged. When both values are present, the comparison
            // relies on NewValue's Equals.
            if ((args.NewValue != null && args.CurValue == null)
                || (args.NewValue == null && args.CurValue != null)
                || (args.NewValue != null && args.CurValue != null && !args.NewValue.Equals(args.CurValue)))
            {
                isChanged = true;
            }

            // 移動方向
            bool isForward = true;
            // Forward is the default, so Up, Down and every other key keep isForward true.
            // Example: Shift+Tab yields modifiers Shift and keyCode Tab, so isForward becomes
            // false. Ctrl+Tab leaves it true, because only an exact Shift modifier is tested.
            if ((modifiers != Keys.Shift && (keyCode == Keys.Tab || keyCode == Keys.Return))
                || keyCode == Keys.Right)
            {
                isForward = true;
            }
            else if ((modifiers == Keys.Shift && (keyCode == Keys.Tab || keyCode == Keys.Return))
                || keyCode == Keys.Left)
            {
                isForward = false;
            }

            bool isValid = true;
            string cellName = args.CellName;
            DrCrMode drCrMode = this.GetDrCrMode(cellName);

            if (!isChanged)
            {
                // An empty Hojo, Cyu or Sho cell is validated even when unchanged, as long as the
                // user moves forward with a key. A backward or mouse move skips this.
                if (string.IsNullOrEmpty(value) && args.Cause == ValidatingCause.Key && isForward)
                {
                    if (cellName == "DrHojoCode" || cellName == "CrHojoCode")
                    {
                        isValid = this.ValidateHojo(cellName, value);
                    }
                    else if (cellName == "DrCyuCode" || cellName == "CrCyuCode")
                    {
                        isValid = this.ValidateCyu(cellName, value);
                    }
                    else if (cellName == "DrShoCode" || cellName == "CrShoCode")
                    {
                        isValid = this.ValidateSho(cellName, value);
                    }
                }

                if (string.IsNullOrEmpty(value)
                    && (args.Cause == ValidatingCause.Key || args.Cause == ValidatingCause.Mouse))
                {
                    // An empty, unchanged Bu cell, left by key or mouse, resets that side's Bu
                    // through SetMasterBu with null.
                    if (cellName == "DrBuCode" || cellName == "CrBuCode")
                    {
                        this.SetMasterBu(drCrMode, null, true, true);
                    }
                }

                // Fills defaults for an unchanged Kmk cell. If the side has no Hojo and the Kmk
                // has exactly one Hojo or one Cyu, the first entry of GetHojoListByKmkId is set.
                // Otherwise, when the set Hojo has exactly one Sho and no Sho is chosen yet, that
                // Sho is set.
                if (cellName == "DrKmkCode" || cellName == "CrKmkCode")
                {
                    BEKmk drKmk = this.AllocationMasters.GetKmk(this.GetKmkId(DrCrMode.Dr), false);
                    BEKmk crKmk = this.AllocationMasters.GetKmk(this.GetKmkId(DrCrMode.Cr), false);
                    BEKmk kmk = drCrMode == DrCrMode.Dr ? drKmk : crKmk;
                    if (kmk != null)
                    {
                        BEHojo hojo = this.AllocationMasters.GetHojo(this.GetHojoId(drCrMode));
                        if (hojo == null && (kmk.HojoCount == 1 || kmk.CyuCount == 1))
                        {
                            hojo = this.AllocationMasters.GetHojoListByKmkId(kmk.Id)[0];
                            this.SetMasterHojo(drCrMode, hojo, true);
                        }
                        else if (hojo != null && hojo.ShoCount == 1 && this.GetShoId(drCrMode) == 0)
                        {
                            List<BEHojo> shoList = this.AllocationMasters.GetShoListByCyuId(hojo.Id);
                            this.SetMasterSho(drCrMode, shoList[0]);
                        }
                    }

                    // The mismatch message is only informational: isValid stays true, so the move
                    // still goes ahead. In this branch it appears only on a forward key move.
                    if (args.Cause == ValidatingCause.Key && isForward
                        && !JournalCommonTools.CheckInputJournal(drKmk, crKmk))
                    {
                        TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", m_ProgramName);
                    }
                }
                else if (cellName == "DrCyuCode" || cellName == "CrCyuCode")
                {
                    // An unchanged Cyu cell gets the same single-Sho fill as the Kmk branch.
                    BEHojo cyu = this.AllocationMasters.GetHojo(this.GetHojoId(drCrMode));
                    if (cyu != null && cyu.ShoCount == 1 && this.GetShoId(drCrMode) == 0)
                    {
                        List<BEHojo> shoList = this.AllocationMasters.GetShoListByCyuId(cyu.Id);
                        this.SetMasterSho(drCrMode, shoList[0]);
                    }
                }
            }
            else if (cellName == "DrKmkCode" || cellName == "CrKmkCode")
            {
                isValid = this.ValidateKmk(cellName, value);
                // Unlike the unchanged branch, this journal check runs on any forward move,
                // including a mouse cause, because only isForward is tested.
                if (isForward)
                {
                    BEKmk drKmk = this.AllocationMasters.GetKmk(this.GetKmkId(DrCrMode.Dr), false);
                    BEKmk crKmk = this.AllocationMasters.GetKmk(this.GetKmkId(DrCrMode.Cr), false);
                    if (!JournalCommonTools.CheckInputJournal(drKmk, crKmk))
                    {
                        TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", m_ProgramName);
                    }
                }
            }
            else if (cellName == "DrHojoCode" || cellName == "CrHojoCode")
            {
                isValid = this.ValidateHojo(cellName, value);
            }
            else if (cellName == "DrCyuCode" || cellName == "CrCyuCode")
            {
                isValid = this.ValidateCyu(cellName, value);
            }
            else if (cellName == "DrShoCode" || cellName == "CrShoCode")
            {
                isValid = this.ValidateSho(cellName, value);
            }
            else if (cellName == "DrTaxClassCode" || cellName == "CrTaxClassCode")
            {
                isValid = this.ValidateTaxClass(cellName, value);
            }
            else if (cellName == "DrBuCode" || cellName == "CrBuCode")
            {
                isValid = this.ValidateBu(cellName, value);
            }
            else if (cellName == "RemCode")
            {
                // RemCode always cancels and decides the move itself. A plain Tab, matched on the
                // exact KeyData, clears the code cell with no move and returns early, which skips
                // m_NextCellName and ControlCellsEnabled. Every other cause sets MoveForCancel,
                // and because isValid stays true, a next cell is still computed below.
                this.ValidateRem(value);
                args.Cancel = true;
                if (args.KeyData == Keys.Tab)
                {
                    this.Table.SetCellValue(args.Point.Y, args.CellName, string.Empty);
                    args.MoveForCancel = false;
                    return;
                }
                args.MoveForCancel = true;
            }
            else if (cellName == "RemText")
            {
                this.SetMasterRem(value, false);
            }
            else if (cellName == "DrMoney" || cellName == "CrMoney")
            {
                // TryParse leaves zero when parsing fails, so text such as "abc" sets the money to
                // 0 instead of rejecting the input. The side's tax is then recalculated from that
                // amount.
                decimal money = decimal.Zero;
                if (!string.IsNullOrEmpty(value))
                {
                    decimal.TryParse(value, out money);
                }
                this.SetMoney(drCrMode, money);
                this.CalcTax(drCrMode);
            }
            else if (cellName == "DrTaxMoney" || cellName == "CrTaxMoney")
            {
                // An edit to the tax amount keeps the side's current TaxCalcMode. Text that cannot
                // be parsed becomes zero in the same way as for money.
                decimal taxMoney = decimal.Zero;
                if (!string.IsNullOrEmpty(value))
                {
                    decimal.TryParse(value, out taxMoney);
                }
                this.SetTaxMoney(drCrMode, taxMoney, this.GetTaxCalcMode(drCrMode));
            }

            // Invalid input always cancels. A forward key move sets MoveForCancel false. A
            // backward key, a mouse cause or any other cause sets it true.
            if (!isValid)
            {
                args.Cancel = true;
                if (args.Cause == ValidatingCause.Key && isForward)
                {
                    args.MoveForCancel = false;
                }
                else
                {
                    args.MoveForCancel = true;
                }
            }

            // A next cell is computed only for key causes. Up and Down leave it empty, and every
            // other key asks GetNextFocusCellName with the direction found above.
            if (isValid || args.MoveForCancel)
            {
                if (args.Cause == ValidatingCause.Key)
                {
                    if (keyCode == Keys.Up || keyCode == Keys.Down)
                    {
                        m_NextCellName = string.Empty;
                    }
                    else
                    {
                        m_NextCellName = this.GetNextFocusCellName(cellName, isForward);
                    }
                }
            }

            // Runs after every validation except the RemCode Tab return, so the enabled state of
            // each cell reflects any master or money change made above.
            this.ControlCellsEnabled();
        }

        void Table_ValidatedCell(object sender, CellEventArgs args)
        {
            // Tax class cells are blanked in row 0 once validated. Table_GotCellFocus writes the
            // code back from the stored tax class id, so the cell holds code text only between
            // those two events.
            if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
            {
                this.Table.SetCellValue(0, args.CellName, string.Empty);
            }
        }

        void Table_GotCellFocus(object sender, CellEventArgs args)
        {
            // Entering any cell while MgrId is 0 shows a warning and sends focus to the Mgr code
            // set with its text selected. The return also skips the money fill and the automatic
            // dialogs below.
            if (m_BEInputAllocation.MgrId == 0)
            {
                TormetoMessageBox.ShowExclamation(this, JournalCommonMessage.Exclamation.GetNotSettingItemMessage(BEMgr.MasterName), m_ProgramName);
                this.CodeSetMgr.Select();
                this.CodeSetMgr.Focus();
                this.CodeSetMgr.SelectAllCodeText();
                return;
            }

            string cellName = args.CellName;
            DrCrMode drCrMode = this.GetDrCrMode(cellName);
            if (cellName == "DrTaxClassCode" || cellName == "CrTaxClassCode")
            {
                // Restores the code that Table_ValidatedCell blanked. If the id matches no tax
                // class, the cell stays empty.
                BETaxClass taxClass = this.AllocationMasters.GetTaxClass(this.GetTaxClassId(drCrMode));
                if (taxClass != null)
                {
                    this.Table.SetCellValue(0, cellName, taxClass.Code);
                }
            }
            else if (args.CellName == "CrMoney"
                && m_BEInputAllocation.CrKmkId != 0
                && m_BEInputAllocation.DrMoney != decimal.Zero
                && m_BEInputAllocation.CrMoney == decimal.Zero)
            {
                // Credit money is filled only when a Cr Kmk is set, DrMoney is nonzero and CrMoney
                // is still zero, so an existing credit amount is never overwritten. If Dr uses
                // TaxOutRate, its tax is added: DrMoney 1000 with DrTaxMoney 100 gives 1100.
                decimal money = m_BEInputAllocation.DrMoney;
                if (m_BEInputAllocation.DrTaxCalcMode == TaxCalcMode.TaxOutRate)
                {
                    money += m_BEInputAllocation.DrTaxMoney;
                }

                // A total outside these bounds is not filled, and the return also skips the
                // automatic reference dialogs below.
                if (money > 99999999999m || money < -9999999999m)
                {
                    return;
                }

                BEKmk crKmk = this.AllocationMasters.GetKmk(m_BEInputAllocation.CrKmkId, false);
                // When Cr uses TaxOutRate and its Kmk is not a consumption tax Kmk, the total is
                // treated as tax-inclusive. CalcTaxMoney runs in TaxInRate mode and its result is
                // subtracted. For example, if it yields 100 from 1100, CrMoney becomes 1000 and
                // the Cr tax 100. Without a tax class, taxMoney stays 0 and the whole total goes
                // to CrMoney. The tax is also stored in CrTaxOrgMoney.
                if (m_BEInputAllocation.CrTaxCalcMode == TaxCalcMode.TaxOutRate && !JournalCommonTools.IsConsumptionTaxKmk(crKmk))
                {
                    decimal taxMoney = decimal.Zero;
                    BETaxClass taxClass = this.AllocationMasters.GetTaxClass(m_BEInputAllocation.CrTaxClassId);
                    if (taxClass != null)
                    {
                        BEKmk kmk = this.AllocationMasters.GetKmk(this.GetKmkId(DrCrMode.Cr), false);
                        taxMoney = JournalCommonTools.CalcTaxMoney(money, taxClass, TaxCalcMode.TaxInRate, this.GetTaxRoundType(DrCrMode.Cr, kmk), this.m_Controller.Comp);
                        money -= taxMoney;
                    }
                    this.SetMoney(DrCrMode.Cr, money);
                    this.SetTaxMoney(DrCrMode.Cr, taxMoney, TaxCalcMode.TaxOutRate);
                    m_BEInputAllocation.CrTaxOrgMoney = taxMoney;
                }
                else
                {
                    // In every other case the full total goes to CrMoney, and CalcTax derives the
                    // credit tax from it.
                    this.SetMoney(DrCrMode.Cr, money);
                    this.CalcTax(DrCrMode.Cr);
                }
                this.ControlCellsEnabled();
            }

            // 参照ダイアログの自動表示
            if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
            {
                // Each lookup cell calls PerformRefClick automatically when its RefAndInputSetting
                // flag is on. This runs after the tax code and money handling above has finished.
                if (this.m_Controller.RefAndInputSetting.IsKmkRefDialogShowAuto)
                {
                    this.Table.PerformRefClick();
                }
            }
            else if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode")
            {
                if (this.m_Controller.RefAndInputSetting.IsHojoRefDialogShowAuto)
                {
                    this.Table.PerformRefClick();
                }
            }
            else if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
            {
                if (this.m_Controller.RefAndInputSetting.IsCyuKmkRefDialogShowAuto)
                {
                    this.Table.PerformRefClick();
                }
            }
            else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
            {
                if (this.m_Controller.RefAndInputSetting.IsShoKmkRefDialogShowAuto)
                {
                    this.Table.PerformRefClick();
                }
            }
            else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
            {
                if (this.m_Controller.RefAndInputSetting.IsTaxClassRefDialogShowAuto)
                {
                    this.Table.PerformRefClick();
                }
            }
            else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
            {
                if (this.m_Controller.RefAndInputSetting.IsBuRefDialogShowAuto)
                {
                    this.Table.PerformRefClick();
                }
            }
            else if (args.CellName == "RemCode")
            {
                if (this.m_Controller.RefAndInputSetting.IsRemRefDialogShowAuto)
                {
                    this.Table.PerformRefClick();
                }
            }
            else if (args.CellName == "DrMoney"
                && this.m_Controller.RefAndInputSetting.IsAutoRefDialogShowAuto
                && this.IsAutoRefDialogEnabled())
            {
                // The Auto dialog for DrMoney is posted with BeginInvoke, so it opens only after
                // this focus event returns. It passes false, where the click handler passes true.
                this.BeginInvoke(new Action<bool>(this.ShowAutoRefDialog), false);
            }
        }
        #endregion
    }
}
