using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary> 
    /// 仕訳インターフェース 
    /// </summary>
    /// <typeparam name="THeader">
    /// 仕訳伝票ヘッダインターフェースから派生する型
    /// </typeparam>
    /// <typeparam name="TData">
    /// 仕訳データインターフェースから派生する型
    /// </typeparam>
    public interface IJournal<THeader, TData>
        where THeader : IJournalHeader
        where TData : IJournalData
    {
        /// <summary> 伝票 ヘッダ </summary>
        THeader Header { get; set; }

        /// <summary> 伝票 データ </summary>
        List<TData> DataList { get; set; }

        /// <summary> スペシャルショクチ</summary>
        HashSet<IJournalDataUniqueKey> SpecialShokuchiSet { get; set; }
    }
}
