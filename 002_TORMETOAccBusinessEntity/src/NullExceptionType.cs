/*
 * Classifies a null-related exception from a public method into three causes: missing input (0),
 * data not found (1) or anything else (2). Every remaining member is another name for 0 or 2, and
 * none is an alias for 1.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外部公開メソッドが返す例外Nullを特定するために付与する分類情報
    /// </summary>
    public enum NullExceptionType
    {
        /// <summary>
        /// 【入力エラー】引数が不足している
        /// </summary>
        ArgumentNull = 0,
        /// <summary>
        /// 【処理エラー】要求したデータが見つからない
        /// </summary>
        KeyNotFound,
        /// <summary>
        /// 上記以外（予期せぬ例外）
        /// </summary>
        Other,
        /// <summary>不正な（null の）引数（ArgumentNull と同じ）</summary>
        InvalidArgument = ArgumentNull,
        ArgumentException = ArgumentNull,
        /// <summary>
        /// A field left unset holds 0, which reads as ArgumentNull, and Default names that same
        /// value.
        /// </summary>
        Default = ArgumentNull,
        // 別の版の名前（A210）
        ParameterIllegal = ArgumentNull,
        Argument = ArgumentNull, ArgumentNullException = ArgumentNull, ParameterIsNull = ArgumentNull, ParameterNull = ArgumentNull,
        NullReference = Other, VariableIsNull = Other, InvalidOperation = Other, InvalidCondition = Other, IndexOutRange = Other,
        // AI40 の名前（別名・別の版の値）
        EmptyAndNull = ArgumentNull,
    }
}
