namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// 
    /// </summary>
    public enum SyncCommandType
    {
        /// <summary>
        /// 
        /// </summary>
        Insert,
        /// <summary>
        /// 
        /// </summary>
        Update,
        /// <summary>
        /// 
        /// </summary>
        Delete,
    }
}
