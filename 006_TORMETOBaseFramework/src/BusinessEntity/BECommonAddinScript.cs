/*
 * Bundles every file under a script directory into an in-memory ZIP, records its byte size and
 * SHA-512 hash, and later writes the archive back out under a per-addin folder once the hash
 * matches. MakePackage fills ScriptPackage, PackageSize and PackageHash together. DeployPackage
 * reads those plus ScriptPackagePath and AddinId, so all must be set before it runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonAddinScript : BusinessEntityBase, IBusinessEntityBase
    {
        public string AddinId { get; set; }
        public string PackageHash { get; set; }
        public long PackageSize { get; set; }
        public byte[] ScriptPackage { get; set; }

        /// <summary>
        /// ディレクトリ <paramref name="scriptDirectory"/> のスクリプトファイルを ZIP にまとめて ScriptPackage に入れ、
        /// その大きさと SHA-512 ハッシュを PackageSize・PackageHash に入れます。
        /// </summary>
        public void MakePackage(string scriptDirectory)
        {
            using (var stream = new System.IO.MemoryStream())
            {
                using (var archive = new System.IO.Compression.ZipArchive(stream, System.IO.Compression.ZipArchiveMode.Create, true))
                {
                    foreach (string file in System.IO.Directory.GetFiles(scriptDirectory, "*", System.IO.SearchOption.AllDirectories))
                    {
                        // Strips the directory prefix and any leading separator to get a relative
                        // name, e.g. scriptDirectory "C:\s" and file "C:\s\lib\a.js" give
                        // "lib\a.js", which is stored as "lib/a.js".
                        string name = file.Substring(scriptDirectory.Length).TrimStart(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
                        System.IO.Compression.ZipArchiveEntry entry = archive.CreateEntry(name.Replace('\\', '/'));
                        using (System.IO.Stream target = entry.Open())
                        using (System.IO.Stream source = System.IO.File.OpenRead(file))
                        {
                            source.CopyTo(target);
                        }
                    }
                }
                // Read only after the archive's using block ends, because disposing the archive is
                // what finishes writing the ZIP; leaveOpen true keeps the memory stream alive for
                // this read.
                this.ScriptPackage = stream.ToArray();
            }
            this.PackageSize = this.ScriptPackage.LongLength;
            this.PackageHash = StringTool.ConvertToSHA512Hash(this.ScriptPackage);
        }

        /// <summary>パッケージを展開するルートのディレクトリ。</summary>
        public string ScriptPackagePath { get; set; }

        /// <summary>パッケージを展開したディレクトリ（ScriptPackagePath\AddinId）。</summary>
        public string DeployDirectory
        {
            // Null parts count as empty, e.g. ScriptPackagePath "C:\pkg" and AddinId "A1" give
            // "C:\pkg\A1"; with AddinId null the result is the root itself.
            get { return System.IO.Path.Combine(this.ScriptPackagePath ?? string.Empty, this.AddinId ?? string.Empty); }
        }

        /// <summary>ScriptPackage を DeployDirectory に展開し、ハッシュが一致すれば true。</summary>
        public bool DeployPackage()
        {
            // A missing package or a hash mismatch returns false before anything on disk is
            // touched.
            if (this.ScriptPackage == null || StringTool.ConvertToSHA512Hash(this.ScriptPackage) != this.PackageHash)
            {
                return false;
            }
            // Clearing the old folder first keeps files left by an earlier package from lingering;
            // the folder is then recreated empty.
            Tool.DeleteDirectory(this.DeployDirectory, true);
            Tool.CreateDirectory(this.DeployDirectory);
            using (var stream = new System.IO.MemoryStream(this.ScriptPackage))
            using (var archive = new System.IO.Compression.ZipArchive(stream, System.IO.Compression.ZipArchiveMode.Read))
            {
                foreach (System.IO.Compression.ZipArchiveEntry entry in archive.Entries)
                {
                    string target = System.IO.Path.Combine(this.DeployDirectory, entry.FullName);
                    Tool.CreateDirectory(System.IO.Path.GetDirectoryName(target));
                    using (System.IO.Stream source = entry.Open())
                    using (System.IO.Stream file = System.IO.File.Create(target))
                    {
                        source.CopyTo(file);
                    }
                }
            }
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
            // Null passes each check, and the first field over its limit decides the message, e.g.
            // a 33-character AddinId returns its message before PackageHash is looked at.
            if (this.AddinId != null && 32 < this.AddinId.Length) return "AddinId は 32 文字以内で指定してください。";
            if (this.PackageHash != null && 40 < this.PackageHash.Length) return "PackageHash は 40 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
