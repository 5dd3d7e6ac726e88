using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 終了日の自動生成の指定に関するException
    /// </summary>
    [Serializable]
    public class TormetoBEEndDateException : TormetoBEException
    {
        /// <summary>
        /// 終了日の指定が不正な場合
        /// </summary>
        /// <param name="target"></param>
        /// <param name="message"></param>
        /// <param name="tag"></param>
        public TormetoBEEndDateException(String target, String message, Object tag)
            :base(
            target,
            message,
            tag)
        {
        }
    }

    /// <summary>
    /// 連続する日付であるべき期間の自動生成の指定に関するException
    /// </summary>
    [Serializable]
    public class TormetoBEDateContinuousnessException : TormetoBEException
    {
        /// <summary>
        /// 日付の連続性が失われた場合
        /// </summary>
        /// <param name="target"></param>
        /// <param name="message"></param>
        /// <param name="tag"></param>
        public TormetoBEDateContinuousnessException(String target, String message, Object tag)
            : base(
            target,
            message,
            tag)
        {
        }
    }

    /// <summary>
    /// 連続する日付期間数であるべき期間の自動生成の指定に関するException
    /// </summary>
    [Serializable]
    public class TormetoBEMagnitudeCorrelationException : TormetoBEException
    {
        /// <summary>
        /// 日付の大小関係が失われた場合
        /// </summary>
        /// <param name="target"></param>
        /// <param name="message"></param>
        /// <param name="tag"></param>
        public TormetoBEMagnitudeCorrelationException(String target, String message, Object tag)
            : base(
            target,
            message,
            tag)
        {
        }
    }
}
