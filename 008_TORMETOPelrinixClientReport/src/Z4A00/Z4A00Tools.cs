/*
 * Static tests decide whether the sales and purchase header fields print on a given row of the
 * Z4A00 checklist, and whether any column follows the product code. The two header tests mirror
 * each other with HacchuUriage and UriageBunsek swapped. For sales fields, HacchuUriage rows with
 * detail output show them on every non-purchase detail row, while UriageBunsek rows show them only
 * on the first detail. The tests read only the row and condition passed in and keep no state.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.Z4A00
{
    internal static class Z4A00Tools
    {
        /// <summary>
        /// 売上の項目情報を出力するか
        /// </summary>
        public static bool IsShowUriageHeaderKomoku(BEZ4A00 row, BEZ4A00Condition condition)
        {
            // 売上仕入の場合売上
            // 明細を出力しているが、すべて仕入の明細の場合は出力しない
            if (row.SyoriKubun == DojiHeaderSyoriType.HacchuUriage && condition.IsOutputDetail)
            {
                // Under HacchuUriage with details output, the sales fields are hidden on purchase
                // detail rows and shown on any other kind; e.g. UriageShireKubun Shire returns
                // false, Uriage returns true.
                if (row.UriageShireKubun == DojiDetailSyoriType.Shire)
                {
                    return false;
                }
                return true;
            }
            // 売上分析の場合売上
            // 先頭行は出力する
            if (row.SyoriKubun == DojiHeaderSyoriType.UriageBunsek && row.IsFirstMeisai)
            {
                // UriageBunsek rows show the sales fields only on the first detail, whether or not
                // details are output.
                return true;
            }
            // HacchuUriage without detail output also ends here, as does any other SyoriKubun, so
            // the sales fields are hidden.
            return false;
        }
        /// <summary>
        /// 仕入の項目情報を出力するか
        /// </summary>
        public static bool IsShowShireHeaderKomoku(BEZ4A00 row, BEZ4A00Condition condition)
        {
            // 売上分析の場合仕入
            // 明細を出力しているが、すべて売上の明細の場合は出力しない
            if (row.SyoriKubun == DojiHeaderSyoriType.UriageBunsek && condition.IsOutputDetail)
            {
                // Mirror of the sales test: under UriageBunsek with details output, purchase
                // fields are hidden on sales detail rows and shown on any other kind.
                if (row.UriageShireKubun == DojiDetailSyoriType.Uriage)
                {
                    return false;
                }
                return true;
            }
            // 売上仕入の場合仕入
            // 先頭行は出力する
            if (row.SyoriKubun == DojiHeaderSyoriType.HacchuUriage && row.IsFirstMeisai)
            {
                // HacchuUriage rows show the purchase fields only on the first detail, whatever
                // the detail setting.
                return true;
            }
            // UriageBunsek without detail output, or any other SyoriKubun, hides the purchase
            // fields.
            return false;
        }

        /// <summary>
        /// 商品情報の後に列情報が存在するか
        /// </summary>
        public static bool IsHaveColumnAfterSyohinCode(BEZ4A00Condition condition)
        {
            // 「10番目の「項目リスト」の以降に列が存在しないなら出力しない」をするためにはすべての項目を見る必要がある
            if (condition.IsOutputDetail)
            {
                // One enabled column is enough, so each check returns at its first hit; the order
                // follows the layout and does not change the result.
                if (condition.IsSyohinMei || condition.IsKikakuKataban || condition.IsColor || condition.IsSize)
                {
                    return true;
                }
                // The warehouse column counts only when stock control is not Off; IsSokoCode set
                // with ZaikoKanri Off falls through to the next check.
                if (condition.IsSokoCode && condition.SysInfo.ZaikoKanri != RevOnOffType.Off)
                {
                    return true;
                }
                if (condition.IsUriageTaniKubun)
                {
                    return true;
                }
                // Lot number and expiry columns, for sales here and for purchases below, count
                // only when LotOption is On, so a set flag with the option off adds no column.
                if (condition.IsUriageLotNo && condition.SysInfo.LotOption == OnOffType.On)
                {
                    return true;
                }
                if (condition.IsUriageLotYukoKigen && condition.SysInfo.LotOption == OnOffType.On)
                {
                    return true;
                }
                // These columns have no system-option gate: a single set flag, such as
                // IsUriageKingaku alone, makes the method return true.
                if (condition.IsUriageIrisu
                    || condition.IsUriageHakosu
                    || condition.IsUriageSuryo
                    || condition.IsUriageTani
                    || condition.IsUriageTaniKubun1SuryoTani
                    || condition.IsUriageTanka
                    || condition.IsUriageKingaku
                    || condition.IsGenTanka
                    || condition.IsGenka
                    || condition.IsArarieki
                    || condition.IsRiekiritsu
                    || condition.IsBaiTanka
                    || condition.IsBaikaKingaku
                    || condition.IsShireTaniKubun)
                {
                    return true;
                }
                if (condition.IsShireLotNo && condition.SysInfo.LotOption == OnOffType.On)
                {
                    return true;
                }
                if (condition.IsShireLotYukoKigen && condition.SysInfo.LotOption == OnOffType.On)
                {
                    return true;
                }
                if (condition.IsShireIrisu
                    || condition.IsShireHakosu
                    || condition.IsShireSuryo
                    || condition.IsShireTani
                    || condition.IsShireTaniKubun1SuryoTani
                    || condition.IsShireTanka
                    || condition.IsShireKingaku
                    || condition.IsSyohinKomoku1
                    || condition.IsSyohinKomoku2
                    || condition.IsSyohinKomoku3
                    || condition.IsUriageKomoku1
                    || condition.IsUriageKomoku2
                    || condition.IsUriageKomoku3
                    || condition.IsShireKomoku1
                    || condition.IsShireKomoku2
                    || condition.IsShireKomoku3
                    || condition.IsUriageBiko
                    || condition.IsShireBiko)
                {
                    return true;
                }
            }
            // Reached when details are not output, or when every flag is off or is set only behind
            // a system option that is switched off; e.g. only IsUriageLotNo set with LotOption Off
            // gives false.
            return false;
        }
    }
}
