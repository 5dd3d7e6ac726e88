/*
 * Reads every tax-rate row from the gateway and returns the rows as a list of code, rate and name,
 * in the order the reader yields them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 税率マスターを読むビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCTAX : ContextBoundObject
    {
        /// <summary>税率を税率コードの順に返します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BETAX>> Find(BETAXCondition condition)
        {
            List<BETAX> taxes = new List<BETAX>();
            // Columns 0 to 2 are code, rate and name; the using block disposes the reader even if
            // mapping a row throws.
            using (IDataReader reader = new PelrinixTaxGateway().Select())
            {
                while (reader.Read())
                {
                    taxes.Add(new BETAX()
                    {
                        ZeiRitsuCode = TableGateway.FromDBString(reader, 0),
                        ZeiRitsu = reader.GetDecimal(1),
                        ZeiRitsuMei = TableGateway.FromDBString(reader, 2),
                    });
                }
            }
            return new BusinessEntityResult<List<BETAX>>() { Target = taxes };
        }
    }
}
