/*
 * Overrides the tax-account maintenance step of DAMaintenance for PostgreSQL by running the query
 * that UpdateTaxKmkIdQueryFactory builds for that database, with parameters built from the period
 * bounds and the product type.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// データの保守データアクセス(PostgreSQL)のクラスです。
    /// </summary>
    [ExceptionContextAttribute("データの保守", "DAMAT", ServerLayerType.DataAccess)]
    [LoggingContextAttribute()]
    [SessionContextAttribute(SessionMode.FullAuto)]
    internal class DAMaintenancePostgres : DAMaintenance
    {
        /// <summary>
        /// 消費税科目の保守
        /// </summary>
        /// <param name="fromDate">計算期間開始日</param>
        /// <param name="toDate">計算期間終了日</param>
        /// <param name="productType">製造元区分</param>
        public override void UpdateTaxKmk(IntDate fromDate, IntDate toDate, NpcProductType productType)
        {
            Database db = new Database();
            
            // The SQL text and its parameters both come from the same factory, so their
            // placeholders stay in step. Any result of ExecuteCommand is not used.
            db.ExecuteCommand(UpdateTaxKmkIdQueryFactory.CreateQueryForPostgres(), UpdateTaxKmkIdQueryFactory.CreateParameters(fromDate, toDate, productType));
        }
    }
}
