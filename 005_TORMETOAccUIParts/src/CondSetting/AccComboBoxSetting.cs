/*
 * Shows a labeled combo box whose items, selection and binding all depend on
 * ComboBoxConditionItemType, the condition item chosen for the control. BindData sends
 * EntityToControl to DataBindEntityToControl, which reads a ConditionData object and one named
 * property from BindingEntity by reflection, fills the items and picks a selection. It sends
 * ControlToEntity to DataBindControlToEntity, which writes the chosen item back through the same
 * property names. For trial-balance and statement patterns, EntityToControl also fills header
 * caches that the settings button, the create and edit dialogs and their update handlers later
 * reuse. Those handlers forward each update request to this control's own events and, from the
 * result, patch the cache and rebuild the items. So EntityToControl must run before
 * ControlToEntity, CheckItem or the settings button, which all rely on the items and caches it
 * builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using System.Reflection;
namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// PCA会計における汎用条件コンボボックスです。
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public partial class AccComboBoxSetting : UserControlBase, IAccDataBinding
    {
        #region 公開メソッド

        /// <summary>
        /// DataBindingEntity に関連づけられているエンティティとコントロールとの間でデータのバインディング処理を行います。
        /// </summary>
        /// <param name="direction">エンティティとコントロールとの間の方向を示す TORMETO.Controls.DataBindingDirection 列挙値の 1 つです。</param>
        public void BindData(DataBindingDirection direction)
        {
            // With type None both directions are skipped, so the entity is never read or written
            // and BindingEntity may even be null.
            if (ComboBoxConditionItemType == ComboBoxConditionItemType.None)
            {
                return;
            }

            // Any direction value other than the two below falls to default and changes nothing.
            switch (direction)
            {
                case DataBindingDirection.ControlToEntity:
                    this.DataBindControlToEntity();
                    break;
                case DataBindingDirection.EntityToControl:
                    this.DataBindEntityToControl();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 公開プロパティ

        /// <summary>
        /// バインディング対象のエンティティのコレクションを Object 型で取得、設定を行います。
        /// </summary>
        /// <remarks>
        /// <para>
        /// CondSetting.DataBindingEntity プロパティ と ComboBoxConditionItemType プロパティの組み合わせで、バインドするデータが決定されます。
        /// 組み合わせによっては、必要なエンティティがバインド対象のエンティティに含まれていない場合があるため、
        /// 事前にバインド対象のエンティティに含まれているかどうかの確認が必要です。
        /// </para>
        /// </remarks>
        [Browsable(false)]
        [DefaultValue(typeof(object), "null")]
        public object BindingEntity { get; set; }

        /// <summary>
        /// メッセージボックスのキャプションテキストを取得、設定します。
        /// </summary>
        [Browsable(false)]
        public string MessageCaption { get; set; }

      
        /// <summary>
        /// コンボボックスの選択アイテムが変更されたときに発生するイベントです。
        /// </summary>
        [Description("コンボボックスの選択アイテムが変更されたときに発生するイベントです。")]
        public event EventHandler<SelectedIndexChangedEventArgs> SelectedIndexChanged;

        /// <summary>
        /// 試算表パターンのDB更新が要求されたときに発生するイベントです。
        /// ComboBoxConditionItemType プロパティが ComboBoxConditionItemType.TBPattern の場合のみ通知されます。
        /// </summary>
        [Description("試算表パターンのDB更新が要求されたときに発生するイベントです。\r\nComboBoxConditionItemType プロパティが ComboBoxConditionItemType.TBPattern の場合のみ通知されます。")]
        public event EventHandler<RequestTbKsPatternDBUpdateEventArgs<BETrialBalanceHeader>> RequestDBUpdateTBPattern;

        /// <summary>
        /// 決算書パターンのDB更新が要求されたときに発生するイベントです。
        /// ComboBoxConditionItemType プロパティが ComboBoxConditionItemType.KSPattern の場合のみ通知されます。
        /// </summary>
        [Description("決算書パターンのDB更新が要求されたときに発生するイベントです。\r\nComboBoxConditionItemType プロパティが ComboBoxConditionItemType.KSPattern の場合のみ通知されます。")]
        public event EventHandler<RequestTbKsPatternDBUpdateEventArgs<BEFinancialStatementsHeader>> RequestDBUpdateKSPattern;

        /// <summary>
        /// 編集を開始しようとしたときに呼び出されるイベントです。
        /// </summary>
        [Description("編集を開始しようとしたときに呼び出されるイベントです。")]
        public event EventHandler<System.ComponentModel.CancelEventArgs> BeginEdit;

        /// <summary>
        /// プログラム名を取得、設定します。
        /// </summary>
        [Browsable(false)]
        public string ProgramName { get; set; }

        #endregion

        #region フィールド

        /// <summary>
        /// コンボボックスの表示タイプ
        /// </summary>
        private ComboBoxConditionItemType m_ComboBoxConditionItemType;

        /// <summary>
        /// コンボボックスのラベル幅
        /// </summary>
        private int m_MaxLabelLength;

        /// <summary>
        /// 試算表キャッシュ
        /// </summary>
        private CachedList<BETrialBalanceHeader> m_TrialBalanceHeaderList = new CachedList<BETrialBalanceHeader>();

        /// <summary>
        /// 決算書キャッシュ
        /// </summary>
        private CachedList<BEFinancialStatementsHeader> m_FinancialStatementsHeaderList = new CachedList<BEFinancialStatementsHeader>();

        /// <summary>
        /// データパターンキャッシュ
        /// </summary>
        private List<DataPattern> m_DataPatternList = new List<DataPattern>();

        /// <summary>
        /// 入力処理区分表示用
        /// </summary>
        private List<ComboItem> m_ComboItemList = new List<ComboItem>();

        /// <summary>
        /// コントロールが配置されるダイアログ、状態フィールド
        /// </summary>
        private SituationType m_SituationType = SituationType.Condition;

        /// <summary>
        /// コントロールの表示テキストを保持するフィールド
        /// </summary>
        private string m_ControlText = "AccComboBox";

        /// <summary>
        /// Comboboxの設定ボタンの表示有無フィールド
        /// </summary>
        private bool m_EditButtonSupport = true;

        /// <summary>
        /// 所属クライアントのAlias
        /// </summary>
        private string m_Alias = string.Empty;

   
        #endregion

        /// <summary>
        /// TORMETO.Acc.UIParts.CondSetting.AccComboBoxSetting クラスの新しいインスタンスを初期化します。
        /// </summary>
        public AccComboBoxSetting()
        {
            // Must run first: the setters called below and the later property setters all reach
            // into Line, ComboBox and Button, which exist only after the designer code has created
            // them.
            this.InitializeComponent();

            // Explicit defaults. IsOnly1000Unit false means a MonetaryUnitType binding shows the
            // full seven-entry list, and a null SelfCheckItemFunc lets CheckItem use its built-in
            // per-type checks.
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
            this.SelfCheckItemFunc = null;
            this.IsOnly1000Unit = false;
        }

        #region 公開プロパティ

        

        /// <summary>
        /// コントロールの表示テキストを取得、設定を行います。
        /// </summary>
        /// <remarks>
        /// 初期値:"AccComboBox"
        /// </remarks>
        [DefaultValue(typeof(string), "AccComboBox")]
        [Category("ACC")]
        [Description("コントロールのテキストを設定します。")]
        public string ControlText
        {
            get
            {
                return this.m_ControlText;
            }
            set
            {
                this.m_ControlText = value;

                // The text goes to both the header line and the combo label because SituationType
                // decides which one shows: MainForm hides the line and gives the label a width,
                // and other situations keep the line with a zero-width label.
                this.Line.Text = this.m_ControlText;
                this.ComboBox.LabelText = this.m_ControlText;
            }
        }
  

        /// <summary>
        /// コンボボックスの表示項目を取得を行います。
        /// </summary>
        /// <remarks>
        /// このプロパティでは、コンボボックスに表示される項目を設定できます。
        /// Items プロパティは Add メソッドや、Insert メソッドを使用した場合に返される、
        /// コンボボックス項目のコレクションを取得します。
        /// このプロパティで、コンボボックスに表示する項目を設定すると、
        /// コンボボックスは自動的にリストの最大幅に合わせてその大きさを変更します。
        /// 表示項目を取得した際は、 SelectIndex プロパティを使用して、
        /// 選択項目のインデックスを設定することが必要となります。
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("コンボボックス内の項目")]
        [Localizable(true)]
        [Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [MergableProperty(false)]
        [Category("ACC")]
        public System.Windows.Forms.ComboBox.ObjectCollection ComboBoxItems
        {
            get
            {
                // Returns the inner combo's live collection, so the designer serializes its
                // contents. DataBindEntityToControl clears these items for every type except None,
                // so items set at design time survive only on unbound or None controls.
                return this.ComboBox.Items;
            }
        }

        /// <summary>
        /// 選択された項目のインデックスを取得、設定します。
        /// </summary>
        public int ComboBoxSelectedIndex
        {
            get
            {
                // Same value as SelectedIndex; setting it raises SelectedIndexChanged through the
                // inner combo's handler.
                return this.ComboBox.SelectedIndex;
            }
            set
            {
                this.ComboBox.SelectedIndex = value;
            }
        }

        /// <summary>
        /// 表示可能なテキストの最大文字数を取得、設定を行います。
        /// </summary>
        /// <remarks>
        /// 初期値:20
        /// </remarks>
        [Description("表示可能なテキスト文字数（半角ベース）")]
        [DefaultValue(typeof(int), "20")]
        [Category("ACC")]
        public int MaxTextLength
        {
            get
            {
                // Only a starting value: binding overwrites it with 26 for MonetaryUnitType and
                // with 32 for InputProgramClass.
                return this.ComboBox.MaxTextLength;
            }
            set
            {
                this.ComboBox.MaxTextLength = value;
            }
        }

        /// <summary>
        /// コンボボックスの表示タイプを取得、設定を行います。
        /// </summary>
        /// <remarks>
        /// 初期値:ComboBoxConditionItemType.TBClass
        /// </remarks>
        [Description("条件指示、印刷指示、伝票検索における項目を設定します。")]
        [DefaultValue(typeof(ComboBoxConditionItemType),"TBClass")]
        [Category("ACC")]
        public ComboBoxConditionItemType ComboBoxConditionItemType
        {
            get
            {
                return this.m_ComboBoxConditionItemType;
            }
            set
            {
                // The type is stored before EditButtonSupport is recomputed, because that setter
                // reads ComboBoxConditionItemType to decide whether its value is accepted.
                this.m_ComboBoxConditionItemType = value;

                // Changing the type resets the button: pattern types turn it on and every other
                // type forces it off. An EditButtonSupport of false must therefore be set after
                // the type, or it is lost.
                this.EditButtonSupport = (this.m_ComboBoxConditionItemType == ComboBoxConditionItemType.TBPattern || this.m_ComboBoxConditionItemType == ComboBoxConditionItemType.KSPattern);
            }
        }

        /// <summary>
        /// 千円単位指定表示タイプを取得、設定を行います。
        /// このプロパティは ComboBoxConditionItemType プロパティが MonetaryUnitType の時だけ有効です。
        /// </summary>
        /// <remarks>
        /// <para>
        /// 初期値:false
        /// </para>
        /// </remarks>
        [Description("千円単位での切り捨て、切り上げ、四捨五入のみ指定できるようにするかどうかを設定します。ComboBoxConditionItemType プロパティが MonetaryUnitType の場合のみ有効です。")]
        [Category("ACC")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsOnly1000Unit { get; set; }

        /// <summary>
        /// そのまま出力を指定できるようにするかどうかを取得、設定を行います。
        /// このプロパティは ComboBoxConditionItemType プロパティが MonetaryUnitType、かつ IsOnly1000Unit プロパティが true の時だけ有効です。
        /// </summary>
        /// <remarks>
        /// <para>
        /// 初期値:false
        /// </para>
        /// </remarks>
        [Category("ACC")]
        [DefaultValue(typeof(bool), "false")]
        [Description("そのまま出力を指定できるようにするかどうかを設定します。ComboBoxConditionItemType プロパティが MonetaryUnitType、かつ IsOnly1000Unit プロパティが true の場合のみ有効です。")]
        public bool IsDefaultUnit { get; set; }

        /// <summary>
        /// コントロールが配置されるダイアログ、状態を取得、設定します。
        /// </summary>
        /// <remarks>
        /// 初期値:SituationType.Condition
        /// </remarks>
        [DefaultValue(typeof(SituationType), "Condition")]
        [Description("コントロールが配置されるダイアログ、状態を設定します。")]
        [Category("ACC")]
        public SituationType SituationType
        {
            get
            {
                return this.m_SituationType;
            }
            set
            {
                this.m_SituationType = value;

                // MainForm layout: the header line is hidden, the stored label width is applied
                // inside the combo, the panel moves to the origin and the control shrinks to the
                // panel's size.
                if (this.m_SituationType == SituationType.MainForm)
                {
                    this.Line.Visible = false;
                    this.ComboBox.MaxLabelLength = this.m_MaxLabelLength;
                    this.FlowLayoutPanel.Location = new Point(0, 0);
                    this.Size = this.FlowLayoutPanel.Size;
                }
                else
                {
                    this.Line.Visible = true;
                    this.Line.Enabled = true;
                    this.ComboBox.MaxLabelLength = 0;
                    this.FlowLayoutPanel.Location = new Point(6, this.Line.Height - 1);
                }
            }
        }

        /// <summary>
        /// AccComboBoxSetting.SituationType プロパティが SituationType.MainForm の時に表示されるコンボボックスのラベル幅を取得、設定を行います。
        /// </summary>
        /// <remarks>
        /// 初期値:0
        /// </remarks>
        [Category("ACC")]
        [DefaultValue(typeof(int), "0")]
        [Description("コンボボックスのラベル幅を取得、設定します。このプロパティは SituationType が SituationType.MainForm の時のみ有効です。")]
        public int MaxLabelLength
        {
            get
            {
                return this.m_MaxLabelLength;
            }
            set
            {
                this.m_MaxLabelLength = value;

                // The width is always stored but applied only in MainForm; switching to MainForm
                // later picks up the stored value in the SituationType setter.
                if (this.SituationType == SituationType.MainForm)
                {
                    this.ComboBox.MaxLabelLength = this.m_MaxLabelLength;
                }
            }
        }

        /// <summary>
        /// コンボボックスで設定ボタン機能のサポートの有無を取得、設定を行います（試算表パターン・決算書パターンのみ使用可能）。
        /// true の場合コンボボックスに設定ボタンをサポートします。
        /// </summary>
        /// <remarks>
        /// 初期値:true
        /// </remarks>
        [DefaultValue(typeof(bool), "true")]
        [Category("ACC")]
        [Description("設定ボタン機能のサポートの有無を設定します。このプロパティは ComboBoxConditionItemType プロパティの値が ComboBoxConditionItemType.TBPattern または ComboBoxConditionItemType.KSPattern の場合に設定可能です。")]
        public bool EditButtonSupport
        {
            get
            {
                return this.m_EditButtonSupport;
            }
            set
            {
                // Only pattern types honour the requested value. For any other type the flag is
                // forced false, so the button cannot appear.
                if ((this.ComboBoxConditionItemType == ComboBoxConditionItemType.TBPattern || this.ComboBoxConditionItemType == ComboBoxConditionItemType.KSPattern))
                {
                    this.m_EditButtonSupport = value;
                }
                else
                {
                    this.m_EditButtonSupport = false;
                }

                // Enabled and Visible move together, so a hidden button is never clickable, and a
                // visible one always is.
                this.Button.Enabled = this.m_EditButtonSupport;
                this.Button.Visible = this.m_EditButtonSupport;
            }
        }

        /// <summary>
        /// 設定ボタン機能が無効の場合でも新規作成を有効にするかどうか
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(bool), "false")]
        [Description("設定ボタン機能が無効の場合でも新規作成を有効にするかどうか。")]
        public bool CreateNewSupport { get; set; }

        /// <summary>
        /// 完全に、または部分的に表示されている項目が出ないように、
        /// コンボボックスのサイズを変更するべきかどうかを示す値を取得、設定を行います。
        /// このプロパティは、サイズ指定できるコンボボックスに設定する項目数が、
        /// コンボボックスのサイズにより制限されるのかどうかを確認するときに使用できます。
        /// </summary>
        /// <remarks>
        /// <para>
        /// 初期値:true
        /// </para>
        /// </remarks>
        [DefaultValue(typeof(bool), "true")]
        [Category("ACC")]
        [Description("項目を部分的に表示するのを避けるために、コンボボックスのサイズを変更するべきかどうかを示します。")]
        public bool IntegralHeight
        {
            get
            {
                // Delegates to the inner combo; no local state is kept.
                return this.ComboBox.IntegralHeight;
            }
            set
            {
                this.ComboBox.IntegralHeight = value;
            }
        }

        /// <summary>
        /// ドロップダウン リスト ボックスに表示する最大項目数を取得、設定を行います。
        /// </summary>
        /// <remarks>
        /// 初期値:8
        /// </remarks>
        [DefaultValue(typeof(int), "8")]
        [Description("ドロップダウンリストに表示する項目の最大数です。")]
        [Category("ACC")]
        public int MaxDropDownItemCount
        {
            get
            {
                // Delegates to the inner combo's MaxDropDownItems.
                return this.ComboBox.MaxDropDownItems;
            }
            set
            {
                this.ComboBox.MaxDropDownItems = value;
            }
        }

        /// <summary>
        /// クライアント処理オブジェクトを取得、設定します。
        /// </summary>
        [Browsable(false)]
        public IClientProcess ClientProcess { get; set; }

        /// <summary>
        /// 入力チェックを行うコールバック処理を取得、設定します。
        /// </summary>
        /// <remarks>
        /// 初期値:null
        /// 入力チェックを行う場合、bool CheckItem() のシグネチャーを持つメソッドを識別し * bool を返すメソッドを割り当てます。
        /// </remarks>
        [Browsable(false)]
        public Func<bool> SelfCheckItemFunc { get; set; }

        /// <summary>
        /// コンボボックスの項目を取得します。
        /// </summary>
        [Browsable(false)]
        internal System.Windows.Forms.ComboBox.ObjectCollection Items
        {
            get
            {
                // Internal view of the same collection that ComboBoxItems exposes.
                return this.ComboBox.Items;
            }
        }

        /// <summary>
        /// コンボボックスの現在選択中の項目のインデックスを取得、設定します。
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                // Reads the inner combo directly; -1 means no selection, which makes
                // DataBindControlToEntity return without writing.
                return this.ComboBox.SelectedIndex;
            }
            set
            {
                this.ComboBox.SelectedIndex = value;
            }
        }

        /// <summary>
        /// コンボボックスの現在選択中のアイテムを取得、設定します。
        /// </summary>
        public object SelectedItem
        {
            get
            {
                // Holds a ComboItem for most bound types, a plain string for several list types,
                // and a KeyValuePair for the rank types.
                return this.ComboBox.SelectedItem;
            }
            set
            {
                this.ComboBox.SelectedItem = value;
            }
        }

        /// <summary>
        /// コンボボックスの現在選択中アイテムのテキストを取得、設定します。
        /// </summary>
        public string SelectedText
        {
            get
            {
                // Passes straight through to the inner combo.
                return this.ComboBox.SelectedText;
            }
            set
            {
                this.ComboBox.SelectedText = value;
            }
        }

        /// <summary>
        /// コンボボックスの現在選択中のアイテムの値を取得、設定します。
        /// </summary>
        [Browsable(false)]
        public object SelectedValue
        {
            get
            {
                // Meaningful only while a DataSource with ValueMember is bound, as it is for the
                // rank and calculation types.
                return this.ComboBox.SelectedValue;
            }
            set
            {
                this.ComboBox.SelectedValue = value;
            }
        }

        #endregion

        #region 公開メソッド

        protected override void OnLoad(EventArgs e)
        {
            // Base load runs first so the button is fully set up before its size unit is measured.
            base.OnLoad(e);
            // The margin is derived from the button's base width at load time and replaces the
            // designer's fixed 18. For example, a BaseWidth of 6 gives a left margin of 6 * 3 + 1
            // = 19.
            ControlSizeUnit csu = new ControlSizeUnit(this.Button);
            this.Button.Margin = new Padding(csu.BaseWidth * 3 + 1, 0, 0, 0);
        }

        /// <summary>
        /// フォントが変更された際に通知を受け取ります。
        /// </summary>
        /// <remarks>
        /// コンボボックスのフォント通知を受け取り、フォントの再設定を行います。
        /// </remarks>
        /// <param name="e">イベントのデータを格納している EventArgsオブジェクトです。</param>
        protected override void OnFontChanged(EventArgs e)
        {
            // The base call runs first so the new font reaches the inner combo before its
            // drop-down width is measured.
            base.OnFontChanged(e);

            // The drop-down width is refitted only when the combo is not sizing its text
            // automatically. The ApproveUser, InputUser and InputModule bindings turn AutoTextSize
            // off, so they get this refit.
            if (!this.ComboBox.AutoTextSize)
            {
                this.ComboBox.AdjustDropDownWidth();
            }
        }

        public void AdjustDropDownWidth()
        {
            // Public so a caller that adds or changes items can refit the drop-down width to the
            // longest text.
            this.ComboBox.AdjustDropDownWidth();
        }
                #endregion

        #region プライベートメソッド
        private void DataBindEntityToControl()
        {
            // The entity must expose a ConditionData property holding a ConditionData. If either
            // is missing the method returns before the combo is touched, leaving the old items in
            // place.
            PropertyInfo pi = this.BindingEntity.GetType().GetProperty("ConditionData");
            if (pi == null)
            {
                return;
            }

            ConditionData cd = pi.GetValue(this.BindingEntity, null) as ConditionData;
            if (cd == null)
            {
                return;
            }
            // pi is cleared here so each case below can reuse it for its own property lookup.
            pi = null;

            // selIdx and currentTerm are declared once because several cases share them.
            List<ComboItem> comboItemList = null;
            int selIdx = 0;
            bool currentTerm;
            // The alias chooses between the InputProgramClass lists. With no client process it is
            // empty, which leads to the last, longest list.
            this.m_Alias = this.ClientProcess == null ? string.Empty : this.ClientProcess.CallReceiver.AppAlias;

            // The data source is detached before Items.Clear because the rank and calculation
            // cases bind a DataSource, and WinForms does not allow Items to be changed while a
            // DataSource is set.
            this.ComboBox.DataSource = null;
            this.ComboBox.DisplayMember = null;
            this.ComboBox.ValueMember = null;
            this.ComboBox.Items.Clear();

            switch (this.ComboBoxConditionItemType)
            {
                case ComboBoxConditionItemType.TBPattern:
                    // The cache is replaced with the headers from ConditionData. The dialogs and
                    // update handlers later read and patch this same list.
                    this.m_TrialBalanceHeaderList.Clear();
                    this.m_TrialBalanceHeaderList.AddRange(cd.TrialBalanceHeaderList);
                    pi = this.BindingEntity.GetType().GetProperty("TrialBalanceHeaderId");
                    if (pi == null)
                    {
                        return;
                    }

                    object memberVal = pi.GetValue(this.BindingEntity, null);

                    // Convert.ToInt32 turns a null id into 0. An id of 0 selects the "<新規作成>"
                    // entry when it exists, or the first pattern otherwise.
                    this.InitTbKsComboItem(true, true, Convert.ToInt32(memberVal));

                    break;
                case ComboBoxConditionItemType.KSPattern:
                    this.m_FinancialStatementsHeaderList.Clear();
                    // Same as the trial-balance case, but with the statement cache and the
                    // KSHeaderId property.
                    this.m_FinancialStatementsHeaderList.AddRange(cd.FinancialStatementsHeaderList);

                    pi = this.BindingEntity.GetType().GetProperty("KSHeaderId");
                    if (pi == null)
                    {
                        return;
                    }
                    memberVal = pi.GetValue(this.BindingEntity, null);

                    this.InitTbKsComboItem(false, true, Convert.ToInt32(memberVal));

                    break;
                case ComboBoxConditionItemType.ApproveUser:
                    // The term flag decides which pair of lists to use: current or previous
                    // approver ids, and current or previous area users.
                    currentTerm = ConditionBindTool.GetIsCurrentTerm(this.BindingEntity);
                    if (currentTerm)
                    {
                        memberVal = ConditionBindTool.GetApproveUser(this.BindingEntity);
                    }
                    else
                    {
                        memberVal = ConditionBindTool.GetPreviousApproveUser(this.BindingEntity);
                    }

                    this.ComboBox.Items.Clear();
                    // The returned list is the same array added to the combo, so an index found in
                    // it is also a combo index. Index 0 is "※指定なし" with tag 0.
                    comboItemList = this.InitUserComboBoxItem(currentTerm ? cd.ApprovalUserIdList : cd.PreviousApprovalUserIdList, currentTerm ? cd.AreaUserList : cd.PreviousAreaUserList, true);

                    int targetId = Convert.ToInt32(memberVal);
                    // The stored id is compared with each item's tag. An id of 0, or one not in
                    // the list, gives 0 or -1, and both select the "※指定なし" entry. For example, an
                    // id of 42 that sorts third among users selects index 3.
                    selIdx = comboItemList.FindIndex(item => Convert.ToInt32(item.Tag) == targetId);

                    this.ComboBox.SelectedIndex = selIdx < 0 ? 0 : selIdx;

                    // AutoTextSize is turned off so OnFontChanged refits the drop-down width for
                    // these user names.
                    this.ComboBox.AutoTextSize = false;
                    break;
                case ComboBoxConditionItemType.InputUser:
                    currentTerm = ConditionBindTool.GetIsCurrentTerm(this.BindingEntity);
                    if (currentTerm)
                    {
                        memberVal = ConditionBindTool.GetInputUser(this.BindingEntity);
                    }
                    else
                    {
                        memberVal = ConditionBindTool.GetPreviousInputUser(this.BindingEntity);
                    }

                    this.ComboBox.Items.Clear();
                    // Mirrors the approver case, using the input-user id lists instead.
                    comboItemList = this.InitUserComboBoxItem(currentTerm ? cd.InputUserIdList : cd.PreviousInputUserIdList, currentTerm ? cd.AreaUserList : cd.PreviousAreaUserList, true);

                    targetId = Convert.ToInt32(memberVal);
                    selIdx = comboItemList.FindIndex(item => Convert.ToInt32(item.Tag) == targetId);

                    this.ComboBox.SelectedIndex = selIdx < 0 ? 0 : selIdx;

                    this.ComboBox.AutoTextSize = false;
                    break;
                case ComboBoxConditionItemType.BudgetType:
                    pi = this.BindingEntity.GetType().GetProperty("BudgetType");
                    if (pi == null)
                    {
                        return;
                    }
                    memberVal = pi.GetValue(this.BindingEntity, null);

                    this.ComboBox.Items.Clear();
                    // Each tag is the budget class object itself, not an id.
                    // DataBindControlToEntity needs the whole object so it can also set the tax
                    // flag.
                    this.ComboBox.Items.AddRange(cd.BudgetClassList.Select(target => new ComboItem() { Text = target.Name, Tag = target }).ToArray());

                    // Maps the stored value to a list position by subtracting 1. A BudgetType of 3
                    // selects index 2, so this relies on BudgetClassList being in BudgetType order
                    // from 1.
                    this.ComboBox.SelectedIndex = Convert.ToInt32(memberVal) - 1;
                    break;
                case ComboBoxConditionItemType.MonetaryUnitType:
                    pi = this.BindingEntity.GetType().GetProperty("MonetaryUnitType");
                    if (pi == null)
                    {
                        return;
                    }
                    memberVal = pi.GetValue(this.BindingEntity, null);

                    // Widened to 26 half-width characters so the longer unit texts fit.
                    this.ComboBox.MaxTextLength = 26;

                    this.ComboBox.Items.Clear();

                    // In thousand-unit mode the entries carry enum tags and the first entry
                    // depends on IsDefaultUnit. The list position therefore no longer equals the
                    // enum value, and selection is found by tag instead.
                    if (this.IsOnly1000Unit)
                    {
                        List<ComboItem> list = new List<ComboItem>();

                        if (this.IsDefaultUnit)
                        {
                            list.Add(new ComboItem() { Tag = MonetaryUnitType.Default, Text = "そのまま出力" });
                        }

                        list.Add(new ComboItem() { Tag = MonetaryUnitType.RoundDown1K, Text = "千円単位で切り捨て" });
                        list.Add(new ComboItem() { Tag = MonetaryUnitType.RoundUp1K, Text = "千円単位で切り上げ" });
                        list.Add(new ComboItem() { Tag = MonetaryUnitType.RoundOff1K, Text = "千円単位で四捨五入" });

                        this.ComboBox.Items.AddRange(list.ToArray());
                        // Without IsDefaultUnit the list has three entries, so RoundDown1K is
                        // index 0. A stored value missing from the list, such as Default, gives -1
                        // and leaves nothing selected.
                        this.ComboBox.SelectedIndex = list.FindIndex(item => (MonetaryUnitType)item.Tag == (MonetaryUnitType)memberVal);
                    }
                    else
                    {
                        // Plain strings in enum order, so the list position equals the
                        // MonetaryUnitType numeric value. DataBindControlToEntity reverses this
                        // with a cast.
                        this.ComboBox.Items.AddRange(new string[] { "そのまま出力", "千円単位で切り捨て", "千円単位で切り上げ", "千円単位で四捨五入", "百万円単位で切り捨て", "百万円単位で切り上げ", "百万円単位で四捨五入" });

                        // A stored value of 4 selects the fifth entry, "百万円単位で切り捨て".
                        this.ComboBox.SelectedIndex = Convert.ToInt32(memberVal);
                    }
                    break;
                case ComboBoxConditionItemType.InputProgramClass:
                    pi = this.BindingEntity.GetType().GetProperty("InputProgramClass");
                    if (pi == null)
                    {
                        return;
                    }
                    memberVal = pi.GetValue(this.BindingEntity, null);

                    // Widened to 32 characters for the input-program texts.
                    this.ComboBox.MaxTextLength = 32;
                    this.ComboBox.Items.Clear();

                    this.m_ComboItemList.Clear();

                    // The alias picks one of three lists. They include different entries, so
                    // positions are not stable across aliases, which is why selection and
                    // write-back go by tag.
                    if (this.m_Alias == "SystemA")
                    {
                        this.m_ComboItemList.Add(new ComboItem() { Text = "※指定なし", Tag = InputProgramClass.None });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "コクヨ式", Tag = InputProgramClass.Kokuyo });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "連想摘要", Tag = InputProgramClass.Rensou });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "現金出納帳入力", Tag = InputProgramClass.Genkin });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "預金通帳入力", Tag = InputProgramClass.Yokin });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "帳簿入力", Tag = InputProgramClass.Account });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "取引合計入力", Tag = InputProgramClass.Torihiki });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "給与データ受入", Tag = InputProgramClass.Kyuyo });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "入出金データ受入", Tag = InputProgramClass.EBReceive });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "銀行振込依頼書", Tag = InputProgramClass.Ginfuri });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "ほのぼのNEXTデータ受入", Tag = InputProgramClass.HnReceive });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "その他", Tag = InputProgramClass.Other });
                    }
                    else if (this.m_Alias == "Jiman")
                    {
                        this.m_ComboItemList.Add(new ComboItem() { Text = "※指定なし", Tag = InputProgramClass.None });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "コクヨ式", Tag = InputProgramClass.Kokuyo });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "連想摘要", Tag = InputProgramClass.Rensou });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "現金出納帳入力", Tag = InputProgramClass.Genkin });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "預金通帳入力", Tag = InputProgramClass.Yokin });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "帳簿入力", Tag = InputProgramClass.Account });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "取引合計入力", Tag = InputProgramClass.Torihiki });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "給与データ受入", Tag = InputProgramClass.Kyuyo });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "その他", Tag = InputProgramClass.Other });
                    }
                    else
                    {
                        this.m_ComboItemList.Add(new ComboItem() { Text = "※指定なし", Tag = InputProgramClass.None });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "コクヨ式", Tag = InputProgramClass.Kokuyo });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "連想摘要", Tag = InputProgramClass.Rensou });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "現金出納帳入力", Tag = InputProgramClass.Genkin });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "預金通帳入力", Tag = InputProgramClass.Yokin });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "帳簿入力", Tag = InputProgramClass.Account });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "高速入力", Tag = InputProgramClass.Kousoku });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "取引合計入力", Tag = InputProgramClass.Torihiki });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "配賦入力", Tag = InputProgramClass.Fuhu });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "給与データ受入", Tag = InputProgramClass.Kyuyo });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "入出金データ受入", Tag = InputProgramClass.EBReceive });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "銀行振込依頼書", Tag = InputProgramClass.Ginfuri });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "ほのぼのNEXTデータ受入", Tag = InputProgramClass.HnReceive });
                        this.m_ComboItemList.Add(new ComboItem() { Text = "その他", Tag = InputProgramClass.Other });
                    }

                    // m_ComboItemList is kept so the selection search below works on the same
                    // order as the combo items.
                    this.ComboBox.Items.AddRange(this.m_ComboItemList.ToArray());

                    // A null value, and any value whose tag is absent from this alias's list, both
                    // fall back to "※指定なし" at index 0.
                    if (memberVal == null)
                    {
                        this.ComboBox.SelectedIndex = 0;
                    }
                    else
                    {
                        selIdx = this.m_ComboItemList.FindIndex(item => (InputProgramClass)item.Tag == (InputProgramClass)memberVal);
                        this.ComboBox.SelectedIndex = selIdx >= 0 ? selIdx : 0;
                    }

                    break;
                case ComboBoxConditionItemType.BusinessType:
                    pi = this.BindingEntity.GetType().GetProperty("BusinessType");
                    if (pi == null)
                    {
                        return;
                    }
                    memberVal = pi.GetValue(this.BindingEntity, null);

                    this.ComboBox.Items.Clear();
                    // Seven entries; index 0 means no business type and indexes 1 to 6 are the six
                    // types.
                    this.ComboBox.Items.AddRange(new string[] { "事業指定なし", "第一種事業", "第二種事業", "第三種事業", "第四種事業", "第五種事業", "第六種事業" });

                    // The stored value is a flag; ConvertFlagsToIndex returns its bit position. A
                    // value of 8 (bit 3) selects "第三種事業", and 1 or any value of 0 or below selects
                    // index 0.
                    this.ComboBox.SelectedIndex = this.ConvertFlagsToIndex(Convert.ToInt32(memberVal));

                    break;
                case ComboBoxConditionItemType.CloseDay:
                    this.ComboBox.Items.Clear();
                    // 101 entries are built: "※指定なし" at index 0, then "0" to "99" at indexes 1 to
                    // 100. The items are filled before the property check, so they stay even if
                    // CloseDay is missing.
                    this.ComboBox.Items.Add("※指定なし");
                    for (int closeDayIdx = 0; closeDayIdx < 100; closeDayIdx++)
                    {
                        this.ComboBox.Items.Add(closeDayIdx.ToString());
                    }

                    pi = this.BindingEntity.GetType().GetProperty("CloseDay");
                    if (pi == null)
                    {
                        return;
                    }
                    memberVal = pi.GetValue(this.BindingEntity, null);

                    // The index is the stored day plus 1. A CloseDay of 25 selects "25" at index
                    // 26, and -1 selects "※指定なし".
                    this.ComboBox.SelectedIndex = Convert.ToInt32(memberVal) + 1;
                    break;
                case ComboBoxConditionItemType.PaymentDay:
                    this.ComboBox.Items.Clear();
                    // Same 101-entry layout as CloseDay: index = PaymentDay + 1, and -1 means
                    // none.
                    this.ComboBox.Items.Add("※指定なし");
                    for (int paymentDayIdx = 0; paymentDayIdx < 100; paymentDayIdx++)
                    {
                        this.ComboBox.Items.Add(paymentDayIdx.ToString());
                    }

                    pi = this.BindingEntity.GetType().GetProperty("PaymentDay");
                    if (pi == null)
                    {
                        return;
                    }
                    memberVal = pi.GetValue(this.BindingEntity, null);

                    this.ComboBox.SelectedIndex = Convert.ToInt32(memberVal) + 1;
                    break;
                case ComboBoxConditionItemType.Bank:
                    this.ComboBox.Items.Clear();

                    // The fixed first entry has tag 0. Bank entries follow in BankList order, so a
                    // combo index is always the list index plus 1.
                    this.ComboBox.Items.Add(new ComboItem() { Tag = 0, Text = "全会社口座" });

                    pi = this.BindingEntity.GetType().GetProperty("ConditionData");
                    if (pi == null)
                    {
                        return;
                    }

                    cd.BankList.ForEach((entity) =>
                    {
                        ComboItem comboItem = new ComboItem() { Tag = entity.Id, Text = entity.Name };
                        this.ComboBox.Items.Add(comboItem);
                    });

                    pi = this.BindingEntity.GetType().GetProperty("Bank");
                    if (pi == null)
                    {
                        return;
                    }
                    memberVal = pi.GetValue(this.BindingEntity, null);

                    // The search runs over BankList, not the combo, hence the +1 below. An unknown
                    // id gives -1 and selects the tag-0 first entry.
                    selIdx = cd.BankList.FindIndex(entity => entity.Id == Convert.ToInt32(memberVal));

                    if (selIdx == -1)
                    {
                        this.ComboBox.SelectedIndex = 0;
                    }
                    else
                    {
                        this.ComboBox.SelectedIndex = selIdx + 1;
                    }
                    break;
                case ComboBoxConditionItemType.InputModule:
                    this.ComboBox.Items.Clear();
                    // Each Insert goes to position 0, so the final order is the reverse of the
                    // calls: ※指定なし, 会計, 汎用受入, データ連携オプション.
                    this.ComboBox.Items.Insert(0, "データ連携オプション");
                    this.ComboBox.Items.Insert(0, "汎用受入");
                    this.ComboBox.Items.Insert(0, "会計");
                    this.ComboBox.Items.Insert(0, "※指定なし");

                    if (ConditionBindTool.GetIsCurrentTerm(this.BindingEntity))
                    {
                        memberVal = ConditionBindTool.GetInputModule(this.BindingEntity);
                    }
                    else
                    {
                        memberVal = ConditionBindTool.GetPreviousInputModule(this.BindingEntity);
                    }
                    selIdx = 0;

                    // The module is stored as display text and matched by string compare. A null
                    // value or an unknown text keeps index 0.
                    if (memberVal != null)
                    {
                        int i = 0;
                        // The loop variable is typed string, which holds because this case adds
                        // only strings.
                        foreach (string module in this.ComboBox.Items)
                        {
                            if (module == memberVal.ToString())
                            {
                                selIdx = i;
                                break;
                            }

                            i++;
                        }
                    }

                    this.ComboBox.SelectedIndex = selIdx;

                    // AutoTextSize is turned off, as for the user types, so font changes refit the
                    // drop-down width.
                    this.ComboBox.AutoTextSize = false;
                    break;
                case ComboBoxConditionItemType.ApprovedRank:
                    pi = this.BindingEntity.GetType().GetProperty("ApprovedRank");
                    if (pi == null)
                    {
                        return;
                    }
                    memberVal = pi.GetValue(this.BindingEntity, null);

                    // ValueMember and DisplayMember are set before DataSource so the bound pairs
                    // show their Value text and report their Key as SelectedValue.
                    this.ComboBox.ValueMember = "Key";
                    this.ComboBox.DisplayMember = "Value";
                    this.ComboBox.DataSource = new List<KeyValuePair<ApprovalClass, string>>() 
                    {
                        new KeyValuePair<ApprovalClass, string>(ApprovalClass.None, "※指定なし")
                        ,new KeyValuePair<ApprovalClass, string>(ApprovalClass.Rank1, "承認階層１で承認済み")
                        ,new KeyValuePair<ApprovalClass, string>(ApprovalClass.Rank2, "承認階層２で承認済み")
                        ,new KeyValuePair<ApprovalClass, string>(ApprovalClass.Rank3, "承認階層３で承認済み")
                        ,new KeyValuePair<ApprovalClass, string>(ApprovalClass.Rank4, "承認階層４で承認済み")
                    };
                    // The cast unboxes memberVal, so the property must hold an ApprovalClass.
                    // SelectedValue then selects the pair with that Key.
                    this.ComboBox.SelectedValue = (ApprovalClass)memberVal;
                    break;
                case ComboBoxConditionItemType.UnapprovedRank:
                    pi = this.BindingEntity.GetType().GetProperty("UnapprovedRank");
                    if (pi == null)
                    {
                        return;
                    }
                    memberVal = pi.GetValue(this.BindingEntity, null);

                    this.ComboBox.ValueMember = "Key";
                    this.ComboBox.DisplayMember = "Value";
                    // Same layout as ApprovedRank, plus an AllRank entry at the end.
                    this.ComboBox.DataSource = new List<KeyValuePair<ApprovalClass, string>>() 
                    {
                        new KeyValuePair<ApprovalClass, string>(ApprovalClass.None, "※指定なし")
                        ,new KeyValuePair<ApprovalClass, string>(ApprovalClass.Rank1, "承認階層１で未承認")
                        ,new KeyValuePair<ApprovalClass, string>(ApprovalClass.Rank2, "承認階層２で未承認")
                        ,new KeyValuePair<ApprovalClass, string>(ApprovalClass.Rank3, "承認階層３で未承認")
                        ,new KeyValuePair<ApprovalClass, string>(ApprovalClass.Rank4, "承認階層４で未承認")
                        ,new KeyValuePair<ApprovalClass, string>(ApprovalClass.AllRank, "未承認仕訳")
                    };
                    this.ComboBox.SelectedValue = (ApprovalClass)memberVal;
                    break;
                case ComboBoxConditionItemType.CalculationType1:
                    pi = this.BindingEntity.GetType().GetProperty("CalculationType1");
                    if (pi == null)
                    {
                        return;
                    }

                    // The first calculation item has no "none" entry. InitCalculationType binds a
                    // DataSource whose values are CalculationType tags.
                    this.InitCalculationType(false, cd.BudgetClassList);

                    // The property value is passed as is and matched against the Tag value member.
                    this.ComboBox.SelectedValue = pi.GetValue(this.BindingEntity, null);

                    break;
                case ComboBoxConditionItemType.CalculationType2:
                    pi = this.BindingEntity.GetType().GetProperty("CalculationType2");
                    if (pi == null)
                    {
                        return;
                    }

                    // The second calculation item adds a leading None entry, so None can be chosen
                    // here only.
                    this.InitCalculationType(true, cd.BudgetClassList);

                    this.ComboBox.SelectedValue = pi.GetValue(this.BindingEntity, null);
                    break;
                case ComboBoxConditionItemType.FractionRoundType:
                    pi = this.BindingEntity.GetType().GetProperty("FractionRoundType");
                    if (pi == null)
                    {
                        return;
                    }
                    memberVal = pi.GetValue(this.BindingEntity, null);

                    this.ComboBox.Items.Clear();
                    // The three rounding texts are in stored-value order, so index equals
                    // FractionRoundType, both here and on write-back.
                    this.ComboBox.Items.AddRange(new string[] { "切り捨て", "切り上げ", "四捨五入" });

                    this.ComboBox.SelectedIndex = Convert.ToInt32(memberVal);
                    break;
                case ComboBoxConditionItemType.JournalClass:
                    pi = this.BindingEntity.GetType().GetProperty("JournalClass");
                    if (pi == null)
                    {
                        return;
                    }

                    this.ComboBox.Items.Clear();
                    // The property is only checked to exist; its value is not read. After the
                    // items are added the selection is always index 1, 月次仕訳.
                    this.ComboBox.Items.AddRange(new string[] { "月初仕訳", "月次仕訳", "決算整理１次", "決算整理２次", "決算整理３次" });

                    this.ComboBox.SelectedIndex = 1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// コンボボックスにユーザ情報を設定する
        /// </summary>
        /// <param name="setUserIdList">コンボボックスに設定するユーザのID</param>
        /// <param name="areaUserList">コンボボックスに設定するユーザ</param>
        /// <param name="addNoneUser">空のユーザを追加するかどうか</param>
        /// <returns>設定したユーザコンボボックスのアイテムリスト</returns>
        private List<ComboItem> InitUserComboBoxItem(List<int> setUserIdList, CachedList<BEAreaUser> areaUserList, bool addNoneUser)
        {
            // Clears the combo so the array added at the end becomes its entire content.
            this.ComboBox.Items.Clear();

            List<ComboItem> comboItemList = new List<ComboItem>();

            Dictionary<int, BEAreaUser> dicAreaUser = new Dictionary<int, BEAreaUser>();
            // The dictionary is keyed by user id. Dictionary.Add throws on a duplicate id, so each
            // area user id must be unique.
            areaUserList.ForEach(entity => { dicAreaUser.Add(entity.Id, entity); });

            // Ids with no matching area user are skipped silently. The order of the id list does
            // not matter because the result is sorted by name.
            setUserIdList.ForEach(id =>
            {
                BEAreaUser areaUser = null;
                if (dicAreaUser.TryGetValue(id, out areaUser))
                {
                    comboItemList.Add(new ComboItem() { Tag = areaUser.Id, Text = areaUser.NameCache });
                }
            });

            // Sorting by display text comes before inserting "※指定なし", so that entry always stays
            // first whatever its text.
            comboItemList.Sort(new ComboItemCompare());

            if (addNoneUser)
            {
                comboItemList.Insert(0, new ComboItem() { Tag = 0, Text = "※指定なし" });
            }

            this.ComboBox.Items.AddRange(comboItemList.ToArray());

            return comboItemList;
        }

        /// <summary>
        /// コンボボックスに集計区分を設定する
        /// </summary>
        /// <param name="containsNone">「なし」の項目を追加するかどうか</param>
        /// <param name="budgetClassList">予算区分キャッシュ</param>
        private void InitCalculationType(bool containsNone, CachedList<BEBudgetClass> budgetClassList)
        {
            // ToDictionary throws on a duplicate BudgetType. The indexing below also throws if any
            // of A01 to A30 is missing, so the cache must hold all thirty.
            Dictionary<BudgetType, BEBudgetClass> budgetClassDictionary = budgetClassList.ToDictionary(target => target.BudgetType);
            List<ComboItem> list = new List<ComboItem>();
            if (containsNone)
            {
                // The None entry, when requested, is added first so it is index 0 in
                // CalculationType2.
                list.Add(new ComboItem() { Text = Tool.GetEnumFieldText(typeof(CalculationType), CalculationType.None), Tag = CalculationType.None });
            }

            // Three fixed enum texts come first, then thirty entries named after the budget
            // classes, in A01 to A30 order.
            list.AddRange(new List<ComboItem>() 
        { 
            new ComboItem() { Text = Tool.GetEnumFieldText(typeof(CalculationType), CalculationType.Extra), Tag = CalculationType.Extra }
            ,new ComboItem() { Text = Tool.GetEnumFieldText(typeof(CalculationType), CalculationType.Normal), Tag = CalculationType.Normal }
            ,new ComboItem() { Text = Tool.GetEnumFieldText(typeof(CalculationType), CalculationType.Beside), Tag = CalculationType.Beside }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA01].Name, Tag = CalculationType.BudgetTypeA01 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA02].Name, Tag = CalculationType.BudgetTypeA02 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA03].Name, Tag = CalculationType.BudgetTypeA03 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA04].Name, Tag = CalculationType.BudgetTypeA04 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA05].Name, Tag = CalculationType.BudgetTypeA05 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA06].Name, Tag = CalculationType.BudgetTypeA06 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA07].Name, Tag = CalculationType.BudgetTypeA07 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA08].Name, Tag = CalculationType.BudgetTypeA08 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA09].Name, Tag = CalculationType.BudgetTypeA09 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA10].Name, Tag = CalculationType.BudgetTypeA10 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA11].Name, Tag = CalculationType.BudgetTypeA11 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA12].Name, Tag = CalculationType.BudgetTypeA12 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA13].Name, Tag = CalculationType.BudgetTypeA13 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA14].Name, Tag = CalculationType.BudgetTypeA14 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA15].Name, Tag = CalculationType.BudgetTypeA15 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA16].Name, Tag = CalculationType.BudgetTypeA16 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA17].Name, Tag = CalculationType.BudgetTypeA17 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA18].Name, Tag = CalculationType.BudgetTypeA18 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA19].Name, Tag = CalculationType.BudgetTypeA19 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA20].Name, Tag = CalculationType.BudgetTypeA20 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA21].Name, Tag = CalculationType.BudgetTypeA21 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA22].Name, Tag = CalculationType.BudgetTypeA22 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA23].Name, Tag = CalculationType.BudgetTypeA23 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA24].Name, Tag = CalculationType.BudgetTypeA24 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA25].Name, Tag = CalculationType.BudgetTypeA25 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA26].Name, Tag = CalculationType.BudgetTypeA26 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA27].Name, Tag = CalculationType.BudgetTypeA27 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA28].Name, Tag = CalculationType.BudgetTypeA28 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA29].Name, Tag = CalculationType.BudgetTypeA29 }
            ,new ComboItem() { Text = budgetClassDictionary[BudgetType.BudgetTypeA30].Name, Tag = CalculationType.BudgetTypeA30 }
        });

            // DataSource is set once the list is complete. With Text shown and Tag as the value
            // member, SelectedValue becomes a CalculationType.
            this.ComboBox.DataSource = list;
            this.ComboBox.DisplayMember = "Text";
            this.ComboBox.ValueMember = "Tag";
        }

        /// <summary>
        /// コントロールのデータバインドをエンティティにする
        /// </summary>
        private void DataBindControlToEntity()
        {
            // With no selection nothing is written, so the entity keeps its value. A selected
            // "※指定なし" at index 0 is still written.
            if (this.ComboBox.SelectedIndex == -1)
            {
                return;
            }

            PropertyInfo pi = null;
            ComboItem item = null;

            switch (this.ComboBoxConditionItemType)
            {
                case ComboBoxConditionItemType.TBPattern:
                    pi = this.BindingEntity.GetType().GetProperty("TrialBalanceHeaderId");
                    if (pi == null)
                    {
                        return;
                    }

                    item = this.ComboBox.SelectedItem as ComboItem;

                    if (item != null)
                    {
                        // The tag is the header id. The "<新規作成>" entry has tag 0, so it writes 0.
                        pi.SetValue(this.BindingEntity, item.Tag, null);
                    }

                    break;
                case ComboBoxConditionItemType.ApproveUser:
                    item = this.ComboBox.SelectedItem as ComboItem;
                    if (item != null)
                    {
                        // The term is read again at write time, so the same term decides which
                        // user field is written as decided which list was read.
                        if (ConditionBindTool.GetIsCurrentTerm(this.BindingEntity))
                        {
                            ConditionBindTool.SetApproveUser(this.BindingEntity, (int)item.Tag);
                        }
                        else
                        {
                            ConditionBindTool.SetPreviousApproveUser(this.BindingEntity, (int)item.Tag);
                        }
                    }

                    break;
                case ComboBoxConditionItemType.InputUser:
                    item = this.ComboBox.SelectedItem as ComboItem;
                    if (item != null)
                    {
                        if (ConditionBindTool.GetIsCurrentTerm(this.BindingEntity))
                        {
                            ConditionBindTool.SetInputUser(this.BindingEntity, (int)item.Tag);
                        }
                        else
                        {
                            ConditionBindTool.SetPreviousInputUser(this.BindingEntity, (int)item.Tag);
                        }
                    }
                    break;
                case ComboBoxConditionItemType.BudgetType:
                    pi = this.BindingEntity.GetType().GetProperty("BudgetType");
                    if (pi == null)
                    {
                        return;
                    }

                    item = this.ComboBox.SelectedItem as ComboItem;

                    if (item != null)
                    {
                        // The tag is the budget class object. Its BudgetType goes to the entity,
                        // and its tax mode sets OtherCondition.IsInTax, true only when the mode is
                        // Include.
                        BEBudgetClass budgetClass = item.Tag as BEBudgetClass;
                        pi.SetValue(this.BindingEntity, budgetClass.BudgetType, null);
                        // If OtherCondition is missing, the budget type is still written and only
                        // the tax flag is skipped.
                        pi = this.BindingEntity.GetType().GetProperty("OtherCondition");
                        if (pi == null)
                        {
                            return;
                        }

                        OtherCondition otherCondition = pi.GetValue(this.BindingEntity, null) as OtherCondition;
                        otherCondition.IsInTax = budgetClass.BudgetTaxAccountMode == TaxAccountMode.Include;
                    }

                    break;
                case ComboBoxConditionItemType.MonetaryUnitType:
                    pi = this.BindingEntity.GetType().GetProperty("MonetaryUnitType");
                    if (pi == null)
                    {
                        return;
                    }

                    // Thousand-unit mode writes the selected item's enum tag, because positions
                    // there do not match enum values.
                    if (this.IsOnly1000Unit)
                    {
                        item = this.ComboBox.SelectedItem as ComboItem;

                        if (item != null)
                        {
                            pi.SetValue(this.BindingEntity, item.Tag, null);
                        }
                    }
                    else
                    {
                        // In the full list the position is the enum value. For example, index 6
                        // writes the seventh value, "百万円単位で四捨五入".
                        pi.SetValue(this.BindingEntity, (MonetaryUnitType)this.ComboBox.SelectedIndex, null);
                    }

                    break;
                case ComboBoxConditionItemType.InputProgramClass:
                    pi = this.BindingEntity.GetType().GetProperty("InputProgramClass");

                    if (pi == null)
                    {
                        return;
                    }

                    item = this.ComboBox.SelectedItem as ComboItem;

                    if (item != null)
                    {
                        // The tag is an InputProgramClass, so the value does not depend on which
                        // alias list was shown.
                        pi.SetValue(this.BindingEntity, item.Tag, null);
                    }

                    break;
                case ComboBoxConditionItemType.BusinessType:
                    pi = this.BindingEntity.GetType().GetProperty("BusinessType");
                    if (pi == null)
                    {
                        return;
                    }
                    // ConvertIndexToFlags turns the position into a flag: index 2 writes 4, and
                    // index 0, "事業指定なし", writes 1.
                    pi.SetValue(this.BindingEntity, (BusinessTypeFlags)this.ConvertIndexToFlags(this.ComboBox.SelectedIndex), null);
                    break;
                case ComboBoxConditionItemType.CloseDay:
                    pi = this.BindingEntity.GetType().GetProperty("CloseDay");
                    if (pi == null)
                    {
                        return;
                    }
                    // Position minus 1: "※指定なし" writes -1, and "15" at index 16 writes 15.
                    pi.SetValue(this.BindingEntity, this.ComboBox.SelectedIndex - 1, null);
                    break;
                case ComboBoxConditionItemType.PaymentDay:
                    pi = this.BindingEntity.GetType().GetProperty("PaymentDay");
                    if (pi == null)
                    {
                        return;
                    }
                    // Same mapping as CloseDay: index 0 writes -1, and any other index writes
                    // index - 1.
                    pi.SetValue(this.BindingEntity, this.ComboBox.SelectedIndex - 1, null);
                    break;
                case ComboBoxConditionItemType.Bank:
                    pi = this.BindingEntity.GetType().GetProperty("Bank");
                    if (pi == null)
                    {
                        return;
                    }

                    item = this.ComboBox.SelectedItem as ComboItem;

                    if (item != null)
                    {
                        // Writes the bank id, or 0 when "全会社口座" is selected.
                        pi.SetValue(this.BindingEntity, item.Tag, null);
                    }

                    break;
                case ComboBoxConditionItemType.InputModule:
                    // Index 0, an index of -1 and an out-of-range index all write an empty string;
                    // otherwise the item text is written. This is the same text that
                    // EntityToControl matches on the way back.
                    string val = this.ComboBox.SelectedIndex == -1 || this.ComboBox.Items.Count <= this.ComboBox.SelectedIndex || this.ComboBox.SelectedIndex == 0 ? string.Empty : this.ComboBox.Items[this.ComboBox.SelectedIndex].ToString();

                    if (ConditionBindTool.GetIsCurrentTerm(this.BindingEntity))
                    {
                        ConditionBindTool.SetInputModule(this.BindingEntity, val);
                    }
                    else
                    {
                        ConditionBindTool.SetPreviousInputModule(this.BindingEntity, val);
                    }
                    break;
                case ComboBoxConditionItemType.KSPattern:
                    pi = this.BindingEntity.GetType().GetProperty("KSHeaderId");
                    if (pi == null)
                    {
                        return;
                    }

                    item = this.ComboBox.SelectedItem as ComboItem;

                    if (item != null)
                    {
                        pi.SetValue(this.BindingEntity, item.Tag, null);
                    }

                    break;
                case ComboBoxConditionItemType.ApprovedRank:
                    pi = this.BindingEntity.GetType().GetProperty("ApprovedRank");
                    if (pi == null)
                    {
                        return;
                    }
                    // SelectedValue is the ApprovalClass key of the bound pair.
                    pi.SetValue(this.BindingEntity, this.ComboBox.SelectedValue, null);
                    break;
                case ComboBoxConditionItemType.UnapprovedRank:
                    pi = this.BindingEntity.GetType().GetProperty("UnapprovedRank");
                    if (pi == null)
                    {
                        return;
                    }
                    pi.SetValue(this.BindingEntity, this.ComboBox.SelectedValue, null);
                    break;
                case ComboBoxConditionItemType.CalculationType1:
                    pi = this.BindingEntity.GetType().GetProperty("CalculationType1");
                    if (pi == null)
                    {
                        return;
                    }

                    item = this.ComboBox.SelectedItem as ComboItem;

                    if (item != null)
                    {
                        // The tag is cast to CalculationType before it is written;
                        // CalculationType2 may write None.
                        pi.SetValue(this.BindingEntity, (CalculationType)item.Tag, null);
                    }

                    break;
                case ComboBoxConditionItemType.CalculationType2:
                    pi = this.BindingEntity.GetType().GetProperty("CalculationType2");
                    if (pi == null)
                    {
                        return;
                    }

                    item = this.ComboBox.SelectedItem as ComboItem;

                    if (item != null)
                    {
                        pi.SetValue(this.BindingEntity, (CalculationType)item.Tag, null);
                    }

                    break;
                case ComboBoxConditionItemType.FractionRoundType:
                    pi = this.BindingEntity.GetType().GetProperty("FractionRoundType");
                    if (pi == null)
                    {
                        return;
                    }

                    // Writes the position as an int, matching the EntityToControl mapping.
                    pi.SetValue(this.BindingEntity, this.ComboBox.SelectedIndex, null);
                    break;
                case ComboBoxConditionItemType.JournalClass:
                    pi = this.BindingEntity.GetType().GetProperty("JournalClass");
                    if (pi == null)
                    {
                        return;
                    }

                    JournalClass journalClass;

                    // Positions map in list order. Index 4, and any higher index, maps to Close3.
                    if (this.ComboBox.SelectedIndex == 0)
                    {
                        journalClass = JournalClass.Begin;
                    }
                    else if (this.ComboBox.SelectedIndex == 1)
                    {
                        journalClass = JournalClass.Normal;
                    }
                    else if (this.ComboBox.SelectedIndex == 2)
                    {
                        journalClass = JournalClass.Close1;
                    }
                    else if (this.ComboBox.SelectedIndex == 3)
                    {
                        journalClass = JournalClass.Close2;
                    }
                    else
                    {
                        journalClass = JournalClass.Close3;
                    }

                    pi.SetValue(this.BindingEntity, journalClass, null);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// コンボボックスの SelectedIndexChanged イベントです。
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The reported text comes from ToString. For a ComboItem that is its Text; for the
            // rank types it is the KeyValuePair's "[Key, Value]" form.
            string itemText = string.Empty;
            if (this.ComboBox.SelectedItem != null)
            {
                itemText = this.ComboBox.SelectedItem.ToString();
            }

            // The args are built before the subscriber check and carry the index as well as the
            // text.
            SelectedIndexChangedEventArgs args = new SelectedIndexChangedEventArgs(this.ComboBox.SelectedIndex, itemText);
            if (this.SelectedIndexChanged != null)
            {
                this.SelectedIndexChanged(this, args);
            }
        }

        /// <summary>
        /// index を Flags 値に変換します。
        /// </summary>
        private int ConvertIndexToFlags(int index)
        {
            // A negative index, meaning no selection, gives 1, the same flag as index 0.
            if (index < 0)
            {
                return (int)Math.Pow(2, 0);
            }

            // Each index maps to one bit: index 6 gives 2^6 = 64.
            return Convert.ToInt32(Math.Pow(2, index));
        }

        /// <summary>
        /// flagsValue を Index値に変換します。
        /// </summary>
        private int ConvertFlagsToIndex(int flagsValue)
        {
            // Zero and negative flags map to index 0, "事業指定なし".
            if (flagsValue <= 0)
            {
                return 0;
            }

            int idx = 0;
            // Searches the bit positions 0 to 19 for an exact power of two. For example, 32 stops
            // at idx 5.
            while (idx < 20)
            {
                if (Math.Pow(2, idx) == flagsValue)
                    break;

                idx++;
            }

            return idx;
        }
        #endregion

        #region パンチ関連
        /// <summary>
        /// コントロールの値が正しいかを検証します。
        /// </summary>
        /// <param name="showMessageBox">福次的な情報を表示するかどうか</param>
        /// <returns></returns>
        public bool CheckItem(bool showMessageBox)
        {
            // A supplied callback replaces every built-in check, and showMessageBox is then
            // ignored.
            if (this.SelfCheckItemFunc != null)
            {
                return this.SelfCheckItemFunc();
            }

            // The format template gets the item name chosen below, so the message asks for that
            // item to be specified.
            string baseMsg = "{0}を指定してください。";
            string targetName = string.Empty;
            bool flg = true;
            switch (this.ComboBoxConditionItemType)
            {
                case ComboBoxConditionItemType.TBPattern:
                    // With edit support, index 0 is "<新規作成>", so a real pattern must be chosen.
                    // Without it, any selection passes, including index 0.
                    flg = this.EditButtonSupport ? this.ComboBox.SelectedIndex > 0 : this.ComboBox.SelectedIndex >= 0;
                    targetName = "試算表パターン";
                    break;
                case ComboBoxConditionItemType.KSPattern:
                    flg = this.EditButtonSupport ? this.ComboBox.SelectedIndex > 0 : this.ComboBox.SelectedIndex >= 0;
                    targetName = "決算書パターン";
                    break;
                case ComboBoxConditionItemType.ApproveUser:
                    // For the remaining types any selection passes; only -1 (nothing selected)
                    // fails.
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "承認担当者";
                    break;
                case ComboBoxConditionItemType.InputUser:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "入力担当者";
                    break;
                case ComboBoxConditionItemType.BudgetType:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "予算区分";
                    break;
                case ComboBoxConditionItemType.MonetaryUnitType:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "出力単位";
                    break;
                case ComboBoxConditionItemType.InputProgramClass:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "入力処理";
                    break;
                case ComboBoxConditionItemType.BusinessType:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "事業区分";
                    break;
                case ComboBoxConditionItemType.FormatSetting:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "書式";
                    break;
                case ComboBoxConditionItemType.CloseDay:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "締日";
                    break;
                case ComboBoxConditionItemType.PaymentDay:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "支払日";
                    break;
                case ComboBoxConditionItemType.Bank:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "会社口座";
                    break;
                case ComboBoxConditionItemType.InputModule:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "入力モジュール";
                    break;
                case ComboBoxConditionItemType.ApprovedRank:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "承認区分";
                    break;
                case ComboBoxConditionItemType.UnapprovedRank:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "未承認区分";
                    break;
                case ComboBoxConditionItemType.CalculationType1:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "集計項目１";
                    break;
                case ComboBoxConditionItemType.CalculationType2:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "集計項目２";
                    break;
                case ComboBoxConditionItemType.FractionRoundType:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "端数処理";
                    break;
                case ComboBoxConditionItemType.JournalClass:
                    flg = this.ComboBox.SelectedIndex >= 0;
                    targetName = "仕訳区分";
                    break;
                // Other types leave flg true, so they always pass.
                default:
                    break;
            }

            if (!flg)
            {
                if (showMessageBox)
                {
                    // Shown only when requested. Either way the result is false, so callers can
                    // check quietly.
                    TormetoMessageBox.ShowExclamation(this, string.Format(baseMsg, targetName), this.MessageCaption);
                }

                return false;
            }

            return true;
        }
        #endregion

        public void PerformClicEditButton()
        {
            // Public way to start the same create-or-edit dialog flow as clicking the settings
            // button.
            OnShowSettingDialog();
        }
        #region 試算表 決算書関連

        private void Button_Click(object sender, EventArgs e)
        {
            // The button is shown only when EditButtonSupport is true, which the type limits to
            // pattern types.
            this.OnShowSettingDialog();
        }

        /// <summary>
        /// 編集ボタンクリック時の処理
        /// </summary>
        private void OnShowSettingDialog()
        {
            // Subscribers can cancel before any dialog opens. Without subscribers the flow always
            // continues.
            if (this.BeginEdit != null)
            {
                System.ComponentModel.CancelEventArgs cancelArgs = new System.ComponentModel.CancelEventArgs();
                this.BeginEdit(this, cancelArgs);
                if (cancelArgs.Cancel)
                {
                    return;
                }
            }
            // Index 0 is treated as "<新規作成>" and opens the create dialog; the constructor flag
            // tells it whether it handles trial-balance patterns.
            if (this.ComboBox.SelectedIndex == 0)
            {
                TORMETO.Acc.UIParts.Dialogs.AccTbKsCreateDialog dialog = new TORMETO.Acc.UIParts.Dialogs.AccTbKsCreateDialog(this.ComboBoxConditionItemType == ComboBoxConditionItemType.TBPattern);

                // The cached headers and data patterns are added to the dialog's own lists so it
                // can see the existing patterns.
                dialog.TrialBalanceHeaderList.AddRange(this.m_TrialBalanceHeaderList);
                dialog.FinancialStatementsHeaderList.AddRange(this.m_FinancialStatementsHeaderList);
                dialog.DataPatternList.AddRange(this.m_DataPatternList);
                // Handlers are attached before ShowDialog because the dialog raises its update
                // requests while it is open. Those requests are relayed back through this control.
                dialog.RequestDBUpdateTBPattern += new EventHandler<RequestTbKsPatternDBUpdateEventArgs<BETrialBalanceHeader>>(this.AccTbKsCreateDialog_RequestDBUpdateTBPattern);
                dialog.RequestDBUpdateKSPattern += new EventHandler<RequestTbKsPatternDBUpdateEventArgs<BEFinancialStatementsHeader>>(this.AccTbKsCreateDialog_RequestDBUpdateKSPattern);
                // ShowDialog blocks until the dialog closes, and the dialog is disposed right
                // after.
                dialog.ShowDialog(this);
                dialog.Dispose();
            }
            else
            {
                // Any other index opens the edit dialog for the selected pattern, whose tag is the
                // header id.
                ComboItem item = this.ComboBox.SelectedItem as ComboItem;

                TORMETO.Acc.UIParts.Dialogs.AccTbKsEditDialog dialog = new TORMETO.Acc.UIParts.Dialogs.AccTbKsEditDialog(this.ComboBoxConditionItemType == ComboBoxConditionItemType.TBPattern, (int)item.Tag);

                dialog.TrialBalanceHeaderList.AddRange(this.m_TrialBalanceHeaderList);
                dialog.FinancialStatementsHeaderList.AddRange(this.m_FinancialStatementsHeaderList);
                dialog.RequestDBUpdateTBPattern += new EventHandler<RequestTbKsPatternDBUpdateEventArgs<BETrialBalanceHeader>>(this.AccTbKsEditDialog_RequestDBUpdateTBPattern);
                dialog.RequestDBUpdateKSPattern += new EventHandler<RequestTbKsPatternDBUpdateEventArgs<BEFinancialStatementsHeader>>(this.AccTbKsEditDialog_RequestDBUpdateKSPattern);
                dialog.ShowDialog(this);
                dialog.Dispose();
            }
        }

        /// <summary>
        /// 試算表または決算書パターンのコンボアイテムを取得し、コンボボックスに設定します。
        /// </summary>
        /// <param name="isTbPattern">試算表パターンかどうかを表すフラグ</param>
        /// <param name="setSelectedItem">現在選択中の項目を設定するかどうかを表すフラグ</param>
        /// <param name="selectedId">現在選択中の項目のID</param>
        private void InitTbKsComboItem(bool isTbPattern, bool setSelectedItem, int selectedId)
        {
            // All three lists are rebuilt together, so m_ComboItemList always mirrors the combo
            // items in the same order.
            this.ComboBox.Items.Clear();
            this.m_ComboItemList.Clear();
            this.m_DataPatternList.Clear();

            if (isTbPattern)
            {
                // Each header becomes an item with its id as tag, and its data pattern is looked
                // up by Pattern.
                this.m_TrialBalanceHeaderList.ForEach((entity) =>
                {
                    ComboItem item = new ComboItem() { Tag = entity.Id, Text = entity.Name };
                    m_ComboItemList.Add(item);

                    //データパターンキャッシュを作成
                    DataPattern dp = DataPatternTool.DataPatternList.Find(target => target.Pattern == entity.Pattern);
                    // Patterns are added once each, so headers sharing a pattern add only one
                    // DataPattern to the cache handed to the create dialog.
                    if (!this.m_DataPatternList.Contains(dp))
                    {
                        this.m_DataPatternList.Add(dp);
                    }
                });
            }
            else
            {
                // Same steps for statement headers.
                this.m_FinancialStatementsHeaderList.ForEach((entity) =>
                {
                    ComboItem item = new ComboItem() { Tag = entity.Id, Text = entity.Name };
                    m_ComboItemList.Add(item);

                    //データパターンキャッシュを作成
                    DataPattern dp = DataPatternTool.DataPatternList.Find(target => target.Pattern == entity.Pattern);
                    if (!this.m_DataPatternList.Contains(dp))
                    {
                        this.m_DataPatternList.Add(dp);
                    }
                });
            }

            // Sorting by name comes before inserting the placeholder, so "<新規作成>" always stays at
            // index 0.
            this.m_ComboItemList.Sort(new ComboItemCompare());

            // With either EditButtonSupport or CreateNewSupport on, a tag-0 placeholder is added.
            // OnShowSettingDialog and CheckItem both treat index 0 as that entry.
            if (this.EditButtonSupport || this.CreateNewSupport)
            {
                this.m_ComboItemList.Insert(0, new ComboItem() { Tag = 0, Text = "<新規作成>" });
            }

            this.ComboBox.Items.AddRange(this.m_ComboItemList.ToArray());

            if (setSelectedItem)
            {
                // An id of 0 selects the placeholder when it exists. Otherwise, and for any id not
                // found, index 0 is used, which is the first pattern by name.
                int idx = this.m_ComboItemList.FindIndex(item => (int)item.Tag == selectedId);
                this.ComboBox.SelectedIndex = idx >= 0 ? idx : 0;
            }
        }

        /// <summary>
        /// 試算表パターン作成時のイベントです。
        /// </summary>
        private void AccTbKsCreateDialog_RequestDBUpdateTBPattern(object sender, RequestTbKsPatternDBUpdateEventArgs<BETrialBalanceHeader> e)
        {
            // With no subscriber the request is dropped, and the cache and items stay unchanged.
            if (this.RequestDBUpdateTBPattern == null)
            {
                return;
            }

            // The subscriber performs the update and fills the result, which is read straight
            // after.
            this.RequestDBUpdateTBPattern(this, e);

            // On success the new header is appended to the cache, the items are rebuilt and it is
            // selected by its new id.
            if (e.BusinessEntityResult.Status == BusinessStatus.Normal)
            {
                this.m_TrialBalanceHeaderList.Add(e.BusinessEntityResult.Target);
                InitTbKsComboItem(true, true, e.BusinessEntityResult.Target.Id);
            }
            else
            {
                // Only this one create error code triggers removing the header with e.HeaderId and
                // resetting the selection to 0. Other errors leave everything as it was.
                if (e.BusinessEntityResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Create, ErrorType.NotUpdate, "BCTBP"))
                {
                    this.m_TrialBalanceHeaderList.RemoveAll(header => header.Id == e.HeaderId);
                    this.InitTbKsComboItem(true, true, 0);
                }
            }
        }

        /// <summary>
        /// 決算書パターン作成時のイベントです。
        /// </summary>
        private void AccTbKsCreateDialog_RequestDBUpdateKSPattern(object sender, RequestTbKsPatternDBUpdateEventArgs<BEFinancialStatementsHeader> e)
        {
            // Same flow as the trial-balance create handler, using the statement cache and event.
            if (this.RequestDBUpdateKSPattern == null)
            {
                return;
            }

            this.RequestDBUpdateKSPattern(this, e);

            if (e.BusinessEntityResult.Status == BusinessStatus.Normal)
            {
                this.m_FinancialStatementsHeaderList.Add(e.BusinessEntityResult.Target);
                InitTbKsComboItem(false, true, e.BusinessEntityResult.Target.Id);
            }
            else
            {
                if (e.BusinessEntityResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Create, ErrorType.NotUpdate, "BCFSP"))
                {
                    this.m_FinancialStatementsHeaderList.RemoveAll(header => header.Id == e.HeaderId);
                    this.InitTbKsComboItem(false, true, 0);
                }
            }
        }

        /// <summary>
        /// 試算表パターン更新、削除、コピー時のイベントです。
        /// </summary>
        private void AccTbKsEditDialog_RequestDBUpdateTBPattern(object sender, RequestTbKsPatternDBUpdateEventArgs<BETrialBalanceHeader> e)
        {
            // Without a subscriber nothing is forwarded and no branch below runs.
            if (this.RequestDBUpdateTBPattern != null)
            {
                this.RequestDBUpdateTBPattern(this, e);

                switch (e.RequestDBUpdateType)
                {
                    case RequestDBUpdateTypeEnum.Update:
                        if (e.BusinessEntityWithLockResult.Status == BusinessStatus.Normal)
                        {
                            // The updated header replaces the cached one at the same position,
                            // keeping the cache order.
                            int index = this.m_TrialBalanceHeaderList.FindIndex(header => header.Id == e.HeaderId);
                            this.m_TrialBalanceHeaderList[index] = e.BusinessEntityWithLockResult.Target;
                            // The selected tag is read from m_ComboItemList before the rebuild, so
                            // the same pattern stays selected after it. This relies on that list
                            // matching the combo's order.
                            this.InitTbKsComboItem(true, true, (int)m_ComboItemList[this.ComboBox.SelectedIndex].Tag);
                        }
                        else if (e.BusinessEntityWithLockResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Modify, ErrorType.NotUpdate, "BCTBP"))
                        {
                            this.m_TrialBalanceHeaderList.RemoveAll(header => header.Id == e.HeaderId);
                            this.InitTbKsComboItem(true, true, 0);
                        }
                        break;
                    case RequestDBUpdateTypeEnum.Copy:
                        if (e.BusinessEntityResult.Status == BusinessStatus.Normal)
                        {
                            // After a copy, the cache entry at e.HeaderId is replaced with the
                            // result's target, and the current selection is kept by tag.
                            int copyIndex = this.m_TrialBalanceHeaderList.FindIndex(header => header.Id == e.HeaderId);
                            this.m_TrialBalanceHeaderList[copyIndex] = e.BusinessEntityResult.Target;
                            this.InitTbKsComboItem(true, true, (int)m_ComboItemList[this.ComboBox.SelectedIndex].Tag);
                        }
                        break;
                    case RequestDBUpdateTypeEnum.Delete:
                        // A successful delete and this erase error code both remove the header and
                        // reset the selection.
                        if (e.BusinessResult.Status == BusinessStatus.Normal)
                        {
                            this.m_TrialBalanceHeaderList.RemoveAll(header => header.Id == e.HeaderId);
                            this.InitTbKsComboItem(true, true, 0);
                        }
                        else if (e.BusinessResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Erase, ErrorType.NotUpdate, "BCTBP"))
                        {
                            this.m_TrialBalanceHeaderList.RemoveAll(header => header.Id == e.HeaderId);
                            this.InitTbKsComboItem(true, true, 0);
                        }
                        break;
                    default:
                        // Other request types return without rebuilding.
                        return;
                }
            }
        }

        /// <summary>
        /// 決算書パターン更新、削除、コピー時のイベントです。
        /// </summary>
        private void AccTbKsEditDialog_RequestDBUpdateKSPattern(object sender, RequestTbKsPatternDBUpdateEventArgs<BEFinancialStatementsHeader> e)
        {
            // Same flow as the trial-balance edit handler, using the statement cache and event.
            if (this.RequestDBUpdateKSPattern != null)
            {
                this.RequestDBUpdateKSPattern(this, e);

                switch (e.RequestDBUpdateType)
                {
                    case RequestDBUpdateTypeEnum.Update:
                        if (e.BusinessEntityWithLockResult.Status == BusinessStatus.Normal)
                        {
                            int index = this.m_FinancialStatementsHeaderList.FindIndex(header => header.Id == e.HeaderId);
                            this.m_FinancialStatementsHeaderList[index] = e.BusinessEntityWithLockResult.Target;
                            this.InitTbKsComboItem(false, true, (int)m_ComboItemList[this.ComboBox.SelectedIndex].Tag);
                        }
                        else if (e.BusinessEntityWithLockResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Modify, ErrorType.NotUpdate, "BCFSP"))
                        {
                            this.m_FinancialStatementsHeaderList.RemoveAll(header => header.Id == e.HeaderId);
                            this.InitTbKsComboItem(false, true, 0);
                        }
                        break;
                    case RequestDBUpdateTypeEnum.Copy:
                        if (e.BusinessEntityResult.Status == BusinessStatus.Normal)
                        {
                            int copyIndex = this.m_FinancialStatementsHeaderList.FindIndex(header => header.Id == e.HeaderId);
                            this.m_FinancialStatementsHeaderList[copyIndex] = e.BusinessEntityResult.Target;
                            this.InitTbKsComboItem(false, true, (int)m_ComboItemList[this.ComboBox.SelectedIndex].Tag);
                        }
                        break;
                    case RequestDBUpdateTypeEnum.Delete:
                        if (e.BusinessResult.Status == BusinessStatus.Normal)
                        {
                            this.m_FinancialStatementsHeaderList.RemoveAll(header => header.Id == e.HeaderId);
                            this.InitTbKsComboItem(false, true, 0);
                        }
                        else if (e.BusinessResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Erase, ErrorType.NotUpdate, "BCFSP"))
                        {
                            this.m_FinancialStatementsHeaderList.RemoveAll(header => header.Id == e.HeaderId);
                            this.InitTbKsComboItem(false, true, 0);
                        }
                        break;
                    default:
                        return;
                }
            }
        }
        #endregion

        /// <summary>
        /// List entry pairing display text with any value. ToString returns Text, so the combo
        /// shows it and SelectedIndexChanged reports it.
        /// </summary>
        private class ComboItem
        {
            public string Text { get; set; }
            public object Tag { get; set; }

            public override string ToString()
            {
                return this.Text;
            }
        }

        private class ComboItemCompare : IComparer<ComboItem>
        {
            public int Compare(ComboItem x, ComboItem y)
            {
                // Compares display names with string.Compare, which is culture-sensitive. This
                // order is what InitUserComboBoxItem and InitTbKsComboItem sort by.
                return string.Compare(x.Text, y.Text);
            }
        }
    }
}
