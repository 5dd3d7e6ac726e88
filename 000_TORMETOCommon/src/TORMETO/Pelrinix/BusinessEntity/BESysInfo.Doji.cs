using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// システム管理情報のうち、伝票の明細の帳票が使う設定（同時入力伝票の番号の桁数、ロット、粗利益、
    /// 明細の項目の小数桁と会社ごとの呼び名）です。
    /// </summary>
    public partial class BESysInfo
    {
        /// <summary>同時入力伝票の伝票番号の桁数</summary>
        public DenpyoNoKetaType SykNykDojiDenpyoNoKeta { get; set; }

        /// <summary>受注・発注の同時入力伝票の伝票番号の桁数</summary>
        public DenpyoNoKetaType JucHacDojiDenpyoNoKeta { get; set; }

        /// <summary>受注No.２の呼び名</summary>
        public string JuchuNo2Mei { get; set; }

        /// <summary>注文No.２の呼び名</summary>
        public string ChumonNo2Mei { get; set; }

        /// <summary>ロット管理を使うか</summary>
        public OnOffType LotOption { get; set; }

        /// <summary>ロットNoの桁数</summary>
        public int LotNoKeta { get; set; }

        /// <summary>粗利益（原価・利益）を扱う利用者か</summary>
        public bool IsArariekiUser { get; set; }

        /// <summary>商品項目１の小数桁</summary>
        public int SyohinKomoku1SyosuKeta { get; set; }

        /// <summary>商品項目２の小数桁</summary>
        public int SyohinKomoku2SyosuKeta { get; set; }

        /// <summary>商品項目３の小数桁</summary>
        public int SyohinKomoku3SyosuKeta { get; set; }

        /// <summary>売上項目１の小数桁</summary>
        public int UriageKomoku1SyosuKeta { get; set; }

        /// <summary>売上項目２の小数桁</summary>
        public int UriageKomoku2SyosuKeta { get; set; }

        /// <summary>売上項目３の小数桁</summary>
        public int UriageKomoku3SyosuKeta { get; set; }

        /// <summary>仕入項目１の小数桁</summary>
        public int ShireKomoku1SyosuKeta { get; set; }

        /// <summary>仕入項目２の小数桁</summary>
        public int ShireKomoku2SyosuKeta { get; set; }

        /// <summary>仕入項目３の小数桁</summary>
        public int ShireKomoku3SyosuKeta { get; set; }

        /// <summary>単位区分１の呼び名</summary>
        public string TaniKubun1Mei { get; set; }

        /// <summary>入数の呼び名</summary>
        public string IrisuMei { get; set; }

        /// <summary>ケース数の呼び名</summary>
        public string HakosuMei { get; set; }

        /// <summary>規格・型番の呼び名</summary>
        public string KikakuMei { get; set; }

        /// <summary>カラーの呼び名</summary>
        public string ColorMei { get; set; }

        /// <summary>サイズの呼び名</summary>
        public string SizeMei { get; set; }

        /// <summary>商品名２の呼び名</summary>
        public string SyohinMei2Mei { get; set; }

        /// <summary>プロジェクトの呼び名</summary>
        public string ProjectMei { get; set; }

        /// <summary>売上No.２の呼び名</summary>
        public string UriageNo2Mei { get; set; }

        /// <summary>仕入No.２の呼び名</summary>
        public string ShireNo2Mei { get; set; }

        /// <summary>商品項目１の呼び名</summary>
        public string SyohinKomoku1Mei { get; set; }

        /// <summary>商品項目２の呼び名</summary>
        public string SyohinKomoku2Mei { get; set; }

        /// <summary>商品項目３の呼び名</summary>
        public string SyohinKomoku3Mei { get; set; }

        /// <summary>売上項目１の呼び名</summary>
        public string UriageKomoku1Mei { get; set; }

        /// <summary>売上項目２の呼び名</summary>
        public string UriageKomoku2Mei { get; set; }

        /// <summary>売上項目３の呼び名</summary>
        public string UriageKomoku3Mei { get; set; }

        /// <summary>仕入項目１の呼び名</summary>
        public string ShireKomoku1Mei { get; set; }

        /// <summary>仕入項目２の呼び名</summary>
        public string ShireKomoku2Mei { get; set; }

        /// <summary>仕入項目３の呼び名</summary>
        public string ShireKomoku3Mei { get; set; }
    }
}
