/*
 * Holds one mail notice setting: the application, notice type and name, the mail account it sends
 * through, and the program IDs it covers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserMailNotice : BusinessEntityBase, IBusinessEntityBase
    {
        public string AppId { get; set; }
        public BECommonSystemUserMailAccount MailAccount { get; set; }
        public int MailId { get; set; }
        public string Name { get; set; }
        public string NoticeType { get; set; }
        /// <summary>
        /// ProgramIds starts as an empty list rather than null, and GetInvalidMessage does not
        /// check the length of its entries.
        /// </summary>
        public List<string> ProgramIds { get; set; } = new List<string>();

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // MailAccount is not checked from here; its own Validate has to be called separately.
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            if (this.NoticeType != null && 20 < this.NoticeType.Length) return "NoticeType は 20 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
