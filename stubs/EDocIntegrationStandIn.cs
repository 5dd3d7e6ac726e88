// STAND-IN: the e-document storage service (an outside service where receipts and invoices are
// uploaded and linked to slips) and the client library that talks to it. The service cannot be
// reached from this machine: a data area is never linked to it (the upload data area comes back
// disabled, with no upload settings and no integration account), and a batch job that has to send
// a document ends every such item with an error result, leaving the integration closed. What the
// application keeps itself (the list of documents on a slip, unlinking, line numbers) works.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration.Models;

namespace TORMETO.EDocIntegration
{
    /// <summary>ログオンしたユーザーの、電子証憑の保存先のアカウントです（この環境では発行されません）。</summary>
    public class EDocIntegrationAccount
    {
    }

    /// <summary>
    /// 伝票の電子証憑の一覧を持ち、保存先へのアップロード・関連付けの一括ジョブを行います。
    /// </summary>
    public class EDocIntegrator
    {
        private readonly IWin32Window m_Owner;
        private bool m_Canceled;

        public EDocIntegrator(string url, EDocIntegrationAccount account, IWin32Window owner)
        {
            this.Url = url;
            this.Account = account;
            m_Owner = owner;
            this.Items = new DocumentItemCollection();
        }

        /// <summary>保存先の URL</summary>
        public string Url { get; private set; }

        /// <summary>保存先のアカウント</summary>
        public EDocIntegrationAccount Account { get; private set; }

        /// <summary>伝票の電子証憑</summary>
        public DocumentItemCollection Items { get; private set; }

        public ClientProcessInfo ClientInfo { get; set; }
        public BEEDocUploadDataArea UploadDataArea { get; set; }
        public BEEDocUploadSetting UploadSetting { get; set; }
        public EDocLinkArea LinkArea { get; set; }

        /// <summary>一括ジョブの状態</summary>
        public BatchJobStatus BatchJobStatus { get; private set; }

        public event EventHandler<ItemJobStartEventArgs> ItemJobStart;
        public event EventHandler<ItemJobCompletedEventArgs> ItemJobCompleted;
        public event EventHandler<ItemUnLinkStartEventArgs> ItemUnLinkStart;
        public event EventHandler<ItemsUnLinkedEventArgs> ItemsUnLinked;
        public event EventHandler<ItemsAddedEventArgs> ItemsAdded;
        public event EventHandler<ItemLineNumberChangedEventArgs> ItemLineNumberChanged;

        /// <summary>
        /// まだ保存先に送っていない電子証憑をアップロードし、関連付けます。項目ごとに ItemJobStart（キー・タグ・概要を受け取る、
        /// Cancel で飛ばす）と ItemJobCompleted を起こします。保存先に接続できないので、送る項目はエラーで終わります。
        /// </summary>
        public void BatchJob(object userState, ShowUI showUI = ShowUI.Auto, Action<BatchJobProgressPlacement> placeProgress = null)
        {
            m_Canceled = false;
            this.BatchJobStatus = BatchJobStatus.Running;
            bool sent = false;
            foreach (DocumentItem item in this.Items.Where(NeedsUpload).ToList())
            {
                if (m_Canceled)
                {
                    break;
                }
                var start = new ItemJobStartEventArgs(item, userState);
                this.ItemJobStart?.Invoke(this, start);
                ItemJobResult result;
                if (start.Cancel)
                {
                    result = new ItemJobResult { Skipped = true };
                }
                else
                {
                    sent = true;
                    // In this stub, every item that still needs sending is marked Error and gets a
                    // connection-error result, and no upload is tried. The real integrator uploads
                    // these documents to the e-document storage service and links them to the
                    // slip.
                    item.State = DocumentItemState.Error;
                    result = new ItemJobResult { Status = BusinessStatus.Error, ErrorMessage = "電子証憑の保存先に接続できません。" };
                }
                this.ItemJobCompleted?.Invoke(this, new ItemJobCompletedEventArgs(item, userState, result));
            }
            this.BatchJobStatus = m_Canceled ? BatchJobStatus.Canceled : sent ? BatchJobStatus.IntegrationIsClosed : BatchJobStatus.Completed;
        }

        /// <summary>一括ジョブの終わりを待ちます（ジョブは BatchJob の中で終わっています）。</summary>
        public void JoinBatchJob()
        {
        }

        /// <summary>一括ジョブを取り消します（残りの項目を送りません）。</summary>
        public void CancelBatchJob()
        {
            m_Canceled = true;
        }

        /// <summary>保存先の一覧を先に読みます。保存先に接続できないので、読むものはありません。</summary>
        public static Task PreloadAsync()
        {
            return Task.FromResult(0);
        }

