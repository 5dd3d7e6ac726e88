/*
 * Builds and sends the registration desk's notification mails through AwsClient. Each MailDetail
 * subclass fixes a subject and chooses whether the body carries an activation code or a one-time
 * public key. The base constructor looks up the invoice issuer by registration number and
 * serializes the body to JSON. Each Execute method builds its detail and runs SendMail inside a
 * modal wait dialog, then returns the ErrorMessage left on the detail. The lookup, the send or the
 * service reply can each set that message, and a detail whose lookup already failed is never sent.
 */
using Newtonsoft.Json;
using TORMETO.Mail.Aws;
using TORMETO.ClientTemplates;
using TORMETO.BaseFramework;
using System;
using System.Linq;
using System.Windows.Forms;
using TORMETO.UITools;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace TORMETO.EITool.Client.ApplyForEInvoiceRegistration
{
    /// <summary>
    /// メールの送信を行うクラス
    /// </summary>
    internal class RequestMailController
    {
        /// <summary>
        /// メールの件名、メッセージ、宛先の内容を格納する
        /// </summary>
        internal class MailDetail
        {
            /// <summary>
            /// エラーメッセージ
            /// </summary>
            public string ErrorMessage { get; set; }

            /// <summary>
            /// 件名
            /// </summary>
            public string Title { get; set; }

            /// <summary>
            /// メッセージ
            /// </summary>
            public string Message { get; }

            /// <summary>
            /// 宛先
            /// </summary>
            public string Address { get; private set; } = "registration-desk@mailhost.example";

            /// <summary>
            /// コンストラクター
            /// </summary>
            public MailDetail(BEEInvoiceRegistration target, string activationCode, string serialNumber, string publicKeyForOneTime, string testAddress)
            {
                // A non-empty test address replaces the default recipient for this mail only.
                if (!string.IsNullOrEmpty(testAddress))
                {
                    this.Address = testAddress;
                }

                // The lookup runs inside the constructor, so a failed lookup sets ErrorMessage
                // before any send is attempted.
                Announcement invoiceIssuerInfo = GetInvoiceIssuerInfo(target.RegistrationNumber);

                // The body is only the JSON of MailMessage. The subject is set later by each
                // subclass constructor and travels separately in CreateAwsMessage.
                this.Message = Newtonsoft.Json.JsonConvert.SerializeObject(new MailMessage(target, invoiceIssuerInfo, activationCode, serialNumber, publicKeyForOneTime));
            }

            /// <summary>
            /// 適格請求発行事業者を検索する
            /// </summary>
            private Announcement GetInvoiceIssuerInfo(string registrationNumber)
            {
                var result = new InvoiceIssuerTool().FindInvoiceIssuer(new BEInvoiceIssuerCondition
                {
                    RegistrationNumber = registrationNumber
                });
                // Empty and null hit lists get the not-found message, even when the status is a
                // success.
                if (result.Target == null || result.Target.Count == 0)
                {
                    this.ErrorMessage = "登録されている事業者登録番号が国税庁の適格請求書発行事業者の登録番号確認サイトで確認できませんでした。" + Environment.NewLine +
                        "事業者の登録番号を確認してください。";
                }
                // This check runs second, so for a SystemError with no hits the failure message
                // overwrites the not-found message.
                if (result.Status == BusinessStatus.SystemError)
                {
                    this.ErrorMessage = "事業者情報の取得に失敗しました。再度申請を実行してください。";
                }
                // Returns null when there are no hits. MailMessage then uses ?. and gets null for
                // the issuer's name and address.
                return result.Target?.FirstOrDefault();
            }
            /// <summary>
            /// 改行を半角空白に置き換える
            /// </summary>
            private static string ReplaceNewline(string target)
            {
                // Null, empty and whitespace-only values are returned unchanged.
                if (string.IsNullOrWhiteSpace(target))
                {
                    return target;
                }

                // CRLF is replaced first, so "A\r\nB" becomes "A B" with one space and not two.
                return target.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");
            }

            /// <summary>
            /// メールメッセージクラス
            /// </summary>
            private class MailMessage
            {
                public MailMessage(BEEInvoiceRegistration target, Announcement invoiceIssuer, string activationCode, string serialNumber, string publicKeyForOneTime)
                {
                    // The send time is taken when the detail is built, which happens before the
                    // wait dialog opens.
                    this.SendTime = DateTime.Now.ToSeirekiString("yyyy/MM/dd HH:mm:ss.zzzz");
                    this.CompanyName = target.CompanyName;
                    this.EnglishCompanyName = target.EnglishCompanyName;
                    this.Department = target.Department;
                    this.PersonName = target.Name;
                    this.EnglishPersonName = target.EnglishName;
                    this.MailAddress = target.MailAddress;
                    this.Tel = target.Tel;
                    this.SerialNumber = serialNumber;
                    this.LegalNumber = target.LegalNumber;
                    this.RegistrationNumber = target.RegistrationNumber;
                    this.InvoiceIssuerName = ReplaceNewline(invoiceIssuer?.Name);
                    this.InvoiceIssuerAddress = ReplaceNewline(invoiceIssuer?.DisplayAddress);
                    this.ActivationCode = activationCode;
                    this.ManagementId = target.ManagementId;
                    this.PublicKeyForOneTime = publicKeyForOneTime;
                }
                /// <summary>
                /// メール送信時間
                /// </summary>
                public string SendTime { get; }
                /// <summary>
                /// 会社名
                /// </summary>
                public string CompanyName { get; }
                /// <summary>
                /// 会社名（英語）
                /// </summary>
                public string EnglishCompanyName { get; }
                /// <summary>
                /// 部署名
                /// </summary>
                public string Department { get; }
                /// <summary>
                /// 氏名
                /// </summary>
                public string PersonName { get; }
                /// <summary>
                /// 氏名（英語）
                /// </summary>
                public string EnglishPersonName { get; }
                /// <summary>
                /// メールアドレス
                /// </summary>
                public string MailAddress { get; }
                /// <summary>
                /// 電話番号
                /// </summary>
                public string Tel { get; }
                /// <summary>
                /// シリアル番号
                /// </summary>
                public string SerialNumber { get; }
                /// <summary>
                /// 法人番号
                /// </summary>
                public string LegalNumber { get; }
                /// <summary>
                /// 事業者登録番号
                /// </summary>
                public string RegistrationNumber { get; }
                /// <summary>
                /// 登録事業者名
                /// </summary>
                public string InvoiceIssuerName { get; }
                /// <summary>
                /// 登録事業者所在地
                /// </summary>
                public string InvoiceIssuerAddress { get; }
                /// <summary>
                /// アクティベートコード
                /// </summary>
                public string ActivationCode { get; }
                /// <summary>
                /// ManagementId
                /// </summary>
                public Guid ManagementId { get; }

                /// <summary>
                /// PublicKeyForOneTime
                /// </summary>
                public string PublicKeyForOneTime { get;  }
            }
        }

        /// <summary>
        /// 利用申請のメール情報
        /// </summary>
        internal class RequestMailDetail : MailDetail
        {
            /// <summary>
            /// New requests carry the activation code and pass an empty public key.
            /// </summary>
            public RequestMailDetail(BEEInvoiceRegistration target, string activationCode, string serialNumber, string testAddress) : base(target, activationCode, serialNumber, string.Empty ,testAddress)
            {
                this.Title = "$$【10_新規受付】$$";
            }
        }
        /// <summary>
        /// 再申請のメール
        /// </summary>
        internal class RetryMailDetail : MailDetail
        {
            /// <summary>
            /// Retries also carry the activation code, and the subject marks that an activation is
            /// required.
            /// </summary>
            public RetryMailDetail(BEEInvoiceRegistration target, string activationCode, string serialNumber, string testAddress) : base(target, activationCode, serialNumber, string.Empty, testAddress)
            {
                this.Title = "$$【12_再申請受付－アクティベート発行必要】$$";
            }
        }
        /// <summary>
        /// 変更申請のメール
        /// </summary>
        internal class CompanyInfoMailDetail : MailDetail
        {
            /// <summary>
            /// Company info changes pass an empty activation code and an empty public key.
            /// </summary>
            public CompanyInfoMailDetail(BEEInvoiceRegistration target, string serialNumber, string testAddress) : base(target, string.Empty, serialNumber, string.Empty, testAddress)
            {
                this.Title = "$$【11_再申請受付－アクティベート発行不要】$$";
            }
        }
        /// <summary>
        /// 申請削除のメール
        /// </summary>
        internal class DeletionMailDetail : MailDetail
        {
            /// <summary>
            /// Deletions pass an empty activation code and an empty public key.
            /// </summary>
            public DeletionMailDetail(BEEInvoiceRegistration target, string serialNumber, string testAddress) : base(target, string.Empty, serialNumber, string.Empty, testAddress)
            {
                this.Title = "$$【13_申請削除受付】$$";
            }
        }
        /// <summary>
        /// アクティベートのメール
        /// </summary>
        internal class ActivationMailDetail : MailDetail
        {
            /// <summary>
            /// Activation and key reissue mails carry the one-time public key and no activation
            /// code.
            /// </summary>
            public ActivationMailDetail(BEEInvoiceRegistration target, string serialNumber, string publicKeyForOneTime, string testAddress) : base(target, string.Empty, serialNumber, publicKeyForOneTime, testAddress)
            {
                this.Title = "$$【20_アクティベート完了】$$";
            }
        }
        /// <summary>
        /// 公開鍵更新のメール
        /// </summary>
        internal class ReissuedKeyMailDetail : MailDetail
        {
            public ReissuedKeyMailDetail(BEEInvoiceRegistration target, string serialNumber, string publicKeyForOneTime, string testAddress) : base(target, string.Empty, serialNumber, publicKeyForOneTime, testAddress)
            {
                this.Title = "$$【30_公開鍵の更新】$$";
            }
        }

        /// <summary>
        /// テスト用の送信先
        /// </summary>
        private string TestToAddress { get; }

        /// <summary>
        /// オブジェクトの初期化を行う
        /// </summary>
        public RequestMailController()
        {
            // The test recipient is read once per controller and passed to every detail it builds.
            TestToAddress = new DebugConfigReader().GetToAddress();
        }

        /// <summary>
        /// 利用申請にてメールを送信
        /// </summary>
        public BusinessResult ExecuteRequest(BEEInvoiceRegistration target, string activationCode, string serialNumber, Form form)
        {
            // ShowDialog blocks until the dialog closes, so the ErrorMessage read on the next line
            // is whatever SendMail or the constructor recorded.
            var mailDetail = new RequestMailDetail(target, activationCode, serialNumber, TestToAddress);
            WaitDialogScope(context => this.SendMail(context, mailDetail, form), form);
            return new BusinessResult { ErrorMessage = mailDetail.ErrorMessage };
        }

        /// <summary>
        /// 再申請時のメールを作る
        /// </summary>
        public BusinessResult ExecuteRetry(BEEInvoiceRegistration target, string activationCode, string serialNumber, Form form)
        {
            var mailDetail = new RetryMailDetail(target, activationCode, serialNumber, TestToAddress);

            WaitDialogScope(context => this.SendMail(context, mailDetail, form), form);

            return new BusinessResult { ErrorMessage = mailDetail.ErrorMessage };
        }

        /// <summary>
        /// 申請情報の変更後申請を実行し、メールを送信する
        /// </summary>
        public BusinessResult ExecuteCompanyInfo(BEEInvoiceRegistration target, string serialNumber, Form form)
        {
            var mailDetail = new CompanyInfoMailDetail(target, serialNumber, TestToAddress);
            WaitDialogScope(context => this.SendMail(context, mailDetail, form), form);
            return new BusinessResult { ErrorMessage = mailDetail.ErrorMessage };
        }

        /// <summary>
        /// 申請削除を実行し、メールを送信する
        /// </summary>
        public BusinessResult ExecuteDeletion(BEEInvoiceRegistration target, string serialNumber, Form form)
        {
            var mailDetail = new DeletionMailDetail(target, serialNumber, TestToAddress);
            WaitDialogScope(context => this.SendMail(context, mailDetail, form), form);
            return new BusinessResult { ErrorMessage = mailDetail.ErrorMessage };
        }

        /// <summary>
        /// アクティベート成功時のメールを送信する
        /// </summary>
        public BusinessResult ExecuteActivation(BEEInvoiceRegistration target, string serialNumber,string publicKeyForOneTime, Form form)
        {
            var mailDetail = new ActivationMailDetail(target, serialNumber,publicKeyForOneTime, TestToAddress);
            WaitDialogScope(context => this.SendMail(context, mailDetail, form), form);
            return new BusinessResult { ErrorMessage = mailDetail.ErrorMessage };
        }

        /// <summary>
        /// 公開鍵更新時のメール
        /// </summary>
        public BusinessResult ExecuteReissuedKey(BEEInvoiceRegistration target, string serialNumber, string publicKeyForOneTime, Form form)
        {
            var mailDetail = new ReissuedKeyMailDetail(target, serialNumber, publicKeyForOneTime, TestToAddress);
            WaitDialogScope(context => this.SendMail(context, mailDetail, form), form);
            return new BusinessResult { ErrorMessage = mailDetail.ErrorMessage };
        }

        /// <summary>
        /// 送信完了まで待つ
        /// </summary>
        private void WaitDialogScope(Action<WaitContext> action, Form form)
        {
            // The dialog is modal over the given form and cannot be cancelled. It is disposed when
            // the using block ends.
            using (var dialog = new WaitDialog
            {
                ProgressBarVisible = true,
                ProgressBarStyle = ProgressBarStyle.Blocks,
                CancelEnabled = false,
                StartPosition = FormStartPosition.CenterParent,
                Callback = (context, state) =>
                {
                    // The dialog's context is passed to SendMail so it can report progress.
                    action(context);
                },
            })
            {
                dialog.ShowDialog(form);
            }
        }


        /// <summary>
        /// 送信を行う
        /// </summary>
        private void SendMail(WaitContext context, MailDetail target, Form form)
        {
            // A detail that already holds an error, for example from the issuer lookup, is not
            // sent. Progress is then left untouched.
            if (!string.IsNullOrWhiteSpace(target.ErrorMessage))
            {
                return;
            }

            // A single progress step is filled once the send finishes.
            context.MaximumProgressValue = 1;

            // ExecuteSynchronously together with Wait blocks this callback until the continuation
            // has run. Every ErrorMessage assignment below is therefore done before the callback
            // returns.
            new AwsClient().SendMailAsync(CreateAwsMessage(target))
                .ContinueWith(taskResult =>
                {
                    if (taskResult.IsFaulted)
                    {
                        // A faulted send records an error message for the caller and is rethrown
                        // on the form's UI thread with its original stack.
                        target.ErrorMessage = "メールの送信に失敗しました。再度申請を実行してください。";
                        // The rethrow is queued with BeginInvoke. The error message is already set
                        // when SendMail returns.
                        form.BeginInvoke(new Action(() =>
                        {
                            ExceptionDispatchInfo.Capture(taskResult.Exception).Throw();
                        }));
                        return;
                    }
                    else if (taskResult.IsCanceled)
                    {
                        // A canceled task is reported as a timeout.
                        target.ErrorMessage = "送信中にタイムアウトが発生しました。";
                        return;
                    }

                    var result = taskResult.Result;
                    // A successful status can still carry a delivery error for the recipient
                    // address, which GetErrorMessage returns as user-facing text.
                    if (result.Status == BusinessStatus.Success)
                    {
                        // awsへの接続に成功して返却された
                        var message = result.Target.GetErrorMessage(target.Address, out var unknownError);
                        if (!string.IsNullOrEmpty(message))
                        {
                            // ユーザーに向けて送信不可にまつわるエラーメッセージ
                            target.ErrorMessage = message;
                            return;
                        }
                    }
                    else
                    {
                        // クライアント自身からaws側へのメール送信処理で何か発生した
                        target.ErrorMessage = result.ErrorMessage;
                    }
                }, TaskContinuationOptions.ExecuteSynchronously).Wait();
            // Progress is set to full after any completed send attempt, whether it succeeded or
            // failed.
            context.ProgressValue = context.MaximumProgressValue;
        }

        /// <summary>
        /// AWSに渡すメール送信クラスを作る
        /// </summary>
        private static AwsPostDataSendMail CreateAwsMessage(MailDetail target)
        {
            // ToAddresses = { ... } is a collection initializer. It calls Add on the collection
            // the object already holds and does not assign a new one.
            return new AwsPostDataSendMail
            {
                Title = target.Title,
                Message = target.Message,
                SenderName = "degital-invoice-registration",
                FriendlyName = "デジタルインボイス利用申請",
                ToAddresses = { target.Address },
            };
        }
    }
}
