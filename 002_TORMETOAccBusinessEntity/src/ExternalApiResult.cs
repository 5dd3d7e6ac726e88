/*
 * Wraps the outcome of an external API call: a target value on success, or an error message whose
 * mere presence makes Status report Error.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外部連携データアクセス結果
    /// </summary>
    public class ExternalApiResult<T>
    {
        public T Target { get; }

        // エラーは文字列で受け取り処理
        public TORMETO.BaseFramework.BusinessStatus Status => 
            !string.IsNullOrEmpty(ErrorMessage) ? TORMETO.BaseFramework.BusinessStatus.Error : TORMETO.BaseFramework.BusinessStatus.None;
        public string ErrorMessage { get; set; }

        public ExternalApiResult()
        {
        }

        public ExternalApiResult(T target)
        {
            this.Target = target;
        }
    }
}
