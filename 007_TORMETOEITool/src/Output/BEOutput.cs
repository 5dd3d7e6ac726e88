namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力結果を表すエンティティクラスです。
    /// </summary>
    public class BEOutput
    {
        /// <summary>
        /// 出力データが存在するか否かを取得、または設定します。
        /// </summary>
        public bool ExistData
        {
            // Set from RecordsCount at both the execute and finalize steps, so it is false when no
            // record set with a positive Count was ever accepted.
            get;
            set;
        }
    }
}
