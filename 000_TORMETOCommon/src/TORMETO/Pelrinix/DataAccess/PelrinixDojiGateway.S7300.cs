/*
 * Supports the payables ledger. One query reads purchase lines up to a date for one account kind,
 * and an update marks a single line as payment-matched. The update is keyed by DojiId and Gyo, the
 * same pair the query returns, so a caller can write flags back for the rows it has read.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixDojiGateway
    {
        /// <summary>
        /// 買掛金・未払金元帳のために、仕入日が shirebiTo までの仕入の明細（売上だけの行を除く）のうち、科目が kamoku
        /// （0：仕入＝買掛金、1：仕入以外＝未払金）のものを、仕入日・伝票No・伝票・行の順に読みます
        /// （列：伝票、伝票No、仕入日、仕入先コード、支払先コード（仕入先に支払先がなければ仕入先）、伝区、摘要、行、マスター区分、
        /// 商品名、商品名２、規格・型番、色、サイズ、数量の桁、単価の桁、入数、箱数、数量、単位、単価、金額、消費税、備考、
        /// 仕入先名１、仕入先名２、支払消込済み）。
        /// </summary>
        public virtual IDataReader SelectS7300Lines(int shirebiTo, short kamoku)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@ShirebiTo", DbType.Int32, shirebiTo));
            prms.Add(DatabaseFactory.CreateParameter("@Kamoku", DbType.Int16, kamoku));
            // Lines whose UriageShireKubun is 1 are excluded; the summary describes these as
            // sales-only.
            prms.Add(DatabaseFactory.CreateParameter("@UriageOnly", DbType.Int16, (short)1));
            StringBuilder query = new StringBuilder();
            // NULLIF turns an empty payee code into NULL, so COALESCE falls back to the supplier
            // code; a missing supplier row falls back the same way.
            query.Append("SELECT h.DojiId, h.DenpyoNo, h.Shirebi, h.ShiresakiCode, COALESCE(NULLIF(r.ShiharaisakiCode, ''), h.ShiresakiCode), h.DenpyoKubun, h.ShireTekiyoMei,");
            query.Append(" m.Gyo, m.ShireMasterKubun, m.SyohinMei, m.SyohinMei2, m.KikakuKataban, m.Color, m.Size, m.SuryoKeta, m.TankaKeta,");
            query.Append(" m.ShireIrisu, m.ShireHakosu, m.ShireSuryo, m.ShireTani, m.ShireTanka, m.ShireKingaku, m.ShireZeigaku, m.ShireBiko,");
            query.Append(" r.ShiresakiMei1, r.ShiresakiMei2, m.ShiharaiSumi");
            query.Append(" FROM " + base.TableForArea + " h INNER JOIN PelrinixDojiMeisai m ON m.DojiId = h.DojiId");
            query.Append(" LEFT JOIN PelrinixShiresaki r ON r.ShiresakiCode = h.ShiresakiCode");
            // COALESCE makes lines with no account kind count as kind 0. Only the upper date bound
            // is applied; there is no lower bound.
            query.Append(" WHERE h.Shirebi <= @ShirebiTo AND m.UriageShireKubun <> @UriageOnly AND COALESCE(m.ShireKamoku, 0) = @Kamoku");
            query.Append(" ORDER BY h.Shirebi, h.DenpyoNo, h.DojiId, m.Gyo");
            return base.ExecuteReader(query, prms);
        }

        /// <summary>仕入の明細の行（伝票と行）に支払消込済みの印を書き、書いた行の数を返します。</summary>
        public virtual int UpdateShiharaiSumi(int dojiId, short gyo, bool sumi)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // The flag is stored as 1 or 0.
            prms.Add(DatabaseFactory.CreateParameter("@ShiharaiSumi", DbType.Int16, (short)(sumi ? 1 : 0)));
            prms.Add(DatabaseFactory.CreateParameter("@DojiId", DbType.Int32, dojiId));
            prms.Add(DatabaseFactory.CreateParameter("@Gyo", DbType.Int16, gyo));
            // A result of 0 means no line had that DojiId and Gyo.
            return base.ExecuteCommand(new StringBuilder("UPDATE PelrinixDojiMeisai SET ShiharaiSumi = @ShiharaiSumi WHERE DojiId = @DojiId AND Gyo = @Gyo"), prms);
        }
    }
}
