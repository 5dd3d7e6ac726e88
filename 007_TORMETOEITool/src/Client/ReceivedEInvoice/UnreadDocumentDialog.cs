using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    /// <summary>
    /// 新規受信画面です。
    /// </summary>
    internal partial class UnreadDocumentDialog : TormetoDialog
    {
        /// <summary>
        /// 未読請求書・受領書項目とその制御の管理オブジェクトです。
        /// </summary>
        private UnreadDataManager m_Manager;

        /// <summary>
        /// 受信対象として指定されたデータと取引先を取得します。
        /// </summary>
        public Dictionary<Data, BEReceivedEInvoiceTarget> RecieveDocuments { get; private set; } = new Dictionary<Data, BEReceivedEInvoiceTarget>();

        /// <summary>
        /// 受信対象として作成する新規インボイス事業者登録番号とそれが使用されている取引先の一覧を取得します。
        /// </summary>
        public List<BEReceivedEInvoiceTarget> CreateTargets { get; private set; } = new List<BEReceivedEInvoiceTarget>();

        /// <summary>
        /// 受信対象から削除するインボイス事業者登録番号とそれが使用されていた取引先の一覧を取得します。
        /// </summary>
        public List<BEReceivedEInvoiceTarget> DeleteTargets { get; private set; } = new List<BEReceivedEInvoiceTarget>();

        /// <summary>
        /// Read live from the check box, so the value reflects the state at the time of reading,
        /// including after the dialog closes.
        /// </summary>
        public bool RecieveAsChecked => RecieveAsCheckedCheckBox.Checked;

        private string m_PartnerText = "マスター";
        public string PartnerText
        {
            get => m_PartnerText;
            set
            {
                m_PartnerText = value;

                // The caption is rebuilt from the partner text; "(&Z)" keeps Alt+Z as the access
                // key whatever text is set.
                string buttontext = m_PartnerText + "から自動選択(&Z)";

                // 最大長をセット
                ButtonCheckByPartner.MaxTextLength = StringTool.GetStringLength(buttontext);
                ButtonCheckByPartner.Text = buttontext;
            }
        }

        /// <summary>
        /// 取引先に基づいて受信チェックの状態を決定するためのイベントです。
        /// </summary>
        public event EventHandler<NeedCheckStateByPartnerEventArgs> NeedCheckStateByPartner;

        /// <summary>
        /// 画面の標準のマージン。
        /// 自動レイアウトで僅かに余白が増減する不具合があるためキャッシュします。
        /// </summary>
        private Padding m_ButtonMarginCache = new Padding(0);

#region メソッド
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public UnreadDocumentDialog()
        {
            this.InitializeComponent();
            // Captured right after InitializeComponent so the designer margin becomes the
            // reference that UpdateLayout restores.
            m_ButtonMarginCache = ButtonCheckByPartner.Margin;
        }

        /// <summary>
        /// 新規受信画面オブジェクトを生成します。
        /// </summary>
        /// <param name="unreadDetailDatas">サーバから取得した未読項目と取引先の一覧。</param>
        /// <param name="currentSavedTargets">現在のPMでの保存済み受信対象。</param>
        /// <param name="logOnUserId">ログイン中のユーザーID。</param>
        /// <param name="findInvoiceIssuers">インボイス事業者を検索する処理。</param>
        /// <param name="mode">現在の起動モード。</param>
        /// <param name="condition">サーバから取得した受信条件。</param>
        /// <param name="recieveAsChecked">確認済として受信するかどうかの初期値。</param>
        public UnreadDocumentDialog(IEnumerable<Data> unreadDetailDatas,
                IEnumerable<BEReceivedEInvoiceTarget> currentSavedTargets,
                int logOnUserId,
                Func<BEInvoiceIssuerCondition, List<Announcement>> findInvoiceIssuers,
                KoyomiMode mode,
                BENewReceptionCondition condition,
                bool recieveAsChecked)
            : this()
        {
            // The parameterless constructor leaves m_Manager null, and OnLoad passes it to the
            // table unchecked, so only this constructor gives a usable dialog.
            m_Manager = new UnreadDataManager(unreadDetailDatas, currentSavedTargets, logOnUserId, findInvoiceIssuers, mode, condition);
            RecieveAsCheckedCheckBox.Checked = recieveAsChecked;
        }

        /// <summary>
        /// 画面のロード時の処理です。
        /// </summary>
        /// <param name="e">イベント パラメータです。</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.MainTable.Initialize(m_Manager);
            this.MainTable.Select();
        }

        /// <summary>
        /// 画面コントロールをコードで指定した位置に配置します。
        /// </summary>
        protected override void UpdateLayout()
        {
            base.UpdateLayout();

            // Before load the buttons may not be ready, and with auto layout off their designer
            // positions are kept.
            if (!this.ButtonAutoLayout || !this.IsLoaded)
            {
                return;
            }

            // 画面上の下部にあるボタンを一列に並べる
            var bottom = this.StatusBarVisible ? this.ClientRectangle.Bottom - this.StatusBar.Height : this.ClientRectangle.Bottom;
            // Buttons are laid left to right in TabIndex order from 9 pixels in, each bottom
            // aligned above the status bar when one is shown.
            var nextLeft = this.ClientRectangle.Left + 9;

            foreach (var button in new[] { this.ButtonAllCheck, this.ButtonAllUncheck, this.ButtonCheckByPartner }
                .OrderBy(target => target.TabIndex))
            {
                // ボタンのマージンが変わらないように
                if (button.Margin != m_ButtonMarginCache)
                {
                    button.Margin = m_ButtonMarginCache;
                }

                button.Top = bottom - (button.Height + button.Margin.Bottom);
                button.Left = nextLeft + button.Margin.Left;

                // A hidden button still gets positioned, but does not advance nextLeft, so the
                // next visible button takes its place without a gap.
                if (button.Visible)
                {
                    nextLeft = button.Left + button.Width;
                }
            }
        }
