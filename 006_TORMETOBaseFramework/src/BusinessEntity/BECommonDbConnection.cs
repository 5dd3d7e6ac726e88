/*
 * Holds the server name, login name, password, certification settings and a password-policy flag
 * for a database connection, and length-checks only the password.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDbConnection : BusinessEntityBase, IBusinessEntityBase
    {
        public SetupCertificationMode CertificationMode { get; set; }
        public DatabaseCertifyType DbCertify { get; set; }
        public bool IgnorePasswordPolicy { get; set; }
        public string LoginName { get; set; }
        public string Password { get; set; }
        public string ServerName { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // A 128-character Password passes and a 129-character one fails. ServerName and
            // LoginName may have any length here.
            if (this.Password != null && 128 < this.Password.Length) return "Password は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
