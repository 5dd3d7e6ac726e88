/*
 * Lets the user pick one master record of the kind set by CodeSetType, by typing its code or
 * through a reference dialog, and moves the chosen ID to and from a bound entity by reflection. An
 * entity-to-control bind reads the entity's ConditionData, builds the filtered choice list m_Items
 * and selects the item whose ID the entity holds; the reverse bind writes the selected ID back.
 * Typed codes are resolved in the validating handler and the dialog picks from the same m_Items;
 * both end in SelectItem, which shows code and name and raises SelectedDataChanged. ReloadItems
 * does nothing until that first bind has stored the ConditionData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.CodeSet
{
    /// <summary>
    /// マスタのコードセット WinForm部品です。CodeSetType のマスタをコードまたは参照ウィンドウで選択します。
    /// <para>IAccDataBinding インタフェースで、BindingEntity の ConditionData から選択肢を取り、
    /// マスタの種類に応じたプロパティ（Kmk、Hojo、BuCondition、Tax など）と ID をやりとりします。</para>
    /// </summary>
    [DefaultEvent("SelectedDataChanged")]
    public partial class AccCodeSet : TormetoCodeSet, IAccDataBinding, IReferableControl
    {
        /// <summary>コンディションデータへのリファレンス</summary>
        private ConditionData m_ConditionData;

        /// <summary>選択肢（述語・絞り込みを適用済み）</summary>
        private List<object> m_Items = new List<object>();

        /// <summary>選択中のマスタ</summary>
        private object m_SelectedData;

        /// <summary>
        /// Backs Locked; the setter also drives ReadOnly and the refer button, so set Locked rather
        /// than this field.
        /// </summary>
        private bool m_Locked;

        /// <summary>
        /// AccCodeSet クラスのコンストラクタです。
        /// </summary>
        public AccCodeSet()
        {
            // These assignments match the DefaultValue attributes on the properties, so values
            // equal to those defaults, which the designer does not serialize, are still in effect.
            this.CodeSetType = CodeSetTypeEnum.Kmk;
            this.SituationType = SituationType.MainForm;
            this.AllowNoSpecify = true;
            this.UnspecifiedItemName = string.Empty;
            this.CodeSetItemName = string.Empty;
            this.TaxFilterMode = true;
            this.CanMoveFocus = true;
            // Without this subscription a typed code would never be resolved to a choice, and
            // m_SelectedData would change only through binding or the dialog.
            this.CodeTextValidating2 += this.AccCodeSet_CodeTextValidating2;
        }

        #region IAccDataBinding

        /// <summary>データバインディングの対象オブジェクト</summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public object BindingEntity { get; set; }

        /// <summary>
        /// データバインディングのやりとりを行います。
        /// </summary>
        public void BindData(DataBindingDirection direction = DataBindingDirection.EntityToControl)
        {
            // With no entity there is nothing to read or write, so the control keeps its current
            // choices and selection.
            if (this.BindingEntity == null)
            {
                return;
            }
            switch (direction)
            {
                case DataBindingDirection.EntityToControl:
                    this.DataBindEntityToControl();
                    break;

                case DataBindingDirection.ControlToEntity:
                    this.DataBindControlToEntity();
                    break;
            }
        }

        /// <summary>選んだデータの ID（なければ 0）</summary>
        [Browsable(false)]
        public int Id
        {
            // Reads through SelectedData, so it also reflects a typed code not yet validated,
            // while DataBindControlToEntity writes only the confirmed m_SelectedData. GetId yields
            // 0 when the item has no Id property, because Convert.ToInt32 turns null into 0.
            get { return this.SelectedData == null ? 0 : GetId(this.SelectedData); }
        }

        #endregion

        #region IReferableControl

        /// <summary>「参照」を行えるか（フォーカスがこのコントロール内にあり、使用可能なとき）</summary>
        public bool CanRefer
        {
            // Locked is checked here as well as in OnClickReferButton, so callers that test
            // CanRefer first see false for a locked control.
            get { return this.ContainsFocus && this.Enabled && !this.Locked; }
        }

        /// <summary>「参照」操作を行います。</summary>
        public void PerformRefer()
        {
            // Goes through the same override as a button click, so the Enabled and Locked guards
            // and SelfShowRefDialog apply to it too.
            this.OnClickReferButton();
        }

        #endregion

        #region プロパティ

        /// <summary>コードセットのマスタの種類</summary>
        [DefaultValue(CodeSetTypeEnum.Kmk), Category("ACC")]
        public CodeSetTypeEnum CodeSetType { get; set; }

        /// <summary>コードセットがセットされるダイアログ、状態（バインドするプロパティ名を決める）</summary>
        [DefaultValue(SituationType.MainForm), Category("ACC")]
        public SituationType SituationType { get; set; }

        /// <summary>マスタを指定しないことを許可するか</summary>
        [DefaultValue(true), Category("ACC")]
        public bool AllowNoSpecify { get; set; }

        /// <summary>指定なしのときに名称欄に表示する文字列</summary>
        [DefaultValue(""), Category("ACC")]
        public string UnspecifiedItemName
        {
            get { return this.NameTextWithEmptyCode; }
            // Null is stored as empty so the name box shown for no selection never receives null.
            set { this.NameTextWithEmptyCode = value ?? string.Empty; }
        }

        /// <summary>メッセージに使う項目名（空のときはマスタ名）</summary>
        [DefaultValue(""), Category("ACC")]
        public string CodeSetItemName { get; set; }

        /// <summary>バインド時に見出しをマスタ名にするか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool AutoLabelText { get; set; }

        /// <summary>エンティティの値で選べないとき、選択肢がひとつだけならそれを選ぶか</summary>
        public bool AutoSelectData { get; set; }

        /// <summary>コードを入力してフォーカスが移るたびにチェックを行うか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool IsValidateAlways { get; set; }

        /// <summary>IsValidateAlways のチェックで違反したときもフォーカス移動できるか</summary>
        [DefaultValue(true), Category("ACC")]
        public bool CanMoveFocus { get; set; }

        /// <summary>税区分を表示対象（DisplayMode）のものに絞るか</summary>
        [DefaultValue(true), Category("ACC")]
        public bool TaxFilterMode { get; set; }

        /// <summary>部門グループも選択できるか（CodeSetType が Bu のとき）</summary>
        [DefaultValue(false), Category("ACC")]
        public bool IsBuGroup { get; set; }

        /// <summary>補助科目を BEHojoSimple で扱うか（CodeSetType が Hojo のとき）</summary>
        [DefaultValue(false), Category("ACC")]
        public bool IsHojoSimpleMode { get; set; }

        /// <summary>共通補助科目を扱うか（IsHojoSimpleMode が true のときのみ有効）</summary>
        [DefaultValue(false), Category("ACC")]
        public bool IsCommonHojoMode { get; set; }

        /// <summary>補助科目を絞り込む勘定科目</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BEKmk FilterKmk { get; set; }

        /// <summary>補助科目を勘定科目で絞り込まないか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool NotUseFilterKmk { get; set; }

        /// <summary>選択肢とする勘定科目の条件</summary>
        [Browsable(false)]
        public Predicate<BEKmk> PredicateKmk { get; set; }

        /// <summary>選択肢とする会計区分の条件</summary>
        [Browsable(false)]
        public Predicate<BEMgr> PredicateMgr { get; set; }

        /// <summary>小科目を絞り込む中科目（CodeSetType が Sho のとき）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BEHojoSimple FilterHojo { get; set; }

        /// <summary>参照ボタンでは ClickReferButton だけを発生させ、参照ウィンドウは呼び出し側が出すか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool SelfShowRefDialog { get; set; }

        /// <summary>選択肢とする部門の条件</summary>
        [Browsable(false)]
        public Predicate<BEBu> PredicateBu { get; set; }

        /// <summary>選択肢とするキャッシュ・フロー計算項目の条件</summary>
        [Browsable(false)]
        public Predicate<BECashFlowItem> PredicateCashFlowItem { get; set; }

        /// <summary>選択肢とする資金繰り項目の条件</summary>
        [Browsable(false)]
        public Predicate<BEFinancingItem> PredicateFinancingItem { get; set; }

        /// <summary>
        /// 自前のチェック処理。null 以外のとき、CheckItem は AllowNoSpecify に関わらずこれを呼び出します。
        /// </summary>
        [Browsable(false)]
        public Func<bool> SelfCheckItemFunc { get; set; }

        /// <summary>入力と参照を禁止するか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool Locked
        {
            get { return this.m_Locked; }
            set
            {
                this.m_Locked = value;
                // ReadOnly blocks typing and the disabled button blocks clicks; OnClickReferButton
                // checks Locked again so PerformRefer is blocked as well.
                this.ReadOnly = value;
                this.ReferButton.Enabled = !value;
            }
        }

        /// <summary>
        /// 選択中のマスタ（部門は BEBuEx、会計区分は BEMgrEx）。未選択のときは null。
        /// 入力したコードをまだ確定していない（フォーカスが移る前の）ときは、そのコードの選択肢です。
        /// </summary>
        [Browsable(false)]
        public object SelectedData
        {
            // When no choice is confirmed but a code is typed, the code is looked up on every
            // read; for example after typing a valid code but before focus leaves, this returns
            // that item although m_SelectedData is still null. A typed code that matches nothing
            // yields null.
            get { return this.m_SelectedData == null && !string.IsNullOrEmpty(this.CodeText) ? this.FindByCode(this.CodeText) : this.m_SelectedData; }
        }

        #endregion

        /// <summary>選択中のマスタが変わったときに発生します。</summary>
        [Category("ACC")]
        public event EventHandler SelectedDataChanged;

        #region public メソッド

        /// <summary>
        /// ID（部門でグループのときは isGroup を true）で選択肢を探して選択します。0 または見つからないときは未選択にします。
        /// </summary>
        public void SetSelectedData(int id, bool isGroup)
        {
            // FindById returns null for id 0 or when no choice matches both the ID and the group
            // flag, and SelectItem(null) then clears the selection.
            this.SelectItem(this.FindById(id, isGroup));
        }

        /// <summary>
        /// 指定したマスタと同じ ID の選択肢を選択します。null のときは未選択にします。
        /// </summary>
        public void SetSelectedData(object entity, bool isGroup)
        {
            // For the wrapper types the group flag comes from the wrapper itself and the isGroup
            // argument is ignored; for a department group the ID is taken from BuGroupEntity, not
            // BuEntity.
            BEBuEx buEx = entity as BEBuEx;
            if (buEx != null)
            {
                bool group = buEx.EntityType == EntityType.BuGroup;
                this.SetSelectedData(group ? buEx.BuGroupEntity.Id : buEx.BuEntity.Id, group);
                return;
            }
            BEMgrEx mgrEx = entity as BEMgrEx;
            if (mgrEx != null)
            {
                // GetId unwraps the BEMgrEx and reads the Id of its Target.
                this.SetSelectedData(GetId(mgrEx), mgrEx.Target is BEMgrGroup);
                return;
            }
            // Any other entity is matched by its reflected Id with the caller's isGroup; a null
            // entity becomes id 0, which clears the selection.
            this.SetSelectedData(entity == null ? 0 : GetId(entity), isGroup);
        }

        /// <summary>
        /// 入力されたコードが存在し、指定の必要があれば指定されていることをチェックします。
        /// </summary>
        public bool CheckItem(bool showMessageBox)
        {
            // The custom check replaces every rule below, including the pass for a disabled or
            // hidden control, and receives no showMessageBox flag, so it decides itself whether to
            // show anything.
            if (this.SelfCheckItemFunc != null)
            {
                return this.SelfCheckItemFunc();
            }
            // A disabled or hidden control always passes, so a form-level check does not stop on a
            // field the user cannot edit.
            if (!this.Enabled || !this.Visible)
            {
                return true;
            }
            string message = null;
            // Uses the confirmed m_SelectedData, not the pending lookup in SelectedData, so a code
            // counts as existing only after validation has resolved it. A nonexistent code is
            // reported before a missing one; AllowNoSpecify only matters when the code box is
            // empty.
            if (!string.IsNullOrEmpty(this.CodeText) && this.m_SelectedData == null)
            {
                message = string.Format("{0}コード「{1}」は存在しません。", this.ItemName, this.CodeText);
            }
            else if (this.m_SelectedData == null && !this.AllowNoSpecify)
            {
                message = string.Format("{0}が指定されていません。", this.ItemName);
            }
            if (message == null)
            {
                return true;
            }
            if (showMessageBox)
            {
                // The caption falls back to ProgramName when MessageCaption is empty.
                TormetoMessageBox.ShowInformation(this, message, string.IsNullOrEmpty(this.MessageCaption) ? this.ProgramName : this.MessageCaption);
            }
            return false;
        }

        /// <summary>選択肢の数（絞り込み後）</summary>
        internal int ItemCount
        {
            get { return this.m_Items.Count; }
        }

        /// <summary>選択肢がひとつだけのとき、それを選択します。</summary>
        internal bool SelectSingleItem()
        {
            // With zero or several choices nothing is selected and the current selection is left
            // as it is.
            if (this.m_Items.Count != 1)
            {
                return false;
            }
            this.SelectItem(this.m_Items[0]);
            return true;
        }

        /// <summary>
        /// 絞り込み（FilterKmk、FilterHojo、述語）を変えたあと選択肢を作り直します。選択中のものが選択肢から外れたときは未選択にします。
        /// </summary>
        internal void ReloadItems()
        {
            // Before the first entity-to-control bind there is no ConditionData, so there is
            // nothing to rebuild from.
            if (this.m_ConditionData == null)
            {
                return;
            }
            // The rebuilt list holds new BEBuEx and BEMgrEx wrappers, so the old selection is
            // looked up again by ID and group flag; if the new filters drop it, FindById returns
            // null and the selection is cleared with SelectedDataChanged raised. With no selection
            // the typed code text is left untouched.
            this.m_Items = this.CreateItems(this.m_ConditionData);
            if (this.m_SelectedData != null)
            {
                this.SelectItem(this.FindById(GetId(this.m_SelectedData), IsGroup(this.m_SelectedData)));
            }
        }

        #endregion

        #region 選択肢と選択

        /// <summary>メッセージと見出しに使う項目名</summary>
        private string ItemName
        {
            get
            {
                // A non-empty CodeSetItemName overrides the built-in master names in both the
                // messages and the automatic label.
                if (!string.IsNullOrEmpty(this.CodeSetItemName))
                {
                    return this.CodeSetItemName;
                }
                switch (this.CodeSetType)
                {
                    case CodeSetTypeEnum.Kmk: return "勘定科目";
                    case CodeSetTypeEnum.Hojo: return "補助科目";
                    case CodeSetTypeEnum.Bu: return "部門";
                    case CodeSetTypeEnum.Tax: return "税区分";
                    case CodeSetTypeEnum.Auto: return "自動仕訳";
                    case CodeSetTypeEnum.AllocationPattern: return "配賦パターン";
                    case CodeSetTypeEnum.BankAccount: return "会社口座";
                    case CodeSetTypeEnum.ForeignCurrency: return "外貨";
                    case CodeSetTypeEnum.BuGroup: return "部門グループ";
                    case CodeSetTypeEnum.AllocationBasis: return "配賦基準";
                    case CodeSetTypeEnum.CashFlowItem: return "キャッシュ・フロー計算項目";
                    case CodeSetTypeEnum.FinancingItem: return "資金繰り項目";
                    // The name of this master comes from TermTool instead of a fixed literal.
                    case CodeSetTypeEnum.Mgr: return TermTool.会計区分;
                    case CodeSetTypeEnum.Cyu: return "中科目";
                    case CodeSetTypeEnum.Sho: return "小科目";
                }
                // Types without a case get an empty name, so messages then start directly with the
                // code text.
                return string.Empty;
            }
        }

        /// <summary>ConditionData から CodeSetType の選択肢を作ります。</summary>
        private List<object> CreateItems(ConditionData data)
        {
            List<object> items = new List<object>();
            switch (this.CodeSetType)
            {
                case CodeSetTypeEnum.Kmk:
                    // A null predicate admits every record; the same rule holds for the
                    // department, accounting-section, cash-flow and financing predicates.
                    data.KmkList.ForEach(kmk => { if (this.PredicateKmk == null || this.PredicateKmk(kmk)) items.Add(kmk); });
                    break;
                case CodeSetTypeEnum.Hojo:
                    // The FilterKmk filter applies only when FilterKmk is set and NotUseFilterKmk
                    // is false; otherwise records with any KmkId are offered.
                    bool filter = !this.NotUseFilterKmk && this.FilterKmk != null;
                    if (this.IsHojoSimpleMode)
                    {
                        // IsCommonHojoMode picks CommonHojoSimpleList only in this simple mode;
                        // the non-simple branch always reads HojoList.
                        List<BEHojoSimple> list = this.IsCommonHojoMode ? data.CommonHojoSimpleList : data.HojoSimpleList;
                        // Records of HojoType.Sho are excluded here, as in the non-simple branch
                        // below.
                        list.ForEach(hojo => { if ((!filter || hojo.KmkId == this.FilterKmk.Id) && hojo.HojoType != HojoType.Sho) items.Add(hojo); });
                    }
                    else
                    {
                        // 小科目は補助・中科目の欄には出さない（CodeSetType が Sho の欄で選ぶ）
                        data.HojoList.ForEach(hojo => { if ((!filter || hojo.KmkId == this.FilterKmk.Id) && hojo.HojoType != HojoType.Sho) items.Add(hojo); });
                    }
                    break;
                case CodeSetTypeEnum.Cyu:
                case CodeSetTypeEnum.Sho:
                    // 中科目は科目の、小科目は中科目の下のものに絞る
                    HojoType hojoType = this.CodeSetType == CodeSetTypeEnum.Cyu ? HojoType.Cyu : HojoType.Sho;
                    // Both modes end in a BEHojoSimple list so one filter serves Cyu and Sho;
                    // neither kind takes a predicate.
                    List<BEHojoSimple> hojoList = this.IsHojoSimpleMode
                        ? data.HojoSimpleList : data.HojoList.ConvertAll(hojo => (BEHojoSimple)hojo);
                    hojoList.ForEach(hojo =>
                    {
                        if (hojo.HojoType != hojoType)
                        {
                            return;
                        }
                        // Cyu records follow the same FilterKmk and NotUseFilterKmk rule as Hojo.
                        if (hojoType == HojoType.Cyu && !this.NotUseFilterKmk && this.FilterKmk != null && hojo.KmkId != this.FilterKmk.Id)
                        {
                            return;
                        }
                        // Sho records are filtered by FilterHojo instead, which NotUseFilterKmk
                        // does not affect; for example with a FilterHojo whose Id is 12, only Sho
                        // records with CyuId 12 remain. A null FilterHojo admits all Sho records.
                        if (hojoType == HojoType.Sho && this.FilterHojo != null && hojo.CyuId != this.FilterHojo.Id)
                        {
                            return;
                        }
                        items.Add(hojo);
                    });
                    break;
                case CodeSetTypeEnum.Mgr:
                    // Each call wraps every record in a new BEMgrEx, so choices from two builds
                    // are never the same instance; SelectItem and FindById compare by ID instead.
                    data.MgrList.ForEach(mgr => { if (this.PredicateMgr == null || this.PredicateMgr(mgr)) items.Add(new BEMgrEx() { Target = mgr }); });
                    break;
                case CodeSetTypeEnum.Bu:
                    data.BuList.ForEach(bu =>
                    {
                        // PredicateBu and the FilterMgr check both apply only to departments, not
                        // to groups.
                        if ((this.PredicateBu == null || this.PredicateBu(bu)) && this.MatchesFilterMgr(bu))
                        {
                            items.Add(new BEBuEx() { BuEntity = bu, EntityType = EntityType.Bu });
                        }
                    });
                    if (this.IsBuGroup)
                    {
                        // Groups are added after the departments, unfiltered, and only when
                        // IsBuGroup is set; they share the list with departments and are told
                        // apart by EntityType.
                        data.BuGroupList.ForEach(group => items.Add(new BEBuEx() { BuGroupEntity = group, EntityType = EntityType.BuGroup }));
                    }
                    break;
                case CodeSetTypeEnum.Tax:
                    // With TaxFilterMode true only records whose DisplayMode is set are offered;
                    // false offers all.
                    data.TaxClassList.ForEach(tax => { if (!this.TaxFilterMode || tax.DisplayMode) items.Add(tax); });
                    break;
                case CodeSetTypeEnum.Auto:
                    // These kinds take every record from their list without any filter.
                    items.AddRange(data.AutoList);
                    break;
                case CodeSetTypeEnum.AllocationPattern:
                    items.AddRange(data.AllocationPatternList);
                    break;
                case CodeSetTypeEnum.BankAccount:
                    items.AddRange(data.BankAccountList);
                    break;
                case CodeSetTypeEnum.ForeignCurrency:
                    items.AddRange(data.ForeignCurrencyList);
                    break;
                case CodeSetTypeEnum.BuGroup:
                    items.AddRange(data.BuGroupList);
                    break;
                case CodeSetTypeEnum.AllocationBasis:
                    items.AddRange(data.AllocationBasisList);
                    break;
                case CodeSetTypeEnum.CashFlowItem:
                    data.CashFlowItemList.ForEach(item => { if (this.PredicateCashFlowItem == null || this.PredicateCashFlowItem(item)) items.Add(item); });
                    break;
                case CodeSetTypeEnum.FinancingItem:
                    data.FinancingItemList.ForEach(item => { if (this.PredicateFinancingItem == null || this.PredicateFinancingItem(item)) items.Add(item); });
                    break;
            }
            // A CodeSetType with no case above yields an empty list, which makes the refer button
            // show its no-data message.
            return items;
        }

        /// <summary>マスタの値を読みます（部門は BEBuEx の種類に応じた方、会計区分は BEMgrEx の Target）。</summary>
        private static object GetMember(object entity, string name)
        {
            // The wrappers are unwrapped first, so Id, Code and Name are read from the underlying
            // department, group or Target record. The entity must not be null, since GetType is
            // called on it.
            BEBuEx buEx = entity as BEBuEx;
            if (buEx != null)
            {
                entity = buEx.EntityType == EntityType.BuGroup ? (object)buEx.BuGroupEntity : buEx.BuEntity;
            }
            BEMgrEx mgrEx = entity as BEMgrEx;
            if (mgrEx != null)
            {
                entity = mgrEx.Target;
            }
            PropertyInfo info = entity.GetType().GetProperty(name);
            // A missing property gives null, which GetId turns into 0 and GetCode and GetName into
            // an empty string through Convert.
            return info == null ? null : info.GetValue(entity, null);
        }

        /// <summary>
        /// Reads Id by reflection; throughout this class 0 stands for no record.
        /// </summary>
        private static int GetId(object entity)
        {
            return Convert.ToInt32(GetMember(entity, "Id"));
        }

        private static string GetCode(object entity)
        {
            return Convert.ToString(GetMember(entity, "Code"));
        }

        private static string GetName(object entity)
        {
            return Convert.ToString(GetMember(entity, "Name"));
        }

        /// <summary>
        /// True only for a department-group wrapper or a BEMgrEx wrapping a BEMgrGroup; a plain
        /// BEBuGroup choice of CodeSetType BuGroup counts as not a group, which is why plain-ID
        /// bindings look such choices up with isGroup false.
        /// </summary>
        private static bool IsGroup(object entity)
        {
            BEBuEx buEx = entity as BEBuEx;
            BEMgrEx mgrEx = entity as BEMgrEx;
            return (buEx != null && buEx.EntityType == EntityType.BuGroup) || (mgrEx != null && mgrEx.Target is BEMgrGroup);
        }

        private object FindById(int id, bool isGroup)
        {
            // Id 0 is the empty value, so it never matches a choice even if one had that Id.
            if (id == 0)
            {
                return null;
            }
            // Both ID and group flag must match because departments and department groups share
            // one list and may share IDs; for example department 5 and group 5 are found by
            // passing false and true respectively. The first match wins.
            return this.m_Items.Find(item => GetId(item) == id && IsGroup(item) == isGroup);
        }

        /// <summary>
        /// コードで選択肢を探します。照合順序が大文字小文字を区別するときに見つからなければ、区別せずに探します。
        /// </summary>
        private object FindByCode(string code)
        {
            // The collation comes from the client process's call receiver; without a client
            // process matching is case-insensitive.
            DatabaseCollationType collation = this.ClientProcess != null
                ? this.ClientProcess.CallReceiver.Collation : DatabaseCollationType.ThenNoCase;
            object found = this.m_Items.Find(item => StringTool.Equals(GetCode(item), code, collation));
            // A case-sensitive database gets a second, case-insensitive pass, so typing a01 still
            // finds a choice coded A01 when no exact match exists; under the case-insensitive
            // collation the first pass already does this.
            if (found == null && collation == DatabaseCollationType.ThenCase)
            {
                found = this.m_Items.Find(item => StringTool.Equals(GetCode(item), code, DatabaseCollationType.ThenNoCase));
            }
            return found;
        }

        /// <summary>選択を変え、コードと名称を表示し、変わったときは SelectedDataChanged を発生させます。</summary>
        private void SelectItem(object item)
        {
            // 選択肢は作り直すと別のインスタンス（BEBuEx、BEMgrEx）になるため、種類と ID で比べる
            bool changed = item == null || this.m_SelectedData == null
                ? !object.Equals(item, this.m_SelectedData)
                : item.GetType() != this.m_SelectedData.GetType() || GetId(item) != GetId(this.m_SelectedData) || IsGroup(item) != IsGroup(this.m_SelectedData);
            // The code and name are rewritten even when nothing changed, so the display always
            // matches the stored selection.
            this.m_SelectedData = item;
            if (item == null)
            {
                this.CodeText = string.Empty;
                // For no selection the name box shows UnspecifiedItemName.
                this.NameText = this.NameTextWithEmptyCode;
            }
            else
            {
                this.CodeText = GetCode(item);
                this.NameText = GetName(item);
            }
            // The event fires after the code and name are set, so handlers already see the new
            // display.
            if (changed && this.SelectedDataChanged != null)
            {
                this.SelectedDataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>入力されたコードを確定するときに選択肢を引き当てます。</summary>
        private void AccCodeSet_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            string code = this.CodeText;
            if (string.IsNullOrEmpty(code))
            {
                // An empty code clears the selection and shows the unspecified name.
                this.SelectItem(null);
            }
            else
            {
                object found = this.FindByCode(code);
                if (found != null)
                {
                    this.SelectItem(found);
                }
                else
                {
                    // 存在しないコードは入力のまま残し、選択を外す
                    bool changed = this.m_SelectedData != null;
                    // The name box is cleared to empty, not to UnspecifiedItemName, and the event
                    // fires only when a selection existed before.
                    this.m_SelectedData = null;
                    this.NameText = string.Empty;
                    if (changed && this.SelectedDataChanged != null)
                    {
                        this.SelectedDataChanged(this, EventArgs.Empty);
                    }
                }
            }
            // With IsValidateAlways the check runs with a message box on every validation; the
            // validation is cancelled only when CanMoveFocus is false, so by default the user is
            // warned but may leave the field.
            if (this.IsValidateAlways && !this.CheckItem(true) && !this.CanMoveFocus)
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region 参照ウィンドウ

        /// <summary>
        /// 参照ボタンが押されたときに、参照ウィンドウで選択させます。
        /// </summary>
        protected override void OnClickReferButton()
        {
            // Same guard as CanRefer minus the focus test, so a locked or disabled control ignores
            // both clicks and PerformRefer.
            if (!this.Enabled || this.Locked)
            {
                return;
            }
            // The base call runs in both modes; with SelfShowRefDialog the method stops right
            // after it and the caller shows its own dialog.
            base.OnClickReferButton();
            if (this.SelfShowRefDialog)
            {
                return;
            }
            if (this.m_Items.Count == 0)
            {
                // Unlike CheckItem, this message uses MessageCaption with no ProgramName fallback.
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.MessageCaption);
                return;
            }
            object selected = null;
            switch (this.CodeSetType)
            {
                // Each type argument must be the runtime type of the items CreateItems built for
                // that kind, such as BEBuEx for Bu and BEMgrEx for Mgr, because ShowRefDialog
                // casts every item to it.
                case CodeSetTypeEnum.Kmk: selected = this.ShowRefDialog<BEKmk>(); break;
                case CodeSetTypeEnum.Hojo:
                    selected = this.IsHojoSimpleMode ? (object)this.ShowRefDialog<BEHojoSimple>() : this.ShowRefDialog<BEHojo>();
                    break;
                case CodeSetTypeEnum.Bu: selected = this.ShowRefDialog<BEBuEx>(); break;
                case CodeSetTypeEnum.Tax: selected = this.ShowRefDialog<BETaxClass>(); break;
                case CodeSetTypeEnum.Auto: selected = this.ShowRefDialog<BEAuto>(); break;
                case CodeSetTypeEnum.AllocationPattern: selected = this.ShowRefDialog<BEAllocationPattern>(); break;
                case CodeSetTypeEnum.BankAccount: selected = this.ShowRefDialog<BEBankAccount>(); break;
                case CodeSetTypeEnum.ForeignCurrency: selected = this.ShowRefDialog<BEForeignCurrency>(); break;
                case CodeSetTypeEnum.BuGroup: selected = this.ShowRefDialog<BEBuGroup>(); break;
                case CodeSetTypeEnum.AllocationBasis: selected = this.ShowRefDialog<BEAllocationBasis>(); break;
                case CodeSetTypeEnum.CashFlowItem: selected = this.ShowRefDialog<BECashFlowItem>(); break;
                case CodeSetTypeEnum.FinancingItem: selected = this.ShowRefDialog<BEFinancingItem>(); break;
                case CodeSetTypeEnum.Mgr: selected = this.ShowRefDialog<BEMgrEx>(); break;
                case CodeSetTypeEnum.Cyu:
                case CodeSetTypeEnum.Sho:
                    selected = this.IsHojoSimpleMode ? (object)this.ShowRefDialog<BEHojoSimple>() : this.ShowRefDialog<BEHojo>();
                    break;
            }
            // A cancelled dialog returns null and leaves the selection unchanged; focus goes back
            // to the code box either way.
            if (selected != null)
            {
                this.SelectItem(selected);
            }
            this.CodeTextBox.Focus();
        }

        /// <summary>選択肢を参照ウィンドウに表示し、選ばれた項目を返します（取り消しは null）。</summary>
        private T ShowRefDialog<T>() where T : BusinessEntityBase, new()
        {
            using (AccRefDialog<T> dialog = new AccRefDialog<T>(this.ClientProcess))
            {
                // Every item is cast to T, so an item of another type throws InvalidCastException
                // here.
                this.m_Items.ForEach(item => dialog.Items.Add((T)item));
                // The current selection is preselected only when it is a T; otherwise the dialog
                // starts with none.
                dialog.SelectedItem = this.m_SelectedData as T;
                dialog.StartPosition = FormStartPosition.Manual;
                dialog.AutoStartPosition = false;
                // Manual placement at the refer button's popup location replaces the dialog's own
                // start position.
                dialog.Location = ClTool.GetPopupLocation(this.ReferButton);
                // Any result other than OK counts as cancel.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return null;
                }
                return dialog.SelectedItem;
            }
        }

        #endregion

        #region データバインド

        /// <summary>BindingEntity 上で、選択した ID を持つプロパティの名前を返します。</summary>
        private string GetIdPropertyName()
        {
            switch (this.CodeSetType)
            {
                case CodeSetTypeEnum.Kmk:
                case CodeSetTypeEnum.Hojo:
                case CodeSetTypeEnum.Cyu:
                case CodeSetTypeEnum.Sho:
                    // 中科目は補助科目と同じ欄に持つ
                    string name = this.CodeSetType == CodeSetTypeEnum.Kmk ? "Kmk" : this.CodeSetType == CodeSetTypeEnum.Sho ? "Sho" : "Hojo";
                    // The suffix picks among parallel properties on report entities; for example
                    // Hojo and Cyu under Reports or SpecialInput bind to Hojo1, under ReportsKmkTo
                    // to Hojo2, and in other situations to Hojo.
                    if (this.SituationType == SituationType.Reports || this.SituationType == SituationType.SpecialInput)
                    {
                        return name + "1";
                    }
                    if (this.SituationType == SituationType.ReportsKmkTo)
                    {
                        return name + "2";
                    }
                    return name;
                case CodeSetTypeEnum.Bu:
                    // Departments and accounting sections bind to condition objects that carry a
                    // group flag, not to a plain int.
                    return "BuCondition";
                case CodeSetTypeEnum.Mgr:
                    return "MgrCondition";
                case CodeSetTypeEnum.AllocationBasis:
                    // 別名のある値は ToString が別名を返すことがあるため名前を書く
                    return "AllocationBasis";
                case CodeSetTypeEnum.AllocationPattern:
                    return "AllocationPattern";
                default:
                    // Other kinds bind to a property named after the enum value; for example Tax
                    // binds to a property named Tax.
                    return this.CodeSetType.ToString();
            }
        }

        /// <summary>エンティティからコントロールにデータをバインドします。</summary>
        private void DataBindEntityToControl()
        {
            // Without a ConditionData property the previous choices and selection are kept
            // untouched.
            PropertyInfo info = this.BindingEntity.GetType().GetProperty("ConditionData");
            if (info == null)
            {
                return;
            }
            // A value that is not a ConditionData becomes null and ends the bind the same way.
            this.m_ConditionData = info.GetValue(this.BindingEntity, null) as ConditionData;
            if (this.m_ConditionData == null)
            {
                return;
            }
            // The list is rebuilt before the ID lookup so FindById searches the current
            // ConditionData and filters.
            this.m_Items = this.CreateItems(this.m_ConditionData);
            if (this.AutoLabelText)
            {
                this.LabelText = this.ItemName;
            }

            // When the entity has no property for this kind, the choices are still built but the
            // selection is cleared.
            info = this.BindingEntity.GetType().GetProperty(this.GetIdPropertyName());
            if (info == null)
            {
                this.SelectItem(null);
                return;
            }
            object value = info.GetValue(this.BindingEntity, null);
            BuCondition buCondition = value as BuCondition;
            MgrCondition mgrCondition = value as MgrCondition;
            if (buCondition != null)
            {
                // BuCondition supplies both the ID and whether it names a group.
                this.SelectItem(this.FindById(buCondition.BuId, buCondition.IsGroup));
            }
            else if (mgrCondition != null && mgrCondition.MgrId != 0)
            {
                // Only a non-zero MgrId selects here; an MgrCondition with MgrId 0 keeps whatever
                // was selected, through the branch below.
                this.SelectItem(this.FindById(mgrCondition.MgrId, false));
            }
            else if (mgrCondition != null)
            {
                // 会計区分を指定しない条件は選択肢だけを作ります（選択中のものは作り直した選択肢で選び直します）。
                this.ReloadItems();
            }

            else
            {
                // Any other value is treated as a plain ID: null gives 0 through Convert.ToInt32
                // and clears the selection, and such IDs are never group IDs.
                this.SelectItem(this.FindById(Convert.ToInt32(value), false));
            }
            // Runs only after the entity's ID found nothing, so a bound value always wins over the
            // single-choice fallback.
            if (this.AutoSelectData && this.m_SelectedData == null)
            {
                this.SelectSingleItem();
            }
        }

        /// <summary>コントロールからエンティティにデータをバインドします。</summary>
        private void DataBindControlToEntity()
        {
            // A missing property means nothing is written back.
            PropertyInfo info = this.BindingEntity.GetType().GetProperty(this.GetIdPropertyName());
            if (info == null)
            {
                return;
            }
            // Only the confirmed selection is written; a typed code that has not been validated
            // yet counts as none and writes 0.
            int id = this.m_SelectedData == null ? 0 : GetId(this.m_SelectedData);
            // Condition properties are filled in place; a null one is first replaced by a new
            // instance set on the entity, so later reads see the same object.
            if (info.PropertyType == typeof(BuCondition))
            {
                BuCondition buCondition = info.GetValue(this.BindingEntity, null) as BuCondition;
                if (buCondition == null)
                {
                    buCondition = new BuCondition();
                    info.SetValue(this.BindingEntity, buCondition, null);
                }
                buCondition.BuId = id;
                // IsGroup returns false for a null selection, so clearing writes BuId 0 and
                // IsGroup false.
                buCondition.IsGroup = IsGroup(this.m_SelectedData);
            }
            else if (info.PropertyType == typeof(MgrCondition))
            {
                MgrCondition mgrCondition = info.GetValue(this.BindingEntity, null) as MgrCondition;
                if (mgrCondition == null)
                {
                    mgrCondition = new MgrCondition();
                    info.SetValue(this.BindingEntity, mgrCondition, null);
                }
                mgrCondition.MgrId = id;
                mgrCondition.IsGroup = false;
            }
            else
            {
                // Any other property must accept an int, since SetValue is given the boxed ID.
                info.SetValue(this.BindingEntity, id, null);
            }
        }

        #endregion
    }
}
