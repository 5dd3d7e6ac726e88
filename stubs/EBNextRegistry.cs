// STAND-IN: the registry entries of the bank-communication software "EBNext2DX", which receives EB data
// (入出金明細・振込入金通知) from the banks and drops it in its receive (連携) folder. That software is not
// installed here; the stand-in takes the receive folder from the environment variable
// TORMETO_EBNEXT_RECEIVE (a folder on this machine). Without it, EBNext2DX counts as not installed.
// Its send (連携共有) folder, where S6700 drops the transfer data for the software to send, is taken from
// TORMETO_EBNEXT_SEND.
using System;

namespace TORMETO.EBTool
{
    /// <summary>EBNext2DX のインストール情報を読みます（代役: 環境変数 TORMETO_EBNEXT_RECEIVE の連携フォルダ）。</summary>
    public class EBNextRegistry
    {
        /// <summary>連携フォルダを示す環境変数の名前</summary>
        public const string ReceivePathVariable = "TORMETO_EBNEXT_RECEIVE";

        /// <summary>EBNext2DX がインストールされているか（連携フォルダが設定されているか）</summary>
        public bool IsExsitEBNext()
        {
            return !string.IsNullOrEmpty(this.GetReceivePath());
        }

        /// <summary>受信データを置く連携フォルダ（設定がなければ空文字列）</summary>
        public string GetReceivePath()
        {
            return Environment.GetEnvironmentVariable(ReceivePathVariable) ?? string.Empty;
        }

        /// <summary>送信データ（総合振込データ）を置く連携共有フォルダを示す環境変数の名前</summary>
        public const string SendPathVariable = "TORMETO_EBNEXT_SEND";

        /// <summary>送信データを置く連携共有フォルダ（設定がなければ空文字列）</summary>
        public string GetSendPath()
        {
            return Environment.GetEnvironmentVariable(SendPathVariable) ?? string.Empty;
        }
    }
}
