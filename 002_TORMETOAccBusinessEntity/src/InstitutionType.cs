/*
 * Facility type codes 0 to 9, each with a text attribute for display, where None, 0, means no
 * facility chosen; the values run without gaps, so a range check of 0–9 covers every defined
 * value.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 施設種別
    /// </summary>
    public enum InstitutionType
    {
        /// <summary>	指定なし</summary>
        [EnumFieldTextAttribute("指定なし")]
        None = 0,
        /// <summary>	特別養護老人ホーム</summary>
        [EnumFieldTextAttribute("特別養護老人ホーム")]
        OldPersonsHome = 1,
        /// <summary>	ケアハウス</summary>
        [EnumFieldTextAttribute("ケアハウス")]
        CareHouse = 2,
        /// <summary>	保育所</summary>
        [EnumFieldTextAttribute("保育所")]
        NorserySchool = 3,
        /// <summary>	病院</summary>
        [EnumFieldTextAttribute("病院")]
        Hospital = 4,
        /// <summary>	介護老人保健施設</summary>
        [EnumFieldTextAttribute("介護老人保健施設")]
        GeriatricHealthService = 5,
        /// <summary>	社会福祉法人</summary>
        [EnumFieldTextAttribute("社会福祉法人")]
        SocialWelfareService = 6,
        /// <summary>	障がい福祉サービス</summary>
        [EnumFieldTextAttribute("障がい福祉サービス")]
        HandicapWelfareService = 7,
        /// <summary>	認知症対応型共同生活介護</summary>
        [EnumFieldTextAttribute("認知症対応型共同生活介護")]
        RecognitionShouNursing = 8,
        /// <summary>	小規模多機能型居宅介護</summary>
        [EnumFieldTextAttribute("小規模多機能型居宅介護")]
        SmallHomeNursing = 9,
        /// <summary>
        /// Unspecified is an alias of None, not an eleventh value: it holds 0, so comparing with
        /// either name gives the same result, and Enum.ToString on 0 may return either name.
        /// </summary>
        Unspecified = None,
    }
}
