/*
 * Reads config/Version.xml from the application base directory into an object holding the program,
 * data-area and public release version strings. Callers check Exists and then call FromFile, which
 * loads the XML document once and reads each value from a child element of the root versions
 * element. The static Compare ranks two dotted version strings segment by segment as numbers.
 */
using System;
using System.IO;
using System.Xml;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// プログラムと一緒に配布するバージョンファイル（config/Version.xml）の内容です。
    /// プログラムの版と、共通・システム・データ領域のデータの版を持ちます。
    /// </summary>
    public sealed class VersionSettings
    {
        /// <summary>バージョンファイルの絶対パス。</summary>
        public static string VersionFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Version.xml"); }
        }

        public string ProgramVersion { get; private set; }
        public string CommonDataVersion { get; private set; }
        public string SystemDataVersion { get; private set; }
        public string AreaDataVersion { get; private set; }

        /// <summary>公開版・リビジョン・ビルド・更新パッチ（ファイルにないときは空）。</summary>
        public string PublicVersion { get; private set; }
        public string PublicRevision { get; private set; }
        public string PublicBuild { get; private set; }
        public string UpdatePatch { get; private set; }

        /// <summary>表示用の更新パッチ番号（パッチがないときは 0）。</summary>
        public string FormattedUpdatePatch
        {
            get { return string.IsNullOrEmpty(UpdatePatch) ? "0" : UpdatePatch; }
        }

        /// <summary>バージョンファイルがあるとき true。</summary>
        public static bool Exists()
        {
            return File.Exists(VersionFile);
        }

        /// <summary>バージョンファイルを読みます。</summary>
        public static VersionSettings FromFile()
        {
            var document = new XmlDocument();
            // XmlDocument.Load throws when the file is missing or is not well-formed XML, which is
            // why Exists is there to check first.
            document.Load(VersionFile);
            Func<string, string> read = name =>
            {
                XmlNode node = document.SelectSingleNode("/versions/" + name);
                // A missing element gives an empty string rather than null, and whitespace around
                // the element text is trimmed, so every property is non-null after FromFile.
                return node == null ? string.Empty : node.InnerText.Trim();
            };
            return new VersionSettings
            {
                ProgramVersion = read("ProgramVersion"),
                CommonDataVersion = read("CommonDataVersion"),
                SystemDataVersion = read("SystemDataVersion"),
                AreaDataVersion = read("AreaDataVersion"),
                PublicVersion = read("PublicVersion"),
                PublicRevision = read("PublicRevision"),
                PublicBuild = read("PublicBuild"),
                UpdatePatch = read("UpdatePatch"),
            };
        }

        /// <summary>
        /// "1.2.3" 形式の版を区切りごとに数値で比べます。x が小さければ負、等しければ 0、大きければ正。
        /// null や空の版はもっとも小さい版として扱います。
        /// </summary>
        public static int Compare(string x, string y)
        {
            string[] xs = string.IsNullOrEmpty(x) ? new string[0] : x.Split('.');
            string[] ys = string.IsNullOrEmpty(y) ? new string[0] : y.Split('.');
            // The shorter version counts as having zero segments at the end: Compare("1.2",
            // "1.2.0") reaches i = 2 with a = 0 and b = 0 and returns 0, while Compare("1.10",
            // "1.9") returns 1 because 10 > 9.
            for (int i = 0; i < Math.Max(xs.Length, ys.Length); i++)
            {
                long a = 0, b = 0;
                // A segment that is not a whole number leaves TryParse's output at 0, so "1.x"
                // compares equal to "1.0".
                if (i < xs.Length) long.TryParse(xs[i], out a);
                if (i < ys.Length) long.TryParse(ys[i], out b);
                if (a != b)
                {
                    return a < b ? -1 : 1;
                }
            }
            return 0;
        }
    }
}
