using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 配賦仮科目 (AllocationTempKmk) の読み書きです。
    /// </summary>
    [ExceptionContext("配賦仮科目", "DAATK", ServerLayerType.DataAccess)]
    [SessionContext(SessionMode.Required)]
    [LoggingContext]
    class DAAllocationTempKmk : ContextBoundObject
    {
        private const string Columns = "Id, MgrId, BuId, FundTradeMode, FromKmkId, FromHojoId, FromShoId, ToKmkId, ToHojoId, ToShoId, UpdateTime";

        /// <summary>配賦仮科目をすべて ID の順に返します。</summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEAllocationTempKmk> SelectAll()
        {
            var list = new List<BEAllocationTempKmk>();
            using (IDataReader reader = new Database().ExecuteReader("SELECT " + Columns + " FROM AllocationTempKmk ORDER BY Id"))
            {
                while (reader.Read())
                {
                    list.Add(new BEAllocationTempKmk
                    {
                        Id = reader.GetInt32(0),
                        MgrId = reader.IsDBNull(1) ? 0 : reader.GetInt32(1),
                        BuId = reader.IsDBNull(2) ? 0 : reader.GetInt32(2),
                        FundTradeMode = reader.IsDBNull(3) || Convert.ToInt16(reader.GetValue(3)) != 0,
                        FromKmkId = reader.IsDBNull(4) ? 0 : reader.GetInt32(4),
                        FromHojoId = reader.IsDBNull(5) ? 0 : reader.GetInt32(5),
                        FromShoId = reader.IsDBNull(6) ? 0 : reader.GetInt32(6),
                        ToKmkId = reader.IsDBNull(7) ? 0 : reader.GetInt32(7),
                        ToHojoId = reader.IsDBNull(8) ? 0 : reader.GetInt32(8),
                        ToShoId = reader.IsDBNull(9) ? 0 : reader.GetInt32(9),
                        UpdateTime = reader.IsDBNull(10) ? DateTime.MinValue : reader.GetDateTime(10),
                    });
                }
            }
            return list;
        }

        /// <summary>
        /// 配賦仮科目を書き込みます。ID のないものは追加し、あるものは更新します。
        /// <paramref name="deleteOthers"/> なら一覧にないものを消します。
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void Save(List<BEAllocationTempKmk> list, bool deleteOthers)
        {
            var db = new Database();
            var keptIds = new List<int>();
            foreach (BEAllocationTempKmk entity in list)
            {
                entity.UpdateTime = DateTime.Now;
                int updated = 0;
                if (entity.Id > 0)
                {
                    updated = db.ExecuteCommand("UPDATE AllocationTempKmk SET MgrId = @MgrId, BuId = @BuId, FundTradeMode = @FundTradeMode,"
                        + " FromKmkId = @FromKmkId, FromHojoId = @FromHojoId, FromShoId = @FromShoId,"
                        + " ToKmkId = @ToKmkId, ToHojoId = @ToHojoId, ToShoId = @ToShoId, UpdateTime = @UpdateTime WHERE Id = @Id",
                        Parameters(entity));
                }
                if (updated == 0)
                {
                    entity.Id = new DAIdGenerator().New(BEAllocationTempKmk.PhysicalTableName);
                    db.ExecuteCommand("INSERT INTO AllocationTempKmk (" + Columns + ") VALUES (@Id, @MgrId, @BuId, @FundTradeMode,"
                        + " @FromKmkId, @FromHojoId, @FromShoId, @ToKmkId, @ToHojoId, @ToShoId, @UpdateTime)",
                        Parameters(entity));
                }
                keptIds.Add(entity.Id);
            }
            if (deleteOthers)
            {
                foreach (BEAllocationTempKmk stored in this.SelectAll())
                {
                    if (!keptIds.Contains(stored.Id))
                    {
                        db.ExecuteCommand("DELETE FROM AllocationTempKmk WHERE Id = @Id",
                            DatabaseFactory.CreateParameter("@Id", DbType.Int32, stored.Id));
                    }
                }
            }
        }

        private static IDbDataParameter[] Parameters(BEAllocationTempKmk entity)
        {
            return new IDbDataParameter[]
            {
                DatabaseFactory.CreateParameter("@Id", DbType.Int32, entity.Id),
                DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, entity.MgrId),
                DatabaseFactory.CreateParameter("@BuId", DbType.Int32, entity.BuId),
                DatabaseFactory.CreateParameter("@FundTradeMode", DbType.Int16, (short)(entity.FundTradeMode ? 1 : 0)),
                DatabaseFactory.CreateParameter("@FromKmkId", DbType.Int32, entity.FromKmkId),
                DatabaseFactory.CreateParameter("@FromHojoId", DbType.Int32, entity.FromHojoId),
                DatabaseFactory.CreateParameter("@FromShoId", DbType.Int32, entity.FromShoId),
                DatabaseFactory.CreateParameter("@ToKmkId", DbType.Int32, entity.ToKmkId),
                DatabaseFactory.CreateParameter("@ToHojoId", DbType.Int32, entity.ToHojoId),
                DatabaseFactory.CreateParameter("@ToShoId", DbType.Int32, entity.ToShoId),
                DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, entity.UpdateTime),
            };
        }
    }
}
