/*
 * Maps one detail record, and the list that wraps it, from the qualified invoice issuer
 * publication API onto objects through XmlSerializer attributes. Coded fields and dates are kept
 * as raw text. Getter-only properties convert that text on every read. Code fields are parsed and
 * checked with Enum.IsDefined, falling back to ConversionError, and dates are cut into year, month
 * and day by regular expressions and joined into an IntDate. DisplayAddress, DisplayExpirationDate
 * and IsValid build on these converted values, and the period ends at the earlier of the expiry
 * and disposal dates.
 */
using TORMETO.BaseFramework;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORMETO.EITool
{

    /// <summary>
    /// 適格請求書発行事業者公表システムAPIの詳細情報の項目
    /// </summary>
    [System.Serializable]
    public class Announcement
    {

        /// <summary>
        /// 更新区分の定義
        /// </summary>
        public enum ProcessDivision
        {
            /// <summary>
            /// 新規
            /// </summary>
            New = 1,

            /// <summary>
            /// 変更
            /// </summary>
            Changed,

            /// <summary>
            /// 失効
            /// </summary>
            Expired,

            /// <summary>
            /// 取消
            /// </summary>
            Disposal,

            /// <summary>
            /// 削除
            /// </summary>
            Deleted = 99,

            /// <summary>
            /// 変換エラー
            /// </summary>
            ConversionError = 999
        }

        /// <summary>
        /// 訂正区分
        /// </summary>
        public enum CorrectDivision
        {
            /// <summary>
            /// 訂正以外
            /// </summary>
            ExceptCorrection = 0,

            /// <summary>
            /// 訂正
            /// </summary>
            Correction = 1,

            /// <summary>
            /// 削除された登録情報
            /// </summary>
            Deleted = 99,

            /// <summary>
            /// 変換エラー
            /// </summary>
            ConversionError = 999
        }

        /// <summary>
        /// 種別
        /// </summary>
        public enum KindDivision
        {
            /// <summary>
            /// 個人
            /// </summary>
            Individual = 1,

            /// <summary>
            /// 法人
            /// </summary>
            Corporation,

            /// <summary>
            /// 変換エラー
            /// </summary>
            ConversionError = 999
        }

        /// <summary>
        /// 国内事業者/外国事業者区分
        /// </summary>
        public enum CountryDivision
        {
            /// <summary>
            /// 国内事業者
            /// </summary>
            DomesticBusiness = 1,

            /// <summary>
            /// 登録外国事業者
            /// </summary>
            RegisteredForeignBusinesses,

            /// <summary>
            /// 公表対象外国事業者
            /// </summary>
            ExceptRegisteredForeignBusinesses,

            /// <summary>
            /// 変換エラー
            /// </summary>
            ConversionError = 999
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 通番
        /// </summary>
        [XmlElement("sequenceNumber")]
        public int SequenceNumber {
            // Bound as an int, unlike the coded fields, which stay strings so that odd values are
            // dealt with by the converting getters.
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 登録番号
        /// </summary>
        [XmlElement("registratedNumber")]
        public string RegistratedNumber {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 更新区分
        /// </summary>
        [XmlElement("process")]
        public string Process {
            // Raw text of the update code; ProcessByEnum gives the checked enum value and
            // recomputes it from this string on every access.
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 更新区分(開発者用)
        /// </summary>
        public ProcessDivision ProcessByEnum {
            get {
                // Parsed on each read, so a later change to Process changes the result; e.g. "3"
                // gives Expired, while "5" or "abc" gives ConversionError.
                return GetProcessDivision(Process);
            }
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 訂正区分
        /// </summary>
        [XmlElement("correct")]
        public string Correct {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 訂正区分(開発者用)
        /// </summary>
        public CorrectDivision CorrectByEnum {
            get {
                // Unlike the other codes, a null or blank correct element maps to Deleted rather
                // than ConversionError; see GetCorrectDivision.
                return GetCorrectDivision(Correct);
            }
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 種別
        /// </summary>
        [XmlElement("kind")]
        public string Kind {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 種別(開発者用)
        /// </summary>
        public KindDivision KindByEnum {
            get {
                // "1" gives Individual and "2" gives Corporation; anything else, including null,
                // gives ConversionError.
                return GetKindDivision(Kind);
            }
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 国内事業者/外国事業者区分
        /// </summary>
        [XmlElement("country")]
        public string Country {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 国内事業者/外国事業者区分(開発者用)
        /// </summary>
        public CountryDivision CountryByEnum {
            get {
                // "1" to "3" map to the three business kinds; null, non-numeric or out-of-range
                // text gives ConversionError.
                return GetCountryDivision(Country);
            }
        }


        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 最新履歴
        /// </summary>
        [XmlElement("latest")]
        public string Latest {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 登録年月日
        /// </summary>
        [XmlElement("registrationDate")]
        public string RegistrationDate {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 登録年月日
        /// </summary>
        public IntDate RegistrationDateByIntDate {
            get {
                // IntDate.Empty when the string is missing or not shaped like yyyy-MM-dd;
                // DisplayExpirationDate and IsValid use this as the start of the valid period.
                return GetIntDate(RegistrationDate);
            }
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 更新年月日
        /// </summary>
        [XmlElement("updateDate")]
        public string UpdateDate {
            // Kept only as text; unlike the other dates, no IntDate property is derived from it.
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 取消年月日
        /// </summary>
        [XmlElement("disposalDate")]
        public string DisposalDate {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 取消年月日
        /// </summary>
        public IntDate DisposalDateByIntDate {
            get {
                // Empty when no disposal date was published; whether it is empty picks the branch
                // taken in DisplayExpirationDate and IsValid.
                return GetIntDate(DisposalDate);
            }
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 失効年月日
        /// </summary>
        [XmlElement("expireDate")]
        public string ExpireDate {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 失効年月日
        /// </summary>
        public IntDate ExpireDateByIntDate {
            get {
                // Empty when absent; otherwise it is one of the two candidates, with
                // DisposalDateByIntDate, for the end of the valid period.
                return GetIntDate(ExpireDate);
            }
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 国外事業者等の主たる事務所の所在地
        /// </summary>
        [XmlElement("address")]
        public string Address {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 国外事業者等の主たる事務所の所在地(都道府県コード)
        /// </summary>
        [XmlElement("addressPrefectureCode")]
        public string AddressPrefectureCode {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 国外事業者等の主たる事務所の所在地(市区町村コード)
        /// </summary>
        [XmlElement("addressCityCode")]
        public string AddressCityCode {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 国外事業者等の主たる事務所の所在地(2019年10月1日前の申請の際に申請書に記載された本店又は主たる事務所の所在地)
        /// </summary>
        [XmlElement("addressRequest")]
        public string AddressRequest {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 国外事業者等の主たる事務所の所在地(2019年10月1日前の申請の際に申請書に記載された本店又は主たる事務所の所在地)(都道府県コード)
        /// </summary>
        [XmlElement("addressRequestPrefectureCode")]
        public string AddressRequestPrefectureCode {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 国外事業者等の主たる事務所の所在地(2019年10月1日前の申請の際に申請書に記載された本店又は主たる事務所の所在地)(市区町村コード)
        /// </summary>
        [XmlElement("addressRequestCityCode")]
        public string AddressRequestCityCode {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 氏名又は名称(フリガナ)
        /// </summary>
        [XmlElement("kana")]
        public string Kana {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 氏名又は名称
        /// </summary>
        [XmlElement("name")]
        public string Name {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 主たる事務所の所在地
        /// </summary>
        [XmlElement("addressInside")]
        public string AddressInside {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 主たる事務所の所在地(都道府県コード)
        /// </summary>
        [XmlElement("addressInsidePrefectureCode")]
        public string AddressInsidePrefectureCode {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 主たる事務所の所在地(市区町村コード)
        /// </summary>
        [XmlElement("addressInsideCityCode")]
        public string AddressInsideCityCode {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 人格のない社団等の場合の本店又は主たる事務所の所在地
        /// </summary>
        [XmlElement("tradeName")]
        public string TradeName {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 通称・旧姓
        /// </summary>
        [XmlElement("popularName_previousName")]
        public string PopularName_previousName {
            get;
            set;
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 所在地の表示
        /// </summary>
        internal string DisplayAddress {
            get {
                // Prefers the domestic main office address, then the overseas address, then the
                // address from the earlier application; a whitespace-only value counts as missing
                // and is skipped.
                if (!string.IsNullOrWhiteSpace(AddressInside)) {
                    return AddressInside;
                }
                if (!string.IsNullOrWhiteSpace(Address)) {
                    return Address;
                }
                // Returned as is, so the result can be null or blank when all three fields are
                // unset.
                return AddressRequest;
            }
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPI詳細情報 - 登録期間の表示
        /// </summary>
        internal string DisplayExpirationDate {
            // Text form of the same period that IsValid tests: open-ended from the registration
            // date when neither end date exists, otherwise closed at the day before the end date.
            get {
                // 失効年月日・取消年月日なし
                if (DisposalDateByIntDate.IsEmpty() && ExpireDateByIntDate.IsEmpty()) {
                    // 失効年月日や取消年月日がない場合は、登録年月日のまま。
                    return RegistrationDateByIntDate.ToSeirekiString("yyyy/MM/dd") + "以降有効";
                }
                // 失効年月日のみあり
                if (DisposalDateByIntDate.IsEmpty()) {
                    // 失効年月日の前日を有効期限とする。
                    IntDate EndDate = ExpireDateByIntDate.AddDays(-1);
                    // The printed end date is AddDays(-1) of the expiry date, so the shown range
                    // is inclusive, while IsValid treats the expiry date itself as already
                    // invalid.
                    return RegistrationDateByIntDate.ToSeirekiString("yyyy/MM/dd") + "～" + EndDate.ToSeirekiString("yyyy/MM/dd") + "有効";
                }
                // 取消年月日のみあり
                if (ExpireDateByIntDate.IsEmpty()) {
                    // 取消年月日の前日を有効期限とする。
                    IntDate EndDate = DisposalDateByIntDate.AddDays(-1);
                    // Same shape as the expiry-only case, with the disposal date standing in as
                    // the end.
                    return RegistrationDateByIntDate.ToSeirekiString("yyyy/MM/dd") + "～" + EndDate.ToSeirekiString("yyyy/MM/dd") + "有効";
                }
                // 失効年月日・取消年月日あり、日付が小さい方を採用する。
                {
                    // When both dates exist the earlier one ends the period; when they are equal
                    // the expiry branch is taken, which gives the same day.
                    IntDate EndDate = (ExpireDateByIntDate > DisposalDateByIntDate) ? DisposalDateByIntDate.AddDays(-1) : ExpireDateByIntDate.AddDays(-1);
                    return RegistrationDateByIntDate.ToSeirekiString("yyyy/MM/dd") + "～" + EndDate.ToSeirekiString("yyyy/MM/dd") + "有効";
                }
            }
        }

        /// <summary>
        /// 引数の指定日が有効か否か
        /// </summary>
        /// <param name="baseDate">判定する日付</param>
        public bool IsValid(IntDate baseDate) {
            // 失効年月日・取消年月日なし
            if (DisposalDateByIntDate.IsEmpty() && ExpireDateByIntDate.IsEmpty()) {
                // 失効年月日や取消年月日がない場合は、登録年月日を基準に判定する。
                return RegistrationDateByIntDate <= baseDate;
            }
            // 失効年月日のみあり
            if (DisposalDateByIntDate.IsEmpty()) {
                // 失効年月日の前日までを有効とする。
                return RegistrationDateByIntDate <= baseDate && baseDate < ExpireDateByIntDate;
            }
            // 取消年月日のみあり
            if (ExpireDateByIntDate.IsEmpty()) {
                // 取消年月日の前日までを有効とする。
                return RegistrationDateByIntDate <= baseDate && baseDate < DisposalDateByIntDate;
            }
            // 失効年月日・取消年月日あり
            return RegistrationDateByIntDate <= baseDate && baseDate < ((ExpireDateByIntDate > DisposalDateByIntDate) ? DisposalDateByIntDate : ExpireDateByIntDate);
        }

        /// <summary>
        /// 対象文字列からDateクラスのデータを抜き出します
        /// </summary>
        /// <param name="target">解析対象の文字列</param>
        static TORMETO.BaseFramework.IntDate GetIntDate(string target) {
            // Each part is extracted on its own, and any missing part returns IntDate.Empty
            // instead of throwing, so null, blank and oddly shaped input all read as "no date".
            string year = GetYear(target);
            if (string.IsNullOrWhiteSpace(year)) {
                return TORMETO.BaseFramework.IntDate.Empty;
            }
            string month = GetMonth(target);
            if (string.IsNullOrWhiteSpace(month)) {
                return TORMETO.BaseFramework.IntDate.Empty;
            }
            string day = GetDay(target);
            if (string.IsNullOrWhiteSpace(day)) {
                return TORMETO.BaseFramework.IntDate.Empty;
            }
            int intData;
            // The parts are joined without separators, e.g. "2023-10-01" gives "2023" + "10" +
            // "01" = 20231001, which is then cast to IntDate.
            if (!int.TryParse(year + month + day, out intData)) {
                return TORMETO.BaseFramework.IntDate.Empty;
            }
            else {
                return (TORMETO.BaseFramework.IntDate)intData;
            }
        }

        /// <summary>
        /// 対象文字列から年を抜き出します
        /// </summary>
        /// <param name="target">解析対象の文字列</param>
        /// <returns>年</returns>
        static string GetYear(string target) {
            // Needs four digits and a hyphen at the very start, e.g. "2023-10-01" yields "2023";
            // any leading space or prefix yields an empty string.
            return ExtractStringValue(target, @"^\d\d\d\d-").Replace("-", "");
        }

        /// <summary>
        /// 対象文字列から月を抜き出します
        /// </summary>
        /// <param name="target">解析対象の文字列</param>
        /// <returns>月</returns>
        static string GetMonth(string target) {
            // Matches a two-digit group between hyphens; ExtractStringValue joins every match, so
            // input with several such groups gives more than two digits.
            return ExtractStringValue(target, @"-\d\d-").Replace("-", "");
        }

        /// <summary>
        /// 対象文字列から日を抜き出します
        /// </summary>
        /// <param name="target">解析対象の文字列</param>
        /// <returns>日</returns>
        static string GetDay(string target) {
            // Matches only a hyphen and two digits at the very end, so a trailing time part makes
            // the day, and so the whole date, empty.
            return ExtractStringValue(target, @"-\d\d$").Replace("-", "");
        }

        /// <summary>
        /// 指定文字列から指定した正規表現に合致した文字列を抜き出します
        /// </summary>
        /// <param name="target">解析対象の文字列</param>
        /// <param name="pattern">抜き出す条件となる正規表現</param>
        /// <returns>抜き出した文字列</returns>
        static string ExtractStringValue(string target, string pattern) {
            // Null or whitespace input returns an empty string at once, which every caller treats
            // as a missing part.
            if (string.IsNullOrWhiteSpace(target)) {
                return string.Empty;
            }
            // 年月日
            System.Text.RegularExpressions.Regex regExp = new System.Text.RegularExpressions.Regex(pattern);
            // Stays empty when the pattern finds nothing, so callers get the same result as for
            // blank input.
            string value = string.Empty;
            if (regExp.IsMatch(target)) {
                // Appends every successive match, not just the first, in left-to-right order.
                for (System.Text.RegularExpressions.Match m = regExp.Match(target); m.Success; m = m.NextMatch()) {
                    value += m.Value;
                }
                value.Replace("-", "");
            }
            return value;
        }

        /// <summary>
        /// 更新区分を変換します
        /// </summary>
        /// <param name="process">更新区分</param>
        /// <returns>Enum化した更新区分</returns>
        static ProcessDivision GetProcessDivision(string process) {
            int ret;
            // int.TryParse fails on null, blank or non-numeric text, so all of these become
            // ConversionError.
            if (!int.TryParse(process, out ret)) {
                // 変換エラー
                return ProcessDivision.ConversionError;
            }
            // 変換結果が区分定義に存在するか確認する
            if (!System.Enum.IsDefined(typeof(ProcessDivision), ret)) {
                // 変換エラー
                return ProcessDivision.ConversionError;
            }
            // Reached only for values declared in ProcessDivision, e.g. "99" gives Deleted; "0" or
            // "5" were already turned away by IsDefined.
            return (ProcessDivision)ret;
        }

        /// <summary>
        /// 訂正区分を変換します
        /// </summary>
        /// <param name="correct">訂正区分</param>
        /// <returns>Enum化した訂正区分</returns>
        static CorrectDivision GetCorrectDivision(string correct) {
            // Checked before parsing, so a missing correct value reads as Deleted, while
            // non-numeric text still becomes ConversionError below.
            if (string.IsNullOrWhiteSpace(correct)) {
                return CorrectDivision.Deleted;
            }
            int ret;
            if (!int.TryParse(correct, out ret)) {
                // 変換エラー
                return CorrectDivision.ConversionError;
            }
            // 変換結果が区分定義に存在するか確認する
            if (!System.Enum.IsDefined(typeof(CorrectDivision), ret)) {
                // 変換エラー
                return CorrectDivision.ConversionError;
            }
            else {
                // "0" gives ExceptCorrection and "1" gives Correction.
                return (CorrectDivision)ret;
            }
        }

        /// <summary>
        /// 種別を変換します
        /// </summary>
        /// <param name="kind">種別</param>
        /// <returns>Enum化した種別</returns>
        static KindDivision GetKindDivision(string kind) {
            int ret;
            // Same parse-then-IsDefined scheme as GetProcessDivision, with its own enum's
            // ConversionError as the fallback.
            if (!int.TryParse(kind, out ret)) {
                // 変換エラー
                return KindDivision.ConversionError;
            }
            // 変換結果が区分定義に存在するか確認する
            if (!System.Enum.IsDefined(typeof(KindDivision), ret)) {
                // 変換エラー
                return KindDivision.ConversionError;
            }
            return (KindDivision)ret;
        }

        /// <summary>
        /// 国内事業者/外国事業者区分を変換します
        /// </summary>
        /// <param name="country">国内事業者/外国事業者区分</param>
        /// <returns>Enum化した国内事業者/外国事業者区分</returns>
        static CountryDivision GetCountryDivision(string country) {
            int ret;
            if (!int.TryParse(country, out ret)) {
                // 変換エラー
                return CountryDivision.ConversionError;
            }
            // 変換結果が区分定義に存在するか確認する
            if (!System.Enum.IsDefined(typeof(CountryDivision), ret)) {
                // 変換エラー
                return CountryDivision.ConversionError;
            }
            // "3" gives ExceptRegisteredForeignBusinesses; "4" is undefined and was already turned
            // into ConversionError.
            return (CountryDivision)ret;
        }
    }

    /// <summary>
    /// 適格請求書発行事業者公表システムAPIが返してくる配下のリストXMLをデシリアライズするクラスです。
    /// </summary>
    [System.Serializable]
    [XmlRoot("announcements")]
    public class Announcements
    {
        /// <summary>
        /// 最新更新日
        /// </summary>
        [XmlElement("lastUpdateDate")]
        public string LastUpdateDate
        {
            // Kept as text; no date conversion is applied to this header field.
            get;
            set;
        }

        /// <summary>
        /// 検索件数
        /// </summary>
        [XmlElement("count")]
        public int Count
        {
            // The count as reported in the response; nothing here checks it against the number of
            // entries in AnnouncementList.
            get;
            set;
        }

        /// <summary>
        /// 分割データ指定番号
        /// </summary>
        [XmlElement("divideNumber")]
        public int DivideNumber
        {
            // Index of this divided chunk, read together with DivideSize, which gives the total
            // number of chunks.
            get;
            set;
        }

        /// <summary>
        /// 総分割データ数
        /// </summary>
        [XmlElement("divideSize")]
        public int DivideSize
        {
            get;
            set;
        }

        /// <summary>
        ///  公表された登録番号の詳細が格納されたリスト
        /// </summary>
        [XmlElement("announcement")]
        public List<Announcement> AnnouncementList
        {
            // XmlElement on a list binds the repeated announcement elements directly under the
            // root, with no wrapping element.
            get;
            set;
        }
    }

}
