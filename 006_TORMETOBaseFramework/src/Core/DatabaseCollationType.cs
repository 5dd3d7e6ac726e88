/*
 * Collation choices for database comparisons, reduced to three values: 0 undetermined, 1
 * case-insensitive Japanese dictionary order and 2 binary, case-sensitive order.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// データベースの照合順序の種類です。
    /// 呼び出し側は同じ種類を複数の名前で参照するため、同じ種類の別名は同じ値を持ちます。
    /// </summary>
    public enum DatabaseCollationType
    {
        /// <summary>未確定</summary>
        Undefined = 0,
        /// <summary>
        /// default(DatabaseCollationType) is Undefined, so an unset value also reads as None,
        /// NoOption or DatabaseSetting.
        /// </summary>
        None = Undefined, NoOption = Undefined, DatabaseSetting = Undefined,

        /// <summary>日本語辞書順（大文字小文字・かなを区別しない）</summary>
        JapaneseDictionary = 1,
        /// <summary>
        /// Every alias through CI_AS equals 1, so names such as Default, Standard and
        /// CurrentCulture select dictionary order rather than a separate setting.
        /// </summary>
        Japanese = JapaneseDictionary, ja = JapaneseDictionary, Language = JapaneseDictionary,
        CaseInsensitive = JapaneseDictionary, CI = JapaneseDictionary, IgnoreCase = JapaneseDictionary,
        NonCase = JapaneseDictionary, NonSensitive = JapaneseDictionary, Indecisive = JapaneseDictionary,
        Kana = JapaneseDictionary, KANA = JapaneseDictionary, HalfWidthKana = JapaneseDictionary,
        AccentInsensitive = JapaneseDictionary, ACCNT = JapaneseDictionary,
        JapaneseNoCaseAccentuation = JapaneseDictionary, DictionaryOrder = JapaneseDictionary,
        CurrentCulture = JapaneseDictionary, ThenNoCase = JapaneseDictionary, StringComparing = JapaneseDictionary,
        Standard = JapaneseDictionary, Normal = JapaneseDictionary, Default = JapaneseDictionary, Japanese_CI_AS = JapaneseDictionary, CI_AS = JapaneseDictionary,

        /// <summary>バイナリ順（大文字小文字を区別する）</summary>
        Binary = 2,
        /// <summary>
        /// All of these names equal 2, ordinal and Code included.
        /// </summary>
        BinaryOrdinary = Binary, CaseSensitive = Binary, SensitiveCase = Binary, CS = Binary, Cs = Binary,
        Sensitive = Binary, ExactCase = Binary, Decisive = Binary, Code = Binary, CODE = Binary,
        CodeSearchBinary = Binary, ordinal = Binary, CharacterSensitive = Binary, ThenCase = Binary,
        LowerUpper = Binary, Case = Binary, CASE = Binary, VariableSensitive = Binary, Different = Binary,
        // 他の版の名前
        Japanese_Dictionary = JapaneseDictionary, CASE_INSENSITIVE = JapaneseDictionary,
        /// <summary>
        /// Japanese_Dictionary and CASE_INSENSITIVE equal 1, while KeyAndSearch, Japanese_BIN and
        /// CS_AS equal 2.
        /// </summary>
        KeyAndSearch = Binary, Japanese_BIN = Binary, CS_AS = Binary,
    }
}
