namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// 入出金データの受入のメッセージを定義します。
    /// </summary>
    internal static class AB50Message
    {
        /// <summary>連携フォルダのファイルを受け入れた後の削除の確認</summary>
        public const string QuestionFileDeleteForEBNextFolder = "受入が終わりました。EBNext2DX 連携フォルダの受入ファイルを削除しますか？";

        /// <summary>指定したファイルを受け入れた後の削除の確認</summary>
        public const string QuestionFileDelete = "受入が終わりました。受入ファイルを削除しますか？";

        /// <summary>連携フォルダの受入ファイルを削除できなかったとき</summary>
        public const string FailureDeleteTransferedFileForEBNextFolder = "EBNext2DX 連携フォルダの受入ファイルを削除できませんでした。";

        /// <summary>起動時の読み込みに失敗したとき</summary>
        public const string StartupReadFailerMessage = "EB データファイルを読み込めませんでした。読込設定を確認してください。";

        /// <summary>読込エラーのファイルを削除できなかったとき</summary>
        public const string FailureDeleteErrorFile = "読込エラーとなったファイルを削除できませんでした。";

        /// <summary>転送の確認</summary>
        public const string QuestionTransfer = "選択したデータを仕訳に転送しますか？";

        /// <summary>転送するデータに取込銀行口座の設定がないものがあるとき</summary>
        public const string ExistsNotBankDataInTransferData = "取込銀行口座が設定されていないデータがあるため、転送できません。";
    }
}
