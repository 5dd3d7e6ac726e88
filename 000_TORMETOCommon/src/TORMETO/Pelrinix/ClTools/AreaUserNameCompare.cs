/*
 * Orders area users by cached name, following the database collation, and falls back to the Id so
 * that equal names still get a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 担当者（領域ユーザー）を名前の順に並べる比較です。データベースの照合順序に合わせ、バイナリなら文字コードの順、
    /// ほかは日本語の辞書順（大文字小文字・全角半角・かなの種類を区別しない）で比べ、同じ名前は ID の順です。
    /// </summary>
    public class AreaUserNameCompare : IComparer<BEAreaUser>
    {
        /// <summary>
        /// Fixed at construction, so one comparer never mixes the two orderings.
        /// </summary>
        private readonly DatabaseCollationType m_Collation;

        /// <summary>照合順序を指定して比較を作ります。</summary>
        public AreaUserNameCompare(DatabaseCollationType collation)
        {
            m_Collation = collation;
        }

        /// <summary>名前を比べます。</summary>
        public int Compare(BEAreaUser x, BEAreaUser y)
        {
            // A null user is treated as a null name rather than causing an exception.
            string a = x == null ? null : x.NameCache;
            string b = y == null ? null : y.NameCache;
            // Ordinal comparison puts null before any string, whereas the culture comparison
            // treats null as empty.
            int result = m_Collation == DatabaseCollationType.Binary
                ? string.CompareOrdinal(a, b)
                : CultureInfo.GetCultureInfo("ja-JP").CompareInfo.Compare(a ?? string.Empty, b ?? string.Empty,
                    CompareOptions.IgnoreCase | CompareOptions.IgnoreWidth | CompareOptions.IgnoreKanaType);
            // The Id breaks ties only when both users exist. If either user is null, the name
            // result, which may be 0, is returned as it stands.
            if (result != 0 || x == null || y == null)
            {
                return result;
            }
            return x.Id.CompareTo(y.Id);
        }
    }
}
