/*
 * Reads the wrapped result's error code each time it is asked, so later changes to that code show
 * up here.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 処理結果のエラーコードの内訳です。エラーコードは「メソッドコード + 制約コード（末尾 3 桁）」です。
    /// </summary>
    [Serializable]
    public class BusinessErrorCodeInfo
    {
        private readonly BusinessResult m_Result;

        public BusinessErrorCodeInfo(BusinessResult result)
        {
            m_Result = result;
        }

        /// <summary>エラーコード全体。</summary>
        public string ErrorCode
        {
            get { return m_Result.ErrorCode ?? string.Empty; }
        }

        /// <summary>制約コード（エラーコードの末尾 3 桁）。3 桁に満たなければ空文字列。</summary>
        public string ConstraintCode
        {
            // For 'E1001042' this gives '042'; a null code becomes '', and so does any code
            // shorter than 3 characters.
            get { return this.ErrorCode.Length < 3 ? string.Empty : this.ErrorCode.Substring(this.ErrorCode.Length - 3); }
        }

        /// <summary>トランザクションのタイムアウトで失敗したとき true。</summary>
        public bool IsTransactionTimeouted { get; set; }
    }
}
