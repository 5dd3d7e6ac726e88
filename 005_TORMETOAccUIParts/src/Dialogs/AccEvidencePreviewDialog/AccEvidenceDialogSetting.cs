using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs.AccEvidencePreviewDialog
{
    /// <summary>
    /// 証憑ダイアログ（AccEvidenceDialog）の設定です。
    /// </summary>
    public class AccEvidenceDialogSetting
    {
        /// <summary>呼び出した画面</summary>
        public IClientProcess ClientInfo { get; set; }

        /// <summary>日付の暦</summary>
        public KoyomiMode KoyomiMode { get; set; }

        /// <summary>eDOC の文書に並べて表示する項目の名前</summary>
        public List<string> EDocLabelTextItems { get; set; } = new List<string>();

        /// <summary>デジタルインボイスに並べて表示する項目の名前</summary>
        public List<string> EInvoiceLabelTextItems { get; set; } = new List<string>();
    }
}