#endregion

#region イベント ハンドラ

        private void CommandManager_Command(object sender, Controls.CommandItemEventArgs e)
        {
            ExecuteCommand(e.CommandItem);
        }

        private void ExecuteCommand(Controls.TormetoCommandItem commandItem)
        {
            if (commandItem == CommandItemAllCheck)
            {
                ChangeAllTableChecked(true);
            }
            else if (commandItem == CommandItemAllUncheck)
            {
                ChangeAllTableChecked(false);
            }
            else if (commandItem == this.CommandItemCheckByPartner)
            {
                this.ChangeTableCheckedByPartner();
            }
        }

        private void ChangeAllTableChecked(bool newValue)
        {
            this.MainTable.ChangeAllChecked(newValue);
            this.MainTable.Focus();
        }

        /// <summary>
        /// 取引先に基づいて受信チェック設定を変更します。
        /// </summary>
        private void ChangeTableCheckedByPartner()
        {
            // 外部からの受信情報を参照して、受信チェックを入れるかどうかを制御。

            if(NeedCheckStateByPartner == null)
            {
                // With no handler there is no partner information, so the table checks are left
                // unchanged.
                return;
            }
            NeedCheckStateByPartnerEventArgs e = new NeedCheckStateByPartnerEventArgs();

            this.NeedCheckStateByPartner(this, e);

            // FindResult is whatever the handler set; if the handler leaves it unset, null is
            // passed on to the table.
            this.MainTable.ChangeCheckedByPartner(e.FindResult);
            this.MainTable.Focus();
        }

        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            // Table edits are pushed into the manager first so the checks below see the current
            // selection.
            this.MainTable.RetrieveData();

            if(!m_Manager.ExistCheckedData)
            {
                ShowNotExistMessage();
                // No checked items closes the dialog as Cancel, so the caller receives nothing.
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }

            var needSaveTarget = false;

            if(m_Manager.ExistChangeTargetSaved)
            {
                var result = ConfirmSavingTarget();
                if(result == System.Windows.Forms.DialogResult.Cancel)
                {
                    // None keeps the dialog open, so cancelling the save prompt returns the user
                    // to the selection.
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
                // Yes saves the selection for later receptions; No still downloads but leaves
                // saved targets untouched.
                needSaveTarget = result == System.Windows.Forms.DialogResult.Yes;
            }
            RetrieveData(needSaveTarget);
        }

        private void ShowNotExistMessage()
        {
            // ダウンロード対象が存在しません。
            TormetoMessageBox.ShowInformation(this, "ダウンロード対象がありません。", Text);
        }

        private DialogResult ConfirmSavingTarget()
        {
            // 選択中のダウンロード対象を受信対象として保存するか。
            var message = "今回の選択内容を次回以降の受信時にもダウンロード対象として選択しますか？";
            var result = false;

            if(TormetoMessageBox.ShowConfirm(this, message, Text, ref result))
            {
                // ShowConfirm returns false when the prompt itself is cancelled; otherwise result
                // carries the yes or no answer.
                return result ? System.Windows.Forms.DialogResult.Yes : DialogResult.No;
            }
            else
            {
                return DialogResult.Cancel;
            }
        }

        private void RetrieveData(bool needSaveTarget)
        {
            this.RecieveDocuments = m_Manager.RetrieveCheckedData();

            // Without saving, CreateTargets and DeleteTargets keep their earlier values, empty
            // lists unless set by a previous call.
            if(needSaveTarget)
            {
                this.CreateTargets = m_Manager.RetrieveCreateTargets();
                this.DeleteTargets = m_Manager.RetrieveDeleteTargets();
            }
        }

#endregion
    }
    /// <summary>
    /// 受信対象変更イベントのイベント引数クラスです。
    /// </summary>
    public class NeedCheckStateByPartnerEventArgs : EventArgs
    {
        /// <summary>
        /// マスター外部検索結果を取得または設定します。
        /// </summary>
        public Dictionary<string, bool> FindResult { get; set; }
    }
}
