using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// 配賦元科目の補助中小科目の設定ダイアログです。
    /// </summary>
    public class HojoSettingDialog : TormetoDialog
    {
        #region "プロパティ"

        /// <summary>
        /// デザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 借方/配賦元科目のコード入力部分
        /// </summary>
        private Acc.UIParts.CondSetting.AccLabeledCodeSetting LabeledCodeSettingKmk;
        /// <summary>
        /// 貸方科目のコード入力部分
        /// </summary>
        private Acc.UIParts.CondSetting.AccLabeledCodeSetting LabeledCodeSettingKmkHojoCr;

        /// <summary>
        /// クライアント情報
        /// </summary>
        private ClientProcessInfo m_ClientInfo;

        /// <summary>
        /// 入力プログラム種別
        /// </summary>
        private InputProgramClass m_InputProgramClass;

        /// <summary>
        /// 会社情報エンティティを取得又は設定します。
        /// </summary>
        public BEComp Comp { get; set; }

        /// <summary>
        /// 配賦元科目エンティティを取得又は設定します。
        /// </summary>
        public BEKmk AllocationBaseKmk{ get; set; }

        /// <summary>
        /// 配賦元科目の設定補助コードエンティティを取得又は設定します。
        /// </summary>
        public BEHojo AllocationBaseHojo { get; set; }

        /// <summary>
        /// 配賦元科目の設定小科目コードエンティティを取得又は設定します。
        /// </summary>
        public BEHojo AllocationBaseSho { get; set; }

        /// <summary>
        /// 配賦元貸方科目エンティティを取得又は設定します。
        /// </summary>
        public BEKmk CrAllocationBaseKmk { get; set; }

        /// <summary>
        /// 配賦先貸方科目の設定補助コードエンティティを取得又は設定します。
        /// </summary>
        public BEHojo CrAllocationBaseHojo { get; set; }

        /// <summary>
        /// 配賦先貸方科目の設定小科目コードエンティティを取得又は設定します。
        /// </summary>
        public BEHojo CrAllocationBaseSho { get; set; }

        /// <summary>
        /// BEKmkリストを取得します。
        /// </summary>
        public List<BEKmk> KmkList { get; private set; }

        /// <summary>
        /// BEHojoリストを取得します。
        /// </summary>
        public List<BEHojo> HojoList { get; private set; }

        /// <summary>
        /// 配賦元補助科目の名称
        /// </summary>
        private const string SourceText = "配賦元";

        /// <summary>
        /// 借方科目の名称
        /// </summary>
        private const string DrText = "借方";

        /// <summary>
        /// 貸方科目の名称
        /// </summary>
        private const string CrText = "貸方";

        /// <summary>
        /// 配賦元補助科目の表示項目名称を取得します。
        /// </summary>
        private string HojoItemName
        {
            get
            {
                // Builds the sub-level caption from the mode and the main account's levels. For
                // example, SimpleAllocation with HojoCount 3 gives "配賦元補助科目", and another mode
                // with HojoCount 0 gives "借方中科目". AllocationBaseKmk must be set before this is
                // read.
                return  ((this.m_InputProgramClass == InputProgramClass.SimpleAllocation) ? SourceText : DrText)
                             + ((this.AllocationBaseKmk.HojoCount > 0) ? "補助科目" : "中科目");
            }
        }

        /// <summary>
        /// 配賦元小科目の表示項目名称を取得します。
        /// </summary>
        private string ShoItemName
        {
            // Same prefix choice as HojoItemName, always followed by "小科目".
            get { return  ((this.m_InputProgramClass == InputProgramClass.SimpleAllocation) ? SourceText : DrText) + "小科目"; }
        }

        /// <summary>
        /// 配賦先補助科目の表示項目名称を取得します。
        /// </summary>
        private string CrHojoItemName
        {
            get
            {
                // Reads CrAllocationBaseKmk.HojoCount. This property is only used in the
                // non-SimpleAllocation branch, so the credit account need only be set in those
                // modes.
                return CrText + ((this.CrAllocationBaseKmk.HojoCount > 0) ? "補助科目" : "中科目");
            }
        }
        #endregion

        #region "構築/廃棄"

        /// <summary>
        /// HojoSettingDialogのインスタンスを作成します。
        /// </summary>
        /// <param name="clientInfo">クライアントの情報</param>
        /// <param name="inputProgramClass">入力プログラムの種別</param>
        public HojoSettingDialog(ClientProcessInfo clientInfo, InputProgramClass inputProgramClass)
        {
            // コードの初期化
            InitializeComponent();
            // コードの設定
            LabeledCodeSettingKmk.ClientProcess = clientInfo;
            // Both controls receive the client info even though the credit one is hidden later in
            // SimpleAllocation.
            LabeledCodeSettingKmkHojoCr.ClientProcess = clientInfo;
            // プロパティの設定
            this.m_ClientInfo = clientInfo;
            this.m_InputProgramClass = inputProgramClass;
            // Starts both lists empty. The setters are private, so callers fill them through the
            // getters after construction. They must do so before the handle is created, because
            // CreateConditionEx copies them at that point.
            this.KmkList = new List<BEKmk>();
            this.HojoList = new List<BEHojo>();
        }

        #endregion


        #region "メソッド"
        /// <summary>
        /// ダイアログ表示直後の処理
        /// </summary>
        /// <param name="e">イベントデータを保持しているEventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Puts the cursor in the debit/source code control once the dialog is shown.
            this.LabeledCodeSettingKmk.Select();
            this.LabeledCodeSettingKmk.Focus();
        }

        /// <summary>
        /// ダイアログのコントロールが作成される前処理
        /// </summary>
        protected override void OnCreateControl()
        {
            // Setup runs only while a live handle exists. base.OnCreateControl at the end runs
            // either way.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // 配賦元科目のコンディションを対象科目から作成
                ConditionEx kmkCondition = this.CreateConditionEx(this.AllocationBaseKmk, this.AllocationBaseHojo,
                                                                  this.AllocationBaseSho);

                // ラベル文言を設定
                if (this.m_InputProgramClass == InputProgramClass.SimpleAllocation)
                {
                    this.LabeledCodeSettingKmk.LabelText = "配賦元科目(&S)";
                }
                else
                {
                    this.LabeledCodeSettingKmk.LabelText = "借方科目(&D)";
                }
                // Turns off automatic labelling so the mode-specific LabelText set just above is
                // kept.
                this.LabeledCodeSettingKmk.AutoLabelText = false;

                // プログラム名を設定
                this.LabeledCodeSettingKmk.ProgramName = this.m_ClientInfo.Caption;
                this.LabeledCodeSettingKmk.MessageCaption = this.m_ClientInfo.Caption;

                // 読み取り専用の補助科目が存在しているかどうかを設定
                this.LabeledCodeSettingKmk.HojoReadOnly = (this.AllocationBaseHojo != null);
                this.LabeledCodeSettingKmk.ShoReadOnly = (this.AllocationBaseSho != null);

                // 補助科目の図項目名の設定
                this.LabeledCodeSettingKmk.HojoCodeSetItemName = this.HojoItemName;
                this.LabeledCodeSettingKmk.ShoCodeSetItemName = this.ShoItemName;

                //コード入力部分にコンディションを設定
                this.LabeledCodeSettingKmk.BindingEntity = kmkCondition;

                // Pushes the condition's preset codes and candidate lists into the control's UI.
                this.LabeledCodeSettingKmk.BindData(DataBindingDirection.UiFromData);

                // The credit control is configured only outside SimpleAllocation. Its
                // ShoCodeSetItemName is not overwritten, so the designer value "貸方小科目" stays.
                if (this.m_InputProgramClass != InputProgramClass.SimpleAllocation)
                {
                    // 配賦先科目のコンディションを対象科目から作成
                    ConditionEx allocationKmkCondition =
                        this.CreateConditionEx(this.CrAllocationBaseKmk, this.CrAllocationBaseHojo,
                                               this.CrAllocationBaseSho);

                    // プログラム名を設定
                    this.LabeledCodeSettingKmkHojoCr.ProgramName = this.m_ClientInfo.Caption;
                    this.LabeledCodeSettingKmkHojoCr.MessageCaption = this.m_ClientInfo.Caption;

                    // 読み取り専用の補助科目が存在しているかどうかを設定
                    this.LabeledCodeSettingKmkHojoCr.HojoReadOnly = (this.CrAllocationBaseHojo != null);
                    this.LabeledCodeSettingKmkHojoCr.ShoReadOnly = (this.CrAllocationBaseSho != null);

                    // 補助科目の図項目名の設定
                    this.LabeledCodeSettingKmkHojoCr.HojoCodeSetItemName = this.CrHojoItemName;

                    // コード入力部分にコンディションを設定
                    this.LabeledCodeSettingKmkHojoCr.BindingEntity = allocationKmkCondition;

                    this.LabeledCodeSettingKmkHojoCr.BindData(DataBindingDirection.UiFromData);
                }

                // Runs after binding so the dialog size is based on the controls as they are now
                // filled.
                this.UpdateLayout();
            }

            base.OnCreateControl();
        }

        /// <summary>
        /// OKボタンが押下された際の処理です。
        /// </summary>
        protected override void ClickOkButton()
        {
            // On a failed check the method returns before base.ClickOkButton. The dialog stays
            // open and the public properties keep their incoming values.
            if (!this.ValidateDialogValues())
            {
                return;
            }

            // Copies the user's selections back so the caller can read them after the dialog
            // closes. In SimpleAllocation the credit properties are left as the caller set them.
            this.AllocationBaseHojo = this.LabeledCodeSettingKmk.SelectedHojo;
            this.AllocationBaseSho = this.LabeledCodeSettingKmk.SelectedSho;

            if (this.m_InputProgramClass != InputProgramClass.SimpleAllocation)
            {
                this.CrAllocationBaseHojo = this.LabeledCodeSettingKmkHojoCr.SelectedHojo;
                this.CrAllocationBaseSho = this.LabeledCodeSettingKmkHojoCr.SelectedSho;
            }

            base.ClickOkButton();
        }

        /// <summary>
        /// 会社設定のエンティティとコード入力部分のエンティティを作成します
        /// </summary>
        /// <param name="allocationBaseKmk">引数BEKmkオブジェクト</param>
        /// <param name="allocationBaseHojo">引数BEHojoオブジェクト</param>
        /// <param name="allocationBaseSho">引数BEHojoオブジェクト</param>
        /// <returns>エンティティを返します</returns>
        private ConditionEx CreateConditionEx(BEKmk allocationBaseKmk, BEHojo allocationBaseHojo, BEHojo allocationBaseSho)
        {
            // Builds a fresh ConditionData on every call. AddRange copies the element references
            // of KmkList and HojoList into new lists, so changing those lists later does not
            // affect an already bound condition.
            ConditionEx conditionEx = new ConditionEx();

            // コード入力のデータ部分
            ConditionData cd = new ConditionData();
            // 会社情報
            cd.Comp = this.Comp;
            // 科目情報
            cd.KmkList.AddRange(this.KmkList);
            // 補助科目情報
            cd.HojoList.AddRange(this.HojoList);
            conditionEx.ConditionData = cd;
            // 現在選択されているコード情報
            conditionEx.Kmk = allocationBaseKmk.Id;
            if (allocationBaseHojo != null)
            {
                conditionEx.Hojo = allocationBaseHojo.Id;
            }
            if (allocationBaseSho != null)
            {
                conditionEx.Sho = allocationBaseSho.Id;
            }
            return conditionEx;
        }


        /// <summary>
        /// ダイアログ上の選択データがすべて正しいかどうかを検証します。
        /// </summary>
        /// <returns>すべてのデータに問題が無ければtrue、少なくとも片方のデータが不正の場合はfalseを返します。</returns>
        private bool ValidateDialogValues()
        {
            HojoSettingResult resultKmkHojo = null;
            HojoSettingResult resultRequired = null;

            // Checks run in a fixed order and stop at the first failure. First each side's main
            // account and preset sub-level must be unchanged, and only then are required levels
            // checked. For Kokuyo/Genkin this is debit, then credit, for each kind of check.
            switch (m_InputProgramClass)
            {
                case InputProgramClass.Kokuyo:
                case InputProgramClass.Genkin:

#region 借方/配賦元科目
                    // 借方科目は変更できないことを確認
                    resultKmkHojo = this.IsEqualsBaseKmkHojo(
                        LabeledCodeSettingKmk, AllocationBaseKmk, AllocationBaseHojo, DrCrMode.Dr);
                    if (!resultKmkHojo.Result)
                    {
                        TormetoMessageBox.ShowExclamation(this,
                            resultKmkHojo.ErrorMessage, this.m_ClientInfo.Caption);

                        // Clearing DialogResult keeps the modal dialog from closing on this OK
                        // press.
                        this.DialogResult = DialogResult.None;

                        // Rebinds the control to a fresh condition from the original presets,
                        // discarding the user's change before moving focus to the field named by
                        // the check.
                        this.LabeledCodeSettingKmk.BindingEntity =
                            this.CreateConditionEx(
                                AllocationBaseKmk, AllocationBaseHojo, AllocationBaseSho);
                        LabeledCodeSettingKmk.BindData(DataBindingDirection.UiFromData);

                        LabeledCodeSettingKmk.SetFocus(resultKmkHojo.FocusCodeSetType);

                        return false;
                    }

                    // 貸方科目
                    resultKmkHojo = this.IsEqualsBaseKmkHojo(
                        LabeledCodeSettingKmkHojoCr, CrAllocationBaseKmk, CrAllocationBaseHojo, DrCrMode.Cr);
                    if (!resultKmkHojo.Result)
                    {
                        TormetoMessageBox.ShowExclamation(this,
                            resultKmkHojo.ErrorMessage, this.m_ClientInfo.Caption);

                        this.DialogResult = DialogResult.None;

                        // Same rollback as for the debit side, applied to the credit control and
                        // the Cr* presets.
                        this.LabeledCodeSettingKmkHojoCr.BindingEntity =
                            this.CreateConditionEx(
                                CrAllocationBaseKmk, CrAllocationBaseHojo, CrAllocationBaseSho);
                        LabeledCodeSettingKmkHojoCr.BindData(DataBindingDirection.UiFromData);

                        LabeledCodeSettingKmkHojoCr.SetFocus(resultKmkHojo.FocusCodeSetType);

                        return false;
                    }

                    //科目、補助科目
                    resultRequired = this.ValidateRequiredItem(LabeledCodeSettingKmk);
                    // Reached only when both sides still hold their preset codes, so the required
                    // check sees the original main accounts.
                    if (!resultRequired.Result)
                    {
                        TormetoMessageBox.ShowExclamation(this,
                                resultRequired.ErrorMessage, this.m_ClientInfo.Caption);
                        this.DialogResult = DialogResult.None;

                        LabeledCodeSettingKmk.SetFocus(resultRequired.FocusCodeSetType);
                        return false;
                    }

                    //貸方科目、補助科目
                    resultRequired = this.ValidateRequiredItem(LabeledCodeSettingKmkHojoCr);
                    if (!resultRequired.Result)
                    {
                        TormetoMessageBox.ShowExclamation(this,
                                resultRequired.ErrorMessage, this.m_ClientInfo.Caption);
                        this.DialogResult = DialogResult.None;

                        LabeledCodeSettingKmkHojoCr.SetFocus(resultRequired.FocusCodeSetType);
                        return false;
                    }

                    break;
#endregion

#region 配賦元
                // Only the source control is checked here. The hidden credit control is never
                // validated in this mode.
                case InputProgramClass.SimpleAllocation:
                    // 配賦元科目は変更できないことを確認
                    resultKmkHojo = this.IsEqualsBaseKmkHojo(
                        LabeledCodeSettingKmk, AllocationBaseKmk, AllocationBaseHojo, DrCrMode.Source);
                    if (!resultKmkHojo.Result)
                    {
                        TormetoMessageBox.ShowExclamation(this,
                                resultKmkHojo.ErrorMessage, this.m_ClientInfo.Caption);

                        this.DialogResult = DialogResult.None;

                        this.LabeledCodeSettingKmk.BindingEntity =
                            this.CreateConditionEx(
                                AllocationBaseKmk, AllocationBaseHojo, AllocationBaseSho);
                        LabeledCodeSettingKmk.BindData(DataBindingDirection.UiFromData);

                        LabeledCodeSettingKmk.SetFocus(resultKmkHojo.FocusCodeSetType);

                        return false;
                    }

                    //科目、補助科目
                    resultRequired = this.ValidateRequiredItem(LabeledCodeSettingKmk);
                    if (!resultRequired.Result)
                    {
                        TormetoMessageBox.ShowExclamation(this,
                            resultRequired.ErrorMessage, this.m_ClientInfo.Caption);
                        this.DialogResult = DialogResult.None;

                        LabeledCodeSettingKmk.SetFocus(resultRequired.FocusCodeSetType);
                        return false;
                    }

                    break;
#endregion

                default:
                    // Any other program class fails here, so the dialog only works with Kokuyo,
                    // Genkin and SimpleAllocation.
                    throw new TormetoException("配賦処理以外の入力プログラムが指定されました。");
            }

            return true;
        }
        #endregion

        /// <summary>
        /// 選択した科目・補助がコードの初期設定の値と同じであるかどうかを検証する処理です。
        /// </summary>
        /// <param name="labeledCodeSetting">科目・補助のコード入力部分</param>
        /// <param name="baseKmk">コード入力の初期値の科目エンティティ</param>
        /// <param name="baseHojo">コード入力の初期値の補助科目エンティティ</param>
        /// <param name="drCrMode">DrCr区分</param>
        /// <returns>検証結果を返します。</returns>
        private HojoSettingResult IsEqualsBaseKmkHojo(Acc.UIParts.CondSetting.AccLabeledCodeSetting labeledCodeSetting,
            BEKmk baseKmk, BEHojo baseHojo, DrCrMode drCrMode)
        {
            // A preset main account is required. Without it there is nothing to compare the
            // selection against.
            if (baseKmk == null)
            {
                throw new TormetoArgumentException("初期設定された主科目が存在していません。");
            }

            bool result = true;
            string errorMessage = string.Empty;
            CodeSetTypeEnum focusCodeSetType = CodeSetTypeEnum.None;

            int baseKmkId = baseKmk.Id;
            // A missing preset or selection is treated as Id 0. The sub-level Ids are compared
            // only when a preset sub-level exists, so an unset preset never fails against a
            // selection.
            int baseHojoId = (baseHojo != null) ? baseHojo.Id : 0;

            int kmkId = (labeledCodeSetting.SelectedKmk != null) ? labeledCodeSetting.SelectedKmk.Id : 0;
            int hojoId = (labeledCodeSetting.SelectedHojo != null) ? labeledCodeSetting.SelectedHojo.Id : 0;

            // 主科目
            if (baseKmkId != kmkId)
            {
                result = false;
                errorMessage = ErrorMessage.GetNotModifyAllocationBaseKmkHojo(drCrMode, "主科目");
                if (baseHojo != null)
                {
                    focusCodeSetType = CodeSetTypeEnum.Sho;
                }
                else
                {
                    focusCodeSetType = (baseKmk.CombineType == KmkCombineMode.Hojo) ? CodeSetTypeEnum.Hojo : CodeSetTypeEnum.Cyu;
                }
            }

            // 補助科目
            else if(baseHojo != null)
            {
                if (baseHojoId != hojoId)
                {
                    result = false;
                    errorMessage = ErrorMessage.GetNotModifyAllocationBaseKmkHojo(drCrMode, "中科目");
                    focusCodeSetType = CodeSetTypeEnum.Sho;
                }
            }

            return new HojoSettingResult(result, errorMessage, focusCodeSetType);
        }

        /// <summary>
        /// 科目、補助が必須入力基準を満たしているかどうかを検証する処理です。
        /// </summary>
        /// <param name="labeledCodeSetting">科目・補助のコード入力部分</param>
        /// <returns>科目、補助が必須入力基準を満たしている場合はtrue、そうでない場合はfalseを返します。</returns>
        private HojoSettingResult ValidateRequiredItem(Acc.UIParts.CondSetting.AccLabeledCodeSetting labeledCodeSetting)
        {
            bool result = true;
            string errorMessage = string.Empty;
            CodeSetTypeEnum focusCodeSetType = CodeSetTypeEnum.None;
            // Requires a sub-level whenever the selected main account has any 補助 or 中 levels. For
            // example, HojoCount 0, CyuCount 2 and nothing selected gives an error naming
            // HojoCodeSetItemName, with focus on Cyu. SelectedKmk must be non-null here, since its
            // counts are read directly.
            if ((labeledCodeSetting.SelectedHojo == null)
                && (labeledCodeSetting.SelectedKmk.HojoCount > 0 || labeledCodeSetting.SelectedKmk.CyuCount > 0))
            {
                result = false;
                errorMessage = ErrorMessage.GetNotSettingItem(labeledCodeSetting.HojoCodeSetItemName);
                focusCodeSetType = (labeledCodeSetting.SelectedKmk.HojoCount > 0)
                                       ? CodeSetTypeEnum.Hojo
                                       : CodeSetTypeEnum.Cyu;

            }
            else if ((labeledCodeSetting.SelectedSho == null)
                && (labeledCodeSetting.SelectedHojo != null)
                && (labeledCodeSetting.SelectedHojo.ShoCount > 0))
            {
                result = false;
                errorMessage = ErrorMessage.GetNotSettingItem(labeledCodeSetting.ShoCodeSetItemName);
                focusCodeSetType = CodeSetTypeEnum.Sho;
            }

            return new HojoSettingResult(result, errorMessage, focusCodeSetType);
        }

        /// <summary>
        /// ダイアログのサイズを調整
        /// </summary>
        protected void UpdateLayout()
        {
            // Width is the control width plus its left offset on both sides. With the designer
            // values this is 276 + 12 × 2 = 300.
            int width = 0;
            int height = 0;

            int leftMargin = this.LabeledCodeSettingKmk.Location.X;
            width = (this.LabeledCodeSettingKmk.Width + (leftMargin * 2));
            if (this.m_InputProgramClass == InputProgramClass.SimpleAllocation)
            {
                this.LabeledCodeSettingKmkHojoCr.Visible = false;
                // In SimpleAllocation, the hidden credit control's height and the gap above it are
                // removed. With the designer values the gap is 88 − 12 − 58 = 18, so the height is
                // 192 − 58 − 18 = 116. AutoSize can change these sizes at run time.
                int heightMargin = this.LabeledCodeSettingKmkHojoCr.Location.Y - this.LabeledCodeSettingKmk.Location.Y - this.LabeledCodeSettingKmk.Height;
                height = (this.ClientSize.Height - this.LabeledCodeSettingKmkHojoCr.Height - heightMargin);
            }
            else
            {
                // With both controls shown, the current client height is kept and only the width
                // is adjusted.
                height = this.ClientSize.Height;
            }

            // Applies both dimensions at once, so the buttons laid out by the base dialog follow
            // the new client area.
            this.ClientSize = new Size(width, height);
        }

        #region "構築/廃棄"

        /// <summary>
        /// リソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, then lets the base
            // dialog release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Windows フォーム デザイナ生成のコード"

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.LabeledCodeSettingKmk = new TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting();
            this.LabeledCodeSettingKmkHojoCr = new TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(138, 158);
            this.ButtonOK.TabIndex = 1;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(216, 158);
            this.ButtonCancel.TabIndex = 2;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(216, 158);
            // 
            // LabeledCodeSettingKmk
            // 
            this.LabeledCodeSettingKmk.AutoSelectHojo = true;
            this.LabeledCodeSettingKmk.AutoSelectKmk = true;
            this.LabeledCodeSettingKmk.AutoSelectSho = true;
            this.LabeledCodeSettingKmk.AutoSize = true;
            this.LabeledCodeSettingKmk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LabeledCodeSettingKmk.CanMoveFocus = false;
            this.LabeledCodeSettingKmk.CodeSetPattern = TORMETO.Acc.UIParts.CondSetting.CodeSetPattern.KmkHojoSho;
            this.LabeledCodeSettingKmk.HojoCodeSetItemName = "配賦元補助科目";
            this.LabeledCodeSettingKmk.IsValidateAlways = false;
            this.LabeledCodeSettingKmk.KmkCodeSetItemName = "配賦元主科目";
            this.LabeledCodeSettingKmk.KmkReadOnly = true;
            this.LabeledCodeSettingKmk.LabelText = "科目／補助";
            this.LabeledCodeSettingKmk.Location = new System.Drawing.Point(12, 12);
            this.LabeledCodeSettingKmk.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.LabeledCodeSettingKmk.Name = "LabeledCodeSettingKmk";
            this.LabeledCodeSettingKmk.ShoCodeSetItemName = "配賦元小科目";
            this.LabeledCodeSettingKmk.Size = new System.Drawing.Size(276, 58);
            this.LabeledCodeSettingKmk.TabIndex = 103;
            // 
            // LabeledCodeSettingKmkHojoCr
            // 
            this.LabeledCodeSettingKmkHojoCr.AutoSelectHojo = true;
            this.LabeledCodeSettingKmkHojoCr.AutoSelectKmk = true;
            this.LabeledCodeSettingKmkHojoCr.AutoSelectSho = true;
            this.LabeledCodeSettingKmkHojoCr.AutoSize = true;
            this.LabeledCodeSettingKmkHojoCr.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LabeledCodeSettingKmkHojoCr.CanMoveFocus = false;
            this.LabeledCodeSettingKmkHojoCr.CodeSetPattern = TORMETO.Acc.UIParts.CondSetting.CodeSetPattern.KmkHojoSho;
            this.LabeledCodeSettingKmkHojoCr.HojoCodeSetItemName = "貸方補助科目";
            this.LabeledCodeSettingKmkHojoCr.IsValidateAlways = false;
            this.LabeledCodeSettingKmkHojoCr.KmkCodeSetItemName = "貸方主科目";
            this.LabeledCodeSettingKmkHojoCr.KmkReadOnly = true;
            this.LabeledCodeSettingKmkHojoCr.LabelText = "貸方科目(&C)";
            this.LabeledCodeSettingKmkHojoCr.Location = new System.Drawing.Point(12, 88);
            this.LabeledCodeSettingKmkHojoCr.Margin = new System.Windows.Forms.Padding(3, 18, 3, 0);
            this.LabeledCodeSettingKmkHojoCr.Name = "LabeledCodeSettingKmkHojoCr";
            this.LabeledCodeSettingKmkHojoCr.ShoCodeSetItemName = "貸方小科目";
            this.LabeledCodeSettingKmkHojoCr.Size = new System.Drawing.Size(276, 58);
            this.LabeledCodeSettingKmkHojoCr.TabIndex = 104;
            // 
            // HojoSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 192);
            this.Controls.Add(this.LabeledCodeSettingKmkHojoCr);
            this.Controls.Add(this.LabeledCodeSettingKmk);
            this.HelpVisible = false;
            this.Name = "HojoSettingDialog";
            this.StatusBarVisible = false;
            this.Text = "配賦元補助中小科目の設定";
            this.Controls.SetChildIndex(this.LabeledCodeSettingKmk, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.LabeledCodeSettingKmkHojoCr, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// 処理の結果情報を示すクラスです。
        /// </summary>
        private class HojoSettingResult
        {
            /// <summary>
            /// 配賦元の補助科目の検証結果情報を取得または設定する処理
            /// </summary>
            public bool Result { get; private set; }

            /// <summary>
            /// 配賦元の補助科目の検証エラー文言を取得または設定する処理
            /// </summary>
            public string ErrorMessage { get; private set; }

            /// <summary>
            /// フォーカスを当てるコードセット指定する列挙体のプロパティ
            /// </summary>
            public CodeSetTypeEnum FocusCodeSetType { get; private set; }

            /// <summary>
            /// 検証結果を返すコンストラクタです。
            /// </summary>
            /// <param name="result">検証結果情報</param>
            /// <param name="errorMessage">検証エラー文言情報</param>
            /// <param name="focusCodeSetType">フォーカスを当てるコードセット</param>
            public HojoSettingResult(bool result, string errorMessage, CodeSetTypeEnum focusCodeSetType)
            {
                // Stores the three values once. The private setters make each result read-only
                // after construction.
                this.Result = result;
                this.ErrorMessage = errorMessage;
                this.FocusCodeSetType = focusCodeSetType;
            }
        }

        /// <summary>
        /// フィールド定義クラスです。
        /// </summary>
        private static class ErrorMessage
        {
            /// <summary>
            /// 配賦元科目/補助の調整不可メッセージ定義
            /// </summary>
            /// <param name="drCrMode">DrCr区分</param>
            /// <param name="master">マスタ種別</param>
            /// <returns>配賦元科目/補助の調整不可メッセージ</returns>
            public static string GetNotModifyAllocationBaseKmkHojo(DrCrMode drCrMode, string master)
            {
                string kmkName;
                // Chooses the prefix from the side. For example, Cr with "主科目" gives
                // "貸方主科目は変更できません。", and any other DrCrMode throws.
                switch (drCrMode)
                {
                    case DrCrMode.Dr:
                        kmkName = DrText + master;
                        break;
                    case DrCrMode.Cr:
                        kmkName = CrText + master;
                        break;
                    case DrCrMode.Source:
                        kmkName = SourceText + master;
                        break;
                    default:
                        throw new TormetoException("想定外の貸借区分が指定さました。");
                }
                return string.Format("{0}は変更できません。", kmkName);
            }

            /// <summary>
            /// 未設定項目メッセージ定義
            /// </summary>
            /// <param name="itemName">図項目名</param>
            /// <returns>未設定項目メッセージ</returns>
            public static string GetNotSettingItem(string itemName)
            {
                // Inserts the control's current item name, for example "借方補助科目を指定してください。" after
                // OnCreateControl has set the debit label.
                return string.Format("{0}を指定してください。", itemName);
            }
        }
    }
}
