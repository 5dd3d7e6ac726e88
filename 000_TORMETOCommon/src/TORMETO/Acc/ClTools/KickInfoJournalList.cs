using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 他の処理（銀行データの受け取りなど）が作った伝票を、仕訳の画面に入力させるために渡します。
    /// </summary>
    [Serializable]
    public class KickInfoJournalList
    {
        /// <summary>入力させる伝票</summary>
        public List<BEInputSlip> InputSlipList { get; set; }
    }
}
