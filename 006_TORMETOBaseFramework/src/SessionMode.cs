namespace TORMETO.BaseFramework
{
    /// <summary>
    /// セッションモード
    /// </summary>
    public enum SessionMode
    {
        /// <summary>
        /// 完全自動制御
        /// </summary>
        FullAuto = 0,
        /// <summary>
        /// TransSupport属性が指定されていないパターンだけ
        /// BPContext で制御する。
        /// </summary>
        SemiAuto = 1,
        /// <summary>
        /// 自動制御を行わない
        /// </summary>
        Manual = 2,
    }
}
