using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 期限切れ在庫一覧表のクライアントプロキシの約束です。
    /// </summary>
    public interface ICPSAB00
    {
        /// <summary>帳票の条件（タイトルごとの設定）を読みます。</summary>
        BusinessEntityResult<List<BEAMC>> LoadPelrinixApp(string callerId);

        /// <summary>帳票の条件（タイトルごとの設定）を保存します。</summary>
        BusinessResult SavePelrinixApp(string callerId, List<BEAMC> amcList);

        /// <summary>期限切れの在庫の行を計算します。</summary>
        BusinessEntityResult<List<BESAB00>> CalculateOutput(string callerId, BESAB00Condition condition);
    }
}
