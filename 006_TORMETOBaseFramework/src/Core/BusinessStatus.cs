/*
 * Status codes for business results; the many names reduce to six values, 0 to 5, and
 * default(BusinessStatus) is Success.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務処理の結果状態です。
    /// 呼び出し側は同じ状態を複数の名前で参照するため、同じ状態の別名は同じ値を持ちます。
    /// </summary>
    public enum BusinessStatus
    {
        /// <summary>正常終了（エラーなし）。結果の既定値で、未実行・None も同じ値です。</summary>
        Success = 0,
        /// <summary>
        /// Aliases share a value, so ToString may print any name for that value and two aliases
        /// cannot be separate case labels in one switch.
        /// </summary>
        None = Success, UnExecute = Success,
        Succeeded = Success, Succeed = Success, Successed = Success, SUCCESS = Success,
        OK = Success, Ok = Success, Normal = Success, NORMAL = Success, Norm = Success,
        NoError = Success, Done = Success, Enough = Success,
        /// <summary>正常に終わったことの知らせ（A280 はまとめて登録した伝票ごとの結果がこれなら登録できたとします）</summary>
        Information = Success,

        /// <summary>エラー終了</summary>
        Error = 1,
        /// <summary>
        /// Every name here equals 1, so BusinessResult.IsError is true for each of them, NotFound
        /// included.
        /// </summary>
        ERROR = Error, Failure = Error, Failed = Error, Fail = Error, Fault = Error, NG = Error,
        Exception = Error, FatalError = Error, ApplicationError = Error,
        UserError = Error, UnknownError = Error, UndefinedError = Error, UnexpectedError = Error,
        SQLError = Error,
        /// <summary>制約の検査に通らなかった（BCCommonSession はこの名前で失敗を判定します）</summary>
        NotFound = Error,

        /// <summary>警告</summary>
        Warning = 2,
        Warn = Warning, Warnning = Warning, NotEnough = Warning,

        /// <summary>中断（取消）</summary>
        Abort = 3,
        Cancel = Abort,

        /// <summary>排他ロック中</summary>
        Lock = 4,

        /// <summary>システムの障害（通信の失敗など）。入力の誤りによるエラー（Error）とは別に扱います（適格請求書発行事業者の検索は、これなら再度の申請を求めます）。</summary>
        SystemError = 5,
    }
}
