/*
 * Describes one update distribution package and works with its file on disk. SetPackageInfo reads
 * the file at PackageFilePath and stores its size and SHA-1 hash. ValidatePackageFile later
 * compares another copy of the file against those stored values, so SetPackageInfo, or values
 * loaded from storage, must come first. ToZipFileName builds the file name from the application,
 * alias, module and install mode, and CorrectModuleName trims the module name before it is used or
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonUpdateDistribution : BusinessEntityBase, IBusinessEntityBase
    {
        public string AppAlias { get; set; }
        public string AppId { get; set; }
        public string AppName { get; set; }
        public string InstallMode { get; set; }
        public string Module { get; set; }
        public string PackageFilePath { get; set; }
        public string PackageHash { get; set; }
        public long PackageSize { get; set; }
        public string ProductNo { get; set; }
        public string ProgramVersion { get; set; }
        public string PublicRevision { get; set; }
        public string PublicVersion { get; set; }
        public string SerialNo { get; set; }
        public string Tel { get; set; }
        public string UpdateEntry { get; set; }
        public string UpdatePatch { get; set; }
        public UpdateProgramType UpdateProgramType { get; set; }
        public bool IsPackageRegisted { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        /// <summary>モジュール名を整えます（null は空文字列、前後の空白を除く）。</summary>
        public void CorrectModuleName()
        {
            // Trimming before GetInvalidMessage keeps surrounding spaces from counting toward the
            // 16-character Module limit; for example, " core " becomes "core" and null becomes an
            // empty string.
            this.Module = (this.Module ?? string.Empty).Trim();
        }

        /// <summary>パッケージファイル（PackageFilePath）の大きさとハッシュを設定します。ファイルがなければ 0 と null。</summary>
        public void SetPackageInfo()
        {
            // A missing path or file clears both values instead of throwing. A later
            // ValidatePackageFile then returns false for any file, because a computed hash never
            // equals null.
            if (string.IsNullOrEmpty(this.PackageFilePath) || !System.IO.File.Exists(this.PackageFilePath))
            {
                this.PackageSize = 0;
                this.PackageHash = null;
                return;
            }
            this.PackageSize = new System.IO.FileInfo(this.PackageFilePath).Length;
            this.PackageHash = ComputeFileHash(this.PackageFilePath);
        }

        /// <summary>展開したパッケージのファイル名（アプリID_別名_モジュール_インストール形態.zip）。</summary>
        public string ToZipFileName()
        {
            // Null parts are formatted as empty text; with AppId "A1", AppAlias "X", Module "core"
            // and no InstallMode, the result is "A1_X_core_.zip".
            return string.Format("{0}_{1}_{2}_{3}.zip", this.AppId, this.AppAlias, this.Module, this.InstallMode);
        }

        /// <summary>展開したファイルがあり、その大きさとハッシュが登録した値と同じなら true。</summary>
        public bool ValidatePackageFile(string path)
        {
            // The cheap size check runs first, so the file is hashed only when it exists and its
            // length matches. The hash comparison ignores case.
            return System.IO.File.Exists(path)
                && new System.IO.FileInfo(path).Length == this.PackageSize
                && string.Equals(ComputeFileHash(path), this.PackageHash, StringComparison.OrdinalIgnoreCase);
        }

        private static string ComputeFileHash(string path)
        {
            // BitConverter gives upper-case hex pairs separated by dashes. Removing the dashes
            // leaves 40 characters for the 20-byte SHA-1 digest, which is exactly the PackageHash
            // limit.
            using (var sha = System.Security.Cryptography.SHA1.Create())
            using (var stream = System.IO.File.OpenRead(path))
            {
                return BitConverter.ToString(sha.ComputeHash(stream)).Replace("-", string.Empty);
            }
        }

        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            if (this.AppAlias != null && 16 < this.AppAlias.Length) return "AppAlias は 16 文字以内で指定してください。";
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.AppName != null && 128 < this.AppName.Length) return "AppName は 128 文字以内で指定してください。";
            if (this.InstallMode != null && 10 < this.InstallMode.Length) return "InstallMode は 10 文字以内で指定してください。";
            if (this.Module != null && 16 < this.Module.Length) return "Module は 16 文字以内で指定してください。";
            if (this.PackageHash != null && 40 < this.PackageHash.Length) return "PackageHash は 40 文字以内で指定してください。";
            if (this.ProductNo != null && 20 < this.ProductNo.Length) return "ProductNo は 20 文字以内で指定してください。";
            if (this.ProgramVersion != null && 20 < this.ProgramVersion.Length) return "ProgramVersion は 20 文字以内で指定してください。";
            if (this.PublicRevision != null && 10 < this.PublicRevision.Length) return "PublicRevision は 10 文字以内で指定してください。";
            if (this.PublicVersion != null && 10 < this.PublicVersion.Length) return "PublicVersion は 10 文字以内で指定してください。";
            if (this.SerialNo != null && 20 < this.SerialNo.Length) return "SerialNo は 20 文字以内で指定してください。";
            if (this.Tel != null && 20 < this.Tel.Length) return "Tel は 20 文字以内で指定してください。";
            if (this.UpdatePatch != null && 10 < this.UpdatePatch.Length) return "UpdatePatch は 10 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
