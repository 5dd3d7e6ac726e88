using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixShiresakiGateway
    {
        /// <summary>SelectForLabel が読む列（この順）</summary>
        public static readonly string[] LabelColumns = new string[] {
            "ShiresakiCode", "ShiresakiMei1", "ShiresakiMei2", "Jyusyo1", "Jyusyo2", "YubinBango", "TelNo", "FaxNo",
            "SenpoTantosyaMei", "Keisyo", "Keisyo2", "ShiharaisakiCode", "Shimebi", "SyuBumon", "SyuTantosya" };

        /// <summary>範囲で絞れる列（項目の名前 → 列）</summary>
        public static readonly string[] RangeColumns = new string[] {
            "ShiresakiCode", "SyuBumon", "SyuTantosya", "ShiresakiKubun1", "ShiresakiKubun2", "ShiresakiKubun3", "ShiresakiKubun4", "ShiresakiKubun5" };

        /// <summary>
        /// 宛名ラベルの仕入先を仕入先コードの順に読みます（列は LabelColumns の順）。
        /// </summary>
        /// <param name="equals">等しい条件（列、値）。値が short なら数、ほかは文字列で比べます。</param>
        /// <param name="ranges">範囲の条件（列、開始、終了）。開始・終了の空は指定なしです。</param>
        /// <param name="codes">仕入先コードの個別の指定（空なら指定なし）</param>
        /// <param name="onlyShiharaisaki">支払先（支払先コードが空か自分）だけなら true</param>
        /// <param name="seisanFrom">支払の精算をした仕入先だけにするときの精算期間の開始（0 なら絞らない）</param>
        /// <param name="seisanTo">同じく精算期間の終了</param>
        public virtual IDataReader SelectForLabel(IList<KeyValuePair<string, object>> equals, IList<string[]> ranges, IList<string> codes,
            bool onlyShiharaisaki, int seisanFrom, int seisanTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            query.Append("SELECT " + string.Join(", ", LabelColumns.Select(c => "m." + c)));
            query.Append(" FROM " + base.TableForArea + " m WHERE 1 = 1");
            int n = 0;
            foreach (KeyValuePair<string, object> eq in equals)
            {
                string name = "@E" + n++;
                query.Append(" AND m." + eq.Key + " = " + name);
                prms.Add(DatabaseFactory.CreateParameter(name, eq.Value is short ? DbType.Int16 : DbType.String, eq.Value));
            }
            foreach (string[] range in ranges)
            {
                if (!string.IsNullOrEmpty(range[1]))
                {
                    string name = "@R" + n++;
                    query.Append(" AND m." + range[0] + " >= " + name);
                    prms.Add(DatabaseFactory.CreateParameter(name, DbType.String, range[1]));
                }
                if (!string.IsNullOrEmpty(range[2]))
                {
                    string name = "@R" + n++;
                    query.Append(" AND m." + range[0] + " <= " + name);
                    prms.Add(DatabaseFactory.CreateParameter(name, DbType.String, range[2]));
                }
            }
            if (codes.Count > 0)
            {
                List<string> names = new List<string>();
                foreach (string code in codes)
                {
                    string name = "@C" + n++;
                    names.Add(name);
                    prms.Add(DatabaseFactory.CreateParameter(name, DbType.String, code));
                }
                query.Append(" AND m.ShiresakiCode IN (" + string.Join(", ", names) + ")");
            }
            if (onlyShiharaisaki)
            {
                query.Append(" AND (m.ShiharaisakiCode IS NULL OR m.ShiharaisakiCode = '' OR m.ShiharaisakiCode = m.ShiresakiCode)");
            }
            if (seisanFrom != 0 || seisanTo != 0)
            {
                query.Append(" AND EXISTS (SELECT 1 FROM PelrinixShiharaiSeisan s WHERE s.ShiresakiCode = m.ShiresakiCode");
                if (seisanFrom != 0)
                {
                    query.Append(" AND s.SeisanKikanTo >= @SeisanFrom");
                    prms.Add(DatabaseFactory.CreateParameter("@SeisanFrom", DbType.Int32, seisanFrom));
                }
                if (seisanTo != 0)
                {
                    query.Append(" AND s.SeisanKikanTo <= @SeisanTo");
                    prms.Add(DatabaseFactory.CreateParameter("@SeisanTo", DbType.Int32, seisanTo));
                }
                query.Append(")");
            }
            query.Append(" ORDER BY m.ShiresakiCode");
            return base.ExecuteReader(query, prms);
        }
    }
}
