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
        // Names the accounting DA classes use for the same commands.
        INSERT = Insert,
        UPDATE = Update,
        DELETE = Delete,
        Modify = Update,
        ModifyWhere = Update,
        Change = Update,
        Upsert = Update,
        WriteBuild = Update,
        DeleteWhere = Delete,
        DeleteAll = Delete,
        Clear = Delete,
    }
}
