/*
 * Carries the selection and layout settings for barcode label issue, with no logic beyond Clone.
 * Its fields cover product-master ranges (code, name, category, update period) and sales or
 * purchase slip ranges (date, slip number, input period, input user). By default it prints one
 * copy on a 1×1 sheet starting at column 1, row 1, uses Both, includes general goods and all five
 * unit kinds, leaves every range empty, and sets OutputDataType to Book, HakkoBusu to Busu and
 * BunruiKubun to Syohin. BunruiType values Syohin = 0 through Kubun5 = 5 double as indexes into
 * BEC2B00.SyohinKubun. BEC2B00Output reads that array only for Kubun1 to Kubun5. BarcodeLabels
 * shares Book's value 0.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// バーコードラベル発行（C2B00）の条件です。発行区分（ブック・商品・売上・仕入）ごとに商品を選び、ラベルの面（横×縦の枚数・間隔）と開始位置を持ちます。
    /// </summary>
    [Serializable]
    public class BEC2B00Condition : BEPelrinixConditionBase
    {
        /// <summary>発行区分</summary>
        public enum OutputType
        {
            /// <summary>バーコードブック（一覧）</summary>
            Book,
            /// <summary>バーコードラベル（商品）</summary>
            Syohin,
            /// <summary>バーコードラベル（売上）</summary>
            Uriage,
            /// <summary>バーコードラベル（仕入）</summary>
            Shire,
            /// <summary>納品書の明細のラベル</summary>
            Nohinsyo,
            /// <summary>バーコードブック（一覧）の別の名前</summary>
            BarcodeLabels = Book,
        }

        /// <summary>バーコードにするコード</summary>
        public enum TargetBarCodeType
        {
            /// <summary>商品コード</summary>
            Bunshubaka,
            /// <summary>商品コード２</summary>
            ItfCode,
            /// <summary>商品コード３</summary>
            NafCode,
        }

        /// <summary>発行部数の決め方</summary>
        public enum HakkoBusuType
        {
            /// <summary>部数（指定の枚数）</summary>
            Busu,
            /// <summary>伝票の数量</summary>
            Suryo,
            /// <summary>伝票の箱数</summary>
            Hako,
        }

        /// <summary>ブックの分類区分</summary>
        public enum BunruiType
        {
            /// <summary>指定なし（商品順）</summary>
            Syohin,
            /// <summary>商品区分１</summary>
            Kubun1,
            /// <summary>商品区分２</summary>
            Kubun2,
            /// <summary>商品区分３</summary>
            Kubun3,
            /// <summary>商品区分４</summary>
            Kubun4,
            /// <summary>商品区分５</summary>
            Kubun5,
        }

        /// <summary>用途</summary>
        public enum YotoType
        {
            /// <summary>売上用</summary>
            UriageYou,
            /// <summary>仕入用</summary>
            ShireYou,
            /// <summary>売上・仕入の両方</summary>
            Both,
        }

        /// <summary>出力区分（画面で選んで出力・そのまま出力）</summary>
        public OutputCategoryType OutputCategoryType { get; set; }

        /// <summary>画面の入力の遷移方向</summary>
        public short InputDirection { get; set; }

        /// <summary>発行区分</summary>
        public OutputType OutputDataType { get; set; }

        /// <summary>JAN のチェックデジットを確かめないなら true</summary>
        public bool IgnoreCheckDigit { get; set; }

        /// <summary>ラベル様式の番号</summary>
        public short LayoutNo { get; set; }

        /// <summary>発行部数の決め方</summary>
        public HakkoBusuType HakkoBusu { get; set; }

        /// <summary>部数</summary>
        public short BasePrintCount { get; set; } = 1;

        /// <summary>ラベルの枚数（縦）</summary>
        public short MaisuTate { get; set; } = 1;

        /// <summary>ラベルの枚数（横）</summary>
        public short MaisuYoko { get; set; } = 1;

        /// <summary>ラベルの間隔（縦、0.1mm）</summary>
        public short KankakuTate { get; set; }

        /// <summary>ラベルの間隔（横、0.1mm）</summary>
        public short KankakuYoko { get; set; }

        /// <summary>印字開始位置（横）</summary>
        public short PrintStartColumn { get; set; } = 1;

        /// <summary>印字開始位置（縦）</summary>
        public short PrintStartRow { get; set; } = 1;

        /// <summary>ブックの分類区分</summary>
        public BunruiType BunruiKubun { get; set; }

        /// <summary>区分ごとに改ページするなら true</summary>
        public bool KubunPageBreak { get; set; }

        /// <summary>用途</summary>
        public YotoType Yoto { get; set; } = YotoType.Both;

        /// <summary>仕入日（開始）</summary>
        public IntDate ShirebiFrom { get; set; } = IntDate.Empty;

        /// <summary>仕入日（終了）</summary>
        public IntDate ShirebiTo { get; set; } = IntDate.Empty;

        /// <summary>仕入の伝票No（開始。0 なら指定なし）</summary>
        public int ShireNoFrom { get; set; }

        /// <summary>仕入の伝票No（終了。0 なら指定なし）</summary>
        public int ShireNoTo { get; set; }

        /// <summary>売上日（開始）</summary>
        public IntDate UriagebiFrom { get; set; } = IntDate.Empty;

        /// <summary>売上日（終了）</summary>
        public IntDate UriagebiTo { get; set; } = IntDate.Empty;

        /// <summary>売上の伝票No（開始。0 なら指定なし）</summary>
        public int UriageNoFrom { get; set; }

        /// <summary>売上の伝票No（終了。0 なら指定なし）</summary>
        public int UriageNoTo { get; set; }

        /// <summary>入力期間（開始）</summary>
        public IntDate InputTermFrom { get; set; } = IntDate.Empty;

        /// <summary>入力期間（終了）</summary>
        public IntDate InputTermTo { get; set; } = IntDate.Empty;

        /// <summary>入力担当者の利用者ID（0 なら指定なし）</summary>
        public int InputUser { get; set; }

        /// <summary>一般商品を出すなら true</summary>
        public bool IsGeneralCommodity { get; set; } = true;

        /// <summary>雑商品を出すなら true</summary>
        public bool IsCoarseCommerce { get; set; }

        /// <summary>諸雑費を出すなら true</summary>
        public bool IsPettyCharge { get; set; }

        /// <summary>値引を出すなら true</summary>
        public bool IsDiscount { get; set; }

        /// <summary>記事を出すなら true</summary>
        public bool IsArticle { get; set; }

        /// <summary>単位区分１を出すなら true</summary>
        public bool IsTaniKubun1 { get; set; } = true;

        /// <summary>単位区分２を出すなら true</summary>
        public bool IsTaniKubun2 { get; set; } = true;

        /// <summary>単位区分３を出すなら true</summary>
        public bool IsTaniKubun3 { get; set; } = true;

        /// <summary>単位区分４を出すなら true</summary>
        public bool IsTaniKubun4 { get; set; } = true;

        /// <summary>単位区分５を出すなら true</summary>
        public bool IsTaniKubun5 { get; set; } = true;

        /// <summary>検索項目の選択を固定するなら true</summary>
        public bool SelectItemLock { get; set; }

        /// <summary>検索項目1</summary>
        public KomokuID_Cond SelectItem1 { get; set; } = KomokuID_Cond.ShiyoSyohinCode;

        /// <summary>検索項目2</summary>
        public KomokuID_Cond SelectItem2 { get; set; }

        /// <summary>検索項目3</summary>
        public KomokuID_Cond SelectItem3 { get; set; }

        /// <summary>検索項目4</summary>
        public KomokuID_Cond SelectItem4 { get; set; }

        /// <summary>検索項目5</summary>
        public KomokuID_Cond SelectItem5 { get; set; }

        /// <summary>検索項目6</summary>
        public KomokuID_Cond SelectItem6 { get; set; }

        /// <summary>商品コード（開始）</summary>
        public string SyohinCodeFrom { get; set; } = string.Empty;

        /// <summary>商品コード（終了）</summary>
        public string SyohinCodeTo { get; set; } = string.Empty;

        /// <summary>商品名（部分一致）</summary>
        public string SyohinMei { get; set; } = string.Empty;

        /// <summary>商品名２（部分一致）</summary>
        public string SyohinMei2 { get; set; } = string.Empty;

        /// <summary>商品コード２（開始）</summary>
        public string SyohinCode2From { get; set; } = string.Empty;

        /// <summary>商品コード２（終了）</summary>
        public string SyohinCode2To { get; set; } = string.Empty;

        /// <summary>商品コード３（開始）</summary>
        public string SyohinCode3From { get; set; } = string.Empty;

        /// <summary>商品コード３（終了）</summary>
        public string SyohinCode3To { get; set; } = string.Empty;

        /// <summary>商品区分１（開始）</summary>
        public string SyohinKubun1From { get; set; } = string.Empty;

        /// <summary>商品区分１（終了）</summary>
        public string SyohinKubun1To { get; set; } = string.Empty;

        /// <summary>商品区分２（開始）</summary>
        public string SyohinKubun2From { get; set; } = string.Empty;

        /// <summary>商品区分２（終了）</summary>
        public string SyohinKubun2To { get; set; } = string.Empty;

        /// <summary>商品区分３（開始）</summary>
        public string SyohinKubun3From { get; set; } = string.Empty;

        /// <summary>商品区分３（終了）</summary>
        public string SyohinKubun3To { get; set; } = string.Empty;

        /// <summary>商品区分４（開始）</summary>
        public string SyohinKubun4From { get; set; } = string.Empty;

        /// <summary>商品区分４（終了）</summary>
        public string SyohinKubun4To { get; set; } = string.Empty;

        /// <summary>商品区分５（開始）</summary>
        public string SyohinKubun5From { get; set; } = string.Empty;

        /// <summary>商品区分５（終了）</summary>
        public string SyohinKubun5To { get; set; } = string.Empty;

        /// <summary>登録変更期間（開始）</summary>
        public IntDate KoshinbiFrom { get; set; } = IntDate.Empty;

        /// <summary>登録変更期間（終了）</summary>
        public IntDate KoshinbiTo { get; set; } = IntDate.Empty;

        /// <summary>複製します。</summary>
        public new BEC2B00Condition Clone()
        {
            // Hides the base Clone with a typed result, so callers get a BEC2B00Condition without
            // a cast. A call through a reference typed as the base class still runs the base
            // method. The cast throws InvalidCastException if the base copy is not of this runtime
            // type.
            return (BEC2B00Condition)base.Clone();
        }
    }
}
