/*
 * Holds a public key registered for a system user on a given computer and SID, together with an
 * exclusion flag and a key name. MultipleKey exposes the user, SID and computer as the record's
 * lock key, and ClearPublicKey removes the key text from the object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserPublicKey : BusinessEntityBase, IBusinessEntityBase, IEntityMultipleKey
    {
        public string ComputerId { get; set; }
        public bool Excluded { get; set; }
        public string KeyName { get; set; }
        public string PublicKey { get; set; }
        public string Sid { get; set; }
        public string SystemUserId { get; set; }
        /// <summary>排他レコードのロック対象キー（利用者 ID・SID・コンピューター ID）。</summary>
        public MultipleKey MultipleKey
        {
            // A new key is built on every read from the current values, so it follows later
            // changes to SystemUserId, Sid or ComputerId; the first six of its nine positions stay
            // null.
            get { return new MultipleKey(null, null, null, null, null, null, this.SystemUserId, this.Sid, this.ComputerId); }
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        /// <summary>公開鍵を消します（利用者に返さないためです）。</summary>
        public void ClearPublicKey()
        {
            this.PublicKey = null;
        }

        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            if (this.ComputerId != null && 64 < this.ComputerId.Length) return "ComputerId は 64 文字以内で指定してください。";
            if (this.KeyName != null && 256 < this.KeyName.Length) return "KeyName は 256 文字以内で指定してください。";
            if (this.SystemUserId != null && 90 < this.SystemUserId.Length) return "SystemUserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
