namespace TORMETO.BaseFramework
{
    /// <summary>BCがSqlExeptionを対処する方法を表す</summary>
    public enum TransactionTimeoutConvertMode
    {
        /// <summary>戻り値のBusinessResult.Statusにセット</summary>
        BusinessError = 0,
        /// <summary>ExceptionをRethrow</summary>
        Exception = 1,
    }
}
