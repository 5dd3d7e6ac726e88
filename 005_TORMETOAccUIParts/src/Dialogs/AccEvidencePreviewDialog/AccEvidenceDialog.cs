/*
 * Shows one evidence item in a read-only text box under a header. Both are filled when the form is
 * first shown and whenever Render is called again. An invoice is read from a per-data-area cache
 * file under the temp path; if that file is absent, the invoice is fetched by Id and then written
 * to it. A document evidence shows only its URL. The cache folder is shared by every dialog for
 * the same data area, and ClearLocalCache or DeleteTempFolder removes it along with its files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.EITool;

namespace TORMETO.Acc.UIParts.Dialogs.AccEvidencePreviewDialog
{
    /// <summary>
    /// 取引データの証憑（受信したデジタルインボイス、または eDOC の文書）を、モードレスで表示するダイアログです。
    /// デジタルインボイスはデータを読んでデータ領域ごとの一時フォルダ（ローカル キャッシュ）に書き出し、その内容を表示します。
    /// eDOC の文書は URL を表示します。
    /// </summary>
    public class AccEvidenceDialog : Form
    {
        private readonly AccEvidenceDialogSetting m_Setting;
        private readonly System.Windows.Forms.Label m_HeaderLabel;
        private readonly System.Windows.Forms.TextBox m_ContentTextBox;

        /// <summary>作成します。</summary>
        public AccEvidenceDialog(AccEvidenceDialogSetting setting)
        {
            if (setting == null)
            {
                throw new ArgumentNullException("setting");
            }
            m_Setting = setting;
            this.Text = "証憑";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Size = new Size(520, 600);
            m_HeaderLabel = new System.Windows.Forms.Label { Dock = DockStyle.Top, Height = 40, AutoEllipsis = true };
            m_ContentTextBox = new System.Windows.Forms.TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
            this.Controls.Add(m_ContentTextBox);
            this.Controls.Add(m_HeaderLabel);
        }

        /// <summary>表示する証憑</summary>
        public EvidenceBase Evidence { get; set; }

        /// <summary>表示している内容（見出しを除く）</summary>
        public string ContentText
        {
            get { return m_ContentTextBox.Text; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.Render();
        }

        /// <summary>今の証憑を表示します。</summary>
        public void Render()
        {
            EvidenceBase evidence = this.Evidence;
            // A null evidence, or one without content, shows a message and empties the text box,
            // so an earlier item's content is not left on screen.
            if (evidence == null || !evidence.HasEvidence)
            {
                m_HeaderLabel.Text = "表示する証憑がありません。";
                m_ContentTextBox.Text = string.Empty;
                return;
            }
            var eInvoice = evidence as EInvoiceEvidence;
            if (eInvoice != null)
            {
                m_HeaderLabel.Text = evidence.KindName + Environment.NewLine + string.Join(" / ", m_Setting.EInvoiceLabelTextItems);
                m_ContentTextBox.Text = this.LoadEInvoice(eInvoice.ReceivedEInvoiceId);
                return;
            }
            // Every evidence that is not an invoice is taken as a document evidence. The cast
            // throws InvalidCastException for any other subclass.
            var eDoc = (EDocEvidence)evidence;
            m_HeaderLabel.Text = evidence.KindName + Environment.NewLine + string.Join(" / ", m_Setting.EDocLabelTextItems);
            m_ContentTextBox.Text = eDoc.Url;
        }

        /// <summary>受信したデジタルインボイスを読み、ローカル キャッシュに書き出して内容を返します。</summary>
        private string LoadEInvoice(int receivedEInvoiceId)
        {
            // Example: Id 42 gives 42.xml in the data area's folder. A cached file is returned as
            // it is, without asking the server again.
            string cacheFile = Path.Combine(this.LocalCacheFolder, receivedEInvoiceId + ".xml");
            if (File.Exists(cacheFile))
            {
                return File.ReadAllText(cacheFile, Encoding.UTF8);
            }
            var result = CPReceivedEInvoiceFactory.Create().Find(m_Setting.ClientInfo.CallerId, new BEReceivedEInvoiceCondition { Id = receivedEInvoiceId });
            // On an error status the error message itself becomes the shown content and nothing is
            // cached, so a later call tries the server again.
            if (result.Status == BusinessStatus.Error)
            {
                return result.ErrorMessage;
            }
            BEReceivedEInvoice invoice = result.Target == null ? null : result.Target.FirstOrDefault(target => target.Id == receivedEInvoiceId);
            if (invoice == null)
            {
                return "デジタルインボイスが見つかりません。";
            }
            // A null invoice body is cached as an empty file, so later calls show empty text
            // without fetching again.
            string content = invoice.DigitalInvoiceData ?? string.Empty;
            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(this.LocalCacheFolder);
            File.WriteAllText(cacheFile, content, Encoding.UTF8);
            return content;
        }

        /// <summary>ローカル キャッシュ（この画面の一時フォルダ）を消します。</summary>
        public void ClearLocalCache()
        {
            DeleteFolder(this.LocalCacheFolder);
        }

        private string LocalCacheFolder
        {
            get { return GetTempFolder(m_Setting.ClientInfo.CallReceiver.LogOnDataArea); }
        }

        /// <summary>データ領域の証憑の一時フォルダを消します（前に表示したときの残り）。</summary>
        public static void DeleteTempFolder(string dataArea)
        {
            DeleteFolder(GetTempFolder(dataArea));
        }

        private static string GetTempFolder(string dataArea)
        {
            // Splitting on invalid file-name characters and joining the pieces removes those
            // characters. For example, "A:B" becomes "AB".
            string name = string.Concat((dataArea ?? string.Empty).Split(Path.GetInvalidFileNameChars()));
            return Path.Combine(Path.GetTempPath(), "TORMETO.Evidence", name);
        }

        private static void DeleteFolder(string folder)
        {
            if (Directory.Exists(folder))
            {
                // The recursive delete removes the cached files as well. A missing folder is
                // ignored.
                Directory.Delete(folder, true);
            }
        }
    }
}
