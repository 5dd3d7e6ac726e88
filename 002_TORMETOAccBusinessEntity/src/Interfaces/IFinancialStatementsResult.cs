using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity.Interfaces
{
    /// <summary>
    /// 帳票種類ごとの行を持つ決算書の結果
    /// </summary>
    public interface IFinancialStatementsResult
    {
        /// <summary>指定した帳票の行を取得します。</summary>
        IFinancialStatementsResultRow GetRow(NpcPaperType paperType, int rowIndex);

        /// <summary>指定した帳票の行の一覧を取得します。</summary>
        List<IFinancialStatementsResultRow> GetRowList(NpcPaperType paperType);
    }
}
