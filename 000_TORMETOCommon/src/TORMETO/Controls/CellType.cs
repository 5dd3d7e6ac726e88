namespace TORMETO.Controls
{
    /// <summary>
    /// セルの種類。Text/Edit/UpdateText/Numeric/Number/Currency/Date は入力でき、ほかは表示だけ。
    /// </summary>
    public enum CellType
    {
        /// <summary>文字列（入力できる）</summary>
        Text,
        /// <summary>文字列（表示だけ）</summary>
        String,
        /// <summary>固定の文字列</summary>
        FixText,
        /// <summary>ラベル</summary>
        Label,
        /// <summary>見出し</summary>
        Header,
        /// <summary>数値（入力できる）</summary>
        Numeric,
        /// <summary>固定（表示だけ）</summary>
        Fixed,
        /// <summary>複数行のラベル</summary>
        MultiLineLabel,
        /// <summary>見出し（標準の見出しの色）</summary>
        TormetoHead,
        /// <summary>編集する文字列</summary>
        Edit,
        /// <summary>更新する文字列</summary>
        UpdateText,
        /// <summary>数値</summary>
        Number,
        /// <summary>金額</summary>
        Currency,
        /// <summary>チェックボックス</summary>
        CheckBox,
        /// <summary>画像</summary>
        Image,
        /// <summary>日付</summary>
        Date,
        /// <summary>ボタン</summary>
        Button,
        /// <summary>コンボボックス</summary>
        ComboBox,

        // 呼び出し側が使う名前（それぞれ別の種類。入力できるか・数値かは TormetoCell が名前の組で判断する）
        Area,
        AutoNumber,
        BUTTON,
        Blank,
        Body,
        BodyCell,
        CHECK_BOXES,
        Cell,
        Char,
        Check,
        CodeList,
        DataCell,
        Decimal2Box,
        Dot,
        Editz,
        Enum,
        Existence,
        Expansion,
        Fix,
        FixString,
        FixationString,
        FixedText,
        Flag,
        Free,
        Head,
        HeaderString,
        IntegerWithComma,
        LABEL,
        LABEL_STRING,
        List,
        Logical,
        Money,
        MoneyBox,
        MultiRadioButton,
        None,
        NormalLabel,
        NumberAscii,
        PulldownList,
        Quantity,
        ReadOnlyCell,
        RefText,
        STRING,
        Selectable,
        SequenceNumber,
        StaticText,
        Suuryou,
        TEXTBOX,
        TEXT_CURRENCY,
        TEXT_FLOAT,
        TEXT_STRING,
        Table,
        TextBox,
        Textbox,
        TormetoCheckBox,
        UpdateNumeric,
        WrapText,
        // NH30 の名前（書式で表示する欄）
        Format,
    }
}
