/*
 * Gateway for saved report conditions, keyed by ProgramId and ConditionNo. It reads one program's
 * conditions in ConditionNo order, inserts one condition row, and deletes every row for a program.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 帳票プログラムごとの保存条件（PelrinixApp：プログラムID、条件番号、条件データ）のゲートウェイです。
    /// </summary>
    public class PelrinixAppGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] { "ProgramId", "ConditionNo", "Data" };

        private static readonly string[] s_Keys = new string[] { "ProgramId", "ConditionNo" };

        protected override string Table { get { return "PelrinixApp"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// プログラムの保存条件を条件番号の順に読みます。
        /// </summary>
        public virtual IDataReader SelectByProgramId(string programId)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // ProgramId is sent as a string parameter of size 20 in all three methods.
            prms.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 20, programId));
            StringBuilder query = base.SelectAllQuery;
            query.Append(" WHERE ProgramId = @ProgramId ORDER BY ConditionNo");
            return base.ExecuteReader(query, prms);
        }

        /// <summary>
        /// 保存条件を１件書きます。
        /// </summary>
        public virtual int Insert(string programId, int conditionNo, byte[] data)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 20, programId));
            prms.Add(DatabaseFactory.CreateParameter("@ConditionNo", DbType.Int32, conditionNo));
            // The byte array goes through TableGateway.ToDBBytes before it is bound as the binary
            // Data value.
            prms.Add(DatabaseFactory.CreateParameter("@Data", DbType.Binary, TableGateway.ToDBBytes(data)));
            return base.ExecuteCommand(base.InsertCommand, prms);
        }

        /// <summary>
        /// プログラムの保存条件をすべて消します。
        /// </summary>
        public virtual int DeleteByProgramId(string programId)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 20, programId));
            // Unlike the other methods, the DELETE is written here by hand against TableForArea.
            // Its WHERE matches only ProgramId, so every ConditionNo of that program is removed.
            StringBuilder command = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE ProgramId = @ProgramId");
            return base.ExecuteCommand(command, prms);
        }
    }
}
