using TORMETO.Acc.UIParts.CodeSet;



namespace TORMETO.Acc.Client.Journal.A160

{
    /// <summary>

    /// 科目組み合わせ結果クラス

    /// </summary>

    public class KmkCombinationResult

    {

        /// <summary>

        /// 処理結果

        /// </summary>

        public bool Result { get; private set; }



        /// <summary>

        /// エラー時のコードセットタイプ

        /// </summary>

        public CodeSetTypeEnum? ErrorCodeSetType { get; private set; }



        /// <summary>

        /// コンストラクタ

        /// </summary>

        /// <param name="result">処理結果</param>

        /// <param name="errorCodeSetType">エラー時のコードセットタイプ</param>

        public KmkCombinationResult(bool result, CodeSetTypeEnum? errorCodeSetType)

        {

            // errorCodeSetType is nullable. Null presumably accompanies a successful result, but
            // the constructor does not enforce this.
            this.Result = result;

            this.ErrorCodeSetType = errorCodeSetType;

        }

    }

}
