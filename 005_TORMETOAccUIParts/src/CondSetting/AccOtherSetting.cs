/*
 * Implements a panel of on/off output options plus a tax-display combo box, loading from and
 * saving to an OtherCondition object that it finds by reflection on BindingEntity. The host turns
 * each option on with its Is...Visible and Is...Enable properties, and every visibility change
 * repacks the visible controls into two columns through UpdateLayout. BindData copies option state
 * gated by visibility; FDBindData copies a smaller set of options gated by enabled state. All
 * checkboxes share one CheckedChanged handler, which maps the sender to an OtherSettingItemType,
 * raises OtherSettingItemCheckChanged and, when IsAutoEnable is set, drives the combo's Enabled
 * state. A load requested while the panel is hidden is held back until the panel is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// チェックコンボボックスを除く、条件を設定するコンポーネント
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public partial class AccOtherSetting : UserControlBase, IAccDataBinding
    {
        #region Private Variable

        /// <summary>
        /// Backing delegate for the public OtherSettingItemCheckChanged event. The add and remove
        /// accessors below attach handlers here, and the shared CheckedChanged handler invokes it
        /// only when at least one handler is attached.
        /// </summary>
        private event EventHandler<OtherSettingItemCheckChangedEventArgs> OtherSettingItemCheckChangedEvent;

        /// <summary>
        /// Set when DataBindEntityToControl is called while the panel is hidden. OnVisibleChanged
        /// clears it and runs the load once the panel becomes visible. The entity is read again at
        /// that point, so only the BindingEntity current at display time matters.
        /// </summary>
        private bool entityToControlPending;

        #endregion

        #region Property

        /// <summary>
        /// バインド先のエンティティを取得、設定します。
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(Object), "null")]
        public Object BindingEntity
        {
            // Accepts any object. Every binding method looks up a property named OtherCondition on
            // this object's runtime type, so it must be set to a non-null entity before BindData
            // or FDBindData is called.
            get;
            // Assigning a new entity does not refresh the checkboxes; call BindData with
            // EntityToControl afterwards to load it.
            set;
        }

        /// <summary>
        /// バインド処理を行います
        /// </summary>
        /// <param name="direction">バインド方向</param>
        public void BindData(DataBindingDirection direction)
        {
            // Routes to the visibility-gated copy methods. A DataBindingDirection value other than
            // the two handled cases matches no case and does nothing.
            switch (direction)
            {
                case DataBindingDirection.ControlToEntity:
                    // Stores every one of the twenty-six options, writing false for each box that
                    // is hidden.
                    this.DataBindControlToEntity();
                    break;
                case DataBindingDirection.EntityToControl:
                    // This load may be held back until the panel becomes visible; see
                    // entityToControlPending.
                    this.DataBindEntityToControl();
                    break;
            }
        }

        /// <summary>
        /// FD用：バインド処理を行います
        /// </summary>
        /// <param name="direction">バインド方向</param>
        public void FDBindData(DataBindingDirection direction)
        {
            // Routes to the enabled-gated variants. These cover fourteen of the checkboxes plus
            // the combo selection, and they never wait for the panel to become visible.
            switch (direction)
            {
                case DataBindingDirection.ControlToEntity:
                    // Options outside the fourteen FD-bound ones are left as they are in the
                    // entity.
                    this.FDDataBindControlToEntity();
                    break;
                case DataBindingDirection.EntityToControl:
                    // Boxes outside the fourteen FD-bound ones keep their current checkmarks.
                    this.FDDataBindEntityToControl();
                    break;
            }
        }


        /// <summary>
        /// メッセージ表示のキャプションを取得、設定します。
        /// </summary>
        [Browsable(false)]
        public string MessageCaption { get; set; }

        /// <summary>
        /// 呼出し元のプログラム名を取得、設定します。
        /// </summary>
        [Browsable(false)]
        public string ProgramName { get; set; }

        /// <summary>
        /// その他の設定項目のチェック状態が変更された場合に発生します。
        /// </summary>
        [Category("ACC")]
        [Description("その他の設定項目のチェック状態が変更された場合に発生します。 ")]
        public event EventHandler<OtherSettingItemCheckChangedEventArgs> OtherSettingItemCheckChanged
        {
            add
            {
                // Adds the handler to the private delegate that OtherCheckes_CheckedChanged
                // invokes.
                this.OtherSettingItemCheckChangedEvent += value;
            }
            remove
            {
                // As with any multicast delegate, removing a handler that was never added leaves
                // the list unchanged.
                this.OtherSettingItemCheckChangedEvent -= value;
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccOtherSetting()
        {
            // Must run first. It creates every child control that the property accessors and
            // handlers dereference, and it wires all checkboxes to the shared CheckedChanged
            // handler.
            InitializeComponent();
            // Both strings start empty, so reading them right after construction yields an empty
            // string rather than null.
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
        }

        #endregion

        #region Overriden Mehods

        /// <summary>
        /// Load時のイベント
        /// </summary>
        /// <param name="e">Loadの表示状態プロパティ</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load handling runs before the combo's state is adjusted.
            base.OnLoad(e);
            //AutoEnableプロパティが設定されているときのみ有効状態の設定を入れ替える
            if (this.IsAutoEnable && 
                !this.OtherCheckBoxInTax.Checked)
            {
                // The shared handler reacts only when the checkbox changes. Without this step, a
                // box that starts unchecked would leave the combo at whatever Enabled value the
                // host set. When the box is already checked, the combo's Enabled state is left
                // untouched here.
                this.OtherComboBoxInTaxType.Enabled = false;
            }
        }

        /// <summary>
        /// Visible状態が変更された場合のイベント
        /// </summary>
        /// <param name="e">Visibleのプロパティ</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Runs the base handling first, which raises VisibleChanged before the layout repack
            // and any held-back load.
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                // While the panel is hidden, every child's Visible reads false. A repack done then
                // leaves the count at zero, so every control gets no flow break and a zero margin.
                // Running the repack again here gives the real two-column arrangement.
                this.UpdateLayout();
                if (this.entityToControlPending)
                {
                    // The flag is cleared before the replay. The replayed load now sees Visible as
                    // true and so does not set the flag again.
                    this.entityToControlPending = false;
                    this.DataBindEntityToControl();
                }
            }
        }

        #endregion

        #region Enable Property

        #region 勘定科目用

        /// <summary>
        /// コントロールのテキストを取得、設定します。
        /// </summary>
        [Description("コントロールのテキストを設定します。")]
        [DefaultValue(typeof(string), "その他の設定(&O)")]
        [Category("ACC")]
        public string ControlText
        {
            get
            {
                // The text belongs to the Line heading docked at the top, not to the user
                // control's own Text.
                return this.Line.Text;

            }
            set
            {
                // Changes only the heading caption; no checkbox or binding is affected.
                this.Line.Text = value;
            }
        }

        /// <summary>
        /// チェックボックスのMaxTextLengthを取得、設定します。
        /// 最大:40,最小:32
        /// </summary>
        [Description("チェックボックスのMaxTextLengthを設定します。\r\n" + 
                     "最大40、最小32です。")]
        [DefaultValue(typeof(int), "40")]
        [Category("ACC")]
        public int ItemTextLength
        {
            get
            {
                // Reports the limit of OtherCheckBoxInTax only. Until the setter has run, the
                // boxes can differ: the designer gives the tax-class-00 box 50 and the other
                // checkboxes 40.
                return OtherCheckBoxInTax.MaxTextLength;
            }
            set
            {
                // The value is clamped into 32..40. For example, 50 becomes 40, 10 becomes 32 and
                // 36 stays 36. The range is not empty, so testing the upper bound first does not
                // change the result.
                int length = value;

                if (length > 40)
                {
                    length = 40;
                }
                if (length < 32)
                { 
                    length = 32;
                }
                // Applies to every TormetoCheckBox in the panel; controls of any other type are
                // skipped.
                foreach (Control ctrl in FlowLayoutPanel.Controls)
                {
                    TormetoCheckBox chk = ctrl as TormetoCheckBox;
                    if (chk != null)
                    {
                        // This also lowers the tax-class-00 box from its designer value of 50 to
                        // at most 40. The combo keeps its own limit of 36.
                        chk.MaxTextLength = length;
                    }
                }
              }
        }

        /// <summary>
        /// 「０円の科目も出力する」チェックボックスのテキストを取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「０円の科目も出力する」チェックボックスのテキストを設定します。")]
        [DefaultValue(typeof(string), "０円の科目も出力する")]
        public string OtherCheckBox0YenText
        {
            get
            {
                // Reads the caption live from the box, so a value set by the host is returned as
                // set.
                return this.OtherCheckBox0Yen.Text;
            }
            set
            {
                // Only the caption changes; the box's visibility, enabled state and binding stay
                // as they were.
                this.OtherCheckBox0Yen.Text = value;
            }
        }

        /// <summary>
        /// 「期末残がある科目のみ出力する」チェックボックスのテキストを取得、設定します。
        /// </summary>
        [Description("「期末残がある科目のみ出力する」チェックボックスのテキストを設定します。")]
        [DefaultValue(typeof(string), "期末残がある科目のみ出力する")]
        [Category("ACC")]
        public string OtherCheckBoxZanText
        {
            get
            {
                return this.OtherCheckBoxZan.Text;
            }
            set
            {
                // Caption only. The box stays tied to condition.IsZan in both binding paths.
                this.OtherCheckBoxZan.Text = value;
            }
        }
        
        /// <summary>
        /// 「仕訳件数と貸借の合計金額を出力する」チェックボックスのテキストを取得、設定します。
        /// </summary>
        [Description("「仕訳件数と貸借の合計金額を出力する」チェックボックスのテキストを設定します。")]
        [DefaultValue(typeof(string), "仕訳件数と貸借の合計金額を出力する")]
        [Category("ACC")]
        public string OtherCheckBoxJournalCountText
        {
            get
            {
                return this.OtherCheckBoxJournalCount.Text;
            }
            set
            {
                // Caption only. The box still pairs with the entity member IsJournalCountEnable
                // when binding.
                this.OtherCheckBoxJournalCount.Text = value;
            }
        }

        #endregion

        #region 共通

        /// <summary>
        /// 「税込で出力する」チェックボックスのチェック状態に応じて
        /// 税込区分コンボボックスの有効状態(表示状態)を自動で変更するかどうかを取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("税込で出力する」チェックボックスのチェック状態に応じて" +
            "税込区分コンボボックスの有効状態(表示状態)を自動で変更するかどうかを設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsAutoEnable{get; set;}

        /// <summary>
        /// 税込区分コンボボックスの有効状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("税込区分コンボボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsInTaxTypeEnable
        {
            get
            {
                // Reads the combo's own Enabled value, which OnLoad and the shared handler may
                // have changed since the host last set it.
                return this.OtherComboBoxInTaxType.Enabled;
            }
            set
            {
                // Writes the combo's Enabled value directly. When IsAutoEnable is true, later
                // changes to OtherCheckBoxInTax overwrite this, and so does OnLoad when that box
                // is unchecked.
                this.OtherComboBoxInTaxType.Enabled = value;
            }
        }

        /// <summary>
        /// 「税込で出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Description("「税込で出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsInTaxEnable
        {
            get
            {
                return this.OtherCheckBoxInTax.Enabled;
            }
            set
            {
                // A false value also has two effects elsewhere. When IsAutoEnable is set, it makes
                // the shared handler return early for this box, so no change event is raised. It
                // also makes FD binding store false for IsInTax.
                this.OtherCheckBoxInTax.Enabled = value;
            }
        }

        /// <summary>
        /// 「二重線付きデータを出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「二重線付きデータを出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsDelLineEnable
        {
            get
            {
                return this.OtherCheckBoxDelLine.Enabled;
            }
            set
            {
                // Changes only whether the box can be used. DelLine is not among the FD-bound
                // options, so it reaches the entity only through BindData, gated by
                // IsDelLineVisible.
                this.OtherCheckBoxDelLine.Enabled = value;
            }
        }

        /// <summary>
        /// 「０円の科目も出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「０円の科目も出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool Is0YenEnable
        {
            get
            {
                return this.OtherCheckBox0Yen.Enabled;
            }
            set
            {
                // This flag also decides, in FDDataBindEntityToControl and
                // FDDataBindControlToEntity, whether Is0Yen is copied or forced to false. The
                // visibility-based BindData path does not read it.
                this.OtherCheckBox0Yen.Enabled = value;
            }
        }

        /// <summary>
        /// 「仕訳のある科目のみ出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Description("「仕訳のある科目のみ出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsJournalEnable
        {
            get
            {
                return this.OtherCheckBoxJournal.Enabled;
            }
            set
            {
                this.OtherCheckBoxJournal.Enabled = value;
            }
        }

        /// <summary>
        /// 「期末残がある科目のみ出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「期末残がある科目のみ出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsZanEnable
        {
            get
            {
                return this.OtherCheckBoxZan.Enabled;
            }
            set
            {
                this.OtherCheckBoxZan.Enabled = value;
            }
        }

        /// <summary>
        /// 「対照勘定を出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Description("「対照勘定を出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsContrastEnable
        {
            get
            {
                return this.OtherCheckBoxContrast.Enabled;
            }
            set
            {
                this.OtherCheckBoxContrast.Enabled = value;
            }
        }

        /// <summary>
        /// 「５期で出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「５期で出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool Is5PeriodsEnable
        {
            get
            {
                return this.OtherCheckBox5Periods.Enabled;
            }
            set
            {
                // Unlike Is0YenEnable, this flag is not part of either FD binding. Is5Periods
                // reaches the entity only through BindData, gated by Is5PeriodsVisible.
                this.OtherCheckBox5Periods.Enabled = value;
            }
        }

        /// <summary>
        /// 「貸借対照表に当期純利益を出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Description("「貸借対照表に当期純利益を出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsCurProfitEnable
        {
            get
            {
                return this.OtherCheckBoxCurProfit.Enabled;
            }
            set
            {
                this.OtherCheckBoxCurProfit.Enabled = value;
            }
        }

        /// <summary>
        /// 「貸借対照表の欄外に注記を出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Description("「貸借対照表の欄外に注記を出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsAnnotationEnable
        {
            get
            {
                return this.OtherCheckBoxAnnotation.Enabled;
            }
            set
            {
                this.OtherCheckBoxAnnotation.Enabled = value;
            }
        }

        /// <summary>
        /// 「新株予約権を純額で出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「新株予約権を純額で出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsWarrantEnable
        {
            get
            {
                return this.OtherCheckBoxWarrant.Enabled;
            }
            set
            {
                this.OtherCheckBoxWarrant.Enabled = value;
            }
        }

        /// <summary>
        /// 「評価・勘定差額などを純額で出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Description("「評価・勘定差額などを純額で出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsEvaluationEnable
        {
            get
            {
                return this.OtherCheckBoxEvaluation.Enabled;
            }
            set
            {
                this.OtherCheckBoxEvaluation.Enabled = value;
            }
        }

        /// <summary>
        /// 「所在地を出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「所在地を出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsAddressEnable
        {
            get
            {
                return this.OtherCheckBoxAddress.Enabled;
            }
            set
            {
                this.OtherCheckBoxAddress.Enabled = value;
            }
        }

        /// <summary>
        /// 「仕訳件数と貸借の合計金額を出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「仕訳件数と貸借の合計金額を出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsJournalCountEnable
        {
            get
            {
                return this.OtherCheckBoxJournalCount.Enabled;
            }
            set
            {
                // Gates the FD copy between this box and the OtherCondition member named
                // IsJournalCountEnable, which receives the box's Checked value.
                this.OtherCheckBoxJournalCount.Enabled = value;
            }
        }

        /// <summary>
        /// 「前期の貸借対照表を期末日で集計する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Description("「前期の貸借対照表を期末日で集計する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsCalcBSPrePeriodAtEndDateEnable
        {
            get
            {
                return this.OtherCheckBoxCalcBSPrePeriodAtEndDate.Enabled;
            }
            set
            {
                this.OtherCheckBoxCalcBSPrePeriodAtEndDate.Enabled = value;
            }
        }

        /// <summary>
        /// 「月次棚卸高を読み替える」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Description("「月次棚卸高を読み替える」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsMonthlyInventoryEnable
        {
            get
            {
                return this.OtherCheckBoxMonthlyInventory.Enabled;
            }
            set
            {
                this.OtherCheckBoxMonthlyInventory.Enabled = value;
            }
        }

        /// <summary>
        /// 「相手科目を個別表示する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「相手科目を個別表示する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsSeparatedShokuchiEnable
        {
            get
            {
                return this.OtherCheckBoxSeparatedShokuchi.Enabled;
            }
            set
            {
                this.OtherCheckBoxSeparatedShokuchi.Enabled = value;
            }
        }

        /// <summary>
        /// 「諸口の内訳を表示する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「諸口の内訳を表示する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsShokuchiEnable
        {
            get
            {
                return this.OtherCheckBoxShokuchi.Enabled;
            }
            set
            {
                this.OtherCheckBoxShokuchi.Enabled = value;
            }
        }

        /// <summary>
        /// 「行ごとに残高を表示する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Description("「行ごとに残高を表示する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsRowZanEnable
        {
            get
            {
                return this.OtherCheckBoxRowZan.Enabled;
            }
            set
            {
                this.OtherCheckBoxRowZan.Enabled = value;
            }
        }

        /// <summary>
        /// 「営業外損益を損益分岐点の計算に含める」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「営業外損益を損益分岐点の計算に含める」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsIncludeOtherIncomeEnable
        {
            get
            {
                return this.OtherCheckBoxIncludeOtherIncome.Enabled;
            }
            set
            {
                this.OtherCheckBoxIncludeOtherIncome.Enabled = value;
            }
        }

        /// <summary>
        /// 「自分補助を出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「自分補助を出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsHojoEnable
        {
            get
            {
                return this.OtherCheckBoxHojo.Enabled;
            }
            set
            {
                this.OtherCheckBoxHojo.Enabled = value;
            }
        }

        /// <summary>
        /// 「自分部門を出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「自分部門を出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsBuEnable
        {
            get
            {
                return this.OtherCheckBoxBu.Enabled;
            }
            set
            {
                // Bu is one of the fourteen FD-bound options. Turning this off makes FD loading
                // clear the box and FD saving store false for IsBu.
                this.OtherCheckBoxBu.Enabled = value;
            }
        }

        /// <summary>
        /// 「税区分を出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Description("「税区分を出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsOutputTaxClassEnable
        {
            get
            {
                return this.OtherCheckBoxOutputTaxClass.Enabled;
            }
            set
            {
                this.OtherCheckBoxOutputTaxClass.Enabled = value;
            }
        }

        /// <summary>
        /// 「税区分[00]以外に金額のある科目のみ出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Description("「税区分[00]以外に金額のある科目のみ出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsAmountExceptTaxClassCode00Enable
        {
            get
            {
                return this.OtherCheckBoxAmountExceptTaxClassCode00.Enabled;
            }
            set
            {
                this.OtherCheckBoxAmountExceptTaxClassCode00.Enabled = value;
            }
        }

        /// <summary>
        /// 「金額０の外貨も出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「金額０の外貨も出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool Is0ForeignCurrencyEnable
        {
            get
            {
                return this.OtherCheckBox0ForeignCurrency.Enabled;
            }
            set
            {
                this.OtherCheckBox0ForeignCurrency.Enabled = value;
            }
        }

        /// <summary>
        /// 「差額を出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Description("「差額を出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsOutputDifferenceEnable
        {
            get
            {
                return this.OtherCheckBoxOutputDifference.Enabled;
            }
            set
            {
                this.OtherCheckBoxOutputDifference.Enabled = value;
            }
        }

        /// <summary>
        /// 「最終発生月以降も金額を出力する」チェックボックスの有効状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「最終発生月以降も金額を出力する」チェックボックスの有効状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsOutputMoneyLastOccurrenceMonthOnwordEnable
        {
            get
            {
                return this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.Enabled;
            }
            set
            {
                // Toggles only whether the box can be used. This option is copied only by the
                // visibility-based binding.
                this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.Enabled = value;
            }
        }

        #endregion

        #endregion

        #region Visible Property

        #region 勘定科目用

        /// <summary>
        /// 税込区分コンボボックスの表示状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("税込区分コンボボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsInTaxTypeVisible
        {
            get
            {
                // Control.Visible reports effective visibility, so this reads false whenever the
                // panel or an ancestor is hidden, even after the setter was given true.
                return this.OtherComboBoxInTaxType.Visible;
            }
            set
            {
                this.OtherComboBoxInTaxType.Visible = value;
                // The combo takes a slot in the two-column packing like any checkbox. With
                // OtherCheckBoxInTax and the combo both visible, they share the first row. Hiding
                // the combo moves OtherCheckBoxDelLine up beside OtherCheckBoxInTax and shifts
                // every later option by one slot.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「税込で出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「税込で出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsInTaxVisible
        {
            get
            {
                return this.OtherCheckBoxInTax.Visible;
            }
            set
            {
                this.OtherCheckBoxInTax.Visible = value;
                // Hiding this first control shifts every later visible control by one slot, so
                // each one changes column.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「二重線付きデータを出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「二重線付きデータを出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsDelLineVisible
        {
            get
            {
                return this.OtherCheckBoxDelLine.Visible;
            }
            set
            {
                this.OtherCheckBoxDelLine.Visible = value;
                // With every control visible, this box starts the second row beside the 0-yen box.
                // Hiding OtherCheckBoxInTax alone moves it into the right column of the first row,
                // next to the combo.
                UpdateLayout();
                
            }
        }

        /// <summary>
        /// 「０円の科目も出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Description("「０円の科目も出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool Is0YenVisible
        {
            get
            {
                // Like the other visibility getters, this reads false while the panel is hidden.
                // BindData uses it as the gate, so a hidden panel clears this box on load and
                // stores false on save.
                return this.OtherCheckBox0Yen.Visible;
            }
            set
            {
                this.OtherCheckBox0Yen.Visible = value;
                // Visibility is also the gate for BindData: a hidden box is cleared when loading
                // and written to the entity as false when saving.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「仕訳のある科目のみ出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「仕訳のある科目のみ出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsJournalVisible
        {
            get
            {
                return this.OtherCheckBoxJournal.Visible;
            }
            set
            {
                this.OtherCheckBoxJournal.Visible = value;
                // With all controls visible, this is the fifth visible control (count 4), so it
                // lands in the left column of the third row.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「期末残がある科目のみ出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Description("「期末残がある科目のみ出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsZanVisible
        {
            get
            {
                return this.OtherCheckBoxZan.Visible;
            }
            set
            {
                this.OtherCheckBoxZan.Visible = value;
                // Its column flips whenever an odd number of earlier controls change visibility.
                // For example, hiding only the combo makes it the fifth visible control (count 4),
                // which moves it from the right column to the left.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「対照勘定を出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Description("「対照勘定を出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsContrastVisible
        {
            get
            {
                return this.OtherCheckBoxContrast.Visible;
            }
            set
            {
                this.OtherCheckBoxContrast.Visible = value;
                // The flow panel is AutoSize, so when a repack leaves fewer occupied rows, the
                // panel can shrink in height.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「５期で出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        [Description("「５期で出力する」チェックボックスの表示状態を設定します。")]
        public bool Is5PeriodsVisible
        {
            get
            {
                return this.OtherCheckBox5Periods.Visible;
            }
            set
            {
                this.OtherCheckBox5Periods.Visible = value;
                // Each setter repacks the whole panel. Setting many flags in a row repeats the
                // full pass once per call, and the final arrangement depends only on the last set
                // of visible controls.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「貸借対照表に当期純利益を出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「貸借対照表に当期純利益を出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsCurProfitVisible
        {
            get
            {
                return this.OtherCheckBoxCurProfit.Visible;
            }
            set
            {
                this.OtherCheckBoxCurProfit.Visible = value;
                // With everything visible, OtherCheckBox5Periods has count 10 and this box has
                // count 11, so they share a row with this one on the right.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「貸借対照表の欄外に注記を出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Description("「貸借対照表の欄外に注記を出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsAnnotationVisible
        {
            get
            {
                return this.OtherCheckBoxAnnotation.Visible;
            }
            set
            {
                this.OtherCheckBoxAnnotation.Visible = value;
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「新株予約権を純額で出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「新株予約権を純額で出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsWarrantVisible
        {
            get
            {
                return this.OtherCheckBoxWarrant.Visible;
            }
            set
            {
                this.OtherCheckBoxWarrant.Visible = value;
                // The column follows the panel's control order, not the order of these properties
                // in the class.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「評価・勘定差額などを純額で出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        [Description("「評価・勘定差額などを純額で出力する」チェックボックスの表示状態を設定します。")]
        public bool IsEvaluationVisible
        {
            get
            {
                return this.OtherCheckBoxEvaluation.Visible;
            }
            set
            {
                this.OtherCheckBoxEvaluation.Visible = value;
                // With all controls visible, Evaluation (count 14) and Address (count 15) share a
                // row.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「所在地を出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「所在地を出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsAddressVisible
        {
            get
            {
                return this.OtherCheckBoxAddress.Visible;
            }
            set
            {
                this.OtherCheckBoxAddress.Visible = value;
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「仕訳件数と貸借の合計金額を出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Description("「仕訳件数と貸借の合計金額を出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsJournalCountVisible
        {
            get
            {
                return this.OtherCheckBoxJournalCount.Visible;
            }
            set
            {
                this.OtherCheckBoxJournalCount.Visible = value;
                // With all controls visible, JournalCount (count 16) sits left of the
                // CalcBSPrePeriodAtEndDate box (count 17).
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「前期の貸借対照表を期末日で集計する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「前期の貸借対照表を期末日で集計する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsCalcBSPrePeriodAtEndDateVisible
        {
            get
            {
                return this.OtherCheckBoxCalcBSPrePeriodAtEndDate.Visible;
            }
            set
            {
                this.OtherCheckBoxCalcBSPrePeriodAtEndDate.Visible = value;
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「月次棚卸高を読み替える」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「月次棚卸高を読み替える」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsMonthlyInventoryVisible
        {
            get
            {
                return this.OtherCheckBoxMonthlyInventory.Visible;
            }
            set
            {
                this.OtherCheckBoxMonthlyInventory.Visible = value;
                // With all controls visible, MonthlyInventory takes count 18 on the left and
                // IncludeOtherIncome count 19 on the right.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「相手科目を個別表示する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Description("「相手科目を個別表示する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsSeparatedShokuchiVisible
        {
            get
            {
                return this.OtherCheckBoxSeparatedShokuchi.Visible;
            }
            set
            {
                this.OtherCheckBoxSeparatedShokuchi.Visible = value;
                // With everything visible, this box (count 20) starts the row that
                // OtherCheckBoxShokuchi (count 21) completes.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「諸口の内訳を表示する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「諸口の内訳を表示する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsShokuchiVisible
        {
            get
            {
                return this.OtherCheckBoxShokuchi.Visible;
            }
            set
            {
                this.OtherCheckBoxShokuchi.Visible = value;
                // Whatever position and margin the designer gave this box are replaced by the
                // repack's fixed values as soon as any visibility property is set.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「行ごとに残高を表示する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Description("「行ごとに残高を表示する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsRowZanVisible
        {
            get
            {
                return this.OtherCheckBoxRowZan.Visible;
            }
            set
            {
                this.OtherCheckBoxRowZan.Visible = value;
                // UpdateLayout overwrites the designer's margins and flow breaks, so the
                // designer's placement of this box lasts only until the first repack.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「営業外損益を損益分岐点の計算に含める」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Description("「営業外損益を損益分岐点の計算に含める」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsIncludeOtherIncomeVisible
        {
            get
            {
                return this.OtherCheckBoxIncludeOtherIncome.Visible;
            }
            set
            {
                this.OtherCheckBoxIncludeOtherIncome.Visible = value;
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「自分補助を出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Description("「自分補助を出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsHojoVisible
        {
            get
            {
                return this.OtherCheckBoxHojo.Visible;
            }
            set
            {
                this.OtherCheckBoxHojo.Visible = value;
                // In panel order OtherCheckBoxBu comes just before this box, so with everything
                // visible they share a row, Bu left (count 6) and Hojo right (count 7).
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「自分部門を出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「自分部門を出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsBuVisible
        {
            get
            {
                return this.OtherCheckBoxBu.Visible;
            }
            set
            {
                this.OtherCheckBoxBu.Visible = value;
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「税区分を出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「税区分を出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsOutputTaxClassVisible
        {
            get
            {
                return this.OtherCheckBoxOutputTaxClass.Visible;
            }
            set
            {
                this.OtherCheckBoxOutputTaxClass.Visible = value;
                // With all controls visible, this box (count 8) pairs with OtherCheckBoxContrast
                // (count 9) on one row.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「税区分[00]以外に金額のある科目のみ出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        [Description("「税区分[00]以外に金額のある科目のみ出力する」チェックボックスの表示状態を設定します。")]
        public bool IsAmountExceptTaxClassCode00Visible
        {
            get
            {
                return this.OtherCheckBoxAmountExceptTaxClassCode00.Visible;
            }
            set
            {
                this.OtherCheckBoxAmountExceptTaxClassCode00.Visible = value;
                // This box is 300 pixels wide against 240 for the other checkboxes, so its column
                // decides how far its row reaches.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「金額０の外貨も出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「金額０の外貨も出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool Is0ForeignCurrencyVisible
        {
            get
            {
                return this.OtherCheckBox0ForeignCurrency.Visible;
            }
            set
            {
                this.OtherCheckBox0ForeignCurrency.Visible = value;
                // With all controls visible, this box (count 24) and OtherCheckBoxOutputDifference
                // (count 25) form the second-to-last row.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「差額を出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        [Description("「差額を出力する」チェックボックスの表示状態を設定します。")]
        public bool IsOutputDifferenceVisible
        {
            get
            {
                return this.OtherCheckBoxOutputDifference.Visible;
            }
            set
            {
                this.OtherCheckBoxOutputDifference.Visible = value;
                UpdateLayout();
            }
        }

        /// <summary>
        /// 「最終発生月以降も金額を出力する」チェックボックスの表示状態を取得、設定します。
        /// </summary>
        [Category("ACC")]
        [Description("「最終発生月以降も金額を出力する」チェックボックスの表示状態を設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool IsOutputMoneyLastOccurrenceMonthOnwordVisible
        {
            get
            {
                return this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.Visible;
            }
            set
            {
                this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.Visible = value;
                // This is the last control in the panel. Whenever an even number of visible
                // controls precede it, it ends up alone in the left column of the final row; with
                // all 27 controls visible it has count 26 and does.
                UpdateLayout();
            }
        }

        #endregion

        #endregion

        #region Other

        #region 勘定科目用

        /// <summary>
        /// 税込区分コンボボックスのアイテムコレクションを取得、設定します。
        /// </summary>
        [Browsable(false)]
        public System.Windows.Forms.ComboBox.ObjectCollection InTaxTypeComboBoxItems
        {
            // Returns the live collection, so additions and removals show in the combo at once.
            // Binding maps SelectedIndex to InTaxType by position, so the item order must follow
            // that enum's values.
            get { return this.OtherComboBoxInTaxType.Items; }
        }

        #endregion

        #endregion

        #region Private Methods

        #region EventHandler

        /// <summary>
        /// Shared CheckedChanged handler for all twenty-six checkboxes. It compares the sender with
        /// each field using Equals and forwards the new state with the matching
        /// OtherSettingItemType.
        /// </summary>
        private void OtherCheckes_CheckedChanged(object sender, EventArgs e)
        {
            // Starts as IsInTax. The branch for the matching box below overwrites it.
            var itemType = OtherSettingItemType.IsInTax;
            var chk = sender as TormetoCheckBox;
            // Only TormetoCheckBox senders are handled; any other sender returns without raising
            // the event.
            if (chk == null)
            {
                return;
            }
            if (chk.Equals(this.OtherCheckBoxInTax)) 
            {
                if (this.IsAutoEnable)
                {
                    // With IsAutoEnable on, a change to a disabled OtherCheckBoxInTax returns
                    // here, for example a change made by the binding methods. Neither the combo
                    // nor the subscribers are notified. Enabled also reads false when an ancestor
                    // is disabled.
                    if (!this.OtherCheckBoxInTax.Enabled)
                    {
                        return;
                    }
                    // Copies Checked into the combo's Enabled: checking the box enables the combo,
                    // and unchecking it disables the combo.
                    if (this.OtherCheckBoxInTax.Checked)
                    {
                        this.OtherComboBoxInTaxType.Enabled = true;
                    }
                    else
                    {
                        this.OtherComboBoxInTaxType.Enabled = false;
                    }
                }
                itemType = OtherSettingItemType.IsInTax;
            }
            else if (chk.Equals(this.OtherCheckBoxDelLine))
            {
                itemType = OtherSettingItemType.IsDelLine;
            }
            else if (chk.Equals(this.OtherCheckBox0Yen))
            {
                itemType = OtherSettingItemType.Is0Yen;
            }
            else if (chk.Equals(this.OtherCheckBoxJournal))
            {
                itemType = OtherSettingItemType.IsJournal;
            }
            else if (chk.Equals(this.OtherCheckBoxZan))
            {
                itemType = OtherSettingItemType.IsZan;
            }
            else if (chk.Equals(this.OtherCheckBoxContrast))
            {
                itemType = OtherSettingItemType.IsContrast;
            }
            else if (chk.Equals(this.OtherCheckBox5Periods))
            {
                itemType = OtherSettingItemType.Is5Periods;
            }
            else if (chk.Equals(this.OtherCheckBoxCurProfit))
            {
                itemType = OtherSettingItemType.IsCurProfit;
            }
            else if (chk.Equals(this.OtherCheckBoxAnnotation))
            {
                itemType = OtherSettingItemType.IsAnnotation;
            }
            else if (chk.Equals(this.OtherCheckBoxEvaluation))
            {
                itemType = OtherSettingItemType.IsEvaluation;
            }
            else if (chk.Equals(this.OtherCheckBoxWarrant))
            {
                itemType = OtherSettingItemType.IsWarrant;
            }
            else if (chk.Equals(this.OtherCheckBoxAddress))
            {
                itemType = OtherSettingItemType.IsAddress;
            }
            else if (chk.Equals(this.OtherCheckBoxJournalCount))
            {
                itemType = OtherSettingItemType.IsJournalCount;
            }
            else if (chk.Equals(this.OtherCheckBoxCalcBSPrePeriodAtEndDate))
            {
                itemType = OtherSettingItemType.IsCalcBSPrePeriodAtEndDate;
            }
            else if (chk.Equals(this.OtherCheckBoxMonthlyInventory))
            {
                itemType = OtherSettingItemType.IsMonthlyInventory;
            }
            else if (chk.Equals(this.OtherCheckBoxSeparatedShokuchi))
            {
                itemType = OtherSettingItemType.IsSeparatedShokuchi;
            }
            else if (chk.Equals(this.OtherCheckBoxShokuchi))
            {
                itemType = OtherSettingItemType.IsShokuchi;
            }
            else if (chk.Equals(this.OtherCheckBoxRowZan))
            {
                itemType = OtherSettingItemType.IsRowZan;
            }
            else if (chk.Equals(this.OtherCheckBoxIncludeOtherIncome))
            {
                itemType = OtherSettingItemType.IsIncludeOtherIncome;
            }
            else if (chk.Equals(this.OtherCheckBoxHojo))
            {
                itemType = OtherSettingItemType.IsHojo;
            }
            else if (chk.Equals(this.OtherCheckBoxBu))
            {
                itemType = OtherSettingItemType.IsBu;
            }
            else if (chk.Equals(this.OtherCheckBoxOutputTaxClass))
            {
                itemType = OtherSettingItemType.IsOutputTaxClass;
            }
            else if (chk.Equals(this.OtherCheckBoxAmountExceptTaxClassCode00))
            {
                // The enum member is spelled IsAomuntExceptTaxClassCode00 and is used as written.
                itemType = OtherSettingItemType.IsAomuntExceptTaxClassCode00;
            }
            else if (chk.Equals(this.OtherCheckBox0ForeignCurrency))
            {
                itemType = OtherSettingItemType.Is0ForeignCurrency;
            }
            else if (chk.Equals(this.OtherCheckBoxOutputDifference))
            {
                itemType = OtherSettingItemType.IsOutputDifference;
            }
            else if (chk.Equals(this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword))
            {
                itemType = OtherSettingItemType.IsOutputMoneyLastOccurrenceMonthOnword;
            }

            // Runs only when a handler is attached. The args carry the checkbox's current Checked
            // value and the item type, while the sender passed on is this panel, not the checkbox.
            if (this.OtherSettingItemCheckChangedEvent != null)
            {
                var arg = new OtherSettingItemCheckChangedEventArgs();
                arg.Checked = chk.Checked;
                arg.Item = itemType;
                OtherSettingItemCheckChangedEvent(this, arg);
            }
        }

        /// <summary>
        /// Repacks the flow panel into two columns by counting only visible controls. An even count
        /// puts a control on the left with no break and zero margin. An odd count puts it on the
        /// right with a one-pixel left margin and a flow break, so the next control starts a new
        /// row.
        /// </summary>
        private void UpdateLayout()
        {
            int count = 0;
            // Walks the controls in the order the designer added them, which fixes the reading
            // order of the options.
            foreach (Control ctrl in this.FlowLayoutPanel.Controls)
            {
                // Zero is even, so the first visible control always goes to the left column.
                if (count == 0 || (count % 2) == 0)
                {
                    this.FlowLayoutPanel.SetFlowBreak(ctrl, false);
                    ctrl.Margin = new Padding(0, 0, 0, 0);
                }
                else
                {
                    this.FlowLayoutPanel.SetFlowBreak(ctrl, true);
                    ctrl.Margin = new Padding(1, 0, 0, 0);
                }

                // Hidden controls still receive a break and margin from the current count but do
                // not advance it, so they take no slot. Example: with InTax visible, the combo
                // hidden, and DelLine and 0Yen visible, the counts seen are 0, 1, 1 and 2. InTax
                // and DelLine share the first row, and 0Yen starts the next.
                if (ctrl.Visible)
                {
                    count++;
                }
            }
        }
 
        /// <summary>
        /// Loads the checkmarks and the combo selection from the entity's OtherCondition, clearing
        /// every hidden box.
        /// </summary>
        private void DataBindEntityToControl()
        {
            // Looked up by name on the entity's runtime type. If the type has no such property,
            // the method returns and the controls keep their state.
            var condProp = this.BindingEntity.GetType().GetProperty("OtherCondition");
            if (condProp == null)
            {
                return;
            }
            var valueObj = condProp.GetValue(this.BindingEntity, null);
            // A value that is null or is not an OtherCondition also leaves the controls unchanged.
            var condition = valueObj as OtherCondition;
            if (condition == null)
            {
                return;
            }
            // Each box is loaded only if it is visible and is cleared otherwise. Because Visible
            // also reads false while the panel or a parent is hidden, loading before the panel is
            // shown is put off until the panel becomes visible.
            if (!this.Visible)
            {
                // Nothing is loaded now, not even the combo selection. OnVisibleChanged repeats
                // the whole call later.
                this.entityToControlPending = true;
                return;
            }
            // Also clears a held-back load when the method is called directly while the panel is
            // visible.
            this.entityToControlPending = false;
            // Assigning Checked can raise CheckedChanged, so loading may raise
            // OtherSettingItemCheckChanged for each box whose state changes. With IsAutoEnable
            // set, the OtherCheckBoxInTax assignment below also sets the combo's Enabled state.
            this.OtherCheckBox0Yen.Checked = this.Is0YenVisible ? condition.Is0Yen : false;
            this.OtherCheckBox5Periods.Checked = this.Is5PeriodsVisible ? condition.Is5Periods : false;
            this.OtherCheckBoxAddress.Checked = this.IsAddressVisible ? condition.IsAddress : false;
            this.OtherCheckBoxContrast.Checked = this.IsContrastVisible ? condition.IsContrast : false;
            this.OtherCheckBoxCurProfit.Checked = this.IsCurProfitVisible ? condition.IsCurProfit : false;
            this.OtherCheckBoxAnnotation.Checked = this.IsAnnotationVisible ? condition.IsAnnotation : false;
            this.OtherCheckBoxDelLine.Checked = this.IsDelLineVisible ? condition.IsDelLine : false;
            this.OtherCheckBoxEvaluation.Checked = this.IsEvaluationVisible ? condition.IsEvaluation : false;
            this.OtherCheckBoxInTax.Checked = this.IsInTaxVisible ? condition.IsInTax : false;
            this.OtherCheckBoxJournal.Checked = this.IsJournalVisible ? condition.IsJournal : false;
            // The box's state comes from the entity member named IsJournalCountEnable.
            this.OtherCheckBoxJournalCount.Checked = this.IsJournalCountVisible ? condition.IsJournalCountEnable : false;
            this.OtherCheckBoxWarrant.Checked = this.IsWarrantVisible ? condition.IsWarrant : false;
            this.OtherCheckBoxZan.Checked = this.IsZanVisible ? condition.IsZan : false;
            this.OtherCheckBoxCalcBSPrePeriodAtEndDate.Checked = this.IsCalcBSPrePeriodAtEndDateVisible ? condition.IsCalcBSPrePeriodAtEndDate : false;
            this.OtherCheckBoxMonthlyInventory.Checked = this.IsMonthlyInventoryVisible ? condition.IsMonthlyInventory : false;
            this.OtherCheckBoxSeparatedShokuchi.Checked = this.IsSeparatedShokuchiVisible ? condition.IsSeparatedShokuchi : false;
            this.OtherCheckBoxShokuchi.Checked = this.IsShokuchiVisible ? condition.IsShokuchi : false;
            this.OtherCheckBoxRowZan.Checked = this.IsRowZanVisible ? condition.IsRowZan : false;
            this.OtherCheckBoxIncludeOtherIncome.Checked = this.IsIncludeOtherIncomeVisible ? condition.IsIncludeOtherIncome : false;
            this.OtherCheckBoxHojo.Checked = this.IsHojoVisible ? condition.IsHojo : false;
            this.OtherCheckBoxBu.Checked = this.IsBuVisible ? condition.IsBu : false;
            this.OtherCheckBoxOutputTaxClass.Checked = this.IsOutputTaxClassVisible ? condition.IsOutputTaxClass : false;
            this.OtherCheckBoxAmountExceptTaxClassCode00.Checked = this.IsAmountExceptTaxClassCode00Visible ? condition.IsAmountExceptTaxClassCode00 : false;
            this.OtherCheckBox0ForeignCurrency.Checked = this.Is0ForeignCurrencyVisible ? condition.Is0ForeignCurrency : false;
            this.OtherCheckBoxOutputDifference.Checked = this.IsOutputDifferenceVisible ? condition.IsOutputDifference : false;
            this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.Checked = this.IsOutputMoneyLastOccurrenceMonthOnwordVisible ? condition.IsOutputMoneyLastOccurrenceMonthOnword : false;

            // The enum value is used directly as the list position. With the four designer items,
            // a value of 2 selects the third entry.
            var inTaxIndex = (int)condition.InTaxType;
            if (this.OtherComboBoxInTaxType.Items.Count == 0)
            {
                // An empty list gets no selection.
                this.OtherComboBoxInTaxType.SelectedIndex = -1;
            }
            else if (this.OtherComboBoxInTaxType.Items.Count > inTaxIndex)
            {
                // Example: with four items, an index of 3 selects the last entry.
                this.OtherComboBoxInTaxType.SelectedIndex = inTaxIndex;
            }
            else
            {
                // Any index at or past the end, such as 4 or more with four items, falls back to
                // the first entry instead of leaving the combo without a selection.
                this.OtherComboBoxInTaxType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Follows the same lookup and combo rule as DataBindEntityToControl, with three
        /// differences. Each box is gated by its Enabled state, only fourteen boxes are loaded, and
        /// the load is never held back while the panel is hidden. The other twelve boxes keep their
        /// current Checked value.
        /// </summary>
        private void FDDataBindEntityToControl()
        {
            var condProp = this.BindingEntity.GetType().GetProperty("OtherCondition");
            if (condProp == null)
            {
                return;
            }
            var valueObj = condProp.GetValue(this.BindingEntity, null);
            var condition = valueObj as OtherCondition;
            if (condition == null)
            {
                return;
            }
            // Enabled reads false when the panel or an ancestor is disabled, and then every listed
            // box is cleared.
            this.OtherCheckBox0Yen.Checked = this.Is0YenEnable ? condition.Is0Yen : false;
            this.OtherCheckBoxInTax.Checked = this.IsInTaxEnable ? condition.IsInTax : false;
            this.OtherCheckBoxJournal.Checked = this.IsJournalEnable ? condition.IsJournal : false;
            this.OtherCheckBoxJournalCount.Checked = this.IsJournalCountEnable ? condition.IsJournalCountEnable : false;
            this.OtherCheckBoxZan.Checked = this.IsZanEnable ? condition.IsZan : false;
            this.OtherCheckBoxSeparatedShokuchi.Checked = this.IsSeparatedShokuchiEnable ? condition.IsSeparatedShokuchi : false;
            this.OtherCheckBoxShokuchi.Checked = this.IsShokuchiEnable ? condition.IsShokuchi : false;
            this.OtherCheckBoxRowZan.Checked = this.IsRowZanEnable ? condition.IsRowZan : false;
            this.OtherCheckBoxHojo.Checked = this.IsHojoEnable ? condition.IsHojo : false;
            this.OtherCheckBoxBu.Checked = this.IsBuEnable ? condition.IsBu : false;
            this.OtherCheckBoxOutputTaxClass.Checked = this.IsOutputTaxClassEnable ? condition.IsOutputTaxClass : false;
            this.OtherCheckBox0ForeignCurrency.Checked = this.Is0ForeignCurrencyEnable ? condition.Is0ForeignCurrency : false;
            this.OtherCheckBoxOutputDifference.Checked = this.IsOutputDifferenceEnable ? condition.IsOutputDifference : false;
            this.OtherCheckBoxContrast.Checked = this.IsContrastEnable ? condition.IsContrast : false;


            // The combo selection is set whatever the enabled or visible state of any control.
            var inTaxIndex = (int)condition.InTaxType;
            if (this.OtherComboBoxInTaxType.Items.Count == 0)
            {
                this.OtherComboBoxInTaxType.SelectedIndex = -1;
            }
            else if (this.OtherComboBoxInTaxType.Items.Count > inTaxIndex)
            {
                this.OtherComboBoxInTaxType.SelectedIndex = inTaxIndex;
            }
            else
            {
                this.OtherComboBoxInTaxType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Writes the panel's state back into the OtherCondition object fetched from the entity.
        /// The changes show through BindingEntity without reassigning the property.
        /// </summary>
        private void DataBindControlToEntity()
        {
            var condProp = this.BindingEntity.GetType().GetProperty("OtherCondition");
            if (condProp == null)
            {
                return;
            }
            var condition = condProp.GetValue(this.BindingEntity, null) as OtherCondition;
            // Each hidden box is stored as false even if it was left checked. Visible reads false
            // while the panel itself is hidden, so a call made then stores false for all
            // twenty-six options.
            condition.Is0Yen = this.Is0YenVisible ? this.OtherCheckBox0Yen.Checked : false;
            condition.Is5Periods = this.Is5PeriodsVisible ? this.OtherCheckBox5Periods.Checked : false;
            condition.IsAddress = this.IsAddressVisible ? this.OtherCheckBoxAddress.Checked : false;
            condition.IsContrast = this.IsContrastVisible ? this.OtherCheckBoxContrast.Checked : false;
            condition.IsCurProfit = this.IsCurProfitVisible ? this.OtherCheckBoxCurProfit.Checked : false;
            condition.IsAnnotation = this.IsAnnotationVisible ? this.OtherCheckBoxAnnotation.Checked : false;
            condition.IsDelLine = this.IsDelLineVisible ? this.OtherCheckBoxDelLine.Checked : false;
            condition.IsEvaluation = this.IsEvaluationVisible ? this.OtherCheckBoxEvaluation.Checked : false;
            condition.IsInTax = this.IsInTaxVisible ? this.OtherCheckBoxInTax.Checked : false;
            condition.IsJournal = this.IsJournalVisible ? this.OtherCheckBoxJournal.Checked : false;
            // The JournalCount box's checkmark goes into the member named IsJournalCountEnable.
            condition.IsJournalCountEnable = this.IsJournalCountVisible ? this.OtherCheckBoxJournalCount.Checked : false;
            condition.IsWarrant = this.IsWarrantVisible ? this.OtherCheckBoxWarrant.Checked : false;
            condition.IsZan = this.IsZanVisible ? this.OtherCheckBoxZan.Checked : false;
            // SelectedIndex is cast straight to InTaxType with no visibility gate, so the combo's
            // selection is saved even while the combo is hidden. A combo with no selection gives
            // -1.
            condition.InTaxType = (InTaxType)this.OtherComboBoxInTaxType.SelectedIndex;
            condition.IsCalcBSPrePeriodAtEndDate = this.IsCalcBSPrePeriodAtEndDateVisible ? this.OtherCheckBoxCalcBSPrePeriodAtEndDate.Checked : false;
            condition.IsMonthlyInventory = this.IsMonthlyInventoryVisible ? this.OtherCheckBoxMonthlyInventory.Checked : false;
            condition.IsSeparatedShokuchi = this.IsSeparatedShokuchiVisible ? this.OtherCheckBoxSeparatedShokuchi.Checked : false;
            condition.IsShokuchi = this.IsShokuchiVisible ? this.OtherCheckBoxShokuchi.Checked : false;
            condition.IsRowZan = this.IsRowZanVisible ? this.OtherCheckBoxRowZan.Checked : false;
            condition.IsIncludeOtherIncome = this.IsIncludeOtherIncomeVisible ? this.OtherCheckBoxIncludeOtherIncome.Checked : false;
            condition.IsHojo = this.IsHojoVisible ? this.OtherCheckBoxHojo.Checked : false;
            condition.IsBu = this.IsBuVisible ? this.OtherCheckBoxBu.Checked : false;
            condition.IsOutputTaxClass = this.IsOutputTaxClassVisible ? this.OtherCheckBoxOutputTaxClass.Checked : false;
            condition.IsAmountExceptTaxClassCode00 = this.IsAmountExceptTaxClassCode00Visible ? this.OtherCheckBoxAmountExceptTaxClassCode00.Checked : false;
            condition.Is0ForeignCurrency = this.Is0ForeignCurrencyVisible ? this.OtherCheckBox0ForeignCurrency.Checked : false;
            condition.IsOutputDifference = this.IsOutputDifferenceVisible ? this.OtherCheckBoxOutputDifference.Checked : false;
            condition.IsOutputMoneyLastOccurrenceMonthOnword = this.IsOutputMoneyLastOccurrenceMonthOnwordVisible ? this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.Checked : false;
        }

        /// <summary>
        /// Mirrors FDDataBindEntityToControl. Only the fourteen enabled-gated options and InTaxType
        /// are written; the other members of OtherCondition keep the values they had.
        /// </summary>
        private void FDDataBindControlToEntity()
        {
            var condProp = this.BindingEntity.GetType().GetProperty("OtherCondition");
            if (condProp == null)
            {
                return;
            }
            var condition = condProp.GetValue(this.BindingEntity, null) as OtherCondition;
            // A disabled box is stored as false whatever its checkmark shows.
            condition.Is0Yen = this.Is0YenEnable ? this.OtherCheckBox0Yen.Checked : false;
            condition.IsInTax = this.IsInTaxEnable ? this.OtherCheckBoxInTax.Checked : false;
            condition.IsJournal = this.IsJournalEnable ? this.OtherCheckBoxJournal.Checked : false;
            condition.IsJournalCountEnable = this.IsJournalCountEnable ? this.OtherCheckBoxJournalCount.Checked : false;
            condition.IsZan = this.IsZanEnable ? this.OtherCheckBoxZan.Checked : false;
            // As in the non-FD path, the combo index is saved without any gate.
            condition.InTaxType = (InTaxType)this.OtherComboBoxInTaxType.SelectedIndex;
            condition.IsSeparatedShokuchi = this.IsSeparatedShokuchiEnable ? this.OtherCheckBoxSeparatedShokuchi.Checked : false;
            condition.IsShokuchi = this.IsShokuchiEnable ? this.OtherCheckBoxShokuchi.Checked : false;
            condition.IsRowZan = this.IsRowZanEnable ? this.OtherCheckBoxRowZan.Checked : false;
            condition.IsHojo = this.IsHojoEnable ? this.OtherCheckBoxHojo.Checked : false;
            condition.IsBu = this.IsBuEnable ? this.OtherCheckBoxBu.Checked : false;
            condition.IsOutputTaxClass = this.IsOutputTaxClassEnable ? this.OtherCheckBoxOutputTaxClass.Checked : false;
            condition.Is0ForeignCurrency = this.Is0ForeignCurrencyEnable ? this.OtherCheckBox0ForeignCurrency.Checked : false;
            condition.IsOutputDifference = this.IsOutputDifferenceEnable ? this.OtherCheckBoxOutputDifference.Checked : false;
            condition.IsContrast = this.IsContrastEnable ? this.OtherCheckBoxContrast.Checked : false;
        }
        #endregion

        #endregion
    }

}
