/*
 * Lets the user pick a set of Kmk/Hojo/Sho keys (with tax class) through a modal dialog, keeps the
 * chosen keys in SelectedDataList and summarises them in the name label. Initialize stores the
 * company and masters, creates the dialog and copies the lists and the BSEnabled, PLEnabled and
 * IsUseHojoSimple settings into it, so those properties must be set before Initialize runs. A new
 * selection comes from SetSelectedData or from the dialog's OK result. Both paths compare it with
 * the current list, raise a cancellable change event, copy the keys and refresh the label.
 * UpdateLayout sizes the control to the span from the title label to the name label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.Common
{
    public partial class AllocationBaseKmkSetting : UserControlBase, IReferableControl
    {
        /// <summary>
        /// Created by Initialize and reused for every button click; clicking the button before
        /// Initialize has run dereferences a null dialog.
        /// </summary>
        private AllocationBaseKmkSettingDialog m_KmkHojoSelectDlg;
        /// <summary>
        /// Set by Initialize; BSKmkAttributeGroupType reads it each time it is evaluated.
        /// </summary>
        private BEComp m_Comp;
        /// <summary>
        /// Set by Initialize; ReflectSelectedData needs it whenever exactly one key is selected, so
        /// a one-item selection before Initialize has nothing to format with.
        /// </summary>
        private AllocationMasters m_AllocationMasters;

        /// <summary>
        /// ContainsFocus is also true when the focus is on the child button, so the reference
        /// action is offered while any part of this control is focused.
        /// </summary>
        public bool CanRefer
        {
            get { return this.ContainsFocus; }
        }

        /// <summary>
        /// Clicking the button opens the selection dialog, the same path as a user click.
        /// </summary>
        public void PerformRefer()
        {
            this.Button.PerformClick();
        }

        /// <summary>
        /// Raised before a changed selection is applied; the args carry a copy of the new keys, and
        /// setting Cancel leaves SelectedDataList and the label untouched.
        /// </summary>
        [Category("ACC")]
        [Description("選択状態の配賦元科目が変更された場合に発生します。 ")]
        public event EventHandler<SelectedAllocationBaseKmkChangedEventArgs> SelectedAllocationBaseKmkChanged;

        /// <summary>
        ///  配賦設定画面の配賦元科目選択コントロールのコンストラクタです
        /// </summary>
        public AllocationBaseKmkSetting()
        {
            // The designer code runs first so that LabelTitle exists before its style is
            // overwritten below.
            this.InitializeComponent();

            // Defaults that Initialize later copies into the dialog.
            this.IsUseHojoSimple = false;

            // Created once and never replaced (private setter), so the list is never null and
            // callers always see the same instance.
            this.SelectedDataList = new List<KmkHojoShoUniqueKey>();

            //ラベルイメージを再度反映する。
            this.LabelTitle.ForeColor = DefaultLabelStyle.ForeColor;
            // These lines replace the designer's colours, border and gradient with
            // DefaultLabelStyle; UseDisabledColor false keeps the title's look when the control is
            // disabled.
            this.LabelTitle.BackColor = DefaultLabelStyle.BackColor;
            this.LabelTitle.BorderStyle = DefaultLabelStyle.BorderStyle;
            this.LabelTitle.GradientMode = DefaultLabelStyle.GradientMode;
            this.LabelTitle.UseDisabledColor = false;

            // With both flags true, Initialize hands the unfiltered kmkList to the dialog.
            this.BSEnabled = true;
            this.PLEnabled = true;
        }

        #region プロパティ

        [Category("ACC")]
        [DefaultValue(typeof(Int32), "20")]
        [Description("ラベルの表示可能なテキスト文字数（半角ベース）")]
        public int LabelTextLength
        {
            // Both properties write straight through to LabelTitle, so the designer value and the
            // runtime value stay the same.
            get { return this.LabelTitle.MaxTextLength; }
            set
            {
                // Resizes immediately, because UpdateLayout takes the height and width from the
                // labels.
                this.LabelTitle.MaxTextLength = value;
                this.UpdateLayout();
            }
        }


        [Category("ACC")]
        [DefaultValue(typeof(Int32), "20")]
        [Description("名称の表示可能なテキスト文字数（半角ベース）")]
        public int NameTextLength
        {
            get
            {
                // The name label's width, and therefore the control's width via UpdateLayout,
                // follows this value.
                return this.LabelName.MaxTextLength;
            }
            set
            {
                // Calls UpdateLayout right away, without waiting for a later size event.
                this.LabelName.MaxTextLength = value;
                this.UpdateLayout();
            }
        }

        [Category("ACC")]
        [DefaultValue(typeof(Int32), "20")]
        [Description("参照ボタンの表示可能なテキスト文字数（半角ベース）")]
        public int ButtonTextLength
        {
            get
            {
                // Stored on the button itself.
                return this.Button.MaxTextLength;
            }
            set
            {
                // Changing the button width moves LabelName, so the overall width is recomputed.
                this.Button.MaxTextLength = value;
                this.UpdateLayout();
            }
        }

        [Category("ACC")]
        [DefaultValue(typeof(String), "")]
        [Description("ラベルのテキスト")]
        public string LabelText
        {
            get
            {
                // No layout update here; only the text lengths change sizes.
                return this.LabelTitle.Text;
            }
            set
            {
                // The designer text contains "&K", which gives the label a mnemonic.
                this.LabelTitle.Text = value;
            }
        }

        /// <summary>
        /// Copied to the dialog only when Initialize runs; changing it afterwards has no effect on
        /// the existing dialog.
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(Boolean), "false")]
        [Description(" 簡易版の補助マスターを使用するかどうか")]
        public Boolean IsUseHojoSimple { get; set; }

        /// <summary>
        /// Changing this list directly skips both the change event and the label refresh;
        /// SetSelectedData does both.
        /// </summary>
        [Browsable(false)]
        public List<KmkHojoShoUniqueKey> SelectedDataList { get; private set; }

        /// <summary>
        /// Read only in Initialize: false here makes Initialize pass the dialog a filtered list
        /// from GetFilteredKmkList(..., true, false).
        /// </summary>
        [Browsable(false)]
        public Boolean BSEnabled { get; set; }

        /// <summary>
        /// Read only in Initialize: false here, with BSEnabled true, makes it pass the list from
        /// GetFilteredKmkList(..., true).
        /// </summary>
        [Browsable(false)]
        public Boolean PLEnabled { get; set; }

        private NpcKmkAttributeGroupType BSKmkAttributeGroupType
        {
            get
            {
                // Evaluated on demand from m_Comp, so it is valid only after Initialize has
                // assigned the company.
                return JournalCommonTools.GetBSKmkAttributeGroupType(m_Comp);
            }
        }

        #endregion


        #region パブリック メソッド

        /// <summary>
        /// コントロールを初期化します。
        /// </summary>
        /// <param name="clientInfo">事業所環境設定情報。</param>
        /// <param name="kmkList">科目リスト。</param>
        /// <param name="hojoList">補助科目リスト。。</param>
        /// <param name="kmkAttibuteGroupList">科目属性グループリスト。</param>
        /// <param name="comp">会社情報エンティティデータクラスのインスタンス。</param>
        /// <param name="masters">配賦確定に必要なマスタエンティティデータクラスのインスタンス。</param>
        /// <param name="taxClassList">税区分リスト。</param>
        public void Initialize(ClientProcessInfo clientInfo, List<BEKmk> kmkList, List<BEHojo> hojoList, List<BEKmkAttributeGroup> kmkAttibuteGroupList, BEComp comp, AllocationMasters masters, List<BETaxClass> taxClassList)
        {
            // The fields are assigned first because BSKmkAttributeGroupType below reads m_Comp.
            m_Comp = comp;
            m_AllocationMasters = masters;

            // Each call builds a new dialog, so selections held by an earlier dialog are not
            // carried over.
            m_KmkHojoSelectDlg = new AllocationBaseKmkSettingDialog(clientInfo, comp);

            //ダイアログへのプロパティ値受け渡し
            m_KmkHojoSelectDlg.IsUseHojoSimple = this.IsUseHojoSimple;
            // The flags are passed on as well as used here to choose the Kmk list.
            m_KmkHojoSelectDlg.BSEnabled = this.BSEnabled;
            m_KmkHojoSelectDlg.PLEnabled = this.PLEnabled;

            // BSEnabled is tested first, so when both flags are false the three-argument filter is
            // used.
            if (!this.BSEnabled)
            {
                m_KmkHojoSelectDlg.KmkList = masters.GetFilteredKmkList(this.BSKmkAttributeGroupType, true, false);
            }
            else if (!this.PLEnabled)
            {
                m_KmkHojoSelectDlg.KmkList = masters.GetFilteredKmkList(this.BSKmkAttributeGroupType, true);
            }
            else
            {
                // Both flags true: the caller's list is used as is.
                m_KmkHojoSelectDlg.KmkList = kmkList;
            }

            // This overload fills HojoList; the other overload fills HojoSimpleList instead and is
            // otherwise the same.
            m_KmkHojoSelectDlg.HojoList = hojoList;

            //科目グループの詰め替え
            m_KmkHojoSelectDlg.KmkAttributeGroupList.Clear();
            // Clear and AddRange refill the dialog's own list instance instead of replacing it
            // with the caller's list.
            m_KmkHojoSelectDlg.KmkAttributeGroupList.AddRange(kmkAttibuteGroupList);

            //税区分の詰め替え
            m_KmkHojoSelectDlg.TaxClassList = taxClassList;

            //選択データの詰め替え
            m_KmkHojoSelectDlg.SelectedDataList.AddRange(this.SelectedDataList);

            //名称区分を更新
            this.ReflectSelectedData();
        }

        /// <summary>
        /// コントロールを初期化します。
        /// </summary>
        /// <param name="clientInfo">事業所環境設定情報。</param>
        /// <param name="kmkList">科目リスト。</param>
        /// <param name="hojoSimpleList">簡易補助科目リスト。</param>
        /// <param name="kmkAttibuteGroupList">科目属性グループリスト。</param>
        /// <param name="comp">会社情報エンティティデータクラスのインスタンス。</param>
        /// <param name="masters">配賦確定に必要なマスタエンティティデータクラスのインスタンス。</param>
        /// <param name="taxClassList">税区分リスト。</param>
        public void Initialize(ClientProcessInfo clientInfo, List<BEKmk> kmkList, List<BEHojoSimple> hojoSimpleList, List<BEKmkAttributeGroup> kmkAttibuteGroupList, BEComp comp, AllocationMasters masters, List<BETaxClass> taxClassList)
        {
            // Same sequence as the other overload; only the Hojo source list differs.
            m_Comp = comp;
            m_AllocationMasters = masters;

            // Replaces any dialog created by an earlier Initialize call.
            m_KmkHojoSelectDlg = new AllocationBaseKmkSettingDialog(clientInfo, comp);

            //ダイアログへのプロパティ値受け渡し
            m_KmkHojoSelectDlg.IsUseHojoSimple = this.IsUseHojoSimple;
            // Read again in Button_Click only through the dialog, so these copies fix the
            // filtering for this dialog.
            m_KmkHojoSelectDlg.BSEnabled = this.BSEnabled;
            m_KmkHojoSelectDlg.PLEnabled = this.PLEnabled;

            // Same list choice as the other overload: BSEnabled false wins over PLEnabled false.
            if (!this.BSEnabled)
            {
                m_KmkHojoSelectDlg.KmkList = masters.GetFilteredKmkList(this.BSKmkAttributeGroupType, true, false);
            }
            else if (!this.PLEnabled)
            {
                m_KmkHojoSelectDlg.KmkList = masters.GetFilteredKmkList(this.BSKmkAttributeGroupType, true);
            }
            else
            {
                // Unfiltered list when both flags are true.
                m_KmkHojoSelectDlg.KmkList = kmkList;
            }
            
            // Simple Hojo entries take the place of HojoList here.
            m_KmkHojoSelectDlg.HojoSimpleList = hojoSimpleList;

            //科目グループの詰め替え
            m_KmkHojoSelectDlg.KmkAttributeGroupList.Clear();
            // Copies entries into the dialog's existing list.
            m_KmkHojoSelectDlg.KmkAttributeGroupList.AddRange(kmkAttibuteGroupList);

            //税区分の詰め替え
            m_KmkHojoSelectDlg.TaxClassList = taxClassList;

            //選択データの詰め替え
            m_KmkHojoSelectDlg.SelectedDataList.AddRange(this.SelectedDataList);

            //名称区分を更新
            this.ReflectSelectedData();
        }

        /// <summary>
        /// 科目補助情報を設定します。
        /// </summary>
        public void SetSelectedData(List<KmkHojoShoUniqueKey> selectedAllocationBaseKmkList)
        {
            //データ変更チェック
            if (this.CheckSelectedDataChanged(this.SelectedDataList, selectedAllocationBaseKmkList) == true)
            {
                //変更予告イベント
                if (this.SelectedAllocationBaseKmkChanged != null)
                {
                    // The event receives its own copy of the keys, so handlers cannot change the
                    // list that is applied below.
                    SelectedAllocationBaseKmkChangedEventArgs faultArgs = new SelectedAllocationBaseKmkChangedEventArgs();
                    // A null argument reaches the event as an empty list.
                    if (selectedAllocationBaseKmkList != null)
                    {
                        // Copies the keys instead of sharing the caller's list.
                        faultArgs.SelectedDataList.AddRange(selectedAllocationBaseKmkList);
                    }

                    // Raised only when the content differs and there is at least one subscriber.
                    this.SelectedAllocationBaseKmkChanged(this, faultArgs);

                    // A cancelled change returns before the list or the label is touched.
                    if (faultArgs.Cancel == true)
                        return;
                }
            }

            //データの詰め替え
            this.SelectedDataList.Clear();
            // Null is treated as an empty selection: the list stays cleared and the label shows
            // the unselected text.
            if (selectedAllocationBaseKmkList != null)
            {
                // Copies the items; later changes to the caller's list do not reach this control.
                this.SelectedDataList.AddRange(selectedAllocationBaseKmkList);
            }

            //名称区分を更新
            this.ReflectSelectedData();
        }

        /// <summary>
        /// 科目補助選択ダイアログを表示して選択を促すためのボタンクリック処理を実行します。。
        /// </summary>
        public void PerformClick()
        {
            // Same effect as PerformRefer.
            this.Button.PerformClick();
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// このインスタンスのレイアウトを更新します。
        /// </summary>
        private void UpdateLayout()
        {
            // Height and width come from the child labels. With the designer sizes,
            // LabelName.Right = 186 + 258 = 444 and LabelTitle.Left = 0, so the width becomes 444
            // and the height 20.
            this.Height = this.LabelTitle.Height;
            // The label positions are relative to FlowLayoutPanel, which sits at (0,0), so this
            // difference also gives the control's own width.
            this.Width = this.LabelName.Right - this.LabelTitle.Left;
        }

        /// <summary>
        /// SelectedDataの内容を画面に反映します。
        /// </summary>
        private void ReflectSelectedData()
        {
            // One key shows its code text built by the masters, several keys show a count, and
            // none shows "(未選択)"; e.g. 3 keys give "3件".
            if (this.SelectedDataList.Count == 1)
            {
                //1件の場合は科目を表示する。
                this.LabelName.Text = m_AllocationMasters.CreateConcatenateCodeText(this.SelectedDataList[0].KmkId,
                                                                        this.SelectedDataList[0].HojoId,
                                                                        this.SelectedDataList[0].ShoId,
                                                                        false);

            }
            else if (this.SelectedDataList.Count > 1)
            {
                //明細が2つ以上の場合
                this.LabelName.Text = this.SelectedDataList.Count.ToString() + "件";
            }
            else
            {
                // Shown when SelectedDataList is empty, including after a null was passed to
                // SetSelectedData.
                this.LabelName.Text = "(未選択)";
            }
        }

        /// <summary>
        /// 指定したデータが変更しているかを取得する
        /// </summary>
        /// <param name="oldSelectedList">変更前の値</param>
        /// <param name="newSelectedList">変更後の値</param>
        /// <returns>変更している場合はtrue。それ以外はfalse</returns>
        private Boolean CheckSelectedDataChanged(List<KmkHojoShoUniqueKey> oldSelectedList, List<KmkHojoShoUniqueKey> newSelectedList)
        {
            //データ数が異なる場合
            if ((oldSelectedList == null && newSelectedList != null) ||
                (oldSelectedList != null && newSelectedList == null))
                return true;

            // Both null means unchanged. In this class the old list is SelectedDataList, which is
            // never null.
            if (oldSelectedList == null && newSelectedList == null)
                return false;

            // Unequal counts are enough to report a change; e.g. 2 old keys against 3 new keys
            // returns true without comparing any items.
            if (oldSelectedList.Count != newSelectedList.Count)
                return true;

            //データを1件1件チェックする
            return oldSelectedList.Exists(
                        delegate(KmkHojoShoUniqueKey oldSelectData)
                        {
                            // Each old key is looked up anywhere in the new list, so order is
                            // ignored: {A,B} against {B,A} counts as unchanged.
                            if (newSelectedList.Exists(
                                delegate(KmkHojoShoUniqueKey newSelectData)
                                {
                                    // Two keys match only if KmkId, HojoId, ShoId and TaxClassId
                                    // are all equal; a different tax class alone counts as a
                                    // change.
                                    return ((oldSelectData.KmkId == newSelectData.KmkId) &&
                                           (oldSelectData.HojoId == newSelectData.HojoId) &&
                                           (oldSelectData.ShoId == newSelectData.ShoId) &&
                                           (oldSelectData.TaxClassId == newSelectData.TaxClassId));
                                }) == true)
                            {
                                // Found, so this old key does not signal a change; Exists goes on
                                // to the next old key.
                                return false;
                            }
                            // An old key that is missing from the new list makes the outer Exists,
                            // and so the method, return true.
                            return true;
                        });
        }

        #endregion

        #region イベント ハンドラ

        /// <summary>
        /// The three overrides below recompute the size only when a window handle exists and the
        /// control is not disposed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The base call runs first, so Load subscribers run before the resize.
            base.OnLoad(e);

            // Skipped before the handle exists; later the text-length setters or a size or font
            // change recompute the size.
            if (this.IsHandleCreated == true
                && this.IsDisposed == false)
            {
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// A font change can change label heights and widths, so the control is resized to follow.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            // The base handler runs first so the children have picked up the new font.
            base.OnFontChanged(e);

            // Same guard as OnLoad.
            if (this.IsHandleCreated == true
                && this.IsDisposed == false)
            {
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// Any outside resize is undone here: UpdateLayout always sets the size back to the label
        /// span.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Base handling, including SizeChanged subscribers, runs before the size is reset.
            base.OnSizeChanged(e);

            // UpdateLayout re-enters this method when it changes the size; on that pass it
            // computes the same values, so the size settles.
            if (this.IsHandleCreated == true
                && this.IsDisposed == false)
            {
                // Keeps the control the size of its labels.
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 科目補助登録画面を開きます。
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            // Places the dialog at the location that ClTool computes from the button.
            m_KmkHojoSelectDlg.Location = ClTool.GetPopupLocation(this.Button);

            // The dialog is reused, so its list is reloaded from the committed selection each
            // time; selections from a cancelled earlier session are discarded.
            m_KmkHojoSelectDlg.SelectedDataList.Clear();
            // Copies the keys, so edits in the dialog do not change SelectedDataList until OK is
            // accepted.
            m_KmkHojoSelectDlg.SelectedDataList.AddRange(this.SelectedDataList);
            // Called after the selection is loaded so that the dialog's Initialize sees the
            // current keys.
            m_KmkHojoSelectDlg.Initialize();

            // Any result other than OK leaves the selection, the label and the focus unchanged.
            if (m_KmkHojoSelectDlg.ShowDialog(this) == DialogResult.OK)
            {
                //データ変更チェック
                if (this.CheckSelectedDataChanged(this.SelectedDataList, m_KmkHojoSelectDlg.SelectedDataList) == true)
                {
                    //変更予告イベント
                    if (this.SelectedAllocationBaseKmkChanged != null)
                    {
                        // Same cancellable notification as in SetSelectedData, with the dialog's
                        // keys copied into the args.
                        SelectedAllocationBaseKmkChangedEventArgs faultArgs = new SelectedAllocationBaseKmkChangedEventArgs();
                        // The args get their own copy, separate from the dialog's list.
                        faultArgs.SelectedDataList.AddRange(m_KmkHojoSelectDlg.SelectedDataList);

                        // Subscribers run while the old selection is still in place.
                        this.SelectedAllocationBaseKmkChanged(this, faultArgs);

                        // On cancel the method returns early, so the focus also stays on this
                        // control.
                        if (faultArgs.Cancel == true)
                            return;
                    }
                }
                
                //データの詰め替え
                this.SelectedDataList.Clear();
                // Copies the keys out of the dialog, which keeps its own list for the next click.
                this.SelectedDataList.AddRange(m_KmkHojoSelectDlg.SelectedDataList);

                //名称区分を更新
                this.ReflectSelectedData();

                //次のコントロールへフォーカスを移す。
                TORMETO.BaseFramework.ControlTool.SelectNextControl(this, true);
            }

        }

        #endregion

    }
}
