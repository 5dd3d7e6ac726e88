using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// システム管理情報（PelrinixSysInfo、１行）のうち、導入している業務の組み合わせの列のゲートウェイです。
    /// </summary>
    public class PelrinixSysInfoSetupGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] { "SetupState" };

        private static readonly string[] s_Keys = new string[0];

        protected override string Table { get { return "PelrinixSysInfo"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>導入している業務の組み合わせを読みます。</summary>
        public virtual IDataReader Select()
        {
            return base.ExecuteReader(base.SelectAllQuery, new List<IDbDataParameter>());
        }
    }
}
