using System;

namespace TORMETO.Controls
{
    /// <summary>
    /// 入力を許す文字の種類
    /// </summary>
    [Flags]
    public enum AllowTextFlags
    {
        None = 0,
        /// <summary>半角数字</summary>
        Number = 0x1,
        /// <summary>半角英大文字</summary>
        AlphaCharaUpper = 0x2,
        /// <summary>半角英小文字</summary>
        AlphaCharaLower = 0x4,
        /// <summary>半角記号</summary>
        Symbol = 0x8,
        /// <summary>半角空白</summary>
        Space = 0x10,
        /// <summary>半角カナ</summary>
        HankakuKana = 0x20,
        /// <summary>ハイフン</summary>
        Hyphen = 0x40,
        /// <summary>全角文字</summary>
        DoubleByte = 0x100,
        /// <summary>「，」を漢数字の位取りに変えない</summary>
        NotChangeTenMarkKanji = 0x200,
        /// <summary>全角カタカナ</summary>
        FullWidthKatakana = 0x400,

        Numeric = Number,
        Digit = Number,
        Num = Number,
        Numeral = Number,
        Numbers = Number,
        HalfNumeric = Number,
        HalfNumber = Number,
        Spase = Space,
        Spaces = Space,
        HalfSpace = Space,
        HalfCharSpace = Space,
        Alphabet = AlphaCharaUpper | AlphaCharaLower,
        AlphaNumeric = Number | Alphabet,
        HalfAlphaNumeric = AlphaNumeric,
        NumericAndHyphen = Number | Hyphen,
        NumberAndDash = Number | Hyphen,
        ZenkakuKana = FullWidthKatakana,
        Katakana = FullWidthKatakana,
        EisuuKigou = Number | Alphabet | Symbol,
        NormalChars = Number | Alphabet | Symbol | Space,
        Code = Number | Alphabet,
        All = Number | Alphabet | Symbol | Space | HankakuKana | Hyphen | DoubleByte | FullWidthKatakana,
        AllowAll = All,
    }
}
