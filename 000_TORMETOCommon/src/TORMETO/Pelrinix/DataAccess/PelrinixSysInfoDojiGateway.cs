/*
 * Reads the detail-report settings from PelrinixSysInfo through a column list of its own. These
 * are digit counts for slip and lot numbers, decimal places of the item fields, and the display
 * names of items.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// システム管理情報（PelrinixSysInfo、１行）のうち、伝票の明細の帳票が使う設定の列のゲートウェイです。
    /// </summary>
    public class PelrinixSysInfoDojiGateway : TableGateway
    {
        /// <summary>
        /// Positions in this array are the reader's column positions, so callers that read by index
        /// depend on this order. Adding a column at the end keeps the existing positions.
        /// </summary>
        private static readonly string[] s_Columns = new string[] {
            "SykNykDojiDenpyoNoKeta", "LotOption", "LotNoKeta", "ArariekiUser", "SyohinKomoku1SyosuKeta", "SyohinKomoku2SyosuKeta",
            "SyohinKomoku3SyosuKeta", "UriageKomoku1SyosuKeta", "UriageKomoku2SyosuKeta", "UriageKomoku3SyosuKeta", "ShireKomoku1SyosuKeta", "ShireKomoku2SyosuKeta",
            "ShireKomoku3SyosuKeta", "TaniKubun1Mei", "IrisuMei", "HakosuMei", "KikakuMei", "ColorMei",
            "SizeMei", "SyohinMei2Mei", "ProjectMei", "UriageNo2Mei", "ShireNo2Mei", "SyohinKomoku1Mei",
            "SyohinKomoku2Mei", "SyohinKomoku3Mei", "UriageKomoku1Mei", "UriageKomoku2Mei", "UriageKomoku3Mei", "ShireKomoku1Mei",
            "ShireKomoku2Mei", "ShireKomoku3Mei",
            "JucHacDojiDenpyoNoKeta", "JuchuNo2Mei", "ChumonNo2Mei", "SyohinCode2Mei", "SyohinCode3Mei" };

        private static readonly string[] s_Keys = new string[0];

        protected override string Table { get { return "PelrinixSysInfo"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 設定を読みます（列の並びは Columns のとおり）。
        /// </summary>
        public virtual IDataReader Select()
        {
            // Reads with no condition and no parameters, so every row of the table comes back.
            return base.ExecuteReader(base.SelectAllQuery, new List<IDbDataParameter>());
        }
    }
}
