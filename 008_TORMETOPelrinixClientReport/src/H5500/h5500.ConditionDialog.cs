/*
 * Lets the user set this report's conditions: how many past billing rounds to show, a minimum
 * balance-carryover count, whether to output customers with no balance and no transactions, a
 * department group, and two classification keys. InitializeFormItemValues copies
 * ReportController.CurrentCondition into the controls, and RetrieveFormItemValues copies the
 * controls back. The department group code is checked in three places: on text validation, after
 * the reference dialog, and on OK. Each check writes accepted values into CurrentCondition and
 * into m_BumonGroupCode/m_BumonGroupMei. Those two fields hold the last accepted code and name,
 * and the control is restored from them when input is blank or unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.UITools;

using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Client.Report.H5500
{
    //----------------
    // 掛金返済額一覧
    //----------------
    /// <summary>
    /// ダイアログクラス。 
    /// </summary>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
	{
        /// <summary>
        /// Exposes the base controller as this report's controller type, so the report-specific
        /// item lists, key lists and CurrentCondition can be reached; the constructor passes that
        /// type to the base.
        /// </summary>
        private ReportController ReportController => (ReportController)base.ReportController;

        #region フィールド

	    /// <summary>
	    /// Last accepted department group code and name. They are filled by
	    /// InitializeFormItemValues and by a successful ValidateCodeSetBumonGroup, used to restore
	    /// the control, and compared against the reference dialog's pick to skip revalidation.
	    /// </summary>
	    string m_BumonGroupCode = "";
	    string m_BumonGroupMei = "";

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller"></param>
        public ConditionDialog(ReportController controller) : base(controller)
        {
            InitializeComponent();
        }

        #region パブリックプロパティ
        /// <summary>
        /// チェック
        /// </summary>
        public bool IsValidate { get; set; }
        #endregion

        #region フォームイベントプロシージャ
        /// <summary>
        /// 部門グループ、参照ボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //参照画面を呼出す
            PelrinixRefResult<BESakuinBmg> result = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo).ShowBumonGroupDialog(CodeSetBumonGroup, CodeSetBumonGroup.ReferButton, CodeSetBumonGroup.CodeText);

            //参照画面がキャンセルじゃない場合
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                //選択項目と部門グループが一致している場合処理終了
                if (m_BumonGroupCode == result.Target.BumonGroupCode)
                {
                    //TexBox.Focus()だとFocus戻りしない
                    return;
                }
                // A code that differs from the cached one is looked up; on success
                // ValidateCodeSetBumonGroup writes it into the control, the condition and the
                // cache, and on failure the control is told via e.Cancel.
                if (!this.ValidateCodeSetBumonGroup(result.Target.BumonGroupCode))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // A cancelled reference dialog, or one that returns no target, is reported to the
                // control the same way as a rejected code.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 部門グループ、テキストボックス入力チェック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Trailing blanks are dropped so that, for example, "01  " compares equal to a stored
            // "01" in the unchanged-code check below.
            string tempCode = CodeSetBumonGroup.CodeText.TrimEnd();
            //チェックフラグ更新
            if (e.Trigger == ValidatingTrigger.Move) this.IsValidate = true;
            else this.IsValidate = false;

            //抽出条件が部門の場合
            if ((int)PelrinixBunruiItems.SelectIDGoto == (int)KomokuID.Bumon || (int)PelrinixBunruiItems.SelectIDBetu == (int)KomokuID.Bumon)
            {
                //部門グループチェック
                if (string.IsNullOrEmpty(tempCode))
                {
                    // The warning and e.Cancel happen only when the validation was triggered by a
                    // move; other triggers restore the field silently.
                    if (this.IsValidate)
                    {
                        TormetoMessageBox.ShowExclamation(this, "{0}を入力してください。".Fmt("部門グループ"), ReportController.Caption);
                        e.Cancel = true;
                    }
                    // A blank code is replaced with the last accepted code and name, so the field
                    // is not left empty while a department key is selected.
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    this.IsValidate = false;
                    return;
                }
            }

            //部門CDが変更されてない場合
            if (ReportController.CurrentCondition.BumonGroup == tempCode)
            {
                // The code matches the stored condition, so only the name is refreshed from the
                // cache and no lookup is made.
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
                this.IsValidate = false;
                return;
            }

            // For a new code, a failed lookup puts the condition's code back into the field; the
            // edit is blocked only when triggered by a move.
            if (!this.ValidateCodeSetBumonGroup(tempCode))
            {
                if (this.IsValidate)
                {
                    e.Cancel = true;
                }
            }
            // IsValidate is cleared on every exit from this handler, so a later call from the
            // reference button passes false to GetBumonGroup.
            this.IsValidate = false;
        }
        #endregion

        #region オーバーライド
        protected override void OnCreateControl()
        {
            // The designer's string items are replaced with the controller's item objects;
            // InitializeFormItemValues selects by matching these objects, and
            // RetrieveFormItemValues casts SelectedItem to OutPutRirekiItem and ArrearsItem, which
            // plain strings would not satisfy.
            ComboBoxRireki.Items.Clear();
            ComboBoxRireki.Items.AddRange(ReportController.RecordCountItems.ToArray());
            ComboBoxArrears.Items.Clear();
            ComboBoxArrears.Items.AddRange(ReportController.ArrearsItems.ToArray());

            // The code length limit follows the system's department digit count instead of the
            // designer value of 6.
            CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;

            // Fills the per-key and by-key selectable items from the controller's two key ID
            // lists, using the system info.
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, ReportController.SysInfo);
            // コントロールに共通属性値を設定
            this.PelrinixBunruiItems.ProgramID = ReportController.ProgramId;
            this.PelrinixBunruiItems.ProgramName = ReportController.Caption;

            base.OnCreateControl();

        }

        /// <summary>
        /// 画面表示の初期化を行います。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            // Find returns null when no item matches the stored value, leaving the combo
            // unselected; RetrieveFormItemValues then keeps the condition's previous value.
            ComboBoxRireki.SelectedItem = ReportController.RecordCountItems.Find(item => item.RirekiKensu == ReportController.CurrentCondition.OutPutRireki);
            ComboBoxArrears.SelectedItem = ReportController.ArrearsItems.Find(item => item.Arrears == ReportController.CurrentCondition.Arrears);
            CheckBoxOutput.Checked = ReportController.CurrentCondition.IsNothingTMS;

            this.IsValidate = false;
            //部門グループ
            BEBMG bmg = ReportController.GetBumonGroup("", ReportController.CurrentCondition.BumonGroupId, false);
            // The stored group id is looked up with an empty code. If it is not found, the
            // control, the condition (id 0, empty code) and the cache are all cleared together.
            if (bmg == null)
            {
                CodeSetBumonGroup.CodeText = string.Empty;
                CodeSetBumonGroup.NameText = string.Empty;
                ReportController.CurrentCondition.BumonGroupId = 0;
                ReportController.CurrentCondition.BumonGroup = string.Empty;
                m_BumonGroupCode = string.Empty;
                m_BumonGroupMei = string.Empty;
            }
            else
            {
                // When found, the control, the condition and the cache are set from the master
                // record, so the unchanged-code check in the validating handler starts from a
                // consistent state.
                CodeSetBumonGroup.CodeText = bmg.bmg_code;
                CodeSetBumonGroup.NameText = bmg.bmg_name;
                ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;
                m_BumonGroupCode = bmg.bmg_code;
                m_BumonGroupMei = bmg.bmg_name;
            }
            //抽出条件で部門データを初期値でセットする
            PelrinixBunruiItems.SelectIDGoto = ReportController.CurrentCondition.Key1;
            // These key selections decide whether a department group code is required in the
            // validating handler and in ClickOkButton.
            PelrinixBunruiItems.SelectIDBetu = ReportController.CurrentCondition.Key2;
        }

        /// <summary>
        /// 範囲コードセットの参照ボタンをクリックされたとき
        /// </summary>
        /// <param name="pelrinixRefDialog"></param>
        /// <param name="e"></param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Customer, Emsb and Emst items open their own reference dialogs here; any other item
            // falls through to the base handler.
            switch (e.KomokuID)
            {
                case KomokuID.Tokuisaki:
                    //参照画面を呼出す
                    PelrinixRefResult<BESakuinTms> tm = pelrinixRefDialog.ShowTms(BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeTms.TokuisakiAll, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.Bumon);
                    // The dialog status is passed back even when nothing was picked; the code is
                    // written into the clicked control only when a target came back.
                    e.DialogResult = tm.DialogStatus;
                    //変更があった場合
                    if (tm.Target != null)
                    {
                        //得意先(Full)
                        //  コード
                        this.SetCodeText(e.ClickControl, tm.Target.TokuisakiCode);
                    }
                    break;
                case KomokuID.Emsb:
                    //参照画面を呼出す
                    PelrinixRefResult<BEEMSB> emsb = pelrinixRefDialog.ShowEmsb(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Bumon);
                    e.DialogResult = emsb.DialogStatus;
                    if (emsb.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, emsb.Target.emsb_kbn);
                    }
                    break;
                case KomokuID.Emst:
                    //参照画面を呼出す
                    PelrinixRefResult<BEEMST> emst = pelrinixRefDialog.ShowEmst(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Bumon);
                    e.DialogResult = emst.DialogStatus;
                    if (emst.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, emst.Target.emst_kbn);
                    }
                    break;
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        /// <summary>
        /// 画面の値を接続オブジェクトのプロパティに設定を行います。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            // The as-casts give null when nothing is selected or the item has another type; in
            // that case the condition keeps its previous value.
            var selectedRirekiItem = ComboBoxRireki.SelectedItem as OutPutRirekiItem;
            if (selectedRirekiItem != null)
            {
                ReportController.CurrentCondition.OutPutRireki = selectedRirekiItem.RirekiKensu;
            }
            var selectedArrearsItem = ComboBoxArrears.SelectedItem as ArrearsItem;
            if (selectedArrearsItem != null)
            {
                ReportController.CurrentCondition.Arrears = selectedArrearsItem.Arrears;
            }
            // The checkbox is written on every retrieval, unlike the combos.
            ReportController.CurrentCondition.IsNothingTMS = CheckBoxOutput.Checked;

            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
        }

        /// <summary>
        /// 出力桁数ダイアログ表示ボタン押下
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // ConditionCollection must hold at least one condition, because First throws on an
            // empty sequence. Only the first condition is shown and edited in the digits dialog.
            BEH5500Condition cond = this.ReportController.ConditionCollection.First(); // 1件目のみ表示用
            // 設定値の制御を行うコントローラーを作成
            OutputDigitsDialogController controller = new OutputDigitsDialogController(cond, this.ReportController.SysInfo);

            // The using block disposes the dialog; the edited values are read afterwards from the
            // controller, not from the dialog.
            using (PelrinixOutputDigitsDialog dlg = new PelrinixOutputDigitsDialog(controller))
            {
                // OKが押下されていない場合は処理を終了
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
            }

            // 変更された値を画面の帳票用コールに設定する
            this.ReportController.ConditionCollection.ForEach(condition =>
            {
                // On OK, the two customer digit settings are copied to every condition in the
                // collection; cancel leaves all of them unchanged.
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
            });
        }
        #endregion

        #region メソッド（プライベート）
        /// <summary>
        /// ＯＫボタンクリック
        /// </summary>
        protected override void ClickOkButton()
        {
            //抽出条件が部門の場合
            if ((int)PelrinixBunruiItems.SelectIDGoto == (int)KomokuID.Bumon || (int)PelrinixBunruiItems.SelectIDBetu == (int)KomokuID.Bumon)
            {
                // When either key is Department, an empty code keeps the dialog open: a message is
                // shown, focus moves to the field, CheckValue is set to false, and
                // base.ClickOkButton is skipped.
                if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, "{0}を入力してください。".Fmt("部門グループ"), ReportController.Caption);
                    CodeSetBumonGroup.Focus();
                    base.CheckValue = false;
                    return;
                }
            }

            //入力されている場合
            if (!string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                // The stored group id is rechecked with the flag set to true; a null result keeps
                // the dialog open in the same way, otherwise the id is refreshed from the record.
                BEBMG temp = ReportController.GetBumonGroup("", ReportController.CurrentCondition.BumonGroupId, true);
                if (temp == null)
                {
                    CodeSetBumonGroup.Focus();
                    base.CheckValue = false;
                    return;
                }
                ReportController.CurrentCondition.BumonGroupId = temp.bmg_id;
            }
            base.ClickOkButton();
        }

        /// <summary>
        /// 部門グループチェック
        /// </summary>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // The code is looked up with id 0, and the current IsValidate value is passed as the
            // third argument.
            BEBMG bmg = ReportController.GetBumonGroup(newValue, 0, IsValidate);
            if (bmg == null)
            {
                // On failure the field reverts to the condition's code when that code is not null;
                // the name and the cache stay as they were.
                if (ReportController.CurrentCondition.BumonGroup != null)
                {
                    CodeSetBumonGroup.CodeText = ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }
            // On success the condition, the control and the cache are all updated to the found
            // record, so later unchanged-code checks compare against this code.
            ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
            ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;

            CodeSetBumonGroup.CodeText = bmg.bmg_code;
            m_BumonGroupCode = bmg.bmg_code;
            m_BumonGroupMei=bmg.bmg_name;
            CodeSetBumonGroup.NameText = bmg.bmg_name;
            return true;

        }
        #endregion
    }
}
