namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// 対象の読み込み区分の種類を定義します。
    /// </summary>
    internal enum ReadTargetType
    {
        /// <summary>
        /// 連携フォルダ
        /// </summary>
        EBNextFolder,

        /// <summary>
        /// ファイルパス
        /// </summary>
        FilePath,
        File = FilePath,
        EBNext2DXFolder = EBNextFolder,
    }
}
