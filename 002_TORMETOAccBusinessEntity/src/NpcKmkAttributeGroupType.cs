/*
 * Lists the attribute groups that accounts can be classified under for three accounting standards,
 * each in its own contiguous block of values: Koeki20 from 1 to 103, Koeki62 from 104 to 146 and
 * Syafuku23 from 147 to 267. These prefixes match the Koeki20, Koeki62 and Syafuku23 members of
 * NpcProductType. Within a block, each name spells out its path through a statement with
 * underscores, and every group is numbered just before its children, so a group's descendants take
 * the values right after it. After the blocks come alias names that reuse block values, plus a few
 * values outside every block.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 公益財団会計19項目科目属性グループ区分
    /// </summary>
    public enum NpcKmkAttributeGroupType
    {
        /// <summary>
        /// None is 0, the value an unassigned field of this type holds, and it lies below every
        /// block, so a range test on any block never matches it.
        /// </summary>
        None = 0,
        // 平成20年施行基準公益
        Koeki20_貸借対照表 = 1,
        /// <summary>
        /// Numbering is depth-first with no gaps, so the balance sheet at 1 owns 2 to 42. 資産 at 2
        /// owns 3 to 22, ending where 負債 starts at 23, so a test like 3 &lt;= v &amp;&amp; v &lt;=
        /// 22 matches every group under 資産. Each value is written out by hand, so a new child
        /// cannot be placed after its parent without renumbering every member that follows.
        /// </summary>
        Koeki20_貸借対照表_資産 = 2,
        Koeki20_貸借対照表_資産_流動資産 = 3,
        /// <summary>
        /// The cash-and-deposits group (4) has exactly two children, 現金 (5) and 預金 (6); the
        /// JournalBSDrGcs and JournalCrGcs aliases further down reuse 5 and 6.
        /// </summary>
        Koeki20_貸借対照表_資産_流動資産_現金預金 = 4,
        Koeki20_貸借対照表_資産_流動資産_現金預金_現金 = 5,
        Koeki20_貸借対照表_資産_流動資産_現金預金_預金 = 6,
        Koeki20_貸借対照表_資産_流動資産_その他流動資産 = 7,
        Koeki20_貸借対照表_資産_流動資産_その他流動資産_繰延税金資産 = 8,
        Koeki20_貸借対照表_資産_流動資産_その他流動資産_仮払消費税等 = 9,
        Koeki20_貸借対照表_資産_流動資産_その他流動資産_貸倒引当金 = 10,
        Koeki20_貸借対照表_資産_固定資産 = 11,
        Koeki20_貸借対照表_資産_固定資産_基本財産 = 12,
        Koeki20_貸借対照表_資産_固定資産_基本財産_減価償却累計額 = 13,
        Koeki20_貸借対照表_資産_固定資産_基本財産_減損損失累計額 = 14,
        Koeki20_貸借対照表_資産_固定資産_特定資産 = 15,
        Koeki20_貸借対照表_資産_固定資産_特定資産_減価償却累計額 = 16,
        Koeki20_貸借対照表_資産_固定資産_特定資産_減損損失累計額 = 17,
        Koeki20_貸借対照表_資産_固定資産_その他固定資産 = 18,
        Koeki20_貸借対照表_資産_固定資産_その他固定資産_減価償却累計額 = 19,
        Koeki20_貸借対照表_資産_固定資産_その他固定資産_減損損失累計額 = 20,
        Koeki20_貸借対照表_資産_固定資産_その他固定資産_繰延税金資産 = 21,
        Koeki20_貸借対照表_資産_固定資産_その他固定資産_貸倒引当金 = 22,
        Koeki20_貸借対照表_負債 = 23,
        Koeki20_貸借対照表_負債_流動負債 = 24,
        Koeki20_貸借対照表_負債_流動負債_繰延税金負債 = 25,
        Koeki20_貸借対照表_負債_固定負債 = 26,
        Koeki20_貸借対照表_負債_固定負債_繰延税金負債 = 27,
        Koeki20_貸借対照表_正味財産 = 28,
        Koeki20_貸借対照表_正味財産_基金 = 29,
        Koeki20_貸借対照表_正味財産_基金_基金 = 30,
        Koeki20_貸借対照表_正味財産_基金_基本財産への充当額 = 31,
        Koeki20_貸借対照表_正味財産_基金_特定資産への充当額 = 32,
        Koeki20_貸借対照表_正味財産_指定正味財産 = 33,
        Koeki20_貸借対照表_正味財産_指定正味財産_指定正味財産 = 34,
        Koeki20_貸借対照表_正味財産_指定正味財産_基本財産への充当額 = 35,
        Koeki20_貸借対照表_正味財産_指定正味財産_特定資産への充当額 = 36,
        Koeki20_貸借対照表_正味財産_一般正味財産 = 37,
        Koeki20_貸借対照表_正味財産_一般正味財産_代替基金 = 38,
        Koeki20_貸借対照表_正味財産_一般正味財産_基本財産への充当額 = 39,
        Koeki20_貸借対照表_正味財産_一般正味財産_特定資産への充当額 = 40,
        Koeki20_貸借対照表_その他 = 41,
        Koeki20_貸借対照表_その他_諸口 = 42,
        /// <summary>
        /// The net assets change statement spans 43 to 69; its 一般正味財産 branch at 44 covers 45 to 57,
        /// and 指定正味財産 begins at 58.
        /// </summary>
        Koeki20_正味財産計算書 = 43,
        Koeki20_正味財産計算書_一般正味財産 = 44,
        Koeki20_正味財産計算書_一般正味財産_経常増減 = 45,
        Koeki20_正味財産計算書_一般正味財産_経常増減_経常収益 = 46,
        Koeki20_正味財産計算書_一般正味財産_経常増減_経常費用 = 47,
        Koeki20_正味財産計算書_一般正味財産_経常増減_評価損益 = 48,
        Koeki20_正味財産計算書_一般正味財産_経常外増減 = 49,
        Koeki20_正味財産計算書_一般正味財産_経常外増減_経常外収益 = 50,
        Koeki20_正味財産計算書_一般正味財産_経常外増減_経常外費用 = 51,
        Koeki20_正味財産計算書_一般正味財産_その他 = 52,
        Koeki20_正味財産計算書_一般正味財産_その他_他会計振替 = 53,
        Koeki20_正味財産計算書_一般正味財産_その他_法人税等 = 54,
        Koeki20_正味財産計算書_一般正味財産_その他_税効果調整額 = 55,
        Koeki20_正味財産計算書_一般正味財産_その他_一般正味財産期首残高 = 56,
        Koeki20_正味財産計算書_一般正味財産_その他_一般正味財産期首残高調整額 = 57,
        Koeki20_正味財産計算書_指定正味財産 = 58,
        Koeki20_正味財産計算書_指定正味財産_指定正味財産 = 59,
        Koeki20_正味財産計算書_指定正味財産_指定正味財産_指定正味財産 = 60,
        Koeki20_正味財産計算書_指定正味財産_指定正味財産_評価益 = 61,
        Koeki20_正味財産計算書_指定正味財産_指定正味財産_評価損 = 62,
        Koeki20_正味財産計算書_指定正味財産_指定正味財産_振替額 = 63,
        Koeki20_正味財産計算書_指定正味財産_指定正味財産期首残高 = 64,
        Koeki20_正味財産計算書_基金 = 65,
        Koeki20_正味財産計算書_基金_基金受入額 = 66,
        Koeki20_正味財産計算書_基金_基金返還額 = 67,
        Koeki20_正味財産計算書_基金_基金期首残高 = 68,
        Koeki20_正味財産計算書_基金_代替基金期首残高 = 69,
        /// <summary>
        /// The income and expense statement covers 70 to 85, and the cash flow statement that
        /// follows covers 86 to 103, which closes the Koeki20 block.
        /// </summary>
        Koeki20_収支計算書 = 70,
        Koeki20_収支計算書_事業活動収支 = 71,
        Koeki20_収支計算書_事業活動収支_事業活動収入 = 72,
        Koeki20_収支計算書_事業活動収支_事業活動支出 = 73,
        Koeki20_収支計算書_事業活動収支_法人税等 = 74,
        Koeki20_収支計算書_投資活動収支 = 75,
        Koeki20_収支計算書_投資活動収支_投資活動収入 = 76,
        Koeki20_収支計算書_投資活動収支_投資活動支出 = 77,
        Koeki20_収支計算書_財務活動収支 = 78,
        Koeki20_収支計算書_財務活動収支_財務活動収入 = 79,
        Koeki20_収支計算書_財務活動収支_財務活動支出 = 80,
        Koeki20_収支計算書_予備費支出 = 81,
        Koeki20_収支計算書_予備費支出_予備費 = 82,
        Koeki20_収支計算書_予備費支出_予備費からの振替 = 83,
        Koeki20_収支計算書_その他 = 84,
        Koeki20_収支計算書_その他_前期繰越収支差額 = 85,
        /// <summary>
        /// CashFlowGroup, further down, is another name for 86, the root of this statement.
        /// </summary>
        Koeki20_キャッシュ_フロー計算書 = 86,
        Koeki20_キャッシュ_フロー計算書_事業活動直接法 = 87,
        Koeki20_キャッシュ_フロー計算書_事業活動直接法_事業活動収入 = 88,
        Koeki20_キャッシュ_フロー計算書_事業活動直接法_事業活動支出 = 89,
        Koeki20_キャッシュ_フロー計算書_事業活動直接法_法人税等 = 90,
        Koeki20_キャッシュ_フロー計算書_事業活動間接法 = 91,
        Koeki20_キャッシュ_フロー計算書_事業活動間接法_調整額 = 92,
        Koeki20_キャッシュ_フロー計算書_事業活動間接法_法人税等 = 93,
        Koeki20_キャッシュ_フロー計算書_事業活動間接法_指定正味財産増加収入 = 94,
        Koeki20_キャッシュ_フロー計算書_投資活動共通 = 95,
        Koeki20_キャッシュ_フロー計算書_投資活動共通_投資活動収入 = 96,
        Koeki20_キャッシュ_フロー計算書_投資活動共通_投資活動支出 = 97,
        Koeki20_キャッシュ_フロー計算書_財務活動共通 = 98,
        Koeki20_キャッシュ_フロー計算書_財務活動共通_財務活動収入 = 99,
        Koeki20_キャッシュ_フロー計算書_財務活動共通_財務活動支出 = 100,
        Koeki20_キャッシュ_フロー計算書_その他共通 = 101,
        Koeki20_キャッシュ_フロー計算書_その他共通_換算差額 = 102,
        Koeki20_キャッシュ_フロー計算書_その他共通_期首残高 = 103,

        // 昭和62年施行基準公益
        Koeki62_貸借対照表 = 104,
        /// <summary>
        /// The Koeki62 block lacks the deferred tax, impairment and 特定資産 groups found under
        /// Koeki20, so no fixed offset maps one block onto the other. For example, 現金 is 5 and 108
        /// (offset 103), but 仮払消費税等 is 9 and 111 (offset 102), so matching groups across products
        /// cannot be done by adding a constant.
        /// </summary>
        Koeki62_貸借対照表_資産 = 105,
        Koeki62_貸借対照表_資産_流動資産 = 106,
        Koeki62_貸借対照表_資産_流動資産_現金預金 = 107,
        Koeki62_貸借対照表_資産_流動資産_現金預金_現金 = 108,
        Koeki62_貸借対照表_資産_流動資産_現金預金_預金 = 109,
        Koeki62_貸借対照表_資産_流動資産_その他流動資産 = 110,
        Koeki62_貸借対照表_資産_流動資産_その他流動資産_仮払消費税等 = 111,
        Koeki62_貸借対照表_資産_流動資産_その他流動資産_貸倒引当金 = 112,
        Koeki62_貸借対照表_資産_固定資産 = 113,
        Koeki62_貸借対照表_資産_固定資産_基本財産 = 114,
        Koeki62_貸借対照表_資産_固定資産_基本財産_減価償却累計額 = 115,
        Koeki62_貸借対照表_資産_固定資産_その他固定資産 = 116,
        Koeki62_貸借対照表_資産_固定資産_その他固定資産_減価償却累計額 = 117,
        Koeki62_貸借対照表_負債 = 118,
        Koeki62_貸借対照表_負債_流動負債 = 119,
        Koeki62_貸借対照表_負債_固定負債 = 120,
        Koeki62_貸借対照表_その他 = 121,
        Koeki62_貸借対照表_その他_フロー諸口 = 122,
        Koeki62_貸借対照表_その他_諸口 = 123,
        Koeki62_収支計算書 = 124,
        Koeki62_収支計算書_収入 = 125,
        Koeki62_収支計算書_収入_フロー共用 = 126,
        Koeki62_収支計算書_収入_フロー共用以外 = 127,
        Koeki62_収支計算書_収入_前期繰越収支差額 = 128,
        Koeki62_収支計算書_支出 = 129,
        Koeki62_収支計算書_支出_フロー共用 = 130,
        Koeki62_収支計算書_支出_フロー共用以外 = 131,
        Koeki62_収支計算書_支出_繰入金支出 = 132,
        Koeki62_収支計算書_支出_予備費 = 133,
        Koeki62_収支計算書_支出_予備費からの振替 = 134,
        Koeki62_正味財産ストック式 = 135,
        Koeki62_正味財産ストック式_増加 = 136,
        Koeki62_正味財産ストック式_増加_資産増加 = 137,
        Koeki62_正味財産ストック式_増加_負債減少 = 138,
        Koeki62_正味財産ストック式_減少 = 139,
        Koeki62_正味財産ストック式_減少_資産減少 = 140,
        Koeki62_正味財産ストック式_減少_負債増加 = 141,
        Koeki62_正味財産ストック式_その他 = 142,
        Koeki62_正味財産ストック式_その他_前期繰越正味財産額 = 143,
        /// <summary>
        /// The flow-form statement at 144 has only the two cause groups, 145 and 146, and these end
        /// the Koeki62 block.
        /// </summary>
        Koeki62_正味財産フロー式 = 144,
        Koeki62_正味財産フロー式_増加原因 = 145,
        Koeki62_正味財産フロー式_減少原因 = 146,

        // 平成23年施行基準社福
        Syafuku23_貸借対照表 = 147,
        /// <summary>
        /// The Syafuku23 block runs from 147 to 267. Its balance sheet (147 to 185) names the
        /// equity section 純資産 rather than 正味財産, and its names reach up to seven
        /// underscore-separated segments.
        /// </summary>
        Syafuku23_貸借対照表_資産 = 148,
        Syafuku23_貸借対照表_資産_流動資産 = 149,
        Syafuku23_貸借対照表_資産_流動資産_現金預金 = 150,
        Syafuku23_貸借対照表_資産_流動資産_現金預金_現金 = 151,
        Syafuku23_貸借対照表_資産_流動資産_現金預金_預金 = 152,
        Syafuku23_貸借対照表_資産_流動資産_その他流動資産 = 153,
        Syafuku23_貸借対照表_資産_流動資産_その他流動資産_繰延税金資産 = 154,
        Syafuku23_貸借対照表_資産_流動資産_その他流動資産_仮払消費税等 = 155,
        Syafuku23_貸借対照表_資産_流動資産_その他流動資産_未収消費税等 = 156,
        Syafuku23_貸借対照表_資産_流動資産_その他流動資産_徴収不能引当金 = 157,
        Syafuku23_貸借対照表_資産_流動資産_その他流動資産_貸倒引当金 = 158,
        Syafuku23_貸借対照表_資産_固定資産 = 159,
        Syafuku23_貸借対照表_資産_固定資産_基本財産 = 160,
        Syafuku23_貸借対照表_資産_固定資産_基本財産_減価償却累計額 = 161,
        Syafuku23_貸借対照表_資産_固定資産_基本財産_減損損失累計額 = 162,
        Syafuku23_貸借対照表_資産_固定資産_その他固定資産 = 163,
        /// <summary>
        /// The trailing １, ２ and ３ are full-width digits and part of the identifiers, so code that
        /// refers to these members must use the same characters.
        /// </summary>
        Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１ = 164,
        Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減価償却累計額 = 165,
        Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減損損失累計額 = 166,
        Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産２ = 167,
        Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３ = 168,
        Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３_徴収不能引当金 = 169,
        Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３_繰延税金資産 = 170,
        Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３_貸倒引当金 = 171,
        Syafuku23_貸借対照表_負債 = 172,
        Syafuku23_貸借対照表_負債_流動負債 = 173,
        Syafuku23_貸借対照表_負債_流動負債_未払法人税等 = 174,
        Syafuku23_貸借対照表_負債_流動負債_繰延税金負債 = 175,
        Syafuku23_貸借対照表_負債_固定負債 = 176,
        Syafuku23_貸借対照表_負債_固定負債_繰延税金負債 = 177,
        Syafuku23_貸借対照表_純資産 = 178,
        Syafuku23_貸借対照表_純資産_基本金 = 179,
        Syafuku23_貸借対照表_純資産_基金 = 180,
        Syafuku23_貸借対照表_純資産_元入金 = 181,
        Syafuku23_貸借対照表_純資産_国庫補助金特別積立金 = 182,
        Syafuku23_貸借対照表_純資産_その他の積立金 = 183,
        Syafuku23_貸借対照表_その他 = 184,
        Syafuku23_貸借対照表_その他_諸口 = 185,
        /// <summary>
        /// 事業活動計算書 spans 186 to 221. 就労支援事業販売原価 at 195 owns 196 to 199, and 就労支援事業販管費 at 200 is its
        /// sibling, not its child.
        /// </summary>
        Syafuku23_事業活動計算書 = 186,
        Syafuku23_事業活動計算書_サービス活動増減 = 187,
        Syafuku23_事業活動計算書_サービス活動増減_収益 = 188,
        Syafuku23_事業活動計算書_サービス活動増減_収益_サービス活動収益１ = 189,
        Syafuku23_事業活動計算書_サービス活動増減_収益_就労支援事業収益 = 190,
        Syafuku23_事業活動計算書_サービス活動増減_収益_サービス活動収益２ = 191,
        Syafuku23_事業活動計算書_サービス活動増減_費用 = 192,
        Syafuku23_事業活動計算書_サービス活動増減_費用_サービス活動費用１ = 193,
        Syafuku23_事業活動計算書_サービス活動増減_費用_就労支援事業費用 = 194,
        Syafuku23_事業活動計算書_サービス活動増減_費用_就労支援事業費用_就労支援事業販売原価 = 195,
        Syafuku23_事業活動計算書_サービス活動増減_費用_就労支援事業費用_就労支援事業販売原価_期首製品棚卸高 = 196,
        Syafuku23_事業活動計算書_サービス活動増減_費用_就労支援事業費用_就労支援事業販売原価_当期就労支援事業製造原価 = 197,
        Syafuku23_事業活動計算書_サービス活動増減_費用_就労支援事業費用_就労支援事業販売原価_当期就労支援事業仕入高 = 198,
        Syafuku23_事業活動計算書_サービス活動増減_費用_就労支援事業費用_就労支援事業販売原価_期末商品棚卸高 = 199,
        Syafuku23_事業活動計算書_サービス活動増減_費用_就労支援事業費用_就労支援事業販管費 = 200,
        Syafuku23_事業活動計算書_サービス活動増減_費用_授産事業費用 = 201,
        Syafuku23_事業活動計算書_サービス活動増減_費用_授産事業費用_授産事業費用 = 202,
        Syafuku23_事業活動計算書_サービス活動増減_費用_サービス活動費用２ = 203,
        Syafuku23_事業活動計算書_サービス活動増減_費用_サービス活動費用２_国庫補助金取崩高 = 204,
        Syafuku23_事業活動計算書_サービス活動外増減 = 205,
        Syafuku23_事業活動計算書_サービス活動外増減_収益 = 206,
        Syafuku23_事業活動計算書_サービス活動外増減_費用 = 207,
        Syafuku23_事業活動計算書_特別増減 = 208,
        Syafuku23_事業活動計算書_特別増減_収益 = 209,
        Syafuku23_事業活動計算書_特別増減_費用 = 210,
        Syafuku23_事業活動計算書_特別増減_費用_国庫補助金取崩高 = 211,
        Syafuku23_事業活動計算書_その他 = 212,
        Syafuku23_事業活動計算書_その他_法人税等 = 213,
        Syafuku23_事業活動計算書_その他_税効果調整額 = 214,
        Syafuku23_事業活動計算書_その他_繰越活動増減差額 = 215,
        Syafuku23_事業活動計算書_その他_繰越活動増減差額_前期繰越活動増減差額 = 216,
        Syafuku23_事業活動計算書_その他_繰越活動増減差額_基本金取崩額 = 217,
        Syafuku23_事業活動計算書_その他_繰越活動増減差額_基本金組入金 = 218,
        Syafuku23_事業活動計算書_その他_繰越活動増減差額_基金取崩額 = 219,
        Syafuku23_事業活動計算書_その他_繰越活動増減差額_積立金取崩額 = 220,
        Syafuku23_事業活動計算書_その他_繰越活動増減差額_積立金積立額 = 221,
        /// <summary>
        /// The three detail schedules take 222 to 234, 235 to 236 and 237 to 245, in that order.
        /// </summary>
        Syafuku23_製造原価明細書 = 222,
        Syafuku23_製造原価明細書_材料費 = 223,
        Syafuku23_製造原価明細書_材料費_期首材料棚卸高 = 224,
        Syafuku23_製造原価明細書_材料費_材料費 = 225,
        Syafuku23_製造原価明細書_材料費_期末材料棚卸高 = 226,
        Syafuku23_製造原価明細書_労務費 = 227,
        Syafuku23_製造原価明細書_外注加工費 = 228,
        Syafuku23_製造原価明細書_外注加工費_内外注加工費 = 229,
        Syafuku23_製造原価明細書_経費 = 230,
        Syafuku23_製造原価明細書_経費_国庫補助金取崩高 = 231,
        Syafuku23_製造原価明細書_その他 = 232,
        Syafuku23_製造原価明細書_その他_期首仕掛品棚卸高 = 233,
        Syafuku23_製造原価明細書_その他_期末仕掛品棚卸高 = 234,
        Syafuku23_販管費明細書 = 235,
        Syafuku23_販管費明細書_国庫補助金取崩高 = 236,
        Syafuku23_授産事業費用明細書 = 237,
        Syafuku23_授産事業費用明細書_材料費 = 238,
        Syafuku23_授産事業費用明細書_労務費 = 239,
        Syafuku23_授産事業費用明細書_外注加工費 = 240,
        Syafuku23_授産事業費用明細書_経費 = 241,
        Syafuku23_授産事業費用明細書_経費_国庫補助金取崩高 = 242,
        Syafuku23_授産事業費用明細書_その他 = 243,
        Syafuku23_授産事業費用明細書_その他_期首棚卸高 = 244,
        Syafuku23_授産事業費用明細書_その他_期末棚卸高 = 245,
        /// <summary>
        /// 資金収支計算書 runs from 246 to 267, and 前期末支払資金残高 at 267 is the highest group value in any
        /// block.
        /// </summary>
        Syafuku23_資金収支計算書 = 246,
        Syafuku23_資金収支計算書_事業活動収支 = 247,
        Syafuku23_資金収支計算書_事業活動収支_収入 = 248,
        Syafuku23_資金収支計算書_事業活動収支_支出 = 249,
        Syafuku23_資金収支計算書_事業活動収支_支出_事業活動支出１ = 250,
        Syafuku23_資金収支計算書_事業活動収支_支出_就労支援事業支出 = 251,
        Syafuku23_資金収支計算書_事業活動収支_支出_就労支援事業支出_就労支援事業販売原価支出 = 252,
        Syafuku23_資金収支計算書_事業活動収支_支出_就労支援事業支出_就労支援事業販売原価支出_就労支援事業製造原価支出 = 253,
        Syafuku23_資金収支計算書_事業活動収支_支出_就労支援事業支出_就労支援事業販売原価支出_就労支援事業仕入支出 = 254,
        Syafuku23_資金収支計算書_事業活動収支_支出_就労支援事業支出_就労支援事業販管費支出 = 255,
        Syafuku23_資金収支計算書_事業活動収支_支出_事業活動支出２ = 256,
        Syafuku23_資金収支計算書_施設整備収支 = 257,
        Syafuku23_資金収支計算書_施設整備収支_収入 = 258,
        Syafuku23_資金収支計算書_施設整備収支_支出 = 259,
        Syafuku23_資金収支計算書_その他活動収支 = 260,
        Syafuku23_資金収支計算書_その他活動収支_収入 = 261,
        Syafuku23_資金収支計算書_その他活動収支_支出 = 262,
        Syafuku23_資金収支計算書_予備費支出 = 263,
        Syafuku23_資金収支計算書_予備費支出_予備費 = 264,
        Syafuku23_資金収支計算書_予備費支出_予備費からの振替 = 265,
        Syafuku23_資金収支計算書_その他 = 266,
        Syafuku23_資金収支計算書_その他_前期末支払資金残高 = 267,
        // 他の版の名前
        GeneralAccount = Koeki20_貸借対照表, GeneralFreightForwarderAgent = Koeki20_貸借対照表, BusinessAccountingModeConsulting = Koeki62_貸借対照表, Construction = Syafuku23_貸借対照表,
        // N810 の名前（別名・別の版の値）
        CashFlowGroup = Koeki20_キャッシュ_フロー計算書,
        // N210 の名前（別名・別の版の値）
        流動性預金 = 4000, 流動性預金_事業支援 = 4001, 流動性預金_標準版 = 4002,
        // A250 の名前（別名・別の版の値）
        JournalBSDrGcs = Koeki20_貸借対照表_資産_流動資産_現金預金_現金, JournalBSDrGc = Koeki62_貸借対照表_資産_流動資産_現金預金_現金, JournalBSDrCw = Syafuku23_貸借対照表_資産_流動資産_現金預金_現金,
        /// <summary>
        /// JournalBSDr and JournalCr names give each product's 現金 and 預金 groups a second name: the
        /// Gcs, Gc and Cw forms map to 5/6, 108/109 and 151/152. This follows the way
        /// NpcProductType sets Gcs, Gc and Cw equal to Koeki20, Koeki62 and Syafuku23. Because an
        /// alias shares its target's value, a switch cannot list both as case labels, and turning
        /// the value back into text may yield either name.
        /// </summary>
        JournalCrGcs = Koeki20_貸借対照表_資産_流動資産_現金預金_預金, JournalCrGc = Koeki62_貸借対照表_資産_流動資産_現金預金_預金, JournalCrCw = Syafuku23_貸借対照表_資産_流動資産_現金預金_預金,
        // A270 の名前（別名・別の版の値）
        Nyushukkin_JixSeikyuKmk = 2700, Nyushukkin_KamittyosenKmk = 2701, Nyushukkin_KaijitoKmk = 2702, Nyushukkin_SeisyomenKmk = 2703, Nyushukkin_GenkinGoSendgetuKmk = 2704,
        /// <summary>
        /// Nyushukkin_, Kyo_, Uriagekin and the other members here take 2700 to 2710, each with a
        /// distinct value, and 流動性預金 takes 4000 to 4002; all of these lie outside 0 to 267, so no
        /// block range includes them. GeneralAccount and GeneralFreightForwarderAgent both equal 1,
        /// BusinessAccountingModeConsulting equals 104 and Construction equals 147, the
        /// balance-sheet roots of the three blocks.
        /// </summary>
        Kyo_NyushukinSeikyuKmk = 2705, Kyo_Kisankin_ChokinJikoKmk = 2706, Kyo_Zantei_KifuKoukenChou_SeidoKmk = 2707, Uriagekin = 2708, RishikakekinShohizei = 2709, KairikakekinShohizei = 2710,
    }
}
