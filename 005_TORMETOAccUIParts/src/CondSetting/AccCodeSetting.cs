/*
 * Composite WinForms control that stacks code-entry rows for the CodeSetFlag bits and fans data
 * binding, validation and change events out to the child code sets. UpdateLayout rebuilds the flow
 * panel and caption whenever CodeSetFlag, IsPrintView or the Kmk/Reserve radio choice changes,
 * then AdjastControlsSize sizes the code and name columns. BindData(EntityToControl) hands each
 * selected child the shared BindingEntity, SituationType and ImeMode; ControlToEntity asks them to
 * write back, and in Reserve mode the combo path writes Kmk and Hojo by reflection instead.
 * CheckItem validates children in a fixed order and remembers the first failure for
 * SetFocusToErrorItem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.CodeSet;

namespace TORMETO.Acc.UIParts.CondSetting
{
    [System.Drawing.ToolboxBitmap( @"..\..\Image\ComponentBitmap\Cond.bmp" )]
    public partial class AccCodeSetting : UserControlBase, IAccDataBinding
    {

        #region 勘定科目マスターの選択エンティティが変更された場合に発生します。

        /// <summary>
        /// Raised from CodeSetKmk_SelectedDataChanged after CodeSetHojo has been refiltered for the
        /// new value; SelectedKmk in the arguments is null when the Kmk selection was cleared or is
        /// not a BEKmk.
        /// </summary>
        [Description( "勘定科目マスターの選択エンティティが変更された場合に発生します。 " ), Category( "ACC" )]
        public event EventHandler<SelectedKmkChangedEventArgs> SelectedKmkChanged;

        #endregion

        #region 補助科目マスターの選択エンティティが変更された場合に発生します。

        /// <summary>
        /// The arguments carry either SelectedHojoSimple or SelectedHojo, chosen by
        /// IsHojoSimpleMode at the moment the event fires; the other member is left unset.
        /// </summary>
        [Category( "ACC" ), Description( "補助科目マスターの選択エンティティが変更された場合に発生します。 " )]
        public event EventHandler<SelectedHojoChangedEventArgs> SelectedHojoChanged;

        #endregion

        #region 部門マスターの選択エンティティが変更された場合に発生します。

        /// <summary>
        /// Carries CodeSetBu.SelectedData cast to BEBuEx, so subscribers get null when the
        /// selection is empty or of another type.
        /// </summary>
        [Category( "ACC" ), Description( "部門マスターの選択エンティティが変更された場合に発生します。 " )]
        public event EventHandler<SelectedBuChangedEventArgs> SelectedBuChanged;

        #endregion

        #region 税区分マスターの選択エンティティが変更された場合に発生します。

        [Description( "税区分マスターの選択エンティティが変更された場合に発生します。 " ), Category( "ACC" )]
        public event EventHandler<SelectedTaxClassChangedEventArgs> SelectedTaxClassChanged;

        #endregion

        #region 会社口座マスターの選択エンティティが変更された場合に発生します。

        /// <summary>
        /// Re-raised from CodeSetBankAccount_SelectedDataChanged with the selection cast to
        /// BEBankAccount, null if the cast fails.
        /// </summary>
        [Description( "会社口座マスターの選択エンティティが変更された場合に発生します。 " ), Category( "ACC" )]
        public event EventHandler<SelectedBankAccountChangedEventArgs> SelectedBankAccountChanged;

        #endregion

        #region 摘要文が変更された場合に発生します。

        /// <summary>
        /// Fires on CodeSetRem's RemTextChanged and passes CodeSetRem.EditText as read at that
        /// moment, not a code or entity.
        /// </summary>
        [Description( "摘要文が変更された場合に発生します。 " ), Category( "ACC" )]
        public event EventHandler<RemTextChangedEventArgs> RemTextChanged;

        #endregion

        #region 外貨マスターの選択エンティティが変更された場合に発生します。

        [Description( "外貨マスターの選択エンティティが変更された場合に発生します。 " ), Category( "ACC" )]
        public event EventHandler<SelectedForeignCurrencyChangedEventArgs> SelectedForeignCurrencyChanged;

        #endregion

        #region キャッシュ・フロー計算項目マスターの選択エンティティが変更された場合に発生します。

        /// <summary>
        /// The CashFlowItem and FinancingItem events read the selection through the
        /// SelectedCashFlowItem and SelectedFinancingItem properties of this control rather than
        /// from the sender.
        /// </summary>
        [Description( "キャッシュ・フロー計算項目マスターの選択エンティティが変更された場合に発生します。 " ), Category( "ACC" )]
        public event EventHandler<SelectedCashFlowItemChangedEventArgs> SelectedCashFlowItemChanged;
        
        #endregion

        #region 資金繰計算項目マスターの選択エンティティが変更された場合に発生します。

        [Description( "資金繰計算項目マスターの選択エンティティが変更された場合に発生します。" ), Category( "ACC" )]
        public event EventHandler<SelectedFinancingItemChangedEventArgs> SelectedFinancingItemChanged;

        #endregion

        #region IDataBinding プロパティ
        /// <summary>
        /// Only this control holds the entity until a bind; DataBindEntityToControl copies it into
        /// each selected child. Reflection on it looks up ConditionData, Kmk, Kmk1, Kmk2, Hojo,
        /// IsReserveKmkHojo and ReserveKmkNameOrderNumber by name, so those property names must
        /// stay as they are.
        /// </summary>
        [ DefaultValue( null ), Browsable( false )]
        public object BindingEntity { get; set; }

        /// <summary>
        /// Dispatches to the two private bind routines; the direction decides whether children read
        /// from or write to BindingEntity.
        /// </summary>
        public void BindData( DataBindingDirection direction )
        {
            switch ( direction )
            {
                case DataBindingDirection.ControlToEntity:
                    this.DataBindControlToEntity();
                    break;
                case DataBindingDirection.EntityToControl:
                    this.DataBindEntityToControl();
                    break;
                // Any other direction value is ignored without error.
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Copied into every child only at the end of DataBindEntityToControl, so a new caption
        /// reaches the children at the next EntityToControl bind, not when it is set.
        /// </summary>
        [ Browsable( false )]
        public string MessageCaption { get; set; }

        /// <summary>
        /// Backing value for CanMoveFocus; the setter pushes it into eight code sets, and
        /// CodeSetRem is not among them.
        /// </summary>
        private bool m_CanMoveFocus = true;

        /// <summary>
        /// Backing value for IsValidateAlways, mirrored into the same eight code sets as
        /// CanMoveFocus.
        /// </summary>
        private bool m_IsValidateAlways;
        /// <summary>
        /// Read by UpdateLayout to swap each code set for its read-only label, by CheckItem to skip
        /// validation, and by the reserve write-back to decide joinFlag.
        /// </summary>
        private bool m_IsPrintView;
        /// <summary>
        /// Set to the first code set whose check failed in the last CheckItem call, cleared when
        /// every check passes; SetFocusToErrorItem focuses it.
        /// </summary>
        private TORMETO.Acc.UIParts.CodeSet.AccCodeSet m_ErrorItem;
        /// <summary>
        /// Besides being pushed to every child, it is passed to StringTool.Compare when the reserve
        /// write-back sorts candidates by Code.
        /// </summary>
        private TORMETO.BaseFramework.IClientProcess m_ClientProcess;
        /// <summary>
        /// Holds the flags after ExpandMgrFlags; every section of layout, sizing, binding and
        /// checking tests bits of this value.
        /// </summary>
        private CodeSetFlags m_CodeSetFlag = CodeSetFlags.Kmk;
        private string m_ProgramName = string.Empty;
        /// <summary>
        /// The Kmk/Reserve choice as last read from or written to the entity;
        /// BindDataReserveKmkNameComboBoxToEntity compares against it before overwriting it.
        /// </summary>
        private CodeSetKmkType m_OldCodeSetKmkType;
        /// <summary>
        /// The reserve entry selected at the last bind, used with m_OldCodeSetKmkType to detect
        /// whether the selection changed in print view.
        /// </summary>
        private BEReserveKmkHojo m_OldReserveKmkHojo;
        /// <summary>
        /// Ids allowed for the reserve entries at the last EntityToControl bind; the write-back
        /// intersects each entry's ReserveIdList with it, so it stays null until that bind has run
        /// with SituationType Condition.
        /// </summary>
        private HashSet<int> m_NarrowIdSet;

        /// <summary>
        /// The setters below forward into child controls, so InitializeComponent must create those
        /// children before any of them runs.
        /// </summary>
        public AccCodeSetting()
        {
            this.InitializeComponent();
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
            this.SituationType = SituationType.Condition;
            this.IsHojoSimpleMode = false;
            this.IsValidateAlways = false;
            this.CanMoveFocus = true;
            this.SelfCheckItemFunc = null;
            // Each radio item is tagged with the CodeSetKmkType it stands for; the code compares
            // SelectedValue against these enum values, and index 0 starts the control on the Kmk
            // item.
            MultiRadioButtonKmkType.ItemList[0].Tag = CodeSetKmkType.Kmk;
            MultiRadioButtonKmkType.ItemList[1].Tag = CodeSetKmkType.Reserve;
            MultiRadioButtonKmkType.SelectedIndex = 0;

            // Builds the first layout from the default Kmk flag so the control has a valid height
            // and caption before any property is set.
            this.UpdateLayout();
        }

        #region パブリック プロパティ

        #region 共通

        /// <summary>
        /// Pass-through to CodeSetHojo only; no other child receives this flag.
        /// </summary>
        [ DefaultValue( typeof( bool ), "MainForm" ), Description( "補助科目の場合に科目の設定を考慮しない場合に設定します。" ), Category( "ACC" ) ]
        public bool NotUseFilterKmk
        {
            get { return this.CodeSetHojo.NotUseFilterKmk; }
            set { this.CodeSetHojo.NotUseFilterKmk = value; }
        }

        /// <summary>
        /// Stored here only; it reaches the children at the next EntityToControl bind. It also
        /// chooses which Kmk property the Hojo filter reads, and the reserve combo binds only when
        /// it is Condition.
        /// </summary>
        [ DefaultValue( typeof( SituationType ), "Condition" ), Category( "ACC" ), Description( "コードセットコントロールがセットされるダイアログ、状態を設定します。CodeSetType が Tax、Rem の場合は設定が無効になります。" ) ]
        public SituationType SituationType { get; set; }

        /// <summary>
        /// The setter pushes the name into nine children before storing it, so the getter returns
        /// the last value even if a child later changes its own copy.
        /// </summary>
        [ Category( "ACC" ), DefaultValue( "" ), Description( "メッセージボックスのタイトルに使用される処理名を設定します。" ) ]
        public string ProgramName
        {
            get { return this.m_ProgramName; }
            set
            {
                this.CodeSetBu.ProgramName = value;
                this.CodeSetTax.ProgramName = value;
                this.CodeSetKmk.ProgramName = value;
                this.CodeSetHojo.ProgramName = value;
                this.CodeSetRem.ProgramName = value;
                this.CodeSetBankAccount.ProgramName = value;
                this.CodeSetForeignCurrency.ProgramName = value;
                this.CodeSetCashFlowItem.ProgramName = value;
                this.CodeSetFinancingItem.ProgramName = value;
                this.m_ProgramName = value;
            }
        }

        /// <summary>
        /// The setter stores what ExpandMgrFlags returns for the value rather than the value
        /// itself, then rebuilds the whole layout, replacing the caption set through ControlText.
        /// </summary>
        [ Category( "ACC" ), DefaultValue( CodeSetFlags.Kmk ), Description( "コードセットのタイプを設定します。" ) ]
        public CodeSetFlags CodeSetFlag
        {
            get { return this.m_CodeSetFlag; }
            set
            {
                this.m_CodeSetFlag = ExpandMgrFlags( value );
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// UpdateLayout rebuilds Line.Text from the flags, so a value set here lasts only until the
        /// next change of CodeSetFlag, IsPrintView or the radio choice.
        /// </summary>
        [ DefaultValue( "" ), Category( "ACC" ), Description( "コントロールのテキストを設定します。" ) ]
        public string ControlText
        {
            get { return this.Line.Text; }
            set { this.Line.Text = value; }
        }

        #endregion

        #region 部門

        /// <summary>
        /// 部門コードセットの半角ベースで出力する見出し文字数を取得または設定します。<br></br>
        /// 出力可能な値の範囲は0～32で、デフォルトは10です。<br></br>
        /// 見出しラベルの幅はこの文字数と現在のフォントから計算されます。
        /// </summary>
        [ DefaultValue( 12 ), Description( "部門コードセットの半角ベースで出力する見出し文字数を取得または設定します。出力可能な値の範囲は0～32で、デフォルトは10です。 見出しラベルの幅はこの文字数と現在のフォントから計算されます。" ), Category( "ACC" )]
        public int BuMaxLabelTextLength
        {
            // Like the other MaxLabelTextLength properties, nothing is stored here; the value
            // lives in the child code set and takes effect there.
            get
            {
                return this.CodeSetBu.MaxLabelLength;
            }
            set
            {
                this.CodeSetBu.MaxLabelLength = value;
            }
        }

        #endregion

        #region 勘定科目

        /// <summary>
        /// 勘定科目コードセットの半角ベースで出力する見出し文字数を取得または設定します。<br></br>
        /// 出力可能な値の範囲は0～32で、デフォルトは10です。<br></br>
        /// 見出しラベルの幅はこの文字数と現在のフォントから計算されます。
        /// </summary>
        [ DefaultValue( 12 ), Description( "勘定科目コードセットの半角ベースで出力する見出し文字数を取得または設定します。出力可能な値の範囲は0～32で、デフォルトは10です。 見出しラベルの幅はこの文字数と現在のフォントから計算されます。" ), Category( "ACC" )]
        public int KmkMaxLabelTextLength
        {
            get
            {
                return this.CodeSetKmk.MaxLabelLength;
            }
            set
            {
                this.CodeSetKmk.MaxLabelLength = value;
            }
        }
        #endregion

        #region 会社口座

        /// <summary>
        /// 会社口座コードセットの半角ベースで出力する見出し文字数を取得または設定します。<br></br>
        /// 出力可能な値の範囲は0～32で、デフォルトは10です。<br></br>
        /// 見出しラベルの幅はこの文字数と現在のフォントから計算されます。
        /// </summary>
        [ DefaultValue( 12 ), Description( "会社口座コードセットの半角ベースで出力する見出し文字数を取得または設定します。出力可能な値の範囲は0～32で、デフォルトは10です。 見出しラベルの幅はこの文字数と現在のフォントから計算されます。" ), Category( "ACC" )]
        public int BankAccountMaxLabelTextLength
        {
            get
            {
                return this.CodeSetBankAccount.MaxLabelLength;
            }
            set
            {
                this.CodeSetBankAccount.MaxLabelLength = value;
            }
        }
        #endregion

        #region 摘要

        /// <summary>
        /// 摘要コードセットの半角ベースで出力する見出し文字数を取得または設定します。<br></br>
        /// 出力可能な値の範囲は0～32で、デフォルトは10です。<br></br>
        /// 見出しラベルの幅はこの文字数と現在のフォントから計算されます。
        /// </summary>
        [ DefaultValue( 12 ), Description( "摘要コードセットの半角ベースで出力する見出し文字数を取得または設定します。出力可能な値の範囲は0～32で、デフォルトは10です。 見出しラベルの幅はこの文字数と現在のフォントから計算されます。" ), Category( "ACC" )]
        public int RemMaxLabelTextLength
        {
            get
            {
                return this.CodeSetRem.LabelMaxTextLength;
            }
            set
            {
                this.CodeSetRem.LabelMaxTextLength = value;
            }
        }
        #endregion

        #region 補助科目

        /// <summary>
        /// 補助科目コードセットの半角ベースで出力する見出し文字数を取得または設定します。<br></br>
        /// 出力可能な値の範囲は0～32で、デフォルトは10です。<br></br>
        /// 見出しラベルの幅はこの文字数と現在のフォントから計算されます。
        /// </summary>
        [ DefaultValue( 12 ), Description( "補助科目コードセットの半角ベースで出力する見出し文字数を取得または設定します。出力可能な値の範囲は0～32で、デフォルトは10です。 見出しラベルの幅はこの文字数と現在のフォントから計算されます。" ), Category( "ACC" )]
        public int HojoMaxLabelTextLength
        {
            get
            {
                return this.CodeSetHojo.MaxLabelLength;
            }
            set
            {
                this.CodeSetHojo.MaxLabelLength = value;
            }
        }
        #endregion

        #region 税区分

        /// <summary>
        /// 税コードセットの半角ベースで出力する見出し文字数を取得または設定します。<br></br>
        /// 出力可能な値の範囲は0～32で、デフォルトは10です。<br></br>
        /// 見出しラベルの幅はこの文字数と現在のフォントから計算されます。
        /// </summary>
        [ DefaultValue( 12 ), Description( "税コードセットの半角ベースで出力する見出し文字数を取得または設定します。出力可能な値の範囲は0～32で、デフォルトは10です。 見出しラベルの幅はこの文字数と現在のフォントから計算されます。" ), Category( "ACC" )]
        public int TaxMaxLabelTextLength
        {
            get
            {
                return this.CodeSetTax.MaxLabelLength;
            }
            set
            {
                this.CodeSetTax.MaxLabelLength = value;
            }
        }

        #endregion

        #region 外貨

        /// <summary>
        /// Pass-through to CodeSetForeignCurrency.MaxLabelLength, following the same pattern as the
        /// documented properties above.
        /// </summary>
        [ DefaultValue( 12 ), Description( "外貨コードセットの半角ベースで出力する見出し文字数を取得または設定します。出力可能な値の範囲は0～32で、デフォルトは10です。 見出しラベルの幅はこの文字数と現在のフォントから計算されます。" ), Category( "ACC" )]
        public int ForeignCurrencyMaxLabelTextLength
        {
            get
            {
                return this.CodeSetForeignCurrency.MaxLabelLength;
            }
            set
            {
                this.CodeSetForeignCurrency.MaxLabelLength = value;
            }
        }
        #endregion

        #region キャッシュ・フロー計算項目

        [ DefaultValue( 12 ), Description( "キャッシュ・フロー計算項目コードセットの半角ベースで出力する見出し文字数を取得または設定します。出力可能な値の範囲は0～32で、デフォルトは10です。 見出しラベルの幅はこの文字数と現在のフォントから計算されます。" ), Category( "ACC" )]
        public int CashFlowItemMaxLabelTextLength
        {
            get
            {
                return this.CodeSetCashFlowItem.MaxLabelLength;
            }
            set
            {
                this.CodeSetCashFlowItem.MaxLabelLength = value;
            }
        }

        #endregion

        #region 資金繰計算項目

        [ Category( "ACC" ), DefaultValue( 12 ), Description( "資金繰計算項目コードセットの半角ベースで出力する見出し文字数を取得または設定します。出力可能な値の範囲は0～32で、デフォルトは10です。 見出しラベルの幅はこの文字数と現在のフォントから計算されます。" )]
        public int FinancialItemMaxLabelTextLength
        {
            get
            {
                return this.CodeSetFinancingItem.MaxLabelLength;
            }
            set
            {
                this.CodeSetFinancingItem.MaxLabelLength = value;
            }
        }
        #endregion

        #region 「指定なし」を許可フラグ

        /// <summary>
        /// The AllowNoSpecify pass-throughs each touch one child only; changing one does not affect
        /// the others.
        /// </summary>
        [ DefaultValue( false ), Description( "部門の「指定なし」を許可するかどうかを設定します。" ), Category( "ACC" )]
        public bool AllowBuNoSpecify
        {
            get { return this.CodeSetBu.AllowNoSpecify; }
            set { this.CodeSetBu.AllowNoSpecify = value; }
        }

        [ Category( "ACC" ), DefaultValue( false ), Description( "勘定科目の「指定なし」を許可するかどうかを設定します。" ) ]
        public bool AllowKmkNoSpecify
        {
            get { return this.CodeSetKmk.AllowNoSpecify; }
            set { this.CodeSetKmk.AllowNoSpecify = value; }
        }

        [ DefaultValue( false ), Description( "「指定なし」を許可するかどうかを設定します。" ), Category( "ACC" )]
        public bool AllowHojoNoSpecify
        {
            get { return this.CodeSetHojo.AllowNoSpecify; }
            set { this.CodeSetHojo.AllowNoSpecify = value; }
        }

        [ Category( "ACC" ), DefaultValue( false ), Description( "税区分の「指定なし」を許可するかどうかを設定します。" ) ]
        public bool AllowTaxNoSpecify
        {
            get{ return this.CodeSetTax.AllowNoSpecify; }
            set{ this.CodeSetTax.AllowNoSpecify = value; }
        }

        [ DefaultValue( false ), Description( "会社口座の「指定なし」を許可するかどうかを設定します。" ), Category( "ACC" )]
        public bool AllowBankAccountNoSpecify
        {

            get { return this.CodeSetBankAccount.AllowNoSpecify; }
            set { this.CodeSetBankAccount.AllowNoSpecify = value; }
        }

        [ Category( "ACC" ), DefaultValue( false ), Description( "外貨の「指定なし」を許可するかどうかを設定します。" ) ]
        public bool AllowForeignCurrencyNoSpecify
        {
            get { return this.CodeSetForeignCurrency.AllowNoSpecify; }
            set { this.CodeSetForeignCurrency.AllowNoSpecify = value; }
        }

        #region キャッシュ・フロー計算項目

        [ DefaultValue( false ), Description( "キャッシュ・フロー計算項目の「指定なし」を許可するかどうかを設定します。" ), Category( "ACC" )]
        public bool AllowCashFlowItemNoSpecify
        {
            get { return this.CodeSetCashFlowItem.AllowNoSpecify; }
            set { this.CodeSetCashFlowItem.AllowNoSpecify = value; }
        }

        #endregion

        #region 資金繰計算項目

        [ DefaultValue( false ), Description( "資金繰計算項目の「指定なし」を許可するかどうかを設定します。" ), Category( "ACC" )]
        public bool AllowFinancingItemNoSpecify
        {
            get { return this.CodeSetFinancingItem.AllowNoSpecify; }
            set { this.CodeSetFinancingItem.AllowNoSpecify = value; }
        }

        #endregion

        #endregion

        #region 部門グループのフラグ


        /// <summary>
        /// DataBindEntityToControl writes this value back into CodeSetBu just before binding, so it
        /// is in force for that bind even if the child was changed in between.
        /// </summary>
        [ DefaultValue( false ), Description( "部門グループも設定対象データにするかどうかを設定します。コードセットタイプが CodeSetTypeEnum.Bu の場合のみ有効となります。" ), Category( "ACC" ) ]
        public bool IsBuGroup
        {
            get { return this.CodeSetBu.IsBuGroup; }
            set { this.CodeSetBu.IsBuGroup = value; }

        }
        #endregion


        /// <summary>
        /// Pass-through to CodeSetHojo; its description ties it to IsHojoSimpleMode being true.
        /// </summary>
        [ Category( "ACC" ), DefaultValue( false ), Description( "共通補助指定モードにするかどうかを設定します。\n" +
                                                                  "現在は IsHojoSimpleMode が true の場合のみ有効です。" )]
        public bool IsCommonHojoMode
        {
            get { return this.CodeSetHojo.IsCommonHojoMode; }
            set { this.CodeSetHojo.IsCommonHojoMode = value; }
        }

        /// <summary>
        /// Decides which of SelectedHojo and SelectedHojoSimple can be non-null, and which member
        /// the SelectedHojoChanged arguments fill in.
        /// </summary>
        [ DefaultValue( false ), Description( "補助マスターのエンティティを BEHojoSimple で扱うかどうかを設定します。\n" +
                                                "扱うエンティティ型に注意してください。" ), Category( "ACC" ) ]
        public bool IsHojoSimpleMode
        {
            get { return this.CodeSetHojo.IsHojoSimpleMode; }
            set { this.CodeSetHojo.IsHojoSimpleMode = value; }
        }

        /// <summary>
        /// Setting it pushes the value into the eight AccCodeSet children; CodeSetRem does not
        /// receive it.
        /// </summary>
        [ Description( "常に入力コードのチェックを行うかどうかを設定します。" + 
                         "このプロパティに true を設定した場合、" +
                         "コードエディットからフォーカス移動した全てのタイミングでチェックが行われます。" ), Category( "ACC" ), DefaultValue( false ) ]
        public bool IsValidateAlways
        {
            get{ return this.m_IsValidateAlways;}
            set
            {
                this.m_IsValidateAlways = value;
                this.CodeSetBu.IsValidateAlways = this.m_IsValidateAlways;
                this.CodeSetKmk.IsValidateAlways = this.m_IsValidateAlways;
                this.CodeSetHojo.IsValidateAlways = this.m_IsValidateAlways;
                this.CodeSetTax.IsValidateAlways = this.m_IsValidateAlways;
                this.CodeSetBankAccount.IsValidateAlways = this.m_IsValidateAlways;
                this.CodeSetForeignCurrency.IsValidateAlways = this.m_IsValidateAlways;
                this.CodeSetCashFlowItem.IsValidateAlways = this.m_IsValidateAlways;
                this.CodeSetFinancingItem.IsValidateAlways = this.m_IsValidateAlways;
            }
        }

        /// <summary>
        /// Pushed into the same eight children as IsValidateAlways on every set.
        /// </summary>
        [ DefaultValue( true ), Description( "CheckItem メソッドで違反していた場合かつ、エラーメッセージを表示しない場合に、" + 
                                               "設定内容の検証後にフォーカス移動できるかどうかを設定します。" ), Category( "ACC" )]
        public bool CanMoveFocus
        {
            get { return this.m_CanMoveFocus; }
            set {
                this.m_CanMoveFocus = value;
                this.CodeSetBu.CanMoveFocus = this.m_CanMoveFocus;
                this.CodeSetKmk.CanMoveFocus = this.m_CanMoveFocus;
                this.CodeSetHojo.CanMoveFocus = this.m_CanMoveFocus;
                this.CodeSetTax.CanMoveFocus = this.m_CanMoveFocus;
                this.CodeSetBankAccount.CanMoveFocus = this.m_CanMoveFocus;
                this.CodeSetForeignCurrency.CanMoveFocus = this.m_CanMoveFocus;
                this.CodeSetCashFlowItem.CanMoveFocus = this.m_CanMoveFocus;
                this.CodeSetFinancingItem.CanMoveFocus = this.m_CanMoveFocus;
            }
        }

        /// <summary>
        /// Switching rebuilds the layout with labels in place of code sets and disables the radio
        /// row.
        /// </summary>
        [DefaultValue(false), Category("ACC")]
        [Description("各コードセットを印刷時の表示にするかどうかを設定します。")]
        public bool IsPrintView
        {
            get
            {
                return this.m_IsPrintView;
            }
            set
            {
                this.m_IsPrintView = value;
                // UpdateLayout recomputes Height from the new content, so the old height is saved
                // and put back to keep the outer size fixed while the rows change.
                int buf = Height;
                UpdateLayout();
                Height = buf;
            }
        }

        /// <summary>
        /// 税区分をフィルターモードで使用するかどうかを設定します。
        /// </summary>
        /// <remarks>
        /// このプロパティはデータのバインドが正しく行われていないと動作しません。
        /// </remarks>
        [DefaultValue(true), Category("ACC")]
        [Description("税区分をフィルターモードで使用するかどうかを設定します。\r\n" +
                     "このプロパティはデータのバインドが正しく行われていないと動作しません。")]
        public bool TaxFilterMode
        {
            get
            {
                return this.CodeSetTax.TaxFilterMode;
            }
            set
            {
                this.CodeSetTax.TaxFilterMode = value;
            }
        }

        /// <summary>
        /// The three CodeSetItemName properties are plain pass-throughs to the Kmk, Hojo and Bu
        /// code sets.
        /// </summary>
        [ DefaultValue( "" ), Description( "勘定科目コードセットのメッセージを表示するときに使用する項目名を設定します。" + 
                                           "空文字列が設定されている場合にはデフォルトの項目名が表示されます。" ), Category( "ACC" )]
        public string KmkCodeSetItemName
        {
            get { return this.CodeSetKmk.CodeSetItemName; }
            set { this.CodeSetKmk.CodeSetItemName = value; }
        }

        [ Category( "ACC" ), Description( "補助科目コードセットのメッセージを表示するときに使用する項目名を設定します。" + 
                                          "空文字列が設定されている場合にはデフォルトの項目名が表示されます。" ), DefaultValue( "" ) ]
        public string HojoCodeSetItemName
        {
            get { return this.CodeSetHojo.CodeSetItemName; }
            set { this.CodeSetHojo.CodeSetItemName = value; }
        }

        [ Category( "ACC" ), Description( "部門コードセットのメッセージを表示するときに使用する項目名を設定します。" + 
                                          "空文字列が設定されている場合にはデフォルトの項目名が表示されます。" ), DefaultValue( "" ) ]
        public string BuCodeSetItemName
        {
            get { return this.CodeSetBu.CodeSetItemName; }
            set { this.CodeSetBu.CodeSetItemName = value; }
        }

        /// <summary>
        /// When set, CheckItem calls only this function and skips every built-in child check; a
        /// result other than None names the code set to mark as the error item.
        /// </summary>
        [ Browsable( false ) ]
        public Func<CodeSettingMasterType> SelfCheckItemFunc { get; set; }

        /// <summary>
        /// Assigning it pushes the same process into every code set, including CodeSetMgr and
        /// CodeSetSho; the stored copy is also used for sorting in the reserve write-back.
        /// </summary>
        [ Browsable( false ) ]
        public IClientProcess ClientProcess
        {
            get { return this.m_ClientProcess; }
            set
            {
                this.m_ClientProcess = value;
                this.CodeSetBu.ClientProcess = this.m_ClientProcess;
                this.CodeSetHojo.ClientProcess = this.m_ClientProcess;
                this.CodeSetKmk.ClientProcess = this.m_ClientProcess;
                this.CodeSetRem.ClientProcess = this.m_ClientProcess;
                this.CodeSetTax.ClientProcess = this.m_ClientProcess;
                this.CodeSetBankAccount.ClientProcess = this.m_ClientProcess;
                this.CodeSetForeignCurrency.ClientProcess = this.m_ClientProcess;
                this.CodeSetCashFlowItem.ClientProcess = this.m_ClientProcess;
                this.CodeSetFinancingItem.ClientProcess = this.m_ClientProcess;
                this.CodeSetMgr.ClientProcess = this.m_ClientProcess;
                this.CodeSetSho.ClientProcess = this.m_ClientProcess;
            }
        }

        /// <summary>
        /// Besides filtering CodeSetKmk, this predicate narrows the Kmk that filters CodeSetHojo
        /// during binding and the Kmk ids offered through reserve entries.
        /// </summary>
        [ Browsable( false ) ]
        public Predicate<BEKmk> PredicateKmk
        {
            get { return this.CodeSetKmk.PredicateKmk; }
            set { this.CodeSetKmk.PredicateKmk = value; }
        }

        [ Browsable( false ) ]
        public Predicate<BEBu> PredicateBu
        {
            get { return this.CodeSetBu.PredicateBu; }
            set { this.CodeSetBu.PredicateBu = value; }
        }
        /// <summary>
        /// キャッシュ・フロー計算項目マスターの取得除外条件を取得または設定します。
        /// </summary>
        [ Browsable( false ) ]
        public Predicate<BECashFlowItem> PredicateCashFlowItem
        {
            get { return this.CodeSetCashFlowItem.PredicateCashFlowItem; }
            set { this.CodeSetCashFlowItem.PredicateCashFlowItem = value; }
        }

        /// <summary>
        /// 資金繰計算項目マスターの取得除外条件を取得または設定します。
        /// </summary>
        [ Browsable( false ) ]
        public Predicate<BEFinancingItem> PredicateFinancingItem
        {
            get { return this.CodeSetFinancingItem.PredicateFinancingItem; }
            set { this.CodeSetFinancingItem.PredicateFinancingItem = value; }
        }

        /// <summary>
        /// The Selected properties use an as cast, so each returns null both when nothing is
        /// selected and when the child holds data of another type.
        /// </summary>
        [ Browsable( false ) ]
        public BEKmk SelectedKmk
        {
            get { return this.CodeSetKmk.SelectedData as BEKmk; }
        }

        [ Browsable( false ) ]
        public BEHojo SelectedHojo
        {
            get { return this.CodeSetHojo.SelectedData as BEHojo; }
        }

        /// <summary>
        /// Non-null only when CodeSetHojo holds a BEHojoSimple, which is what IsHojoSimpleMode
        /// selects; SelectedHojo is then null.
        /// </summary>
        [ Browsable( false ) ]
        public BEHojoSimple SelectedHojoSimple
        {
            get { return this.CodeSetHojo.SelectedData as BEHojoSimple; }
        }

        /// <summary>
        /// The Bu selection is exposed as BEBuEx from the Dialogs namespace rather than a plain Bu
        /// entity type.
        /// </summary>
        [ Browsable( false ) ]
        public TORMETO.Acc.UIParts.Dialogs.BEBuEx SelectedBu
        {
            get { return this.CodeSetBu.SelectedData as TORMETO.Acc.UIParts.Dialogs.BEBuEx; }
        }

        [ Browsable( false ) ]
        public BETaxClass SelectedTaxClass
        {
            get { return this.CodeSetTax.SelectedData as BETaxClass; }
        }

        [ Browsable( false ) ]
        public BEBankAccount SelectedBankAccount
        {
            get { return this.CodeSetBankAccount.SelectedData as BEBankAccount; }
        }

        [ Browsable( false ) ]
        public BEForeignCurrency SelectedForeignCurrency
        {
            get { return this.CodeSetForeignCurrency.SelectedData as BEForeignCurrency; }
        }

        [ Browsable( false ) ]
        public BECashFlowItem SelectedCashFlowItem
        {
            get { return this.CodeSetCashFlowItem.SelectedData as BECashFlowItem; }
        }

        [ Browsable( false ) ]
        public BEFinancingItem SelectedFinancingItem
        {
            get { return this.CodeSetFinancingItem.SelectedData as BEFinancingItem; }
        }

        /// <summary>
        /// Casts the radio row's SelectedValue directly, relying on the CodeSetKmkType tags set in
        /// the constructor.
        /// </summary>
        [ Browsable( false ) ]
        public CodeSetKmkType SelectedKmkType
        {
            get { return ( CodeSetKmkType )MultiRadioButtonKmkType.SelectedValue; }
        }
        /// <summary>
        /// Null when the combo has no DataSource, which is what happens when no reserve entry
        /// survived narrowing during the last bind.
        /// </summary>
        [ Browsable( false ) ]
        public BEReserveKmkHojo SelectedReserveKmkHojo
        {
            get { return this.LabeledComboBoxReserveKmkName.SelectedItem as BEReserveKmkHojo; }
        }

        /// <summary>
        /// Chooses the narrowing and write-back paths: SubsidiaryLedger works through
        /// HojoSimpleList and writes both Hojo and Kmk; any other value works through KmkList and
        /// writes Kmk only. Set it before binding.
        /// </summary>
        [ Browsable( false ) ]
        public ReserveKmkHojoType ReserveKmkHojoType { get; set; }

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// Returns the result of Control.Focus, which is false when the target cannot take focus;
        /// without a recorded error it focuses this control itself.
        /// </summary>
        public bool SetFocusToErrorItem()
        {
            bool bln = true;

            // エラーが起こったコントロールがある場合
            if ( this.m_ErrorItem != null )
            {
                bln = this.m_ErrorItem.Focus();
            }
            else
            {
                bln = this.Focus();
            }

            return bln;
        }
        #endregion

        /// <summary>
        /// True only when the ReserveKmkName flag is set and the radio row is on Reserve; layout,
        /// binding and checks use it to replace CodeSetKmk and CodeSetHojo with the reserve combo.
        /// </summary>
        private bool IsReserveKmkType
        {
            get {
                if ( ( this.CodeSetFlag & CodeSetFlags.ReserveKmkName ) != CodeSetFlags.ReserveKmkName )
                {
                    return false;
                }
                return ( ( CodeSetKmkType )this.MultiRadioButtonKmkType.SelectedValue ) == CodeSetKmkType.Reserve;
            }
        }

        #region プライベート メソッド

        /// <summary>
        /// Rebuilds the rows from scratch: the panel is emptied and only controls for set flags are
        /// added back, so a control hidden by a flag is removed rather than just made invisible.
        /// </summary>
        private void UpdateLayout()
        {
            // Clearing first means every Add below sets the final order; a FlowLayoutPanel lays
            // out children in Controls order, and the designer's flow breaks put each on its own
            // row.
            this.FlowLayoutPanel.Controls.Clear();
            // Collects the caption for Line; each first section appends its name with a
            // four-character mnemonic suffix such as (&Z).
            StringBuilder sb = new StringBuilder();
            // Mgr rows go in before any of the sections below, and AddShoCodeSet adds its rows
            // after them.
            this.AddMgrCodeSet();

            // The radio row goes first so it sits above the Kmk row it controls; it is disabled,
            // not removed, in print view.
            if ( ( this.CodeSetFlag & CodeSetFlags.ReserveKmkName ) == CodeSetFlags.ReserveKmkName )
            {
                FlowLayoutPanel.Controls.Add( this.MultiRadioButtonKmkType );
                MultiRadioButtonKmkType.Enabled = !IsPrintView;
                MultiRadioButtonKmkType.Visible = true;
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.Tax ) == CodeSetFlags.Tax )
            {
                if ( sb.Length > 0 )
                {
                    // Inserting at Length - 4 puts the new name just before the mnemonic suffix,
                    // so only the first section's key survives: Tax then Kmk gives 税区分(&Z)
                    // becoming 税区分／勘定科目(&Z).
                    sb.Insert( sb.Length - 4, "／税区分" );
                }
                else
                {
                    sb.Append( "税区分(&Z)" );
                }
                // In print view each section shows its AccLabeledLabel instead of the code set;
                // the labels have TabStop false in the designer.
                if ( IsPrintView )
                {
                    FlowLayoutPanel.Controls.Add( LabeledLabelTax );
                    LabeledLabelTax.Enabled = true;
                    LabeledLabelTax.Visible = true;
                }
                else
                {
                    FlowLayoutPanel.Controls.Add( this.CodeSetTax );
                    CodeSetTax.Enabled = true;
                    CodeSetTax.Visible = true;
                }
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.CashFlowItem ) == CodeSetFlags.CashFlowItem )
            {
                if ( sb.Length > 0 )
                {
                    sb.Insert( sb.Length - 4, "／計算項目" );
                }
                else
                {
                    sb.Append( "計算項目(&T)" );
                }
                if ( IsPrintView )
                {
                    FlowLayoutPanel.Controls.Add( LabeledLabelCashFlowItem );
                    LabeledLabelCashFlowItem.Enabled = true;
                    LabeledLabelCashFlowItem.Visible = true;
                }
                else
                {
                    FlowLayoutPanel.Controls.Add( this.CodeSetCashFlowItem );
                    CodeSetCashFlowItem.Enabled = true;
                    CodeSetCashFlowItem.Visible = true;
                }
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.FinancingItem ) == CodeSetFlags.FinancingItem )
            {
                if ( sb.Length > 0 )
                {
                    sb.Insert( sb.Length - 4, "／計算項目" );
                }
                else
                {
                    sb.Append( "計算項目(&T)" );
                }
                if ( IsPrintView )
                {
                    FlowLayoutPanel.Controls.Add( LabeledLabelFinancingItem );
                    LabeledLabelFinancingItem.Enabled = true;
                    LabeledLabelFinancingItem.Visible = true;
                }
                else
                {
                    FlowLayoutPanel.Controls.Add( this.CodeSetFinancingItem );
                    CodeSetFinancingItem.Enabled = true;
                    CodeSetFinancingItem.Visible = true;
                }
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.Kmk ) == CodeSetFlags.Kmk )
            {
                if ( sb.Length > 0 )
                {
                    sb.Insert( sb.Length - 4, "／勘定科目" );
                }
                else
                {
                    sb.Append( "勘定科目(&K)" );
                }
                if ( IsPrintView )
                {
                    FlowLayoutPanel.Controls.Add( LabeledLabelKmk );
                    LabeledLabelKmk.Enabled = true;
                    LabeledLabelKmk.Visible = true;
                }
                else if ( IsReserveKmkType )
                {
                    // In Reserve mode the combo takes the Kmk row, and CodeSetKmk is left out of
                    // the panel.
                    FlowLayoutPanel.Controls.Add( LabeledComboBoxReserveKmkName );
                    LabeledComboBoxReserveKmkName.Enabled = true;
                    LabeledComboBoxReserveKmkName.Visible = true;
                }
                else
                {
                    FlowLayoutPanel.Controls.Add( this.CodeSetKmk );
                    CodeSetKmk.Enabled = true;
                    CodeSetKmk.Visible = true;
                }
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.Hojo ) == CodeSetFlags.Hojo )
            {
                if ( sb.Length > 0 )
                {
                    sb.Insert( sb.Length - 4, "／補助科目" );
                }
                else
                {
                    sb.Append( "補助科目(&A)" );
                }
                if ( IsPrintView )
                {
                    FlowLayoutPanel.Controls.Add( LabeledLabelHojo );
                    LabeledLabelHojo.Enabled = true;
                    LabeledLabelHojo.Visible = true;
                }
                else if ( !IsReserveKmkType )
                {
                    // In Reserve mode CodeSetHojo is not added at all; outside print view it is
                    // added only in Kmk mode.
                    FlowLayoutPanel.Controls.Add( this.CodeSetHojo );
                    if ( ( this.CodeSetFlag & CodeSetFlags.Kmk ) == CodeSetFlags.Kmk )
                    {
                        // With the Kmk row present, Hojo is enabled only when the currently
                        // selected BEKmk has a positive HojoCount; a null or empty selection
                        // leaves it disabled.
                        BEKmk kmk = this.CodeSetKmk.SelectedData as BEKmk;
                        this.CodeSetHojo.Enabled = kmk != null && kmk.HojoCount > 0;
                    }
                    else
                    {
                        this.CodeSetHojo.Enabled = true;
                    }
                    CodeSetHojo.Visible = true;
                }
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.Bu ) == CodeSetFlags.Bu )
            {
                if ( sb.Length > 0 )
                {
                    sb.Insert( sb.Length - 4, "／部門" );
                }
                else
                {
                    sb.Append( "部門(&B)" );
                }
                if ( IsPrintView )
                {
                    FlowLayoutPanel.Controls.Add( LabeledLabelBu );
                    LabeledLabelBu.Enabled = true;
                    LabeledLabelBu.Visible = true;
                }
                else
                {
                    FlowLayoutPanel.Controls.Add( this.CodeSetBu );
                    CodeSetBu.Enabled = true;
                    CodeSetBu.Visible = true;
                }
            }

            // Rem has no print label, so CodeSetRem is shown and enabled even in print view.
            if ( ( this.CodeSetFlag & CodeSetFlags.Rem ) == CodeSetFlags.Rem )
            {
                if ( sb.Length > 0 )
                {
                    sb.Insert( sb.Length - 4, "／摘要" );
                }
                else
                {
                    sb.Append( "摘要(&R)" );
                }
                FlowLayoutPanel.Controls.Add( this.CodeSetRem );
                CodeSetRem.Enabled = true;
                CodeSetRem.Visible = true;
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.BankAccount ) == CodeSetFlags.BankAccount )
            {
                if ( sb.Length > 0 )
                {
                    sb.Insert( sb.Length - 4, "／会社口座" );
                }
                else
                {
                    sb.Append( "会社口座(&B)" );
                }
                if ( IsPrintView )
                {
                    FlowLayoutPanel.Controls.Add( LabeledLabelBankAccount );
                    LabeledLabelBankAccount.Enabled = true;
                    LabeledLabelBankAccount.Visible = true;
                }
                else
                {
                    FlowLayoutPanel.Controls.Add( this.CodeSetBankAccount );
                    CodeSetBankAccount.Enabled = true;
                    CodeSetBankAccount.Visible = true;
                }
            }
            if ( ( this.CodeSetFlag & CodeSetFlags.ForeignCurrency ) == CodeSetFlags.ForeignCurrency )
            {
                if ( sb.Length > 0 )
                {
                    sb.Insert( sb.Length - 4, "／外貨" );
                }
                else
                {
                    sb.Append( "外貨(&F)" );
                }
                if ( IsPrintView )
                {
                    FlowLayoutPanel.Controls.Add( LabeledLabelForeignCurrency );
                    LabeledLabelForeignCurrency.Enabled = true;
                    LabeledLabelForeignCurrency.Visible = true;
                }
                else
                {
                    FlowLayoutPanel.Controls.Add( CodeSetForeignCurrency );
                    CodeSetForeignCurrency.Enabled = true;
                    CodeSetForeignCurrency.Visible = true;
                }
            }
            // With the Kmk row replaced by the combo and the Hojo row dropped, LabelDummy fills
            // one row, so Reserve mode has as many rows as Kmk mode.
            if ( this.IsReserveKmkType && ( this.CodeSetFlag & CodeSetFlags.Hojo ) == CodeSetFlags.Hojo )
            {
                FlowLayoutPanel.Controls.Add( LabelDummy );
                LabelDummy.Enabled = true;
                LabelDummy.Visible = true;
            }

            this.AddShoCodeSet();
            // Forces the panel to repaint now so its AutoSize height is settled before it is used
            // below.
            this.FlowLayoutPanel.Update();

            // The new Height depends on the panel's AutoSize height, so callers that must keep the
            // outer size save and restore Height around this method.
            ControlSizeUnit unit = new ControlSizeUnit(this.Line);
            // [ ラベルコントロールの高さ + フローの高さ + １ ピクセル強制的に下げる ]
            this.Height = this.Line.Height + this.FlowLayoutPanel.Height + unit.BaseHeight - 1;
            // An empty flag set leaves the caption empty.
            this.Line.Text = sb.ToString();

            // The control is a tab stop only if at least one added child is; a layout made only of
            // print labels takes it out of the tab order.
            bool canTabStop = false;
            foreach ( Control control in this.FlowLayoutPanel.Controls )
            {
                if ( control.TabStop )
                {
                    canTabStop = true;
                    break;
                }
            }
            this.TabStop = canTabStop;

            // Sizing runs last because it depends on which controls are now in the panel.
            AdjastControlsSize();
        }


        /// <summary>
        /// Computes one shared code column width (codeLength) and name column width (nameLength)
        /// from the flagged sections, then gives each code set widths that add up to about the same
        /// total so the rows line up.
        /// </summary>
        private void AdjastControlsSize()
        {
            bool canTabStop = false;
            foreach ( Control control in this.FlowLayoutPanel.Controls )
            {
                if ( control.TabStop )
                {
                    canTabStop = true;
                    break;
                }
            }
            // No tab-stoppable child means a print-only layout; the labels are reset to a fixed 30
            // and the column sizing below is skipped.
            if ( ! canTabStop )
            {
                //勘定科目（印刷イメージ）
                this.LabeledLabelTax.NameTextLength = 30;

                this.LabeledLabelKmk.NameTextLength = 30;

                this.LabeledLabelHojo.NameTextLength = 30;

                this.LabeledLabelBu.NameTextLength = 30;

                this.LabeledLabelBankAccount.NameTextLength = 30;

                this.LabeledLabelCashFlowItem.NameTextLength = 30;
                
                this.LabeledLabelFinancingItem.NameTextLength = 30;

                return;
            }

            // Both start at zero, and each flagged section can only raise them through Math.Max.
            int codeLength = 0;
            int nameLength = 0;

            // Tax, CashFlowItem, FinancingItem and ForeignCurrency ask for a 40 name width, Kmk
            // and Hojo 14, Bu 30; only Kmk, Hojo, Bu and ForeignCurrency contribute a code width,
            // their LimitLength.
            if ( ( this.CodeSetFlag & CodeSetFlags.Tax ) == CodeSetFlags.Tax )
            {
                nameLength = Math.Max( 40, nameLength ); // 20文字
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.CashFlowItem ) == CodeSetFlags.CashFlowItem )
            {
                nameLength = Math.Max( 40, nameLength ); // 20文字
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.FinancingItem ) == CodeSetFlags.FinancingItem )
            {
                nameLength = Math.Max( 40, nameLength ); // 20文字
            }

            // With the designer limits (Kmk 4, Hojo 5, Bu 6), flags Kmk|Hojo|Bu give codeLength 6
            // and nameLength 30.
            if ( ( this.CodeSetFlag & CodeSetFlags.Kmk ) == CodeSetFlags.Kmk )
            {
                codeLength = Math.Max( this.CodeSetKmk.LimitLength, codeLength );
                nameLength = Math.Max( 14, nameLength ); // 7文字
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.Hojo ) == CodeSetFlags.Hojo )
            {
                codeLength = Math.Max( this.CodeSetHojo.LimitLength, codeLength );
                nameLength = Math.Max( 14, nameLength ); // 7文字
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.Bu ) == CodeSetFlags.Bu )
            {
                codeLength = Math.Max( this.CodeSetBu.LimitLength, codeLength );
                nameLength = Math.Max( 30, nameLength ); // 15文字
            }


            if ( ( this.CodeSetFlag & CodeSetFlags.ForeignCurrency ) == CodeSetFlags.ForeignCurrency )
            {
                codeLength = Math.Max( this.CodeSetForeignCurrency.LimitLength, codeLength );
                nameLength = Math.Max( 40, nameLength ); // 20文字
            }
            // CashFlowItem keeps a fixed code width of 6, four wider than a LimitLength of 4, so
            // any code width beyond 4 is moved into its name width to keep the row total equal to
            // codeLength + nameLength + 4.
            if ( ( this.CodeSetFlag & CodeSetFlags.CashFlowItem ) == CodeSetFlags.CashFlowItem )
            {
                this.CodeSetCashFlowItem.MaxCodeLength = 6;
                if ( codeLength > 0 )
                {
                    // Example: codeLength 6 and nameLength 40 give overlength 2 and MaxNameLength
                    // 44, a row total of 50, the same as Kmk's 8 + 42.
                    int nameOverlength = codeLength - 4;
                    if ( nameOverlength >= 0 )
                    {
                        this.CodeSetCashFlowItem.MaxNameLength = nameLength + nameOverlength + 2;
                    }
                    else
                    {
                        // For a shorter code column, e.g. ForeignCurrency alone with codeLength 3
                        // and nameLength 40, the name gets 42 (total 48) and nameLength grows by 1
                        // to 41, so ForeignCurrency later gets 5 + 43, also 48.
                        this.CodeSetCashFlowItem.MaxNameLength = nameLength + 2;
                        nameLength += ( nameOverlength ) * -1;
                    }
                }
                else
                {
                    this.CodeSetCashFlowItem.MaxNameLength = 42; // 21文字
                }
                // The print label gets the code and name widths plus 3.
                this.LabeledLabelCashFlowItem.NameTextLength = this.CodeSetCashFlowItem.MaxCodeLength + this.CodeSetCashFlowItem.MaxNameLength + 3;
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.FinancingItem ) == CodeSetFlags.FinancingItem )
            {
                this.CodeSetFinancingItem.MaxCodeLength = 6;
                if ( codeLength > 0 )
                {
                    int nameOverlength = codeLength - 4;
                    if ( nameOverlength >= 0 )
                    {
                        this.CodeSetFinancingItem.MaxNameLength = nameLength + nameOverlength + 2;
                    }
                    else
                    {
                        this.CodeSetFinancingItem.MaxNameLength = nameLength + 2;
                        nameLength += ( nameOverlength ) * -1;
                    }
                }
                else
                {
                    this.CodeSetFinancingItem.MaxNameLength = 42; // 21文字
                }
                this.LabeledLabelFinancingItem.NameTextLength = this.CodeSetFinancingItem.MaxCodeLength + this.CodeSetFinancingItem.MaxNameLength + 3;
            }

            // Tax always uses a code width of 4 and takes the rest of codeLength + nameLength + 4
            // as name width; it falls back to 42 when no section supplied a code width.
            if ( ( this.CodeSetFlag & CodeSetFlags.Tax ) == CodeSetFlags.Tax )
            {
                this.CodeSetTax.MaxCodeLength = 4;
                if ( codeLength > 0 && nameLength > 0 )
                {
                    // Example: Tax with Kmk|Hojo|Bu gives codeLength 6 and nameLength 40, so the
                    // name width is 6 + 40 + 4 - 4 = 46 and the label 4 + 46 + 3 = 53.
                    this.CodeSetTax.MaxNameLength = codeLength + nameLength + 4 - this.CodeSetTax.MaxCodeLength;
                }
                else
                {
                    this.CodeSetTax.MaxNameLength = 42; // 21文字
                }
                this.LabeledLabelTax.NameTextLength = this.CodeSetTax.MaxCodeLength + this.CodeSetTax.MaxNameLength + 3;
            }
            // Kmk, Hojo, Bu and ForeignCurrency all take the shared widths plus 2 each; with
            // codeLength 6 and nameLength 40 that is 8 and 42.
            if ( ( this.CodeSetFlag & CodeSetFlags.Kmk ) == CodeSetFlags.Kmk )
            {
                this.CodeSetKmk.MaxCodeLength = codeLength + 2; // (+２文字)
                this.CodeSetKmk.MaxNameLength = nameLength + 2;
                this.LabeledLabelKmk.NameTextLength = this.CodeSetKmk.MaxCodeLength + this.CodeSetKmk.MaxNameLength + 3;
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.Hojo ) == CodeSetFlags.Hojo )
            {
                this.CodeSetHojo.MaxCodeLength = codeLength + 2; // (+２文字)
                this.CodeSetHojo.MaxNameLength = nameLength + 2;
                this.LabeledLabelHojo.NameTextLength = this.CodeSetHojo.MaxCodeLength + this.CodeSetHojo.MaxNameLength + 3;
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.Bu ) == CodeSetFlags.Bu )
            {
                this.CodeSetBu.MaxCodeLength = codeLength + 2; // (+２文字)
                this.CodeSetBu.MaxNameLength = nameLength + 2;

                this.LabeledLabelBu.NameTextLength = this.CodeSetBu.MaxCodeLength + this.CodeSetBu.MaxNameLength + 3;
            }

            // Rem splits the same total differently: a code width of 6 and an edit width of
            // codeLength + nameLength + 4 - 6, or 36 when either shared width is zero.
            if ( ( this.CodeSetFlag & CodeSetFlags.Rem ) == CodeSetFlags.Rem )
            {
                this.CodeSetRem.CodeMaxTextLength = 6;
                if ( codeLength > 0 && nameLength > 0 )
                {
                    this.CodeSetRem.EditMaxTextLength = codeLength + nameLength + 4 - this.CodeSetRem.CodeMaxTextLength;
                }
                else
                {
                    this.CodeSetRem.EditMaxTextLength = 36;
                }
            }

            // BankAccount does not take part in the shared widths; it always gets 4 and 42.
            if ( ( this.CodeSetFlag & CodeSetFlags.BankAccount ) == CodeSetFlags.BankAccount )
            {
                this.CodeSetBankAccount.MaxCodeLength = 4;
                this.CodeSetBankAccount.MaxNameLength = 42; // 21文字
                this.LabeledLabelBankAccount.NameTextLength = this.CodeSetBankAccount.MaxCodeLength + this.CodeSetBankAccount.MaxNameLength + 3;
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.ForeignCurrency ) == CodeSetFlags.ForeignCurrency )
            {
                this.CodeSetForeignCurrency.MaxCodeLength = codeLength + 2; // (+２文字)
                this.CodeSetForeignCurrency.MaxNameLength = nameLength + 2;
                this.LabeledLabelForeignCurrency.NameTextLength = this.CodeSetForeignCurrency.MaxCodeLength + this.CodeSetForeignCurrency.MaxNameLength + 3;
            }
        }

        /// <summary>
        /// Binds each flagged child from BindingEntity, handing over ImeMode, the entity and
        /// SituationType first because the children read them during their own BindData; Kmk is
        /// bound before Hojo so the Hojo filter sees the entity's Kmk.
        /// </summary>
        private void DataBindEntityToControl()
        {
            if ( ( this.CodeSetFlag & CodeSetFlags.Tax ) == CodeSetFlags.Tax )
            {
                this.CodeSetTax.ImeMode = this.ImeMode;
                this.CodeSetTax.BindingEntity = this.BindingEntity;
                this.CodeSetTax.SituationType = this.SituationType;
                this.CodeSetTax.BindData( DataBindingDirection.EntityToControl );
            }
            if ( ( this.CodeSetFlag & CodeSetFlags.CashFlowItem ) == CodeSetFlags.CashFlowItem )
            {
                CodeSetCashFlowItem.ImeMode = this.ImeMode;
                CodeSetCashFlowItem.BindingEntity = this.BindingEntity;
                CodeSetCashFlowItem.SituationType = this.SituationType;
                CodeSetCashFlowItem.BindData( DataBindingDirection.EntityToControl );
            }
            if ( ( this.CodeSetFlag & CodeSetFlags.FinancingItem ) == CodeSetFlags.FinancingItem )
            {
                CodeSetFinancingItem.ImeMode = this.ImeMode;
                CodeSetFinancingItem.BindingEntity = this.BindingEntity;
                CodeSetFinancingItem.SituationType = this.SituationType;
                CodeSetFinancingItem.BindData( DataBindingDirection.EntityToControl );
            }
            // CodeSetMgr receives the entity but not ImeMode or SituationType, and is bound only
            // in this direction.
            if ( ( this.CodeSetFlag & CodeSetFlags.Mgr ) == CodeSetFlags.Mgr )
            {
                this.CodeSetMgr.BindingEntity = this.BindingEntity;
                this.CodeSetMgr.BindData( DataBindingDirection.EntityToControl );
            }
            if ( ( this.CodeSetFlag & CodeSetFlags.Kmk ) == CodeSetFlags.Kmk )
            {
                this.CodeSetKmk.ImeMode = this.ImeMode;
                this.CodeSetKmk.BindingEntity = this.BindingEntity;
                this.CodeSetKmk.SituationType = this.SituationType;
                this.CodeSetKmk.BindData( DataBindingDirection.EntityToControl );
            }
            if ( ( this.CodeSetFlag & CodeSetFlags.Hojo ) == CodeSetFlags.Hojo )
            {
                // When Kmk is shown too, CodeSetHojo's FilterKmk and Enabled state are derived
                // from the entity's ConditionData and Kmk value before Hojo binds.
                if ( ( this.CodeSetFlag & CodeSetFlags.Kmk ) == CodeSetFlags.Kmk )
                {
                    PropertyInfo p = null;

                    // １）勘定科目プロパティの取得
                    p = this.BindingEntity.GetType().GetProperty( "ConditionData" );
                    if ( p == null )
                    {
                        // These returns leave the whole method, so for an entity without
                        // ConditionData the Bu, Rem, BankAccount, reserve and ForeignCurrency
                        // binds, the captions and the sizing below do not run.
                        return;
                    }
                    ConditionData condition = p.GetValue( this.BindingEntity, null ) as ConditionData;
                    if ( condition == null )
                    {
                        return;
                    }

                    p = null;
                    // Input and Condition read Kmk, Reports reads Kmk1 and ReportsKmkTo reads
                    // Kmk2; any other SituationType finds no property and returns.
                    if ( ( this.SituationType == SituationType.Input ) || ( this.SituationType == SituationType.Condition ) )
                    {
                        p = this.BindingEntity.GetType().GetProperty( "Kmk" );
                    }
                    else if ( this.SituationType == SituationType.Reports )
                    {
                        p = this.BindingEntity.GetType().GetProperty( "Kmk1" );
                    }
                    else if ( this.SituationType == SituationType.ReportsKmkTo )
                    {
                        p = this.BindingEntity.GetType().GetProperty( "Kmk2" );
                    }
                    if ( p == null )
                    {
                        return;
                    }

                    // Convert.ToInt32 turns a null value into 0, so an unset Kmk normally matches
                    // no entry and Hojo ends up disabled.
                    int memberVal = Convert.ToInt32( p.GetValue( this.BindingEntity, null ) );

                    // A Kmk that PredicateKmk rejects is treated as not found, which also disables
                    // Hojo.
                    if ( PredicateKmk != null )
                    {
                        this.CodeSetHojo.FilterKmk = condition.KmkList.Find( kmk => kmk.Id == memberVal && PredicateKmk( kmk ) );
                    }
                    else
                    {
                        this.CodeSetHojo.FilterKmk = condition.KmkList.Find( kmk => kmk.Id == memberVal ); 
                    }

                    // Hojo stays disabled unless the matching Kmk exists and has a positive
                    // HojoCount, the same rule UpdateLayout and the Kmk change handler apply.
                    if ( ( this.CodeSetHojo.FilterKmk == null ) || ( this.CodeSetHojo.FilterKmk != null && this.CodeSetHojo.FilterKmk.HojoCount == 0 ) )
                    {
                        this.CodeSetHojo.Enabled = false;
                    }
                    else
                    {
                        this.CodeSetHojo.Enabled = true;
                    }
                }
                this.CodeSetHojo.ImeMode = this.ImeMode;
                this.CodeSetHojo.BindingEntity = this.BindingEntity;
                this.CodeSetHojo.SituationType = this.SituationType;
                this.CodeSetHojo.BindData( DataBindingDirection.EntityToControl );
            }
            if ( ( this.CodeSetFlag & CodeSetFlags.Bu ) == CodeSetFlags.Bu )
            {
                this.CodeSetBu.ImeMode = this.ImeMode;
                this.CodeSetBu.BindingEntity = this.BindingEntity;
                this.CodeSetBu.SituationType = this.SituationType;
                // Re-applies this control's IsBuGroup, which reads the child's own value, before
                // the bind.
                this.CodeSetBu.IsBuGroup = IsBuGroup;
                this.CodeSetBu.BindData( DataBindingDirection.EntityToControl );
            }
            if ( ( this.CodeSetFlag & CodeSetFlags.Rem ) == CodeSetFlags.Rem )
            {
                this.CodeSetRem.ImeMode = this.ImeMode;
                this.CodeSetRem.SituationType = this.SituationType;
                this.CodeSetRem.BindingEntity = this.BindingEntity;
                this.CodeSetRem.BindData( DataBindingDirection.EntityToControl );
            }
            if ( ( this.CodeSetFlag & CodeSetFlags.BankAccount ) == CodeSetFlags.BankAccount )
            {
                this.CodeSetBankAccount.ImeMode = this.ImeMode;
                this.CodeSetBankAccount.BindingEntity = this.BindingEntity;
                this.CodeSetBankAccount.SituationType = this.SituationType;
                this.CodeSetBankAccount.BindData( DataBindingDirection.EntityToControl );
            }

            // The reserve combo binds after Kmk and Hojo; its handling may change the radio
            // choice, which rebuilds the layout through the SelectedValueChanged handler.
            if ( ( this.CodeSetFlag & CodeSetFlags.ReserveKmkName ) == CodeSetFlags.ReserveKmkName )
            {
                this.BindDataEntityToReserveKmkName();
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.ForeignCurrency ) == CodeSetFlags.ForeignCurrency )
            {
                this.CodeSetForeignCurrency.ImeMode = this.ImeMode;
                this.CodeSetForeignCurrency.BindingEntity = this.BindingEntity;
                this.CodeSetForeignCurrency.SituationType = this.SituationType;
                this.CodeSetForeignCurrency.BindData( DataBindingDirection.EntityToControl );
            }

            // Captions go to every child whether or not its flag is set.
            this.CodeSetBu.MessageCaption = this.MessageCaption;
            this.CodeSetHojo.MessageCaption = this.MessageCaption;
            this.CodeSetKmk.MessageCaption = this.MessageCaption;
            this.CodeSetRem.MessageCaption = this.MessageCaption;
            this.CodeSetTax.MessageCaption = this.MessageCaption;
            this.CodeSetBankAccount.MessageCaption = this.MessageCaption;
            this.CodeSetForeignCurrency.MessageCaption = this.MessageCaption;
            this.CodeSetCashFlowItem.MessageCaption = this.MessageCaption;
            this.CodeSetFinancingItem.MessageCaption = this.MessageCaption;

            // Sizing is redone after binding because binding can change Hojo's state and the
            // reserve rows.
            this.AdjastControlsSize();
        }


        /// <summary>
        /// Writes the children back into BindingEntity in a fixed order; CodeSetMgr and CodeSetRem
        /// need no special state, and Kmk and Hojo write only in Kmk mode.
        /// </summary>
        private void DataBindControlToEntity()
        {
            if ( ( this.CodeSetFlag & CodeSetFlags.Tax ) == CodeSetFlags.Tax )
            {
                this.CodeSetTax.BindData( DataBindingDirection.ControlToEntity );
            }
            if ( ( this.CodeSetFlag & CodeSetFlags.CashFlowItem ) == CodeSetFlags.CashFlowItem )
            {
                CodeSetCashFlowItem.BindData( DataBindingDirection.ControlToEntity );
            }
            if ( ( this.CodeSetFlag & CodeSetFlags.FinancingItem ) == CodeSetFlags.FinancingItem )
            {
                CodeSetFinancingItem.BindData( DataBindingDirection.ControlToEntity );
            }
            // In Reserve mode CodeSetKmk and CodeSetHojo keep their values out of the entity; the
            // reserve write-back below sets Kmk and Hojo instead.
            if ( ( this.CodeSetFlag & CodeSetFlags.Kmk ) == CodeSetFlags.Kmk && ! IsReserveKmkType )
            {
                this.CodeSetKmk.BindData( DataBindingDirection.ControlToEntity );
            }
            if ( ( this.CodeSetFlag & CodeSetFlags.Hojo ) == CodeSetFlags.Hojo && !IsReserveKmkType )
            {
                CodeSetHojo.BindData( DataBindingDirection.ControlToEntity );
            }
            if ( ( this.CodeSetFlag & CodeSetFlags.Bu ) == CodeSetFlags.Bu )
            {
                this.CodeSetBu.BindData( DataBindingDirection.ControlToEntity );
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.Rem ) == CodeSetFlags.Rem )
            {
                this.CodeSetRem.BindData( DataBindingDirection.ControlToEntity );
            }
            if ( ( this.CodeSetFlag & CodeSetFlags.BankAccount ) == CodeSetFlags.BankAccount )
            {
                this.CodeSetBankAccount.BindData( DataBindingDirection.ControlToEntity );
            }
            // This runs after Kmk and Hojo, so in Reserve mode its values are the last written to
            // those properties.
            if ( ( this.CodeSetFlag & CodeSetFlags.ReserveKmkName ) == CodeSetFlags.ReserveKmkName )
            {
                this.BindDataReserveKmkNameComboBoxToEntity();
            }

            if ( ( this.CodeSetFlag & CodeSetFlags.ForeignCurrency ) == CodeSetFlags.ForeignCurrency )
            {
                this.CodeSetForeignCurrency.BindData( DataBindingDirection.ControlToEntity );
            }
        }

        /// <summary>
        /// Fills the reserve-name combo from ConditionData, narrowed to entries that still point at
        /// an allowed id, and restores the radio choice and combo selection from the entity. It
        /// also stores the narrowing set for the later write-back.
        /// </summary>
        private void BindDataEntityToReserveKmkName()
        {
            // The Reserve item starts disabled and is only re-enabled once at least one reserve
            // entry survives narrowing; every early return leaves it disabled.
            MultiRadioButtonKmkType.SetEnabled( 1, false );
            // Outside Condition nothing is bound, and m_NarrowIdSet keeps whatever an earlier bind
            // left there.
            if ( this.SituationType != SituationType.Condition )
            {
                return;
            }

            PropertyInfo p = this.BindingEntity.GetType().GetProperty( "ConditionData" );
            if ( p == null )
            {
                return;
            }
            ConditionData condition = p.GetValue( this.BindingEntity, null ) as ConditionData;
            if ( condition == null )
            {
                return;
            }
            // ToList copies only the references, so the entries are shared with
            // condition.ReserveKmkHojoList. Their ReserveIdList is left as it is, and the
            // narrowing set is kept for the write-back instead.
            var list = condition.ReserveKmkHojoList.ToList();

            var narrowIdSet = default( HashSet<int> );
            // In SubsidiaryLedger mode the allowed ids are HojoSimpleList ids whose KmkLockType is
            // not Input; otherwise they are KmkList ids, filtered by PredicateKmk when one is set.
            if ( this.ReserveKmkHojoType == ReserveKmkHojoType.SubsidiaryLedger )
            {
                var availableList = condition.HojoSimpleList.FindAll( hojo => hojo.KmkLockType != MasterLockType.Input );
                narrowIdSet = new HashSet<int>( availableList.ConvertAll( hojo => hojo.Id ) );
            }
            else
            {
                if ( this.PredicateKmk != null )
                {
                    narrowIdSet = new HashSet<int>( condition.KmkList.FindAll( PredicateKmk ).ConvertAll( kmk => kmk.Id ) );
                }
                else
                {
                    narrowIdSet = new HashSet<int>( condition.KmkList.ConvertAll( kmk => kmk.Id ) );
                }
            }

            // Kept so BindDataReserveKmkNameComboBoxToEntity can narrow with the same ids even if
            // ConditionData changes between the two calls.
            this.m_NarrowIdSet = narrowIdSet;
                                                                                                                      
            // Entries with no id in the narrowing set are not offered in the combo.
            var bindedList = list.FindAll( target => target.ReserveIdList.Exists( id => narrowIdSet.Contains( id ) ) );

            // With no usable entry the control falls back to Kmk mode and empties the combo, so
            // SelectedReserveKmkHojo becomes null.
            if ( bindedList.Count == 0 )
            {
                this.MultiRadioButtonKmkType.SelectedValue = CodeSetKmkType.Kmk;
                this.LabeledComboBoxReserveKmkName.DataSource = null;
                return;
            }
            // Name is shown and OrderNumber is the value the entity stores in
            // ReserveKmkNameOrderNumber.
            this.MultiRadioButtonKmkType.SetEnabled( 1, true );
            this.LabeledComboBoxReserveKmkName.DataSource = bindedList;
            this.LabeledComboBoxReserveKmkName.DisplayMember = "Name";
            this.LabeledComboBoxReserveKmkName.ValueMember = "OrderNumber";

            // IsReserveKmkHojo is unboxed to bool directly, so the property must be of type bool;
            // a missing property leaves the radio on its current item.
            p = this.BindingEntity.GetType().GetProperty( "IsReserveKmkHojo" );
            if ( p != null )
            {
                // Setting SelectedValue can switch rows, and the saved value becomes the baseline
                // for joinFlag in the write-back.
                var bln = (bool)p.GetValue( this.BindingEntity, null );
                this.MultiRadioButtonKmkType.SelectedValue = bln ? CodeSetKmkType.Reserve : CodeSetKmkType.Kmk;
                this.m_OldCodeSetKmkType = ( CodeSetKmkType )this.MultiRadioButtonKmkType.SelectedValue;
            }
            p = this.BindingEntity.GetType().GetProperty( "ReserveKmkNameOrderNumber" );
            if ( p == null )
            {
                return;
            }
            var value = p.GetValue( this.BindingEntity, null );
            if ( value == null )
            {
                return;
            }
            // Converted to Int16 to match the combo's value type; the write-back unboxes
            // SelectedValue as Int16, so OrderNumber values have to be Int16 too.
            this.LabeledComboBoxReserveKmkName.SelectedValue = Convert.ToInt16( value );
            // When the stored number matches no narrowed entry, the first entry is selected rather
            // than leaving the combo empty.
            if ( this.LabeledComboBoxReserveKmkName.SelectedValue == null && this.LabeledComboBoxReserveKmkName.Items.Count > 0 )
            {
                this.LabeledComboBoxReserveKmkName.SelectedIndex = 0;
            }
            // Baseline for the write-back; it is null when the selected item is not a
            // BEReserveKmkHojo.
            this.m_OldReserveKmkHojo = this.LabeledComboBoxReserveKmkName.SelectedItem as BEReserveKmkHojo;
        }

        /// <summary>
        /// Writes IsReserveKmkHojo and, in Reserve mode, ReserveKmkNameOrderNumber, then chooses
        /// the Kmk (and Hojo in SubsidiaryLedger mode) to store from the selected reserve entry.
        /// m_NarrowIdSet must have been filled by an EntityToControl bind first, since
        /// HashSet.IntersectWith throws on null.
        /// </summary>
        private void BindDataReserveKmkNameComboBoxToEntity()
        {
            // Outside print view the Kmk and Hojo are always recomputed; in print view only when
            // the previous choice was Kmk or the selected OrderNumber differs from the one saved
            // at the last bind.
            bool joinFlag = !this.IsPrintView || this.m_OldCodeSetKmkType == CodeSetKmkType.Kmk ||
                ( this.m_OldReserveKmkHojo != null && this.m_OldReserveKmkHojo.OrderNumber != ( Int16 )this.LabeledComboBoxReserveKmkName.SelectedValue );

            PropertyInfo p = this.BindingEntity.GetType().GetProperty( "IsReserveKmkHojo" );
            if ( p == null )
            {
                return;
            }
            // The radio choice is written first, so a Kmk-mode write clears nothing else and
            // returns right after.
            p.SetValue( this.BindingEntity, IsReserveKmkType, null );
            this.m_OldCodeSetKmkType = IsReserveKmkType ? CodeSetKmkType.Reserve : CodeSetKmkType.Kmk;
            if ( !IsReserveKmkType )
            {
                return;
            }

            p = this.BindingEntity.GetType().GetProperty( "ReserveKmkNameOrderNumber" );
            if ( p == null )
            {
                return;
            }
            // The combo value is written whenever the choice is Reserve, even when joinFlag later
            // stops the Kmk and Hojo update.
            p.SetValue( this.BindingEntity, this.LabeledComboBoxReserveKmkName.SelectedValue, null );
            this.m_OldReserveKmkHojo = this.LabeledComboBoxReserveKmkName.SelectedItem as BEReserveKmkHojo;

            // An unchanged selection in print view keeps the entity's existing Kmk and Hojo.
            if ( !joinFlag )
            {
                return;
            }

            p = this.BindingEntity.GetType().GetProperty( "ConditionData" );
            if ( p == null )
            {
                return;
            }

            ConditionData condition = p.GetValue( this.BindingEntity, null ) as ConditionData;
            if ( condition == null )
            {
                return;
            }

            var reserveKmkHojo = this.LabeledComboBoxReserveKmkName.SelectedItem as BEReserveKmkHojo;
            // An entry with no ids leaves Kmk and Hojo as they are in the entity.
            if ( reserveKmkHojo == null || reserveKmkHojo.ReserveIdList.Count == 0 )
            {
                return;
            }

            var kmkProp = this.BindingEntity.GetType().GetProperty( "Kmk" );

            if ( kmkProp == null )
            {
                return;
            }

            // Only ids that passed narrowing at bind time count; e.g. ReserveIdList {10, 20, 30}
            // with m_NarrowIdSet {10, 30} leaves {10, 30}.
            var reserveKmkHojoSet = new HashSet<int>( reserveKmkHojo.ReserveIdList );
            reserveKmkHojoSet.IntersectWith( this.m_NarrowIdSet );

            var hojoList = default( List<BEHojoSimple> );
            var kmkList = default( List<BEKmk> );
            var kmkId = default( int );

            // Subsidiary-ledger entries list Hojo ids, so the Kmk is derived from those Hojo
            // entries' KmkId values.
            if ( this.ReserveKmkHojoType == ReserveKmkHojoType.SubsidiaryLedger )
            {
                PropertyInfo hojoProp = this.BindingEntity.GetType().GetProperty( "Hojo" );
                if ( hojoProp == null )
                {
                    return;
                }
                // Hojo entries named by the reserve entry, then the distinct Kmk ids they belong
                // to, then those Kmk entries sorted by Code.
                hojoList = condition.HojoSimpleList.FindAll( hojo => reserveKmkHojoSet.Contains( hojo.Id ) );
                var kmkIdSet = new HashSet<int>( hojoList.ConvertAll( hojo => hojo.KmkId ).Distinct() );
                kmkList = condition.KmkList.FindAll( kmk => kmkIdSet.Contains( kmk.Id ) );
                kmkList.Sort( ( x, y ) => StringTool.Compare( x.Code, y.Code, this.m_ClientProcess ) );
                // Index 0 assumes at least one match. The ids are narrowed above to the set of
                // existing master entries gathered when the combo was filled, and in Hojo mode
                // this also assumes their accounts are in KmkList.
                kmkId = kmkList[ 0 ].Id;
                // The stored Hojo is the first by Code among the candidates under the chosen Kmk,
                // so Kmk and Hojo always agree.
                var narrowHojoList = hojoList.FindAll( hojo => hojo.KmkId == kmkId );
                narrowHojoList.Sort( ( x, y ) => StringTool.Compare( x.Code, y.Code, this.m_ClientProcess ) );

                // Hojo is written before Kmk; both come from the same reserve entry.
                hojoProp.SetValue( this.BindingEntity, narrowHojoList[ 0 ].Id, null );
            }
            else
            {
                // Here the reserve ids are Kmk ids, and the one stored is the first by Code among
                // them.
                kmkList = condition.KmkList.FindAll( kmk => reserveKmkHojoSet.Contains( kmk.Id ) );
                kmkList.Sort( ( x, y ) => StringTool.Compare( x.Code, y.Code, this.m_ClientProcess ) );
                kmkId = kmkList[ 0 ].Id;
            }

            // Kmk is written in both modes from kmkId.
            kmkProp.SetValue( this.BindingEntity, kmkId, null );
        }

        /// <summary>
        /// 指定したマスターのコードが存在し、且つ、無効になっていないかどうかをチェックします。
        /// </summary>
        /// <param name="masterType">対象のマスターの種類を指定して下さい。</param>
        /// <returns>入力したコードが補助科目で且つ指定科目のコード体系と合っていない場合 true。</returns>
        public bool IsIncorrectCode( CodeSettingMasterType masterType )
        {
            // Throws for a master type GetTargetAccCodeSet does not map, such as None.
            AccCodeSet codeSet = this.GetTargetAccCodeSet( masterType );
            // An empty code counts as correct here, so only a typed code is checked, and CheckItem
            // is called with true.
            if ( !string.IsNullOrEmpty( codeSet.CodeText ) )
            {
                if ( !codeSet.CheckItem( true ) )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// フォームに表示されている入力コードが存在し、且つ、無効になっていない事をチェックします。
        /// </summary>
        /// <param name="showMessageBox">エラーが発生した場合にメッセージボックスを表示するかどうかを指定します。</param>
        /// <returns>入力値のチェック結果</returns>
        public bool CheckItem( bool showMessageBox )
        {
            // Print view has no editable rows, so it always passes and m_ErrorItem is left as it
            // was.
            if ( this.IsPrintView )
            {
                return true;
            }

            // A supplied SelfCheckItemFunc replaces every built-in check; showMessageBox is not
            // passed to it.
            if ( this.SelfCheckItemFunc != null )
            {
                CodeSettingMasterType masterType = this.SelfCheckItemFunc();
                if ( masterType != CodeSettingMasterType.None )
                {
                    this.m_ErrorItem = this.GetTargetAccCodeSet( masterType );
                    return false;
                }
                return true;
            }

            // Checks stop at the first failure, in the order Tax, CashFlowItem, FinancingItem,
            // Kmk, Hojo, Bu, BankAccount, ForeignCurrency; CodeSetRem is never checked here.
            bool bln = true;
            if ( ( this.CodeSetFlag & CodeSetFlags.Tax ) == CodeSetFlags.Tax )
            {
                bln = this.CodeSetTax.CheckItem( showMessageBox );
                if ( !bln )
                {
                    this.m_ErrorItem = this.CodeSetTax;
                }
            }

            if ( bln && ( this.CodeSetFlag & CodeSetFlags.CashFlowItem ) == CodeSetFlags.CashFlowItem )
            {
                bln = this.CodeSetCashFlowItem.CheckItem( showMessageBox );
                if ( !bln )
                {
                    this.m_ErrorItem = this.CodeSetCashFlowItem;
                }
            }

            if ( bln && ( this.CodeSetFlag & CodeSetFlags.FinancingItem ) == CodeSetFlags.FinancingItem )
            {
                bln = this.CodeSetFinancingItem.CheckItem( showMessageBox );
                if ( !bln )
                {
                    this.m_ErrorItem = this.CodeSetFinancingItem;
                }
            }

            // In Reserve mode Kmk and Hojo are skipped, since the combo replaces them and they are
            // not written to the entity.
            if ( bln && ( this.CodeSetFlag & CodeSetFlags.Kmk ) == CodeSetFlags.Kmk && !IsReserveKmkType )
            {
                bln = this.CodeSetKmk.CheckItem( showMessageBox );
                if ( !bln )
                {
                    this.m_ErrorItem = this.CodeSetKmk;
                }
            }

            if ( bln && ( this.CodeSetFlag & CodeSetFlags.Hojo ) == CodeSetFlags.Hojo && !IsReserveKmkType )
            {
                bln = this.CodeSetHojo.CheckItem( showMessageBox );
                if ( !bln )
                {
                    this.m_ErrorItem = this.CodeSetHojo;
                }
            }

            if ( bln && ( this.CodeSetFlag & CodeSetFlags.Bu ) == CodeSetFlags.Bu )
            {
                bln = this.CodeSetBu.CheckItem( showMessageBox );
                if ( !bln )
                {
                    this.m_ErrorItem = this.CodeSetBu;
                }
            }

            if ( bln && ( this.CodeSetFlag & CodeSetFlags.BankAccount ) == CodeSetFlags.BankAccount )
            {
                bln = this.CodeSetBankAccount.CheckItem( showMessageBox );
                if ( !bln )
                {
                    this.m_ErrorItem = this.CodeSetBankAccount;
                }
            }

            if ( bln && ( this.CodeSetFlag & CodeSetFlags.ForeignCurrency ) == CodeSetFlags.ForeignCurrency )
            {
                bln = this.CodeSetForeignCurrency.CheckItem( showMessageBox );
                if ( !bln )
                {
                    this.m_ErrorItem = this.CodeSetForeignCurrency;
                }
            }

            // Clearing on success makes SetFocusToErrorItem fall back to focusing this control.
            if ( bln )
            {
                this.m_ErrorItem = null;
            }
            return bln;
        }
        /// <summary>
        /// 指定したマスターの種類のコードセットコントロールを取得します。
        /// </summary>
        /// <param name="masterType">対象のマスターの種類を指定して下さい。</param>
        /// <returns>AccCodeSet Control</returns>
        private AccCodeSet GetTargetAccCodeSet( CodeSettingMasterType masterType )
        {
            // Maps a master type to its code set; CodeSetRem has no entry, and None or any other
            // value throws.
            switch ( masterType )
            {
                case CodeSettingMasterType.Kmk:
                    return this.CodeSetKmk;
                case CodeSettingMasterType.Hojo:
                    return this.CodeSetHojo;
                case CodeSettingMasterType.Bu:
                    return this.CodeSetBu;
                case CodeSettingMasterType.Tax:
                    return this.CodeSetTax;
                case CodeSettingMasterType.BankAccount:
                    return this.CodeSetBankAccount;
                case CodeSettingMasterType.ForeignCurrency:
                    return this.CodeSetForeignCurrency;
                case CodeSettingMasterType.CashFlowItem:
                    return this.CodeSetCashFlowItem;
                case CodeSettingMasterType.FinancingItem:
                    return this.CodeSetFinancingItem;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException( "CodeSettingMasterType" );
            }
        }

        /// <summary>
        /// キャッシュ・フロー計算項目コードセットの値をバインディングエンティティに拠る状態にリセットします。
        /// </summary>
        /// <returns>処理結果</returns>
        public bool ReSetCashFlowItem()
        {
            // Without the CashFlowItem flag there is nothing to reset and the result is success.
            if ( ( this.CodeSetFlag & CodeSetFlags.CashFlowItem ) != CodeSetFlags.CashFlowItem )
            {
                return true;
            }

            // The current selection is set again through SetSelectedData with false, then read
            // back to see whether it survived.
            BECashFlowItem item1 = SelectedCashFlowItem;
            CodeSetCashFlowItem.SetSelectedData( item1, false );
            BECashFlowItem item2 = SelectedCashFlowItem;
            // False only when a selection existed before and none remains after; no selection
            // before is success, e.g. null then null gives true.
            return item1 == null || item1 != null && item2 != null;
        }
        #endregion

        #region 勘定科目コードセットのイベント

        /// <summary>
        /// Refilters and re-enables CodeSetHojo for the new Kmk, then re-raises the change as
        /// SelectedKmkChanged.
        /// </summary>
        private void CodeSetKmk_SelectedDataChanged(object sender, EventArgs e)
        {
            BEKmk kmk = CodeSetKmk.SelectedData as BEKmk;    // 科目の選択結果
            // Hojo is touched only when its flag is set and it has been bound at least once, since
            // rebinding it needs a BindingEntity.
            if( ( ( this.CodeSetFlag & CodeSetFlags.Hojo ) == CodeSetFlags.Hojo ) && ( CodeSetHojo.BindingEntity != null ) )
            {
                this.CodeSetHojo.FilterKmk = kmk;
                if ( kmk == null || kmk.HojoCount == 0 )
                {
                    CodeSetHojo.Enabled = false;
                }
                else
                {
                    CodeSetHojo.Enabled = true;
                }
                // Rebinding from the entity lets CodeSetHojo re-read its value under the new
                // FilterKmk.
                CodeSetHojo.BindData( DataBindingDirection.EntityToControl );

                // 科目解除の場合
                if ( kmk == null )
                {
                    // With no Kmk selected, Hojo's state is written straight back so the entity
                    // does not keep a Hojo for a cleared Kmk.
                    CodeSetHojo.BindData( DataBindingDirection.ControlToEntity );
                }
            }

            // Subscribers are notified after Hojo has been updated, so they see the refiltered
            // state.
            if ( this.SelectedKmkChanged != null )
            {
                var param = new SelectedKmkChangedEventArgs()
                {
                    SelectedKmk = kmk
                };
                SelectedKmkChanged( this, param );
            }
        }

        #endregion

        #region 補助科目コードセットのイベント

        /// <summary>
        /// The Hojo event is built only when someone is subscribed; IsHojoSimpleMode picks which
        /// typed member is filled.
        /// </summary>
        private void CodeSetHojo_SelectedDataChanged( object sender, EventArgs e )
        {
            if ( SelectedHojoChanged != null )
            {
                var param = new SelectedHojoChangedEventArgs();
                if ( IsHojoSimpleMode )
                {
                    param.SelectedHojoSimple = CodeSetHojo.SelectedData as BEHojoSimple;
                }
                else
                {
                    param.SelectedHojo = CodeSetHojo.SelectedData as BEHojo;
                }
                SelectedHojoChanged( this, param );
            }
        }

        #endregion

        #region 部門コードセットのイベント

        private void CodeSetBu_SelectedDataChanged( object sender, EventArgs e )
        {
            if ( SelectedBuChanged != null )
            {
                var param = new SelectedBuChangedEventArgs()
                {
                    SelectedBuEx = CodeSetBu.SelectedData as TORMETO.Acc.UIParts.Dialogs.BEBuEx
                };
                SelectedBuChanged( this, param );
            }
        }

        #endregion

        #region 税コードセットのイベント

        private void CodeSetTax_SelectedDataChanged( object sender, EventArgs e )
        {
            if ( SelectedTaxClassChanged != null )
            {
                var param = new SelectedTaxClassChangedEventArgs()
                {
                    SelectedTaxClass = CodeSetTax.SelectedData as BETaxClass
                };
                SelectedTaxClassChanged( this, param );
            }
        }

        #endregion

        #region 摘要コードセットのイベント

        /// <summary>
        /// Forwards the text rather than an entity, because CodeSetRem raises RemTextChanged with
        /// plain EventArgs.
        /// </summary>
        private void CodeSetRem_RemTextChanged( object sender, EventArgs e )
        {
            if ( RemTextChanged != null )
            {
                var param = new RemTextChangedEventArgs()
                {
                    RemText = CodeSetRem.EditText
                };
                RemTextChanged( this, param );
            }
        }

        #endregion

        #region 会社口座コードセットコントロールのイベント処理

        private void CodeSetBankAccount_SelectedDataChanged( object sender, EventArgs e )
        {
            if ( SelectedBankAccountChanged != null )
            {
                var param = new SelectedBankAccountChangedEventArgs()
                {
                    SelectedBankAccount = CodeSetBankAccount.SelectedData as BEBankAccount
                };
                SelectedBankAccountChanged( this, param );
            }
        }

        #endregion

        #region 外貨コードセットコントロールのイベント処理

        private void CodeSetForeignCurrency_SelectedDataChanged( object sender, EventArgs e )
        {
            if ( SelectedForeignCurrencyChanged != null )
            {
                var param = new SelectedForeignCurrencyChangedEventArgs()
                {
                    SelectedForeignCurrency = CodeSetForeignCurrency.SelectedData as BEForeignCurrency
                };
                SelectedForeignCurrencyChanged( this, param );
            }
        }

        #endregion

        #region キャッシュ・フロー計算項目コードセットコントロールのイベント処理

       /// <summary>
       /// The handler is copied to a local before the null test so that an unsubscribe between the
       /// test and the call cannot leave a null delegate being invoked.
       /// </summary>
       private void CodeSetCashFlowItem_SelectedDataChanged( object sender, EventArgs e )
        {
            var eventHandler = SelectedCashFlowItemChanged;
            if ( eventHandler != null )
            {
                var param = new SelectedCashFlowItemChangedEventArgs()
                {
                    SelectedCashFlowItem = SelectedCashFlowItem
                };
                eventHandler( this, param );
            }
        }
        #endregion

        #region 資金繰計算項目コードセットコントロールのイベント処理

        private void CodeSetFinancingItem_SelectedDataChanged( object sender, EventArgs e )
        {
            var eventHandler = SelectedFinancingItemChanged;
            if ( eventHandler != null )
            {
                var param = new SelectedFinancingItemChangedEventArgs()
                {
                    SelectedFinancingItem = SelectedFinancingItem
                };
                eventHandler( this, param );
            }
        }
        #endregion

        #region 勘定科目種別ラジオボタンのイベント

        /// <summary>
        /// Switching between Kmk and Reserve swaps the Kmk row for the combo and adds or drops the
        /// Hojo row, so the layout is rebuilt.
        /// </summary>
        private void MultiRadioButtonKmkType_SelectedValueChanged(object sender, EventArgs e)
        {
            // The outer height is saved and restored around UpdateLayout so the radio switch does
            // not resize the control; Reserve mode keeps the same row count through LabelDummy.
            int buf = Height;
            UpdateLayout();
            Height = buf;
        }
        #endregion

    }
}
