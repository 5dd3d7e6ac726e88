namespace TORMETO.EDocIntegration.Models
{
    /// <summary>
    /// 電子証憑（ドキュメント）の状態です。
    /// </summary>
    public enum DocumentItemState
    {
        /// <summary>状態なし</summary>
        None = 0,
        /// <summary>画面で追加した（まだアップロードしていない）</summary>
        Added,
        /// <summary>アップロード元として読み込んだ</summary>
        ReadToUploadSource,
        /// <summary>アップロードの待ちに加えた</summary>
        AddingToUpload,
        /// <summary>アップロード中</summary>
        Uploading,
        /// <summary>アップロードした</summary>
        Ok,
        /// <summary>添付した</summary>
        Attached,
        /// <summary>伝票に新しく挿入した（まだ連携を登録していない）</summary>
        NewInsert,
        /// <summary>伝票と連携した</summary>
        Linked,
        /// <summary>電子証憑の保存先と同期している</summary>
        Synced,
        /// <summary>まだ公開されていない</summary>
        NotPublished,
        /// <summary>エラー</summary>
        Error,
    }
}
