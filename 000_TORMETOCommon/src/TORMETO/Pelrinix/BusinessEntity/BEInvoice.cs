using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 送り状の１件（宛先の見出しと、出力するか・部数）です。
    /// </summary>
    [Serializable]
    public class BEInvoice : BusinessEntityBase
    {
        /// <summary>送り状の宛先の選び方（送り状発行の発行条件の並び順）</summary>
        public enum OkuriType
        {
            /// <summary>売上伝票から</summary>
            Uriage = 0,

            /// <summary>受注伝票から</summary>
            Juchu = 1,

            /// <summary>特定の得意先</summary>
            Tokuisaki = 2,

            /// <summary>特定の直送先</summary>
            Chokusosaki = 3,
        }

        /// <summary>送り状の種類（条件画面の並び順＋1。101 以上は自由書式）</summary>
        public enum PrintType : short
        {
            /// <summary>佐川急便 一般</summary>
            Sagawa = 1,

            /// <summary>ヤマト運輸 宅急便</summary>
            Yamato = 2,

            /// <summary>名鉄運輸 こぐま便</summary>
            Meitetsu = 3,

            /// <summary>西濃運輸 カンガルーミニ便</summary>
            SeinoMini = 4,

            /// <summary>西濃運輸 カンガルー便</summary>
            Seino = 5,

            /// <summary>福山通運</summary>
            Fukuyama = 6,

            /// <summary>郵便局 ゆうパック</summary>
            Yupack = 7,

            /// <summary>自由書式（書式番号 0）。自由書式は書式番号＋Format1 です。</summary>
            Format1 = 101,
        }

        /// <summary>出力するなら true</summary>
        public bool IsOutput { get; set; } = true;

        /// <summary>部数</summary>
        public short OutputCount { get; set; }

        /// <summary>宛先の見出し</summary>
        public BEInvoiceHeader Header { get; set; } = new BEInvoiceHeader();
    }
}
