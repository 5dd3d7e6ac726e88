/*
 * Holds a user's profile text for a data area and profile key, and moves that text between the
 * object and a file. ReadProfile and WriteProfile both use UTF-8, so text written by one reads
 * back unchanged through the other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonUserProfile : BusinessEntityBase, IBusinessEntityBase
    {
        public string Add { get; set; }
        public string DataArea { get; set; }
        public string ProfileKey { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }
        public string UserProfile { get; set; }

        /// <summary>プロファイルファイルの内容を UserProfile に読み込みます。</summary>
        public void ReadProfile(string path)
        {
            // Any existing UserProfile is replaced, and a missing file makes File.ReadAllText
            // throw instead of keeping the old value.
            this.UserProfile = System.IO.File.ReadAllText(path, System.Text.Encoding.UTF8);
        }

        /// <summary>UserProfile の内容をファイルに書き出し、書き出したら true（内容がなければ false）。</summary>
        public bool WriteProfile(string path)
        {
            // A null or empty profile writes nothing and leaves any existing file as it was.
            if (string.IsNullOrEmpty(this.UserProfile))
            {
                return false;
            }
            System.IO.File.WriteAllText(path, this.UserProfile, System.Text.Encoding.UTF8);
            return true;
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // UserProfile and Add are not length-checked.
            if (this.DataArea != null && 20 < this.DataArea.Length) return "DataArea は 20 文字以内で指定してください。";
            if (this.ProfileKey != null && 20 < this.ProfileKey.Length) return "ProfileKey は 20 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
