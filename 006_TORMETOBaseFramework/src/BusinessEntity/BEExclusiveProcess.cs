/*
 * One exclusive-control process entry: the application, program, data area and user holding it,
 * with lock modes and the update time. GetInvalidMessage checks seven string fields against column
 * lengths. ValidateProgramId checks a single ID and either returns the result or throws.
 * ClearSecureValues blanks client details before the entry is shown to other users.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEExclusiveProcess : BusinessEntityBase, IBusinessEntityBase
    {
        public string AppId { get; set; }
        public string ComputerName { get; set; }
        public string DataArea { get; set; }
        public DataAreaLockMode DataAreaLockMode { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public string ProgramId { get; set; }
        public ProgramLockMode ProgramLockMode { get; set; }
        public string ProgramName { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Fields are checked top to bottom and the first overlong one is returned; UserName
            // has no length check.
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.ComputerName != null && 63 < this.ComputerName.Length) return "ComputerName は 63 文字以内で指定してください。";
            if (this.DataArea != null && 20 < this.DataArea.Length) return "DataArea は 20 文字以内で指定してください。";
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            if (this.ProgramId != null && 10 < this.ProgramId.Length) return "ProgramId は 10 文字以内で指定してください。";
            if (this.ProgramName != null && 128 < this.ProgramName.Length) return "ProgramName は 128 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            return string.Empty;
        }

        /// <summary>プログラム ID が空でなく 10 文字以内のとき true。正しくなく <paramref name="throwOnError"/> なら例外を投げます。</summary>
        public static bool ValidateProgramId(string programId, bool throwOnError)
        {
            // Unlike GetInvalidMessage, null and empty are invalid here: "" gives false, an
            // 11-character ID gives false, and "AB01" gives true.
            bool valid = !string.IsNullOrEmpty(programId) && programId.Length <= 10;
            if (!valid && throwOnError)
            {
                // A null programId is formatted as an empty string inside the quotes.
                throw new TormetoBEException(string.Format("プログラム ID '{0}' が正しくありません。", programId));
            }
            return valid;
        }

        /// <summary>他の利用者に見せないクライアントの情報（利用者・コンピューター）を消します。</summary>
        public void ClearSecureValues()
        {
            // UserName is left as it is; only the user identifier and the computer are removed.
            this.UserId = null;
            this.ComputerName = null;
        }
    }
}
