// Stand-in for the mail sending service (an AWS endpoint of the product's maker) that
// RequestMailController uses to send the e-invoice registration mails. It cannot be reached from
// here: each mail is written as an .eml file into the mail drop folder (setting TORMETO_MAILDROP,
// default <temp>/tormeto-maildrop), and an address that is not a valid mail address is rejected.
using System;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Threading.Tasks;
using TORMETO.BaseFramework;

namespace TORMETO.Mail.Aws
{
    public class AwsClient
    {
        public Task<BusinessEntityResult<AwsSendMailResult>> SendMailAsync(AwsPostDataSendMail mail)
        {
            return Task.Run(() => Send(mail));
        }

        private static BusinessEntityResult<AwsSendMailResult> Send(AwsPostDataSendMail mail)
        {
            var result = new BusinessEntityResult<AwsSendMailResult> { Target = new AwsSendMailResult() };
            if (mail == null || mail.ToAddresses.Count == 0)
            {
                result.Target.FailureReason = "宛先がありません。";
                return result;
            }
            string folder = Environment.GetEnvironmentVariable("TORMETO_MAILDROP");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Path.GetTempPath(), "tormeto-maildrop");
            }
            Directory.CreateDirectory(folder);
            foreach (string address in mail.ToAddresses)
            {
                try
                {
                    var to = new MailAddress(address);
                    var text = new StringBuilder();
                    text.AppendLine("From: " + mail.FriendlyName + " <" + mail.SenderName + "@localhost>");
                    text.AppendLine("To: " + to.Address);
                    text.AppendLine("Subject: " + mail.Title);
                    text.AppendLine("Date: " + DateTime.Now.ToString("r"));
                    text.AppendLine("Content-Type: text/plain; charset=utf-8");
                    text.AppendLine();
                    text.Append(mail.Message);
                    File.WriteAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N") + ".eml"), text.ToString(), new UTF8Encoding(false));
                }
                catch (Exception ex) when (ex is FormatException || ex is ArgumentException)
                {
                    result.Target.RejectedAddresses[address ?? string.Empty] = "メールアドレスの形式が正しくありません。";
                }
                catch (IOException ex)
                {
                    result.Target.FailureReason = ex.Message;
                }
            }
            return result;
        }
    }
}
