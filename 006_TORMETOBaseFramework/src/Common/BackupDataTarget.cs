namespace TORMETO.BaseFramework
{
    /// <summary>バックアップの対象です。</summary>
    public enum BackupDataTarget
    {
        /// <summary>データだけ（テーブルの定義はテーブル作成コマンドファイルから）。</summary>
        DataOnly = 0,
        /// <summary>テーブルの定義（列・キー・インデックス）とデータ。</summary>
        Schema = 1,
    }
}
