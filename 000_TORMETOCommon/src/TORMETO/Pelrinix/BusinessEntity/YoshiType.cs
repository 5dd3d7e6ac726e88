/*
 * Paper type for the customer ledger and sales detail, 0 to 4 in the dialog's order. Most aliases
 * map onto those five. FileTsunagi and FileTsunagiGenkinBbs (12900, 12901) and Space,
 * SpaceKeinashi and Hyoryonashi (22003 to 22005) are separate values outside that range. Reading
 * the value as a dialog position therefore only holds for 0 to 4.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先元帳・売上内容書（H7300）の用紙です（条件ダイアログの「用紙」の順）。
    /// </summary>
    public enum YoshiType
    {
        /// <summary>専用用紙＜連続＞</summary>
        SenyoRenzoku = 0,

        /// <summary>専用用紙＜単票＞</summary>
        SenyoTanpyo = 1,

        /// <summary>応用用紙（罫線なし）</summary>
        Ouyo = 2,

        /// <summary>応用用紙（罫線付き①）</summary>
        OuyoTabular = 3,

        /// <summary>応用用紙（罫線付き②、品名明細だけ）</summary>
        OuyoTabular2 = 4,

        // H7300 の名前（別名・別の版の値）
        /// <summary>連続用紙</summary>
        Renzoku = SenyoRenzoku,

        /// <summary>単票</summary>
        Tanpyo = SenyoTanpyo,

        /// <summary>罫線付きの応用用紙</summary>
        OuyoLine = OuyoTabular,

        /// <summary>商品明細の罫線付き応用用紙</summary>
        OuyoSyohin = OuyoTabular2,

        /// <summary>ファイルつなぎ（別の版の用紙）</summary>
        FileTsunagi = 12900,

        /// <summary>ファイルつなぎ・現金（別の版の用紙）</summary>
        FileTsunagiGenkinBbs = 12901,
        // S7300 の名前（別名・別の版の値）：専用用紙<連続/単票>、応用用紙(罫線なし)、応用用紙(罫線付き②)
        Senyo = SenyoRenzoku,
        /// <summary>
        /// These spelling variants are aliases and add no value, so a switch over the five base
        /// values covers them.
        /// </summary>
        SenyouRenzoku = SenyoRenzoku,
        SenyouTanpyo = SenyoTanpyo,
        OyouKeisenNashi = Ouyo,
        OuyoLine2 = OuyoTabular2,
        OyouKeisenAri2 = OuyoTabular2,
        /// <summary>個別行投げ様式：応用用紙（罫線付き①）</summary>
        KobetsuGyonageYoshi = OuyoTabular,
        /// <summary>個別行投げ様式（品名２）：応用用紙（罫線付き②）</summary>
        KobetsuGyonageYoshi_Syohinmei2 = OuyoTabular2,
        /// <summary>横用紙２：応用用紙（罫線なし）</summary>
        YokoYoshi2 = Ouyo,
        /// <summary>白紙</summary>
        Space = 22003,
        /// <summary>白紙（罫線なし）</summary>
        SpaceKeinashi = 22004,
        /// <summary>表領なし</summary>
        Hyoryonashi = 22005,
    }
}
