/*
 * Hosts a panel of output-option checkboxes for an output condition screen. The owning screen
 * decides which boxes appear and which can be ticked, and the control copies their states to and
 * from an OtherOutputCondition that it finds by reflection on BindingEntity. Each Is...Visible
 * setter toggles one box and then calls UpdateLayout, which re-pairs the visible boxes into two
 * columns by resetting flow breaks and margins. BindData runs the general copy, where each item is
 * gated by its Visible state, while FDBindData copies only five items and gates them by Enabled.
 * Check changes on the boxes wired to CheckBoxes_CheckedChanged are mapped to an
 * OutputDetailItemType and raised as OutputDetailItemCheckChanged.
 */
using System;
using System.Reflection;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 出力詳細設定
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public partial class AccOutputDetailSetting : UserControlBase, IAccDataBinding
    {
        /// <summary>
        /// 出力詳細設定項目のチェック状態が変更された場合に発生します。
        /// </summary>
        [Category("ACC"), Description("出力詳細設定項目のチェック状態が変更された場合に発生します。 ")]
        public event EventHandler<OutputDetailItemCheckChangedEventArgs> OutputDetailItemCheckChanged;

        /// <summary>eDocアイコンを出力するか</summary>
        private bool m_OutputEdocIconEnabled = false;

        /// <summary>予算管理区分</summary>
        private BudgetManagement m_IsOmitRemType = BudgetManagement.Rem;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccOutputDetailSetting()
        {
            // InitializeComponent creates the labeled line, the flow panel and every checkbox,
            // each one hidden at first, and hooks most of them to CheckBoxes_CheckedChanged. Every
            // property and bind method below reads or writes those fields, so this call must stay
            // the first step.
            InitializeComponent();

            // Both text properties start as empty strings rather than null, so a caller that reads
            // them before assigning anything gets an empty value.
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
        }

        /// <summary>
        /// 画面の表示・非表示状態が変更されたときに UI の表示状態を最適化します。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // The base call runs first so that the Visible test below already sees the new state.
            base.OnVisibleChanged(e);

            // In WinForms, a child's Visible getter reads false while any ancestor is hidden. Any
            // UpdateLayout pass that ran while this control was hidden therefore counted no
            // visible boxes and put every box on the same pairing. Running it again when the
            // control becomes visible rebuilds the rows from the real states. Hiding the control
            // needs no pass.
            if (this.Visible)
            {
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// データバインドオブジェクト
        /// </summary>
        /// <value>データバインドオブジェクト</value>
        /// <returns>データバインドオブジェクト</returns>
        [Browsable(false)]
        [DefaultValue(null)]
        public object BindingEntity
        {
            // Any object can be assigned here. The bind methods look up its ConditionData and
            // OtherOutputCondition properties by name through reflection, so the entity needs no
            // shared base type. It must be non-null before BindData or FDBindData is called,
            // because each bind path starts by calling GetType on it.
            get;
            set;
        }

        /// <summary>
        /// データバインド
        /// </summary>
        /// <param name="direction">データバインド方向</param>
        public void BindData(DataBindingDirection direction)
        {
            // A direction value that matches neither case leaves both the entity and the
            // checkboxes untouched.
            switch (direction)
            {
                case DataBindingDirection.ControlToEntity:
                    DataBindControlToEntity();
                    break;
                case DataBindingDirection.EntityToControl:
                    DataBindEntityToControl();
                    break;
            }
        }

        /// <summary>
        /// 出力詳細設定_フォルダ専用 データバインド
        /// </summary>
        /// <param name="direction">データバインド方向</param>
        public void FDBindData(DataBindingDirection direction)
        {
            // The dispatch is the same as in BindData, but it goes to the FD variants. These copy
            // only the monthly page break, company name, print date, printer info and balance
            // sheet reference date items, and they test Enabled instead of Visible.
            switch (direction)
            {
                case DataBindingDirection.ControlToEntity:
                    this.FDDataBindControlToEntity();
                    break;
                case DataBindingDirection.EntityToControl:
                    this.FDDataBindEntityToControl();
                    break;
            }
        }

        /// <summary>
        /// メッセージキャプションを取得・設定します。
        /// </summary>
        /// <value>メッセージキャプション</value>
        [Browsable(false)]
        public string MessageCaption
        {
            // This is a plain auto-property with no side effects. The constructor sets it to an
            // empty string.
            get;
            set;
        }

        /// <summary>
        /// プログラム名を設定します。
        /// </summary>
        /// <value>プログラム名</value>
        [Browsable(false)]
        public string ProgramName
        {
            get;
            set;
        }

        #region プロパティ

        /// <summary>
        /// 「会社名を出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「会社名を出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsCompanyNameVisible
        {
            // This returns the checkbox's own Visible value, which reads false whenever this
            // control or one of its parents is hidden, even if the setter last received true. The
            // general bind methods test this getter, so they see every item as hidden while the
            // whole control is not shown.
            get { return this.CheckBoxCompName.Visible; }
            set 
            { 
                // A change in visibility changes which boxes share a row, so every Visible setter
                // ends with UpdateLayout. Setting several properties in a row runs the pass once
                // per setter, and the last run decides the final arrangement.
                this.CheckBoxCompName.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「会社名を出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「会社名を出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsCompanyNameEnable
        {
            // Enabled setters only toggle the box and do not touch the layout, because a disabled
            // box still takes its slot. FDDataBindEntityToControl and FDDataBindControlToEntity
            // use this state as the gate for the company name item.
            get { return this.CheckBoxCompName.Enabled; }
            set { this.CheckBoxCompName.Enabled = value; }
        }
        
        /// <summary>
        /// 「ページ番号を出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「ページ番号を出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsPageNumVisible
        {
            get { return this.CheckBoxPageNum.Visible; }
            set 
            {
                this.CheckBoxPageNum.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「ページ番号を出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「ページ番号を出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsPageNumEnable
        {
            // No bind method reads this Enabled state. It only decides whether the user can toggle
            // the page number box.
            get { return this.CheckBoxPageNum.Enabled; }
            set { this.CheckBoxPageNum.Enabled = value; }
        }
        
        /// <summary>
        /// 「印刷日付を出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「印刷日付を出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsOutputDateVisible
        {
            get { return this.CheckBoxOutputDate.Visible; }
            set 
            {
                // Print date is one of the five items shared by both bind paths. The general path
                // gates it on this Visible state, and the FD path gates it on IsOutputDateEnable.
                this.CheckBoxOutputDate.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「印刷日付を出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「印刷日付を出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsOutputDateEnable
        {
            get { return this.CheckBoxOutputDate.Enabled; }
            set { this.CheckBoxOutputDate.Enabled = value; }
        }
        
        /// <summary>
        /// 「印刷者情報を出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「印刷者情報を出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsOutputUserVisible
        {
            get { return this.CheckBoxOutputUser.Visible; }
            set 
            {
                this.CheckBoxOutputUser.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「印刷者情報を出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「印刷者情報を出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsOutputUserEnable
        {
            // The FD bind methods gate the printer info item on this Enabled state. A disabled box
            // is loaded unchecked and saved as false there, even while it is visible.
            get { return this.CheckBoxOutputUser.Enabled; }
            set { this.CheckBoxOutputUser.Enabled = value; }
        }
        
        /// <summary>
        /// 「同一日付・同一伝番の仕訳をまとめる」の表示状態
        /// </summary>
        [Category("ACC"), Description("「同一日付・同一伝番の仕訳をまとめる」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsCollectVisible
        {
            get { return this.CheckBoxCollect.Visible; }
            set 
            {
                // The collect item is copied only by the general bind methods, so it is gated only
                // on this Visible state.
                this.CheckBoxCollect.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「同一日付・同一伝番の仕訳をまとめる」の有効状態
        /// </summary>
        [Category("ACC"), Description("「同一日付・同一伝番の仕訳をまとめる」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsCollectEnable
        {
            get { return this.CheckBoxCollect.Enabled; }
            set { this.CheckBoxCollect.Enabled = value; }
        }
        
        /// <summary>
        /// 「入力日付を出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「入力日付を出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsInputDateVisible
        {
            get { return this.CheckBoxInputDate.Visible; }
            set 
            {
                this.CheckBoxInputDate.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「入力日付を出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「入力日付を出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsInputDateEnable
        {
            get { return this.CheckBoxInputDate.Enabled; }
            set { this.CheckBoxInputDate.Enabled = value; }
        }
        
        /// <summary>
        /// 「フセンを出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「フセンを出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsLabelVisible
        {
            get { return this.CheckBoxLabel.Visible; }
            set 
            {
                // This visibility gates IsLabel in both general bind methods. The box's caption is
                // set separately by OutputEdocIconEnabled.
                this.CheckBoxLabel.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「フセンを出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「フセンを出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsLabelEnable
        {
            get { return this.CheckBoxLabel.Enabled; }
            set { this.CheckBoxLabel.Enabled = value; }
        }
        
        /// <summary>
        /// 「入力担当者を出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「入力担当者を出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsInputUserVisible
        {
            get { return this.CheckBoxInputUser.Visible; }
            set 
            {
                this.CheckBoxInputUser.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「入力担当者を出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「入力担当者を出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsInputUserEnable
        {
            get { return this.CheckBoxInputUser.Enabled; }
            set { this.CheckBoxInputUser.Enabled = value; }
        }
        
        /// <summary>
        /// 「０円の科目も出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「０円の科目も出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsOutput0YenVisible
        {
            get { return this.CheckBoxOutput0Yen.Visible; }
            set 
            {
                this.CheckBoxOutput0Yen.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「０円の科目も出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「０円の科目も出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsOutput0YenEnable
        {
            get { return this.CheckBoxOutput0Yen.Enabled; }
            set { this.CheckBoxOutput0Yen.Enabled = value; }
        }
        
        /// <summary>
        /// 「摘要(補助科目)を省略して出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「摘要(補助科目)を省略して出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsOmitRemVisible
        {
            get { return this.CheckBoxOmitRem.Visible; }
            set 
            {
                // This box stands for the IsOmitRem flag whatever caption OmitRemType has given
                // it.
                this.CheckBoxOmitRem.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「摘要(補助科目)を省略して出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「摘要(補助科目)を省略して出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsOmitRemEnable
        {
            get { return this.CheckBoxOmitRem.Enabled; }
            set { this.CheckBoxOmitRem.Enabled = value; }
        }
        
        /// <summary>
        /// 「補助科目を省略して出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「補助科目を省略して出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsOmitHojoVisible
        {
            get { return this.CheckBoxOmitHojo.Visible; }
            set 
            {
                this.CheckBoxOmitHojo.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「補助科目を省略して出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「補助科目を省略して出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsOmitHojoEnable
        {
            get { return this.CheckBoxOmitHojo.Enabled; }
            set { this.CheckBoxOmitHojo.Enabled = value; }
        }
        
        /// <summary>
        /// 「金種表を出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「金種表を出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsMoneyListVisible
        {
            get { return this.CheckBoxMoneyList.Visible; }
            set 
            { 
                this.CheckBoxMoneyList.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「金種表を出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「金種表を出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsMoneyListEnable
        {
            get { return this.CheckBoxMoneyList.Enabled; }
            set { this.CheckBoxMoneyList.Enabled = value; }
        }
        
        /// <summary>
        /// 「総合計を出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「総合計を出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsTotalVisible
        {
            get { return this.CheckBoxTotal.Visible; }
            set 
            {
                this.CheckBoxTotal.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「総合計を出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「総合計を出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsTotalEnable
        {
            get { return this.CheckBoxTotal.Enabled; }
            set { this.CheckBoxTotal.Enabled = value; }
        }
        
        /// <summary>
        /// 「合計行を出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「合計行を出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsTotalLineVisible
        {
            get { return this.CheckBoxTotalLine.Visible; }
            set 
            {
                this.CheckBoxTotalLine.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「合計行を出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「合計行を出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsTotalLineEnable
        {
            get { return this.CheckBoxTotalLine.Enabled; }
            set { this.CheckBoxTotalLine.Enabled = value; }
        }
        
        /// <summary>
        /// 「伝票枚数を出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「伝票枚数を出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsJournalCountVisible
        {
            get { return this.CheckBoxJournalCount.Visible; }
            set 
            {
                this.CheckBoxJournalCount.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「伝票枚数を出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「伝票枚数を出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsJournalCountEnable
        {
            get { return this.CheckBoxJournalCount.Enabled; }
            set { this.CheckBoxJournalCount.Enabled = value; }
        }
        
        /// <summary>
        /// 「月ごとに改ページする」の表示状態
        /// </summary>
        [Category("ACC"), Description("「月ごとに改ページする」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsChangingPageByMonthlyVisible
        {
            get { return this.CheckBoxChangingPageByMonthly.Visible; }
            set 
            {
                // Monthly page break is handled by both bind paths: here by Visible, and in the FD
                // path by IsChangingPageByMonthlyEnable.
                this.CheckBoxChangingPageByMonthly.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「月ごとに改ページする」の有効状態
        /// </summary>
        [Category("ACC"), Description("「月ごとに改ページする」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsChangingPageByMonthlyEnable
        {
            get { return this.CheckBoxChangingPageByMonthly.Enabled; }
            // FDDataBindEntityToControl and FDDataBindControlToEntity read this Enabled state as
            // the gate for the monthly page break item.
            set { this.CheckBoxChangingPageByMonthly.Enabled = value; }
        }
        
        /// <summary>
        /// 「科目ごとに改ページする」の表示状態
        /// </summary>
        [Category("ACC"), Description("「科目ごとに改ページする」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsChangingPageByKmkVisible
        {
            get { return this.CheckBoxChangingPageByKmk.Visible; }
            set 
            {
                this.CheckBoxChangingPageByKmk.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「科目ごとに改ページする」の有効状態
        /// </summary>
        [Category("ACC"), Description("「科目ごとに改ページする」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsChangingPageByKmkEnable
        {
            get { return this.CheckBoxChangingPageByKmk.Enabled; }
            set { this.CheckBoxChangingPageByKmk.Enabled = value; }
        }
        
        /// <summary>
        /// 「勘定科目を省略して出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「勘定科目を省略して出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsOmitKmkVisible
        {
            get { return this.CheckBoxOmitKmk.Visible; }
            set 
            {
                this.CheckBoxOmitKmk.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「勘定科目を省略して出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「勘定科目を省略して出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsOmitKmkEnable
        {
            get { return this.CheckBoxOmitKmk.Enabled; }
            set { this.CheckBoxOmitKmk.Enabled = value; }
        }
        
        /// <summary>
        /// 「項目名を出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「項目名を出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsTitleVisible
        {
            get { return this.CheckBoxTitle.Visible; }
            set 
            {
                this.CheckBoxTitle.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「項目名を出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「項目名を出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsTitleEnable
        {
            get { return this.CheckBoxTitle.Enabled; }
            set { this.CheckBoxTitle.Enabled = value; }
        }
        
        /// <summary>
        /// 「バージョンを出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「バージョンを出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsVersionVisible
        {
            get { return this.CheckBoxVersion.Visible; }
            set 
            {
                this.CheckBoxVersion.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「バージョンを出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「バージョンを出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsVersionEnable
        {
            get { return this.CheckBoxVersion.Enabled; }
            set { this.CheckBoxVersion.Enabled = value; }
        }
        
        /// <summary>
        /// 「承認印を出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「承認印を出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsApproveVisible
        {
            get { return this.CheckBoxApprove.Visible; }
            set 
            {
                // The approval box is gated on this Visible state in both general bind methods,
                // and its check state is exposed as ApproveVisibleChecked.
                this.CheckBoxApprove.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「承認印を出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「承認印を出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsApproveEnable
        {
            get { return this.CheckBoxApprove.Enabled; }
            set { this.CheckBoxApprove.Enabled = value; }
        }
        
        /// <summary>
        /// 「エラー行を出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「エラー行を出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsErrorVisible
        {
            get { return this.CheckBoxError.Visible; }
            set 
            {
                // This visibility gates IsError in both general bind methods.
                this.CheckBoxError.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「エラー行を出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「エラー行を出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsErrorEnable
        {
            get { return this.CheckBoxError.Enabled; }
            set { this.CheckBoxError.Enabled = value; }
        }

        /// <summary>
        /// 「比率を出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「比率を出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsRationVisible
        {
            get { return this.CheckBoxRatio.Visible; }
            set
            {
                // IsRationVisible is the visibility property of CheckBoxRatio, and both general
                // bind methods use it as the gate for IsRatio.
                this.CheckBoxRatio.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「比率を出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「比率を出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsRatioEnable
        {
            get { return this.CheckBoxRatio.Enabled; }
            set { this.CheckBoxRatio.Enabled = value; }
        }

        /// <summary>
        /// 「１つのファイルで出力する」の表示状態
        /// </summary>
        [Category("ACC"), Description("「１つのファイルで出力する」の表示状態を設定します。"), DefaultValue(false)]
        public bool IsCollectedPageVisible
        {
            get { return this.CheckBoxCollectedPage.Visible; }
            set
            {
                // The single-file item is copied only by the general bind methods, gated on this
                // Visible state.
                this.CheckBoxCollectedPage.Visible = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 「１つのファイルで出力する」の有効状態
        /// </summary>
        [Category("ACC"), Description("「１つのファイルで出力する」の有効状態を設定します。"), DefaultValue(false)]
        public bool IsCollectedPageEnable
        {
            get { return this.CheckBoxCollectedPage.Enabled; }
            set { this.CheckBoxCollectedPage.Enabled = value; }
        }

		/// <summary>
		/// 「貸借対照表は基準日で出力する」の表示状態
		/// </summary>
		[Category("ACC"), Description("「貸借対照表は基準日で出力する」の表示状態を設定します。"), DefaultValue(false)]
		public bool IsBSReferenceDateVisible
		{
			get { return this.CheckBoxBSReferenceDate.Visible; }
			set
			{
				// The balance sheet reference date box is the last one added to the flow panel, so
				// it is the last box UpdateLayout places.
				this.CheckBoxBSReferenceDate.Visible = value;
				this.UpdateLayout();
			}
		}

		/// <summary>
		/// 「貸借対照表は基準日で出力する」の有効状態
		/// </summary>
		[Category("ACC"), Description("「貸借対照表は基準日で出力する」の有効状態を設定します。"), DefaultValue(false)]
		public bool IsBSReferenceDateEnable
		{
			get { return this.CheckBoxBSReferenceDate.Enabled; }
			// The FD bind methods gate IsBSReferenceDate on this Enabled state, while the general
			// ones use IsBSReferenceDateVisible.
			set { this.CheckBoxBSReferenceDate.Enabled = value; }
		}

        /// <summary>
        /// 「eDocアイコンを出力する」を有効にするかどうかを設定
        /// </summary>
        [Category("ACC"), Description("「eDocアイコンを出力する」を有効にするかどうかを設定します。" +
                        "このプロパティの値によってチェックボックスのキャプション文字列が変わります。"),
        DefaultValue(false)]
        public bool OutputEdocIconEnabled
        {
            get
            {
                return m_OutputEdocIconEnabled;
            }
            set
            {
                // The flag is stored before the caption is chosen, so the getter and the caption
                // stay in step. Only the caption of CheckBoxLabel changes; the box still binds to
                // IsLabel in either case.
                m_OutputEdocIconEnabled = value;
                if (m_OutputEdocIconEnabled)
                {
                    CheckBoxLabel.Text = "フセン／eDocアイコンを出力する";
                }
                else
                {
                    CheckBoxLabel.Text = "フセンを出力する";
                }
            }
        }

        /// <summary>
        /// 補助科目を省略して出力するを摘要を省略して出力するか
        /// </summary>
        [Browsable(false), DefaultValue(BudgetManagement.Rem)]
        public BudgetManagement OmitRemType
        {
            // This returns the last assigned value. It starts as BudgetManagement.Rem, which
            // matches the designer's first caption for CheckBoxOmitRem.
            get { return m_IsOmitRemType; }
            set
            {
                // The assignment inside the switch stores the value first and then selects on it.
                // A value that matches neither case is still stored but leaves the caption as it
                // was. Only the caption changes here; the box still reads and writes IsOmitRem.
                switch (m_IsOmitRemType = value)
                {
                    //摘要
                    case BudgetManagement.Rem:
                        this.CheckBoxOmitRem.Text = "摘要を省略して出力する";
                        break;
                    //補助科目
                    case BudgetManagement.Hojo:
                        this.CheckBoxOmitRem.Text = "補助科目を省略して出力する";
                        break;
                }
            }
        }

        /// <summary>
        /// CompanyName
        /// </summary>
        public bool CompanyNameChecked
        {
            get
            {
                // The ...Checked getters read the live check state with no Visible or Enabled
                // gating, unlike the bind methods. A hidden or disabled box reports whatever
                // Checked value it last held.
                return this.CheckBoxCompName.Checked;
            }
        }

        /// <summary>
        /// PageNum
        /// </summary>
        public bool PageNumChecked
        {
            get
            {
                return this.CheckBoxPageNum.Checked;
            }
        }

        /// <summary>
        /// OutputDate
        /// </summary>
        public bool OutputDateChecked
        {
            get
            {
                return this.CheckBoxOutputDate.Checked;
            }
        }

        /// <summary>
        /// OutputUser
        /// </summary>
        public bool OutputUserChecked
        {
            get
            {
                return this.CheckBoxOutputUser.Checked;
            }
        }

        /// <summary>
        /// Collect
        /// </summary>
        public bool CollectChecked
        {
            get
            {
                return this.CheckBoxCollect.Checked;
            }
        }

        /// <summary>
        /// InputDate
        /// </summary>
        public bool InputDateChecked
        {
            get
            {
                return this.CheckBoxInputDate.Checked;
            }
        }

        /// <summary>
        /// Label
        /// </summary>
        public bool LabelChecked
        {
            get
            {
                return this.CheckBoxLabel.Checked;
            }
        }

        /// <summary>
        /// InputUser
        /// </summary>
        public bool InputUserChecked
        {
            get
            {
                return this.CheckBoxInputUser.Checked;
            }
        }

        /// <summary>
        /// Output0Yen
        /// </summary>
        public bool Output0YenChecked
        {
            get
            {
                return this.CheckBoxOutput0Yen.Checked;
            }
        }

        /// <summary>
        /// OmitRem
        /// </summary>
        public bool OmitRemChecked
        {
            get
            {
                return this.CheckBoxOmitRem.Checked;
            }
        }

        /// <summary>
        /// OmitHojo
        /// </summary>
        public bool OmitHojoChecked
        {
            get
            {
                return this.CheckBoxOmitHojo.Checked;
            }
        }

        /// <summary>
        /// MoneyList
        /// </summary>
        public bool MoneyListChecked
        {
            get
            {
                return this.CheckBoxMoneyList.Checked;
            }
        }

        /// <summary>
        /// Total
        /// </summary>
        public bool TotalChecked
        {
            get
            {
                return this.CheckBoxTotal.Checked;
            }
        }

        /// <summary>
        /// TotalLine
        /// </summary>
        public bool TotalLineChecked
        {
            get
            {
                return this.CheckBoxTotalLine.Checked;
            }
        }

        /// <summary>
        /// JournalCount
        /// </summary>
        public bool JournalCountChecked
        {
            get
            {
                return this.CheckBoxJournalCount.Checked;
            }
        }

        /// <summary>
        /// ChangingPageByMonthly
        /// </summary>
        public bool ChangingPageByMonthlyChecked
        {
            get
            {
                // The getter returns the box state directly. The FD and general bind methods write
                // the same box from the entity, so after a load it reflects the gated value.
                return this.CheckBoxChangingPageByMonthly.Checked;
            }
        }

        /// <summary>
        /// ChangingPageByKmk
        /// </summary>
        public bool ChangingPageByKmkChecked
        {
            get
            {
                return this.CheckBoxChangingPageByKmk.Checked;
            }
        }

        /// <summary>
        /// OmitKmk
        /// </summary>
        public bool OmitKmkChecked
        {
            get
            {
                return this.CheckBoxOmitKmk.Checked;
            }
        }

        /// <summary>
        /// Title
        /// </summary>
        public bool TitleChecked
        {
            get
            {
                return this.CheckBoxTitle.Checked;
            }
        }

        /// <summary>
        /// Version
        /// </summary>
        public bool VersionChecked
        {
            get
            {
                return this.CheckBoxVersion.Checked;
            }
        }

        /// <summary>
        /// ApproveVisible
        /// </summary>
        public bool ApproveVisibleChecked
        {
            get
            {
                // Despite the name, this returns the check state of CheckBoxApprove, not its
                // visibility.
                return this.CheckBoxApprove.Checked;
            }
        }

        /// <summary>
        /// Error
        /// </summary>
        public bool ErrorChecked
        {
            get
            {
                return this.CheckBoxError.Checked;
            }
        }

        /// <summary>
        /// Ratio
        /// </summary>
        public bool RatioCheckd
        {
            get
            {
                // This returns the check state of CheckBoxRatio; the property name stands as
                // spelled.
                return this.CheckBoxRatio.Checked;
            }
        }

        /// <summary>
        /// CollectedPage
        /// </summary>
        public bool CollectedPageChecked
        {
            get
            {
                return this.CheckBoxCollectedPage.Checked;
            }
        }

        /// <summary>
        /// BSReferenceDate
        /// </summary>
        public bool BSReferenceDateChecked
        {
            get
            {
                return this.CheckBoxBSReferenceDate.Checked;
            }
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// UIを再設定(FlowLayoutPanelで行処理が適用されないようです)
        /// </summary>
        private void UpdateLayout()
        {
            // shown counts the visible boxes already placed. Its parity tells whether the current
            // box opens a row (even) or closes one (odd).
            int shown = 0;

            // The loop follows the order in which the designer added the boxes to FlowLayoutPanel,
            // which is also their on-screen order. Reordering those Add calls changes which boxes
            // pair up.
            foreach (Control ctrl in this.FlowLayoutPanel.Controls)
            {
                // An even count means this box opens a row, so it gets no flow break and no left
                // margin. For example, with CompName hidden and PageNum, OutputDate and OutputUser
                // shown: CompName and PageNum both see 0, so PageNum opens the row; OutputDate
                // sees 1 and closes it; OutputUser sees 2 and opens the next row.
                if (shown == 0 || (shown % 2) == 0)
                {
                    this.FlowLayoutPanel.SetFlowBreak(ctrl, false);
                    ctrl.Margin = new Padding(0, 0, 0, 0);
                }
                else
                {
                    // An odd count means this box is second in its row, so a flow break after it
                    // starts a new row. It gets the same one-pixel left margin the designer gives
                    // the right-column boxes.
                    this.FlowLayoutPanel.SetFlowBreak(ctrl, true);
                    ctrl.Margin = new Padding(1, 0, 0, 0);
                }

                // Hidden boxes still get a break and margin from the current count but do not
                // advance it, so the next visible box is placed as if the hidden one were absent.
                if (ctrl.Visible)
                {
                    shown++;
                }
            }
        }

        /// <summary>
        /// エンティティ→コントローラにデータバインド
        /// </summary>
        private void DataBindEntityToControl()
        {
            //条件情報取得
            PropertyInfo pi = this.BindingEntity.GetType().GetProperty("ConditionData");
            // Each lookup that finds no property, or a null value, ends the load silently and
            // leaves every checkbox as it was. The GetType call just above needs BindingEntity to
            // be non-null.
            if (pi == null)
            {
                return;
            }

            // A missing or null ConditionData stops the copy just as a missing
            // OtherOutputCondition does. All copied values come from OtherOutputCondition.
            ConditionData condData = pi.GetValue(this.BindingEntity, null) as ConditionData;
            if (condData == null)
            {
                return;
            }

            //出力条件情報取得
            pi = null;
            // The same PropertyInfo variable is reused for the second lookup on the entity's
            // runtime type.
            pi = this.BindingEntity.GetType().GetProperty("OtherOutputCondition");
            if (pi == null)
            {
                return;
            }

            //出力情報取得
            OtherOutputCondition otherOutputCondition = pi.GetValue(this.BindingEntity, null) as OtherOutputCondition;
            if (otherOutputCondition == null)
            {
                return;
            }

            //各情報
            CheckBoxOutput0Yen.Checked = IsOutput0YenVisible ? otherOutputCondition.IsOutput0Yen : false;
            // BindJournalItems is called with the condition and true on this load path, and with
            // false at the end of DataBindControlToEntity.
            this.BindJournalItems(otherOutputCondition, true);
            // Each box takes the entity value only while its Is...Visible getter is true;
            // otherwise it is forced unchecked. Binding while the whole control is hidden
            // therefore unchecks every box. Setting Checked raises CheckedChanged whenever the
            // value actually changes, so these assignments can fire OutputDetailItemCheckChanged
            // for each wired box during a load.
            CheckBoxChangingPageByKmk.Checked = IsChangingPageByKmkVisible ? otherOutputCondition.IsChangingPageByKmk : false;
            CheckBoxChangingPageByMonthly.Checked = IsChangingPageByMonthlyVisible ? otherOutputCondition.IsChangingPageByMonthly : false;
            CheckBoxCollect.Checked = IsCollectVisible ? otherOutputCondition.IsCollect : false;
            CheckBoxCompName.Checked = IsCompanyNameVisible ? otherOutputCondition.IsCompanyName : false;
            CheckBoxInputDate.Checked = IsInputDateVisible ? otherOutputCondition.IsInputDate : false;
            CheckBoxInputUser.Checked = IsInputUserVisible ? otherOutputCondition.IsInputUser : false;
            CheckBoxJournalCount.Checked = IsJournalCountVisible ? otherOutputCondition.IsJournalCnt : false;
            CheckBoxLabel.Checked = IsLabelVisible ? otherOutputCondition.IsLabel : false;
            CheckBoxMoneyList.Checked = IsMoneyListVisible ? otherOutputCondition.IsMoneyList : false;
            CheckBoxOmitHojo.Checked = IsOmitHojoVisible ? otherOutputCondition.IsOmitHojo : false;
            CheckBoxOmitRem.Checked = IsOmitRemVisible ? otherOutputCondition.IsOmitRem : false;
            CheckBoxOutputDate.Checked = IsOutputDateVisible ? otherOutputCondition.IsOutputDate : false;
            CheckBoxOutputUser.Checked = IsOutputUserVisible ? otherOutputCondition.IsOutputUser : false;
            CheckBoxPageNum.Checked = IsPageNumVisible ? otherOutputCondition.IsPageNum : false;
            CheckBoxTotal.Checked = IsTotalVisible ? otherOutputCondition.IsTotal : false;
            CheckBoxTotalLine.Checked = IsTotalLineVisible ? otherOutputCondition.IsTotalLine : false;
            CheckBoxOmitKmk.Checked = IsOmitKmkVisible ? otherOutputCondition.IsOmitKmk : false;
            CheckBoxTitle.Checked = IsTitleVisible ? otherOutputCondition.IsTitle : false;
            CheckBoxVersion.Checked = IsVersionVisible ? otherOutputCondition.IsVersion : false;
            CheckBoxApprove.Checked = IsApproveVisible ? otherOutputCondition.IsApprove : false;
            CheckBoxError.Checked = IsErrorVisible ? otherOutputCondition.IsError : false;
            CheckBoxRatio.Checked = IsRationVisible ? otherOutputCondition.IsRatio : false;
            CheckBoxCollectedPage.Checked = IsCollectedPageVisible ? otherOutputCondition.IsCollectedPage : false;
            CheckBoxBSReferenceDate.Checked = IsBSReferenceDateVisible ? otherOutputCondition.IsBSReferenceDate : false;
        }

        /// <summary>
        /// 「フォルダ」専用のEntityからUIへのデータバインド
        /// </summary>
        private void FDDataBindEntityToControl()
        {
            //条件情報取得
            PropertyInfo pi = this.BindingEntity.GetType().GetProperty("ConditionData");
            // The FD load uses the same lookup chain and silent early returns as
            // DataBindEntityToControl, including the need for a non-null BindingEntity.
            if (pi == null)
            {
                return;
            }

            ConditionData condData = pi.GetValue(this.BindingEntity, null) as ConditionData;
            if (condData == null)
            {
                return;
            }

            //出力条件情報取得
            pi = null;
            pi = this.BindingEntity.GetType().GetProperty("OtherOutputCondition");
            if (pi == null)
            {
                return;
            }

            //出力情報取得
            OtherOutputCondition otherOutputCondition = pi.GetValue(this.BindingEntity, null) as OtherOutputCondition;
            if (otherOutputCondition == null)
            {
                return;
            }

            // Only five items are loaded, each gated on its Is...Enable getter. A disabled box is
            // forced unchecked even if it is visible, and every other checkbox keeps its current
            // state.
            CheckBoxChangingPageByMonthly.Checked = IsChangingPageByMonthlyEnable ? otherOutputCondition.IsChangingPageByMonthly : false;
            CheckBoxCompName.Checked = IsCompanyNameEnable ? otherOutputCondition.IsCompanyName : false;
            CheckBoxOutputDate.Checked = IsOutputDateEnable ? otherOutputCondition.IsOutputDate : false;
            CheckBoxOutputUser.Checked = IsOutputUserEnable ? otherOutputCondition.IsOutputUser : false;
            CheckBoxBSReferenceDate.Checked = IsBSReferenceDateEnable ? otherOutputCondition.IsBSReferenceDate : false;

        }

        /// <summary>
        /// コントローラ→エンティティにデータバインド
        /// </summary>
        private void DataBindControlToEntity()
        {
            // The save path needs only the OtherOutputCondition property; ConditionData is not
            // looked up.
            PropertyInfo pi = this.BindingEntity.GetType().GetProperty("OtherOutputCondition");
            if (pi == null)
            {
                return;
            }

            // The flags are written onto the object that the property getter returned.
            OtherOutputCondition otherOutputCondition = pi.GetValue(this.BindingEntity, null) as OtherOutputCondition;
            // A hidden box writes false whatever its check state, so an item the screen does not
            // show is always saved as off. While the whole control is hidden, every flag is saved
            // as false.
            otherOutputCondition.IsOutput0Yen = IsOutput0YenVisible ? CheckBoxOutput0Yen.Checked : false;
            otherOutputCondition.IsChangingPageByKmk = IsChangingPageByKmkVisible ? CheckBoxChangingPageByKmk.Checked : false;
            otherOutputCondition.IsChangingPageByMonthly = IsChangingPageByMonthlyVisible ? CheckBoxChangingPageByMonthly.Checked : false;
            otherOutputCondition.IsCollect = IsCollectVisible ? CheckBoxCollect.Checked : false;
            otherOutputCondition.IsCompanyName = IsCompanyNameVisible ? CheckBoxCompName.Checked : false;
            otherOutputCondition.IsInputDate = IsInputDateVisible ? CheckBoxInputDate.Checked : false;
            otherOutputCondition.IsInputUser = IsInputUserVisible ? CheckBoxInputUser.Checked : false;
            otherOutputCondition.IsJournalCnt = IsJournalCountVisible ? CheckBoxJournalCount.Checked : false;
            otherOutputCondition.IsLabel = IsLabelVisible ? CheckBoxLabel.Checked : false;
            otherOutputCondition.IsMoneyList = IsMoneyListVisible ? CheckBoxMoneyList.Checked : false;
            otherOutputCondition.IsOmitHojo = IsOmitHojoVisible ? CheckBoxOmitHojo.Checked : false;
            otherOutputCondition.IsOmitRem = IsOmitRemVisible ? CheckBoxOmitRem.Checked : false;
            otherOutputCondition.IsOutputDate = IsOutputDateVisible ? CheckBoxOutputDate.Checked : false;
            otherOutputCondition.IsOutputUser = IsOutputUserVisible ? CheckBoxOutputUser.Checked : false;
            otherOutputCondition.IsPageNum = IsPageNumVisible ? CheckBoxPageNum.Checked : false;
            otherOutputCondition.IsTotal = IsTotalVisible ? CheckBoxTotal.Checked : false;
            otherOutputCondition.IsTotalLine = IsTotalLineVisible ? CheckBoxTotalLine.Checked : false;
            otherOutputCondition.IsOmitKmk = IsOmitKmkVisible ? CheckBoxOmitKmk.Checked : false;
            otherOutputCondition.IsTitle = IsTitleVisible ? CheckBoxTitle.Checked : false;
            otherOutputCondition.IsVersion = IsVersionVisible ? CheckBoxVersion.Checked : false;
            otherOutputCondition.IsApprove = IsApproveVisible ? CheckBoxApprove.Checked : false;
            otherOutputCondition.IsError = IsErrorVisible ? CheckBoxError.Checked : false;
            otherOutputCondition.IsRatio = IsRationVisible ? CheckBoxRatio.Checked : false;
            otherOutputCondition.IsCollectedPage = IsCollectedPageVisible ? CheckBoxCollectedPage.Checked : false;
            otherOutputCondition.IsBSReferenceDate = IsBSReferenceDateVisible ? CheckBoxBSReferenceDate.Checked : false;
            // BindJournalItems runs last, after every flag has been written to the condition.
            this.BindJournalItems(otherOutputCondition, false);
        }

        /// <summary>
        /// 「フォルダ」専用のUIからEntityへのデータバインド
        /// </summary>
        private void FDDataBindControlToEntity()
        {
            // As in the general save, only the OtherOutputCondition property is looked up before
            // writing.
            PropertyInfo pi = this.BindingEntity.GetType().GetProperty("OtherOutputCondition");
            if (pi == null)
            {
                return;
            }

            OtherOutputCondition otherOutputCondition = pi.GetValue(this.BindingEntity, null) as OtherOutputCondition;
            // Five flags are written, each one false when its box is disabled. All other flags on
            // the condition keep the values they already had.
            otherOutputCondition.IsChangingPageByMonthly = IsChangingPageByMonthlyEnable ? CheckBoxChangingPageByMonthly.Checked : false;
            otherOutputCondition.IsCompanyName = IsCompanyNameEnable ? CheckBoxCompName.Checked : false;
            otherOutputCondition.IsOutputDate = IsOutputDateEnable ? CheckBoxOutputDate.Checked : false;
            otherOutputCondition.IsOutputUser = IsOutputUserEnable ? CheckBoxOutputUser.Checked : false;
            otherOutputCondition.IsBSReferenceDate = IsBSReferenceDateEnable ? CheckBoxBSReferenceDate.Checked : false;
        }

        #endregion

        #region イベントハンドラ
        /// <summary>
        /// チェックボックスチェック状態変更イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void CheckBoxes_CheckedChanged(object sender, EventArgs e)
        {
            // 最初に設定しておく
            OutputDetailItemType item = OutputDetailItemType.IsCompanyName;

            // Senders that are not a TormetoCheckBox raise no event. A TormetoCheckBox that
            // matches none of the branches below is reported as IsCompanyName, the default set
            // above, so each new checkbox needs its own branch here.
            if (sender is TormetoCheckBox checkbox)
            {
                // Control does not override Equals, so this is a reference comparison that maps
                // the exact sender instance to its item. Each box can match at most one branch, so
                // the order of the branches does not affect the result.
                if (checkbox.Equals(this.CheckBoxCompName))
                {
                    item = OutputDetailItemType.IsCompanyName;
                }
                else if (checkbox.Equals(this.CheckBoxPageNum))
                {
                    item = OutputDetailItemType.IsPageNum;
                }
                else if (checkbox.Equals(this.CheckBoxOutputDate))
                {
                    item = OutputDetailItemType.IsOutputDate;
                }
                else if (checkbox.Equals(this.CheckBoxOutputUser))
                {
                    item = OutputDetailItemType.IsOutputUser;
                }
                else if (checkbox.Equals(this.CheckBoxCollect))
                {
                    item = OutputDetailItemType.IsCollect;
                }
                else if (checkbox.Equals(this.CheckBoxInputDate))
                {
                    item = OutputDetailItemType.IsInputDate;
                }
                else if (checkbox.Equals(this.CheckBoxLabel))
                {
                    item = OutputDetailItemType.IsLabel;
                }
                else if (checkbox.Equals(this.CheckBoxInputUser))
                {
                    item = OutputDetailItemType.IsInputUser;
                }
                else if (checkbox.Equals(this.CheckBoxOutput0Yen))
                {
                    item = OutputDetailItemType.IsOutput0Yen;
                }
                else if (checkbox.Equals(this.CheckBoxOmitRem))
                {
                    item = OutputDetailItemType.IsOmitRem;
                }
                else if (checkbox.Equals(this.CheckBoxOmitHojo))
                {
                    item = OutputDetailItemType.IsOmitHojo;
                }
                else if (checkbox.Equals(this.CheckBoxMoneyList))
                {
                    item = OutputDetailItemType.IsMoneyList;
                }
                else if (checkbox.Equals(this.CheckBoxTotal))
                {
                    item = OutputDetailItemType.IsTotal;
                }
                else if (checkbox.Equals(this.CheckBoxTotalLine))
                {
                    item = OutputDetailItemType.IsTotalLine;
                }
                else if (checkbox.Equals(this.CheckBoxJournalCount))
                {
                    item = OutputDetailItemType.IsJournalCount;
                }
                else if (checkbox.Equals(this.CheckBoxChangingPageByMonthly))
                {
                    item = OutputDetailItemType.IsChangingPageByMonthly;
                }
                else if (checkbox.Equals(this.CheckBoxChangingPageByKmk))
                {
                    item = OutputDetailItemType.IsChangingPageByKmk;
                }
                else if (checkbox.Equals(this.CheckBoxOmitKmk))
                {
                    item = OutputDetailItemType.IsOmitKmk;
                }
                else if (checkbox.Equals(this.CheckBoxTitle))
                {
                    item = OutputDetailItemType.IsTitle;
                }
                else if (checkbox.Equals(this.CheckBoxVersion))
                {
                    item = OutputDetailItemType.IsVersion;
                }
                else if (checkbox.Equals(this.CheckBoxApprove))
                {
                    item = OutputDetailItemType.IsApprove;
                }
                else if (checkbox.Equals(this.CheckBoxError))
                {
                    item = OutputDetailItemType.IsError;
                }
                else if (checkbox.Equals(this.CheckBoxRatio))
                {
                    item = OutputDetailItemType.IsRatio;
                }
                else if (checkbox.Equals(this.CheckBoxCollectedPage))
                {
                    item = OutputDetailItemType.IsCollectedPage;
                }
                else if (checkbox.Equals(this.CheckBoxBSReferenceDate))
                {
                    item = OutputDetailItemType.IsBSReferenceDate;
                }
                // The event is raised only when a handler is attached. Its arguments carry the
                // sender's new Checked value and the mapped item, so subscribers need not read the
                // box back.
                if (this.OutputDetailItemCheckChanged != null)
                {
                    this.OutputDetailItemCheckChanged(this, new OutputDetailItemCheckChangedEventArgs() { Checked = checkbox.Checked, Item = item });
                }
            }
        }
        #endregion
    }
   
}
