/*
 * Describes a database to create: its name, file folder, collation, sizes in megabytes, log and
 * recovery options, and a FILESTREAM flag. There are two separate name checks. GetInvalidMessage
 * only limits Name to 128 characters, while the static ValidateName also limits which characters
 * may be used, through a regular expression.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 作成するデータベース（PostgreSQL ではデータ領域のスキーマ）の指定です。
    /// </summary>
    [Serializable]
    public class BEDatabase : BusinessEntityBase, IBusinessEntityBase
    {
        public string Name { get; set; }

        /// <summary>データファイルを置くフォルダー。</summary>
        public string DataPath { get; set; }

        /// <summary>照合順序。null ならサーバーの既定。</summary>
        public DatabaseCollationType? Collation { get; set; }

        /// <summary>初期サイズ（MB）。</summary>
        public int InitialSize { get; set; }

        /// <summary>拡張単位（MB）。</summary>
        public int ExtentSize { get; set; }

        /// <summary>ログファイルを明示して作るとき true。</summary>
        public bool ExplicitLog { get; set; }

        /// <summary>復旧モデル。null なら単純。</summary>
        public DatabaseRecoveryModel? RecoveryModel { get; set; }

        /// <summary>FILESTREAM のファイルグループを作るとき true。</summary>
        public bool FileStreamSupport { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // A 128-character Name passes and 129 fails; null passes here, though ValidateName
            // rejects it.
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            return string.Empty;
        }

        /// <summary>
        /// Built once and shared by every call. The first character must be a letter or underscore,
        /// followed by up to 127 letters, digits or underscores, giving at most 128 characters.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex s_Name =
            new System.Text.RegularExpressions.Regex(@"^[A-Za-z_][A-Za-z0-9_]{0,127}$");

        /// <summary>データベース名・テーブル名として使える識別子（英数字と _ 、128 文字以内）のとき true。</summary>
        public static bool ValidateName(string name)
        {
            // The empty test runs first because Regex.IsMatch throws on null; "Sales_2" matches,
            // while "2Sales" and "my-db" do not.
            return !string.IsNullOrEmpty(name) && s_Name.IsMatch(name);
        }
    }
}
