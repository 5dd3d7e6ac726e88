/*
 * Carries a failed BusinessResult and uses its ErrorMessage as the exception message; a null
 * result is accepted and gives a null message.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>失敗した処理結果を運ぶ例外です。</summary>
    [Serializable]
    public class TormetoBusinessException : TormetoBCException
    {
        public TormetoBusinessException(BusinessResult result)
            : base(result == null ? null : result.ErrorMessage)
        {
            this.Result = result;
        }

        /// <summary>失敗した処理結果。</summary>
        public BusinessResult Result { get; private set; }
    }
}
