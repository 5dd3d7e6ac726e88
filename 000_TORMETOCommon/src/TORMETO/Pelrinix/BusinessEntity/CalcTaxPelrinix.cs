using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 伝票の消費税の計算のしかたです。
    /// </summary>
    public enum CalcTaxPelrinix : short
    {
        /// <summary>外税（合計に税を足します）</summary>
        Out = 0,
        /// <summary>内税（合計に税を含みます）</summary>
        Int = 1,
        /// <summary>非課税</summary>
        Free = 2,
        // H5100 の名前（別名・別の版の値）：消費税の通知（請求書の見出しの作り方）
        UchiZei = Int, UchiComi = Int,
        /// <summary>見出しで作成</summary>
        Midashisakusei = 23000,
        /// <summary>請求書で作成</summary>
        Invoicesakusei = 23001,
        /// <summary>納品書ごと</summary>
        NohinsyoTo = 23002,
        /// <summary>対象ごと</summary>
        TaisyokuTo = 23003,
        /// <summary>内訳書</summary>
        Utiwake = 23004,
        /// <summary>内訳書２</summary>
        Utiwake2 = 23005,
    }
}
