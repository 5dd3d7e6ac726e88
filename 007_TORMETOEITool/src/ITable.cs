using System.Collections.Generic;
using System.Data;

namespace TORMETO.EITool
{
    /// <summary>
    /// ゲートウェイが読み書きするテーブルの定義（列、キー、名前、値）です。
    /// </summary>
    internal interface ITable
    {
        /// <summary>列の並び</summary>
        List<ITableColumn> Columns { get; }

        /// <summary>列の並びと同じ順の値（"@列名" のパラメータ）</summary>
        List<IDbDataParameter> Parameters { get; }

        /// <summary>テーブル名</summary>
        string Name { get; }

        /// <summary>キー列</summary>
        string[] Keys { get; }
    }
}
