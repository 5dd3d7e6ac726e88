using System;
using TORMETO.BaseFramework;

namespace TORMETO.EITool.Client.ApplyForEInvoiceRegistration
{
    /// <summary>
    /// アクティベーションコードの入力回数を数えます。回数は申請の管理IDと保存先（端末／サーバー）ごとの
    /// ハッシュで持ち、書き換えられた値や読めない値は上限に達したものとして扱います。
    /// </summary>
    internal static class ActivationTryCountManager
    {
        /// <summary>入力できる回数</summary>
        public const int MaxTryCount = 5;

        /// <summary>入力回数とそのハッシュです。</summary>
        public class TryCountInfo
        {
            public TryCountInfo(int count, string hash)
            {
                this.Count = count;
                this.Hash = hash;
            }

            /// <summary>これまでに失敗した回数</summary>
            public int Count { get; }

            /// <summary>保存する値</summary>
            public string Hash { get; }
        }

        /// <summary>保存された値から現在の回数を求めます。空は0回です。</summary>
        public static TryCountInfo GetCurrentTryCount(string hash, Guid managementId, bool isServer)
        {
            if (string.IsNullOrEmpty(hash))
            {
                return new TryCountInfo(0, CreateHash(0, managementId, isServer));
            }
            for (int count = 0; count <= MaxTryCount; count++)
            {
                if (string.Equals(CreateHash(count, managementId, isServer), hash, StringComparison.Ordinal))
                {
                    return new TryCountInfo(count, hash);
                }
            }
            return new TryCountInfo(MaxTryCount, hash);
        }

        /// <summary>端末とサーバーのどちらかが上限に達したかを返します。</summary>
        public static bool IsOverMax(TryCountInfo local, TryCountInfo server)
        {
            return local.Count >= MaxTryCount || server.Count >= MaxTryCount;
        }

        /// <summary>1回増やした回数と保存する値を返します。</summary>
        public static TryCountInfo GetIncrementTryCount(TryCountInfo current, Guid managementId, bool isServer)
        {
            int count = Math.Min(current.Count + 1, MaxTryCount);
            return new TryCountInfo(count, CreateHash(count, managementId, isServer));
        }

        private static string CreateHash(int count, Guid managementId, bool isServer)
        {
            return StringTool.ConvertToSHA512Hash(managementId.ToString("N") + (isServer ? ":server:" : ":local:") + count.ToString());
        }
    }
}
