using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入順位表のクライアントプロキシの約束です。
    /// </summary>
    public interface ICPS4C00
    {
        /// <summary>帳票の条件（タイトルごとの設定）を読みます。</summary>
        BusinessEntityResult<List<BEAMC>> LoadPelrinixApp(string callerId);

        /// <summary>帳票の条件（タイトルごとの設定）を保存します。</summary>
        BusinessResult SavePelrinixApp(string callerId, List<BEAMC> amcList);

        /// <summary>順位表の行を計算します。</summary>
        BusinessEntityResult<List<BES4C00>> CalculateOutput(string callerId, BES4C00Condition condition);
    }
}
