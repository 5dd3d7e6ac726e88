/*
 * Shows, read-only, the key fields of a received-journal entry: an activity-type label and three
 * key labels stacked in a flow panel. Initialize and ChangeSourceDetailType both route through one
 * private method that, for the account-key detail type, shows the activity type and third key with
 * one caption set, and otherwise hides them and relabels the first two keys. SetTargetValues
 * copies the entry's key values into the labels, and the view never reports an error.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.UIParts.ComboBox;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.ClientProxy;
using System.Windows.Forms;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.Acc.BusinessEntity.Settings;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// 預金明細表_入力行:キー項目クラス
    /// </summary>
    public partial class InputKeyView : UserControlBase, IReceivedJournalControl, ISetTargetValue<BEReceivedJournal>
    {

        #region - コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InputKeyView()
        {
            // Each label gets a flow break, so every label sits on its own row and a hidden label
            // leaves no gap in the auto-sized panel.
            InitializeComponent();
        }

        #endregion

        #region - インターフェース実装(IReceivedJournalControl)

        /// <summary>
        /// 明細区分から表示を初期化
        /// </summary>
        /// <param name="sourceDetailType"></param>
        public void Initialize(IClientProcess clientInfo, IRelationalMaster relationalMaster, SourceDetailType sourceDetailType)
        {
            // Only the detail type affects this view; clientInfo and relationalMaster are not used
            // here.
            this.InitializeControlDetailType(sourceDetailType);
        }

        /// <summary>
        /// 明細区分による表示切替
        /// </summary>
        /// <param name="sourceDetailType"></param>
        private void InitializeControlDetailType(SourceDetailType sourceDetailType)
        {
            // 明細区分によって、表示を切り変える。
            if (sourceDetailType == SourceDetailType.AccountKeySourceDetailType)
            {
                // Both branches set every caption and visibility they touch, since
                // ChangeSourceDetailType can switch types repeatedly and each branch must undo the
                // other's changes.
                this.AccountActivityTypeLabeledLabel.Visible = true;

                this.Key1LabeledLabel.LabelText = "取引内容";
                this.Key2LabeledLabel.LabelText = "備考";
                this.Key3LabeledLabel.Visible = true;

            }
            else
            {
                // Any detail type other than the account-key type falls here.
                this.AccountActivityTypeLabeledLabel.Visible = false;

                this.Key1LabeledLabel.LabelText = "利用先";
                this.Key2LabeledLabel.LabelText = "利用者";
                this.Key3LabeledLabel.Visible = false;
            }
        }
        /// <summary>
        /// 明細区分変更
        /// </summary>
        /// <param name="sourceDetailType"></param>
        public void ChangeSourceDetailType(SourceDetailType sourceDetailType)
        {
            // Uses the same path as Initialize, so captions and visibility are fully reapplied.
            this.InitializeControlDetailType(sourceDetailType);
        }

        /// <summary>
        /// 取引先マスタ更新
        /// </summary>
        /// <param name="relationalMaster"></param>
        public void RefreshRelationalMaster(IRelationalMaster relationalMaster)
        {
        }

        /// <summary>
        /// 入金伝票入力行情報セット
        /// </summary>
        /// <param name="target"></param>
        public void SetTargetValues(BEReceivedJournal target)
        {
            // Only target is checked; a null TransactionDetailKey would fail on the next line.
            if (target == null) throw AccExceptionFactory.CreateArgumentNullException("target");

            // Values are written even to hidden labels, so they appear if the detail type later
            // switches.
            this.AccountActivityTypeLabeledLabel.NameText = Tool.GetEnumFieldText<AccountActivityType>(target.TransactionDetailKey.AccountActivityType);
            this.Key1LabeledLabel.NameText = target.TransactionDetailKey.Key1;
            this.Key2LabeledLabel.NameText = target.TransactionDetailKey.Key2;
            this.Key3LabeledLabel.NameText = target.TransactionDetailKey.Key3;
        }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string ErrorMessage
        {
            // Display-only view, so there is never an error message.
            get { return string.Empty; }
        }

        /// <summary>
        /// エラーが発生しているか
        /// </summary>
        public bool HasError
        {
            get { return false; }
        }

        /// <summary>
        /// エラー項目にフォーカスをセット
        /// </summary>
        public void FocusError()
        {
        }

        #endregion

    }
}
