namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// Database lock query type
    /// </summary>
    public enum QueryLockHint
    {
        /// <summary>
        /// Allows other concurrent read operations, but not allow other concurrent write operations.
        /// </summary>
        ForUpdate,
        /// <summary>
        /// 
        /// </summary>
        ForUpdateRowExactly,
        /// <summary>
        /// Allows only the current read or write operations, others are not allowed.
        /// </summary>
        TableExclusive,
    }
}
