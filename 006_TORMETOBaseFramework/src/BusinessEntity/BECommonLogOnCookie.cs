/*
 * Carries one logon cookie entry: the application and user, a cookie value, a logon id, create,
 * expiry and update times, and the web application's client, name and URI, with length checks on
 * six of its strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonLogOnCookie : BusinessEntityBase, IBusinessEntityBase
    {
        public string AppId { get; set; }
        public string CertCookie { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime ExpiryTime { get; set; }
        public Guid LogOnId { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }
        public string WebAppClient { get; set; }
        public string WebAppName { get; set; }
        public string WebAppUri { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Only the first overflow is reported, in declaration order. For example, a
            // 17-character CertCookie returns its message even if UserId is also too long, while a
            // 16-character one passes.
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.CertCookie != null && 16 < this.CertCookie.Length) return "CertCookie は 16 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            if (this.WebAppClient != null && 63 < this.WebAppClient.Length) return "WebAppClient は 63 文字以内で指定してください。";
            if (this.WebAppName != null && 128 < this.WebAppName.Length) return "WebAppName は 128 文字以内で指定してください。";
            if (this.WebAppUri != null && 128 < this.WebAppUri.Length) return "WebAppUri は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
