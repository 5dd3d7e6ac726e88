namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 出力先のパスが指すもの
    /// </summary>
    public enum OutputPathType
    {
        /// <summary>ファイル</summary>
        File = 0,
        /// <summary>フォルダ（拡張子を補わない）</summary>
        Folder = 1,
    }
}
