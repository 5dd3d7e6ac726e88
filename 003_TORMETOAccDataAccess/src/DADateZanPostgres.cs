/*
 * Overrides the date-occurrence data access for PostgreSQL so that dropping the calculated view
 * uses DROP VIEW IF EXISTS, which succeeds quietly when the view named by CalcurateDateZanViewName
 * is absent.
 */
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 日時発生データの抽出クラス
	/// </summary>
	[TORMETO.BaseFramework.SessionContext(TORMETO.BaseFramework.SessionMode.FullAuto)]
	[TORMETO.BaseFramework.ExceptionContext("日時発生データ", "DADZA", TORMETO.BaseFramework.ServerLayerType.DataAccess)]
	[TORMETO.BaseFramework.LoggingContext()]
	class DADateZanPostgres : DADateZan
	{
		#region 公開メソッド

		/// <summary>
		/// 日時発生データのビューを削除します。(データ書き換え保守処理用)
		/// </summary>
		[TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Execute)]
		[TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
		public override void DropCalculateDateZanView()
		{
			TORMETO.BaseFramework.DB.Database db = new TORMETO.BaseFramework.DB.Database();
			StringBuilder query = new StringBuilder();
			// The view name is placed into the statement as raw text, so it must already be a
			// valid identifier.
			query.AppendFormat("DROP View IF EXISTS {0}", CalcurateDateZanViewName);
			db.ExecuteCommand(query.ToString());
		}

		#endregion
	}
}
