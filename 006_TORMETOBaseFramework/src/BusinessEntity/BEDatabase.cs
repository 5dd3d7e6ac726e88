using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 作成するデータベース（PostgreSQL ではデータ領域のスキーマ）の指定です。
    /// </summary>
    [Serializable]
    public class BEDatabase : BusinessEntityBase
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
    }
}
