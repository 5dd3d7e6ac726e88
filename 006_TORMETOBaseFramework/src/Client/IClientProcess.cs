using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ランチャーから起動されるクライアント（処理）のメインフォームが実装するインターフェイスです。
    /// </summary>
    public interface IClientProcess
    {
        /// <summary>起動ごとにランチャーが割り当てる識別子</summary>
        Guid ClientGuid { get; set; }

        /// <summary>プログラム ID</summary>
        string ProgramId { get; set; }

        /// <summary>ランチャーへの要求の受け口</summary>
        IClientCallReceiver CallReceiver { get; set; }

        /// <summary>呼び出し元 ID</summary>
        string CallerId { get; set; }
    }
}
