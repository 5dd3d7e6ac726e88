/*
 * Collects the output conditions for the journal summary report: a date range, one of four
 * classification items, and either a department code range or a single department-group code, all
 * held in ReportController.CurrentCondition. The four combo-box indices (0 company total, 1 per
 * group, 2 per responsible department, 3 per main responsible department) are mapped to KomokuID
 * values in both directions, so the add order in SetBunruiItemList, the switches in
 * InitializeFormItemValues, RetrieveFormItemValues and UpdateHani must all stay aligned. The group
 * code is resolved through ReportController.GetBumonGroup from the validating event, the refer
 * dialog and the Execute/Preview command. m_BumonGroupCode and m_BumonGroupMei cache the last
 * accepted group so a blanked field can be restored and an unchanged pick skips a lookup.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Code;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S7900
{
    /// <summary>
    /// 仕訳集計表のメインフォームクラス
    /// </summary>
    public class MainForm : PelrinixReportOutputConditionForm
    {
        /// <summary>
        /// 部門グループの入力チェックを強制するか
        /// </summary>
        public Boolean IsValidate
        {
            // Set to true only inside CodeSetBumonGroup_CodeTextValidating2 when the trigger is
            // ReferSet, and reset to false before that handler returns; ValidateCodeSetBumonGroup
            // passes it as the third argument of GetBumonGroup.
            set;
            get;
        }

        /// <summary>
        /// 出力条件画面系の共通処理を行うクラス
        /// </summary>
        internal ReportController ReportController
        {
            set
            {
                // Stored in the base property, so base-class code sees the same controller
                // instance that this form uses.
                base.ReportController = value;
            }
            get
            {
                // The cast succeeds because the constructor assigns this namespace's
                // ReportController type to the base property.
                return (ReportController)base.ReportController;
            }
        }

        /// <summary>
        /// コンポーネントデザイナで必要とする変数です
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Last accepted group code and name; written together with CurrentCondition's group fields
        /// and cleared together with them.
        /// </summary>
        private string m_BumonGroupCode = "";
        private string m_BumonGroupMei = "";

        public MainForm()
        {
            // Windows フォーム デザイナ サポートに必要です。
            InitializeComponent();

            // コンポーネントデザイナの変数に（nullで）初期化してください
            if (this.components == null)
            {
                // InitializeComponent never assigns components, so without this the
                // ReportController below would be handed a null container.
                this.components = new Container();
            }

            //ReportControllerの作成
            ReportController = new ReportController(this, components);
        }

        #region Initialize
        /// <summary>
        /// コントロールを初期値設定する
        /// </summary>
        protected override void InitializeControls()
        {
            // 集計日付帯
            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            // The date range's calendar style and first-focus part come from system and input
            // settings rather than the designer.
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

            // 分類範囲
            this.RangeCodeSet.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Numeric;
            // Range codes accept numeric input only, are zero-filled and trimmed at both ends,
            // with a length limit taken from SysInfo.BumonKeta.
            this.RangeCodeSet.FillZeroFlag = true;
            this.RangeCodeSet.TrimStartMode = true;
            this.RangeCodeSet.TrimEndMode = true;
            this.RangeCodeSet.LimitLength = ReportController.SysInfo.BumonKeta;
            this.RangeCodeSet.ImeMode = ReportController.KomokuItemImeMode.BumonCode;

            //部門グループ
            CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;

            // Local settings are applied before the base initialisation runs.
            base.InitializeControls();
        }

        /// <summary>
        /// フォームのアイテムに値を初期値設定
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Base values are loaded first; the saved condition is then restored onto this form's
            // own controls.
            base.InitializeFormItemValues();

            // 集計日付帯
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            //  分類項目リスト設定
            this.SetBunruiItemList();

            // 前回出力したときの分類項目を反映
            switch (this.ReportController.CurrentCondition.Key1)
            {
                // A Key1 outside these four values matches no case and leaves SelectedIndex
                // untouched.
                case KomokuID.Null:
                    this.LabeledComboBoxBunrui.SelectedIndex = 0;
                    break;
                case KomokuID.Bumon_Group:
                    this.LabeledComboBoxBunrui.SelectedIndex = 1;
                    break;
                case KomokuID.TantoBumon:
                    this.LabeledComboBoxBunrui.SelectedIndex = 2;
                    break;
                case KomokuID.MainTantoBumon:
                    this.LabeledComboBoxBunrui.SelectedIndex = 3;
                    break;
            }

            // 選択した分類項目に合わせて範囲の初期化
            this.RangeCodeSet.FromCodeText = this.ReportController.CurrentCondition.Hani1From;
            this.RangeCodeSet.ToCodeText = this.ReportController.CurrentCondition.Hani1To;

            //範囲のEnableVisible切り替え
            this.UpdateHani();

            //画面表示項目を固定（入力時false、表示時true）
            this.IsValidate = false;
            // Looks the group up by the saved id with an empty code and without the forced check.
            BEBMG vBEBMG = this.ReportController.GetBumonGroup("",
                                    this.ReportController.CurrentCondition.BumonGroupId, false);
            if (vBEBMG == null)
            {
                // A failed lookup resets the control, the condition (id 0, empty code) and the
                // cache together, so all three agree.
                CodeSetBumonGroup.CodeText = string.Empty;
                CodeSetBumonGroup.NameText = string.Empty;
                this.ReportController.CurrentCondition.BumonGroupId = 0;
                this.ReportController.CurrentCondition.BumonGroup = string.Empty;
                this.m_BumonGroupCode = string.Empty;
                this.m_BumonGroupMei = string.Empty;
            }
            else
            {
                // On success the control, condition and cache all take the looked-up code and
                // name.
                CodeSetBumonGroup.CodeText = vBEBMG.bmg_code;
                CodeSetBumonGroup.NameText = vBEBMG.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = vBEBMG.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = vBEBMG.bmg_code;
                this.m_BumonGroupCode = vBEBMG.bmg_code;
                this.m_BumonGroupMei = vBEBMG.bmg_name;
            }
        }


        /// <summary>
        /// フォームのアイテムから値を取得
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Base values are read first, then this form's own conditions.
            base.RetrieveFormItemValues();

            //  集計日付帯
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

            //  分類項目   分類項目によって範囲のテキストを変更する
            switch (this.LabeledComboBoxBunrui.SelectedIndex)
            {
                // Only the criterion belonging to the selected item survives: index 0 clears both
                // range and group, index 1 clears the range and keeps the group, indices 2 and 3
                // copy the range and clear the group. Index -1 matches no case and leaves Key1 as
                // it was.
                case 0:
                    this.ReportController.CurrentCondition.Key1 = KomokuID.Null;
                    this.RangeCodeSetClear();
                    this.CodeSetBumonGroupClear();
                    break;
                case 1:
                    this.ReportController.CurrentCondition.Key1 = KomokuID.Bumon_Group;
                    this.RangeCodeSetClear();
                    break;
                case 2:
                    this.ReportController.CurrentCondition.Key1 = KomokuID.TantoBumon;
                    this.ReportController.CurrentCondition.Hani1From = this.RangeCodeSet.FromCodeText;
                    this.ReportController.CurrentCondition.Hani1To = this.RangeCodeSet.ToCodeText;
                    this.CodeSetBumonGroupClear();
                    break;
                case 3:
                    this.ReportController.CurrentCondition.Key1 = KomokuID.MainTantoBumon;
                    this.ReportController.CurrentCondition.Hani1From = this.RangeCodeSet.FromCodeText;
                    this.ReportController.CurrentCondition.Hani1To = this.RangeCodeSet.ToCodeText;
                    this.CodeSetBumonGroupClear();
                    break;
            }
        }
        /// <summary>
        /// コードセットの要素を全て削除
        /// </summary>
        private void RangeCodeSetClear()
        {
            // Clears both the condition and the controls so a cleared range is not shown again on
            // the next initialisation.
            this.ReportController.CurrentCondition.Hani1From = string.Empty;
            this.ReportController.CurrentCondition.Hani1To = string.Empty;
            this.RangeCodeSet.FromCodeText = string.Empty;
            this.RangeCodeSet.ToCodeText = string.Empty;
        }

        /// <summary>
        /// 部門グループコードセットの要素を全て削除
        /// </summary>
        private void CodeSetBumonGroupClear()
        {
            // Resets all three copies of the group state: control text, condition fields and the
            // cached code and name.
            this.CodeSetBumonGroup.CodeText = string.Empty;
            this.CodeSetBumonGroup.NameText = string.Empty;
            this.ReportController.CurrentCondition.BumonGroupId = 0;
            this.ReportController.CurrentCondition.BumonGroup = string.Empty;
            this.m_BumonGroupCode = string.Empty;
            this.m_BumonGroupMei = string.Empty;
        }
        #endregion Initialize

        #region 入力フォームvalidation
        /// <summary>
        /// Formアイテムの値をチェックする
        /// </summary>
        /// <returns>問題なければtrue</returns>
        protected override Boolean ValidateFormItemValues()
        {
            //集計期間
            RangeDate.CompleteCurrent();
            // The pending entry is completed before the checks so the comparisons see the final
            // From and To values.
            RangeDate.Exchange();

            // An empty date skips this check; a date equal to DelYMD is rejected as well as any
            // earlier one, because the test is <=.
            if (!(RangeDate.FromIntDate.IsEmpty()) && RangeDate.FromIntDate <= this.ReportController.SysInfo.DelYMD)
            {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", Text);
                return false;
            }

            if (!(RangeDate.ToIntDate.IsEmpty()) && RangeDate.ToIntDate <= this.ReportController.SysInfo.DelYMD)
            {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", Text);
                return false;
            }

            //範囲チェック
            this.RangeCodeSet.CompleteCurrent();

            // Pending group code text is completed before the base validation runs.
            this.CodeSetBumonGroup.CompleteCodeText();

            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// ボタン【印刷】のクリックイベント
        /// </summary>
        protected override void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // Only Execute and Preview receive the group checks; every other command goes straight
            // to the base handler.
            if (e.CommandItem.CommandName == "Execute" || e.CommandItem.CommandName == "Preview")
            {
                // Validated before CodeText is read so the checks below see the committed text.
                CodeSetBumonGroup.Validate();

                // The per-group item (index 1) cannot run without a group code; the command is
                // aborted and focus moved to the field.
                if ((this.LabeledComboBoxBunrui.SelectedIndex == 1) && string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, "部門グループを入力してください。", this.ReportController.Caption);
                    CodeSetBumonGroup.Focus();
                    return;
                }

                // Any non-empty code is looked up again with the forced check; a null result
                // aborts the command, otherwise the condition takes the resolved id and code.
                if (!string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
                {
                    BEBMG vBEBMG = ReportController.GetBumonGroup(CodeSetBumonGroup.CodeText, 0, true);
                    if (vBEBMG == null)
                    {
                        CodeSetBumonGroup.Focus();
                        return;
                    }

                    this.ReportController.CurrentCondition.BumonGroupId = vBEBMG.bmg_id;
                    this.ReportController.CurrentCondition.BumonGroup = vBEBMG.bmg_code;
                }
            }

            // Reached for all commands unless one of the returns above stopped an Execute or
            // Preview.
            base.CommandManager_Command(sender, e);
        }
        #endregion 入力フォームvalidation

        #region 部門リストの更新
        /// <summary>
        /// 分類項目に応じて出力範囲のEnabled,Visible切り替え
        /// </summary>
        private void UpdateHani()
        {
            // RangeCodeSet and CodeSetBumonGroup share the same location, so each index shows at
            // most one of them; index 0 hides both.
            switch (this.LabeledComboBoxBunrui.SelectedIndex)
            {
                case 0:
                    this.RangeCodeSet.Enabled = false;
                    this.RangeCodeSet.Visible = false;
                    this.CodeSetBumonGroup.Enabled = false;
                    this.CodeSetBumonGroup.Visible = false;
                    break;
                case 1:
                    this.RangeCodeSet.Enabled = false;
                    this.RangeCodeSet.Visible = false;
                    this.CodeSetBumonGroup.Enabled = true;
                    this.CodeSetBumonGroup.Visible = true;
                    break;
                case 2:
                case 3:

                    this.RangeCodeSet.Enabled = true;
                    this.RangeCodeSet.Visible = true;
                    this.CodeSetBumonGroup.Enabled = false;
                    this.CodeSetBumonGroup.Visible = false;
                    break;
            }
        }
        #endregion 部門リストの更新

        #region 部門グループの入力

        /// <summary>
        /// On a failed lookup the text reverts to CurrentCondition.BumonGroup (when not null) and
        /// false is returned; on success the condition, cache and control are all updated and true
        /// is returned. Callers use the result to decide whether to cancel.
        /// </summary>
        private Boolean ValidateCodeSetBumonGroup(string newValue)
        {
            //部門グループクラスを取得する
            BEBMG vBEBMG = ReportController.GetBumonGroup(newValue, 0, this.IsValidate);
            if (vBEBMG == null)
            {
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            this.ReportController.CurrentCondition.BumonGroupId = vBEBMG.bmg_id;
            this.ReportController.CurrentCondition.BumonGroup = vBEBMG.bmg_code;
            this.CodeSetBumonGroup.CodeText = vBEBMG.bmg_code;
            this.m_BumonGroupCode = vBEBMG.bmg_code;
            this.m_BumonGroupMei = vBEBMG.bmg_name;
            this.CodeSetBumonGroup.NameText = vBEBMG.bmg_name;

            return true;
        }
        #endregion 部門グループの入力

        #region 分類項目設定
        /// <summary>
        /// 分類項目のリストを設定する
        /// </summary>
        private void SetBunruiItemList()
        {
            // Clearing first keeps repeated calls from duplicating entries.
            LabeledComboBoxBunrui.Items.Clear();

            // The add order fixes indices 0 to 3, which the switches elsewhere in this form map to
            // KomokuID values.
            this.LabeledComboBoxBunrui.Items.Add("全社合計");
            this.LabeledComboBoxBunrui.Items.Add("部門ｸﾞﾙｰﾌﾟ毎");
            this.LabeledComboBoxBunrui.Items.Add("担当部門毎");
            this.LabeledComboBoxBunrui.Items.Add("主担当部門毎");
        }
        #endregion 分類項目設定

        #region 出力範囲イベント

        /// <summary>
        /// 分類項目のイベントをハンドリングします
        /// 出力範囲の表示・非表示判定
        /// </summary>
        private void LabeledComboBoxBunrui_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means nothing is selected, for example while the list is empty; the current
            // visibility is kept.
            if (this.LabeledComboBoxBunrui.SelectedIndex == -1)
            {
                return;
            }

            UpdateHani();
        }

        /// <summary>
        /// 範囲Fromの検索ボタンクリックイベントハンドラです
        /// 部門区分
        /// </summary>
        private void RangeCodeSet_ClickFromReferButton2(object sender, CancelEventArgs e)
        {
            // Opens a lookup dialog seeded with the current From text; on a confirmed pick its
            // emsb_kbn becomes the From code.
            PelrinixRefController vPelrinixRefController = new PelrinixRefController(
                ReportController.SysInfo, ReportController.ClientInfo);
            PelrinixRefResult<BEEMSB> vPelrinixRefResult = vPelrinixRefController.ShowEmsb(
                this,
                this.RangeCodeSet.FromReferButton,
                this.RangeCodeSet.FromCodeText,
                BumonOutputType.EigyoBumon);

            if (vPelrinixRefResult.DialogStatus != DialogResult.Cancel
                && vPelrinixRefResult.Target != null)
            {
                //値の反映
                this.RangeCodeSet.FromCodeText = vPelrinixRefResult.Target.emsb_kbn;
            }
            else
            {
                // Cancelling the dialog or getting no target cancels the event, and the From text
                // is left as it was.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 範囲Toの検索ボタンクリックイベントハンドラです
        /// 部門区分
        /// </summary>
        private void RangeCodeSet_ClickToReferButton2(object sender, CancelEventArgs e)
        {
            //部門区分参照画面呼び出し
            PelrinixRefController vPelrinixRefController = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);
            // Same flow as the From handler, applied to the To code.
            PelrinixRefResult<BEEMSB> vPelrinixRefResult = vPelrinixRefController.ShowEmsb(this, this.RangeCodeSet.ToReferButton, this.RangeCodeSet.ToCodeText, BumonOutputType.EigyoBumon);
            if (vPelrinixRefResult.DialogStatus != DialogResult.Cancel && vPelrinixRefResult.Target != null)
            {
                //値の反映
                this.RangeCodeSet.ToCodeText = vPelrinixRefResult.Target.emsb_kbn;
            }
            else
            {
                // Cancelling the dialog or getting no target cancels the event and leaves the To
                // text unchanged.
                e.Cancel = true;
            }
        }
        #endregion 出力範囲イベント

        #region 出力範囲イベント（部門グループ）
        /// <summary>
        /// 検索ボタンクリックイベントハンドラです
        /// 部門グループ
        /// </summary>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            //部門グループ参照画面呼び出し
            PelrinixRefController vPelrinixRefController = new PelrinixRefController(ReportController.SysInfo,
                                                                      ReportController.ClientInfo);
            // Opens the group lookup dialog seeded with the current group code text.
            PelrinixRefResult<BESakuinBmg> vPelrinixRefResult = vPelrinixRefController.ShowBumonGroupDialog(
                this.CodeSetBumonGroup, this.CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);
            if (vPelrinixRefResult.DialogStatus != DialogResult.Cancel && vPelrinixRefResult.Target != null)
            {
                // Picking the already accepted code skips the lookup and leaves e.Cancel false.
                if (this.m_BumonGroupCode == vPelrinixRefResult.Target.BumonGroupCode)
                {
                    return;
                }

                // A new pick goes through the same lookup as typed input; a failed lookup cancels
                // the event.
                if (!ValidateCodeSetBumonGroup(vPelrinixRefResult.Target.BumonGroupCode))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 部門グループのValidatingイベントをハンドリングします
        /// </summary>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender,
                                                            ValidatingEventArgs e)
        {
            // Trailing spaces are removed before comparing against the accepted code, so trailing
            // blanks alone do not count as a change.
            string vNew = this.CodeSetBumonGroup.CodeText.TrimEnd();

            //強制的に入力チェックする場合かどうかを設定
            if (e.Trigger == ValidatingTrigger.ReferSet)
            {
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }

            // For the per-group item a blank entry is never kept: the cached code and name are put
            // back, and only a forced check also shows the message and cancels.
            if (this.LabeledComboBoxBunrui.SelectedIndex == 1 && string.IsNullOrEmpty(vNew))
            {
                if (this.IsValidate)
                {
                    TormetoMessageBox.ShowExclamation(this, "部門グループを入力してください。", this.ReportController.Caption);
                    e.Cancel = true;
                }
                CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
                this.IsValidate = false;
                return;
            }

            // Text equal to the accepted code needs no lookup; only the name is refreshed from the
            // cache.
            if (this.ReportController.CurrentCondition.BumonGroup == vNew)
            {
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
                this.IsValidate = false;   //入力チェックしない場合は常にfalse（初期値が同じ場合はチェックしない）
                return;
            }

            // A failed lookup cancels only under the forced check; otherwise
            // ValidateCodeSetBumonGroup has already reverted the text and focus may leave.
            if (!ValidateCodeSetBumonGroup(vNew))
            {
                if (this.IsValidate)
                {
                    e.Cancel = true;
                }
            }
            // Reset on every path so the next validation starts from the lenient mode.
            this.IsValidate = false;   //入力チェックしない場合は常にfalse（既に入力されているものをチェックしないようにする）
        }
        #endregion 出力範囲イベント（部門グループ）

        #region Dispose・コンポーネントデザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // components is the same container that the constructor handed to ReportController.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.GroupBoxDate = new TORMETO.Controls.TormetoGroupBox();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.GroupBoxBunruiHani = new TORMETO.Controls.TormetoGroupBox();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.RangeCodeSet = new TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet();
            this.LabeledComboBoxBunrui = new TORMETO.Controls.TormetoLabeledComboBox();
            this.FlowLayoutPanel.SuspendLayout();
            this.GroupBoxDate.SuspendLayout();
            this.GroupBoxBunruiHani.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 347);
            this.FunctionBar.Size = new System.Drawing.Size(478, 24);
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 128);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(452, 92);
            // 
            // ButtonColorSetting
            // 
            this.ButtonColorSetting.Location = new System.Drawing.Point(473, 338);
            // 
            // CheckOutputDetails
            // 
            this.CheckOutputDetails.Location = new System.Drawing.Point(12, 276);
            this.CheckOutputDetails.SelectedIndices = new int[0];
            this.CheckOutputDetails.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckOutputDetails.Size = new System.Drawing.Size(455, 61);
            this.CheckOutputDetails.TabIndex = 2;
            // 
            // ButtonPrintSettings
            // 
            this.ButtonPrintSettings.Location = new System.Drawing.Point(12, 338);
            // 
            // OutputHeader
            // 
            this.OutputHeader.Size = new System.Drawing.Size(452, 88);
            this.OutputMethodTextFile.Visible = false;
            this.OutputMethodPreviewDialog.Visible = false;
            this.OutputMethodExcelFile.Visible = false;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(238, 338);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(316, 338);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(394, 338);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.GroupBoxDate);
            this.FlowLayoutPanel.Controls.Add(this.GroupBoxBunruiHani);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 168);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(452, 88);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // GroupBoxDate
            // 
            this.GroupBoxDate.BottomControl = null;
            this.GroupBoxDate.Controls.Add(this.RangeDate);
            this.FlowLayoutPanel.SetFlowBreak(this.GroupBoxDate, true);
            this.GroupBoxDate.LabeledLineVisible = true;
            this.GroupBoxDate.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxDate.Name = "GroupBoxDate";
            this.GroupBoxDate.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
            this.GroupBoxDate.Size = new System.Drawing.Size(452, 40);
            this.GroupBoxDate.TabIndex = 0;
            this.GroupBoxDate.TabStop = false;
            this.GroupBoxDate.Text = "集計条件(&A)";
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(6, 20);
            this.RangeDate.MaxLabelLength = 12;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "集計期間";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(378, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // GroupBoxBunruiHani
            // 
            this.GroupBoxBunruiHani.BottomControl = null;
            this.GroupBoxBunruiHani.Controls.Add(this.CodeSetBumonGroup);
            this.GroupBoxBunruiHani.Controls.Add(this.RangeCodeSet);
            this.GroupBoxBunruiHani.Controls.Add(this.LabeledComboBoxBunrui);
            this.FlowLayoutPanel.SetFlowBreak(this.GroupBoxBunruiHani, true);
            this.GroupBoxBunruiHani.LabeledLineVisible = true;
            this.GroupBoxBunruiHani.Location = new System.Drawing.Point(0, 48);
            this.GroupBoxBunruiHani.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.GroupBoxBunruiHani.Name = "GroupBoxBunruiHani";
            this.GroupBoxBunruiHani.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
            this.GroupBoxBunruiHani.Size = new System.Drawing.Size(452, 40);
            this.GroupBoxBunruiHani.TabIndex = 1;
            this.GroupBoxBunruiHani.TabStop = false;
            this.GroupBoxBunruiHani.Text = "分類項目と出力範囲(&R)";
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Numeric;
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(191, 20);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 0;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(266, 20);
            this.CodeSetBumonGroup.TabIndex = 2;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            // 
            // RangeCodeSet
            // 
            this.RangeCodeSet.AutoTopMargin = false;
            this.RangeCodeSet.ClientProcess = null;
            this.RangeCodeSet.Location = new System.Drawing.Point(191, 20);
            this.RangeCodeSet.MaxCodeLength = 8;
            this.RangeCodeSet.MaxLabelLength = 8;
            this.RangeCodeSet.MaxNameLength = 0;
            this.RangeCodeSet.Name = "RangeCodeSet";
            this.RangeCodeSet.RangeGroupBoxText = "範囲";
            this.RangeCodeSet.RangeGroupBoxVisible = false;
            this.RangeCodeSet.Size = new System.Drawing.Size(210, 20);
            this.RangeCodeSet.TabIndex = 1;
            this.RangeCodeSet.ToGroupBoxText = "";
            this.RangeCodeSet.TrimEndMode = true;
            this.RangeCodeSet.TrimStartMode = true;
            this.RangeCodeSet.ClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSet_ClickFromReferButton2);
            this.RangeCodeSet.ClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSet_ClickToReferButton2);
            // 
            // LabeledComboBoxBunrui
            // 
            this.LabeledComboBoxBunrui.ClientProcess = null;
            this.LabeledComboBoxBunrui.DropDownWidth = 96;
            this.LabeledComboBoxBunrui.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxBunrui.LabelText = "分類項目";
            this.LabeledComboBoxBunrui.Location = new System.Drawing.Point(6, 20);
            this.LabeledComboBoxBunrui.MaxLabelLength = 12;
            this.LabeledComboBoxBunrui.MaxTextLength = 16;
            this.LabeledComboBoxBunrui.Name = "LabeledComboBoxBunrui";
            this.LabeledComboBoxBunrui.SelectedIndex = -1;
            this.LabeledComboBoxBunrui.SelectedItem = null;
            this.LabeledComboBoxBunrui.SelectedText = "";
            this.LabeledComboBoxBunrui.SelectedValue = null;
            this.LabeledComboBoxBunrui.Size = new System.Drawing.Size(168, 20);
            this.LabeledComboBoxBunrui.TabIndex = 0;
            this.LabeledComboBoxBunrui.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxBunrui_SelectedIndexChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ButtonColorSettingVisible = false;
            this.ButtonOKVisible = false;
            this.ButtonPrintSettingsVisible = false;
            this.ClientSize = new System.Drawing.Size(478, 394);
            this.Controls.Add(this.FlowLayoutPanel);
            this.ExcelVisible = false;
            this.KomokuNameVisible = false;
            this.Name = "MainForm";
            this.OutputRangeVisible = false;
            this.OutputTotalRowVisible = false;
            this.PreviewVisible = false;
            this.ReferVisible = true;
            this.TabularEnabled = false;
            this.TabularVisible = false;
            this.Text = "仕訳集計表";
            this.TextFileVisible = false;
            this.Controls.SetChildIndex(this.CheckOutputDetails, 0);
            this.Controls.SetChildIndex(this.ButtonColorSetting, 0);
            this.Controls.SetChildIndex(this.ButtonPrintSettings, 0);
            this.Controls.SetChildIndex(this.OutputHeader, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.GroupBoxDate.ResumeLayout(false);
            this.GroupBoxBunruiHani.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 集計日付帯PFlowLayoutPanelの値を管理します
        /// </summary>
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        /// <summary>
        /// 集計日付帯PGroupBoxを管理します
        /// </summary>
        private TormetoGroupBox GroupBoxDate;
        /// <summary>
        /// 集計日付帯PRangeDateを管理します
        /// </summary>
        private TormetoRangeDate RangeDate;
        /// <summary>
        /// 分類項目／出力範囲PGroupBoxを管理します
        /// </summary>
        private TormetoGroupBox GroupBoxBunruiHani;
        /// <summary>
        /// 分類範囲PRangeCodeSetを管理します
        /// </summary>
        private TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet RangeCodeSet;
        /// <summary>
        /// 分類項目PLabeledComboBoxを管理します
        /// </summary>
        private TormetoLabeledComboBox LabeledComboBoxBunrui;

        /// <summary>
        /// 部門グループのコードセットハンドラ
        /// </summary>
        private TormetoCodeSet CodeSetBumonGroup;

        #endregion Dispose・コンポーネントデザイナで生成されたコード
    }
}
