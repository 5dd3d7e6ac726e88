using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 発注伝票１件（注文書１通）：見出し（発注先）、明細、合計です。発注伝票の明細 PelrinixHachu の発注ID ごとにまとめます。
    /// </summary>
    [Serializable]
    public class BEOrder : BusinessEntityBase
    {
        /// <summary>
        /// 注文書の様式（101 以上は登録された様式 RAYH の番号 + 101）。名前は出力条件のプロファイル名に使います。
        /// </summary>
        public enum PrintType : short
        {
            /// <summary>未設定（応用紙として扱います）</summary>
            Nashi = 0,
            /// <summary>応用紙（白紙に罫線・項目名も印字する様式）</summary>
            MEI_HYOJI = 1,
            /// <summary>印刷物（地模様の用紙に値だけを印字する様式）</summary>
            JIMOYO = 4,
        }

        /// <summary>
        /// 注文書に印字する番号の付け方です。
        /// </summary>
        public enum DenpyoNoType : short
        {
            /// <summary>発注伝票の注文No（発注No）を印字します</summary>
            ChumonNo = 0,
            /// <summary>発行番号（最終印刷伝票No＋１から順に）を付けて印字します</summary>
            Auto = 1,
        }

        /// <summary>見出し（発注日・注文No・発注先）</summary>
        public BEOrderH OrderHeader { get; set; } = new BEOrderH();

        /// <summary>明細（行の順）</summary>
        public List<BEOrderD> OrderDetailList { get; set; } = new List<BEOrderD>();

        /// <summary>合計</summary>
        public BEOrderT OrderTotal { get; set; } = new BEOrderT();
    }
}
