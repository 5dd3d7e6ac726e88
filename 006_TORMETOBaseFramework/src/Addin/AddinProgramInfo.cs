namespace TORMETO.BaseFramework
{
    /// <summary>プログラムのディレクトリに置かれたアドインの情報です。</summary>
    public class AddinProgramInfo
    {
        /// <summary>アドインID（アドインのディレクトリ名）。</summary>
        public string Id { get; set; }

        /// <summary>アドインのデータバージョン。</summary>
        public string DataVersion { get; set; }

        /// <summary>アドインのディレクトリ。</summary>
        public string Directory { get; set; }
    }
}
