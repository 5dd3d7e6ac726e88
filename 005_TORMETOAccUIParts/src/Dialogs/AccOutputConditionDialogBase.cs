/*
 * Builds a report-output condition dialog on top of the base output dialog, moving values between
 * an OutputConditionEx entity and the output header and condition controls placed on the form.
 * When the handle is created, it snapshots the entity for Cancel, loads per-method paths and
 * options into the header, and finds the binding controls by walking the panels and tabs
 * recursively. It then pushes shared values into those controls by reflection, where they exist.
 * Validation runs each visible control's completion and check methods before binding it back; a
 * failure focuses that control. On OK, the header and entity are updated, and for Excel or Word
 * output, files with matching names can be deleted after the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.UITools;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// TormetoOutputConditionDialogの共通化対応クラス
    /// </summary>
    public partial class AccOutputConditionDialogBase : TormetoOutputConditionDialog
    {
        /// <summary>
        /// 帳票発行の明細列の検査条件のコントロールリスト
        /// </summary>
        private List<Control> m_TargetControls;

        /// <summary>
        /// 旧条件
        /// </summary>
        private OutputConditionEx m_OldConditoin;

        /// <summary>
        /// 帳票発行の出力形式のコンボボックス
        /// </summary>
        AccComboBoxSetting m_FormatComboBox;

        /// <summary>
        /// Excelのインストール状況確認
        /// </summary>
        private bool m_IsXlsxSupportExcel;

        /// <summary>
        /// Wordのインストール状況確認
        /// </summary>
        private bool m_IsDocxSupportWord;

        /// <summary>コンストラクタ</summary>
        public AccOutputConditionDialogBase()
        {
            // The designer-created controls and output methods must exist before anything below or
            // in OnCreateControl reads them.
            InitializeComponent();
            // The empty default doubles as the file-name prefix used by DeleteTargetFile when it
            // builds its search pattern.
            this.ProgramName = string.Empty;

            // Both checks run once per dialog instance; OnCreateControl uses the cached flags to
            // choose option indices and option lists for the Excel and Word output methods.
            this.m_IsXlsxSupportExcel = ClTool.IsXlsxSupportExcelInstalled();
            this.m_IsDocxSupportWord = ClTool.IsDocxSupportWordInstalled();
        }

        /// <summary>処理名</summary>
        [Description("処理名を設定します。")]
        [DefaultValue(typeof(string), "")]
        [Category("ACC")]
        public string ProgramName
        {
            // Pushed by reflection into every visible binding control that has a ProgramName
            // property, and used as the file-name prefix in DeleteTargetFile.
            get;
            set;
        }

        /// <summary>処理オブジェクト</summary>
        [Browsable(false)]
        public IClientProcess ClientProcess
        {
            // Passed unchanged to each visible binding control that exposes a ClientProcess
            // property; this class never reads it itself.
            get;
            set;
        }

        #region -Private Method-

        /// <summary>出力形式のコンボボックスを初期化</summary>
        private void InitFormatComboBox()
        {
            // Stays null until OnCreateControl finds a format-setting combo box, so dialogs
            // without one skip the list rebuild.
            if (m_FormatComboBox == null)
            {
                return;
            }
            //出力形式を取得
            m_FormatComboBox.Items.Clear();
            // The stored display name decides which entry is reselected; if no entry matches,
            // selectIndex stays 0 and the first entry is chosen.
            string formatDisplayName = this.BindingEntity.GetOutputMethodCondition(this.SelectedOutputMethodType).FormatDisplayName;
            int selectIndex = 0;
            // Each output method accepts only certain design types: Screen and Printer take
            // FormalPrint and NormalPrint, PdfFile takes only FormalPrint, TextFile and ExcelFile
            // take their own type, and any other method leaves the list empty.
            switch (this.SelectedOutputMethodType)
            {
                case OutputMethodType.Screen:
                    //ファイル形式取得
                    this.BindingEntity.ConditionData.FormatFileList
                        .ForEach(item =>
                        {
                            // Example: FormatFileList holds A (FormalPrint), B (NormalPrint) and C
                            // (TextFile), and the stored name is B. Items become A and B, and
                            // selectIndex becomes 1.
                            if (item.OutpuType == OutputDesignType.FormalPrint
                                || item.OutpuType == OutputDesignType.NormalPrint)
                            {
                                int index = m_FormatComboBox.Items.Add(item.DisplayName);
                                if (item.DisplayName == formatDisplayName)
                                {
                                    selectIndex = index;
                                }
                            }
                        });
                    break;
                case OutputMethodType.PdfFile:
                    //ファイル形式取得
                    this.BindingEntity.ConditionData.FormatFileList
                        .ForEach(item =>
                        {
                            // With the same example list, PDF shows only A, so selectIndex stays 0
                            // and the box ends up disabled with a single item.
                            if (item.OutpuType == OutputDesignType.FormalPrint)
                            {
                                int index = m_FormatComboBox.Items.Add(item.DisplayName);
                                if (item.DisplayName == formatDisplayName)
                                {
                                    selectIndex = index;
                                }
                            }
                        });
                    break;
                case OutputMethodType.Printer:
                    //ファイル形式取得
                    this.BindingEntity.ConditionData.FormatFileList
                       .ForEach(item =>
                       {
                           if (item.OutpuType == OutputDesignType.FormalPrint
                                || item.OutpuType == OutputDesignType.NormalPrint)
                           {
                               int index = m_FormatComboBox.Items.Add(item.DisplayName);
                               if (item.DisplayName == formatDisplayName)
                               {
                                   selectIndex = index;
                               }
                           }
                       });
                    break;
                case OutputMethodType.TextFile:
                    //ファイル形式取得
                    this.BindingEntity.ConditionData.FormatFileList
                        .ForEach(item =>
                        {
                            if (item.OutpuType == OutputDesignType.TextFile)
                            {
                                int index = m_FormatComboBox.Items.Add(item.DisplayName);
                                if (item.DisplayName == formatDisplayName)
                                {
                                    selectIndex = index;
                                }
                            }
                        });
                    break;
                case OutputMethodType.ExcelFile:
                    //ファイル形式取得
                    this.BindingEntity.ConditionData.FormatFileList
                        .ForEach(item =>
                        {
                            if (item.OutpuType == OutputDesignType.ExcelFile)
                            {
                                int index = m_FormatComboBox.Items.Add(item.DisplayName);
                                if (item.DisplayName == formatDisplayName)
                                {
                                    selectIndex = index;
                                }
                            }
                        });
                    break;
            }
            // A single choice is shown but locked; the user can change the format only when there
            // are two or more entries.
            m_FormatComboBox.Enabled = (m_FormatComboBox.Items.Count > 1) ? true : false;
            // An empty list gets index -1 so that no stale selection remains after Items.Clear().
            m_FormatComboBox.SelectedIndex = (m_FormatComboBox.Items.Count > 0) ? selectIndex : -1;
        }

        #endregion

        #region -フォームのイベント-

        /// <summary>HWnd 作成</summary>
        protected override void OnCreateControl()
        {
            // The loading below runs only when BindingEntity was assigned before the handle was
            // created; otherwise base.OnCreateControl alone runs.
            if (this.IsHandleCreated &&
                !this.IsDisposed &&
                this.BindingEntity != null)
            {
                // 出力ポップアップメニュー制御
                OutputHeader.EDocIntegrationVisible = this.BindingEntity.EDocIntegrationEnalbed;
                // The clone is the state that ClickCancelButton copies back into the entity.
                m_OldConditoin = this.BindingEntity.Clone();

                // Without xlsx support, index 1 is forced in place of the stored one.
                // DeleteTargetFile treats any index other than 0 as the older xls format.
                int optionSelectedIndex_ExcelFile = (m_IsXlsxSupportExcel)
                                                    ? BindingEntity.GetOutputMethodCondition(OutputMethodType.ExcelFile).OptionSelectedIndex
                                                    : 1;

                // Same fallback for Word: index 1 maps to doc in DeleteTargetFile.
                int optionSelectedIndex_WordFile = (m_IsDocxSupportWord)
                                                    ? BindingEntity.GetOutputMethodCondition(OutputMethodType.WordFile).OptionSelectedIndex
                                                    : 1;
                
                // Screen and Printer get no file path here; RetrieveSelectedOutputMethod writes
                // back the same set of methods.
                OutputHeader.GetOutputMethod(OutputMethodType.PdfFile).FilePath     
                            = BindingEntity.GetOutputMethodCondition(OutputMethodType.PdfFile).FilePath;
                OutputHeader.GetOutputMethod(OutputMethodType.ExcelFile).FilePath   
                            = BindingEntity.GetOutputMethodCondition(OutputMethodType.ExcelFile).FilePath;
                OutputHeader.GetOutputMethod(OutputMethodType.TextFile).FilePath    
                            = BindingEntity.GetOutputMethodCondition(OutputMethodType.TextFile).FilePath;
                OutputHeader.GetOutputMethod(OutputMethodType.JournalSlip).FilePath 
                            = BindingEntity.GetOutputMethodCondition(OutputMethodType.JournalSlip).FilePath;
                OutputHeader.GetOutputMethod(OutputMethodType.WordFile).FilePath    
                            = BindingEntity.GetOutputMethodCondition(OutputMethodType.WordFile).FilePath;
                OutputHeader.GetOutputMethod(OutputMethodType.HTML).FilePath        
                            = BindingEntity.GetOutputMethodCondition(OutputMethodType.HTML).FilePath;

                OutputHeader.GetOutputMethod(OutputMethodType.Screen).OptionSelectedIndex   
                            = BindingEntity.GetOutputMethodCondition(OutputMethodType.Screen).OptionSelectedIndex;
                OutputHeader.GetOutputMethod(OutputMethodType.Printer).OptionSelectedIndex  
                            = BindingEntity.GetOutputMethodCondition(OutputMethodType.Printer).OptionSelectedIndex;
                OutputHeader.GetOutputMethod(OutputMethodType.JournalSlip).OptionSelectedIndex 
                            = BindingEntity.GetOutputMethodCondition(OutputMethodType.JournalSlip).OptionSelectedIndex;
                OutputHeader.GetOutputMethod(OutputMethodType.PdfFile).OptionSelectedIndex  
                            = BindingEntity.GetOutputMethodCondition(OutputMethodType.PdfFile).OptionSelectedIndex;
                OutputHeader.GetOutputMethod(OutputMethodType.ExcelFile).OptionSelectedIndex
                            = optionSelectedIndex_ExcelFile;
                OutputHeader.GetOutputMethod(OutputMethodType.WordFile).OptionSelectedIndex 
                            = optionSelectedIndex_WordFile;
                OutputHeader.GetOutputMethod(OutputMethodType.TextFile).OptionSelectedIndex 
                            = BindingEntity.GetOutputMethodCondition(OutputMethodType.TextFile).OptionSelectedIndex;
                OutputHeader.GetOutputMethod(OutputMethodType.PdfFile).EDocIntegrationChecked 
                            = BindingEntity.GetOutputMethodCondition(OutputMethodType.PdfFile).EDocIntegration;

                // Index 0 is the xlsx entry and index 1 the xls entry, matching the extension
                // choice in DeleteTargetFile.
                if (this.m_IsXlsxSupportExcel)
                {
                    OutputHeader.GetOutputMethod(OutputMethodType.ExcelFile).OptionItems = new string[] { "1:Excelファイル(*.xlsx)", "2:Excel 97-2003 ファイル(*.xls)" }; ;
                }

                if (this.m_IsDocxSupportWord)
                {
                    OutputHeader.GetOutputMethod(OutputMethodType.WordFile).OptionItems = new string[] { "1:Wordファイル(*.docx)", "2:Word 97-2003 ファイル(*.doc)" }; ;
                }

                // Runs after all paths, option indices and option lists above are assigned.
                OutputHeader.UpdateOutputMethods();

                // The list is kept in a field because ValidateSelectedOutputMethod and
                // RetrieveSelectedOutputMethod walk the same controls later.
                m_TargetControls = GetBindTargetControl(this.Controls);
                m_TargetControls.ForEach(control =>
                {
                    // Hidden controls receive no values and are not bound, but they can still be
                    // picked up below as the format combo box.
                    if (control.Visible)
                    {
                        PropertyInfo info;
                        info = info = control.GetType().GetProperty("ProgramName");
                        if (info != null)
                        {
                            info.SetValue(control, ProgramName, null);
                        }
                        info = control.GetType().GetProperty("MessageCaption");
                        if (info != null)
                        {
                            // Each control uses the dialog's title text as its message caption.
                            info.SetValue(control, this.Text, null);
                        }
                        info = control.GetType().GetProperty("ClientProcess");
                        if (info != null)
                        {
                            info.SetValue(control, ClientProcess, null);
                        }

                        info = control.GetType().GetProperty("BindingEntity");
                        var method = control.GetType().GetMethod("BindData");
                        // The entity is assigned before BindData so that the EntityToControl pass
                        // reads from this dialog's entity.
                        if (info != null && method != null)
                        {
                            info.SetValue(control, BindingEntity, null);
                            var args = new object[] { TORMETO.Controls.DataBindingDirection.EntityToControl };
                            method.Invoke(control, args);
                        }
                    }

                    //出力形式のコンボボックス取得
                    AccComboBoxSetting comboBox = control as AccComboBoxSetting;
                    // Only the first matching combo box is kept. Because of the null check, the
                    // handler is attached once even if this method runs again.
                    if (m_FormatComboBox == null
                        && comboBox != null
                        && comboBox.ComboBoxConditionItemType == ComboBoxConditionItemType.FormatSetting)
                    {
                        m_FormatComboBox = comboBox;
                        m_FormatComboBox.SelectedIndexChanged += new EventHandler<SelectedIndexChangedEventArgs>(FormatComboBox_SelectedIndexChanged);
                    }
                });
                // Fills the format list for whichever output method is selected at start-up.
                InitFormatComboBox();

            }
            // Called in every case, after the dialog's own loading has finished.
            base.OnCreateControl();

        }

        /// <summary>出力形式で、選択変更イベント</summary>
        void FormatComboBox_SelectedIndexChanged(object sender, SelectedIndexChangedEventArgs e)
        {
            // Screen, PDF and Printer share one format name: all three are written so that
            // switching among them reselects the same entry in InitFormatComboBox.
            if (this.OutputHeader.SelectedOutputMethod.Type == OutputMethodType.Screen
                || this.OutputHeader.SelectedOutputMethod.Type == OutputMethodType.PdfFile
                || this.OutputHeader.SelectedOutputMethod.Type == OutputMethodType.Printer)
            {
                this.BindingEntity.GetOutputMethodCondition(OutputMethodType.Screen).FormatDisplayName = e.SelectText;
                this.BindingEntity.GetOutputMethodCondition(OutputMethodType.PdfFile).FormatDisplayName = e.SelectText;
                this.BindingEntity.GetOutputMethodCondition(OutputMethodType.Printer).FormatDisplayName = e.SelectText;
            }
            else
            {
                this.BindingEntity.GetOutputMethodCondition(this.OutputHeader.SelectedOutputMethod.Type).FormatDisplayName
                    = e.SelectText;
            }
            // Derived dialogs get the change only after the entity has already been updated.
            ChangedFormatComboBoxIndex(e);
        }

        /// <summary>出力形式で、選択変更イベント</summary>
        protected virtual void ChangedFormatComboBoxIndex(SelectedIndexChangedEventArgs e)
        { }

        #endregion

        #region -帳務アプリケーション独自の処理-

        /// <summary>帳票発行の明細列の検査条件のコントロールリスト</summary>
        protected List<Control> GetBindTargetControl(Control.ControlCollection controls)
        {
            // Controls come back in depth-first order, each one before its children, so the first
            // failing control found in ValidateSelectedOutputMethod follows this order.
            List<Control> bindTargetControlList = new List<Control>();
            foreach (Control control in controls)
            {
                // A control that implements IAccDataBinding and is also one of the containers
                // below is added itself, and its children are searched as well.
                IAccDataBinding accDataBinding = control as IAccDataBinding;
                if (accDataBinding != null)
                {
                    bindTargetControlList.Add(control);
                }

                //コンテナのコントロリールも取得
                TormetoFlowLayoutPanel fp = control as TormetoFlowLayoutPanel;
                // Only TormetoFlowLayoutPanel, TormetoPanel and TabControl pages are descended
                // into; children of other container types are never collected.
                if (fp != null)
                {
                    bindTargetControlList.AddRange(GetBindTargetControl(fp.Controls));
                }
                TormetoPanel tormetoPanel = control as TormetoPanel;
                if (tormetoPanel != null)
                {
                    bindTargetControlList.AddRange(GetBindTargetControl(tormetoPanel.Controls));
                }
                TabControl tabControl = control as TabControl;
                if (tabControl != null)
                {
                    // Every tab page is searched, not only the selected one.
                    foreach (TabPage tabPage in tabControl.TabPages)
                    {
                        bindTargetControlList.AddRange(GetBindTargetControl(tabPage.Controls));
                    }
                }
            }
            return bindTargetControlList;
        }

        #region -方式印刷対応-

        /// <summary>方式印刷プロパティを隠蔽</summary>
        [Browsable(false)]
        public OutputConditionEx BindingEntity
        {
            // Set by the caller before the dialog is shown; OnCreateControl loads from it only if
            // it is non-null then, and the other handlers read it directly.
            get;
            set;
        }

        #endregion

        #region -印刷の設定ボタン-

        #region -クリックイベント-

        /// <summary>印刷の設定クリック追加のイベント</summary>
        public event EventHandler ClickPrintSettingsButtonEvent;

        /// <summary>印刷の設定ボタンクリック</summary>
        protected override void ClickPrintSettingsButton()
        {
            // Subscribers run before the base button handling.
            if (this.ClickPrintSettingsButtonEvent != null)
            {
                // The sender is this dialog, and no extra data is passed.
                this.ClickPrintSettingsButtonEvent(this, EventArgs.Empty);
            }
            base.ClickPrintSettingsButton();
        }

        #endregion

        #endregion

        #region -ボタンクリックイベント-

        /// <summary>ヘルプ機能</summary>
        protected override void OnHelp(EventArgs e)
        {
            // Opens a fixed help topic and does not call the base OnHelp.
            ShowHelp(HelpNavigator.Topic, "/a_Common/pri_siji.htm");
        }

        #region -UIに対する操作-

        /// <summary>出力方式の選択が正しいかチェック</summary>
        protected override bool ValidateSelectedOutputMethod()
        {
            // Built lazily here when OnCreateControl did not get to fill the list.
            if(this.m_TargetControls == null)
            {
                this.m_TargetControls = GetBindTargetControl(this.Controls);
            }
            //出力方式が正しいかチェック
            Control errorControl = m_TargetControls.Find(control =>
            {
                // Hidden controls are never checked or written back.
                if (control.Visible == false)
                {
                    return false;
                }
                // Complete, CompleteCurrent and Exchange are each invoked by name when the control
                // declares them and is enabled, so that pending input is finalised before the
                // check.
                MethodInfo methodInfo = control.GetType().GetMethod("Complete");
                if (control.Visible && control.Enabled && methodInfo != null)
                {
                    methodInfo.Invoke(control, null);
                }
                methodInfo = null;
                methodInfo = control.GetType().GetMethod("CompleteCurrent");
                if (control.Visible && control.Enabled && methodInfo != null)
                {
                    methodInfo.Invoke(control, null);
                }
                methodInfo = null;
                methodInfo = control.GetType().GetMethod("Exchange");
                if (control.Visible && control.Enabled && methodInfo != null)
                {
                    methodInfo.Invoke(control, null);
                }
                methodInfo = null;
                // For any method other than Screen, PDF, Printer or Excel, for example TextFile,
                // the format-setting combo box is neither checked nor bound back.
                if (this.SelectedOutputMethodType != OutputMethodType.Screen
                    && this.SelectedOutputMethodType != OutputMethodType.PdfFile
                    && this.SelectedOutputMethodType != OutputMethodType.Printer
                    && this.SelectedOutputMethodType != TORMETO.BaseFramework.OutputMethodType.ExcelFile)
                {
                    AccComboBoxSetting comboBox = control as AccComboBoxSetting;
                    if (comboBox != null && comboBox.ComboBoxConditionItemType == ComboBoxConditionItemType.FormatSetting)
                    {
                        return false;
                    }
                }


                methodInfo = control.GetType().GetMethod("CheckItem");
                if (methodInfo != null)
                {
                    // CheckItem is called with true; a false result marks this control as the
                    // error control.
                    if (!(bool)methodInfo.Invoke(control, new object[] { true }))
                    {
                        return true;
                    }
                }
                methodInfo = null;
                PropertyInfo info = control.GetType().GetProperty("BindingEntity");
                methodInfo = control.GetType().GetMethod("BindData");
                // Only BindData is invoked here: the entity was already assigned in
                // OnCreateControl, so info just confirms the property exists.
                if (info != null && methodInfo != null)
                {
                    object[] args = new object[] { TORMETO.Controls.DataBindingDirection.ControlToEntity };
                    methodInfo.Invoke(control, args);
                }

                return false;
            });
            if (errorControl != null)
            {
                // AccCodeSetting moves focus to its own failing item by reflection; other controls
                // just take focus.
                if (errorControl is AccCodeSetting)
                {
                    MethodInfo method = errorControl.GetType().GetMethod("SetFocusToErrorItem");
                    method.Invoke(errorControl, null);
                }
                else
                {
                    errorControl.Focus();
                }
                // Returning false before the base check keeps the dialog open.
                return false;
            }
            // Reached only when every visible control passed its own check.
            return base.ValidateSelectedOutputMethod();
        }

        #endregion

        #region -結果生成-

        /// <summary>新規帳票発行クラスに情報を伝達する</summary>
        protected override void RetrieveSelectedOutputMethod()
        {
            // With no DocumentHeader, neither the header nor BindingEntity is updated.
            if (this.DocumentHeader == null)
            {
                return;
            }
            TORMETO.UITools.OutputMethod outputMethod = OutputHeader.SelectedOutputMethod;

            // Several methods collapse to one output type: Screen and PreviewDialog both preview,
            // and JournalSlip, WordFile, HTML and any unlisted type all become Journal.
            switch (outputMethod.Type)
            {
                case TORMETO.BaseFramework.OutputMethodType.Screen:
                case TORMETO.BaseFramework.OutputMethodType.PreviewDialog:
                    this.DocumentHeader.OutputType = BaseFramework.OutputType.Preview;
                    break;
                case TORMETO.BaseFramework.OutputMethodType.Printer:
                    this.DocumentHeader.OutputType = BaseFramework.OutputType.Print;
                    break;
                case TORMETO.BaseFramework.OutputMethodType.PdfFile:
                    this.DocumentHeader.OutputType = BaseFramework.OutputType.Pdf;
                    break;
                case BaseFramework.OutputMethodType.ExcelFile:
                    this.DocumentHeader.OutputType = BaseFramework.OutputType.Excel;
                    break;
                case TORMETO.BaseFramework.OutputMethodType.JournalSlip:
                case TORMETO.BaseFramework.OutputMethodType.WordFile:
                case TORMETO.BaseFramework.OutputMethodType.HTML:
                    this.DocumentHeader.OutputType = BaseFramework.OutputType.Journal;
                    break;
                case TORMETO.BaseFramework.OutputMethodType.TextFile:
                    this.DocumentHeader.OutputType = BaseFramework.OutputType.TextFile;
                    // Option 0 means CSV and 1 means tab, matching the designer's option list; any
                    // other index leaves the separator unchanged.
                    if (outputMethod.OptionSelectedIndex == 0)
                    {
                        this.DocumentHeader.TextFileSeparator = TORMETO.BaseFramework.TextFileSeparator.Csv;
                    }
                    else if (outputMethod.OptionSelectedIndex == 1)
                    {
                        this.DocumentHeader.TextFileSeparator = TORMETO.BaseFramework.TextFileSeparator.Tab;
                    }
                    break;
                default:
                    this.DocumentHeader.OutputType = BaseFramework.OutputType.Journal;
                    break;
            }

            // A method whose path box is disabled leaves the header's file path as it was.
            if (outputMethod.FilePathEnabled)
            {
                this.DocumentHeader.FilePath = outputMethod.FilePath;
            }

            // ヘッダー対応
            this.DocumentHeader.CompanyNameVisible = false;
            // All header flags start false and stay false when no detail-setting control carries a
            // BEAccOutputCondition.
            this.DocumentHeader.PageVisible = false;
            this.DocumentHeader.PrintDateVisible = false;
            this.DocumentHeader.PrintUserInfoVisible = false;
            this.DocumentHeader.TextFileVersion = false;
            // Each matching detail-setting control overwrites all five flags, so the last one in
            // list order decides.
            foreach (Control control in m_TargetControls)
            {
                AccOutputDetailSetting setting = control as AccOutputDetailSetting;
                if (setting != null && (setting.BindingEntity as BEAccOutputCondition) != null)
                {
                    BEAccOutputCondition checkCondition = (BEAccOutputCondition)setting.BindingEntity;
                    this.DocumentHeader.CompanyNameVisible = checkCondition.OtherOutputCondition.IsCompanyName;
                    this.DocumentHeader.PageVisible = checkCondition.OtherOutputCondition.IsPageNum;
                    this.DocumentHeader.PrintDateVisible = checkCondition.OtherOutputCondition.IsOutputDate;
                    this.DocumentHeader.PrintUserInfoVisible = checkCondition.OtherOutputCondition.IsOutputUser;
                    this.DocumentHeader.TextFileVersion = checkCondition.OtherOutputCondition.IsVersion;
                }
            }
            // The writes below mirror the loads in OnCreateControl, so the next dialog opens with
            // what the user chose.
            this.BindingEntity.OutputMethodType = this.SelectedOutputMethodType;

            //各条件を新しいBeanに値をセットする
            BindingEntity.GetOutputMethodCondition(OutputMethodType.PdfFile).FilePath
                    = OutputHeader.GetOutputMethod(OutputMethodType.PdfFile).FilePath;
            BindingEntity.GetOutputMethodCondition(OutputMethodType.ExcelFile).FilePath
                    = OutputHeader.GetOutputMethod(OutputMethodType.ExcelFile).FilePath;
            BindingEntity.GetOutputMethodCondition(OutputMethodType.JournalSlip).FilePath
                    = OutputHeader.GetOutputMethod(OutputMethodType.JournalSlip).FilePath;
            BindingEntity.GetOutputMethodCondition(OutputMethodType.WordFile).FilePath
                    = OutputHeader.GetOutputMethod(OutputMethodType.WordFile).FilePath;
            BindingEntity.GetOutputMethodCondition(OutputMethodType.HTML).FilePath
                    = OutputHeader.GetOutputMethod(OutputMethodType.HTML).FilePath;
            BindingEntity.GetOutputMethodCondition(OutputMethodType.TextFile).FilePath
                    = OutputHeader.GetOutputMethod(OutputMethodType.TextFile).FilePath;

            BindingEntity.GetOutputMethodCondition(OutputMethodType.Screen).OptionSelectedIndex   
                    = OutputHeader.GetOutputMethod(OutputMethodType.Screen).OptionSelectedIndex;
            BindingEntity.GetOutputMethodCondition(OutputMethodType.Printer).OptionSelectedIndex  
                    = OutputHeader.GetOutputMethod(OutputMethodType.Printer).OptionSelectedIndex;
            BindingEntity.GetOutputMethodCondition(OutputMethodType.JournalSlip).OptionSelectedIndex   
                    = OutputHeader.GetOutputMethod(OutputMethodType.JournalSlip).OptionSelectedIndex;
            BindingEntity.GetOutputMethodCondition(OutputMethodType.PdfFile).OptionSelectedIndex 
                    = OutputHeader.GetOutputMethod(OutputMethodType.PdfFile).OptionSelectedIndex;
            BindingEntity.GetOutputMethodCondition(OutputMethodType.ExcelFile).OptionSelectedIndex
                    = OutputHeader.GetOutputMethod(OutputMethodType.ExcelFile).OptionSelectedIndex;
            BindingEntity.GetOutputMethodCondition(OutputMethodType.WordFile).OptionSelectedIndex
                    = OutputHeader.GetOutputMethod(OutputMethodType.WordFile).OptionSelectedIndex;
            BindingEntity.GetOutputMethodCondition(OutputMethodType.TextFile).OptionSelectedIndex
                    = OutputHeader.GetOutputMethod(OutputMethodType.TextFile).OptionSelectedIndex;
            BindingEntity.GetOutputMethodCondition(OutputMethodType.PdfFile).EDocIntegration
                    = OutputHeader.GetOutputMethod(OutputMethodType.PdfFile).EDocIntegrationChecked;
        }

        #endregion

        #region -キャンセルボタンクリックイベント-

        /// <summary>キャンセルボタンクリック</summary>
        protected override void ClickCancelButton()
        {
            // Copying the snapshot back undoes changes made through control binding and the format
            // handler.
            m_OldConditoin.CopyTo(this.BindingEntity);
            // The snapshot keeps the entity's current ConditionData after the copy.
            m_OldConditoin.ConditionData = this.BindingEntity.ConditionData;
            base.ClickCancelButton();
        }

        #endregion

        #region -Oｋボタンクリックイベント-

        /// <summary>OKボタンクリック
        /// </summary>
        protected override void ClickOkButton()
        {
            // The base handling runs first and decides whether the result is OK; the file check
            // only follows an OK result.
            base.ClickOkButton();
            if (this.DialogResult != DialogResult.OK)
            {
                return;
            }
            // A result of None keeps the modal dialog open, so a cancelled or failed deletion
            // returns the user to the dialog.
            this.DialogResult = this.DeleteTargetFile(this.OutputHeader.SelectedOutputMethodType);
        }

        #endregion

        #region -Privateメソッド-

        /// <summary>ExcelやWord出力時にPDFファイルも存在するとExcelやWordを起動するので、削除する</summary>
        private DialogResult DeleteTargetFile(OutputMethodType outputMethodType)
        {
            // The header's FilePath is used as a directory to search, and ProgramName is the
            // file-name prefix.
            string programName = this.ProgramName;
            string itemName = this.DocumentHeader.FilePath;
            string format = string.Empty;
            string kind = string.Empty;
            switch (outputMethodType)
            {
                case TORMETO.BaseFramework.OutputMethodType.ExcelFile:
                    // Option 0 selects xlsx; any other index selects xls. Word below follows the
                    // same rule for docx and doc.
                    format = (this.OutputHeader.GetOutputMethod(OutputMethodType.ExcelFile).OptionSelectedIndex == 0) ? "xlsx" : "xls";
                    kind = "Excel";
                    break;
                case TORMETO.BaseFramework.OutputMethodType.WordFile:
                    format = (this.OutputHeader.GetOutputMethod(OutputMethodType.WordFile).OptionSelectedIndex == 0) ? "docx" : "doc";
                    kind = "Word";
                    break;
                case TORMETO.BaseFramework.OutputMethodType.Screen:
                case TORMETO.BaseFramework.OutputMethodType.PreviewDialog:
                case TORMETO.BaseFramework.OutputMethodType.Printer:
                case TORMETO.BaseFramework.OutputMethodType.PdfFile:
                case TORMETO.BaseFramework.OutputMethodType.JournalSlip:
                case TORMETO.BaseFramework.OutputMethodType.TextFile:
                case TORMETO.BaseFramework.OutputMethodType.HTML:
                    return DialogResult.OK;
                default:
                    // A method type outside the listed cases is rejected with an exception instead
                    // of a dialog result.
                    throw new TormetoArgumentException();
            }
            // Example: ProgramName "ABC" with Excel option 0 gives the pattern "ABC*.xlsx".
            string pattern = string.Format("{0}*." + format, programName);
            bool isExistPattern = false;
            try
            {
                // A file I/O failure during the search surfaces as TormetoFileIOException and is
                // handled in the catch below.
                Tool.ActionWithAggregatedException(() =>
                {
                    isExistPattern = TORMETO.BaseFramework.Tool.ExistsDirectoryFile(itemName, pattern);
                });
            }
            catch (TormetoFileIOException ex)
            {
                StringBuilder msg = new StringBuilder();
                // The inner exception message comes first, then the wrapper's message, in a single
                // warning box.
                msg.AppendLine(ex.InnerException.Message);
                msg.AppendLine(ex.Message);
                TormetoMessageBox.ShowExclamation(this, msg.ToString(), Text);
                return DialogResult.None;
            }

            // No matching file means nothing to delete, and output goes ahead.
            if (isExistPattern == false)
            {
                return DialogResult.OK;
            }
            // Only Excel and Word outputs go on to the delete question and the deletion below;
            // any other type returns OK here.
            if (outputMethodType != OutputMethodType.ExcelFile && outputMethodType != OutputMethodType.WordFile)
            {
                return DialogResult.OK;
            }

            // The question names the prefix and the kind, for example ABC and Excel.
            string q = string.Format("ファイル名に「{0}」で始まる{1}ファイルが存在します。\n指定されたパスに存在するファイルを削除してよろしいですか。", programName, kind);
            // Declining returns None, which keeps the dialog open without deleting anything.
            if (TormetoMessageBox.ShowQuestion(this, q, Text, false) == false)
            {
                return DialogResult.None;
            }
            //ファイルを削除
            try
            {
                // DeleteDirectoryFiles keeps only the file it is given, so only the files the
                // question names are deleted here.
                Tool.ActionWithAggregatedException(() =>
                {
                    // Every file in the directory that matches the pattern is deleted, using the
                    // same pattern as the search above.
                    foreach (string file in System.IO.Directory.GetFiles(itemName, pattern))
                    {
                        System.IO.File.Delete(file);
                    }
                });
            }
            catch (TormetoFileIOException)
            {
                // Any deletion failure stops the run and keeps the dialog open.
                TormetoMessageBox.ShowExclamation(this, "ファイルの削除に失敗しました。実行を中止します。", Text);
                return DialogResult.None;
            }
            return DialogResult.OK;
        }

        #endregion

        #endregion

        #region -設定変更イベント-

        /// <summary>設定変更イベント</summary>
        protected override void OnOptionSelectedIndexChanged(EventArgs e)
        {
            // Screen, Printer and JournalSlip share one colour-mode option, so a change made under
            // any of them is copied to the others.
            if (this.SelectedOutputMethodType == OutputMethodType.Screen
                || this.SelectedOutputMethodType == OutputMethodType.Printer
                || this.SelectedOutputMethodType == OutputMethodType.JournalSlip)
            {
                this.OutputHeader.OutputMethods[OutputMethodType.Screen].OptionSelectedIndex
                    = this.OptionSelectedIndex;
                this.OutputHeader.OutputMethods[OutputMethodType.Printer].OptionSelectedIndex
                    = this.OptionSelectedIndex;
                // The journal entry is looked up by type only after Exists confirms it is in the
                // list; Screen and Printer are indexed without that check.
                if (this.OutputHeader.OutputMethods.Exists(target => target.Type == OutputMethodType.JournalSlip))
                {
                    this.OutputHeader.OutputMethods[OutputMethodType.JournalSlip].OptionSelectedIndex
                        = this.OptionSelectedIndex;
                }
            }
            base.OnOptionSelectedIndexChanged(e);
        }

        #endregion

        #region -出力方式変更イベント-

        /// <summary>出力方式変更イベント</summary>
        protected override void OnOutputMethodChanged(EventArgs e)
        {
            // E-document integration is enabled only when the entity allows it and PDF is the
            // selected method.
            this.OutputHeader.EDocIntegrationEnabled = this.BindingEntity.EDocIntegrationEnalbed
                                                       && this.SelectedOutputMethodType == OutputMethodType.PdfFile;
            // The format list is rebuilt for the newly selected method before the base handling
            // runs.
            InitFormatComboBox();
            base.OnOutputMethodChanged(e);
        }

        #endregion

        #endregion

    }
}
