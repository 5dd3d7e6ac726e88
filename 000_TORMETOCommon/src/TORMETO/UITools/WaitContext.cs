/*
 * Carries state between a WaitDialog and the work it runs on another thread. The work sets
 * progress and message, which are pushed to the dialog, and it reads Cancel, which the dialog
 * sets. The work can also leave an error message to be shown after the dialog closes.
 */
using System.Windows.Forms;

namespace TORMETO.UITools
{
    /// <summary>
    /// 待機ダイアログの処理に渡す状態（キャンセル・進捗・メッセージ・終了後のエラー）
    /// </summary>
    public class WaitContext
    {
        private readonly WaitDialog m_Owner;
        private int m_ProgressValue;
        private int m_MaximumProgressValue;
        private string m_Message;

        public WaitContext(WaitDialog owner)
        {
            m_Owner = owner;
        }

        /// <summary>待機ダイアログ</summary>
        public WaitDialog Owner
        {
            get { return m_Owner; }
        }

        /// <summary>キャンセルされたか（処理が true にするとやめたことになる）</summary>
        public bool Cancel { get; set; }

        /// <summary>表示するメッセージ</summary>
        public string Message
        {
            get { return m_Message; }
            // Each setter forwards to the owner, which posts a UI update. With a null owner the
            // value is only stored.
            set { m_Message = value; m_Owner?.UpdateProgress(this); }
        }

        /// <summary>進捗の値</summary>
        public int ProgressValue
        {
            get { return m_ProgressValue; }
            set { m_ProgressValue = value; m_Owner?.UpdateProgress(this); }
        }

        /// <summary>進捗の最大値</summary>
        public int MaximumProgressValue
        {
            get { return m_MaximumProgressValue; }
            set { m_MaximumProgressValue = value; m_Owner?.UpdateProgress(this); }
        }

        /// <summary>終了後に出すエラー</summary>
        public string ErrorMessage { get; private set; }

        public string ErrorCaption { get; private set; }

        /// <summary>ダイアログを閉じた後に警告を出す</summary>
        public void SetErrorOnFinish(string message, string caption)
        {
            // WaitDialog.OnFormClosed shows this after closing when the message is non-empty. This
            // overload keeps any icon that was set earlier.
            ErrorMessage = message;
            ErrorCaption = caption;
        }

        /// <summary>終了後に出すメッセージのアイコン（既定は警告）</summary>
        public MessageBoxIcon ErrorIcon { get; private set; } = MessageBoxIcon.Exclamation;

        /// <summary>ダイアログを閉じた後に、アイコンを指定してメッセージを出す（対象データなしのお知らせなど）</summary>
        public void SetErrorOnFinish(string message, string caption, MessageBoxIcon icon)
        {
            SetErrorOnFinish(message, caption);
            ErrorIcon = icon;
        }

        /// <summary>ダイアログを閉じた後に、業務エラーのメッセージをアイコンを指定して出す</summary>
        public void SetErrorOnFinish(TORMETO.BaseFramework.BusinessResult result, string caption, MessageBoxIcon icon)
        {
            // An empty ErrorMessage on the result means nothing is shown after closing.
            SetErrorOnFinish(result.ErrorMessage, caption, icon);
        }
    }
}
