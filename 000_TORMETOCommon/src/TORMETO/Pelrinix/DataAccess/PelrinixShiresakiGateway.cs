/*
 * Main part of the partial supplier gateway. It maps to PelrinixShiresaki through the public
 * TableNameShiresaki constant and a five-column list.
 */
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 仕入先（支払先）（PelrinixShiresaki）のゲートウェイです。
    /// </summary>
    public partial class PelrinixShiresakiGateway : TableGateway
    {
        /// <summary>
        /// The report queries in the other parts write their own column lists instead of using this
        /// array.
        /// </summary>
        private static readonly string[] s_Columns = new string[] {
            "ShiresakiCode", "ShiresakiMei1", "ShiresakiMei2", "Jyusyo1", "Jyusyo2" };

        private static readonly string[] s_Keys = new string[] { "ShiresakiCode" };

        /// <summary>テーブル名</summary>
        public const string TableNameShiresaki = "PelrinixShiresaki";

        protected override string Table { get { return TableNameShiresaki; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }
    }
}
