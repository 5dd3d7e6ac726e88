/*
 * Builds and reads back the source-calculation part of the allocation condition dialog.
 * InitializeAllocationSourseCalc fills empty dates in CalcCondition, loads unlocked masters into
 * m_AllocationCondition.ConditionData, copies the stored condition into m_AllocationCondition and
 * binds the controls from it. ChangeControlStateSourceCalc then shows or hides controls by
 * allocation base type. RetrieveCalcCondition reverses the flow: it adjusts interdependent values,
 * reads the controls back into m_AllocationCondition and copies them into a CalcCondition, which
 * ValidateAllocationSourseCalc checks. The controls share m_AllocationCondition as their binding
 * entity, so initialization must run before retrieval.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client.BE.Serializer.Set;
using TORMETO.Acc.Client.Journal.A280;
using TORMETO.ClientTemplates;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Acc = TORMETO.Acc;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.ClientProxy;
using TORMETO.Acc.UIParts.FindParts;
using TORMETO.Acc.BusinessEntity.Find;
using TORMETO.Acc.UIParts.CalcSheetMaster;
using TORMETO.Acc.ClientProxy.Journal;
using TORMETO.Acc.ClientProxy.OutputJournal;
using TORMETO.BaseFramework.Primitive;
using TORMETO.Acc.ClTools.AccTableSetting;
using TORMETO.Acc.BusinessEntity.ImExportBE;
using TORMETO.Acc.Client.Journal.A150;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 仕訳集計計算ダイアログのクラスです。
    /// </summary>
    public partial class AllocationConditionDialog<T> : TormetoDialog where T : class, ICloneable, new()
    {
        #region 初期化処理

        /// <summary>
        /// 配賦元集計用のコントロールの初期化を行います。
        /// </summary>
        private void InitializeAllocationSourseCalc()
        {
            // 条件値を初期化
            if (CalcCondition.FromDate == IntDate.Empty)
            {
                // Empty dates fall back to the company term. A FromDate of IntDate.Empty becomes
                // Comp.StartDate and an empty ToDate becomes Comp.EndDate; a stored non-empty date
                // is kept as is.
                CalcCondition.FromDate = m_Controller.XComp.Comp.StartDate;
            }

            // Each date is tested on its own, so a stored FromDate can be paired with a defaulted
            // ToDate.
            if (CalcCondition.ToDate == IntDate.Empty)
            {
                CalcCondition.ToDate = m_Controller.XComp.Comp.EndDate;
            }

            if (CalcCondition.JournalDate == IntDate.Empty)
            {
                // The journal date has its own default, the controller's DefaultDate, not the term
                // start.
                CalcCondition.JournalDate = m_Controller.DefaultDate;
            }

            // 場所的に単独で持つべき要素
            this.LabeledDate.AccTermTo = (DateTime)m_Controller.Comp.EndDate;
            // The journal date control gets the term bounds from Comp. The calendar style is
            // Seireki only when KoyomiMode is Seireki; any other mode gives Wareki.
            this.LabeledDate.AccTermFrom = (DateTime)m_Controller.Comp.StartDate;
            this.LabeledDate.CalendarStyle = (m_Controller.Comp.KoyomiMode == KoyomiMode.Seireki) ? CalendarStyle.Seireki : CalendarStyle.Wareki;

            // A fresh ConditionData is created before the AddRange calls, so the lists start
            // empty. Adding to a reused instance would append every master a second time.
            this.m_AllocationCondition.ConditionData = new Acc.ClCommon.ConditionData();
            this.m_AllocationCondition.ConditionData.Comp = m_Controller.Comp;
            this.m_AllocationCondition.ConditionData.MonthRangeList.AddRange(m_Controller.XComp.MonthRanges);
            // Mgr and Bu masters are kept only when their lock type is None, so locked entries
            // never reach the code pickers.
            this.m_AllocationCondition.ConditionData.MgrList.AddRange(m_Controller.MgrList.FindAll((mgr => { return mgr.MgrLockType == MasterLockType.None; })));
            this.m_AllocationCondition.ConditionData.BuList.AddRange(m_Controller.BuList.FindAll((bu => { return bu.BuLockType == MasterLockType.None; })));
            // The Kmk list here comes from GetFilteredKmkList(true). The Kmk selector further down
            // gets GetFilteredKmkList() without the argument.
            this.m_AllocationCondition.ConditionData.KmkList.AddRange(this.AllocationMasters.GetFilteredKmkList(true));
            this.m_AllocationCondition.ConditionData.HojoList.AddRange(m_Controller.HojoList.FindAll((kmk => { return kmk.KmkLockType == MasterLockType.None; })));
            // A pattern or basis is listed only when all three of its lock types (Mgr, Bu, Kmk)
            // are None. RemList is copied with no filter.
            this.m_AllocationCondition.ConditionData.AllocationPatternList.AddRange(m_Controller.AllocationPatternList.FindAll((pattern => { return pattern.MgrLockType == MasterLockType.None && pattern.BuLockType == MasterLockType.None && pattern.KmkLockType == MasterLockType.None; })));
            this.m_AllocationCondition.ConditionData.AllocationBasisList.AddRange(m_Controller.AllocationBasisList.FindAll((basis => { return basis.MgrLockType == MasterLockType.None && basis.BuLockType == MasterLockType.None && basis.KmkLockType == MasterLockType.None; })));
            this.m_AllocationCondition.ConditionData.RemList.AddRange(m_Controller.RemList);

            // 配賦元計算条件
            this.m_AllocationCondition.MgrCondition.MgrId = CalcCondition.MgrId;
            // The stored source ids and options are copied into m_AllocationCondition before any
            // BindData(Write) call below reads from it. Both Mgr and Bu conditions are given
            // IsGroup false.
            this.m_AllocationCondition.MgrCondition.IsGroup = false;
            this.m_AllocationCondition.BuCondition.BuId = CalcCondition.BuId;
            this.m_AllocationCondition.BuCondition.IsGroup = false;
            this.m_AllocationCondition.RemString1 = CalcCondition.Summary;
            this.m_AllocationCondition.CalcDateFrom = CalcCondition.FromDate;
            this.m_AllocationCondition.CalcDateTo = CalcCondition.ToDate;
            this.m_AllocationCondition.JournalClassFrom = CalcCondition.JournalClassFrom;
            this.m_AllocationCondition.JournalClassTo = CalcCondition.JournalClassTo;
            this.m_AllocationCondition.AllocationBasis = CalcCondition.AllocationBasisId;

            // 期間
            this.RangeDateSettingSourseCalc.BindingEntity = this.m_AllocationCondition;
            // Write pushes entity values into the control. RetrieveCalcCondition later calls Read
            // and then takes the values from the same entity.
            this.RangeDateSettingSourseCalc.BindData(DataBindingDirection.Write);

            // 仕訳区分
            this.JournalClassSettingSourceCalc.BindingEntity = this.m_AllocationCondition;
            this.JournalClassSettingSourceCalc.BindData(DataBindingDirection.Write);
            // The journal class control is also given the date range directly, taken from the
            // entity after binding.
            this.JournalClassSettingSourceCalc.IntDateFrom = this.m_AllocationCondition.CalcDateFrom;
            this.JournalClassSettingSourceCalc.IntDateTo = this.m_AllocationCondition.CalcDateTo;

            // 配賦区分
            this.MultiRadioButtonAllocationPattern.ItemList.Clear();
            // Each radio item carries an AllocationBaseType in Tag. ChangeControlStateSourceCalc
            // casts SelectedValue back to AllocationBaseType, so the Tag values must stay of that
            // type.
            this.MultiRadioButtonAllocationPattern.ItemList.Add(new TormetoMultiRadioButton.Item() { Text = "配賦パターン指定", Tag = AllocationBaseType.Pattern, TextLength = 20 });
            this.MultiRadioButtonAllocationPattern.ItemList.Add(new TormetoMultiRadioButton.Item() { Text = "個別指定", Tag = AllocationBaseType.Individual, TextLength = 20 });
            this.MultiRadioButtonAllocationPattern.SelectedValue = this.CalcCondition.AllocationBaseType;

            // 配賦パターン
            this.CodeSetAllocationPattern.MaxCodeLength = 6;
            // The code and name length limits are set before binding, so the pattern picker shows
            // the bound value within those limits.
            this.CodeSetAllocationPattern.MaxNameLength = 42;
            this.CodeSetAllocationPattern.MessageCaption = this.m_ProgramName;
            this.CodeSetAllocationPattern.ProgramName = this.m_ProgramName;
            this.CodeSetAllocationPattern.ClientProcess = m_Controller.ClientInfo;
            this.CodeSetAllocationPattern.BindingEntity = this.m_AllocationCondition;
            this.CodeSetAllocationPattern.BindData(DataBindingDirection.Write);
            // The stored pattern id is applied after BindData, so the explicit selection is the
            // last one set on the picker.
            this.CodeSetAllocationPattern.SetSelectedData(CalcCondition.AllocationPatternId, false);

            // 配賦元会計
            if(m_Controller.Comp.BuManageMode == BuManageMode.AllKmk)
            {
                // The label and picker mode follow BuManageMode. AllKmk uses the Mgr-only picker
                // with the 会計区分 label; every other mode uses the combined MgrBu picker with the 事業
                // label.
                this.LabeledCodeSettingMgrBuSourceCalc.LabelText = string.Format("配賦元{0}", TermTool.会計区分);
                this.LabeledCodeSettingMgrBuSourceCalc.CodeSetPattern = CodeSetPattern.Mgr;
            }
            else
            {
                this.LabeledCodeSettingMgrBuSourceCalc.LabelText = string.Format("配賦元{0}", TermTool.事業);
                this.LabeledCodeSettingMgrBuSourceCalc.CodeSetPattern = CodeSetPattern.MgrBu;
            }

            if (m_Controller.Comp.BuManageMode == BuManageMode.AllKmk)
            {
                // The same mode test decides whether Bu may be left unspecified.
                // ValidateAllocationSourseCalc demands a Bu only when the mode is PLKmk.
                this.LabeledCodeSettingMgrBuSourceCalc.AllowBuNoSpecify = true;
            }
            else
            {
                this.LabeledCodeSettingMgrBuSourceCalc.AllowBuNoSpecify = false;
            }
            
            this.LabeledCodeSettingMgrBuSourceCalc.MessageCaption = this.m_ProgramName;
            this.LabeledCodeSettingMgrBuSourceCalc.ProgramName = this.m_ProgramName;
            this.LabeledCodeSettingMgrBuSourceCalc.ClientProcess = m_Controller.ClientInfo;
            this.LabeledCodeSettingMgrBuSourceCalc.BindingEntity = this.m_AllocationCondition;
            this.LabeledCodeSettingMgrBuSourceCalc.BindData(DataBindingDirection.Write);

            // 配賦元科目
            if (m_Controller.Comp.BuManageMode == BuManageMode.AllKmk)
            {
                // Under AllKmk the stored BuId selects which Kmk side is offered. BuId 0 enables
                // only BS; any other id, such as 3, enables only PL. Every other mode enables both
                // sides.
                bool isBsOnly = this.CalcCondition.BuId == 0;
                this.AllocationBaseKmkSetting.BSEnabled = isBsOnly;
                this.AllocationBaseKmkSetting.PLEnabled = !isBsOnly;
            }
            else
            {
                this.AllocationBaseKmkSetting.BSEnabled = true;
                this.AllocationBaseKmkSetting.PLEnabled = true;
            }
            this.AllocationBaseKmkSetting.SelectedDataList.Clear();// 選択データの領域を残すため、newしないで初期化する(データの参照を維持する)
            // RetrieveCalcCondition later copies this same list back into
            // calcCondition.KmkHojoShoUniqueKeyList.
            this.AllocationBaseKmkSetting.SelectedDataList.AddRange(this.CalcCondition.KmkHojoShoUniqueKeyList);
            // The width is derived from the Mgr/Bu picker. For example, code length 10, name
            // length 40 and button length 4 give 10 + 40 + 3 - 4 = 49.
            this.AllocationBaseKmkSetting.NameTextLength = LabeledCodeSettingMgrBuSourceCalc.MaxCodeLength + LabeledCodeSettingMgrBuSourceCalc.MaxNameLength + 3 - this.AllocationBaseKmkSetting.ButtonTextLength;
            this.AllocationBaseKmkSetting.Initialize(m_Controller.ClientInfo, AllocationMasters.GetFilteredKmkList(), m_Controller.HojoList, m_Controller.KmkAttributeGroupList, m_Controller.Comp, AllocationMasters, m_Controller.TaxClassList);

            // 配賦元基本
            this.CodeSetAllocationBasisSourceCalc.MessageCaption = this.m_ProgramName;
            this.CodeSetAllocationBasisSourceCalc.ProgramName = this.m_ProgramName;
            this.CodeSetAllocationBasisSourceCalc.ClientProcess = m_Controller.ClientInfo;
            this.CodeSetAllocationBasisSourceCalc.BindingEntity = this.m_AllocationCondition;
            this.CodeSetAllocationBasisSourceCalc.BindData(DataBindingDirection.Write);
            // After binding, the basis picker's selection is written back into
            // CalcCondition.AllocationBasisId. No selection, or a selection that is not a
            // BEAllocationBasis, gives 0.
            BEAllocationBasis allocationBasis = this.CodeSetAllocationBasisSourceCalc.SelectedData as BEAllocationBasis;
            this.CalcCondition.AllocationBasisId = allocationBasis == null ? 0 : allocationBasis.Id;

            // 配賦基本
            this.MultiRadioButtonAllocationBasisSourceCalc.ItemList.Clear();
            this.MultiRadioButtonAllocationBasisSourceCalc.ItemList.Add(new TormetoMultiRadioButton.Item() { Text = TermTool.GetEnumFieldText(AllocationBasis.Budget), Tag = AllocationBasis.Budget, TextLength = 15 });
            // Only the Budget item has a TextLength set; the Kmk item keeps the control's default.
            this.MultiRadioButtonAllocationBasisSourceCalc.ItemList.Add(new TormetoMultiRadioButton.Item() { Text = "実績基準", Tag = AllocationBasis.Kmk });

            // The id is looked up in the controller's unfiltered AllocationBasisList. With no
            // match, Budget is forced and the radio is disabled. With a match, Budget stays Budget
            // and any other AllocationBasis value is shown as Kmk.
            allocationBasis = this.m_Controller.AllocationBasisList.Find(target => target.Id == this.CalcCondition.AllocationBasisId);
            if (allocationBasis == null)
            {
                this.MultiRadioButtonAllocationBasisSourceCalc.SelectedValue = AllocationBasis.Budget;
                this.MultiRadioButtonAllocationBasisSourceCalc.Enabled = false;
            }
            else
            {
                this.MultiRadioButtonAllocationBasisSourceCalc.SelectedValue = this.CalcCondition.AllocationBasis == AllocationBasis.Budget ? AllocationBasis.Budget : AllocationBasis.Kmk;
                this.MultiRadioButtonAllocationBasisSourceCalc.Enabled = true;
            }

            // 集計表入力項目参照ダイアログ生成
            this.m_RefDialogResultSourceCalc = new ResultRefDialog();
            // The reference dialog is positioned manually, and its entities are loaded before
            // InitializeResultKmkSourceCalc sets its selections, which needs the dialog to exist.
            this.m_RefDialogResultSourceCalc.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogResultSourceCalc.AutoStartPosition = false;
            this.m_RefDialogResultSourceCalc.InitializeEntities(this.m_Controller.Comp, this.m_Controller.AllocationKmkList, this.m_Controller.HojoList.Cast<BEHojoSimple>(), this.m_Controller.PaperTitleList, this.m_Controller.TrialBalancePattern);
            this.InitializeResultKmkSourceCalc();

            // 配賦割対象組織
            if (m_Controller.Comp.BuManageMode != BuManageMode.AllKmk)
            {
                // The split-mode and temporary-Kmk radios are filled only outside AllKmk. Under
                // AllKmk, ChangeControlStateSourceCalc hides them and RetrieveCalcCondition uses
                // fixed values instead.
                this.MultiRadioButtonAllocationSplitModeSourceCalc.ItemList.Clear();
                this.MultiRadioButtonAllocationSplitModeSourceCalc.ItemList.Add(new TormetoMultiRadioButton.Item() { Text = string.Format("{0}単位", TermTool.会計), Tag = AllocationSplitMode.Mgr, TextLength = 15 });
                this.MultiRadioButtonAllocationSplitModeSourceCalc.ItemList.Add(new TormetoMultiRadioButton.Item() { Text = string.Format("{0}単位", TermTool.事業_区分抜き), Tag = AllocationSplitMode.Bu });
                this.MultiRadioButtonAllocationSplitModeSourceCalc.SelectedValue = this.CalcCondition.AllocationSplitMode;

                // 配賦割金額があまる場合
                this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.Text = string.Format("{0}間の仮科目", TermTool.事業_区分抜き);
                this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.ItemList.Clear();
                this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.ItemList.Add(new TormetoMultiRadioButton.Item() { Text = "使用する", Tag = AllocationTempKmkUseMode.Use, TextLength = 15 });
                this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.ItemList.Add(new TormetoMultiRadioButton.Item() { Text = "使用しない", Tag = AllocationTempKmkUseMode.NotUse });
                this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.SelectedValue = this.CalcCondition.AllocationTempKmkUseMode;
            }

            // 消費税計算
            this.InitializeComboBoxTaxCalcMode(this.LabeledComboBoxTaxCalcModeSourceCalc, this.m_Controller.Comp.TaxCalcMode);

            // 仕訳摘要
            this.RemCodeSetSourceCalc.MessageCaption = this.m_ProgramName;
            this.RemCodeSetSourceCalc.ProgramName = this.m_ProgramName;
            this.RemCodeSetSourceCalc.ClientProcess = m_Controller.ClientInfo;
            this.RemCodeSetSourceCalc.BindingEntity = m_AllocationCondition;
            this.RemCodeSetSourceCalc.BindData(DataBindingDirection.Write);

            // コントロールの有効無効の初期化を行います
            this.ButtonOK.Enabled = true;
            // The OK button is enabled before the visibility pass, so the dialog starts accepting
            // input whichever base type is selected.
            this.ChangeControlStateSourceCalc();
        }


        /// <summary>
        /// 配賦元結果値の計算科目を初期化を行います。
        /// </summary>
        private void InitializeResultKmkSourceCalc()
        {
            // The basis is passed to the reference dialog first, before the selected trial balance
            // item is set below.
            m_RefDialogResultSourceCalc.SelectedAllocationBasis = CalcCondition.AllocationBasis;

            BETrialBalanceItem trialBalance = new BETrialBalanceItem();

            // A non-empty CalculationCode takes precedence. The item is then looked up by code and
            // named with GetResultCalculationItemName. Otherwise it is looked up by the Kmk, Hojo
            // and Sho ids and named with GetResultKmkItemName. The initial new BETrialBalanceItem
            // is replaced in both branches.
            if (!string.IsNullOrEmpty(CalcCondition.CalculationCode))
            {
                trialBalance = AllocationMasters.GetTrialBalanceBase(CalcCondition.CalculationCode);
                AllocationResultSettingSourceCalc.NameText = AllocationMasters.GetResultCalculationItemName(trialBalance);
            }
            else
            {
                trialBalance = AllocationMasters.GetTrialBalanceBase(CalcCondition.CalcKmkId, CalcCondition.CalcHojoId, CalcCondition.CalcShoId);
                AllocationResultSettingSourceCalc.NameText = AllocationMasters.GetResultKmkItemName(trialBalance);
            }

            // The reference dialog's selection is set to whichever item was resolved, so the
            // dialog and the name text describe the same item.
            m_RefDialogResultSourceCalc.SelectedTrialBalanceBase = trialBalance;
        }

        #endregion

        #region 配賦元計算関係

        /// <summary>
        /// コントロールの有効無効を切り替えて利用可能なコントロールと不可なコントロールの領域を表示します。
        /// </summary>
        private void ChangeControlStateSourceCalc()
        {
            // 配賦割金額尻の算出方法
            if (m_Controller.Comp.BuManageMode == BuManageMode.AllKmk)
            {
                // Under AllKmk both splitting radios are disabled and hidden. Other modes leave
                // their state unchanged here.
                this.MultiRadioButtonAllocationSplitModeSourceCalc.Enabled = false;
                this.MultiRadioButtonAllocationSplitModeSourceCalc.Visible = false;

                // 配賦割金額があまる場合
                this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.Enabled = false;
                this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.Visible = false;
            }
            
            // 配賦区分
            // 配賦元パターン表示領域
            bool allocationBasedPattern = (AllocationBaseType)MultiRadioButtonAllocationPattern.SelectedValue == AllocationBaseType.Pattern;
            this.CodeSetAllocationPattern.Visible = allocationBasedPattern;

            // 配賦元区分表示領域
            this.LabeledCodeSettingMgrBuSourceCalc.Visible = !allocationBasedPattern;

            // 配賦元科目表示領域
            this.AllocationBaseKmkSetting.Visible = !allocationBasedPattern;

            // 配賦元基本表示領域
            this.CodeSetAllocationBasisSourceCalc.Visible = !allocationBasedPattern;

            // 配賦基本表示領域
            this.MultiRadioButtonAllocationBasisSourceCalc.Visible = !allocationBasedPattern;

            // 実績基準科目表示領域
            this.AllocationResultSettingSourceCalc.Visible = !allocationBasedPattern;
        }

        /// <summary>
        /// 配賦条件間の相関調整のための集計条件の置き換えを行います。
        /// </summary>
        /// <param name="calcCondition">集計条件</param>
        private void RetrieveCalcCondition(A280.CalcCondition calcCondition)
        {
            //相互参照によるものをクリアにする
            AdjustCalcConditionWhenRetrieve(calcCondition);

            // データバインド
            RangeDateSettingSourseCalc.BindData(DataBindingDirection.Read);
            // Read pulls the control values into m_AllocationCondition. This must happen before
            // the entity fields are copied into calcCondition below, or stale values would be
            // copied.
            JournalClassSettingSourceCalc.BindData(DataBindingDirection.Read);
            LabeledCodeSettingMgrBuSourceCalc.BindData(DataBindingDirection.Read);

            // 部門以外の条件
            calcCondition.FromDate = this.m_AllocationCondition.CalcDateFrom;
            calcCondition.ToDate = this.m_AllocationCondition.CalcDateTo;
            calcCondition.JournalClassFrom = this.m_AllocationCondition.JournalClassFrom;
            calcCondition.JournalClassTo = this.m_AllocationCondition.JournalClassTo;
            // SelectedAllocationBaseType decides which branch of the switch fills the source
            // fields.
            calcCondition.AllocationBaseType = this.SelectedAllocationBaseType;

            // 配賦区分
            switch (calcCondition.AllocationBaseType)
            {
                // The pattern id is copied only when a pattern is selected. Otherwise
                // calcCondition keeps its earlier AllocationPatternId, and a 0 there fails
                // validation.
                case AllocationBaseType.Pattern:
                    BEAllocationPattern allocationPattern = this.CodeSetAllocationPattern.SelectedData as BEAllocationPattern;
                    if (allocationPattern != null)
                    {
                        calcCondition.AllocationPatternId = allocationPattern.Id;
                    }
                    break;

                case AllocationBaseType.Individual:
                    // The Bu id is copied only outside AllKmk; under AllKmk calcCondition.BuId
                    // keeps its earlier value.
                    calcCondition.MgrId = this.m_AllocationCondition.MgrCondition.MgrId;
                    if (m_Controller.Comp.BuManageMode != BuManageMode.AllKmk)
                    {
                        calcCondition.BuId = this.m_AllocationCondition.BuCondition.BuId;
                    }

                    // 配賦元科目
                    calcCondition.KmkHojoShoUniqueKeyList.Clear();
                    calcCondition.KmkHojoShoUniqueKeyList.AddRange(this.AllocationBaseKmkSetting.SelectedDataList);
                    
                    // 配賦元基本
                    BEAllocationBasis allocationBasis = this.CodeSetAllocationBasisSourceCalc.SelectedData as BEAllocationBasis;
                    // The basis id changes only when the picker has a BEAllocationBasis selected;
                    // otherwise the earlier id stays.
                    if (allocationBasis != null)
                    {
                        calcCondition.AllocationBasisId = allocationBasis.Id;
                    }
                    break;
            }

            // 配賦割金額尻の算出方法
            if (m_Controller.Comp.BuManageMode != BuManageMode.AllKmk)
            {
                calcCondition.AllocationSplitMode = (AllocationSplitMode)this.MultiRadioButtonAllocationSplitModeSourceCalc.SelectedValue;
                calcCondition.AllocationTempKmkUseMode = (AllocationTempKmkUseMode)this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.SelectedValue;
            }
            else
            {
                // Under AllKmk the split settings are fixed to Mgr and NotUse, because their
                // radios were never filled.
                calcCondition.AllocationSplitMode = AllocationSplitMode.Mgr;
                calcCondition.AllocationTempKmkUseMode = AllocationTempKmkUseMode.NotUse;
            }

            // 消費税計算
            calcCondition.TaxCalcMode = (TaxCalcMode)this.LabeledComboBoxTaxCalcModeSourceCalc.SelectedValue;

            // 仕訳摘要
            calcCondition.Summary = this.RemCodeSetSourceCalc.EditText;

            // 伝票日付
            calcCondition.JournalDate = (IntDate)LabeledDate.Date;
        }

        /// <summary>
        /// 配賦元集計条件の妥当性を判定を行います。
        /// </summary>
        /// <param name="calcCondition"></param>
        /// <returns></returns>
        private bool ValidateAllocationSourseCalc(A280.CalcCondition calcCondition)
        {
            // The range control is finalized with CompleteCurrent and then Exchange before any
            // check runs; neither call's result is examined here.
            this.RangeDateSettingSourseCalc.CompleteCurrent();
            this.RangeDateSettingSourseCalc.Exchange();

            if (calcCondition.AllocationBaseType == AllocationBaseType.Pattern)
            {
                // Each check that fails focuses its control and returns false at once, so at most
                // one message is shown per call. A failed CheckItem(true) returns without a
                // message from this method.
                if (this.CodeSetAllocationPattern.CheckItem(true) == false)
                {
                    this.CodeSetAllocationPattern.Focus();
                    return false;
                }

                // A pattern that passes CheckItem but left AllocationPatternId at 0 is still
                // rejected with a message.
                if (calcCondition.AllocationPatternId == 0)
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を指定してください。", "配賦パターン"), this.m_ProgramName);
                    this.CodeSetAllocationPattern.Focus();
                    return false;
                }
            }
            else
            {
                // The individual branch checks in this order: Mgr id, Bu id, a non-empty Kmk key
                // list, then the result item. The first failure wins.
                if (calcCondition.MgrId == 0)
                {
                    string code = string.Format("配賦元" + TermTool.会計区分);
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を指定してください。", code), this.m_ProgramName);
                    this.LabeledCodeSettingMgrBuSourceCalc.SetFocus(Acc.UIParts.CodeSet.CodeSetTypeEnum.Mgr);
                    return false;
                }

                // A Bu is required only when BuManageMode is PLKmk; AllKmk and any other mode skip
                // this check.
                if (m_Controller.Comp.BuManageMode == BuManageMode.PLKmk && calcCondition.BuId == 0)
                {
                    string code = string.Format("配賦元" + TermTool.事業);
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を指定してください。", code), this.m_ProgramName);
                    this.LabeledCodeSettingMgrBuSourceCalc.SetFocus(Acc.UIParts.CodeSet.CodeSetTypeEnum.Bu);
                    return false;
                }

                if (calcCondition.KmkHojoShoUniqueKeyList.Count == 0)
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を指定してください。", "配賦元科目"), this.m_ProgramName);
                    this.AllocationBaseKmkSetting.Focus();
                    return false;
                }

                // The result item required depends on the basis. A Kmk-type basis needs a nonzero
                // CalcKmkId; a calculation-type basis needs a non-empty CalculationCode.
                if ((AllocationPatternTool.IsAllocationBasisKmk(calcCondition.AllocationBasis) && (calcCondition.CalcKmkId == 0)) ||
                    (AllocationPatternTool.IsAllocationBasisCalculation(calcCondition.AllocationBasis) && (string.IsNullOrEmpty(calcCondition.CalculationCode))))
                {
                    TormetoMessageBox.ShowExclamation(this, "配賦区分が実績基準の場合は、実績科目を設定してください。", this.m_ProgramName);
                    this.AllocationResultSettingSourceCalc.Focus();
                    return false;
                }
            }

            // Reached only when every check of the chosen branch has passed.
            return true;
        }
    
        /// <summary>
        /// 起動時の考慮すべき値を証正します
        /// </summary>
        private void AdjustCalcConditionWhenBootup()
        {
            // Outside manual source calculation, CalcCondition is left untouched. In manual mode,
            // AllocationBasis is replaced from CalcKmkId and CalculationCode.
            if (this.IsManualSourceCalc == false)
            {
                return;
            }

            //起動時の配賦条件において、配賦先科目を指定してその科目が計算科目ではなく
            //配賦基準が指定されていない場合は結果集計を行う
            CalcCondition.AllocationBasis = ClCommon.ClTool.GetInitialAllocationBasisForResult(CalcCondition.CalcKmkId, CalcCondition.CalculationCode);
        }

        /// <summary>
        /// 相互に依存するあるいは、データに一貫性を保てないものをクリアにします。
        /// このメソッドは条件の検索(払出し)時に呼び出されることを前提としています。
        /// ・計算科目と結果集計の相互依存によりデータを調整します。
        /// </summary>
        /// <param name="calcCondition"></param>
        private void AdjustCalcConditionWhenRetrieve(A280.CalcCondition calcCondition)
        {
            // In manual mode the parameter's basis is reset to Budget before anything else.
            if (this.IsManualSourceCalc)
            {
                calcCondition.AllocationBasis = AllocationBasis.Budget;
            }

            // The test reads the dialog's CalcCondition property, not the parameter. When it has a
            // basis id and a Budget basis, the parameter's calculation Kmk, Hojo and Sho ids are
            // zeroed and its CalculationCode is emptied.
            if (CalcCondition.AllocationBasisId != 0 && CalcCondition.AllocationBasis == AllocationBasis.Budget)
            {
                calcCondition.CalcKmkId = 0;
                calcCondition.CalcHojoId = 0;
                calcCondition.CalcShoId = 0;
                calcCondition.CalculationCode = string.Empty;
            }
        }

        #endregion
    }
}
