/*
 * Base class for balance rows that defines the row-kind enum, which has three underlying values
 * (0, 1 and 2), each with several alias names.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 請求残高の行の種類（請求・未請求・合計）を持つ、請求残高の基本クラスです。
    /// </summary>
    [Serializable]
    public class BESeikyuZandaka : BusinessEntityBase
    {
        /// <summary>請求残高の行の種類。帳票・画面がそれぞれの名前で呼ぶ別名を持ちます。</summary>
        public enum SJFlgType
        {
            /// <summary>請求（締めた請求書）</summary>
            Seikyu = 0,
            請求 = Seikyu,
            /// <summary>未請求（最後の締めの後の売上・回収）</summary>
            Shiharai = 1,
            未請求 = Shiharai,
            /// <summary>合計（得意先の請求残高の合計）</summary>
            ShiharaiBalance = 2,
            /// <summary>
            /// Aliases share a value, so ToString on 2 may return any one of its names; compare
            /// values, not names.
            /// </summary>
            合計 = ShiharaiBalance, HidokiCodeTotal = ShiharaiBalance,
            // S5500 の名前（別名・別の版の値）：精算済みの期間、未精算、合計（支払残高一覧表）
            SeisanmiMi = Seikyu,
            TogitsuMi = Shiharai,
            ShukeiMi = ShiharaiBalance, Goukei = ShiharaiBalance, Zandaka = ShiharaiBalance,
        }
    }
}
