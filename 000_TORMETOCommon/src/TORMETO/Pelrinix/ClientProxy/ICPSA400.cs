using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 商品別・在庫一覧表のクライアントプロキシの約束です。
    /// </summary>
    public interface ICPSA400
    {
        /// <summary>帳票の条件（タイトルごとの設定）を読みます。</summary>
        BusinessEntityResult<List<BEAMC>> LoadPelrinixApp(string callerId);

        /// <summary>帳票の条件（タイトルごとの設定）を保存します。</summary>
        BusinessResult SavePelrinixApp(string callerId, List<BEAMC> amcList);

        /// <summary>在庫一覧の行を計算します。</summary>
        BusinessEntityResult<List<BESA400>> CalculateOutput(string callerId, BESA400Condition condition);
    }
}
