using TORMETO.BaseFramework;
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>
    /// EインボイスAPIの処理結果
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class EInvoiceResultEntity<T>
    {
        /// <summary>
        /// 成功結果
        /// </summary>
        /// <param name="targets"></param>
        public EInvoiceResultEntity(List<T> targets)
        {
            // On success ErrorList stays null, so callers should branch on Result rather than test
            // ErrorList.
            this.Result = BusinessStatus.OK;
            this.DataList = targets;
        }

        /// <summary>
        /// エラー処理結果
        /// </summary>
        /// <param name="targets"></param>
        public EInvoiceResultEntity(List<ErrorData> targets)
        {
            // When T is ErrorData, both constructors take List<ErrorData>. C# then picks this
            // non-generic overload, so the object is built as an error.
            this.Result = BusinessStatus.Error;
            this.ErrorList = targets;
        }

        /// <summary>
        /// エラー処理結果
        /// </summary>
        /// <param name="message"></param>
        public EInvoiceResultEntity(string message)
        {
            this.Result = BusinessStatus.Error;
            // A plain message becomes a one-item list; TimeStamp and Error keep their defaults,
            // and DataList stays null.
            this.ErrorList = new List<ErrorData>() { new ErrorData() { Message = message } };
        }

        /// <summary>
        /// 処理結果
        /// </summary>
        public BusinessStatus Result { get; }

        /// <summary>
        /// エラー情報
        /// </summary>
        public List<ErrorData> ErrorList { get; }

        /// <summary>
        /// 想定された結果（受信インボイス詳細一覧・処理済みメッセージ一覧等）
        /// </summary>
        public List<T> DataList { get; }
    }
}
