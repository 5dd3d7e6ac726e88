using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 得意先元帳・売上内容書（H7300）のクライアントプロキシです。
    /// </summary>
    public class CPH7300 : CPPelrinixBase
    {
        /// <summary>得意先元帳の行を計算します。</summary>
        public virtual BusinessEntityResult<List<BEH7300>> CalculateOutput(string callerId, BEH7300Condition condition)
        {
            BEH7300Condition target = new BEH7300Condition();
            condition.CopyTo(target);
            return this.Invoke(callerId, () => new BCH7300().CalculateOutput(target));
        }

        /// <summary>得意先の情報を探します。</summary>
        public virtual BusinessEntityResult<List<BEH7300TMSInfo>> FindTms(string callerId, BEH7300TMSInfoCondition condition)
        {
            return this.Invoke(callerId, () => new BCH7300().FindTms(condition));
        }

        /// <summary>売上明細の入金消込済みの印を書きます。</summary>
        public virtual BusinessResult NyukinKeshikomi(string callerId, List<BEH7300> entityList, DateTime calculateDateTime)
        {
            return this.Invoke(callerId, () => new BCH7300().NyukinKeshikomi(entityList, calculateDateTime));
        }
    }
}
