/*
 * Drops the calculation view named by CalcurateDateZanFCInfoViewName, using a plain command on a
 * new Database instance rather than a gateway.
 */
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	// ----------------------------------------
	/// <summary>
	/// 日時発生データの計算文を使用して、{@link DateOccurrenceData 日時発生データ}を取得するデータアクセスレイヤです。
	/// 詳細パッケージ構成お-28-03「金融統一-既存モジュール改修（内部統制仕訳チェック）_リストア候補」参照。
	/// </summary>
	[LoggingContext()]
	[SessionContext(SessionMode.FullAuto)]
	[ExceptionContext("日時発生データ", "DADZA", ServerLayerType.DataAccess)]
	internal class DADateZanFCInfoPostgres : DADateZanFCInfo
	{
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public override void DropCalculateDateZanFCInfoView()
		{
			Database database = new Database();
			StringBuilder sql = new StringBuilder();
			// IF EXISTS lets this run when the view is absent, so repeated drops do not raise an
			// error.
			sql.AppendFormat("DROP View IF EXISTS {0}", CalcurateDateZanFCInfoViewName);
			database.ExecuteCommand(sql.ToString());
		}
	}
}
