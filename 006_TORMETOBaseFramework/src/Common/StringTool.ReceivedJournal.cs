/*
 * Adds a collation-aware prefix test and an equality-comparer overload. The prefix test is ordinal
 * for Binary and uses the shared ja-JP compare with JapaneseDictionaryOptions for any other value.
 * The overload reads the collation from clientProcess.CallReceiver.Collation and passes it to
 * CreateEqualityComparer(DatabaseCollationType).
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    public static partial class StringTool
    {
        /// <summary>照合順序に従って、文字列が指定の文字列で始まるかどうかを返します。</summary>
        public static bool StartsWith(string text, string value, DatabaseCollationType collation)
        {
            if (collation == DatabaseCollationType.Binary)
            {
                return text.StartsWith(value, StringComparison.Ordinal);
            }
            return s_JapaneseCompareInfo.IsPrefix(text, value, JapaneseDictionaryOptions);
        }

        /// <summary>クライアントがログオンしているデータ領域の照合順序で文字列を比較する等値比較子を作ります。</summary>
        public static IEqualityComparer<string> CreateEqualityComparer(IClientProcess clientProcess)
        {
            return CreateEqualityComparer(clientProcess.CallReceiver.Collation);
        }
    }
}
