namespace TORMETO.BaseFramework
{
    /// <summary>領域ユーザーの複写で、処理レベルの体系も複写するかどうかです。</summary>
    public enum ProgramLevelAreaCopyBehavior
    {
        /// <summary>処理レベルの体系は複写しません。</summary>
        None = 0,
        /// <summary>処理レベルの体系も複写します。</summary>
        Copy = 1,
    }
}
