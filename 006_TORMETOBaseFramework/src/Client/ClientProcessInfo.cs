using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ランチャーから起動されたクライアントの情報を保持します。メインフォームは IClientProcess の各メンバーをこのクラスに委ねます。
    /// </summary>
    public class ClientProcessInfo : IClientProcess
    {
        public Guid ClientGuid { get; set; }

        public string ProgramId { get; set; }

        public IClientCallReceiver CallReceiver { get; set; }

        public string CallerId { get; set; }

        /// <summary>
        /// ランチャーが付けた表示名。ランチャーに接続されていないときはプログラム ID です。
        /// </summary>
        public string Caption
        {
            get { return this.CallReceiver?.GetCaption(this.ClientGuid) ?? this.ProgramId; }
        }
    }
}
