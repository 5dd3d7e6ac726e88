/*
 * Lets the user edit one report's extraction and output conditions, held in the controller's
 * CurrentCondition. InitializeFormItemValues copies that condition into the controls, and
 * RetrieveFormItemValues copies the controls back, using the same index mappings in both
 * directions. CheckErr and ClickOkButton decide whether the dialog may close. The department-group
 * code box is kept in step across three places: the control, the condition's
 * BumonGroupId/BumonGroup, and the cached m_BumonGroupCode/m_BumonGroupMei pair. The
 * reference-button handler, the validating handler and ValidateCodeSetBumonGroup read and write
 * that shared state, while IsValidate tells a lookup whether it came from a button.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.CheckBox;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H4D00
{
    /// <summary>
    /// 抽出・出力条件設定ダイアログ
    /// </summary>
    /// <history version="250">2011.01.19 「現収」追加</history>
    /// <history version="260">2013.02.15 特殊リハビリ対応</history>
    /// <history version="270">2015.07.16 出力対象にクレジット追加</history>
    /// <history version="330">2020.03.18 仮納品対応</history>
    /// <history version="340">2022.02.09 部門グループ追加対応</history>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        #region インスタンス変数
        /// <summary>コンポーネントデザイナ変数</summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Title list: OnCreateControl fills it with one entry per ConditionCollection item, in
        /// collection order, so a list index is also a collection index and a TitleNo.
        /// </summary>
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox PelrinixLabeledListBox;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoLabeledLine LineAggregate;
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoButton ButtonTitle;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox PelrinixMultiCheckBox;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine2;
        /// <summary>
        /// Amount digit count. Indices 0 and 1 map to Joku and Yoku, and any other index maps to
        /// Okuijo. It is enabled only while the first unit radio item is chosen.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxKeta;
        /// <summary>
        /// Index 0 stands for InTokuiFlg.Tokuisaki and any other index for Seikyusaki, in both load
        /// and save.
        /// </summary>
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonInTokuiFlg;
        /// <summary>
        /// Its SelectedIndex is cast straight to and from KingakuOutputTani, so the radio item
        /// order must follow that enum's values.
        /// </summary>
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonTani;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineDenku;
        /// <summary>
        /// OnCreateControl fills its two items at runtime; index 0 means IsDenkuGoto is true.
        /// </summary>
        private TORMETO.Controls.TormetoComboBox ComboBoxDenku;
        /// <summary>
        /// Department-group code and name pair. While its code text is empty,
        /// SetBumonGroupCalcEnabled keeps the group aggregation combo disabled.
        /// </summary>
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
        /// <summary>
        /// Its SelectedIndex is cast to and from BumonGroupCalcType, matching the two items added
        /// in InitializeComponent.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxBumonGroup;
        #endregion

        #region コンストラクタ
        /// <summary>コンストラクタ</summary>
        /// <param name="controller">コントローラクラス</param>
        public ConditionDialog(ReportController controller) : base(controller)
        {
            this.InitializeComponent();
        }
        #endregion

        #region プロパティ
        /// <summary>コントローラ</summary>
        protected new ReportController ReportController
        {
            // The constructor hands a ReportController to the base, and this cast expects that
            // same type back so the members used below, such as CurrentCondition and
            // GetBumonGroup, are reachable.
            get { return (ReportController)base.ReportController; }
        }
        /// <summary>検証フラグ</summary>
        public bool IsValidate { get; set; }
        #endregion

        #region イベント

        /// <summary>タイトル名ボタンのClickイベント</summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">e</param>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // Passes the title list so the base handler can work on the currently selected title.
            this.ClickTitleButton(this.PelrinixLabeledListBox);
        }

        /// <summary>出力項目ボタンのClickイベント</summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">e</param>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            this.ClickOutputItemButton();
        }

        #region 出力単位
        private void MultiRadioButtonTani_SelectedValueChanged(object sender, EventArgs e)
        {
            // The digit count only applies to the first unit, index 0. When the combo is disabled,
            // its SelectedIndex is kept and RetrieveFormItemValues still saves it.
            if (this.MultiRadioButtonTani.SelectedIndex == 0) //一円単位の場合
            {
                this.LabeledComboBoxKeta.Enabled = true;
            }
            else
            {
                this.LabeledComboBoxKeta.Enabled = false;
            }
        }
        #endregion

        /// <summary>印刷タイトルリストボックスの選択されたインデックスが変更された時の処理</summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">e</param>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hands the list to the base so a change of selected title is handled there.
            this.SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// Cached code and name last accepted, either by ValidateCodeSetBumonGroup or by
        /// InitializeFormItemValues. Handlers write them back into the control when input is
        /// emptied or the same code is picked again.
        /// </summary>
        private string m_BumonGroupCode = string.Empty;
        private string m_BumonGroupMei = string.Empty;
        /// <summary>
        /// Opens the group search seeded with the current code text. A cancelled dialog or a null
        /// target sets e.Cancel. Picking the cached code again only restores the cached pair and
        /// skips any lookup. Any other pick goes through ValidateCodeSetBumonGroup, and a failure
        /// there sets e.Cancel.
        /// </summary>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            PelrinixRefResult<BESakuinBmg> result = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo)
                .ShowBumonGroupDialog(this.CodeSetBumonGroup, this.CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);

            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // 変更なしの場合は処理終了
                if (m_BumonGroupCode == result.Target.BumonGroupCode)
                {
                    // Rewrites the last accepted code and name, so the control shows the stored
                    // pair whatever text the search dialog left behind.
                    this.CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    return;
                }

                // コードの検証処理
                if (!this.ValidateCodeSetBumonGroup(result.Target.BumonGroupCode))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void CodeSetBumonGroup_CodeTextChanged(object sender, EventArgs e)
        {
            // Any code text change, including the programmatic ones in this class, refreshes
            // whether the aggregation combo is enabled.
            this.SetBumonGroupCalcEnabled();
        }

        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Trailing blanks are dropped only for the comparisons below; the control text itself
            // is not trimmed here.
            string code = this.CodeSetBumonGroup.CodeText.TrimEnd();

            // ボタンのみのイベント発生元は「None」で判断
            if (e.Trigger == ValidatingTrigger.None)
            {
                // IsValidate is true only for a Trigger of None, so only that path shows messages
                // and cancels the event. Every exit below sets it back to false, which keeps the
                // flag scoped to one validation event.
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }

            // When OutputKubun3 is chosen in the first or second classification slot, a department
            // group becomes mandatory. ClickOkButton repeats the same check.
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.OutputKubun3 || this.PelrinixBunruiItems.SelectIDBetu == KomokuID.OutputKubun3)
            {
                // 入力が空の場合
                if (string.IsNullOrEmpty(code))
                {
                    // 検証を行う場合
                    if (this.IsValidate)
                    {
                        // 入力エラー時
                        TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"),
                            this.ReportController.Caption);

                        // Cancelling here keeps the validation from completing; on other triggers
                        // an empty code is simply replaced by the cached one.
                        e.Cancel = true;
                    }

                    // Restores the cached pair. If the cache holds "", the box stays empty; if it
                    // holds a code, that code comes back.
                    this.CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = m_BumonGroupMei;

                    this.SetBumonGroupCalcEnabled();

                    this.IsValidate = false;
                    return;
                }
            }

            // 初回表示時コード入力時の配慮
            if (this.ReportController.CurrentCondition.BumonGroup == code)
            {
                // The trimmed code matches the condition's stored code, so no lookup is made and
                // only the name is restored. For example, stored "001" and typed "001 " compare
                // equal after TrimEnd.
                this.CodeSetBumonGroup.NameText = m_BumonGroupMei;

                this.SetBumonGroupCalcEnabled();

                this.IsValidate = false;
                return;
            }

            // The lookup on the left runs on every trigger, and on success it updates the
            // condition and cache. The event is cancelled only when the lookup fails and
            // IsValidate is true.
            if (!this.ValidateCodeSetBumonGroup(code) && this.IsValidate)
            {
                e.Cancel = true;
            }

            this.SetBumonGroupCalcEnabled();

            this.IsValidate = false;
        }

        #endregion

        #region メソッド

        /// <summary>ダイアログロード時の処理です</summary>
        /// <remarks>コントロールなどの初期化を行ないます</remarks>
        protected override void OnCreateControl()
        {
            #region 伝区コンボボックス

            // Clearing first means a repeated call leaves exactly two items. Their order, 0 then
            // 1, is what InitializeFormItemValues and RetrieveFormItemValues map to IsDenkuGoto
            // true and false.
            this.ComboBoxDenku.Items.Clear();
            this.ComboBoxDenku.Items.Add("伝区毎");
            this.ComboBoxDenku.Items.Add("伝区計");
            #endregion

            // Replaces the designer's limit of 6 with the system's department code length.
            this.CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;
            this.CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;
            #region 売上行列グループ「分類項目」
            // Each of the three classification slots is filled from its own key ID list on the
            // controller.
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBunrui3(this.ReportController.Key3IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.ProgramName = this.ReportController.Caption;
            #endregion

            #region 売上行列Y軸グループ「印刷タイトル」
            //リストボックスにアイテムをセットする。
            this.PelrinixLabeledListBox.ListBoxItems.Clear();
            // Titles keep collection order, so the SelectedIndex set from TitleNo below points at
            // the matching condition.
            object[] items = this.ReportController.ConditionCollection.Select(entity => entity.Title).ToArray();
            this.PelrinixLabeledListBox.ListBoxItems.AddRange(items);
            //選択中の印刷タイトルを表示
            this.PelrinixLabeledListBox.SelectedIndex = (int)this.ReportController.TitleNo;
            #endregion

            // The base is called only after the title list and the Denku items are filled.
            base.OnCreateControl();
        }

        /// <summary>フォームアイテムの初期化です</summary>
        protected override void InitializeFormItemValues()
        {
            // The base loads its values first; this class then sets its own controls.
            base.InitializeFormItemValues();

            #region 売上日
            // Calendar style follows the system's era setting.
            this.RangeDate.CalendarStyle = this.ReportController.CurrentCondition.SysInfo.Nengo;

            // 最初のフォーカス項目を指定
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // Dates are passed as integers both ways; see RetrieveFormItemValues.
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            #endregion

            // Starts with IsValidate false so no validation prompts fire while values load.
            this.IsValidate = false;

            #region 部門グループ

            // Looks the group up by stored id with an empty code and a false flag. On null, the
            // control, the condition and the cache are all cleared, with id 0. Otherwise all three
            // are set from the found record, so they agree from the start.
            var bumon = this.ReportController.GetBumonGroup(string.Empty, this.ReportController.CurrentCondition.BumonGroupId, false);

            if (bumon == null)
            {
                this.CodeSetBumonGroup.CodeText = string.Empty;
                this.CodeSetBumonGroup.NameText = string.Empty;

                // Clears a stored id that no longer resolves, so later id-based lookups start from
                // 0.
                this.ReportController.CurrentCondition.BumonGroupId = 0;
                this.ReportController.CurrentCondition.BumonGroup = string.Empty;
                m_BumonGroupCode = string.Empty;
                m_BumonGroupMei = string.Empty;
            }
            else
            {
                this.CodeSetBumonGroup.CodeText = bumon.bmg_code;
                this.CodeSetBumonGroup.NameText = bumon.bmg_name;

                this.ReportController.CurrentCondition.BumonGroupId = bumon.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bumon.bmg_code;
                m_BumonGroupCode = bumon.bmg_code;
                m_BumonGroupMei = bumon.bmg_name;
            }

            #endregion

            #region 伝区コンボボックス

            // true selects item 0 and false selects item 1, matching the item order added in
            // OnCreateControl.
            this.ComboBoxDenku.SelectedIndex = this.ReportController.CurrentCondition.IsDenkuGoto ? 0 : 1;

            #endregion

            // Set after the code text above, so SetBumonGroupCalcEnabled sees the loaded code.
            this.LabeledComboBoxBumonGroup.SelectedIndex = (int)this.ReportController.CurrentCondition.BumonGroupCalc;
            this.SetBumonGroupCalcEnabled();

            #region 売上行列グループ

            #region 分類項目
            //分類項目の設定
            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
            this.PelrinixBunruiItems.SelectIDBunrui3 = this.ReportController.CurrentCondition.Key3;
            #endregion

            #region 得意先・請求先区分
            // Only Tokuisaki selects index 0; every other value selects index 1.
            if (this.ReportController.CurrentCondition.InTokuiFlg == InTokuiFlg.Tokuisaki)
                this.MultiRadioButtonInTokuiFlg.SelectedIndex = 0;
            else
                this.MultiRadioButtonInTokuiFlg.SelectedIndex = 1;
            #endregion

            #region 対象選択コン
            // Indices 0 to 6 follow the order of the seven check items added in
            // InitializeComponent. RetrieveFormItemValues reads the same indices back.
            this.PelrinixMultiCheckBox.SetSelected(0, this.ReportController.CurrentCondition.IsKakeuri);
            this.PelrinixMultiCheckBox.SetSelected(1, this.ReportController.CurrentCondition.IsGensyu);
            this.PelrinixMultiCheckBox.SetSelected(2, this.ReportController.CurrentCondition.IsCard);
            this.PelrinixMultiCheckBox.SetSelected(3, this.ReportController.CurrentCondition.IsSonota);
            this.PelrinixMultiCheckBox.SetSelected(4, this.ReportController.CurrentCondition.IsKessai);
            this.PelrinixMultiCheckBox.SetSelected(5, this.ReportController.CurrentCondition.IsKariNohin);
            this.PelrinixMultiCheckBox.SetSelected(6, this.ReportController.CurrentCondition.IsKeiyaku);
            #endregion

            #region 出力単位
            this.MultiRadioButtonTani.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputTani;
            #endregion

            #region 出力桁数
            // Joku selects 0 and Yoku selects 1; every other value, Okuijo included, selects 2. On
            // save, 2 becomes Okuijo, so any other stored value comes back as Okuijo.
            switch (this.ReportController.CurrentCondition.OutputKeta)
            {
                case KingakuOutputKeta.Joku:
                    this.LabeledComboBoxKeta.SelectedIndex = 0;
                    break;
                case KingakuOutputKeta.Yoku:
                    this.LabeledComboBoxKeta.SelectedIndex = 1;
                    break;
                default:
                    this.LabeledComboBoxKeta.SelectedIndex = 2;
                    break;
            }
            #endregion
            #endregion
        }

        /// <summary>フォームアイテムの値を格納します</summary>
        protected override void RetrieveFormItemValues()
        {
            // Base values are stored first, then this dialog's controls.
            base.RetrieveFormItemValues();

            #region 反映
            //売上日
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

            #region 伝区コンボボックス
            // Index 0 means true; any other index, including -1, means false.
            this.ReportController.CurrentCondition.IsDenkuGoto = this.ComboBoxDenku.SelectedIndex == 0;
            #endregion

            // Cast from the index, the reverse of the load in InitializeFormItemValues.
            this.ReportController.CurrentCondition.BumonGroupCalc = (BumonGroupCalcType)this.LabeledComboBoxBumonGroup.SelectedIndex;

            #region 売上行列グループ

            #region 分類項目
            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
            this.ReportController.CurrentCondition.Key3 = this.PelrinixBunruiItems.SelectIDBunrui3;
            #endregion

            #region 得意先・請求先区分
            // Same mapping as on load: index 0 is Tokuisaki and anything else is Seikyusaki.
            if (this.MultiRadioButtonInTokuiFlg.SelectedIndex == 0)
                this.ReportController.CurrentCondition.InTokuiFlg = InTokuiFlg.Tokuisaki;
            else
                this.ReportController.CurrentCondition.InTokuiFlg = InTokuiFlg.Seikyusaki;
            #endregion

            #region 対象選択コン
            // Same check item indices as on load.
            this.ReportController.CurrentCondition.IsKakeuri = this.PelrinixMultiCheckBox.GetSelected(0);
            this.ReportController.CurrentCondition.IsGensyu = this.PelrinixMultiCheckBox.GetSelected(1);
            this.ReportController.CurrentCondition.IsCard = this.PelrinixMultiCheckBox.GetSelected(2);
            this.ReportController.CurrentCondition.IsSonota = this.PelrinixMultiCheckBox.GetSelected(3);
            this.ReportController.CurrentCondition.IsKessai = this.PelrinixMultiCheckBox.GetSelected(4);
            this.ReportController.CurrentCondition.IsKariNohin = this.PelrinixMultiCheckBox.GetSelected(5);
            this.ReportController.CurrentCondition.IsKeiyaku = this.PelrinixMultiCheckBox.GetSelected(6);
            #endregion

            #region 出力単位
            // Direct cast, the reverse of the load.
            this.ReportController.CurrentCondition.OutputTani = (KingakuOutputTani)this.MultiRadioButtonTani.SelectedIndex;
            #endregion

            #region 出力桁数
            // Index 0 gives Joku, index 1 gives Yoku, and any other index, including -1, gives
            // Okuijo.
            if (this.LabeledComboBoxKeta.SelectedIndex == 0)
            {
                this.ReportController.CurrentCondition.OutputKeta = KingakuOutputKeta.Joku;
            }
            else if (this.LabeledComboBoxKeta.SelectedIndex == 1)
            {
                this.ReportController.CurrentCondition.OutputKeta = KingakuOutputKeta.Yoku;
            }
            else
            {
                this.ReportController.CurrentCondition.OutputKeta = KingakuOutputKeta.Okuijo;
            }
            #endregion
            #endregion

            #endregion
        }

        /// <summary>画面で入力したデータにエラーが無いか検証する</summary>
        /// <returns>検証が成功した場合はtrue</returns>
        /// <remarks>
        /// 出力対象の入力チェック
        /// 出力項目の入力チェック
        /// </remarks>
        protected override bool CheckErr()
        {
            #region 出力対象の入力チェック
            //出力対象を１つも選択していない場合、エラーメッセージ表示
            if (this.PelrinixMultiCheckBox.SelectedItems.Length < 1)
            {
                // With no output target checked, it warns, focuses the check boxes and returns
                // false before the base checks run.
                TormetoMessageBox.ShowExclamation(this, "出力対象の指定が正しくありません。", this.ReportController.Caption);
                this.PelrinixMultiCheckBox.Focus();
                return false;
            }
            #endregion

            #region 出力項目の入力チェック
            //出力項目を１つも選択していない場合、エラーメッセージ表示
            if (!this.CheckKomoku())
            {
                // Fails when CheckKomoku finds no usable output item; focus moves to the output
                // item button.
                TormetoMessageBox.ShowExclamation(this, "出力項目の指定が正しくありません。", this.ReportController.Caption);
                this.ButtonOutputItem.Focus();
                return false;
            }
            #endregion

            // Base validation runs only after both local checks pass.
            return base.CheckErr();
        }

        /// <summary>
        /// Returns true if at least one usable output item is on. IsUriage always counts.
        /// IsArarieki and IsRiekiRitsu count only for IsArariekiUser. IsSuryo counts only when
        /// CheckSyohin is true for the second or third slot. For example, IsUriage false, a
        /// non-IsArariekiUser user, IsArarieki true and IsSuryo true, with CheckSyohin false for
        /// both slots, gives false.
        /// </summary>
        private bool CheckKomoku()
        {
            //出力項目のチェック
            bool flag = this.ReportController.CurrentCondition.IsUriage; //概要・金額・数量の利用可：
            if (this.ReportController.SysInfo.IsArariekiUser)
            {
                flag = flag || this.ReportController.CurrentCondition.IsArarieki; //粗利可：
                flag = flag || this.ReportController.CurrentCondition.IsRiekiRitsu; //利益率可：
            }

            //分類に商品が指定されていないかをチェック
            if (this.ReportController.CurrentCondition.CheckSyohin(this.PelrinixBunruiItems.SelectIDBetu) ||
                this.ReportController.CurrentCondition.CheckSyohin(this.PelrinixBunruiItems.SelectIDBunrui3))
            {
                flag = flag || this.ReportController.CurrentCondition.IsSuryo; //数量可：
            }

            return flag;
        }

        /// <summary>出力項目選択ダイアログを表示</summary>
        protected override void ClickOutputItemButton()
        {
            // Runs only the base checks, not this class's CheckErr, so the item selection dialog
            // can still open while CheckKomoku would fail, for instance before any item has been
            // chosen.
            if (!base.CheckErr())
            {
                return;
            }

            // Saves the controls into CurrentCondition first, so the item selection dialog works
            // from what is on screen.
            this.RetrieveFormItemValues();
            this.ReportController.ShowItemSelectDialog(this);
        }

        /// <summary>
        ///  範囲指定のCodeSetのサーチボタン押下時のイベントハンドラより呼び出される。範囲指定CodeSetのサーチボタン押下時の処理です。
        /// </summary>
        /// <param name="pelrinixRefDialog">PelrinixRefControllerオブジェクト</param>
        /// <param name="e">RefDataEventArgsオブジェクト</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Four kinds of range search are handled here and any other KomokuID goes to the base.
            // Each case copies the dialog status into e.DialogResult and writes a code into the
            // clicked control only when a target came back.
            switch (e.KomokuID)
            {
                #region 商品サーチ
                case KomokuID.SyohinCdSearch:
                    PelrinixRefResult<BESakuinSms> smsResult = pelrinixRefDialog.ShowSms(this.BaseMultiOutputRange,
                        e.ReferButton,
                        SakuinSystemType.MSystem,
                        SakuinMasterTypeSms.bq_syohin,
                        OnOffType.Off,
                        string.Empty,
                        e.InitializeCode);
                    e.DialogResult = smsResult.DialogStatus;
                    if (smsResult.Target != null)
                    {
                        SetCodeText(e.ClickControl, smsResult.Target.SyohinCode);
                    }
                    break;
                #endregion

                #region 得意先サーチ
                case KomokuID.TokuisakiSearch:
                    PelrinixRefResult<BESakuinTms> tmsResult = pelrinixRefDialog.ShowTms(this.BaseMultiOutputRange,
                        e.ReferButton,
                        SakuinMasterTypeTms.All,
                        0,
                        OnOffType.Off,
                        e.InitializeCode,
                        BumonOutputType.Nashi);
                    e.DialogResult = tmsResult.DialogStatus;
                    if (tmsResult.Target != null)
                    {
                        SetCodeText(e.ClickControl, tmsResult.Target.TokuisakiCode);
                    }
                    break;
                #endregion

                #region EMS部サーチ
                // Both IDs open the same search.
                case KomokuID.MessaBuSearch:
                case KomokuID.EMSKmk:
                    PelrinixRefResult<BEEMSB> emsbResult = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange,
                        e.ReferButton,
                        e.InitializeCode,
                        BumonOutputType.Nashi);
                    e.DialogResult = emsbResult.DialogStatus;
                    if (emsbResult.Target != null)
                    {
                        SetCodeText(e.ClickControl, emsbResult.Target.emsb_kbn);
                    }
                    break;
                #endregion

                #region EMS先サーチ
                // Both IDs open the same search.
                case KomokuID.MessaSakiSearch:
                case KomokuID.EMZKmk:
                    PelrinixRefResult<BEEMST> emstResult = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange,
                        e.ReferButton,
                        e.InitializeCode,
                        BumonOutputType.Nashi);
                    e.DialogResult = emstResult.DialogStatus;
                    if (emstResult.Target != null)
                    {
                        SetCodeText(e.ClickControl, emstResult.Target.emst_kbn);
                    }
                    break;
                #endregion
                default:
                    // Every KomokuID not listed above gets the base handling.
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        /// <summary>
        /// アイテムがフォーカスを得た時の現在の位置メッセージ表示処理
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント引数</param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // The base runs, and then the message is cleared, so no status text remains after any
            // control gains focus.
            base.SetStatusMessage(sender, e);

            this.StatusMessage = string.Empty;
        }

        /// <summary>
        /// 出力桁数ボタンクリック時の処理
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The first condition seeds the digits dialog. First throws on an empty collection, so
            // at least one condition must exist.
            var firstCondition = this.ReportController.ConditionCollection.First();
            var controller = new OutputDigitsDialogController(firstCondition, this.ReportController.SysInfo);

            using (var dlg = new PelrinixOutputDigitsDialog(controller))
            {
                // Anything but OK returns and leaves every condition unchanged. The edited values
                // are read afterwards from controller.Condition, which is still reachable after
                // the dialog is disposed.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // Copies the same display and width digits into every condition, so all titles share
            // one setting.
            this.ReportController.ConditionCollection.ForEach(condition =>
            {
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
                condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                condition.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
                condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
                condition.BumonDisplayDigits = controller.Condition.BumonDisplayDigits;
                condition.BumonWidthDigits = controller.Condition.BumonWidthDigits;
                condition.TantosyaDisplayDigits = controller.Condition.TantosyaDisplayDigits;
                condition.TantosyaWidthDigits = controller.Condition.TantosyaWidthDigits;
                condition.TorihikisakiKubunDisplayDigits = controller.Condition.TorihikisakiKubunDisplayDigits;
                condition.TorihikisakiKubunWidthDigits = controller.Condition.TorihikisakiKubunWidthDigits;
                condition.SyohinKubunDisplayDigits = controller.Condition.SyohinKubunDisplayDigits;
                condition.SyohinKubunWidthDigits = controller.Condition.SyohinKubunWidthDigits;
                condition.TekiyoDisplayDigits = controller.Condition.TekiyoDisplayDigits;
                condition.TekiyoWidthDigits = controller.Condition.TekiyoWidthDigits;
                condition.SonotaWidthDigits = controller.Condition.SonotaWidthDigits; ;
            });
        }

        /// <summary>
        /// OKボタンのClickイベント
        /// </summary>
        protected override void ClickOkButton()
        {
            // When OutputKubun3 is in the first or second slot, an empty code keeps the dialog
            // open: CheckValue is set to false and the method returns before base.ClickOkButton.
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.OutputKubun3 || this.PelrinixBunruiItems.SelectIDBetu == KomokuID.OutputKubun3)
            {
                // 入力が空の場合
                if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
                {
                    // 入力エラー時
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"),
                        this.ReportController.Caption);

                    this.CodeSetBumonGroup.Focus();
                    this.CheckValue = false;
                    return;
                }
            }

            // A non-empty code is looked up again by its stored id with a true flag. If nothing is
            // found, focus returns to the code box and the dialog stays open; otherwise the id is
            // refreshed from the record.
            if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                var bumonGroup = this.ReportController.GetBumonGroup(string.Empty, this.ReportController.CurrentCondition.BumonGroupId, true);

                // 取得した値がない場合ダイアログを閉じない
                if (bumonGroup == null)
                {
                    this.CodeSetBumonGroup.Focus();
                    this.CheckValue = false;
                    return;
                }
                else
                {
                    this.ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
                }
            }

            // Reached only when the group checks above pass.
            base.ClickOkButton();
        }

        /// <summary>
        /// Looks up newValue with id 0 and the current IsValidate flag. On null, the control's code
        /// is reset to the condition's code when that code is not null, the name is left as it is,
        /// and false is returned. On success, the condition's id and code, the control's code and
        /// name, and the cache are all updated before returning true.
        /// </summary>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            var bumonGroup = this.ReportController.GetBumonGroup(newValue, 0, this.IsValidate);

            if (bumonGroup == null)
            {
                // 検証失敗の場合で値が残っている場合はコントローラの値を設定して終了
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            this.ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
            this.ReportController.CurrentCondition.BumonGroup = bumonGroup.bmg_code;
            this.CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
            m_BumonGroupCode = bumonGroup.bmg_code;
            m_BumonGroupMei = bumonGroup.bmg_name;
            this.CodeSetBumonGroup.NameText = bumonGroup.bmg_name;
            return true;
        }

        /// <summary>
        /// The aggregation choice is only enabled while a code is present. The test is on the raw
        /// CodeText, so text of blanks alone counts as present.
        /// </summary>
        private void SetBumonGroupCalcEnabled()
        {
            // コードが未入力の場合部門グループ集計を非活性
            if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                this.LabeledComboBoxBumonGroup.Enabled = false;
            }
            else
            {
                this.LabeledComboBoxBumonGroup.Enabled = true;
            }
        }
        #endregion

        #region 後始末
        /// <summary>使用されているリソースに後処理を実行します。</summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose, not from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region コンポーネント デザイナ生成コード

        /// <summary>
        /// Builds the layout and wires events. The item order given here matters: seven output
        /// target check items whose indices are used in load and save, three digit items, and two
        /// group aggregation items. It also attaches the department code box handlers and the
        /// SetStatusMessage focus hooks.
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LineAggregate = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.LabeledComboBoxBumonGroup = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineDenku = new TORMETO.Controls.TormetoLabeledLine();
            this.ComboBoxDenku = new TORMETO.Controls.TormetoComboBox();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.MultiRadioButtonInTokuiFlg = new TORMETO.Controls.TormetoMultiRadioButton();
            this.PelrinixMultiCheckBox = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.tormetoLabeledLine2 = new TORMETO.Controls.TormetoLabeledLine();
            this.MultiRadioButtonTani = new TORMETO.Controls.TormetoMultiRadioButton();
            this.LabeledComboBoxKeta = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseMultiOutputRange
            // 
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText1 = "項目１";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText2 = "項目２";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText3 = "項目３";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText4 = "項目４";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText5 = "項目５";
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex1 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex2 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex3 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex4 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex5 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText1 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText2 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText3 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText4 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText5 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength1 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength2 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength3 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength4 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength5 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5 = "";
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 414);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(678, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Location = new System.Drawing.Point(12, 9);
            this.RadioOutputType.Size = new System.Drawing.Size(678, 42);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(444, 518);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(540, 518);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(618, 518);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonInTokuiFlg);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixMultiCheckBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonTani);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledComboBoxKeta);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 59);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(681, 339);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 16;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 196;
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 1);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 216);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            this.PelrinixLabeledListBox.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LineAggregate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(191, 0);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(490, 223);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // LineAggregate
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LineAggregate, true);
            this.LineAggregate.ForeColor = System.Drawing.Color.Blue;
            this.LineAggregate.Location = new System.Drawing.Point(0, 0);
            this.LineAggregate.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.LineAggregate.Name = "LineAggregate";
            this.LineAggregate.Size = new System.Drawing.Size(487, 20);
            this.LineAggregate.TabIndex = 0;
            this.LineAggregate.Text = "集計条件(&A)";
            this.LineAggregate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            //        
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.G;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(6, 20);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "売上日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(422, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.EnterFrom += new System.EventHandler(this.SetStatusMessage);
            this.RangeDate.EnterTo += new System.EventHandler(this.SetStatusMessage);
            this.RangeDate.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.HalfWidthCharacter;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 45);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(398, 20);
            this.CodeSetBumonGroup.TabIndex = 2;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextChanged += new System.EventHandler(this.CodeSetBumonGroup_CodeTextChanged);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            // 
            // LabeledComboBoxBumonGroup
            // 
            this.LabeledComboBoxBumonGroup.ClientProcess = null;
            this.LabeledComboBoxBumonGroup.DropDownWidth = 138;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxBumonGroup, true);
            this.LabeledComboBoxBumonGroup.Items.AddRange(new object[] {
            "主担当部門",
            "担当部門"});
            this.LabeledComboBoxBumonGroup.LabelText = "部門グループの集計";
            this.LabeledComboBoxBumonGroup.Location = new System.Drawing.Point(90, 70);
            this.LabeledComboBoxBumonGroup.Margin = new System.Windows.Forms.Padding(90, 6, 0, 0);
            this.LabeledComboBoxBumonGroup.MaxTextLength = 23;
            this.LabeledComboBoxBumonGroup.Name = "LabeledComboBoxBumonGroup";
            this.LabeledComboBoxBumonGroup.SelectedIndex = -1;
            this.LabeledComboBoxBumonGroup.SelectedItem = null;
            this.LabeledComboBoxBumonGroup.SelectedText = "";
            this.LabeledComboBoxBumonGroup.SelectedValue = null;
            this.LabeledComboBoxBumonGroup.Size = new System.Drawing.Size(258, 20);
            this.LabeledComboBoxBumonGroup.TabIndex = 3;
            // 
            // tormetoFlowLayoutPanel3
            //
            this.tormetoFlowLayoutPanel3.Controls.Add(this.LabeledLineDenku);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.ComboBoxDenku);
            this.tormetoFlowLayoutPanel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(0, 98);
            this.tormetoFlowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(128, 67);
            this.tormetoFlowLayoutPanel3.TabIndex = 4;
            // 
            // LabeledLineDenku
            //
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.LabeledLineDenku, true);
            this.LabeledLineDenku.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineDenku.Location = new System.Drawing.Point(0, 0);
            this.LabeledLineDenku.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.LabeledLineDenku.Name = "LabeledLineDenku";
            this.LabeledLineDenku.Size = new System.Drawing.Size(120, 20);
            this.LabeledLineDenku.TabIndex = 0;
            this.LabeledLineDenku.Text = "伝区集計(&C)";
            this.LabeledLineDenku.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxDenku
            //
            this.ComboBoxDenku.AutoTextSize = false;
            this.ComboBoxDenku.DropDownWidth = 106;
            this.ComboBoxDenku.FormattingEnabled = true;
            this.ComboBoxDenku.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxDenku.Location = new System.Drawing.Point(6, 20);
            this.ComboBoxDenku.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ComboBoxDenku.Name = "ComboBoxDenku";
            this.ComboBoxDenku.Size = new System.Drawing.Size(106, 20);
            this.ComboBoxDenku.TabIndex = 6;
            // 
            // PelrinixBunruiItems
            //
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別 [縦行側]";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別集計 [横列側]";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.KomokuItem = 3;
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(127, 98);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.MaxTextLength = 17;
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = "売上行列表";
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(360, 63);
            this.PelrinixBunruiItems.TabIndex = 5;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoPanel1
            //
            this.tormetoPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(0, 173);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Size = new System.Drawing.Size(487, 50);
            this.tormetoPanel1.TabIndex = 3;
            // 
            // ButtonOutputItem
            //
            this.ButtonOutputItem.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ButtonOutputItem.Location = new System.Drawing.Point(391, 0);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ButtonTitle
            //
            this.ButtonTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ButtonTitle.Location = new System.Drawing.Point(391, 28);
            this.ButtonTitle.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // MultiRadioButtonInTokuiFlg
            // 
            this.MultiRadioButtonInTokuiFlg.AutoTextSize = false;
            this.MultiRadioButtonInTokuiFlg.BindingEntity = null;
            this.MultiRadioButtonInTokuiFlg.ClientProcess = null;
            this.MultiRadioButtonInTokuiFlg.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "売上先", 10, ""));
            this.MultiRadioButtonInTokuiFlg.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "請求先", 10, ""));
            this.MultiRadioButtonInTokuiFlg.LabeledLineVisible = true;
            this.MultiRadioButtonInTokuiFlg.Location = new System.Drawing.Point(0, 231);
            this.MultiRadioButtonInTokuiFlg.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiRadioButtonInTokuiFlg.Name = "MultiRadioButtonInTokuiFlg";
            this.MultiRadioButtonInTokuiFlg.Size = new System.Drawing.Size(180, 40);
            this.MultiRadioButtonInTokuiFlg.TabIndex = 2;
            this.MultiRadioButtonInTokuiFlg.TargetProperty = null;
            this.MultiRadioButtonInTokuiFlg.Text = "得意先の集計(&L)";
            this.MultiRadioButtonInTokuiFlg.XMargin = 6;
            this.MultiRadioButtonInTokuiFlg.YMargin = 6;
            this.MultiRadioButtonInTokuiFlg.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // PelrinixMultiCheckBox
            // 
            this.PelrinixMultiCheckBox.AutoLayout = false;
            this.PelrinixMultiCheckBox.AutoTextSize = false;
            this.PelrinixMultiCheckBox.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.PelrinixMultiCheckBox, true);
            this.PelrinixMultiCheckBox.GroupBoxVisible = false;
            this.PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "掛売上", 11, "掛売上"));
            this.PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現収", 8, "現収"));
            this.PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "カード", 11, "カード"));
            this.PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 11, "その他"));
            this.PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "ｸﾚｼﾞｯﾄ", 11, ""));
            this.PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "仮納品", 11, "仮納品"));
            this.PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "契約", 10, "契約"));
            this.PelrinixMultiCheckBox.LabeledLineVisible = true;
            this.PelrinixMultiCheckBox.Location = new System.Drawing.Point(191, 231);
            this.PelrinixMultiCheckBox.Margin = new System.Windows.Forms.Padding(12, 9, 0, 0);
            this.PelrinixMultiCheckBox.Name = "PelrinixMultiCheckBox";
            this.PelrinixMultiCheckBox.ProgramName = "売上行列表";
            this.PelrinixMultiCheckBox.SelectedIndices = new int[0];
            this.PelrinixMultiCheckBox.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.PelrinixMultiCheckBox.Size = new System.Drawing.Size(487, 40);
            this.PelrinixMultiCheckBox.TabIndex = 3;
            this.PelrinixMultiCheckBox.Text = "出力対象(&F)";
            this.PelrinixMultiCheckBox.XMargin = 6;
            this.PelrinixMultiCheckBox.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoLabeledLine2
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine2, true);
            this.tormetoLabeledLine2.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine2.Location = new System.Drawing.Point(0, 279);
            this.tormetoLabeledLine2.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoLabeledLine2.Name = "tormetoLabeledLine2";
            this.tormetoLabeledLine2.Size = new System.Drawing.Size(678, 20);
            this.tormetoLabeledLine2.TabIndex = 4;
            this.tormetoLabeledLine2.Text = "金額の出力単位(&M)";
            this.tormetoLabeledLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MultiRadioButtonTani
            // 
            this.MultiRadioButtonTani.AutoTopMargin = false;
            this.MultiRadioButtonTani.BindingEntity = null;
            this.MultiRadioButtonTani.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MultiRadioButtonTani.ClientProcess = null;
            this.MultiRadioButtonTani.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "一円単位", 12, ""));
            this.MultiRadioButtonTani.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "千円単位", 12, ""));
            this.MultiRadioButtonTani.Location = new System.Drawing.Point(0, 299);
            this.MultiRadioButtonTani.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.MultiRadioButtonTani.MaxLabelLength = 0;
            this.MultiRadioButtonTani.Name = "MultiRadioButtonTani";
            this.MultiRadioButtonTani.RightBackColor = System.Drawing.SystemColors.Control;
            this.MultiRadioButtonTani.Size = new System.Drawing.Size(84, 40);
            this.MultiRadioButtonTani.TabIndex = 5;
            this.MultiRadioButtonTani.TargetProperty = null;
            this.MultiRadioButtonTani.Vertical = true;
            this.MultiRadioButtonTani.XMargin = 6;
            this.MultiRadioButtonTani.YOffset = 4;
            this.MultiRadioButtonTani.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonTani_SelectedValueChanged);
            this.MultiRadioButtonTani.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // LabeledComboBoxKeta
            // 
            this.LabeledComboBoxKeta.ClientProcess = null;
            this.LabeledComboBoxKeta.DropDownWidth = 120;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledComboBoxKeta, true);
            this.LabeledComboBoxKeta.Items.AddRange(new object[] {
            "10桁(十億以上)",
            " 9桁(十億未満)",
            " 8桁(一億未満)"});
            this.LabeledComboBoxKeta.LabelText = "金額の桁数";
            this.LabeledComboBoxKeta.Location = new System.Drawing.Point(95, 299);
            this.LabeledComboBoxKeta.Margin = new System.Windows.Forms.Padding(12, 1, 0, 0);
            this.LabeledComboBoxKeta.MaxLabelLength = 15;
            this.LabeledComboBoxKeta.Name = "LabeledComboBoxKeta";
            this.LabeledComboBoxKeta.SelectedIndex = -1;
            this.LabeledComboBoxKeta.SelectedItem = null;
            this.LabeledComboBoxKeta.SelectedText = "";
            this.LabeledComboBoxKeta.SelectedValue = null;
            this.LabeledComboBoxKeta.Size = new System.Drawing.Size(210, 20);
            this.LabeledComboBoxKeta.TabIndex = 6;
            this.LabeledComboBoxKeta.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ConditionDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(702, 574);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion コンポーネント デザイナ生成コード
    }
}
