/*
 * Fixes the numeric values and names that the accounting business entities store, compare and
 * show. The enums cover related-account kinds, column positions for import settings, reserve and
 * reverse-journal options, slip and request states, search and selection kinds, sort flags, stamp,
 * input and tax modes. SymbolName holds string constants, each five letters starting with BC or
 * BP; as consts their text is compiled into every caller. Nothing here runs logic. Many members
 * carry EnumFieldText from TORMETO.BaseFramework as display text, and many enums add aliases that
 * share another member's value, so a value turned back into text may show either name. Members
 * with no explicit value count up from the member before them, so adding or moving a member
 * changes every implicit value after it.
 */
using System;
using System.Data.Common;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>関連科目種別</summary>
    public enum RelationalKmkType
    {
        /// <summary>資金収支借方科目</summary>
        [EnumFieldText("資金収支借方科目")]
        DrShikinKmk,
        /// <summary>資金収支貸方科目</summary>
        [EnumFieldText("資金収支貸方科目")]
        CrShikinKmk,
        /// <summary>キャッシュ・フロー (直接法) 借方科目</summary>
        [EnumFieldText("キャッシュ・フロー (直接法) 借方科目")]
        DrCfDirectKmk,
        /// <summary>キャッシュ・フロー (直接法) 貸方科目</summary>
        [EnumFieldText("キャッシュ・フロー (直接法) 貸方科目")]
        CrCfDirectKmk,
        /// <summary>キャッシュ・フロー (間接法) 借方科目</summary>
        [EnumFieldText("キャッシュ・フロー (間接法) 借方科目")]
        DrCfIndirectKmk,
        /// <summary>キャッシュ・フロー (間接法) 貸方科目</summary>
        [EnumFieldText("キャッシュ・フロー (間接法) 貸方科目")]
        CrCfIndirectKmk,
        /// <summary>キャッシュ・フロー (間接法) 調整科目</summary>
        [EnumFieldText("キャッシュ・フロー (間接法) 調整科目")]
        CfAdjustmentKmk,
        /// <summary>控除対象科目</summary>
        [EnumFieldText("控除対象科目")]
        ConnectionKmk,
        /// <summary>正味財産科目</summary>
        [EnumFieldText("正味財産科目")]
        Shomi,

        /// <summary>基金科目</summary>
        [EnumFieldText("基金科目")]
        Kikin,

        /// <summary>代替基金科目</summary>
        [EnumFieldText("代替基金科目")]
        SubKikin,

    }

    /// <summary>事業区分設定 項目インデックス</summary>
    public enum RemReceivePatternItemIndex
    {
        /// <summary>事業区分コード</summary>
        Code,
        /// <summary>事業区分正式名称</summary>
        Name,
        /// <summary>フリガナ</summary>
        Kana,
        /// <summary>表示モード</summary>
        DisplayMode,
        /// <summary>借方科目コード</summary>
        DrKmkCode,
        /// <summary>借方科目名称</summary>
        DrKmkName,
        /// <summary>貸方科目コード</summary>
        CrKmkCode,
        /// <summary>貸方科目名称</summary>
        CrKmkName,
        /// <summary>借方科目補助コード</summary>
        DrHojoCode,
        /// <summary>借方科目補助名称</summary>
        DrHojoName,
        /// <summary>貸方科目補助コード</summary>
        CrHojoCode,
        /// <summary>貸方科目補助名称</summary>
        CrHojoName,
        /// <summary>借方科目内訳コード</summary>
        DrShoCode,
        /// <summary>借方科目内訳名称</summary>
        DrShoName,
        /// <summary>貸方科目内訳コード</summary>
        CrShoCode,
        /// <summary>貸方科目内訳名称</summary>
        CrShoName,
    }

    /// <summary>摘要グループ種別</summary>
    public enum RemType
    {
        /// <summary>And</summary>
        And = 0,
        /// <summary>Or</summary>
        Or = 1,
        /// <summary>
        /// Alias of And with value 0. RemType has no EnumFieldText, so both names are the same
        /// value to any comparison, Enum.Parse accepts "And" or "AND" with the same result, and
        /// formatting a 0 may give either name.
        /// </summary>
        AND = And,
    }

    /// <summary>摘要出力型</summary>
    public enum RemarkOutput
    {
        /// <summary>出力しない</summary>
        [EnumFieldText("0:出力しない")]
        None = 0,
        /// <summary>出力する(１列幅)</summary>
        [EnumFieldText("1:出力する(１列幅)")]
        OneColumn = 1,
        /// <summary>出力する(２列幅)</summary>
        [EnumFieldText("2:出力する(２列幅)")]
        TwoColumns = 2,
    }

    /// <summary>レポート項目</summary>
    public enum ReportItem
    {
        /// <summary>指定なし</summary>
        None = 0,
        #region 社福
        /// <summary>基本財産の増減の内容及び金額(財務注記)</summary>
        社福_財務注記_基本財産の増減の内容及び金額_項目指定なし = 1,
        /// <summary>満期保有目的の債券の内訳並びに帳簿価額、時価及び評価損益(財務注記)</summary>
        社福_財務注記_満期保有目的の債券の内訳並びに帳簿価額_時価及び評価損益_項目指定なし = 2,
        /// <summary>基本財産及びその他の固定資産有形無形固定資産の明細書(附属明細書)</summary>
        社福_附属_基本財産及びその他の固定資産_有形無形固定資産の明細書_基本財産 = 10,
        /// <summary>基本財産及びその他の固定資産有形無形固定資産の明細書：その他の固定資産(附属明細書)</summary>
        社福_附属_基本財産及びその他の固定資産_有形無形固定資産の明細書_その他の固定資産_有形固定資産 = 11,
        /// <summary>基本財産及びその他の固定資産有形無形固定資産の明細書(附属明細書)</summary>
        社福_附属_基本財産及びその他の固定資産_有形無形固定資産の明細書_その他の固定資産_無形固定資産 = 12,
        /// <summary>引当金明細書(附属明細書)</summary>
        社福_附属_引当金明細書_項目指定なし = 13,
        /// <summary>寄附金収益明細書</summary>
        社福_附属_寄附金収益明細書_経常 = 14,
        /// <summary>寄附金収益明細書</summary>
        社福_附属_寄附金収益明細書_運営 = 15,
        /// <summary>寄附金収益明細書</summary>
        社福_附属_寄附金収益明細書_施設 = 16,
        /// <summary>寄附金収益明細書</summary>
        社福_附属_寄附金収益明細書_償還 = 17,
        /// <summary>寄附金収益明細書</summary>
        社福_附属_寄附金収益明細書_固定 = 18,
        /// <summary>補助金事業等収益明細書</summary>
        社福_附属_補助金事業等収益明細書_介護事業 = 19,
        /// <summary>補助金事業等収益明細書</summary>
        社福_附属_補助金事業等収益明細書_老人事業 = 20,
        /// <summary>補助金事業等収益明細書</summary>
        社福_附属_補助金事業等収益明細書_児童事業 = 21,
        /// <summary>補助金事業等収益明細書</summary>
        社福_附属_補助金事業等収益明細書_保育事業 = 22,
        /// <summary>補助金事業等収益明細書</summary>
        社福_附属_補助金事業等収益明細書_障害事業 = 23,
        /// <summary>補助金事業等収益明細書</summary>
        社福_附属_補助金事業等収益明細書_生活保護事業 = 24,
        /// <summary>補助金事業等収益明細書</summary>
        社福_附属_補助金事業等収益明細書_医療事業 = 25,
        /// <summary>補助金事業等収益明細書</summary>
        社福_附属_補助金事業等収益明細書_他事業 = 26,
        /// <summary>補助金事業等収益明細書：利息</summary>
        社福_附属_補助金事業等収益明細書_利息 = 27,
        /// <summary>補助金事業等収益明細書：施設</summary>
        社福_附属_補助金事業等収益明細書_施設 = 28,
        /// <summary>補助金事業等収益明細書：償還</summary>
        社福_附属_補助金事業等収益明細書_償還 = 29,
        /// <summary>事業区分間及び拠点区分間繰入金明細書</summary>
        社福_附属_事業区分間及び拠点区分間繰入金明細書_事業区分間繰入金明細書 = 30,
        /// <summary>事業区分間及び拠点区分間繰入金明細書</summary>
        社福_附属_事業区分間及び拠点区分間繰入金明細書_拠点区分間繰入金明細書 = 31,
        /// <summary>事業区分間及び拠点区分間貸付金(借入金)残高明細書</summary>
        社福_附属_事業区分間及び拠点区分間貸付金_借入金_残高明細書_事業区分間貸付金_短期 = 32,
        /// <summary>事業区分間及び拠点区分間貸付金(借入金)残高明細書</summary>
        社福_附属_事業区分間及び拠点区分間貸付金_借入金_残高明細書_事業区分間貸付金_長期 = 33,
        /// <summary>事業区分間及び拠点区分間貸付金(借入金)残高明細書</summary>
        社福_附属_事業区分間及び拠点区分間貸付金_借入金_残高明細書_拠点区分間貸付金_短期 = 34,
        /// <summary>基本金明細書：第一号基本金：前年度末残高</summary>
        社福_附属_基本金明細書_第一号基本金_前年度末残高 = 48,
        /// <summary>事業区分間及び拠点区分間貸付金(借入金)残高明細書</summary>
        社福_附属_事業区分間及び拠点区分間貸付金_借入金_残高明細書_拠点区分間貸付金_長期 = 35,
        /// <summary>基本金明細書：第一号基本金：組入額</summary>
        社福_附属_基本金明細書_第一号基本金_組入額 = 36,
        /// <summary>基本金明細書：第一号基本金：取崩額</summary>
        社福_附属_基本金明細書_第一号基本金_取崩額 = 37,
        /// <summary>基本金明細書：第二号基本金：前年度末残高</summary>
        社福_附属_基本金明細書_第二号基本金_前年度末残高 = 49,
        /// <summary>基本金明細書：第二号基本金：組入額</summary>
        社福_附属_基本金明細書_第二号基本金_組入額 = 38,
        /// <summary>基本金明細書：第二号基本金：取崩額</summary>
        社福_附属_基本金明細書_第二号基本金_取崩額 = 39,
        /// <summary>基本金明細書：第三号基本金：前年度末残高</summary>
        社福_附属_基本金明細書_第三号基本金_前年度末残高 = 50,
        /// <summary>基本金明細書：第三号基本金：組入額</summary>
        社福_附属_基本金明細書_第三号基本金_組入額 = 40,
        /// <summary>基本金明細書：第三号基本金：取崩額</summary>
        社福_附属_基本金明細書_第三号基本金_取崩額 = 41,
        /// <summary>国庫補助金等特別積立金明細書：当期積立額</summary>
        社福_附属_国庫補助金等特別積立金明細書_当期積立額 = 42,
        /// <summary>国庫補助金等特別積立金明細書：当期取崩額</summary>
        社福_附属_国庫補助金等特別積立金明細書_当期取崩額 = 43,
        /// <summary>国庫補助金等特別積立金明細書：当期取崩額：サービス活動費用の控除項目</summary>
        社福_附属_国庫補助金等特別積立金明細書_当期取崩額_サービス活動費用の控除項目 = 51,
        /// <summary>国庫補助金等特別積立金明細書：当期取崩額：特別費用の控除項目</summary>
        社福_附属_国庫補助金等特別積立金明細書_当期取崩額_特別費用の控除項目 = 52,
        /// <summary>積立金・積立資産明細書：積立金</summary>
        社福_附属_積立金_積立資産明細書_積立金 = 44,
        /// <summary>積立金・積立資産明細書：積立資産</summary>
        社福_附属_積立金_積立資産明細書_積立資産 = 45,
        /// <summary>サービス区分間繰入金明細書</summary>
        社福_附属_サービス区分間繰入金明細書_項目指定なし = 46,
        /// <summary>サービス区分間貸付金(借入金)残高明細書</summary>
        社福_附属_サービス区分間貸付金_借入金_残高明細書_項目指定なし = 47,
        #endregion

        #region 公益_H20
        /// <summary>基本財産及び特定資産の増減額及びその残高：基本財産</summary>
        公益H20_財務注記_基本財産及び特定資産の増減額及びその残高_基本財産 = 100,
        /// <summary>基本財産及び特定資産の増減額及びその残高：特定資産</summary>
        公益H20_財務注記_基本財産及び特定資産の増減額及びその残高_特定資産 = 101,
        /// <summary>基本財産及び特定資産の財源等の内訳：基本財産</summary>
        公益H20_財務注記_基本財産及び特定資産の財源等の内訳_基本財産 = 102,
        /// <summary>基本財産及び特定資産の財源等の内訳：特定資産</summary>
        公益H20_財務注記_基本財産及び特定資産の財源等の内訳_特定資産 = 103,
        /// <summary>満期保有目的の債券の内訳並びに帳簿価額、時価及び評価損益(財務注記)</summary>
        公益H20_財務注記_満期保有目的の債券の内訳並びに帳簿価額_時価及び評価損益_項目指定なし = 104,

        /// <summary>次期繰越収支差額に含まれる資産及び負債の内訳(収支計算書)：資産</summary>
        公益H20_収支注記_次期繰越収支差額に含まれる資産及び負債の内訳_資産 = 150,
        /// <summary>次期繰越収支差額に含まれる資産及び負債の内訳(収支計算書)：負債</summary>
        公益H20_収支注記_次期繰越収支差額に含まれる資産及び負債の内訳_負債 = 151,

        /// <summary>附属明細書：基本財産及び特定資産の明細：基本財産</summary>
        公益H20_附属_基本財産及び特定資産の明細_基本財産 = 200,
        /// <summary>附属明細書：基本財産及び特定資産の明細：特定資産</summary>
        公益H20_附属_基本財産及び特定資産の明細_特定資産 = 201,
        /// <summary>附属明細書：引当金の明細</summary>
        公益H20_附属_引当金の明細_項目指定なし = 202,
        #endregion

        #region 公益_S62
        /// <summary>財産目録等財務諸表に対する注記附属明細書：基本財産の増減額及びその残高</summary>
        公益S62_財務注記_基本財産の増減額及びその残高_項目指定なし = 250,

        /// <summary>次期繰越収支差額に含まれる資産及び負債の内訳(財務注記)：資産</summary>
        公益S62_財務注記_次期繰越収支差額に含まれる資産及び負債の内訳_資産 = 251,
        /// <summary>次期繰越収支差額に含まれる資産及び負債の内訳(財務注記)：負債</summary>
        公益S62_財務注記_次期繰越収支差額に含まれる資産及び負債の内訳_負債 = 252,
        #endregion

        #region 社福_経営分析表
        /// <summary>経営分析表：(２)施設介護料</summary>
        社福_経営分析表_介護保険関係収益_施設介護 = 500,
        /// <summary>経営分析表：(３)その他事業収益</summary>
        社福_経営分析表_利用者等利用料収益 = 501,
        /// <summary>経営分析表：(３)補助金、その他事業収益</summary>
        社福_経営分析表_その他の事業収益 = 502,
        /// <summary>経営分析表：補助金収益、寄附金収益</summary>
        社福_経営分析表_経常経費寄附金収益 = 503,
        /// <summary>経営分析表：人件費総額</summary>
        社福_経営分析表_人件費 = 504,
        /// <summary>経営分析表：消費的支出</summary>
        社福_経営分析表_経費_事業費 = 505,
        /// <summary>経営分析表：医療材料費</summary>
        社福_経営分析表_医療材料費 = 506,
        /// <summary>経営分析表：給食材料費</summary>
        社福_経営分析表_経費_給食材料費 = 507,
        /// <summary>経営分析表：消費的支出・事務費</summary>
        社福_経営分析表_経費_事務費 = 508,
        /// <summary>経営分析表：減価償却費当年度増減額</summary>
        社福_経営分析表_減価償却費 = 509,
        /// <summary>経営分析表：国庫補助金等特別積立金取崩額</summary>
        社福_経営分析表_国庫補助金等特別積立金取崩額 = 510,
        /// <summary>経営分析表：徴収不能額</summary>
        社福_経営分析表_徴収不能額 = 511,
        /// <summary>経営分析表：その他の費用</summary>
        社福_経営分析表_その他の費用 = 512,
        /// <summary>経営分析表：支払利息</summary>
        社福_経営分析表_支払利息 = 513,
        /// <summary>経営分析表：運営費収益</summary>
        社福_経営分析表_運営費収益 = 514,
        /// <summary>経営分析表：私的契約利用料収益</summary>
        社福_経営分析表_私的契約利用料収益 = 515,
        /// <summary>経営分析表：経常経費補助金収益</summary>
        社福_経営分析表_経常経費補助金収益 = 516,
        /// <summary>経営分析表：(５)入院収益</summary>
        社福_経営分析表_入院収益 = 517,
        /// <summary>経営分析表：（５）入院収益(室料差額)</summary>
        社福_経営分析表_入院収益_室料差額 = 518,
        /// <summary>経営分析表：(６)外来収益</summary>
        社福_経営分析表_外来収益 = 519,
        /// <summary>経営分析表：経費_医療材料費（薬品費）</summary>
        社福_経営分析表_変動経費 = 520,
        /// <summary>経営分析表：介護報酬収益・介護料収益</summary>
        社福_経営分析表_介護料収益 = 521,
        /// <summary>経営分析表：室料差額・居住費収益</summary>
        社福_経営分析表_室料差額 = 522,
        /// <summary>経営分析表：・利用料収益</summary>
        社福_経営分析表_利用料収益 = 523,
        /// <summary>経営分析表：(３)介護給付費等収益</summary>
        社福_経営分析表_障害福祉サービス等事業収益 = 524,
        /// <summary>経営分析表：介護保険関係収益_在宅介護</summary>
        社福_経営分析表_介護保険関係収益_在宅介護 = 525,
        #endregion

        #region 社福_現況報告書
        /// <summary>介護報酬等の公費_事業活動収入</summary>
        社福_現況報告書_介護報酬等の公費_事業活動収入 = 600,
        /// <summary>利用者負担金_事業活動収入</summary>
        社福_現況報告書_利用者負担金_事業活動収入 = 601,
        /// <summary>人件費支出_事業活動支出</summary>
        社福_現況報告書_人件費支出_事業活動支出 = 602,
        /// <summary>事業費支出_事業活動支出</summary>
        社福_現況報告書_事業費支出_事業活動支出 = 603,
        /// <summary>利用者負担軽減額_事業活動支出</summary>
        社福_現況報告書_利用者負担軽減額_事業活動支出 = 604,
        /// <summary>施設整備補助金等の公費_施設整備等収入</summary>
        社福_現況報告書_施設整備補助金等の公費_施設整備等収入 = 605,
        /// <summary>減価償却費_サービス活動費用</summary>
        社福_現況報告書_減価償却費_サービス活動費用 = 606,
        /// <summary>国庫補助金等特別積立金取崩額_サービス活動費用</summary>
        社福_現況報告書_国庫補助金等特別積立金取崩額_サービス活動費用 = 607,
        /// <summary>減価償却累計額：貸借対照表</summary>
        社福_現況報告書_減価償却累計額_貸借対照表 = 608,
        /// <summary>事業運営に係る公費</summary>
        社福_現況報告書_事業運営に係る公費 = 609,
        /// <summary>施_設備に係る公費</summary>
        社福_現況報告書_施設_設備に係る公費 = 610,
        /// <summary>国庫補助金等特別積立金取崩累計額</summary>
        社福_現況報告書_国庫補助金等特別積立金取崩累計額 = 611,
        #endregion

        #region 社福_合計残高試算表
        /// <summary>居宅介護料収益、介護報酬収益</summary>
        社福_合計残高試算表_居宅介護料収益_介護報酬収益 = 701,
        /// <summary>居宅介護料収益、利用者負担金収益</summary>
        社福_合計残高試算表_居宅介護料収益_利用者負担金収益 = 702,
        /// <summary>地域密着型介護料収益、介護報酬収益</summary>
        社福_合計残高試算表_地域密着型介護料収益_介護報酬収益 = 703,
        /// <summary>地域密着型介護料収益、利用者負担金収益</summary>
        社福_合計残高試算表_地域密着型介護料収益_利用者負担金収益 = 704,
        /// <summary>居宅介護料収入、介護報酬収入</summary>
        社福_合計残高試算表_居宅介護料収入_介護報酬収入 = 705,
        /// <summary>居宅介護料収入、利用者負担金収入</summary>
        社福_合計残高試算表_居宅介護料収入_利用者負担金収入 = 706,
        /// <summary>地域密着型介護料収入、介護報酬収入</summary>
        社福_合計残高試算表_地域密着型介護料収入_介護報酬収入 = 707,
        /// <summary>地域密着型介護料収入、利用者負担金収入</summary>
        社福_合計残高試算表_地域密着型介護料収入_利用者負担金収入 = 708,
        #endregion

        #region 社福_決算書
        /// <summary>居宅介護料収益、介護報酬収益</summary>
        社福_決算書_居宅介護料収益_介護報酬収益 = 801,
        /// <summary>居宅介護料収益、利用者負担金収益</summary>
        社福_決算書_居宅介護料収益_利用者負担金収益 = 802,
        /// <summary>地域密着型介護料収益、介護報酬収益</summary>
        社福_決算書_地域密着型介護料収益_介護報酬収益 = 803,
        /// <summary>地域密着型介護料収益、利用者負担金収益</summary>
        社福_決算書_地域密着型介護料収益_利用者負担金収益 = 804,
        /// <summary>居宅介護料収入、介護報酬収入</summary>
        社福_決算書_居宅介護料収入_介護報酬収入 = 805,
        /// <summary>居宅介護料収入、利用者負担金収入</summary>
        社福_決算書_居宅介護料収入_利用者負担金収入 = 806,
        /// <summary>地域密着型介護料収入、介護報酬収入</summary>
        社福_決算書_地域密着型介護料収入_介護報酬収入 = 807,
        /// <summary>地域密着型介護料収入、利用者負担金収入</summary>
        社福_決算書_地域密着型介護料収入_利用者負担金収入 = 808,
        #endregion

        /// <summary>定期提出書類様式</summary>
        公益H20_定期提出書類 = 900,
    }

    /// <summary>依頼状態</summary>
    public enum RequestState
    {
        /// <summary>変更可能</summary>
        Modifiable = 0,

        /// <summary>ロック</summary>
        Locked,

        /// <summary>転送済み</summary>
        Transferred,

        /// <summary>変更権限なし</summary>
        NoAlterRight,

        /// <summary>他のプログラムで使用されています</summary>
        LockedMasterInput,

        /// <summary>参照を試みた他プログラム</summary>
        LockedMasterRef,
    }

    /// <summary>予約伝票種別</summary>
    public enum ReserveJournalType
    {
        /// <summary>指定なし</summary>
        None = 0,
        /// <summary>毎月予約伝票</summary>
        [EnumFieldText("毎月予約")] Monthly,
        /// <summary>毎週予約伝票</summary>
        [EnumFieldText("毎週予約")] Weekly,
        /// <summary>毎日予約伝票</summary>
        [EnumFieldText("毎日予約")] Daily,
        /// <summary>一回予約伝票</summary>
        [EnumFieldText("一回予約")] Once,
        // 他の版の名前
        Pick = Once, Normal = None, Init = None, 未指定 = None, MonthlyReserve = Monthly, WeeklyReserve = Weekly, DailyReserve = Daily, OneTimeReserve = Once,
        // 別の版の名前（A210）
        Standard = None,
        /// <summary>
        /// Explicit 5. None is 0 and Monthly to Once take 1 to 4 implicitly, and every name between
        /// Once and here is an alias, so 5 is the first value no other member holds. Unlike Monthly
        /// to Once it has no EnumFieldText.
        /// </summary>
        Deffered = 5,
        /// <summary>
        /// Explicit 6, one above Deffered. Because the value is written out, adding or moving alias
        /// lines above it leaves it unchanged. Like Deffered it has no EnumFieldText.
        /// </summary>
        出納帳 = 6,
    }

    /// <summary>予約科目補助</summary>
    public enum ReserveKmkHojoType
    {
        /// <summary>指定なし(検索条件の既定値)</summary>
        None = -1,
        /// <summary>
        /// Implicit 0, one above None (-1). BaseForAccount below is defined from this name, so
        /// renumbering or moving this member moves that alias with it.
        /// </summary>
        GeneralLedger,//総勘定元帳(科目名称)
        /// <summary>
        /// Implicit 1, aliased by BaseForSupplement. BaseForReturn (2) and All (3) are explicit, so
        /// the four non-negative values stay apart from None (-1), the search default.
        /// </summary>
        SubsidiaryLedger,//補助元帳(補助名称)
        /// <summary>予約科目：勘定科目の原資科目（総勘定元帳と同じ値 0）</summary>
        BaseForAccount = GeneralLedger,
        /// <summary>予約補助：補助科目の原資補助（補助元帳と同じ値 1）</summary>
        BaseForSupplement = SubsidiaryLedger,
        /// <summary>予約科目：戻しの原資科目（科目 ID で持ちます）</summary>
        BaseForReturn = 2,
        /// <summary>予約科目：全体（科目 ID で持ちます）</summary>
        All = 3,
    }

    /// <summary>予約等の受入設定 項目インデックス</summary>
    public enum ReserveReceivePatternItemIndex
    {
        /// <summary>予約コード</summary>
        Code,
        /// <summary>予約名称</summary>
        Name,
        /// <summary>フリガナ</summary>
        Kana,

        /// <summary>
        /// Index 3. Every member of this enum is implicit and sequential from Code = 0, so a value
        /// is the member's position in the list. MgrCode and MgrName take 3 and 4, which puts Type
        /// at 5 and ReserveDate at 10.
        /// </summary>
        MgrCode,
        /// <summary>
        /// Index 4. Removing this pair would lower every later index by two, so any stored column
        /// numbers would then point at different items.
        /// </summary>
        MgrName,

        /// <summary>伝票種別</summary>
        Type,
        /// <summary>月予約月</summary>
        Month,
        /// <summary>週予約曜日インデックス</summary>
        WeekIndex,
        /// <summary>日予約日</summary>
        Day,
        /// <summary>曜日指定</summary>
        DayOfWeek,
        /// <summary>１回予約予約日付</summary>
        ReserveDate,
        /// <summary>予約延べ回数</summary>
        TotalCount,
        /// <summary>予約残回数</summary>
        RemainCount,
        /// <summary>予約ユーザ項目１</summary>
        ReserveUser1,
        /// <summary>予約ユーザ項目２</summary>
        ReserveUser2,
        /// <summary>予約ユーザ項目３</summary>
        ReserveUser3,
        /// <summary>予約ユーザ項目４</summary>
        ReserveUser4,
        /// <summary>予約ユーザ項目５</summary>
        ReserveUser5,

        /// <summary>
        /// Index 18, directly after ReserveUser5 at 17. The debit block runs Bu, Kmk, Hojo, Sho and
        /// tax class, each as code then name, and ends with the amount. That gives eleven members,
        /// 18 to 28.
        /// </summary>
        DrBuCode,
        /// <summary>
        /// Index 19, the name that pairs with DrBuCode.
        /// </summary>
        DrBuName,
        /// <summary>
        /// Index 20. Its credit counterpart CrKmkCode is at 31, eleven places later, because each
        /// side has eleven members in the same order.
        /// </summary>
        DrKmkCode,
        /// <summary>
        /// Index 21.
        /// </summary>
        DrKmkName,
        /// <summary>
        /// Index 22. DrHojoName follows at 23.
        /// </summary>
        DrHojoCode,
        /// <summary>
        /// Index 23.
        /// </summary>
        DrHojoName,
        /// <summary>
        /// Index 24. Its credit counterpart CrShoCode is at 35, that is 24 + 11.
        /// </summary>
        DrShoCode,
        /// <summary>
        /// Index 25.
        /// </summary>
        DrShoName,
        /// <summary>
        /// Index 26. The tax class pair comes after the Sho pair and before the amount on both
        /// sides.
        /// </summary>
        DrTaxClassCode,
        /// <summary>
        /// Index 27.
        /// </summary>
        DrTaxClassName,
        /// <summary>
        /// Index 28, the last debit member and the only one on this side without a code and name
        /// pair.
        /// </summary>
        DrMoney,

        /// <summary>
        /// Index 29, right after DrMoney. The credit block mirrors the debit order, so every Cr
        /// member equals its Dr counterpart plus 11; for example DrBuCode 18 becomes CrBuCode 29.
        /// </summary>
        CrBuCode,
        /// <summary>
        /// Index 30.
        /// </summary>
        CrBuName,
        /// <summary>
        /// Index 31, that is DrKmkCode (20) + 11.
        /// </summary>
        CrKmkCode,
        /// <summary>
        /// Index 32.
        /// </summary>
        CrKmkName,
        /// <summary>
        /// Index 33, mirroring DrHojoCode at 22.
        /// </summary>
        CrHojoCode,
        /// <summary>
        /// Index 34.
        /// </summary>
        CrHojoName,
        /// <summary>
        /// Index 35, mirroring DrShoCode at 24.
        /// </summary>
        CrShoCode,
        /// <summary>
        /// Index 36.
        /// </summary>
        CrShoName,
        /// <summary>
        /// Index 37, mirroring DrTaxClassCode at 26.
        /// </summary>
        CrTaxClassCode,
        /// <summary>
        /// Index 38.
        /// </summary>
        CrTaxClassName,
        /// <summary>
        /// Index 39, the last credit member. Summary follows at 40.
        /// </summary>
        CrMoney,

        /// <summary>
        /// Index 40. From here the members are not split into debit and credit blocks and number on
        /// from this value.
        /// </summary>
        Summary,
        /// <summary>
        /// Index 41. The debit tax calculation mode is a separate index from the credit one at 42.
        /// </summary>
        DrTaxCalcMode,
        /// <summary>
        /// Index 42.
        /// </summary>
        CrTaxCalcMode,
        /// <summary>
        /// Index 43. Number2 follows at 44.
        /// </summary>
        Number1,
        /// <summary>
        /// Index 44.
        /// </summary>
        Number2,
        /// <summary>
        /// Index 45.
        /// </summary>
        InTran,
        /// <summary>
        /// Index 46.
        /// </summary>
        Label,
        /// <summary>
        /// Index 47, the last one, so the enum holds 48 positions, 0 to 47.
        /// </summary>
        LabelString,
    }

    /// <summary>逆仕訳作成時の伝票日付種別</summary>
    public enum ReverseDateType
    {
        /// <summary>伝票日付は作成元と同じ (+予約ユニーク項目)</summary>
        [EnumFieldText("作成元と同じ伝票日付で作成する")]
        ReverseSourceData = 0,
        /// <summary>伝票日付を指定する (+予約ユニーク項目)</summary>
        [EnumFieldText("伝票日付を指定する")]
        Manual
    }

    /// <summary>逆仕訳作成時の仕訳区分種別</summary>
    public enum ReverseJournalClassType
    {
        /// <summary>仕訳区分作成元と同じ</summary>
        [EnumFieldText("作成元と同じ仕訳区分で作成する")]
        ReverseSourceData = 0,
        /// <summary>仕訳区分を指定する</summary>
        [EnumFieldText("仕訳区分を指定する")]
        Manual
    }

    /// <summary>逆仕訳作成時の伝票番号種別</summary>
    public enum ReverseNumberType
    {
        /// <summary>自動付番</summary>
        [EnumFieldText("自動付番される伝票番号で作成する")]
        Auto = 0,
        /// <summary>伝票番号を指定する (+予約ユニーク項目)</summary>
        [EnumFieldText("先頭の伝票番号を指定する")]
        Manual
    }

    /// <summary>試算表行種別</summary>
    public enum SERowType
    {
        /// <summary>
        /// Value 0 and the default of SERowType, so a field that is never set reads as None.
        /// </summary>
        None,     // 設定なし
        /// <summary>
        /// Value 1. Values follow declaration order from 0, so adding a row type anywhere above
        /// Retroaction shifts every value after it.
        /// </summary>
        ZenZan,   // 前残
        /// <summary>
        /// Value 2.
        /// </summary>
        Occur,    // 構成率
        /// <summary>
        /// Value 3.
        /// </summary>
        NoReason, // 増減額(内訳値非設定)
        /// <summary>
        /// Value 4.
        /// </summary>
        Pure,     // 増減額(内訳値設定)
        /// <summary>
        /// Value 5.
        /// </summary>
        Zan,      // 残高
        /// <summary>
        /// Value 6, a value of its own. SERowType has no Flags attribute, and ZenZan | Zan is 1 | 5
        /// = 5, which equals Zan, so combining the two bits cannot produce this member.
        /// </summary>
        ZenZanAndZan, // 前残・残高
        /// <summary>
        /// Value 7.
        /// </summary>
        PrevRetroactionZenZan,//遡及元次期繰越前残
        /// <summary>
        /// Value 8, the highest row type.
        /// </summary>
        Retroaction,//計上科目
    }

    /// <summary>検印のスタンプ種別</summary>
    public enum SealType
    {
        /// <summary>指定なし(検索条件の既定値)</summary>
        None = -1,
        /// <summary>検印欄枠の表示</summary>
        [EnumFieldText("検印欄")] FrameOnly,
        /// <summary>予算承認印の表示</summary>
        [EnumFieldText("予算承認印")] YosanApprove,
        /// <summary>伝票承認印の表示</summary>
        [EnumFieldText("伝票承認印")] DenpyoApprove
    }

    /// <summary>検索ボタンのタイプ</summary>
    internal enum SearchType
    {
        /// <summary>
        /// SearchType is internal, so these values are visible only inside this assembly. Kmk is 0
        /// and the default.
        /// </summary>
        Kmk,
        /// <summary>
        /// Value 1, shared with the alias Kojin.
        /// </summary>
        Hojo,
        /// <summary>
        /// Value 2, shared with both BumonCyu and Shomi, so three names stand for one value.
        /// </summary>
        Cyu,
        /// <summary>
        /// Value 3, shared with BumonSho.
        /// </summary>
        Sho,
        /// <summary>
        /// Value 4. It has no alias.
        /// </summary>
        Transfer,
        /// <summary>
        /// Value 5, the last implicit value in this enum.
        /// </summary>
        ALL,
        /// <summary>
        /// Alias of Kmk (0). A switch cannot have case labels for both Kmk and Kamoku, because
        /// equal constant values in case labels are a compile error.
        /// </summary>
        Kamoku = Kmk,
        /// <summary>
        /// Alias of Hojo (1).
        /// </summary>
        Kojin = Hojo,
        /// <summary>
        /// Alias of Cyu (2).
        /// </summary>
        BumonCyu = Cyu,
        /// <summary>
        /// Alias of Sho (3).
        /// </summary>
        BumonSho = Sho,
        /// <summary>
        /// A further alias of Cyu (2), alongside BumonCyu. Testing a value for Shomi is true for
        /// any value that equals Cyu.
        /// </summary>
        Shomi = Cyu,
        /// <summary>
        /// Explicit 6. Left implicit, Shikin would take Shomi + 1 = 3 and equal Sho. 6 is the first
        /// value above ALL (5).
        /// </summary>
        Shikin = 6,
    }

    /// <summary>コンボボックスの絞込・転送元指定方法に指定する値</summary>
    /// <remarks>
    /// 転送先抽出処理用の定数を定義
    /// </remarks>
    public enum SelectType
    {
        /// <summary>受入区分</summary>
        All = 0,
        /// <summary>
        /// Value 1. All above is 0 and the enum default, so an uninitialised SelectType means All,
        /// not None (21).
        /// </summary>
        ManualKmk,
        /// <summary>
        /// Value 2.
        /// </summary>
        ManualKmkGroup,
        /// <summary>
        /// Value 3, aliased by Hojo.
        /// </summary>
        ManualHojo,
        /// <summary>
        /// Value 4. ManualCyu and ManualSho (5) have no short alias, unlike ManualKmk, ManualHojo,
        /// ManualBu and ManualTransfer.
        /// </summary>
        ManualCyu,
        /// <summary>
        /// Value 5.
        /// </summary>
        ManualSho,
        /// <summary>
        /// Value 6.
        /// </summary>
        ManualMgr,
        /// <summary>
        /// Value 7.
        /// </summary>
        MgrGroup,
        /// <summary>
        /// Value 8, aliased by Bu.
        /// </summary>
        ManualBu,
        /// <summary>
        /// Value 9.
        /// </summary>
        BuGroup,
        /// <summary>
        /// Value 10.
        /// </summary>
        ManualTaxClass,
        /// <summary>
        /// Value 11, aliased by Transfer.
        /// </summary>
        ManualTransfer,
        /// <summary>
        /// Value 12, aliased by RemCode.
        /// </summary>
        Rem,
        /// <summary>
        /// Value 13, aliased by AutoCode.
        /// </summary>
        Auto,
        /// <summary>
        /// Value 14.
        /// </summary>
        Reserve,
        /// <summary>
        /// Value 15. Its Only and Ctl counterparts are OnlyAllocationPattern (46) and
        /// CtlSelectAllocationPattern (67), which are separate values.
        /// </summary>
        AllocationPattern,
        /// <summary>
        /// Value 16.
        /// </summary>
        AllocationBasis,
        /// <summary>
        /// Value 17.
        /// </summary>
        JournalErrorMessage,
        /// <summary>
        /// Value 18.
        /// </summary>
        ManualInputUser,
        /// <summary>
        /// Value 19.
        /// </summary>
        ManualUkagaiPattern,
        /// <summary>
        /// Value 20, aliased by Designated.
        /// </summary>
        Manual,
        /// <summary>
        /// Value 21, not 0, with Unspecified as its alias. To test for "nothing chosen", compare
        /// with None; do not rely on the default value, which is All.
        /// </summary>
        None,
        /// <summary>
        /// Value 22, the last member before the block that starts with ReserveKmk at 23.
        /// </summary>
        Default,
        // 複数選択参照ダイアログ (AccMultiSelectRefDialog) と出力コード設定の値: 選択結果の種類、
        // Only*: その種類のマスタだけを選ぶ、Ctl*: 選択方法のラジオボタン
        ReserveKmk,
        /// <summary>
        /// Value 24. From ReserveKmk (23) the implicit numbering continues with no gaps.
        /// </summary>
        ForeignCurrency,
        /// <summary>
        /// Value 25.
        /// </summary>
        CashFlowItem,
        /// <summary>
        /// Value 26.
        /// </summary>
        FinancingItem,
        /// <summary>
        /// Value 27.
        /// </summary>
        AllocationCalculatedItem,
        /// <summary>
        /// Value 28, separate from AllocationBasis (16).
        /// </summary>
        KmkAllocationBasis,
        /// <summary>
        /// Value 29.
        /// </summary>
        ForOutputTransferConditionFromAccount,
        /// <summary>
        /// Value 30, separate from None (21) and CtlNone (54).
        /// </summary>
        NoSetting,
        /// <summary>
        /// Value 31.
        /// </summary>
        TemporaryInput,
        /// <summary>
        /// Value 32. The Karikata and Kashikata range members follow at 33 to 35.
        /// </summary>
        ManyRange,
        /// <summary>
        /// Value 33.
        /// </summary>
        KarikataNoSingleRange,
        /// <summary>
        /// Value 34.
        /// </summary>
        KashikataNoSingleRange,
        /// <summary>
        /// Value 35.
        /// </summary>
        KashikataNoManyRange,
        /// <summary>
        /// Value 36, the last member before the Only block.
        /// </summary>
        ConstantCode,
        /// <summary>
        /// Value 37. The Only block runs from here to OnlyAllocationBasis at 52, sixteen members.
        /// </summary>
        OnlyBu,
        /// <summary>
        /// Value 38.
        /// </summary>
        OnlyBuGroup,
        /// <summary>
        /// Value 39, separate from Kmk, which is 1.
        /// </summary>
        OnlyKmk,
        /// <summary>
        /// Value 40.
        /// </summary>
        OnlyHojo,
        /// <summary>
        /// Value 41.
        /// </summary>
        OnlyReserveKmk,
        /// <summary>
        /// Value 42.
        /// </summary>
        OnlyTransfer,
        /// <summary>
        /// Value 43.
        /// </summary>
        OnlyRem,
        /// <summary>
        /// Value 44.
        /// </summary>
        OnlyAuto,
        /// <summary>
        /// Value 45.
        /// </summary>
        OnlyReserve,
        /// <summary>
        /// Value 46.
        /// </summary>
        OnlyAllocationPattern,
        /// <summary>
        /// Value 47.
        /// </summary>
        OnlyJournalErrorMessage,
        /// <summary>
        /// Value 48.
        /// </summary>
        OnlyForeignCurrency,
        /// <summary>
        /// Value 49.
        /// </summary>
        OnlyCashFlowItem,
        /// <summary>
        /// Value 50.
        /// </summary>
        OnlyFinancingItem,
        /// <summary>
        /// Value 51.
        /// </summary>
        OnlyAllocationCalculatedItem,
        /// <summary>
        /// Value 52, closing the Only block.
        /// </summary>
        OnlyAllocationBasis,
        /// <summary>
        /// Value 53. The Ctl block runs to CtlAllocationBasisSelect at 71, nineteen members.
        /// </summary>
        CtlAll,
        /// <summary>
        /// Value 54.
        /// </summary>
        CtlNone,
        /// <summary>
        /// Value 55.
        /// </summary>
        CtlSelect,
        /// <summary>
        /// Value 56.
        /// </summary>
        CtlGroupSelect,
        /// <summary>
        /// Value 57.
        /// </summary>
        CtlKmkSelect,
        /// <summary>
        /// Value 58.
        /// </summary>
        CtlHojoSelect,
        /// <summary>
        /// Value 59.
        /// </summary>
        CtlReserveKmk,
        /// <summary>
        /// Value 60.
        /// </summary>
        CtlDataSort,
        /// <summary>
        /// Value 61.
        /// </summary>
        CtlSelectTransfer,
        /// <summary>
        /// Value 62.
        /// </summary>
        CtlSelectReserve,
        /// <summary>
        /// Value 63.
        /// </summary>
        CtlSelectRem,
        /// <summary>
        /// Value 64.
        /// </summary>
        CtlSelectJournalErrorMessage,
        /// <summary>
        /// Value 65.
        /// </summary>
        CtlSelectForeignCurrency,
        /// <summary>
        /// Value 66.
        /// </summary>
        CtlSelectAuto,
        /// <summary>
        /// Value 67.
        /// </summary>
        CtlSelectAllocationPattern,
        /// <summary>
        /// Value 68.
        /// </summary>
        CtlFinancingItemSelect,
        /// <summary>
        /// Value 69.
        /// </summary>
        CtlCashFlowItemSelect,
        /// <summary>
        /// Value 70.
        /// </summary>
        CtlAllocationCalculatedItemSelect,
        /// <summary>
        /// Value 71, the highest implicit value. The aliases below add no new values, and only
        /// MobilitySpecify, at 5000, lies above it.
        /// </summary>
        CtlAllocationBasisSelect,
        // 同じ値の別名
        ALL = All,
        /// <summary>
        /// Alias of None, so 21, not 0.
        /// </summary>
        Unspecified = None,
        /// <summary>
        /// Alias of ManualKmk (1), not of OnlyKmk (39) or CtlKmkSelect (57).
        /// </summary>
        Kmk = ManualKmk,
        /// <summary>
        /// Alias of ManualHojo (3).
        /// </summary>
        Hojo = ManualHojo,
        /// <summary>
        /// Alias of ManualBu (8).
        /// </summary>
        Bu = ManualBu,
        /// <summary>
        /// Alias of ManualTransfer (11).
        /// </summary>
        Transfer = ManualTransfer,
        /// <summary>
        /// Alias of Manual (20).
        /// </summary>
        Designated = Manual,
        /// <summary>
        /// Alias of Rem (12).
        /// </summary>
        RemCode = Rem,
        /// <summary>
        /// Alias of Auto (13). Because of these aliases, formatting a value such as 13 may give
        /// either Auto or AutoCode.
        /// </summary>
        AutoCode = Auto,
        // NH30 の名前（別名・別の版の値）
        MobilitySpecify = 5000,
    }



    /// <summary>摘要グループのタイプ</summary>
    public enum ShuroHankanType
    {
        /// <summary>未追加</summary>
        NotAdd = 0,

        /// <summary>追加(通常)</summary>
        AddNormal = 1,

        /// <summary>追加(簡易)</summary>
        AddSimple = 2
    }

    /// <summary>伝票のステータスを表す値</summary>
    public enum SlipState
    {
        /// <summary>マスタ状態なし (他マスタでの参照)</summary>
        LockedMasterRef = 0,

        /// <summary>ロック</summary>
        Locked = 10,

        /// <summary>削除（修正取消）</summary>
        Deleted = 20,

        /// <summary>権限無し</summary>
        NoAlterRight = 30,

        /// <summary>承認済</summary>
        Approved = 40,

        /// <summary>会計ロック</summary>
        BeforeJournalLockDate = 50,

        /// <summary>抽出なし</summary>
        Vanished = 60,

        /// <summary>修正中 (マスタ状態あり)</summary>
        LockedMasterInput = 70,

        /// <summary>変更可能</summary>
        Modifiable = 80,

        /// <summary>変更可能 (他プログラムで編集中)</summary>
        AnotherInputProgram = 90,
        // 他の版の名前 (N310/N810)
        Update = Modifiable, Delete = Deleted, Cancel = Deleted, None = 100, Unkown = 110, T1 = 120, Lending = 130, Disapprove = 140, Cleared = 150, RemitAdviceInput = 160, New = 170, DirectRedBlack = 180,
        // 別の版の名前（A210）
        Confirmed = 181,
        /// <summary>
        /// Value 182. Confirmed above starts explicit values from 181, all above DirectRedBlack
        /// (180), so none of them equals an earlier member.
        /// </summary>
        Discarded = 182,
        /// <summary>
        /// Value 183.
        /// </summary>
        ErrJournal = 183,
        /// <summary>
        /// Value 184.
        /// </summary>
        Irregular = 184,
        /// <summary>
        /// Value 185.
        /// </summary>
        Miroku = 185,
        /// <summary>
        /// Value 186.
        /// </summary>
        NoInput = 186,
        /// <summary>
        /// Value 187.
        /// </summary>
        SalCha = 187,
        /// <summary>
        /// Value 188, also reached through the alias Provisional.
        /// </summary>
        Temporary = 188,
        // 別の版の名前（A210）
        Error = 189,
        /// <summary>
        /// Value 190, after Error at 189.
        /// </summary>
        InputSearch = 190,
        /// <summary>
        /// Value 191, the last of this run. The next new values start at 2000.
        /// </summary>
        ModifyInError = 191,
        // 修正用に読んだ伝票（データアクセスが変更可能とするもの）
        Modifying = Modifiable,
        /// <summary>
        /// Alias of Modifiable (80), like Modifying above and several later names. A switch can
        /// label only one of these names, since equal case values do not compile.
        /// </summary>
        Normal = Modifiable,
        // N810 の名前（別名・別の版の値）
        Fix = Modifiable,
        /// <summary>
        /// Value 2000. It and the next four are explicit and consecutive, up to WaitingFirstSave at
        /// 2004.
        /// </summary>
        PreConfirmation = 2000,
        /// <summary>
        /// Value 2001.
        /// </summary>
        AsyncRegistering = 2001,
        /// <summary>
        /// Value 2002.
        /// </summary>
        AsyncLauching = 2002,
        /// <summary>
        /// Value 2003.
        /// </summary>
        WaitingNextDelete = 2003,
        /// <summary>
        /// Value 2004. Later members use 2500 to 2503, 3000 to 3001 and 4000 to 4010, so none of
        /// them meets this run.
        /// </summary>
        WaitingFirstSave = 2004,
        // AI40 の名前（別名・別の版の値）
        Adding = New, Editting = Modifying,
        /// <summary>伝票操作後</summary>
        Afterword = 3000,
        /// <summary>伝票複写後</summary>
        Copied = 3001,
        // N210 の名前（別名・別の版の値）
        Erased = Deleted, Provisional = Temporary,
        /// <summary>入出金データから作った伝票</summary>
        EBSlip = 4000,
        /// <summary>仕訳済み</summary>
        Journaled = 4001,
        /// <summary>予約</summary>
        Reserve = 4002,
        // A280 の名前（別名・別の版の値）
        Canceled = Deleted, Edit = Modifiable, Modify = Modifiable, Input = New, UserInput = Modifiable, Rejected = Disapprove, Unknown = Unkown,
        /// <summary>
        /// Eight explicit values, 4003 to 4010, continuing after Reserve (4002). The member Default
        /// is 4004, while default(SlipState) is LockedMasterRef (0).
        /// </summary>
        CanOpenBackgroundSlip = 4003, Default = 4004, LimitedInvoice = 4005, LimitedJournal = 4006, NonConfirmed = 4007, NotExist = 4008, OCRConfirmation = 4009, Resident = 4010,
        // A250 の名前（別名・別の版の値）
        Blank = None, Empty = None, Duplicate = Modifiable, Decide = Modifiable, StampFix = Modifiable, OutSourceAuto = AnotherInputProgram, Buy = 2500, Etc = 2501, Un = 2502, Total = 2503, ModifyPurpose = Modifiable,
        // A270 の名前（別名・別の版の値）
        OK = Modifiable, InTrade = AnotherInputProgram, Elapse = BeforeJournalLockDate, NewCreateOrDelete = Deleted,
    }

    /// <summary>ソート順</summary>
    [Flags]
    public enum SortOrderTypeFlags
    {
        /// <summary>伝票日付(事業年度あり)</summary>
        JournalDate = 0x01,
        /// <summary>入力日付(事業年度なし)</summary>
        InpDate = 0x02,
        /// <summary>昇順</summary>
        Asc = 0x04,
        /// <summary>降順</summary>
        Desc = 0x08,
        /// <summary>伝票番号</summary>
        JournalNumber = 0x10,
        /// <summary>取引日付</summary>
        DealDate = 0x20,
        /// <summary>取込日付</summary>
        ImportDate = 0x40,
        /// <summary>取引日付（別名）</summary>
        Date = DealDate,
        /// <summary>取込日時（取込日付の別名）</summary>
        DateTime = ImportDate,
        /// <summary>
        /// Alias of Asc, the 0x04 bit.
        /// </summary>
        Ascending = Asc,
        /// <summary>
        /// Alias of Desc, the 0x08 bit. The type does nothing to stop Asc and Desc being set
        /// together or both left unset.
        /// </summary>
        Descending = Desc,
        /// <summary>
        /// Alias of InpDate (0x02).
        /// </summary>
        InputDate = InpDate,
        /// <summary>
        /// Alias of JournalNumber (0x10).
        /// </summary>
        Number = JournalNumber,
        /// <summary>
        /// JournalDate | Asc = 0x01 | 0x04 = 0x05. No JournalNumber bit is set, so
        /// HasFlag(JournalNumber) on this value is false.
        /// </summary>
        DateAndNumberAndInputOrderAsc = JournalDate | Asc,
        /// <summary>
        /// JournalDate | Desc = 0x01 | 0x08 = 0x09.
        /// </summary>
        DateAndNumberAndInputOrderDesc = JournalDate | Desc,
        /// <summary>
        /// InpDate | Asc = 0x02 | 0x04 = 0x06.
        /// </summary>
        InputOrderAndInputUserAsc = InpDate | Asc,
        /// <summary>
        /// InpDate | Desc = 0x02 | 0x08 = 0x0A.
        /// </summary>
        InputOrderAndInputUserDesc = InpDate | Desc,
        /// <summary>
        /// JournalNumber | Asc = 0x10 | 0x04 = 0x14. No JournalDate bit is set.
        /// </summary>
        NumberAndDateAndInputOrderAsc = JournalNumber | Asc,
        /// <summary>
        /// JournalNumber | Desc = 0x10 | 0x08 = 0x18.
        /// </summary>
        NumberAndDateAndInputOrderDesc = JournalNumber | Desc,
        // 他の版の名前（指定なし、伝票日付順、入力順）
        None = 0,
        /// <summary>
        /// Alias of JournalDate (0x01). None above is 0, and HasFlag(None) is true for every value,
        /// so test for it with == instead.
        /// </summary>
        Period = JournalDate,
        /// <summary>
        /// Alias of InpDate (0x02). Since combined members such as 0x05 are defined names,
        /// formatting such a value gives one of its names instead of a comma list of bits.
        /// </summary>
        Input = InpDate,
        // AI40 の名前（別名・別の版の値）
        Occur = DealDate, Import = ImportDate,
    }

    /// <summary>会計日進捗モード</summary>
    public enum StampMode
    {
        /// <summary>なし</summary>
        [EnumFieldText("なし")]
        None = 0,
        /// <summary>なし（別名）</summary>
        NoStamp = None,
        /// <summary>１印</summary>
        [EnumFieldText("(１)印")]
        Stamp1 = 1,
        /// <summary>２印</summary>
        [EnumFieldText("(２)印")]
        Stamp2 = 2,
        /// <summary>３印</summary>
        [EnumFieldText("(３)印")]
        Stamp3 = 3,
        /// <summary>４印</summary>
        [EnumFieldText("(４)印")]
        Stamp4 = 4,
        /// <summary>５印</summary>
        [EnumFieldText("(５)印")]
        Stamp5 = 5,
        /// <summary>６印</summary>
        [EnumFieldText("(６)印")]
        Stamp6 = 6,
        /// <summary>７印</summary>
        [EnumFieldText("(７)印")]
        Stamp7 = 7,
        /// <summary>８印</summary>
        [EnumFieldText("(８)印")]
        Stamp8 = 8,
        /// <summary>９印</summary>
        [EnumFieldText("(９)印")]
        Stamp9 = 9,
        /// <summary>１０印</summary>
        [EnumFieldText("(10)印")]
        Stamp10 = 10,
        /// <summary>１１印</summary>
        [EnumFieldText("(11)印")]
        Stamp11 = 11,
        /// <summary>１２印</summary>
        [EnumFieldText("(12)印")]
        Stamp12 = 12,
        /// <summary>済印</summary>
        [EnumFieldText("(済)印")]
        Finish = 13,
        /// <summary>消印</summary>
        [EnumFieldText("(消)印")]
        Off = 14,
        /// <summary>入印</summary>
        [EnumFieldText("(入)印")]
        In = 15,
        /// <summary>出印</summary>
        [EnumFieldText("(出)印")]
        Out = 16,
        /// <summary>決印</summary>
        [EnumFieldText("(決)印")]
        Decision = 17,
        /// <summary>仮印</summary>
        [EnumFieldText("(仮)印")]
        Temp = 18,
        /// <summary>承印</summary>
        [EnumFieldText("(承)印")]
        Approval = 19,
        /// <summary>待印</summary>
        [EnumFieldText("(待)印")]
        Wait = 20,
        /// <summary>未印</summary>
        [EnumFieldText("(未)印")]
        Unproven = 21,
        /// <summary>
        /// Alias of None (0), as is NoStamp, and it has no EnumFieldText. The real members are
        /// explicit and contiguous from 0 to 21, so StampMode holds 22 distinct values.
        /// </summary>
        NotSet = None,
    }

    /// <summary>識別子情報</summary>
    public static class SymbolName
    {
        #region BCAAR～BCBAI

        /// <summary>[BCAAR]勘定分析レポート</summary>
        public const string AccountAnalysisReport = "BCAAR";

        /// <summary>[BCALB]各項目の按分基準</summary>
        public const string AllocationBasis = "BCALB";

        /// <summary>[BCALP]各区分の按分比率</summary>
        public const string AllocationPattern = "BCALP";

        /// <summary>[BCALK]按分仮科目</summary>
        public const string AllocationTempKmk = "BCALK";

        /// <summary>[BCANS]分析表</summary>
        public const string AnalysisSheet = "BCANS";

        /// <summary>[BCAPC]承認印のタイトル</summary>
        public const string ApprovalCaption = "BCAPC";

        /// <summary>[BCAPS]承認印</summary>
        public const string ApprovalSeal = "BCAPS";

        /// <summary>[BCARU]ユーザエリア名称の設定</summary>
        public const string AreaUser = "BCARU";

        /// <summary>[BCAUP]年次更新 履歴ログ</summary>
        public const string AnnualUpdate = "BCAUP";

        /// <summary>[BCAUT]入力支援パターン</summary>
        public const string Auto = "BCAUT";

        /// <summary>[BCBAA]口座</summary>
        public const string BankAccount = "BCBAA";

        /// <summary>[BCBAB]支店</summary>
        public const string BankBranch = "BCBAB";

        /// <summary>[BCBAN]銀行</summary>
        public const string Bank = "BCBAN";

        /// <summary>[BCBAT]振込データ作成</summary>
        public const string BankTransfer = "BCBAT";

        /// <summary>[BCBFG]振込手数料グループ</summary>
        public const string BankFeeGroup = "BCBFG";

        /// <summary>[BCBAE]事業分析明細表</summary>
        public const string BusinessAnalysisExpression = "BCBAE";

        /// <summary>[BCBAR]事業分析表</summary>
        public const string BusinessAnalysisReport = "BCBAR";

        /// <summary>[BCBBC]予算対比残高</summary>
        public const string BudgetBalance = "BCBBC";

        /// <summary>[BCBBA]科目残高更新</summary>
        public const string BeginningBalance = "BCBBA";

        /// <summary>[BCBTR]振込依頼書印刷</summary>
        public const string BankTransferRequestForm = "BCBTR";

        /// <summary>[BCBUD]科目予算</summary>
        public const string Budget = "BCBUD";

        /// <summary>[BCBUM]部門</summary>
        public const string Bu = "BCBUM";

        /// <summary>[BCBUG]部門グループ</summary>
        public const string BuGroup = "BCBUG";

        /// <summary>[BCBVE]貸借対照表方式による精算表</summary>
        public const string BalanceVerification = "BCBVE";

        #endregion

        #region BCCDR～BCCOM

        /// <summary>[BCCDR]入金明細報告書</summary>
        public const string CashDepositReport = "BCCDR";

        /// <summary>[BCCFI]資金・決算項目名称の設定</summary>
        public const string CashFlowItem = "BCCFI";

        /// <summary>[BCCFP]資金収支 / キャッシュ・フローパターン</summary>
        public const string CashFlowPattern = "BCCFP";

        /// <summary>[BCCFS]資金収支計算書(資金)</summary>
        public const string CashFlowStatements = "BCCFS";

        /// <summary>[BCCFJ]資金移動内訳</summary>
        public const string CashFlowJournalCheckList = "BCCFJ";

        /// <summary>[BCCFM]資金月別集計表</summary>
        public const string CashFlowMonthly = "BCCFM";

        /// <summary>[BCCIE]資金収支内訳表</summary>
        public const string CustomerIncomeAndExpenditureAccounts = "BCCIE";

        /// <summary>[BCCAR]貸借対照表結合エリア</summary>
        public const string CombinationArea = "BCCAR";

        /// <summary>[BCCMP]期首残高更新処理</summary>
        public const string Comp = "BCCMP";

        /// <summary>[BCDAC]日計表</summary>
        public const string DailyAccount = "BCDAC";

        /// <summary>[BCDAR]データ領域</summary>
        public const string DataArea = "BCDAR";

        /// <summary>[BCCNV]データ変換</summary>
        public const string Convert = "BCCNV";

        /// <summary>[BCDZA]日付別残高照会</summary>
        public const string DateZan = "BCDZA";

        /// <summary>[BCEBB]TS銀行データ取込設定</summary>
        public const string EBBankSetting = "BCEBB";

        /// <summary>[BCEBJ]TS入力仕訳取込設定</summary>
        public const string EBJournalSetting = "BCEBJ";

        /// <summary>[BCEDL]データリンク</summary>
        public const string EDocLink = "BCEDL";

        /// <summary>[BCFCL]FeeClassifyネライ=画面ID</summary>
        public const string FeeClass = "BCFCL";

        /// <summary>[BCFRP]受入種類</summary>
        public const string FileRecievePattern = "BCFRP";

        /// <summary>[BCFST]資金予算書</summary>
        public const string FinancialStatements = "BCFST";

        /// <summary>[BCFSP]資金予算パターン</summary>
        public const string FinancialStatementsPattern = "BCFSP";

        /// <summary>[BCGLE]総勘定元帳</summary>
        public const string GeneralLedger = "BCGLE";

        #endregion

        #region BCHJO～BCIED

        /// <summary>[BCHJO]補助</summary>
        public const string Hojo = "BCHJO";

        /// <summary>[BCHZR]補助残高一覧表</summary>
        public const string HojoZanReport = "BCHZR";

        /// <summary>[BCIBU]予算部門初期設定</summary>
        public const string InitialBu = "BCIBU";

        /// <summary>[BCIED]棚卸資産登録</summary>
        public const string InventoryEdit = "BCIED";

        /// <summary>[BCITN]内訳名称の設定</summary>
        public const string InTranName = "BCITN";

        /// <summary>[BCITA]内訳調整データ</summary>
        public const string InTranAdjustedData = "BCITA";

        #endregion

        #region BCJBK～BCJPY

        /// <summary>[BCJBK]仕訳帳</summary>
        public const string JournalBook = "BCJBK";

        /// <summary>[BCJCL]伝票チェックリスト</summary>
        public const string JournalCheckList = "BCJCL";

        /// <summary>[BCJNA]仕訳按分</summary>
        public const string JournalAllocation = "BCJNA";

        /// <summary>[BCJNC]欠番調査表</summary>
        public const string JournalNumberCheckList = "BCJNC";

        /// <summary>[BCJND]仕訳入力：仕訳データ</summary>
        public const string JournalData = "BCJND";

        /// <summary>[BCJNH]仕訳入力：伝票ヘッダ</summary>
        public const string JournalHeader = "BCJNH";

        /// <summary>[BCJNL]仕訳入力</summary>
        public const string Journal = "BCJNL";

        /// <summary>[BCJNR]仕訳入力：摘要データ</summary>
        public const string JournalRem = "BCJNR";

        /// <summary>[BCJNU]伝票番号管理</summary>
        public const string JournalNumber = "BCJNU";

        /// <summary>[BCJRA]摘要属性設定</summary>
        public const string JournalRemAttribute = "BCJRA";

        /// <summary>[BCJEM]仕訳入力：エラーメッセージ</summary>
        public const string JournalErrorMessage = "BCJEM";

        /// <summary>[BCJRC]仕訳再構成処理</summary>
        public const string BCJournalReconstitution = "BCJRC";

        /// <summary>[BCJPY]受入仕訳</summary>
        public const string JournalPay = "BCJPY";

        #endregion

        #region BCKAT～BCKMR

        /// <summary>[BCKAT]科目属性</summary>
        public const string KmkAttribute = "BCKAT";

        /// <summary>[BCKAG]科目属性グループ</summary>
        public const string KmkAttributeGroup = "BCKAG";

        /// <summary>[BCKDS]科目明細書</summary>
        public const string KmkDetailedStatement = "BCKDS";

        /// <summary>[BCKMK]科目</summary>
        public const string Kmk = "BCKMK";

        /// <summary>[BCKEP]科目展開パターン</summary>
        public const string KmkExpandPattern = "BCKEP";

        /// <summary>[BCKMR]科目参照画面</summary>
        public const string KmkReference = "BCKMR";

        #endregion

        #region BCLBL～BCODE

        /// <summary>[BCLBL]任意項目</summary>
        public const string Label = "BCLBL";

        /// <summary>[BCLCO]デフォルト集計条件</summary>
        public const string ListCondition = "BCLCO";

        /// <summary>[BCLOI]オプション情報</summary>
        public const string LogOnInfo = "BCLOI";

        /// <summary>[BCMAT]メンテナンス</summary>
        public const string Maintenance = "BCMAT";

        /// <summary>[BCMRA]月度範囲</summary>
        public const string MonthRange = "BCMRA";

        /// <summary>[BCMLG]会計設定</summary>
        public const string MasterLog = "BCMLG";

        /// <summary>[BCMCN]任意管理名の設定</summary>
        public const string ManageClassName = "BCMCN";

        /// <summary>[BCODE]帳票設計</summary>
        public const string OutputDesign = "BCODE";

        #endregion

        #region BCPPS～BCPZA

        /// <summary>[BCPPS]定期提出書類</summary>
        public const string PeriodicPapers = "BCPPS";

        /// <summary>[BCPTI]帳票タイトル</summary>
        public const string PaperTitle = "BCPTI";

        /// <summary>[BCPCT]過年度期間</summary>
        public const string PastCompTerm = "BCPCT";

        /// <summary>[BCPZA]過年度残高</summary>
        public const string PastZan = "BCPZA";

        /// <summary>[BCPRG]進捗モード</summary>
        public const string Progress = "BCPRG";

        #endregion

        #region BCREM～BCRSV

        /// <summary>[BCREM]事業区分設定</summary>
        public const string Rem = "BCREM";

        /// <summary>[BCRKH]科目補助紐付パターン設定</summary>
        public const string ReserveKmkHojoPattern = "BCRKH";

        /// <summary>[BCSIF]システム情報</summary>
        public const string SystemInfo = "BCSIF";

        /// <summary>[BCSRE]会計日誌</summary>
        public const string StampReport = "BCSRE";

        /// <summary>[BCRSV]予約等の受入設定</summary>
        public const string Reserve = "BCRSV";

        #endregion

        /// <summary>[BCSUS]ユーザ</summary>
        public const string SysUser = "BCSUS";

        /// <summary>[BCTAX]消費税</summary>
        public const string TaxClass = "BCTAX";

        /// <summary>[BCTBB]試算表一覧</summary>
        public const string TrialBalanceList = "BCTBB";

        /// <summary>[BCTBL]合計残高試算表</summary>
        public const string TrialBalance = "BCTBL";

        /// <summary>[BCWKS]決算書</summary>
        public const string WorkSheet = "BCWKS";

        /// <summary>[BCTBM]月別残高推移表</summary>
        public const string TrialBalanceMonthly = "BCTBM";

        /// <summary>[BCTBP]試算表パターン</summary>
        public const string TrialBalancePattern = "BCTBP";

        /// <summary>[BCTBC]過年度比較残高</summary>
        public const string TrialBalancePastComparison = "BCTBC";

        /// <summary>[BCTIN]TS部門勘定項目</summary>
        public const string TaxInfo = "BCTIN";

        /// <summary>[BCTIS]見出し名称の設定</summary>
        public const string TitleSet = "BCTIS";

        /// <summary>[BCTLE]相手科目別集計</summary>
        public const string TotalLedger = "BCTLE";

        /// <summary>[BCTRE]課税取引計算表</summary>
        public const string TaxReport = "BCTRE";

        /// <summary>[BCTRF]消費税申告報告書</summary>
        public const string TaxReturnForm = "BCTRF";

        /// <summary>[BCZAN]残高作成</summary>
        public const string ZanCalc = "BCZAN";

        #region BC

        /// <summary>[BCBCK]口座・補助・融資補助科目紐付き</summary>
        public const string BankAccountConnectionKmk = "BCBCK";

        #endregion

        #region BP

        /// <summary>[BPXBA]口座指定入力科目選択(口座選択画面)</summary>
        public const string XBankAccount = "BPXBA";

        /// <summary>[BPXCP]補助科目指定入力科目選択(部門選択画面)</summary>
        public const string XComp = "BPXCP";

        #endregion

        /// <summary>[BCTCI]TS複合伝票項目</summary>
        public const string TsConnectionItem = "BCTCI";

        /// <summary>[BCBUC]予算部門(画面ID)</summary>
        public const string BudgetClass = "BCBUC";

        /// <summary>[BCMGR]任意集計(画面ID)</summary>
        public const string Mgr = "BCMGR";

        /// <summary>[BCMGG]任意集計グループ(画面ID)</summary>
        public const string MgrGroup = "BCMGG";

        /// <summary>[BPLAI]任意項目・内訳文字(画面ID)</summary>
        public const string LabelAndInTranName = "BPLAI";

        /// <summary>[BCFNS]財務諸表に対する注記</summary>
        public const string FootNotes = "BCFNS";

        /// <summary>[BCNTS]貸借対照表内訳書</summary>
        public const string NotesStatement = "BCNTS";

        /// <summary>[BCBZN]予算計算</summary>
        public const string BudgetCalc = "BCBZN";

        /// <summary>[BCITK]内訳科目指定</summary>
        public const string InTranKmk = "BCITK";

        /// <summary>[BCCFA]キャッシュ・フロー調整仕訳</summary>
        public const string CashFlowAdjustedJournal = "BCCFA";

        /// <summary>[BCCFH]キャッシュ・フロー調整仕訳ヘッダ</summary>
        public const string CashFlowAdjustedJournalHeader = "BCCFH";

        /// <summary>[BCCFD]キャッシュ・フロー調整仕訳データ</summary>
        public const string CashFlowAdjustedJournalData = "BCCFD";

        /// <summary>[BCCFR]キャッシュ・フロー調整仕訳摘要</summary>
        public const string CashFlowAdjustedJournalRem = "BCCFR";

        /// <summary>[BCBZR]部門残高集計表</summary>
        public const string BuZanReport = "BCBZR";

        /// <summary>[BCITC]内訳調整計算</summary>
        public const string InTranCalc = "BCITC";

        /// <summary>[BCANP]分析パターン設定</summary>
        public const string AnalysisPattern = "BCANP";

        /// <summary>[BCRKI]勘定科目内訳明細書</summary>
        public const string ReportKmkInformation = "BCRKI";

        /// <summary>[BCBRP]振込依頼書印刷</summary>
        public const string BankTransferReport = "BCBRP";

        /// <summary>[BCUSE]受皿条件</summary>
        public const string UkagaiSetting = "BCUSE";

        /// <summary>[BCUKP]受皿仕訳パターン</summary>
        public const string UkagaiPattern = "BCUKP";

        /// <summary>[BCUDS]受皿仕訳摘要</summary>
        public const string UkagaiDesign = "BCUDS";

        /// <summary>[BCUKG]受皿</summary>
        public const string Ukagai = "BCUKG";

        /// <summary>[BCHRM]出力</summary>
        public const string HnReceiveMatching = "BCHRM";

        /// <summary>[BCWAM]WAMNET</summary>
        public const string WamData = "BCWAM";

        /// <summary>[BPKHR]科目補助選択(画面ID)</summary>
        public const string KmkHojoReference = "BPKHR";

        /// <summary>[BCWKM]WAMNET科目補助紐付設定</summary>
        public const string WamKmk = "BCWKM";

        /// <summary>[BCWMB]WAMNET部門マスタ紐付設定</summary>
        public const string WamMgrBu = "BCWMB";

        /// <summary>[BCEMR]外部マスター連携設定</summary>
        public const string ExternalMasterRelationalSetting = "BCEMR";

        /// <summary>[BCMLB]ML銀行データ取込設定</summary>
        public const string MLBankSetting = "BCMLB";

        /// <summary>[BCMLC]ML銀行データ取込設定</summary>
        public const string MLCardSetting = "BCMLC";

        /// <summary>[BCMLS]ML入力項目受入設定</summary>
        public const string MLSource = "BCMLS";

        /// <summary>[BPMLB]ML口座指定入力科目選択</summary>
        public const string MLBank = "BPMLB";

        /// <summary>[BPMLC]ML補助科目指定入力科目選択</summary>
        public const string MLCard = "BPMLC";

        /// <summary>[BCTDE]取引明細</summary>
        public const string TransactionDetail = "BCTDE";

        /// <summary>[BCTDK]口座継続番号管理</summary>
        public const string TransactionDetailKey = "BCTDK";

        /// <summary>[BCTDS]取引明細受入設定</summary>
        public const string TransactionDetailReceivedSetting = "BCTDS";

        /// <summary>[BCRJL]受入仕訳ログ</summary>
        public const string ReceivedJournalLog = "BCRJL";

        /// <summary>[BCRJP]受入仕訳ログ照会</summary>
        public const string ReceivedJournalPattern = "BCRJP";

        /// <summary>[BPTDE]取引明細受入一覧</summary>
        public const string TransactionDetails = "BPTDE";

        /// <summary>[BPJPS]接続先パターン呼出</summary>
        public const string JournalPatternSelector = "BPJPS";

        /// <summary>[BPDIN]インポート初期設定</summary>
        public const string DealInitialSetting = "BPDIN";

        /// <summary>[BCDIS]取引情報項目受入設定</summary>
        public const string DealItemSetting = "BCDIS";

        /// <summary>[BCDRS]取引情報摘要受入設定</summary>
        public const string DealRemSetting = "BCDRS";

        /// <summary>[BCDDT]取引インポート情報</summary>
        public const string DealData = "BCDDT";

        /// <summary>[BCDRJ]取引情報受入仕訳ログ</summary>
        public const string DealReceivedJournalLog = "BCDRJ";

        /// <summary>[BPDDP]取引情報受入処理</summary>
        public const string DealDataProcess = "BPDDP";

    }


    /// <summary>科目入力モードを表す値</summary>
    public enum TargetInputMode
    {
        /// <summary>未入力</summary>
        [EnumFieldText("未入力")]
        NotInput = 0,

        /// <summary>入力</summary>
        [EnumFieldText("入力")]
        Input,

        /// <summary>親項目</summary>
        [EnumFieldText("親項目")]
        Parents,

        /// <summary>合計</summary>
        [EnumFieldText("合計")]
        Total,

        /// <summary>入力(マイナス入力可)</summary>
        [EnumFieldText("入力(マイナス入力可)")]
        MinusInput
    }

    /// <summary>科目課税管理モードを表す値</summary>
    public enum TaxAccountMode
    {
        /// <summary>税抜管理</summary>
        [EnumFieldText("税抜管理")]
        Exclude = 0,

        /// <summary>税込管理</summary>
        [EnumFieldText("税込管理")]
        Include
        ,
        /// <summary>税込管理（他の版の名前）</summary>
        TotalConnection = Include,
        /// <summary>税込管理（他の版の名前）</summary>
        TaxIn = Include
    }

    /// <summary>取込区分</summary>
    public enum TaxCategory
    {
        /// <summary>対象外</summary>
        None = 0,
        
        /// <summary>課税</summary>
        Category1,

        /// <summary>非課(実)課(明)</summary>
        Category2,

        /// <summary>非課税(実)課(合)</summary>
        Category3,

        /// <summary>非課税(実)課(み)</summary>
        Category4,

        /// <summary>課税(併用)</summary>
        Category5,
        /// <summary>第六種事業</summary>
        Sixth,
        /// <summary>第一種事業（Category1 の別名）</summary>
        First = Category1,
        /// <summary>第二種事業（Category2 の別名）</summary>
        Second = Category2,
        /// <summary>第三種事業（Category3 の別名）</summary>
        Third = Category3,
        /// <summary>第四種事業（Category4 の別名）</summary>
        Fourth = Category4,
        /// <summary>第五種事業（Category5 の別名）</summary>
        Fifth = Category5
    }
}
