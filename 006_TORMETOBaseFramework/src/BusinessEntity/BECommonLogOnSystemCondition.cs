/*
 * Carries the inputs of a logon request: user id, Password or OnetimePassword, CertCookie,
 * ChallangeCode and SignatureCode, application and program identity, client type, computer and web
 * application details, and flags such as Passwordless, BypassOTP and Sessionless.
 * GetInvalidMessage checks nine of its strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonLogOnSystemCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public ApplicationCertifyType? AppCertify { get; set; }
        public string CertCookie { get; set; }
        public string ChallangeCode { get; set; }
        public string Password { get; set; }
        public bool Passwordless { get; set; }
        public string SignatureCode { get; set; }
        public string UserId { get; set; }
        public string WebAppUri { get; set; }
        public string AppAlias { get; set; }
        public string AppId { get; set; }
        public bool BypassOTP { get; set; }
        public LogOnClientType ClientType { get; set; }
        public string ComputerName { get; set; }
        public bool IsInteractive { get; set; }
        public string OnetimePassword { get; set; }
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public bool Sessionless { get; set; }
        public int TrialCount { get; set; }
        public string WebAppClient { get; set; }
        public string WebAppName { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // AppId, ChallangeCode, SignatureCode, OnetimePassword and ProgramId are not checked,
            // so any length passes. The checks stop at the first overflow, so a 129-character
            // Password together with a 17-character AppAlias yields only the Password message.
            if (this.CertCookie != null && 16 < this.CertCookie.Length) return "CertCookie は 16 文字以内で指定してください。";
            if (this.Password != null && 128 < this.Password.Length) return "Password は 128 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            // CertCookie, UserId, WebAppUri, WebAppClient and WebAppName use the same limits as
            // BECommonLogOnCookie (16, 90, 128, 63, 128).
            if (this.WebAppUri != null && 128 < this.WebAppUri.Length) return "WebAppUri は 128 文字以内で指定してください。";
            if (this.AppAlias != null && 16 < this.AppAlias.Length) return "AppAlias は 16 文字以内で指定してください。";
            if (this.ComputerName != null && 63 < this.ComputerName.Length) return "ComputerName は 63 文字以内で指定してください。";
            if (this.ProgramName != null && 128 < this.ProgramName.Length) return "ProgramName は 128 文字以内で指定してください。";
            if (this.WebAppClient != null && 63 < this.WebAppClient.Length) return "WebAppClient は 63 文字以内で指定してください。";
            if (this.WebAppName != null && 128 < this.WebAppName.Length) return "WebAppName は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
