/*
 * Adds the ledger read and the paid-off flag update to the sales gateway. SelectLedgerLines joins
 * each sales line to its customer and product and returns every line up to an end date.
 * UpdateNyukinSumi sets the flag on one line, identified by slip number and line number.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixUriageGateway
    {
        /// <summary>
        /// 得意先元帳（H7300）の売上明細を、終了日までの売上日・伝票No・行の順に読みます。列：伝票No、行、売上日、得意先コード、
        /// 請求先コード（得意先に請求先がなければ得意先）、金額、税額、伝区、数量、単価、税の区分、税率、摘要、入金消込済み、
        /// 商品名、商品名２、規格・型番、色、サイズ、マスター区分、入数、入数の桁、数量の桁、得意先名１、得意先名２、備考。
        /// </summary>
        /// <param name="dateTo">売上日の終了（yyyyMMdd）</param>
        public virtual IDataReader SelectLedgerLines(int dateTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@DateTo", DbType.Int32, dateTo));
            StringBuilder query = new StringBuilder();
            // An empty or missing billing code falls back to the line's customer code through
            // NULLIF and COALESCE.
            query.Append("SELECT u.DenpyoNo, u.Gyo, u.UriageDate, u.TokuisakiCode, COALESCE(NULLIF(t.SeikyusakiCode, ''), u.TokuisakiCode),");
            // Optional numbers are turned from NULL into 0, including product columns that are
            // NULL when the product join finds no row. Amount, tax, memo, names and remarks are
            // returned as stored.
            query.Append(" u.Kingaku, u.Zeigaku, COALESCE(u.Denku, 0), COALESCE(u.Suryo, 0), COALESCE(u.Tanka, 0), COALESCE(u.ZeiKubun, 0),");
            query.Append(" COALESCE(u.ZeiRitsu, 0), u.Tekiyo, COALESCE(u.NyukinSumi, 0),");
            query.Append(" s.SyohinMei, s.SyohinMei2, s.KikakuKataban, s.Color, s.Size, COALESCE(s.MasterKubun, 0), COALESCE(s.Irisu, 0),");
            query.Append(" COALESCE(s.IrisuKeta, 0), COALESCE(s.SuryoKeta, 0), t.TokuisakiMei1, t.TokuisakiMei2, u.Biko");
            query.Append(" FROM " + base.TableForArea + " u");
            query.Append(" LEFT JOIN PelrinixTokuisaki t ON t.TokuisakiCode = u.TokuisakiCode");
            query.Append(" LEFT JOIN PelrinixSyohin s ON s.SyohinCode = u.SyohinCode");
            // There is no lower bound: every line dated on or before dateTo is read.
            query.Append(" WHERE u.UriageDate <= @DateTo");
            query.Append(" ORDER BY u.UriageDate, u.DenpyoNo, u.Gyo");
            return base.ExecuteReader(query, prms);
        }

        /// <summary>売上明細の入金消込済みの印を書きます。</summary>
        /// <returns>書いた行の数</returns>
        public virtual int UpdateNyukinSumi(int denpyoNo, short gyo, bool sumi)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // true is written as 1 and false as 0.
            prms.Add(DatabaseFactory.CreateParameter("@NyukinSumi", DbType.Int16, (short)(sumi ? 1 : 0)));
            prms.Add(DatabaseFactory.CreateParameter("@DenpyoNo", DbType.Int32, denpyoNo));
            prms.Add(DatabaseFactory.CreateParameter("@Gyo", DbType.Int16, gyo));
            // Returns the affected row count, which is 0 when no line has that slip and line
            // number.
            return base.ExecuteCommand(new StringBuilder("UPDATE " + base.TableForArea + " SET NyukinSumi = @NyukinSumi WHERE DenpyoNo = @DenpyoNo AND Gyo = @Gyo"), prms);
        }
    }
}
