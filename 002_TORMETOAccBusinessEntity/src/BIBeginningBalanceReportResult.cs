/*
 * Result type that carries BEBeginningBalanceReport rows through the base result and adds one
 * extra list of report rows.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework; 

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// <see cref="BEBeginningBalanceReport"/>インスタンスのI/Oデータ型
    /// </summary>
    [Serializable]
    public class BIBeginningBalanceReportResult : BusinessEntityResult<BEBeginningBalanceReport>
    {
        public List<BEBeginningBalanceReport> ReflectKmkBeginningBalanceReportList { get; set; }
    }
}
