using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ファイルの入出力で起きた例外をまとめる例外です。元の例外は InnerException にあります。
    /// </summary>
    [Serializable]
    public class TormetoFileIOException : TormetoException
    {
        public TormetoFileIOException(Exception innerException)
            : base("ファイルの入出力でエラーが発生しました。", innerException)
        {
        }
    }
}
