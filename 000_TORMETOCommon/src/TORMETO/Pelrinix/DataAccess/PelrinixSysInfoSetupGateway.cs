/*
 * Tells the shared TableGateway base which table and columns hold the setup values of
 * PelrinixSysInfo. Select runs the base class's select-all query with an empty parameter list, so
 * a caller reads each field by its position in s_Columns.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// システム管理情報（PelrinixSysInfo、１行）のうち、導入している業務の組み合わせ、区分・摘要の桁数、項目の合計の列のゲートウェイです。
    /// </summary>
    public class PelrinixSysInfoSetupGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "SetupState", "TokuisakiKubunKeta", "SyohinKubunKeta", "TekiyoKeta",
            "SyohinKomoku1Gokei", "SyohinKomoku2Gokei", "SyohinKomoku3Gokei", "UriageKomoku1Gokei", "UriageKomoku2Gokei", "UriageKomoku3Gokei",
            "ShireKomoku1Gokei", "ShireKomoku2Gokei", "ShireKomoku3Gokei", "ShireKubunKeta" };

        /// <summary>
        /// The key list is empty because nothing here looks the setup row up by key.
        /// </summary>
        private static readonly string[] s_Keys = new string[0];

        protected override string Table { get { return "PelrinixSysInfo"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>設定を読みます（列の並びは Columns のとおり）。</summary>
        public virtual IDataReader Select()
        {
            return base.ExecuteReader(base.SelectAllQuery, new List<IDbDataParameter>());
        }
    }
}
