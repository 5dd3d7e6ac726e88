/*
 * Defines the exception NetNative throws when a network API call fails or is unavailable, with an
 * optional inner exception.
 */
using System;

namespace TORMETO.BaseFramework.PInvoke
{
    /// <summary>Windows のネットワーク API（netapi32）の呼び出しに失敗したことを表す例外です。</summary>
    [Serializable]
    public class NetNativeException : Exception
    {
        public NetNativeException(string message) : base(message)
        {
        }

        public NetNativeException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
