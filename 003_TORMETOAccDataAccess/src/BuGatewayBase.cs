using System;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// BuGateway の列の一覧を TableGateway に渡します（BuGateway.Columns は列名の定数です）。
    /// </summary>
    internal abstract class BuGatewayBase : TableGateway
    {
        /// <summary>
        /// 処理用カラムリスト
        /// </summary>
        protected override String[] Columns
        {
            // Column order drives the generated SQL; each entry needs an "@" parameter of the same
            // name in Insert and Update.
            get { return BuGateway.s_Columns; }
        }
    }
}