        /// <summary>
        /// 電子証憑の一覧をポップアップで出します。項目ごとに、行番号の変更（行番号の情報があるとき）と関連付けの解除ができます。
        /// </summary>
        public void ShowPopup(Control owner, Point location, ToolStripDropDownDirection direction, object userState, ShowPopupOptions options, ILineNumberProvider lineNumberProvider = null)
        {
            var menu = new ContextMenuStrip();
            foreach (DocumentItem item in this.Items.ToList())
            {
                string text = lineNumberProvider == null
                    ? item.Url
                    : lineNumberProvider.FormatLineNumber(LineNumberFormatPurpose.Column, item.LineNumber) + "\u3000" + item.Url;
                var itemMenu = new ToolStripMenuItem(text);
                if (lineNumberProvider != null && !options.HasFlag(ShowPopupOptions.DisableEdit))
                {
                    foreach (int lineNumber in lineNumberProvider.GetLineNumbers().Where(number => number != item.LineNumber))
                    {
                        DocumentItem target = item;
                        int newValue = lineNumber;
                        itemMenu.DropDownItems.Add(lineNumberProvider.FormatLineNumber(LineNumberFormatPurpose.Menu, lineNumber), null,
                            (sender, e) => this.ChangeLineNumber(target, newValue));
                    }
                }
                if (!options.HasFlag(ShowPopupOptions.DisableDelete))
                {
                    DocumentItem target = item;
                    itemMenu.DropDownItems.Add("関連付けを解除(&D)", null, (sender, e) => this.UnLink(new[] { target }, userState));
                }
                menu.Items.Add(itemMenu);
            }
            if (menu.Items.Count == 0)
            {
                menu.Items.Add(new ToolStripMenuItem("電子証憑はありません。") { Enabled = false });
            }
            menu.Show(owner, location, direction);
        }

        /// <summary>電子証憑の行番号を変えます（ItemLineNumberChanged で取り消せます）。</summary>
        public void ChangeLineNumber(DocumentItem item, int newValue)
        {
            var e = new ItemLineNumberChangedEventArgs(item, newValue);
            this.ItemLineNumberChanged?.Invoke(this, e);
            if (!e.Cancel)
            {
                item.LineNumber = newValue;
            }
        }

        /// <summary>電子証憑の関連付けを外し、一覧から除きます。</summary>
        public void UnLink(IList<DocumentItem> items, object userState)
        {
            foreach (DocumentItem item in items)
            {
                this.ItemUnLinkStart?.Invoke(this, new ItemUnLinkStartEventArgs(item.LineNumber, userState));
            }
            foreach (DocumentItem item in items)
            {
                this.Items.Remove(item);
            }
            this.ItemsUnLinked?.Invoke(this, new ItemsUnLinkedEventArgs(items.Select(item => item.Url).ToArray(), items.Select(item => item.LineNumber).ToArray(), userState));
        }

        /// <summary>ファイルを一覧に追加します（アップロードは一括ジョブで行います）。</summary>
        public void AddFiles(IEnumerable<string> paths, int lineNumber, object userState)
        {
            string[] urls = paths.ToArray();
            this.Items.AddRange(urls.Select(path => new DocumentItem(path, DocumentItemState.Added, lineNumber)));
            this.ItemsAdded?.Invoke(this, new ItemsAddedEventArgs(urls, lineNumber, userState));
        }

        private static bool NeedsUpload(DocumentItem item)
        {
            switch (item.State)
            {
                case DocumentItemState.Added:
                case DocumentItemState.ReadToUploadSource:
                case DocumentItemState.AddingToUpload:
                case DocumentItemState.Uploading:
                case DocumentItemState.NewInsert:
                case DocumentItemState.Attached:
                    return true;
                default:
                    return false;
            }
        }
    }
}

namespace TORMETO.EDocIntegration.ClientProxy
{
    /// <summary>データ領域の電子証憑の保存先を返します。この環境ではどのデータ領域も連携していません。</summary>
    public class CPEDocUploadDataArea
    {
        public virtual BusinessEntityResult<BEEDocUploadDataArea> Get(string callerId)
        {
            // In this stub, every data area comes back disabled with no service type. The real
            // proxy returns the upload settings of a data area that is linked to the storage
            // service.
            return new BusinessEntityResult<BEEDocUploadDataArea> { Target = new BEEDocUploadDataArea { Enabled = false, ServiceType = EDocServiceType.None } };
        }
    }

    public class CPEDocUploadDataAreaFactory
    {
        public static CPEDocUploadDataArea Create()
        {
            return new CPEDocUploadDataArea();
        }
    }

    /// <summary>処理の電子証憑のアップロード設定を返します。連携していないので設定はありません。</summary>
    public class CPEDocUploadSetting
    {
        public virtual BusinessEntityResult<List<BEEDocUploadSetting>> Find(string callerId, BEEDocUploadSettingCondition condition)
        {
            return new BusinessEntityResult<List<BEEDocUploadSetting>> { Target = new List<BEEDocUploadSetting>() };
        }
    }

    public class CPEDocUploadSettingFactory
    {
        public static CPEDocUploadSetting Create()
        {
            return new CPEDocUploadSetting();
        }
    }
}

namespace TORMETO
{
    /// <summary>ログオンしたユーザーの電子証憑の保存先のアカウントです。連携していないのでありません（null）。</summary>
    public static class EDocIntegrationAccountExtensions
    {
        public static TORMETO.EDocIntegration.EDocIntegrationAccount GetIntegrationAccount(this TORMETO.BaseFramework.IClientCallReceiver callReceiver)
        {
            // In this stub, the result is always null, so no logged-on user has an integration
            // account. The real extension returns the user's storage account when the data area is
            // linked.
            return null;
        }
    }
}
