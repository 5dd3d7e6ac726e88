/*
 * Bit flags naming which character kinds an input may accept. Ten single-bit members are combined
 * with bitwise OR. Every member after FullWidthKatakana is an alias equal to one bit, a
 * combination of bits, or zero. Because many names share one value, Enum.ToString on such a value
 * yields only one of those names, and which one is not defined, while Enum.Parse accepts any of
 * them. Code should therefore compare values, not names.
 */
using System;

namespace TORMETO.Controls
{
    /// <summary>
    /// 入力を許す文字の種類
    /// </summary>
    [Flags]
    public enum AllowTextFlags
    {
        /// <summary>
        /// None is 0, so HasFlag(None) and (value &amp; None) == None are true for every value. The
        /// same holds for each alias set to None, such as EntityName, Hantei, Is, N, P, Right, SME
        /// and V.
        /// </summary>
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

        /// <summary>
        /// Each alias in this group equals Number (0x1) and admits only half-width digits. Choosing
        /// among them changes nothing at run time.
        /// </summary>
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
        // 半角英数（A270 の伝票番号・会計区分コード欄の名前：番号 1 やコード 001 を受け付ける）
        Alphabet = Number | AlphaCharaUpper | AlphaCharaLower,
        /// <summary>
        /// Alphabet already contains Number, so AlphaNumeric is 0x1 | 0x7 = 0x7, the same value as
        /// Alphabet. Every alias built from either, such as Code, HalfEisu, Letter, Upper and
        /// AlphabetOnly, therefore also admits digits and both letter cases.
        /// </summary>
        AlphaNumeric = Number | Alphabet,
        HalfAlphaNumeric = AlphaNumeric,
        NumericAndHyphen = Number | Hyphen,
        NumberAndDash = Number | Hyphen,
        // S7300 の条件画面のコード欄（締日・主担当部門・主担当者・支払先）の名前（別名・別の版の値）：H7300 の同じ欄の Hardcoded
        ZenkakuKana = AlphaNumeric,
        Katakana = FullWidthKatakana,
        EisuuKigou = Number | Alphabet | Symbol,
        /// <summary>
        /// NormalChars works out to 0x7 | 0x8 | 0x10 = 0x1F. ASCII, HalfChars, Hankaku and the
        /// other half-width aliases share this value, so none of them sets the half-width kana bit
        /// (0x20) or the Hyphen bit (0x40).
        /// </summary>
        NormalChars = Number | Alphabet | Symbol | Space,
        Code = Number | Alphabet,
        /// <summary>
        /// All is 0x57F: it sets every character-kind bit but leaves NotChangeTenMarkKanji (0x200)
        /// clear, so that option must be OR-ed in separately when wanted.
        /// </summary>
        All = Number | Alphabet | Symbol | Space | HankakuKana | Hyphen | DoubleByte | FullWidthKatakana,
        AllowAll = All,
        // C2B00 の名前（別名・別の版の値）：すべての文字
        すべて = All,

        // 呼び出し側が使う別名
        ASCII = NormalChars,
        AllDigitAllowed = Number,
        AllowDigits = Number,
        AllowDoubleByte = DoubleByte,
        AllowHalfCharacter = NormalChars,
        AllowNumeric = Number,
        Alpha = Alphabet,
        AlphaNmericWidth = AlphaNumeric,
        /// <summary>
        /// Adding FullWidthKatakana gives 0x7 | 0x400 = 0x407. HanEisuKana likewise works out to
        /// 0x7 | 0x20 = 0x27.
        /// </summary>
        AlphaNumericKatakana = AlphaNumeric | Katakana,
        AlphabetChar = Alphabet,
        // H7300 の請求締日欄の名前（数字の締日 20 を受け付ける）
        AlphabetHardCorded = AlphaNumeric,
        AlphabetNumeric = AlphaNumeric,
        AlphabetOnly = Alphabet,
        AlphabetSmall = AlphaCharaLower,
        AlphabetZenkaku = DoubleByte,
        Ascii = ASCII,
        // A210 の会計区分コード欄の名前（数字のコード 001 を受け付ける）
        BCDKO = AlphaNumeric,
        /// <summary>
        /// This is 0x100 | 0x20 | 0x400 = 0x520, which shares no bit with NormalChars.
        /// </summary>
        DenyAscii = DoubleByte | HankakuKana | FullWidthKatakana,
        DoubleByteText = DoubleByte,
        DoubleSpace = Space,
        EbAscii = AlphaNumeric,
        EntityName = None,
        FullCharKatakana = FullWidthKatakana,
        FullChars = DoubleByte,
        Haifun = Hyphen,
        HalfAlphabet = Alphabet,
        HalfCharAlpha = Alphabet,
        HalfCharDigit = Number,
        HalfCharKatakana = HankakuKana,
        HalfCharSymbol = Symbol,
        HalfChars = NormalChars,
        HalfEisu = AlphaNumeric,
        HalfKana = HankakuKana,
        HalfKatakana = HankakuKana,
        HalfNumChar = Number,
        HalfPitch = NormalChars,
        HalfSizeAlphaNumericWithSymbol = EisuuKigou,
        HalfSizeNumber = Number,
        HalfWidthCharacter = NormalChars,
        HalfWidthKatakana = HankakuKana,
        Halfwidth = NormalChars,
        HanEisuKana = AlphaNumeric | HankakuKana,
        Hankaku = NormalChars,
        Hantei = None,
        HardDigitHalf = Number,
        Hardcoded = AlphaNumeric,
        HigarnaOnly = DoubleByte,
        Hiragana = DoubleByte,
        IdString = AlphaNumeric,
        IgnoreBankSymbol = Symbol,
        IntegerDigits = Number,
        Is = None,
        Kana = HankakuKana,
        KanaOnly = HankakuKana,
        KmkChars = AlphaNumeric,
        LatinDigit = AlphaNumeric,
        // 半角 (ラテン文字の) 文字: 数字・英字・記号・空白 (コード欄が 0001 のような数字のコードを受け付けるように)
        LatinOnly = NormalChars,
        Letter = Alphabet,
        LetterDigit = AlphaNumeric,
        LowNumber = Number,
        MultiByteRange = DoubleByte,
        N = None,
        NotSpaceCharOnly = Space,
        NumHalf = Number,
        NumLatinPeriod = AlphaNumeric,
        NumOnly = Number,
        NumberAndAlphabet = AlphaNumeric,
        NumberCode = AlphaNumeric,
        NumericChar = Number,
        NumericNonMinus = Number,
        NumericText = Number,
        NumericalWordWidth = Number,
        Other1 = None,
        P = None,
        /// <summary>
        /// Pattern equals NumericAndHyphen, 0x1 | 0x40 = 0x41, so it admits half-width digits and
        /// the hyphen and nothing else.
        /// </summary>
        Pattern = NumericAndHyphen,
        Punctuation = Symbol,
        Right = None,
        SME = None,
        SingleByteNumeric = Number,
        SingleByteSymbol = Symbol,
        Symbol_All = Symbol,
        /// <summary>
        /// Tab and NotSpaceCharOnly carry only the Space bit, 0x10, the same value as Space itself.
        /// </summary>
        Tab = Space,
        Upper = Alphabet,
        V = None,
        VariableByte = DoubleByte,
        ZenKanaOnly = FullWidthKatakana,
        ZenkakuAlphanumeric = DoubleByte,
        ZeroDigit = Number,
        // 他の版の名前（A1D0）
        Allow半角英大文字小文字 = AlphaNumeric,
    }
}
