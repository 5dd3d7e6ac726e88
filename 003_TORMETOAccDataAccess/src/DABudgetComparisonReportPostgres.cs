using TORMETO.BaseFramework;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 予実差異表データアクセス処理クラス
	/// </summary>
	[SessionContext(SessionMode.NoSession)]
	[ExceptionContext("帳票", "DAREP", ServerLayerType.DA)]
	[LoggingContext()]
	class DABudgetComparisonReportPostgres : DABudgetComparisonReport
	{
		/// <summary>
		/// PostgreSQL 固有の WHERE 条件追加処理 (POSITION で比較)
		/// </summary>
		protected override void PostgreSqlExtend(StringBuilder queryString)
		{
            // POSITION returns 0 when no match, so only rows whose journal summary contains the
            // budget summary, with trailing spaces trimmed off, are kept.
            queryString.Append(" AND ( POSITION(RTRIM(SumBudget.Summary) in SumJDR.Summary) != 0 )");
		}
	}
}
