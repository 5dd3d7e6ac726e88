/*
 * Collects the conditions for a balance list report and hands them to an
 * IBalanceConditionDialogController, which supplies system settings, lookups and the condition
 * object. The public constructor builds the controls, configures them from controller data, then
 * lets the controller bind and fill them, so the controller must be set before any of that runs.
 * On OK the inputs are checked and, only if they pass, copied back through the controller. Cancel
 * and a user close both call RestoreValues so that edits are undone. The department-group box and
 * the range reference buttons open lookup dialogs and write the chosen codes back into the
 * controls.
 */
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;
using System;
using System.Linq;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    /// <summary>
    /// 残高一覧表 条件ダイアログ
    /// </summary>
    public partial class BalanceConditionDialog : TormetoConditionDialog
    {
        #region フィールド

        /// <summary>条件ダイアログコントローラー</summary>
        private readonly IBalanceConditionDialogController m_Controller;

        #endregion

        #region イベント

        /// <summary>
        /// 出力項目ボタンクリックイベントデータです。
        /// </summary>
        public class OutputItemsInputEventArgs : EventArgs
        {
            #region プロパティ

            /// <summary>
            /// 出力項目ボタンクリック時のオーナーフォームです。
            /// </summary>
            public IWin32Window Owner { get; }

            #endregion

            #region コンストラクタ

            /// <summary>
            /// 出力項目ボタンクリックイベントデータです。
            /// </summary>
            /// <param name="owner">出力項目ボタンクリック時のオーナーフォーム</param>
            public OutputItemsInputEventArgs(IWin32Window owner) : base()
            {
                Owner = owner;
            }

            #endregion
        }

        /// <summary>出力項目ボタンクリック時に発生します。</summary>
        public event EventHandler<OutputItemsInputEventArgs> OutputItemsInput;

        #endregion

        #region コンストラクタ

        /// <summary>Designer用</summary>
        private BalanceConditionDialog() : base()
        {
            // Builds every designer control. The public constructor chains here through this(), so
            // the controls exist before Initialize touches them.
            InitializeComponent();
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="controller">条件ダイアログコントローラー</param>
        public BalanceConditionDialog(IBalanceConditionDialogController controller)
            : this()
        {
            // Set first because Initialize, BindEntity and SetControlValues all read m_Controller.
            // Initialize configures the controls before the controller binds to them, and
            // SetControlValues runs last so the initial values land in controls that are already
            // set up.
            this.m_Controller = controller;

            // 初期化
            this.Initialize();

            // コントローラ側にコンポーネントを送信
            this.m_Controller.BindEntity(this);

            // プロパティにバインドしているものは初期値を反映させる
            this.m_Controller.SetControlValues(this);
        }

        #endregion

        #region 初期化処理

        /// <summary>initialize</summary>
        private void Initialize()
        {
            // 集計期間
            this.CalculateTermRangeDate.CalendarStyle = this.m_Controller.SysInfo.CalendarStyle;
            // Decides whether focus starts on the From or the To side of the period, following the
            // controller's input-date setting.
            this.CalculateTermRangeDate.FirstFocusItem = this.m_Controller.InputDateSetting.FirstFocusCondition;
            // Replaces the designer's LimitLength of 6 with the system's department digit count.
            // This works because InitializeComponent has already run by this point.
            this.CodeSetBumonGroup.LimitLength = m_Controller.SysInfo.BumonKeta;

            // Takes the IME mode for the department-group code from the per-item settings, so
            // typing in this box uses the mode configured for that item.
            this.CodeSetBumonGroup.ImeMode = m_Controller.KomokuItemImeMode.BumonGroupCode;

            // 分類項目
            this.BunruiItems.AddItemGoto(this.m_Controller.Key1Items.ToList(), this.m_Controller.SysInfo);
            // The three lists fill the designer's columns titled 毎, 別 and 順 in that order. ToList
            // copies each controller sequence into a list before it is passed on.
            this.BunruiItems.AddItemBetu(this.m_Controller.Key2Items.ToList(), this.m_Controller.SysInfo);
            // The third list holds the order items, which go into the column titled 順.
            this.BunruiItems.AddItemBunrui3(this.m_Controller.OrderItems.ToList(), this.m_Controller.SysInfo);
            
            //プログラムID設定
            this.BunruiItems.ProgramID = m_Controller.ClientInfo.ProgramId;

            // 出力条件
            this.OutputTotalZeroCheckBox.Text
                = $"差引残高が無い{(this.m_Controller.SystemKubun is PelrinixKanApplicationType.Uriage ? "得意先" : "支払先")}の出力";

            // 項目範囲
            this.OutputRange.AddLabeledComboItems(this.m_Controller.OutputRangeItems.ToList(), this.m_Controller.SysInfo, this.m_Controller.KomokuItemImeMode);
            this.OutputRange.StatusMsgCmb = "";
        }
        #endregion

        #region イベント処理

        /// <summary>
        /// OKボタンクリック時の処理
        /// </summary>
        protected override void ClickOkButton()
        {
            // Validation runs before anything reaches the controller, so a rejected input leaves
            // the controller's condition as it was.
            if (!this.ValidateControlValues())
            {
                // バリデートエラー時は処理を進行させない。
                this.DialogResult = DialogResult.None;
                // Setting DialogResult to None keeps a modal form open, so the user can correct
                // the input in the control that was given focus.
                return;
            }

            // コントローラ側にデータを渡す
            this.m_Controller.RetrieveControlValues();

            // RetrieveControlValues runs before the base handler, so the controller already holds
            // the values when the dialog finishes.
            base.ClickOkButton();
        }

        /// <summary>
        /// 入力チェック処理
        /// </summary>
        /// <returns>入力チェック結果</returns>
        private bool ValidateControlValues()
        {
            //-------------------------------------------------------
            // 入力チェック
            //--------------------------------------------------------
            // 集計期間
            // 期間の折り返し
            this.CalculateTermRangeDate.CompleteCurrent();
            // Completes any partly typed date and runs the exchange before the comparisons below.
            // The deletion-date checks then see the final From and To values.
            this.CalculateTermRangeDate.Exchange();

            // Both dates are compared as integers against the data-deletion date. Because the test
            // is <=, a date equal to the deletion date is rejected as well as any date before it.
            if (this.CalculateTermRangeDate.FromIntDate <= this.m_Controller.SysInfo.DelYMD)
            {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", this.m_Controller.GetDialogTitle());
                // Focus goes to whichever end failed, so the user lands on the wrong date.
                this.CalculateTermRangeDate.FocusFrom();
                return false;
            }

            // The To date is checked on its own. Even when From passes, a To at or before the
            // deletion date is refused and focus moves to To.
            if (this.CalculateTermRangeDate.ToIntDate <= this.m_Controller.SysInfo.DelYMD)
            {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", this.m_Controller.GetDialogTitle());
                this.CalculateTermRangeDate.FocusTo();
                return false;
            }

            // 部門グループ
            if (this.BunruiItems.SelectIDGoto is KomokuID.BumonGroupCode || this.BunruiItems.SelectIDBetu is KomokuID.BumonGroupCode)
            {
                // A department group is required only when it is chosen as one of the first two
                // grouping keys. Otherwise an empty box is accepted.
                if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
                {
                    // 空の場合はエラーダイアログ表示
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.m_Controller.GetDialogTitle());

                    this.CodeSetBumonGroup.Focus();
                    return false;
                }
            }
            // Entity取得
            // 空文字列の場合、EntityはNull
            if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                // The lookup passes an empty code and the id held in Condition.BumonGroupId, with
                // true as the third argument. The result is used only for the null test and to
                // store its bmg_id.
                var bumonGroup = this.m_Controller.GetBumonGroup(string.Empty, this.m_Controller.Condition.BumonGroupId, true);

                if (bumonGroup == null)
                {
                    // No message is shown here. Returning false leaves the dialog open with focus
                    // on the department-group box.
                    this.CodeSetBumonGroup.Focus();
                    return false;
                }
                else
                {
                    // Writes the looked-up id back into the condition, which RetrieveControlValues
                    // later hands on.
                    this.m_Controller.Condition.BumonGroupId = bumonGroup.bmg_id;
                }
            }

            // 項目1, 2
            return this.OutputRange.ErrCheckItem(true);
        }

        /// <summary>
        /// キャンセルボタンクリック時の処理
        /// </summary>
        protected override void ClickCancelButton()
        {
            // 親の処理
            base.ClickCancelButton();

            // コントローラ側の変更したデータをもとに戻す
            this.m_Controller.RestoreValues();
        }

        /// <summary>
        /// Closingイベントハンドラ
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base handler runs first. The restore then applies only when CloseReason is
            // UserClosing, such as the title-bar close button. ClickCancelButton makes its own
            // RestoreValues call.
            base.OnFormClosing(e);

            // クリックした[×]ボタンはここでチェック
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // コントローラ側の変更したデータをもとに戻す
                this.m_Controller.RestoreValues();
            }
        }

        /// <summary>
        /// 出力桁数ボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void ButtonOutputDigit_Click(object sender, EventArgs e)
        {
            // 出力桁数のダイアログを表示
            this.m_Controller.EditOutputDigits(this);
        }

        /// <summary>
        /// 出力項目ボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void OutputItemButton_Click(object sender, EventArgs e)
        {
            // The dialog shows nothing itself for the output items. It passes itself as the owner
            // so that a subscriber can open its own window over this dialog.
            this.OnOutputItemsInput(this);
        }

        /// <summary>
        /// 出力項目ボタンクリック
        /// </summary>
        /// <param name="owner">オーナーフォーム</param>
        private void OnOutputItemsInput(IWin32Window owner)
        {
            // With no subscriber attached, the null-conditional call does nothing and the click
            // has no effect.
            this.OutputItemsInput?.Invoke(this, new OutputItemsInputEventArgs(owner));
        }

        #region 設定範囲

        /// <summary>
        /// 項目範囲　設定範囲を押下時処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void OutputRange_RangeCodeSetClickReferButton(object sender, RefDataEventArgs e)
        {
            // 項目範囲 共通処理
            PelrinixRefController pelrinixRefController = new PelrinixRefController(m_Controller.SysInfo, m_Controller.ClientInfo);
            //項目によって呼び出すダイアログを変更
            switch (e.KomokuID)
            {
                // Each named case opens the reference dialog for that item and copies its status
                // into e.DialogResult. When a record was picked, its code is written into the
                // range box that was clicked. When nothing was picked, the box keeps its text.
                case KomokuID.Tokuisaki:
                    PelrinixRefResult<BESakuinTms> pelrinixTokuisakiRefResult = pelrinixRefController.ShowTms(this.OutputRange, e.ReferButton, SakuinMasterTypeTms.TokuisakiKoshin, 0, OnOffType.ON, e.InitializeCode, BumonOutputType.LoginBumon);
                    e.DialogResult = pelrinixTokuisakiRefResult.DialogStatus;
                    if (pelrinixTokuisakiRefResult.Target != null)
                    {
                        ReportCommon.SetCodeText(this.OutputRange, e.ClickControl, pelrinixTokuisakiRefResult.Target.TokuisakiCode);
                        return;
                    }
                    else
                    {
                        return;
                    }
                case KomokuID.Shiresaki:
                    // Same pattern as the customer case, using the supplier index and its code
                    // field.
                    PelrinixRefResult<BESakuinRms> pelrinixShiresakiRefResult = pelrinixRefController.ShowRms(this.OutputRange, e.ReferButton, SakuinMasterTypeRms.ShiresakiKoshin, 0, OnOffType.ON, e.InitializeCode, BumonOutputType.LoginBumon);
                    e.DialogResult = pelrinixShiresakiRefResult.DialogStatus;
                    if (pelrinixShiresakiRefResult.Target != null)
                    {
                        ReportCommon.SetCodeText(this.OutputRange, e.ClickControl, pelrinixShiresakiRefResult.Target.ShiresakiCode);
                        return;
                    }
                    else
                    {
                        return;
                    }
                case KomokuID.EMSB:
                    // The EMSB and EMST lookups take only the initial code and the
                    // login-department option, with no index type or flags.
                    PelrinixRefResult<BEEMSB> pelrinixEMSBRefResult = pelrinixRefController.ShowEmsb(this.OutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.LoginBumon);
                    e.DialogResult = pelrinixEMSBRefResult.DialogStatus;
                    if (pelrinixEMSBRefResult.Target != null)
                    {
                        ReportCommon.SetCodeText(this.OutputRange, e.ClickControl, pelrinixEMSBRefResult.Target.emsb_kbn);
                        return;
                    }
                    else
                    {
                        return;
                    }
                case KomokuID.EMST:
                    PelrinixRefResult<BEEMST> pelrinixEMSTRefResult = pelrinixRefController.ShowEmst(this.OutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.LoginBumon);
                    e.DialogResult = pelrinixEMSTRefResult.DialogStatus;
                    if (pelrinixEMSTRefResult.Target != null)
                    {
                        ReportCommon.SetCodeText(this.OutputRange, e.ClickControl, pelrinixEMSTRefResult.Target.emst_kbn);
                        return;
                    }
                    else
                    {
                        return;
                    }
                // Every other item goes to the shared ReportCommon handler, which receives the
                // same controller and event data.
                default:
                    ReportCommon.OnRangeCodeSetClickReferButton(this.OutputRange, pelrinixRefController, e);
                    return;
            }
        }

        /// <summary>
        /// 集計部門グループ設定範囲【...】押下
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // 集計部門グループデータの参照（共通ロジック）
            PelrinixRefController pelrinixRefController = new PelrinixRefController(m_Controller.SysInfo, m_Controller.ClientInfo);
            PelrinixRefResult<BESakuinBmg> pelrinixRefResult = pelrinixRefController.ShowBumonGroupDialog(this.CodeSetBumonGroup, CodeSetBumonGroup.ReferButton, CodeSetBumonGroup.CodeText);

            // A cancelled dialog or an empty selection sets e.Cancel, so the box keeps its current
            // code.
            if (pelrinixRefResult.DialogStatus != DialogResult.Cancel && pelrinixRefResult.Target != null)
            {
                // Picking the code already cached in the controller counts as success with no
                // lookup. The cached value is the one ValidateCodeSetBumonGroup last stored.
                if (m_Controller.BumonGroupCode == pelrinixRefResult.Target.BumonGroupCode)
                {
                    return;
                }

                // 独自の入力チェック処理を行う
                if (!this.ValidateCodeSetBumonGroup(pelrinixRefResult.Target.BumonGroupCode))
                {
                    // If validation fails, the pick is cancelled. ValidateCodeSetBumonGroup may
                    // already have put back the previous code text.
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }

        }

        /// <summary>
        /// 集計部門グループ設定範囲 設定範囲コードの編集中に発生します。 
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">設定範囲コードの編集後に発生するイベントのデータ</param>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // 現在の入力値
            string currentCode = this.CodeSetBumonGroup.CodeText.TrimEnd();

            // TormetoControlの入力チェック呼び出しか判断（ユーザーが編集中の時）
            if (e.Trigger == ValidatingTrigger.Leave)
            {
                // IsValidate is true only when the check comes from leaving the box. It decides
                // whether an error shows a message and cancels, and it is passed on to
                // GetBumonGroup.
                this.m_Controller.IsValidate = true;
            }
            else
            {
                this.m_Controller.IsValidate = false;
            }

            // This is the same required-group condition that ValidateControlValues checks on OK,
            // applied while the user is editing.
            if (this.BunruiItems.SelectIDGoto is KomokuID.BumonGroupCode || this.BunruiItems.SelectIDBetu is KomokuID.BumonGroupCode)
            {
                if (string.IsNullOrEmpty(currentCode))
                {
                    // Example: the box is cleared while the group is a key. Leaving the box shows
                    // the message and cancels, while any other trigger only restores the earlier
                    // code and name.
                    if (this.m_Controller.IsValidate)
                    {
                        // 空の場合はエラーダイアログ表示
                        TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.m_Controller.GetDialogTitle());

                        // 先頭にカーソルを合わせる
                        e.Cancel = true;
                    }
                    // 前の値に戻す
                    this.CodeSetBumonGroup.CodeText = this.m_Controller.BumonGroupCode;
                    // The name is restored together with the code, so the two stay a matching
                    // pair.
                    this.CodeSetBumonGroup.NameText = this.m_Controller.BumonGroupMei;

                    // Every exit from this handler resets IsValidate to false, so the flag never
                    // carries over to the next call.
                    this.m_Controller.IsValidate = false;
                    return;
                }
            }

            // 値が同じなら処理を抜ける
            if (m_Controller.BumonGroupCode == currentCode)
            {
                // 正式名称名を入力
                this.CodeSetBumonGroup.NameText = this.m_Controller.BumonGroupMei;

                this.m_Controller.IsValidate = false;
                return;
            }

            // 入力された値を元にコントロールの値を更新し、エラーがなければTrue
            if (!this.ValidateCodeSetBumonGroup(currentCode))
            {
                // A failed lookup cancels only on Leave. On other triggers the failure is silent.
                if (this.m_Controller.IsValidate)
                {
                    e.Cancel = true;
                }
            }

            this.m_Controller.IsValidate = false;
        }

        /// <summary>
        /// Validateメソッドの内部処理
        /// </summary>
        /// <param name="newValue">新しい値</param>
        /// <returns>チェック結果</returns>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // 集計部門グループコード存在チェック
            BEBMG bumonGroup = m_Controller.GetBumonGroup(newValue, 0, m_Controller.IsValidate);

            // The lookup is by code with id 0, and the IsValidate flag is passed through. A null
            // result means no usable group was found.
            if (bumonGroup == null)
            {
                // 画面コンディション用のクラスがnullでない場合は、以前の値をコントロールに反映
                if (this.m_Controller.Condition.BumonGroup != null)
                {
                    // The previous code is put back only when the condition already holds a group
                    // object. Otherwise the invalid text stays in the box.
                    this.CodeSetBumonGroup.CodeText = m_Controller.BumonGroupCode;
                }

                return false;
            }

            // 集計部門グループ名
            this.m_Controller.Condition.BumonGroupId = bumonGroup.bmg_id;
            // On success the condition id, the control's code and name, and the controller's
            // cached code and name are all updated together. The "same value" checks in both
            // handlers compare against that cache.
            this.CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
            this.CodeSetBumonGroup.NameText = bumonGroup.bmg_name;
            m_Controller.BumonGroupCode = bumonGroup.bmg_code;
            m_Controller.BumonGroupMei = bumonGroup.bmg_name;

            return true;
        }
        #endregion
        #endregion
    }
}
