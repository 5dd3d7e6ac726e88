/*
 * Records how often and when a bill was issued, per customer and billing date. It raises the count
 * on an existing record, or creates the record on the first issue.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 請求書の発行の記録（PelrinixSeikyusyo：得意先・請求日ごとの発行の回数、最後に発行した日と様式）のゲートウェイです。
    /// </summary>
    public class PelrinixSeikyusyoGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] { "TokuisakiCode", "SeikyuDate", "HakkoKaisu", "HakkoBi", "YoshikiMei" };

        private static readonly string[] s_Keys = new string[] { "TokuisakiCode", "SeikyuDate" };

        protected override string Table { get { return "PelrinixSeikyusyo"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 発行を記録します。記録がなければ回数 1 で作り、あれば回数を 1 増やして発行日を替えます（様式名は null なら替えません）。
        /// </summary>
        public virtual void AddHakko(string tokuisakiCode, int seikyuDate, int hakkoBi, string yoshikiMei)
        {
            // The lambda builds a new parameter list on each call, so the UPDATE and the INSERT
            // each get their own parameter objects. A null form name is sent as DBNull.
            System.Func<List<IDbDataParameter>> parameters = () => new List<IDbDataParameter>
            {
                DatabaseFactory.CreateParameter("@TokuisakiCode", DbType.String, tokuisakiCode),
                DatabaseFactory.CreateParameter("@SeikyuDate", DbType.Int32, seikyuDate),
                DatabaseFactory.CreateParameter("@HakkoBi", DbType.Int32, hakkoBi),
                DatabaseFactory.CreateParameter("@YoshikiMei", DbType.String, (object)yoshikiMei ?? System.DBNull.Value),
            };
            StringBuilder command = new StringBuilder();
            // COALESCE keeps the stored form name when @YoshikiMei is null. The issue date is
            // always replaced.
            command.Append("UPDATE " + base.TableForArea + " SET HakkoKaisu = HakkoKaisu + 1, HakkoBi = @HakkoBi, YoshikiMei = COALESCE(@YoshikiMei, YoshikiMei)");
            command.Append(" WHERE TokuisakiCode = @TokuisakiCode AND SeikyuDate = @SeikyuDate");
            // Zero affected rows means there is no record yet, so the INSERT starts the count at
            // 1. A first issue writes 1 and the next raises it to 2.
            if (base.ExecuteCommand(command, parameters()) == 0)
            {
                command = new StringBuilder();
                command.Append("INSERT INTO " + base.TableForArea + " (TokuisakiCode, SeikyuDate, HakkoKaisu, HakkoBi, YoshikiMei)");
                command.Append(" VALUES (@TokuisakiCode, @SeikyuDate, 1, @HakkoBi, @YoshikiMei)");
                base.ExecuteCommand(command, parameters());
            }
        }
    }
}
