/*
 * Reads and updates BEPeriodicPapers records through PeriodicPapersGateway. Select runs the
 * gateway's select phrase with no added conditions, optionally appending row-lock hints. It maps
 * each reader row to an entity by column position. Update stamps the entity with the current time
 * and passes its fields, converted to database types, to the gateway. It returns the same instance
 * together with the gateway's count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BusinessComponent;
using TORMETO.ApplicationIntegration;
using TORMETO.BaseFramework.Log;
using TORMETO.BusinessComponent.Util;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    #region 定期提出書類

	/// <summary>
	/// 定期提出書類 のデータアクセスレイヤです。
	/// </summary>
	[ExceptionContext("定期提出書類", "DAPPS", ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
    internal class DAPeriodicPapers : ContextBoundObject
    {
        #region Constructor
		// 定数
		internal const string Info = "定期提出書類";
		// エラーコード
		internal const string ErrCode = "DAPPS";

		#endregion

        #region Method
		/// <summary>
		/// 定期提出書類 を検索します。
		/// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEPeriodicPapers> Select(bool withUpdlock)
		{
			List<BEPeriodicPapers> list = new List<BEPeriodicPapers>();
			PeriodicPapersGateway gateway = new PeriodicPapersGateway();
			StringBuilder whereString	= new StringBuilder();
			
			// No conditions are added, so queryBuilder.Parameters is passed to the reader as
			// constructed.
			WhereQueryBuilder queryBuilder= new WhereQueryBuilder(whereString);

			whereString.Append( gateway.SelectPhrase);

            if (withUpdlock)
            {
                // The SQL Server hint and the PostgreSQL hint are both requested under the same
                // flag; the text each returns comes from DatabaseFactory.
                whereString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (withUpdlock)
            {
                whereString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

			// using disposes the reader even if mapping a row throws.
			using(IDataReader reader = gateway.ExecuteReader( whereString, queryBuilder.Parameters))
			{
				while (reader.Read())
				{
					list.Add(CreateFromReader( reader));
				}
			}//end using statement
			return list;
        }//end method

		/// <summary>
		/// IDataReaderからBEPeriodicPapersのインスタンスを生成します。
		/// </summary>
		/// <param name="reader">IDataReader</param>
		/// <returns>BEPeriodicPapers</returns>
        protected static BEPeriodicPapers CreateFromReader(IDataReader reader )
        {
            BEPeriodicPapers entity = new BEPeriodicPapers();
			// Columns are read by position, so the select phrase must return, in order, Id,
			// CompCode, StartDate, EndDate, type, profit type and update time.
			int c = 0;
			entity.Id = reader.GetInt32(c ++);//インスタンス
			entity.CompCode = TableGateway.FromDBString(reader, c++);//会社コード
			entity.StartDate = (IntDate)reader.GetInt32(c++);//年度開始日
			entity.EndDate = (IntDate)reader.GetInt32(c ++);//年度終了日
			// Both type columns are read as 16-bit integers and cast to their enums; Update writes
			// them back as short.
			entity.PeriodicPapersType = (PeriodicPapersType)reader.GetInt16(c ++);//定期提出書類区分
			entity.PeriodicPapersProfitType = (PeriodicPapersProfitType)reader.GetInt16(c++);//定期提出書類収入金額区分
			entity.UpdateTime = TableGateway.FromDBDateTime(reader, c++);//更新日
			return entity;
        }//end method

		/// <summary>
		/// 指定された定期提出書類を更新します
		/// </summary>
		/// <param name="beUpdate">TORMETO.Acc.BusinessEntity.BEPeriodicPapers</param>
		/// <param name="updatedCount">Int</param>
		/// <returns>TORMETO.Acc.BusinessEntity.BEPeriodicPapers</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual BEPeriodicPapers Update(BEPeriodicPapers beUpdate, out int updatedCount)
		{
            PeriodicPapersGateway gateway = new PeriodicPapersGateway();

			// The passed entity itself is changed, so the caller sees the new time even when
			// updatedCount is 0.
			beUpdate.UpdateTime = DateTime.Now;

			// The argument order must match the gateway's Update parameters; its return value
			// becomes updatedCount.
			updatedCount = gateway.Update(beUpdate.Id
				, beUpdate.CompCode
				, (int)beUpdate.StartDate
				, (int)beUpdate.EndDate
				, (short)beUpdate.PeriodicPapersType
                , (short)beUpdate.PeriodicPapersProfitType
                , TableGateway.ToDBDateTime(beUpdate.UpdateTime)
				);

			// Returns the same instance that was passed in.
			return (BEPeriodicPapers)beUpdate;
		}//end method

		#endregion
    }//end class

    #endregion
}
