/*
 * Supplies the user-facing wording that differs between two product editions. Every public string
 * property of TermTool forwards to one ITermToolCore implementation, which is chosen from
 * ApplicationConfig.AppId on first access and then reused by every later call. Transfer rewrites
 * text templates in which a TermTool property name is wrapped in the '@' control character: it
 * looks the name up through reflection and caches each resolved value by name. GetEnumFieldText
 * reads an enum member's label through Tool.GetEnumFieldText and passes it through Transfer, so
 * labels may carry such tokens. A new term must be added to ITermToolCore, to both implementations
 * and as a TermTool property, or Transfer cannot reach it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 製品ごとに異なる用語集に相当するクラスです。
    /// <remarks>
    /// 用語の文字列を変更する場合はこのクラスを編集してください。<br/>
    /// <b>命名規約</b><br/>
    /// ・基本的には製品で使用している名称と同じであることが望ましい<br/>
    /// ・使用する機能によって名称が異なるもの<br/>
    ///   （「収支・キャッシュ・フロー仕訳」や「仕訳」など）は製品で採用している名称を生かし他と共に視認しやすいように記述する<br/>
    /// ・改行位置の擬似的な記述ができないかもしれないので（敢えて改行する場合を除き）文字列が長くもなりうるこのクラスは改行はできないものとする<br/>
    /// ・「-」「_」等は見た目に影響する記号のため、記述はできないものとする<br/>
    /// <br/>
    /// あくまで「ユーザが目にする用語」を取り扱うのであって「開発で使用する語句」は別のモジュールで扱うものとする
    /// </remarks>
    /// </summary>
    public static class TermTool
    {
        // プロパティから名称を取ってくる
        private static readonly Type s_StringType = typeof(string);
        /// <summary>
        /// Passed as the target to PropertyInfo.GetValue in Transfer; for static properties
        /// reflection ignores that argument.
        /// </summary>
        private static readonly Type s_ThisType = typeof(TermTool);
        private static readonly Dictionary<string, PropertyInfo> s_PropertyDict =
            s_ThisType.GetProperties().Where(target => target.PropertyType == s_StringType).ToDictionary(target => target.Name, target => target);

        /// <summary>
        /// Cache of resolved term text keyed by property name, filled lazily by Transfer under a
        /// lock on this dictionary. The chosen core is not replaced once set, so a cached value
        /// matches what the property would return later.
        /// </summary>
        private static readonly Dictionary<string, string> s_PropertyValueDict = new Dictionary<string, string>();
        /// <summary>
        /// Holds the edition-specific implementation; it stays null until TermToolCore first
        /// succeeds.
        /// </summary>
        private static ITermToolCore s_TermToolCore = null;

        /// <summary>
        /// Chooses the implementation lazily on first read. ApplicationConfig.AppId must be valid
        /// before any term property is read, before Transfer resolves a token, and before
        /// GetEnumFieldText meets a label that contains one.
        /// </summary>
        private static ITermToolCore TermToolCore
        {
            get
            {
                if (s_TermToolCore == null)
                {
                    // Only the exact values "Psc20" and "Ssc20" are accepted, and the string
                    // comparison is case-sensitive.
                    switch (ApplicationConfig.AppId)
                    {
                        case "Psc20":
                            s_TermToolCore = new TermToolCorePsc();
                            break;
                        case "Ssc20":
                            s_TermToolCore = new TermToolCoreSsc();
                            break;
                        default:
                            // Any other AppId, including null, falls to this branch and throws.
                            // Nothing is stored, so every later term access reads AppId again and
                            // throws again until the value is valid.
                            throw new InvalidOperationException("ApplicationConfig ファイルが不正です。");
                    }
                }
                return s_TermToolCore;
            }
        }

        #region 制御用文字
        /// <summary>制御用文字</summary>
        /// <remarks>
        /// プロパティの前後に付与して推奨する文言に置き換える
        /// ex: "@製品名@をインストール"
        /// </remarks>
        public const char ControlCharacter = '@';
        #endregion
        #region 用語
        #region 会計
        /// <summary>会計区分</summary>
        public static string 会計区分 { get { return TermToolCore.会計区分; } }
        /// <summary>会計コード</summary>
        public static string 会計コード { get { return TermToolCore.会計コード; } }
        /// <summary>会計名</summary>
        public static string 会計名 { get { return TermToolCore.会計名; } }
        /// <summary>会計正式名</summary>
        public static string 会計正式名 { get { return TermToolCore.会計正式名; } }
        /// <summary>会計間</summary>
        public static string 会計間 { get { return TermToolCore.会計間; } }
        /// <summary>会計</summary>
        public static string 会計 { get { return TermToolCore.会計; } }
        /// <summary>会計単位</summary>
        public static string 会計単位 { get { return TermToolCore.会計単位; } }
        #endregion
        #region 事業
        /// <summary>事業</summary>
        public static string 事業 { get { return TermToolCore.事業; } }
        /// <summary>事業（区分名が含まれない文言で使⽤する場合など）</summary>
        public static string 事業_区分抜き { get { return TermToolCore.事業_区分抜き; } }
        /// <summary>事業（区分名が含まれない文言で使⽤する場合／半角カナ）</summary>
        public static string 事業_区分抜き_半角ｶﾅ { get { return TermToolCore.事業_区分抜き_半角ｶﾅ; } }
        /// <summary>事業（半角カナ）</summary>
        public static string 事業_半角ｶﾅ { get { return TermToolCore.事業_半角ｶﾅ; } }
        /// <summary>頭文字として使用する「事」</summary>
        public static string 事_頭文字 { get { return TermToolCore.事; } }
        /// <summary>頭文字として使用する「事」（半角カナ）</summary>
        public static string 事_半角ｶﾅ { get { return TermToolCore.事_半角ｶﾅ; } }
        /// <summary>事業名</summary>
        public static string 事業名 { get { return TermToolCore.事業名; } }
        /// <summary>事業正式名</summary>
        public static string 事業正式名 { get { return TermToolCore.事業正式名; } }
        /// <summary>事業管理</summary>
        public static string 事業管理 { get { return TermToolCore.事業管理; } }
        /// <summary>事業間（グループ内）</summary>
        public static string 事業間グループ内 { get { return TermToolCore.事業間グループ内; } }
        /// <summary>事業コード</summary>
        public static string 事業コード { get { return TermToolCore.事業コード; } }
        /// <summary>事業別</summary>
        public static string 事業別 { get { return TermToolCore.事業別; } }
        /// <summary>事業単位</summary>
        public static string 事業単位 { get { return TermToolCore.事業単位; } }
        /// <summary>一般事業</summary>
        public static string 一般事業 { get { return TermToolCore.一般事業; } }
        #endregion
        #region 事業グループ
        /// <summary>事業グループ</summary>
        public static string 事業グループ { get { return TermToolCore.事業グループ; } }
        /// <summary>事業グループ名</summary>
        public static string 事業グループ名 { get { return TermToolCore.事業グループ名; } }
        /// <summary>事業グループ正式名</summary>
        public static string 事業グループ正式名 { get { return TermToolCore.事業グループ正式名; } }
        /// <summary>事業間</summary>
        public static string 事業間 { get { return TermToolCore.事業間; } }
        /// <summary>事業グループコード</summary>
        public static string 事業グループコード { get { return TermToolCore.事業グループコード; } }
        /// <summary>事業グループ別</summary>
        public static string 事業グループ別 { get { return TermToolCore.事業グループ別; } }
        /// <summary>事業グループ順</summary>
        public static string 事業グループ順 { get { return TermToolCore.事業グループ順; } }
        #endregion
        #region 新財気付くV.12
        /// <summary>V.12形式（旧バージョンの形式）</summary>
        public static string V12形式 { get { return TermToolCore.V12形式; } }
        /// <summary>Ｐスペース（公益法人はスペース有、社会福祉はスペース無し）</summary>
        public static string PscSpace { get { return TermToolCore.PscSpace; } }
        /// <summary>Sスペース（公益法人はスペース無し、社会福祉はスペース有）</summary>
        public static string SscSpace { get { return TermToolCore.SscSpace; } }
        #endregion
        #region その他用語
        /// <summary>前期繰越収支差額</summary>
        public static string 前期繰越収支差額 { get { return TermToolCore.前期繰越収支差額; } }
        /// <summary>製品名（※フルネーム）</summary>
        public static string 製品名 { get { return TermToolCore.製品名; } }
        /// <summary>製品名（※省略名）</summary>
        public static string 製品名_短縮 { get { return TermToolCore.製品名_短縮; } }
        /// <summary>旧バージョンの製品名</summary>
        public static string 旧製品 { get { return TermToolCore.旧製品; } }
        /// <summary>製品（※文中で使用する場合は製品名を使用する）</summary>
        public static string 製品 { get { return TermToolCore.製品; } }
        /// <summary>収支・キャッシュ・フロー仕訳（通常の使用ではこちらの語句を使用する）</summary>
        public static string 収支_キャッシュ_フロー仕訳 { get { return TermToolCore.収支_キャッシュ_フロー仕訳; } }
        /// <summary>収支（キャッシュ・フロー DOC では通常の仕訳のようにみえてしまわないため推奨する省略形）</summary>
        public static string 収支 { get { return TermToolCore.収支; } }
        /// <summary>科目別事業残高一覧表</summary>
        public static string 科目別事業残高一覧表 { get { return TermToolCore.科目別事業残高一覧表; } }
        /// <summary>科目別事業予算管理表</summary>
        public static string 科目別事業予算管理表 { get { return TermToolCore.科目別事業予算管理表; } }
        /// <summary>科目別事業残高推移表</summary>
        public static string 科目別事業残高推移表 { get { return TermToolCore.科目別事業残高推移表; } }
        /// <summary>仕訳帳</summary>
        public static string 仕訳帳 { get { return TermToolCore.仕訳帳; } }
        /// <summary>財務諸表に対する注記</summary>
        public static string 財務諸表に対する注記 { get { return TermToolCore.財務諸表に対する注記; } }
        /// <summary>基金設定</summary>
        public static string 基金設定 { get { return TermToolCore.基金設定; } }
        #endregion
        #endregion
        #region メソッド
        #region GetEnumFieldText
        /// <summary>
        /// 列挙型 <paramref name="enumValue"/> に設定されている Label 属性
        /// または DisplayXXXX 属性から取得した文字列を返します。
        /// </summary>
        /// <param name="enumValue">取得したい列挙型の値</param>
        /// <returns>Label 属性または DisplayXXXX 属性から取得した文字列</returns>
        /// <seealso cref="Tool.GetEnumFieldText"/>
        public static string GetEnumFieldText(object enumValue)
        {
            // A null value has no type to inspect, so the method returns null. Otherwise the
            // runtime type of the boxed value is used as the enum type.
            if (enumValue == null) return null;
            return GetEnumFieldText(enumValue.GetType(), enumValue);
        }
        /// <summary>
        /// 列挙型 <paramref name="enumValue"/> に設定されている Label 属性
        /// または DisplayXXXX 属性から取得した文字列を返します。
        /// </summary>
        /// <param name="enumType">取得したい列挙型</param>
        /// <param name="enumValue">取得したい列挙型の値</param>
        /// <returns>Label 属性または DisplayXXXX 属性から取得した文字列</returns>
        /// <seealso cref="Tool.GetEnumFieldText"/>
        public static string GetEnumFieldText(Type enumType, Object enumValue)
        {
            // Either argument being null yields null rather than an exception.
            if (enumType == null || enumValue == null) return null;

            // Returns null instead of a label in three cases: the type is not an enum, the value
            // is a string (such as a member name rather than an enum value), or
            // EntityValidator.IsSafeEnum rejects the pair. Callers must handle null for such
            // values.
            if (enumType.IsEnum == false ||
                enumValue.GetType() == s_StringType ||
                EntityValidator.IsSafeEnum(enumValue, enumType) == false) return null;

            // The label from Tool.GetEnumFieldText goes through Transfer, so a label like
            // "@事業名@一覧" shows the current edition's wording. A label without '@' comes back
            // unchanged.
            return Transfer(Tool.GetEnumFieldText(enumType, enumValue));
        }
        #endregion
        #region Transfer
        /// <summary>
        /// <see cref="TermTool"/> の制御文字／プロパティ名を含んだ文字列から、置換後の文字列を取得します。
        /// </summary>
        /// <param name="text"><see cref="TermTool"/> の制御文字／プロパティ名を含んだ文字列</param>
        /// <returns>置換後の文字列。変換できない場合は引数の文字列</returns>
        public static string Transfer(string text)
        {
            // Null text, empty text and text without '@' skip all work and are returned as the
            // same reference.
            if (string.IsNullOrEmpty(text) || text.Contains(ControlCharacter) == false)
            {
                return text;
            }
            // Splitting on '@' puts token names at odd indexes and literal text at even ones. For
            // example, "@製品名@をインストール" gives ["", "製品名", "をインストール"], which has length 3.
            string[] splittedTextArray = text.Split(ControlCharacter);
            // 分割した文字数が偶数になるとしたらコントロール文字の置き間違いの恐れがあるのでそのまま抜ける
            if (splittedTextArray.Length % 2 == 0)
            {
                // An unpaired '@', as in "a@b" (split length 2), leaves the whole text untouched
                // rather than replacing part of it.
                return text;
            }
            // Visits only the odd indexes, which hold the names found between each pair of '@'.
            for (int index = 1; index < splittedTextArray.Length; index += 2)
            {
                // One unknown name stops the whole replacement, and the original text is returned.
                // Tokens already replaced in the array are discarded. This also covers "@@", whose
                // empty middle piece is not a property name, so a literal pair of '@' cannot be
                // written in a template.
                if (s_PropertyDict.ContainsKey(splittedTextArray[index]) == false)
                {
                    return text;
                }

                string propertyText;
                // The lock covers both the lookup and the insert. Two threads resolving the same
                // new name therefore cannot both reach Add and fail on a duplicate key.
                lock (s_PropertyValueDict)
                if (s_PropertyValueDict.TryGetValue(splittedTextArray[index], out propertyText) == false)
                {
                    // On a cache miss the TermTool property is invoked through reflection, which
                    // creates the core on first use. An InvalidOperationException from
                    // TermToolCore reaches the caller wrapped by reflection in a
                    // TargetInvocationException.
                    propertyText = (string)s_PropertyDict[splittedTextArray[index]].GetValue(s_ThisType, null);
                    s_PropertyValueDict.Add(splittedTextArray[index], propertyText);
                }
                // The resolved term replaces the name in place; Split has already removed the '@'
                // characters around it.
                splittedTextArray[index] = propertyText;
            }
            // For the example above, joining the pieces gives the current edition's full product
            // name followed by the literal text.
            return string.Concat(splittedTextArray);
        }
        #endregion

        #endregion

        #region インタフェース
        /// <summary>
        /// Contract that both implementations fill in. TermTool's properties map onto it one to
        /// one, except that TermTool exposes the member 事 as 事_頭文字.
        /// </summary>
        private interface ITermToolCore
        {
            /// <summary>会計区分</summary>
            string 会計区分 { get; }
            /// <summary>会計コード</summary>
            string 会計コード { get; }
            /// <summary>会計名</summary>
            string 会計名 { get; }
            /// <summary>会計正式名</summary>
            string 会計正式名 { get; }
            /// <summary>会計間</summary>
            string 会計間 { get; }
            /// <summary>会計</summary>
            string 会計 { get; }
            /// <summary>会計単位</summary>
            string 会計単位 { get; }
            /// <summary>事業</summary>
            string 事業 { get; }
            /// <summary>事業（区分名が含まれない文言で使⽤する場合など）</summary>
            string 事業_区分抜き { get; }
            /// <summary>事業（区分名が含まれない文言で使⽤する場合／半角カナ）</summary>
            string 事業_区分抜き_半角ｶﾅ { get; }
            /// <summary>事業（半角カナ）</summary>
            string 事業_半角ｶﾅ { get; }
            /// <summary>頭文字として使用する「事」</summary>
            string 事 { get; }
            /// <summary>頭文字として使用する「事」（半角カナ）</summary>
            string 事_半角ｶﾅ { get; }
            /// <summary>事業名</summary>
            string 事業名 { get; }
            /// <summary>事業正式名</summary>
            string 事業正式名 { get; }
            /// <summary>事業管理</summary>
            string 事業管理 { get; }
            /// <summary>事業間（グループ内）</summary>
            string 事業間グループ内 { get; }
            /// <summary>事業コード</summary>
            string 事業コード { get; }
            /// <summary>事業別</summary>
            string 事業別 { get; }
            /// <summary>事業単位</summary>
            string 事業単位 { get; }
            /// <summary>一般事業</summary>
            string 一般事業 { get; }
            /// <summary>事業グループ</summary>
            string 事業グループ { get; }
            /// <summary>事業グループ名</summary>
            string 事業グループ名 { get; }
            /// <summary>事業グループ正式名</summary>
            string 事業グループ正式名 { get; }
            /// <summary>事業間</summary>
            string 事業間 { get; }
            /// <summary>事業グループコード</summary>
            string 事業グループコード { get; }
            /// <summary>事業グループ別</summary>
            string 事業グループ別 { get; }
            /// <summary>事業グループ順</summary>
            string 事業グループ順 { get; }
            /// <summary>V.12形式</summary>
            string V12形式 { get; }
            /// <summary>Ｐスペース</summary>
            string PscSpace { get; }
            /// <summary>Sスペース</summary>
            string SscSpace { get; }
            /// <summary>前期繰越収支差額</summary>
            string 前期繰越収支差額 { get; }
            /// <summary>製品名</summary>
            string 製品名 { get; }
            /// <summary>※省略名</summary>
            string 製品名_短縮 { get; }
            /// <summary>旧製品</summary>
            string 旧製品 { get; }
            /// <summary>製品</summary>
            string 製品 { get; }
            /// <summary>収支・キャッシュ・フロー仕訳</summary>
            string 収支_キャッシュ_フロー仕訳 { get; }
            /// <summary>収支</summary>
            string 収支 { get; }
            /// <summary>科目別事業残高一覧表</summary>
            string 科目別事業残高一覧表 { get; }
            /// <summary>科目別事業予算管理表</summary>
            string 科目別事業予算管理表 { get; }
            /// <summary>科目別事業残高推移表</summary>
            string 科目別事業残高推移表 { get; }
            /// <summary>仕訳帳</summary>
            string 仕訳帳 { get; }
            /// <summary>財務諸表に対する注記</summary>
            string 財務諸表に対する注記 { get; }
            /// <summary>基金設定</summary>
            string 基金設定 { get; }
        }
        #endregion
        #region TermToolCorePsc
        /// <summary>
        /// Implementation selected for AppId "Psc20". Most terms return text equal to their own
        /// property name.
        /// </summary>
        private class TermToolCorePsc : ITermToolCore
        {
            #region 会計
            public string 会計区分
            {
                get
                {
                    return "会計区分";
                }
            }
            public string 会計コード
            {
                get
                {
                    return "会計コード";
                }
            }
            public string 会計名
            {
                get
                {
                    return "会計名";
                }
            }
            public string 会計正式名
            {
                get
                {
                    return "会計正式名";
                }
            }
            public string 会計間
            {
                get
                {
                    return "会計間";
                }
            }
            public string 会計
            {
                get
                {
                    return "会計";
                }
            }
            public string 会計単位
            {
                get
                {
                    return "会計単位";
                }
            }
            #endregion
            #region 事業
            public string 事業
            {
                get
                {
                    return "事業";
                }
            }
            /// <summary>
            /// In this implementation the variant without the category name returns the same text
            /// as 事業. In TermToolCoreSsc the two differ.
            /// </summary>
            public string 事業_区分抜き
            {
                get
                {
                    return "事業";
                }
            }
            /// <summary>
            /// The half-width kana variants here return the same full-width text as the plain
            /// members. Only TermToolCoreSsc returns half-width characters for them.
            /// </summary>
            public string 事業_区分抜き_半角ｶﾅ
            {
                get
                {
                    return "事業";
                }
            }
            public string 事業_半角ｶﾅ
            {
                get
                {
                    return "事業";
                }
            }
            /// <summary>
            /// Backs TermTool.事_頭文字 and returns a single character for use as an initial.
            /// </summary>
            public string 事
            {
                get
                {
                    return "事";
                }
            }
            public string 事_半角ｶﾅ
            {
                get
                {
                    return "事";
                }
            }
            public string 事業名
            {
                get
                {
                    return "事業名";
                }
            }
            public string 事業正式名
            {
                get
                {
                    return "事業正式名";
                }
            }
            public string 事業管理
            {
                get
                {
                    return "事業管理";
                }
            }
            public string 事業間グループ内
            {
                get
                {
                    return "事業間 (グループ内)";
                }
            }
            public string 事業コード
            {
                get
                {
                    return "事業コード";
                }
            }
            public string 事業別
            {
                get
                {
                    return "事業別";
                }
            }
            public string 事業単位
            {
                get
                {
                    return "事業単位";
                }
            }
            public string 一般事業
            {
                get
                {
                    return "一般事業";
                }
            }
            #endregion
            #region 事業グループ
            public string 事業グループ
            {
                get
                {
                    return "事業グループ";
                }
            }
            public string 事業グループ名
            {
                get
                {
                    return "事業グループ名";
                }
            }
            public string 事業グループ正式名
            {
                get
                {
                    return "事業グループ正式名";
                }
            }
            public string 事業間
            {
                get
                {
                    return "事業間";
                }
            }
            public string 事業グループコード
            {
                get
                {
                    return "事業グループコード";
                }
            }
            public string 事業グループ別
            {
                get
                {
                    return "事業グループ別";
                }
            }
            public string 事業グループ順
            {
                get
                {
                    return "事業グループ順";
                }
            }
            #endregion
            #region 新財気付くV.12
            public string V12形式
            {
                get
                {
                    return "V.12形式";
                }
            }
            /// <summary>
            /// A single space here and an empty SscSpace let one template such as "A@PscSpace@B"
            /// insert a space only for this implementation. TermToolCoreSsc swaps the two values.
            /// </summary>
            public string PscSpace
            {
                get
                {
                    return " ";
                }
            }
            public string SscSpace
            {
                get
                {
                    return string.Empty;
                }
            }
            #endregion
            #region その他用語
            public string 前期繰越収支差額
            {
                get
                {
                    return "前期繰越収支差額";
                }
            }
            public string 製品名
            {
                get
                {
                    return "TORMETO 公益法人会計シリーズ バージョンDX";
                }
            }
            public string 製品名_短縮
            {
                get
                {
                    return "TORMETO 公益法人会計シリーズ DX";
                }
            }
            /// <summary>
            /// Text for the older product generation. Its counterpart in TermToolCoreSsc names a
            /// different version number.
            /// </summary>
            public string 旧製品
            {
                get
                {
                    return "TORMETO 公益法人会計シリーズ バージョンV.12";
                }
            }
            public string 製品
            {
                get
                {
                    return "公益法人会計";
                }
            }
            public string 収支_キャッシュ_フロー仕訳
            {
                get
                {
                    return "収支・キャッシュ･フロー仕訳";
                }
            }
            public string 収支
            {
                get
                {
                    return "収支";
                }
            }
            public string 科目別事業残高一覧表
            {
                get
                {
                    return "科目別事業残高一覧表";
                }
            }
            public string 科目別事業予算管理表
            {
                get
                {
                    return "科目別事業予算管理表";
                }
            }
            public string 科目別事業残高推移表
            {
                get
                {
                    return "科目別事業残高推移表";
                }
            }
            public string 仕訳帳
            {
                get
                {
                    return "仕訳帳";
                }
            }
            public string 財務諸表に対する注記
            {
                get
                {
                    return "財務諸表に対する注記";
                }
            }
            public string 基金設定
            {
                get
                {
                    return "基金設定";
                }
            }
            #endregion
        }
        #endregion
        #region TermToolCoreSsc
        /// <summary>
        /// Implementation selected for AppId "Ssc20". Its terms shift down one level compared with
        /// TermToolCorePsc: the 会計 members return the words TermToolCorePsc uses for its 事業
        /// members, the 事業 members return サービス-based words, and the 事業グループ members return 拠点-based
        /// words.
        /// </summary>
        private class TermToolCoreSsc : ITermToolCore
        {
            #region 会計
            public string 会計区分
            {
                get
                {
                    return "事業区分";
                }
            }
            public string 会計コード
            {
                get
                {
                    return "事業コード";
                }
            }
            public string 会計名
            {
                get
                {
                    return "事業名";
                }
            }
            public string 会計正式名
            {
                get
                {
                    return "事業正式名";
                }
            }
            /// <summary>
            /// 会計間 here returns the same text as TermToolCorePsc.事業間, while this class's own 事業間
            /// returns a 拠点-based word. A template token therefore does not name the word it
            /// produces.
            /// </summary>
            public string 会計間
            {
                get
                {
                    return "事業間";
                }
            }
            public string 会計
            {
                get
                {
                    return "事業";
                }
            }
            public string 会計単位
            {
                get
                {
                    return "事業単位";
                }
            }
            #endregion
            #region 事業
            public string 事業
            {
                get
                {
                    return "サービス区分";
                }
            }
            public string 事業_区分抜き
            {
                get
                {
                    return "サービス";
                }
            }
            /// <summary>
            /// Unlike TermToolCorePsc, the half-width kana members here really return half-width
            /// characters. Code that needs half-width text must use these members rather than the
            /// plain ones.
            /// </summary>
            public string 事業_区分抜き_半角ｶﾅ
            {
                get
                {
                    return "ｻｰﾋﾞｽ";
                }
            }
            public string 事業_半角ｶﾅ
            {
                get
                {
                    return "ｻｰﾋﾞｽ区分";
                }
            }
            /// <summary>
            /// The initial-letter term is still a single character, but it is taken from the サービス
            /// wording rather than 事.
            /// </summary>
            public string 事
            {
                get
                {
                    return "サ";
                }
            }
            public string 事_半角ｶﾅ
            {
                get
                {
                    return "ｻ";
                }
            }
            public string 事業名
            {
                get
                {
                    return "サービス名";
                }
            }
            public string 事業正式名
            {
                get
                {
                    return "サービス正式名";
                }
            }
            public string 事業管理
            {
                get
                {
                    return "サービス管理";
                }
            }
            /// <summary>
            /// Unlike TermToolCorePsc, this term has no parenthesized group suffix.
            /// </summary>
            public string 事業間グループ内
            {
                get
                {
                    return "サービス間";
                }
            }
            public string 事業コード
            {
                get
                {
                    return "サービスコード";
                }
            }
            public string 事業別
            {
                get
                {
                    return "サービス別";
                }
            }
            public string 事業単位
            {
                get
                {
                    return "サービス単位";
                }
            }
            /// <summary>
            /// Returns a word different from the property name, so callers cannot expect the result
            /// to echo 一般事業.
            /// </summary>
            public string 一般事業
            {
                get
                {
                    return "共通事業";
                }
            }
            #endregion
            #region 事業グループ
            /// <summary>
            /// From here the 事業グループ members all return 拠点-based words, which keeps the group level
            /// consistent across names, codes and ordering labels.
            /// </summary>
            public string 事業グループ
            {
                get
                {
                    return "拠点区分";
                }
            }
            public string 事業グループ名
            {
                get
                {
                    return "拠点名";
                }
            }
            public string 事業グループ正式名
            {
                get
                {
                    return "拠点正式名";
                }
            }
            public string 事業間
            {
                get
                {
                    return "拠点間";
                }
            }
            public string 事業グループコード
            {
                get
                {
                    return "拠点コード";
                }
            }
            public string 事業グループ別
            {
                get
                {
                    return "拠点別";
                }
            }
            public string 事業グループ順
            {
                get
                {
                    return "拠点順";
                }
            }
            #endregion
            #region 新財気付くV.12
            public string V12形式
            {
                get
                {
                    return "V.5形式";
                }
            }
            /// <summary>
            /// Empty here, with a single space in SscSpace below: the reverse of TermToolCorePsc.
            /// </summary>
            public string PscSpace
            {
                get
                {
                    return string.Empty;
                }
            }
            public string SscSpace
            {
                get
                {
                    return " ";
                }
            }
            #endregion
            #region その他用語
            /// <summary>
            /// Returns a differently worded opening balance term rather than the property name.
            /// </summary>
            public string 前期繰越収支差額
            {
                get
                {
                    return "前期末支払資金残高";
                }
            }
            public string 製品名
            {
                get
                {
                    return "TORMETO 社会福祉法人会計シリーズ バージョンDX";
                }
            }
            public string 製品名_短縮
            {
                get
                {
                    return "TORMETO 社会福祉法人会計シリーズ DX";
                }
            }
            public string 旧製品
            {
                get
                {
                    return "TORMETO 社会福祉法人会計シリーズ バージョンV.5";
                }
            }
            public string 製品
            {
                get
                {
                    return "社会福祉法人会計";
                }
            }
            /// <summary>
            /// Both the long and the short cash-flow journal terms come out as 資金収支-based words in
            /// this implementation.
            /// </summary>
            public string 収支_キャッシュ_フロー仕訳
            {
                get
                {
                    return "資金収支仕訳";
                }
            }
            public string 収支
            {
                get
                {
                    return "資金収支";
                }
            }
            public string 科目別事業残高一覧表
            {
                get
                {
                    return "科目別拠点残高一覧表";
                }
            }
            public string 科目別事業予算管理表
            {
                get
                {
                    return "科目別拠点予算管理表";
                }
            }
            public string 科目別事業残高推移表
            {
                get
                {
                    return "科目別拠点残高推移表";
                }
            }
            /// <summary>
            /// The journal book term has a different wording from TermToolCorePsc, so anything
            /// matching on the displayed text must go through TermTool rather than a literal.
            /// </summary>
            public string 仕訳帳
            {
                get
                {
                    return "仕訳日記帳";
                }
            }
            public string 財務諸表に対する注記
            {
                get
                {
                    return "計算書類に対する注記";
                }
            }
            /// <summary>
            /// Last member of the contract. Any new ITermToolCore member must be added here and in
            /// TermToolCorePsc, or the class will not compile.
            /// </summary>
            public string 基金設定
            {
                get
                {
                    return "就労支援簡略";
                }
            }
            #endregion
        }
        #endregion
    }
}
