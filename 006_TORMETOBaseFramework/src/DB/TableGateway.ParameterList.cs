/*
 * Adds overloads that take the parameters as an IList, copy them into a List, and call the
 * List-based ExecuteReader and ExecuteCommand.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace TORMETO.BaseFramework.DB
{
  public abstract partial class TableGateway
  {
    /// <summary>パラメータを IList で受け取って SELECT 文を発行します。</summary>
    public IDataReader ExecuteReader(StringBuilder query, IList<IDbDataParameter> parameters){
      // The conditional has type List, so this calls the List overload and not itself. A null list
      // stays null.
      return this.ExecuteReader(query, parameters == null ? null : parameters.ToList());
    }

    /// <summary>パラメータを IList で受け取って追加、更新、または削除のステートメントを実行します。</summary>
    public int ExecuteCommand(StringBuilder command, IList<IDbDataParameter> parameters){
      return this.ExecuteCommand(command, parameters == null ? null : parameters.ToList());
    }
  }
}
