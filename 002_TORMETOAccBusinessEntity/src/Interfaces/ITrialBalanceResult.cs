using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity.Interfaces
{
    /// <summary>
    /// 帳票種類ごとの行を持つ試算表の結果
    /// </summary>
    public interface ITrialBalanceResult
    {
        /// <summary>指定した帳票の行を取得します。</summary>
        ITrialBalanceResultRow GetRow(NpcPaperType paperType, int rowIndex);

        /// <summary>指定した帳票の行の一覧を取得します。</summary>
        List<ITrialBalanceResultRow> GetRowList(NpcPaperType paperType);
    }
}
