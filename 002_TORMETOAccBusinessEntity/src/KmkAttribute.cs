using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目属性定義クラスのルートになるクラス。
    /// </summary>
    public static class KmkAttribute
    {
        #region 公益法人

        /// <summary>
        /// 公益法人の科目属性定義クラスのルートになる入れ子クラス。
        /// </summary>
        public static class Koeki20
        {
            #region _現金預金

            /// <summary>
            /// 現金・預金関係の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _現金預金
            {
                /// <summary>
                /// 現金科目。
                /// </summary>
                public const int 現金 = 111000;

                /// <summary>
                /// 預金科目。
                /// </summary>
                public const int 預金 = 112000;
            }

            #endregion

            #region _その他の流動資産

            /// <summary>
            /// その他の流動資産の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _その他の流動資産
            {
                /// <summary>
                /// 流動資産１科目。
                /// </summary>
                public const int 流動資産１ = 115000;

                /// <summary>
                /// 受取手形科目。
                /// </summary>
                public const int 受取手形 = 115100;

                /// <summary>
                /// 流動資産２科目。
                /// </summary>
                public const int 流動資産２ = 115200;

                /// <summary>
                /// 繰延税金資産科目。
                /// </summary>
                public const int 繰延税金資産 = 118700;

                /// <summary>
                /// 仮払消費税等科目。
                /// </summary>
                public const int 仮払消費税等 = 118800;

                /// <summary>
                /// 流動資産３科目。
                /// </summary>
                public const int 流動資産３ = 118900;

                /// <summary>
                /// 貸倒引当金科目。
                /// </summary>
                public const int 貸倒引当金 = 119000;

                /// <summary>
                /// 流動資産４科目。
                /// </summary>
                public const int 流動資産４ = 119050;
            }

            #endregion

            #region _基本財産

            /// <summary>
            /// 基本財産の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _基本財産
            {
                /// <summary>
                /// 基本財産１科目。
                /// </summary>
                public const int 基本財産１ = 119100;

                /// <summary>
                /// 減価償却累計額科目。
                /// </summary>
                public const int 減価償却累計額 = 119900;

                /// <summary>
                /// 減損損失累計額科目。
                /// </summary>
                public const int 減損損失累計額 = 119950;

                /// <summary>
                /// 基本財産２科目。
                /// </summary>
                public const int 基本財産２ = 120000;
            }

            #endregion

            #region _特定資産

            /// <summary>
            /// 特定資産の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _特定資産
            {
                /// <summary>
                /// 特定資産１科目。
                /// </summary>
                public const int 特定資産１ = 120100;

                /// <summary>
                /// 減価償却累計額科目。
                /// </summary>
                public const int 減価償却累計額 = 120200;

                /// <summary>
                /// 減損損失累計額科目。
                /// </summary>
                public const int 減損損失累計額 = 120300;

                /// <summary>
                /// 特定資産２科目。
                /// </summary>
                public const int 特定資産２ = 120400;
            }

            #endregion

            #region _その他の固定資産

            /// <summary>
            /// その他の固定資産の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _その他の固定資産
            {
                /// <summary>
                /// 固定資産１科目。
                /// </summary>
                public const int 固定資産１ = 121000;

                /// <summary>
                /// 減価償却累計額科目。
                /// </summary>
                public const int 減価償却累計額 = 121900;

                /// <summary>
                /// 減損損失累計額科目。
                /// </summary>
                public const int 減損損失累計額 = 121950;

                /// <summary>
                /// 固定資産２科目。
                /// </summary>
                public const int 固定資産２ = 122000;

                /// <summary>
                /// 繰延税金資産科目。
                /// </summary>
                public const int 繰延税金資産 = 125000;

                /// <summary>
                /// 貸倒引当金科目。
                /// </summary>
                public const int 貸倒引当金 = 125500;

                /// <summary>
                /// 固定資産３科目。
                /// </summary>
                public const int 固定資産３ = 126000;
            }

            #endregion

            #region _流動負債

            /// <summary>
            /// 流動負債の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _流動負債
            {
                /// <summary>
                /// 流動負債１科目。
                /// </summary>
                public const int 流動負債１ = 131000;

                /// <summary>
                /// 支払手形科目。
                /// </summary>
                public const int 支払手形 = 131100;

                /// <summary>
                /// 流動負債２科目。
                /// </summary>
                public const int 流動負債２ = 131200;

                /// <summary>
                /// 引当金科目。
                /// </summary>
                public const int 引当金 = 132000;

                /// <summary>
                /// 流動負債３科目。
                /// </summary>
                public const int 流動負債３ = 132100;

                /// <summary>
                /// 繰延税金負債科目。
                /// </summary>
                public const int 繰延税金負債 = 133000;

                /// <summary>
                /// 仮受消費税等科目。
                /// </summary>
                public const int 仮受消費税等 = 133500;

                /// <summary>
                /// 流動負債４科目。
                /// </summary>
                public const int 流動負債４ = 133600;

                /// <summary>
                /// 割引手形科目。
                /// </summary>
                public const int 割引手形 = 133800;

                /// <summary>
                /// 裏書手形科目。
                /// </summary>
                public const int 裏書手形 = 133900;

                /// <summary>
                /// 流動負債５科目。
                /// </summary>
                public const int 流動負債５ = 133950;
            }

            #endregion

            #region _固定負債

            /// <summary>
            /// 固定負債の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _固定負債
            {
                /// <summary>
                /// 固定負債１科目。
                /// </summary>
                public const int 固定負債１ = 134000;

                /// <summary>
                /// 引当金科目。
                /// </summary>
                public const int 引当金 = 135000;

                /// <summary>
                /// 固定負債２科目。
                /// </summary>
                public const int 固定負債２ = 135100;

                /// <summary>
                /// 繰延税金負債科目。
                /// </summary>
                public const int 繰延税金負債 = 137000;

                /// <summary>
                /// 固定負債３科目。
                /// </summary>
                public const int 固定負債３ = 138000;
            }

            #endregion

            #region _正味財産

            /// <summary>
            /// 正味財産の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _正味財産
            {
                /// <summary>
                /// 基金科目。
                /// </summary>
                public const int 基金 = 140500;

                /// <summary>
                /// 基金基本財産への充当額科目。
                /// </summary>
                public const int 基金基本財産への充当額 = 140600;

                /// <summary>
                /// 基金特定資産への充当額科目。
                /// </summary>
                public const int 基金特定資産への充当額 = 140700;

                /// <summary>
                /// 指定正味財産科目。
                /// </summary>
                public const int 指定正味財産 = 141100;

                /// <summary>
                /// 指定正味基本財産への充当額科目。
                /// </summary>
                public const int 指定正味基本財産への充当額 = 145000;

                /// <summary>
                /// 指定正味特定資産への充当額科目。
                /// </summary>
                public const int 指定正味特定資産への充当額 = 146000;

                /// <summary>
                /// 代替基金科目。
                /// </summary>
                public const int 代替基金 = 146500;

                /// <summary>
                /// 一般正味基本財産への充当額科目。
                /// </summary>
                public const int 一般正味基本財産への充当額 = 147000;

                /// <summary>
                /// 一般正味特定資産への充当額科目。
                /// </summary>
                public const int 一般正味特定資産への充当額 = 148000;
            }

            #endregion

            #region _収支計算書

            /// <summary>
            /// 収支計算書の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _収支計算書
            {
                /// <summary>
                /// 事業活動収入科目。
                /// </summary>
                public const int 事業活動収入 = 670000;

                /// <summary>
                /// 事業活動支出科目。
                /// </summary>
                public const int 事業活動支出 = 673000;

                /// <summary>
                /// 法人税等の支払額科目。
                /// </summary>
                public const int 法人税等の支払額 = 673500;

                /// <summary>
                /// 投資活動収入科目。
                /// </summary>
                public const int 投資活動収入 = 680000;

                /// <summary>
                /// 投資活動支出科目。
                /// </summary>
                public const int 投資活動支出 = 683000;

                /// <summary>
                /// 財務活動収入科目。
                /// </summary>
                public const int 財務活動収入 = 686000;

                /// <summary>
                /// 財務活動支出科目。
                /// </summary>
                public const int 財務活動支出 = 689000;

                /// <summary>
                /// 予備費科目。
                /// </summary>
                public const int 予備費 = 689100;

                /// <summary>
                /// 予備費から振替科目。
                /// </summary>
                public const int 予備費から振替 = 689200;

                /// <summary>
                /// 前期繰越収支差額科目。
                /// </summary>
                public const int 前期繰越収支差額 = 689900;
            }
            
            #endregion

            #region _諸口

            /// <summary>
            /// 諸口の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _諸口
            {
                /// <summary>
                /// 諸口科目。
                /// </summary>
                public const int 諸口 = 199990;
            }

            #endregion

            #region _一般正味財産

            /// <summary>
            /// 一般正味財産の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _一般正味財産
            {
                /// <summary>
                /// 経常収益科目。
                /// </summary>
                public const int 経常収益 = 250000;

                /// <summary>
                /// 経常費用科目。
                /// </summary>
                public const int 経常費用 = 253000;

                /// <summary>
                /// 評価損益等科目。
                /// </summary>
                public const int 評価損益等 = 258000;

                /// <summary>
                /// 経常外収益科目。
                /// </summary>
                public const int 経常外収益 = 260000;

                /// <summary>
                /// 経常外費用科目。
                /// </summary>
                public const int 経常外費用 = 263000;

                /// <summary>
                /// 他会計振替科目。
                /// </summary>
                public const int 他会計振替 = 263200;

                /// <summary>
                /// 法人税等科目。
                /// </summary>
                public const int 法人税等 = 263500;

                /// <summary>
                /// 法人税等追徴額科目。
                /// </summary>
                public const int 法人税等追徴額 = 263600;

                /// <summary>
                /// 法人税等還付額科目。
                /// </summary>
                public const int 法人税等還付額 = 263700;

                /// <summary>
                /// 法人税等調整額科目。
                /// </summary>
                public const int 法人税等調整額 = 263800;

                /// <summary>
                /// 過年度法人税等調整額科目。
                /// </summary>
                public const int 過年度法人税等調整額 = 263850;

                /// <summary>
                /// その他税効果科目。
                /// </summary>
                public const int その他税効果 = 263900;

                /// <summary>
                /// 一般正味財産期首残高科目。
                /// </summary>
                public const int 一般正味財産期首残高 = 264000;

                /// <summary>
                /// 一般正味財産期首残高調整額科目。
                /// </summary>
                public const int 一般正味財産期首残高調整額 = 264500;
            }

            #endregion

            #region _指定正味財産

            /// <summary>
            /// 指定正味財産の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _指定正味財産
            {
                /// <summary>
                /// 指定正味財産科目。
                /// </summary>
                public const int 指定正味財産 = 266000;

                /// <summary>
                /// 評価益科目。
                /// </summary>
                public const int 評価益 = 266500;

                /// <summary>
                /// 評価損科目。
                /// </summary>
                public const int 評価損 = 267000;

                /// <summary>
                /// 評価損益科目。
                /// </summary>
                public const int 評価損益 = 267300;

                /// <summary>
                /// 振替額科目。
                /// </summary>
                public const int 振替額 = 267500;

                /// <summary>
                /// 指定正味財産期首残高科目。
                /// </summary>
                public const int 指定正味財産期首残高 = 268000;
            }

            #endregion

            #region _基金

            /// <summary>
            /// 基金の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _基金
            {
                /// <summary>
                /// 基金受入額科目。
                /// </summary>
                public const int 基金受入額 = 269000;

                /// <summary>
                /// 基金返還額科目。
                /// </summary>
                public const int 基金返還額 = 269100;

                /// <summary>
                /// 基金期首残高科目。
                /// </summary>
                public const int 基金期首残高 = 269500;

                /// <summary>
                /// 代替基金期首残高科目。
                /// </summary>
                public const int 代替基金期首残高 = 269600;
            }

            #endregion

            #region _キャッシュ_フロー共通

            /// <summary>
            /// キャッシュフロー (共通) の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _キャッシュ_フロー共通
            {
                /// <summary>
                /// 投資活動収入科目。
                /// </summary>
                public const int 投資活動収入 = 893000;

                /// <summary>
                /// 投資活動支出科目。
                /// </summary>
                public const int 投資活動支出 = 895000;

                /// <summary>
                /// 財務活動収入科目。
                /// </summary>
                public const int 財務活動収入 = 897000;

                /// <summary>
                /// 財務活動支出科目。
                /// </summary>
                public const int 財務活動支出 = 899000;

                /// <summary>
                /// 換算差額科目。
                /// </summary>
                public const int 換算差額 = 899700;

                /// <summary>
                /// 期首残高科目。
                /// </summary>
                public const int 期首残高 = 899800;
            }

            #endregion

            #region _キャッシュ_フロー直接

            /// <summary>
            /// キャッシュフロー (直接法) の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _キャッシュ_フロー直接
            {
                /// <summary>
                /// 事業活動収入科目。
                /// </summary>
                public const int 事業活動収入 = 890000;

                /// <summary>
                /// 事業活動支出科目。
                /// </summary>
                public const int 事業活動支出 = 891000;

                /// <summary>
                /// 法人税等の支払額科目。
                /// </summary>
                public const int 法人税等の支払額 = 891500;
            }

            #endregion

            #region _キャッシュ_フロー間接

            /// <summary>
            /// キャッシュフロー (間接法) の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _キャッシュ_フロー間接
            {
                /// <summary>
                /// 事業活動調整項目科目。
                /// </summary>
                public const int 事業活動調整項目 = 892000;

                /// <summary>
                /// 事業活動法人税等の支払額科目。
                /// </summary>
                public const int 事業活動法人税等の支払額 = 892300;

                /// <summary>
                /// 事業活動指定正味財産増加収入科目。
                /// </summary>
                public const int 事業活動指定正味財産増加収入 = 892500;
            }

            #endregion
        }

        #endregion

        #region 社会福祉法人

        /// <summary>
        /// 社会福祉法人の科目属性定義クラスのルートになる入れ子クラス。
        /// </summary>
        public static class Syafuku23
        {
            #region _現金預金

            /// <summary>
            /// 現金預金の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _現金預金
            {
                /// <summary>
                /// 現金科目。
                /// </summary>
                public const int 現金 = 111100;

                /// <summary>
                /// 当座預金科目。
                /// </summary>
                public const int 当座預金 = 112100;

                /// <summary>
                /// 普通預金科目。
                /// </summary>
                public const int 普通預金 = 113100;

                /// <summary>
                /// 納税準備預金科目。
                /// </summary>
                public const int 納税準備預金 = 113900;

                /// <summary>
                /// 貯蓄預金科目。
                /// </summary>
                public const int 貯蓄預金 = 114000;

                /// <summary>
                /// 通知預金科目。
                /// </summary>
                public const int 通知預金 = 114100;

                /// <summary>
                /// その他流動性預金科目。
                /// </summary>
                public const int その他流動性預金 = 114200;

                /// <summary>
                /// 定期預金科目。
                /// </summary>
                public const int 定期預金 = 114300;

                /// <summary>
                /// 定期積金科目。
                /// </summary>
                public const int 定期積金 = 114800;

                /// <summary>
                /// その他固定性預金科目。
                /// </summary>
                public const int その他固定性預金 = 114900;
            }
            #endregion

            #region _流動資産

            /// <summary>
            /// 流動資産の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _流動資産
            {
                /// <summary>
                /// 有価証券科目。
                /// </summary>
                public const int 有価証券 = 115100;

                /// <summary>
                /// 事業未収金科目。
                /// </summary>
                public const int 事業未収金 = 118000;

                /// <summary>
                /// 未収金科目。
                /// </summary>
                public const int 未収金 = 118100;

                /// <summary>
                /// 未収補助金科目。
                /// </summary>
                public const int 未収補助金 = 118200;

                /// <summary>
                /// 未収収益科目。
                /// </summary>
                public const int 未収収益 = 118220;

                /// <summary>
                /// 受取手形科目。
                /// </summary>
                public const int 受取手形 = 118250;

                /// <summary>
                /// 貯蔵品科目。
                /// </summary>
                public const int 貯蔵品 = 118300;

                /// <summary>
                /// 商品／製品科目。
                /// </summary>
                public const int 商品_製品 = 118320;

                /// <summary>
                /// 仕掛品科目。
                /// </summary>
                public const int 仕掛品 = 118340;

                /// <summary>
                /// 原材料科目。
                /// </summary>
                public const int 原材料 = 118360;

                /// <summary>
                /// 立替金科目。
                /// </summary>
                public const int 立替金 = 118400;

                /// <summary>
                /// 前払金科目。
                /// </summary>
                public const int 前払金 = 118500;

                /// <summary>
                /// 前払費用科目。
                /// </summary>
                public const int 前払費用 = 118520;

                /// <summary>
                /// 1年以内長期貸付金科目。
                /// </summary>
                public const int 一年以内長期貸付金 = 118550;

                /// <summary>
                /// 短期貸付金科目。
                /// </summary>
                public const int 短期貸付金 = 118600;

                /// <summary>
                /// 貸付金科目。
                /// </summary>
                public const int 貸付金 = 118650;

                /// <summary>
                /// 経理区分勘定科目。
                /// </summary>
                public const int 経理区分勘定 = 118850;

                /// <summary>
                /// 仮払金科目。
                /// </summary>
                public const int 仮払金 = 118900;

                /// <summary>
                /// 繰延税金資産科目。
                /// </summary>
                public const int 繰延税金資産 = 118950;

                /// <summary>
                /// その他の流動資産科目。
                /// </summary>
                public const int その他の流動資産 = 119000;

                /// <summary>
                /// 仮払消費税等科目。
                /// </summary>
                public const int 仮払消費税等 = 119100;

                /// <summary>
                /// 未収消費税等科目。
                /// </summary>
                public const int 未収消費税等 = 119700;

                /// <summary>
                /// 貸倒引当金科目。
                /// </summary>
                public const int 貸倒引当金 = 119800;

                /// <summary>
                /// 徴収不能引当金科目。
                /// </summary>
                public const int 徴収不能引当金 = 119900;
            }

            #endregion

            #region _基本財産

            /// <summary>
            /// 基本財産の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _基本財産
            {
                /// <summary>
                /// 土地科目。
                /// </summary>
                public const int 土地 = 120000;

                /// <summary>
                /// 基本財産特定預金科目。
                /// </summary>
                public const int 基本財産特定預金 = 120050;

                /// <summary>
                /// 建物科目。
                /// </summary>
                public const int 建物 = 120100;

                /// <summary>
                /// 建物附属設備科目。
                /// </summary>
                public const int 建物附属設備 = 120200;

                /// <summary>
                /// 土地２科目。
                /// </summary>
                public const int 土地２ = 120300;

                /// <summary>
                /// 基本財産特定預金２科目。
                /// </summary>
                public const int 基本財産特定預金２ = 120500;

                /// <summary>
                /// 有価証券科目。
                /// </summary>
                public const int 有価証券 = 120700;

                /// <summary>
                /// 減価償却累計額科目。
                /// </summary>
                public const int 減価償却累計額 = 120900;

                /// <summary>
                /// 減損損失累計額科目。
                /// </summary>
                public const int 減損損失累計額 = 120950;
            }

            #endregion

            #region _その他の固定資産

            /// <summary>
            /// その他の固定資産の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _その他の固定資産
            {
                /// <summary>
                /// 土地科目。
                /// </summary>
                public const int 土地 = 121000;

                /// <summary>
                /// 建物科目。
                /// </summary>
                public const int 建物 = 121100;

                /// <summary>
                /// 建物付属設備科目。
                /// </summary>
                public const int 建物付属設備 = 121300;

                /// <summary>
                /// 構築物科目。
                /// </summary>
                public const int 構築物 = 121500;

                /// <summary>
                /// 機械及び装置科目。
                /// </summary>
                public const int 機械及び装置 = 121700;

                /// <summary>
                /// 車輌運搬具科目。
                /// </summary>
                public const int 車輌運搬具 = 121900;

                /// <summary>
                /// 器具及び備品科目。
                /// </summary>
                public const int 器具及び備品 = 122100;

                /// <summary>
                /// 土地２科目。
                /// </summary>
                public const int 土地２ = 122700;

                /// <summary>
                /// 建設仮勘定科目。
                /// </summary>
                public const int 建設仮勘定 = 122800;

                /// <summary>
                /// その他の固定資産１科目。
                /// </summary>
                public const int その他の固定資産１ = 122850;

                /// <summary>
                /// 減価償却累計額科目。
                /// </summary>
                public const int 減価償却累計額 = 122900;

                /// <summary>
                /// 減損損失累計額科目。
                /// </summary>
                public const int 減損損失累計額 = 122950;

                /// <summary>
                /// 有形リース資産科目。
                /// </summary>
                public const int 有形リース資産 = 123000;

                /// <summary>
                /// 権利科目。
                /// </summary>
                public const int 権利 = 123100;

                /// <summary>
                /// 無形固定資産科目。
                /// </summary>
                public const int 無形固定資産 = 123300;

                /// <summary>
                /// ソフトウェア科目。
                /// </summary>
                public const int ソフトウェア = 123400;

                /// <summary>
                /// 無形リース資産科目。
                /// </summary>
                public const int 無形リース資産 = 123500;

                /// <summary>
                /// 元入金科目。
                /// </summary>
                public const int 元入金 = 124000;

                /// <summary>
                /// 投資有価証券科目。
                /// </summary>
                public const int 投資有価証券 = 124100;

                /// <summary>
                /// 長期貸付金科目。
                /// </summary>
                public const int 長期貸付金 = 124300;

                /// <summary>
                /// 引当資産科目。
                /// </summary>
                public const int 引当資産 = 124350;

                /// <summary>
                /// 積立資産科目。
                /// </summary>
                public const int 積立資産 = 124400;

                /// <summary>
                /// 差入保証金科目。
                /// </summary>
                public const int 差入保証金 = 124500;

                /// <summary>
                /// 預け金科目。
                /// </summary>
                public const int 預け金 = 124700;

                /// <summary>
                /// 長期前払費用科目。
                /// </summary>
                public const int 長期前払費用 = 124800;

                /// <summary>
                /// 貸倒引当金科目。
                /// </summary>
                public const int 貸倒引当金 = 125000;

                /// <summary>
                /// 徴収不能引当金科目。
                /// </summary>
                public const int 徴収不能引当金 = 125900;

                /// <summary>
                /// 公益事業会計元入金科目。
                /// </summary>
                public const int 公益事業会計元入金 = 127000;

                /// <summary>
                /// 収益事業会計元入金科目。
                /// </summary>
                public const int 収益事業会計元入金 = 127100;

                /// <summary>
                /// 措置施設繰越特定預金科目。
                /// </summary>
                public const int 措置施設繰越特定預金 = 127200;

                /// <summary>
                /// 特定預金科目。
                /// </summary>
                public const int 特定預金 = 127500;

                /// <summary>
                /// 積立預金科目。
                /// </summary>
                public const int 積立預金 = 127700;

                /// <summary>
                /// 繰延税金資産科目。
                /// </summary>
                public const int 繰延税金資産 = 127800;

                /// <summary>
                /// その他の固定資産２科目。
                /// </summary>
                public const int その他の固定資産２ = 128000;
            }

            #endregion

            #region _流動負債

            /// <summary>
            /// 流動負債の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _流動負債
            {
                /// <summary>
                /// 短期運営資金借入金科目。
                /// </summary>
                public const int 短期運営資金借入金 = 130100;

                /// <summary>
                /// 未払金科目。
                /// </summary>
                public const int 未払金 = 131200;

                /// <summary>
                /// 事業未払金科目。
                /// </summary>
                public const int 事業未払金 = 131250;

                /// <summary>
                /// 施設整備等未払金科目。
                /// </summary>
                public const int 施設整備等未払金 = 131300;

                /// <summary>
                /// その他の未払金科目。
                /// </summary>
                public const int その他の未払金 = 131350;

                /// <summary>
                /// 支払手形科目。
                /// </summary>
                public const int 支払手形 = 131450;

                /// <summary>
                /// 未返還金科目。
                /// </summary>
                public const int 未返還金 = 131550;

                /// <summary>
                /// 他会計区分借入金科目。
                /// </summary>
                public const int 他会計区分借入金 = 131600;

                /// <summary>
                /// 会計区分外借入金科目。
                /// </summary>
                public const int 会計区分外借入金 = 131700;

                /// <summary>
                /// 借入金科目。
                /// </summary>
                public const int 借入金 = 131800;

                /// <summary>
                /// リース債務科目。
                /// </summary>
                public const int リース債務 = 131830;

                /// <summary>
                /// 借入金科目２。
                /// </summary>
                public const int 借入金２ = 131860;

                /// <summary>
                /// 未払金科目２。
                /// </summary>
                public const int 未払金２ = 131890;

                /// <summary>
                /// 預り金科目。
                /// </summary>
                public const int 預り金 = 131920;

                /// <summary>
                /// 前受金科目。
                /// </summary>
                public const int 前受金 = 131950;

                /// <summary>
                /// 借入金科目３。
                /// </summary>
                public const int 借入金３ = 131980;

                /// <summary>
                /// 経理区分勘定科目。
                /// </summary>
                public const int 経理区分勘定 = 132000;

                /// <summary>
                /// 仮受金科目。
                /// </summary>
                public const int 仮受金 = 132100;

                /// <summary>
                /// その他流動負債科目。
                /// </summary>
                public const int その他流動負債 = 132200;

                /// <summary>
                /// 仮受消費税等科目。
                /// </summary>
                public const int 仮受消費税等 = 132500;

                /// <summary>
                /// 未払消費税等科目。
                /// </summary>
                public const int 未払消費税等 = 132600;

                /// <summary>
                /// 割引手形科目。
                /// </summary>
                public const int 割引手形 = 132800;

                /// <summary>
                /// 裏書手形科目。
                /// </summary>
                public const int 裏書手形 = 132900;

                /// <summary>
                /// 引当金科目。
                /// </summary>
                public const int 引当金 = 133100;

                /// <summary>
                /// 未払法人税等科目。
                /// </summary>
                public const int 未払法人税等 = 133200;

                /// <summary>
                /// 繰延税金負債科目。
                /// </summary>
                public const int 繰延税金負債 = 133300;

                /// <summary>
                /// その他の流動負債科目。
                /// </summary>
                public const int その他の流動負債 = 133400;
            }

            #endregion

            #region _固定負債

            /// <summary>
            /// 固定負債の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _固定負債
            {
                /// <summary>
                /// 設備資金借入金科目。
                /// </summary>
                public const int 設備資金借入金 = 134100;

                /// <summary>
                /// 長期運営資金借入金科目。
                /// </summary>
                public const int 長期運営資金借入金 = 134200;

                /// <summary>
                /// リース債務科目。
                /// </summary>
                public const int リース債務 = 134400;

                /// <summary>
                /// 長期借入金科目。
                /// </summary>
                public const int 長期借入金 = 134500;

                /// <summary>
                /// 退職給付引当金科目。
                /// </summary>
                public const int 退職給付引当金 = 134600;

                /// <summary>
                /// 引当金科目。
                /// </summary>
                public const int 引当金 = 134700;

                /// <summary>
                /// 長期未払金科目。
                /// </summary>
                public const int 長期未払金 = 134800;

                /// <summary>
                /// 長期預り金科目。
                /// </summary>
                public const int 長期預り金 = 134900;

                /// <summary>
                /// 繰延税金負債科目。
                /// </summary>
                public const int 繰延税金負債 = 135000;

                /// <summary>
                /// その他の固定負債科目。
                /// </summary>
                public const int その他の固定負債 = 135100;
                
                /// <summary>
                /// その他固定負債科目２。
                /// </summary>
                public const int その他固定負債２ = 137000;
            }

            #endregion

            #region _純資産

            /// <summary>
            /// 純資産の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _純資産
            {
                /// <summary>
                /// 基本金科目。
                /// </summary>
                public const int 基本金 = 141100;

                /// <summary>
                /// 基金科目。
                /// </summary>
                public const int 基金 = 142100;

                /// <summary>
                /// 元入金科目。
                /// </summary>
                public const int 元入金 = 142500;

                /// <summary>
                /// 国庫補助金等特別積立金科目。
                /// </summary>
                public const int 国庫補助金等特別積立金 = 143100;

                /// <summary>
                /// その他の積立金科目。
                /// </summary>
                public const int その他の積立金 = 145300;
            }
            
            #endregion

            #region _就労製造原価

            /// <summary>
            /// 就労製造原価の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _就労製造原価
            {
                /// <summary>
                /// 期首材料棚卸高科目。
                /// </summary>
                public const int 期首材料棚卸高 = 371100;

                /// <summary>
                /// 材料費科目。
                /// </summary>
                public const int 材料費 = 371200;

                /// <summary>
                /// 期末材料棚卸高科目。
                /// </summary>
                public const int 期末材料棚卸高 = 371300;

                /// <summary>
                /// 労務費科目。
                /// </summary>
                public const int 労務費 = 372100;

                /// <summary>
                /// 外注加工費科目。
                /// </summary>
                public const int 外注加工費 = 373100;

                /// <summary>
                /// 内部外注加工費科目。
                /// </summary>
                public const int 内部外注加工費 = 373200;

                /// <summary>
                /// 経費１科目。
                /// </summary>
                public const int 経費１ = 374100;

                /// <summary>
                /// 国庫補助金取崩額科目。
                /// </summary>
                public const int 国庫補助金取崩額 = 374500;

                /// <summary>
                /// 経費２科目。
                /// </summary>
                public const int 経費２ = 374600;

                /// <summary>
                /// 期首仕掛品棚卸高科目。
                /// </summary>
                public const int 期首仕掛品棚卸高 = 375100;

                /// <summary>
                /// 期末仕掛品棚卸高科目。
                /// </summary>
                public const int 期末仕掛品棚卸高 = 375200;
            }
            
            #endregion

            #region _販管費

            /// <summary>
            /// 販管費の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _販管費
            {
                /// <summary>
                /// 販管費１科目。
                /// </summary>
                public const int 販管費１ = 477100;
                
                /// <summary>
                /// 国庫補助金取崩額科目。
                /// </summary>
                public const int 国庫補助金取崩額 = 477500;
                
                /// <summary>
                /// 販管費２科目。
                /// </summary>
                public const int 販管費２ = 477600;
            }
            
            #endregion

            #region _授産製造原価

            /// <summary>
            /// 授産製造原価の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _授産製造原価
            {
                /// <summary>
                /// 材料費科目。
                /// </summary>
                public const int 材料費 = 578200;

                /// <summary>
                /// 労務費科目。
                /// </summary>
                public const int 労務費 = 578400;

                /// <summary>
                /// 外注加工費科目。
                /// </summary>
                public const int 外注加工費 = 578500;

                /// <summary>
                /// 内部外注加工費科目。
                /// </summary>
                public const int 内部外注加工費 = 578600;

                /// <summary>
                /// 経費１科目。
                /// </summary>
                public const int 経費１ = 578700;

                /// <summary>
                /// 国庫補助金取崩額科目。
                /// </summary>
                public const int 国庫補助金取崩額 = 578800;

                /// <summary>
                /// 経費２科目。
                /// </summary>
                public const int 経費２ = 578900;

                /// <summary>
                /// 期首棚卸高科目。
                /// </summary>
                public const int 期首棚卸高 = 579100;

                /// <summary>
                /// 期末棚卸高科目。
                /// </summary>
                public const int 期末棚卸高 = 579200;
            }

            #endregion

            #region _事業活動

            /// <summary>
            /// 事業活動の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _事業活動
            {
                /// <summary>
                /// サービス活動収益１科目。
                /// </summary>
                public const int サービス活動収益１ = 250000;

                /// <summary>
                /// 就労支援事業収益科目。
                /// </summary>
                public const int 就労支援事業収益 = 250300;

                /// <summary>
                /// サービス活動収益２科目。
                /// </summary>
                public const int サービス活動収益２ = 250500;

                /// <summary>
                /// サービス活動費用１科目。
                /// </summary>
                public const int サービス活動費用１ = 251000;

                /// <summary>
                /// 期首製品商品棚卸高科目。
                /// </summary>
                public const int 期首製品商品棚卸高 = 252100;

                /// <summary>
                /// 当期就労支援事業仕入原価科目。
                /// </summary>
                public const int 当期就労支援事業仕入原価 = 252150;

                /// <summary>
                /// 期末製品商品棚卸高科目。
                /// </summary>
                public const int 期末製品商品棚卸高 = 252200;

                /// <summary>
                /// サービス活動費用２科目。
                /// </summary>
                public const int サービス活動費用２ = 253000;

                /// <summary>
                /// 国庫補助金取崩額＿サービス科目。
                /// </summary>
                public const int 国庫補助金取崩額サービス = 254000;

                /// <summary>
                /// サービス活動費用３科目。
                /// </summary>
                public const int サービス活動費用３ = 255000;

                /// <summary>
                /// サービス活動外収益科目。
                /// </summary>
                public const int サービス活動外収益 = 256000;

                /// <summary>
                /// サービス活動外費用科目。
                /// </summary>
                public const int サービス活動外費用 = 257000;

                /// <summary>
                /// 特別収益科目。
                /// </summary>
                public const int 特別収益 = 260000;

                /// <summary>
                /// 特別費用１科目。
                /// </summary>
                public const int 特別費用１ = 261000;

                /// <summary>
                /// 国庫補助金取崩額＿特別科目。
                /// </summary>
                public const int 国庫補助金取崩額特別 = 262000;

                /// <summary>
                /// 特別費用２科目。
                /// </summary>
                public const int 特別費用２ = 263000;

                /// <summary>
                /// 法人税等科目。
                /// </summary>
                public const int 法人税等 = 263500;

                /// <summary>
                /// 法人税等追徴額科目。
                /// </summary>
                public const int 法人税等追徴額 = 263600;

                /// <summary>
                /// 法人税等還付額科目。
                /// </summary>
                public const int 法人税等還付額 = 263700;

                /// <summary>
                /// 法人税等調整額科目。
                /// </summary>
                public const int 法人税等調整額 = 263800;

                /// <summary>
                /// 過年度法人税等調整額科目。
                /// </summary>
                public const int 過年度法人税等調整額 = 263850;

                /// <summary>
                /// その他税効果科目。
                /// </summary>
                public const int その他税効果 = 263900;

                /// <summary>
                /// 基本金取崩額科目。
                /// </summary>
                public const int 基本金取崩額 = 266000;

                /// <summary>
                /// 基本金組入額科目。
                /// </summary>
                public const int 基本金組入額 = 266500;

                /// <summary>
                /// 基金取崩額科目。
                /// </summary>
                public const int 基金取崩額 = 266700;

                /// <summary>
                /// 積立金取崩額科目。
                /// </summary>
                public const int 積立金取崩額 = 267000;

                /// <summary>
                /// 積立金積立額科目。
                /// </summary>
                public const int 積立金積立額 = 267500;
            }
            
            #endregion

            #region _前期繰越活動増減差額

            /// <summary>
            /// 前期繰越活動増減差額の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _前期繰越活動増減差額
            {
                /// <summary>
                /// 前期繰越活動増減差額科目。
                /// </summary>
                public const int 前期繰越活動増減差額 = 264000;
            }
            
            #endregion

            #region _資金収支

            /// <summary>
            /// 資金収支計算書の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _資金収支
            {
                /// <summary>
                /// 事業活動収入科目。
                /// </summary>
                public const int 事業活動収入 = 680000;

                /// <summary>
                /// 事業活動支出科目。
                /// </summary>
                public const int 事業活動支出１ = 681000;

                /// <summary>
                /// 就労支援事業製造原価支出科目。
                /// </summary>
                public const int 就労支援事業製造原価支出 = 681300;

                /// <summary>
                /// 就労支援事業仕入支出科目。
                /// </summary>
                public const int 就労支援事業仕入支出 = 681500;

                /// <summary>
                /// 就労支援事業販管費支出科目。
                /// </summary>
                public const int 就労支援事業販管費支出 = 681700;

                /// <summary>
                /// 事業活動支出２科目。
                /// </summary>
                public const int 事業活動支出２ = 682000;

                /// <summary>
                /// 施設整備等収入科目。
                /// </summary>
                public const int 施設整備等収入 = 683000;

                /// <summary>
                /// 施設整備等支出科目。
                /// </summary>
                public const int 施設整備等支出 = 684000;

                /// <summary>
                /// その他の活動収入科目。
                /// </summary>
                public const int その他の活動収入 = 685000;

                /// <summary>
                /// その他の活動支出科目。
                /// </summary>
                public const int その他の活動支出 = 686000;

                /// <summary>
                /// 予備費科目。
                /// </summary>
                public const int 予備費 = 689100;

                /// <summary>
                /// 予備費から振替科目。
                /// </summary>
                public const int 予備費から振替 = 689200;

                /// <summary>
                /// 前期末支払資金残高科目。
                /// </summary>
                public const int 前期末支払資金残高 = 689900;
            }
            
            #endregion

            #region _諸口

            /// <summary>
            /// 諸口の科目属性を定義する入れ子クラス。
            /// </summary>
            public static class _諸口
            {
                /// <summary>
                /// 諸口科目。
                /// </summary>
                public const int 諸口 = 199990;
            }
            
            #endregion
        }

        #endregion

        #region 公益法人 Ver62

        /// <summary>
        /// 公益法人Ver62の科目属性定義クラスのルートになる入れ子クラス。
        /// </summary>
        public static class Koeki62
        {
            #region _現金預金

            /// <summary>
            /// 現金・預金関係の科目属性を定義する入れ子クラス。<br />
            /// </summary>
            public static class _現金預金
            {
                /// <summary>
                /// 現金科目。
                /// </summary>
                public const int 現金 = 111000;

                /// <summary>
                /// 預金科目。
                /// </summary>
                public const int 預金 = 112000;
            }

            #endregion

            #region _その他の流動資産

            /// <summary>
            /// その他の流動資産の科目属性を定義する入れ子クラス。<br />
            /// </summary>
            public static class _その他の流動資産
            {
                /// <summary>
                /// 流動資産１科目。
                /// </summary>
                public const int 流動資産１ = 115000;

                /// <summary>
                /// 受取手形科目。
                /// </summary>
                public const int 受取手形 = 115100;

                /// <summary>
                /// 流動資産２科目。
                /// </summary>
                public const int 流動資産２ = 115200;

                /// <summary>
                /// 仮払消費税等科目。
                /// </summary>
                public const int 仮払消費税等 = 118800;

                /// <summary>
                /// 流動資産３科目。
                /// </summary>
                public const int 流動資産３ = 118900;

                /// <summary>
                /// 貸倒引当金科目。
                /// </summary>
                public const int 貸倒引当金 = 119000;

                /// <summary>
                /// 流動資産４科目。
                /// </summary>
                public const int 流動資産４ = 119050;
            }

            #endregion

            #region _基本財産

            /// <summary>
            /// 基本財産の科目属性を定義する入れ子クラス。<br />
            /// </summary>
            public static class _基本財産
            {
                /// <summary>
                /// 基本財産１科目。
                /// </summary>
                public const int 基本財産１ = 119100;

                /// <summary>
                /// 減価償却累計額科目。
                /// </summary>
                public const int 減価償却累計額 = 119900;

                /// <summary>
                /// 基本財産２科目。
                /// </summary>
                public const int 基本財産２ = 120000;
            }

            #endregion

            #region _その他の固定資産

            /// <summary>
            /// その他の固定資産の科目属性を定義する入れ子クラス。<br />
            /// </summary>
            public static class _その他の固定資産
            {
                /// <summary>
                /// 固定資産１科目。
                /// </summary>
                public const int 固定資産１ = 121000;

                /// <summary>
                /// 減価償却累計額科目。
                /// </summary>
                public const int 減価償却累計額 = 121900;

                /// <summary>
                /// 固定資産２科目。
                /// </summary>
                public const int 固定資産２ = 122000;
            }

            #endregion

            #region _流動負債

            /// <summary>
            /// 流動負債の科目属性を定義する入れ子クラス。<br />
            /// </summary>
            public static class _流動負債
            {
                /// <summary>
                /// 流動負債１科目。
                /// </summary>
                public const int 流動負債１ = 131000;

                /// <summary>
                /// 支払手形科目。
                /// </summary>
                public const int 支払手形 = 131100;

                /// <summary>
                /// 流動負債２科目。
                /// </summary>
                public const int 流動負債２ = 131200;

                /// <summary>
                /// 仮受消費税等科目。
                /// </summary>
                public const int 仮受消費税等 = 133500;

                /// <summary>
                /// 流動負債３科目。
                /// </summary>
                public const int 流動負債３ = 133600;

                /// <summary>
                /// 割引手形科目。
                /// </summary>
                public const int 割引手形 = 133800;

                /// <summary>
                /// 裏書手形科目。
                /// </summary>
                public const int 裏書手形 = 133900;

                /// <summary>
                /// 流動負債４科目。
                /// </summary>
                public const int 流動負債４ = 133950;
            }

            #endregion

            #region _固定負債

            /// <summary>
            /// 固定負債の科目属性を定義する入れ子クラス。<br />
            /// </summary>
            public static class _固定負債
            {
                /// <summary>
                /// 固定負債１科目。
                /// </summary>
                public const int 固定負債１ = 134000;
            }

            #endregion

            #region _諸口

            /// <summary>
            /// 諸口の科目属性を定義する入れ子クラス。<br />
            /// </summary>
            public static class _諸口
            {
                /// <summary>
                /// 諸口科目。
                /// </summary>
                public const int 諸口 = 199990;
            }

            #endregion

            #region _ストック式正味財産

            /// <summary>
            /// ストック式正味財産の科目属性を定義する入れ子クラス。<br />
            /// </summary>
            public static class _ストック式正味財産
            {
                /// <summary>
                /// 資産増加１科目。
                /// </summary>
                public const int 資産増加１ = 781000;

                /// <summary>
                /// 固定資産受贈額(フロー共用)科目。
                /// </summary>
                public const int 固定資産受贈額フロー共用 = 781100;

                /// <summary>
                /// 資産増加２科目。
                /// </summary>
                public const int 資産増加２ = 782100;

                /// <summary>
                /// 負債減少１科目。
                /// </summary>
                public const int 負債減少１ = 785100;

                /// <summary>
                /// 退職給与引当金取崩額(フロー共用)科目。
                /// </summary>
                public const int 退職給与引当金取崩額フロー共用 = 785300;

                /// <summary>
                /// 負債減少２科目。
                /// </summary>
                public const int 負債減少２ = 785400;

                /// <summary>
                /// その他負債減少額(フロー共用)科目。
                /// </summary>
                public const int その他負債減少額フロー共用 = 785600;

                /// <summary>
                /// 負債減少３科目。
                /// </summary>
                public const int 負債減少３ = 785700;

                /// <summary>
                /// 資産減少１科目。
                /// </summary>
                public const int 資産減少１ = 791100;

                /// <summary>
                /// 固定資産除却額(フロー共用)科目。
                /// </summary>
                public const int 固定資産除却額フロー共用 = 792800;

                /// <summary>
                /// 災害損失額(フロー共用)科目。
                /// </summary>
                public const int 災害損失額フロー共用 = 793100;

                /// <summary>
                /// 減価償却額(フロー共用)科目。
                /// </summary>
                public const int 減価償却額フロー共用 = 793200;

                /// <summary>
                /// 貸倒引当金繰入額(フロー共用)科目。
                /// </summary>
                public const int 貸倒引当金繰入額フロー共用 = 793600;

                /// <summary>
                /// 徴収不能額(フロー共用)科目。
                /// </summary>
                public const int 徴収不能額フロー共用 = 793700;

                /// <summary>
                /// 資産減少２科目。
                /// </summary>
                public const int 資産減少２ = 793800;

                /// <summary>
                /// 負債増加１科目。
                /// </summary>
                public const int 負債増加１ = 795100;

                /// <summary>
                /// 賞与引当金繰入額(フロー共用)科目。
                /// </summary>
                public const int 賞与引当金繰入額フロー共用 = 795300;

                /// <summary>
                /// 退職給与引当金繰入額(フロー共用)科目。
                /// </summary>
                public const int 退職給与引当金繰入額フロー共用 = 795400;

                /// <summary>
                /// 負債増加２科目。
                /// </summary>
                public const int 負債増加２ = 795500;

                /// <summary>
                /// その他負債増加額(フロー共用)科目。
                /// </summary>
                public const int その他負債増加額フロー共用 = 795700;

                /// <summary>
                /// 負債増加３科目。
                /// </summary>
                public const int 負債増加３ = 795800;
            }

            #endregion

            #region _フロー式正味財産

            /// <summary>
            /// フロー式正味財産の科目属性を定義する入れ子クラス。<br />
            /// </summary>
            public static class _フロー式正味財産
            {
                /// <summary>
                /// 有価証券売却益科目。
                /// </summary>
                public const int 有価証券売却益 = 771100;

                /// <summary>
                /// 固定資産売却益科目。
                /// </summary>
                public const int 固定資産売却益 = 771200;

                /// <summary>
                /// 有価証券売却損科目。
                /// </summary>
                public const int 有価証券売却損 = 775100;

                /// <summary>
                /// 固定資産売却損科目。
                /// </summary>
                public const int 固定資産売却損 = 775200;
            }

            #endregion

            #region _フロー諸口

            /// <summary>
            /// フロー諸口の科目属性を定義する入れ子クラス。<br />
            /// </summary>
            public static class _フロー諸口
            {
                /// <summary>
                /// フロー諸口科目。<br />
                /// </summary>
                public const int フロー諸口 = 141100;
            }

            #endregion

            #region _前期繰越正味財産額

            /// <summary>
            /// 前期繰越正味財産額の科目属性を定義する入れ子クラス。<br />
            /// </summary>
            public static class _前期繰越正味財産額
            {
                /// <summary>
                /// 前期繰越正味財産額科目。
                /// </summary>
                public const int 前期繰越正味財産額 = 799100;
            }

            #endregion

            #region _収支計算書

            /// <summary>
            /// 収支計算書の科目属性を定義する入れ子クラス。<br />
            /// </summary>
            public static class _収支計算書
            {
                /// <summary>
                /// 収入の部(フロー共用)科目。
                /// </summary>
                public const int 収入の部フロー共用 = 651100;

                /// <summary>
                /// 収入の部科目。
                /// </summary>
                public const int 収入の部 = 654100;

                /// <summary>
                /// 繰入金収入(フロー共用)科目。
                /// </summary>
                public const int 繰入金収入フロー共用 = 659100;

                /// <summary>
                /// 前期繰越収支差額科目。
                /// </summary>
                public const int 前期繰越収支差額 = 659900;

                /// <summary>
                /// 支出の部(フロー共用)科目。
                /// </summary>
                public const int 支出の部フロー共用 = 661100;

                /// <summary>
                /// 支出の部科目。
                /// </summary>
                public const int 支出の部 = 663100;

                /// <summary>
                /// 繰入金支出(フロー共用)科目。
                /// </summary>
                public const int 繰入金支出フロー共用 = 669000;

                /// <summary>
                /// 予備費科目。
                /// </summary>
                public const int 予備費 = 669100;

                /// <summary>
                /// 予備費から振替科目。
                /// </summary>
                public const int 予備費から振替 = 669200;
            }

            #endregion
        }

        #endregion
    }

    #region KmkAttributeRange

    /// <summary>
    /// 勘定科目属性の有効範囲を表すクラスです。
    /// </summary>
    public static class KmkAttributeRange
    {
        #region 定数

        /// <summary>
        /// 貸借対照表の下限値です。
        /// </summary>
        public const int 貸借対照表_From = 100000;

        /// <summary>
        /// 貸借対照表の上限値です。
        /// </summary>
        public const int 貸借対照表_To = 199999;

        /// <summary>
        /// 正味財産_事業活動の下限値です。
        /// </summary>
        public const int 正味財産_事業活動_From = 200000;

        /// <summary>
        /// 正味財産_事業活動の上限値です。
        /// </summary>
        public const int 正味財産_事業活動_To = 299999;

        /// <summary>
        /// 就労製造_社福の下限値です。
        /// </summary>
        public const int 就労製造_社福_From = 300000;

        /// <summary>
        /// 就労製造_社福の上限値です。
        /// </summary>
        public const int 就労製造_社福_To = 399999;

        /// <summary>
        /// 就労販管_社福の下限値です。
        /// </summary>
        public const int 就労販管_社福_From = 400000;

        /// <summary>
        /// 就労販管_社福の上限値です。
        /// </summary>
        public const int 就労販管_社福_To = 499999;

        /// <summary>
        /// 授産事業_社福の下限値です。
        /// </summary>
        public const int 授産事業_社福_From = 500000;

        /// <summary>
        /// 授産事業_社福の上限値です。
        /// </summary>
        public const int 授産事業_社福_To = 599999;

        /// <summary>
        /// 収支_資金収支の下限値です。
        /// </summary>
        public const int 収支_資金収支_From = 600000;

        /// <summary>
        /// 収支_資金収支の上限値です。
        /// </summary>
        public const int 収支_資金収支_To = 699999;

        /// <summary>
        /// 正味_ストック_フローの下限値です。
        /// </summary>
        public const int 正味_ストック_フロー_From = 700000;

        /// <summary>
        /// 正味_ストック_フローの上限値です。
        /// </summary>
        public const int 正味_ストック_フロー_To = 799999;

        /// <summary>
        /// キャッシュ_フローの下限値です。
        /// </summary>
        public const int キャッシュ_フロー_From = 800000;

        /// <summary>
        /// キャッシュ_フローの上限値です。
        /// </summary>
        public const int キャッシュ_フロー_To = 899999;

        #endregion
    }

    #endregion

    #region KmkCalcType

    /// <summary>
    /// 科目計算方法 (And / Or条件) の設定値を定義します。
    /// </summary>
    public enum KmkCalcType
    {
        /// <summary>
        /// And
        /// </summary>
        And = 0,

        /// <summary>
        /// Or
        /// </summary>
        Or = 1,
    }

    #endregion

    #region KmkCodeLengthType

    /// <summary>
    /// 科目コードの開始・終了コードの種類を定義する列挙体です。
    /// </summary>
    public enum KmkCodeLengthType
    {
        /// <summary>
        /// 3桁(千番台)
        /// </summary>
        TripleDigits = 0,

        /// <summary>
        /// 4桁(万番台)。
        /// </summary>
        QuadrupleDigits = 1,
    }

    #endregion

    #region KmkCombineMode

    /// <summary>
    /// NLogIF.KmkTable.CombineMode用列挙型です
    /// </summary>
    public enum KmkCombineMode
    {
        /// <summary>None</summary>
        None = 0,
        /// <summary>Hojo</summary>
        Hojo = 1,
        /// <summary>Cyu</summary>
        Cyu,

        // 呼び出し側が使う別名
        HojoCode = Hojo,
        CyuShoCode = Cyu,
        // 他の版の名前
        Column = Cyu,
        // 他の版の名前
        Horn = Cyu,
        // 他の版の名前 (A160)
        HojoKizami = Hojo, CyuKizami = Cyu,
        DualCode = Hojo, HojoOnly = Hojo, Normal = Hojo, 科目_補助科目 = Hojo,
        // N810 の名前（別名・別の版の値）
        Off = 2000,
        // N210 の名前（別名・別の版の値）
        CombineKmk = Hojo,
    }

    #endregion

    #region KmkConnectionItemType

    /// <summary>
    /// 関連科目の印字項目を表す列挙型です。
    /// </summary>
    public enum KmkConnectionItemType
    {
        /// <summary>
        /// 控除対象科目。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("控除対象科目")]
        ConnectionKmk = 0,

        /// <summary>
        /// 資金収支科目。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("資金収支科目")]
        ShikinKmk = 1,

        /// <summary>
        /// CF科目 (直接) 。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("キャッシュ・フロー科目")]
        CfDirectKmk = 2,

        /// <summary>
        /// 正味財産増減計算書用科目。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("正味財産科目")]
        Shomi = 3,

        /// <summary>
        /// 基金増減計算書用科目。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("基金科目")]
        Kikin = 4,
        SectionConnection = ConnectionKmk,
        ShikinFund = ShikinKmk,
        CashFlow = CfDirectKmk,
        Ikkatsu = Kikin,
    }

    #endregion

    #region KmkExpansionFlags

    /// <summary>
    /// 操作の拡張定義を表す列挙体です。
    /// </summary>
    [Flags]
    public enum KmkExpansionFlags
    {
        /// <summary>
        /// 無指定です。
        /// </summary>
        None = 0x00,

        /// <summary>
        /// 補正予算の使用を可能にします。
        /// </summary>
        補正予算使用可 = 0x01,
        
        /// <summary>
        /// 当初予算の使用を可能にします。
        /// </summary>
        当初予算使用可 = 0x02,

        /// <summary>
        /// 過年度の使用を可能にします。
        /// </summary>
        過年度使用可 = 0x04,

        /// <summary>
        /// 期首残の使用を可能にします。
        /// </summary>
        期首残使用可 = 0x08,

        /// <summary>
        /// 仕訳の使用を可能にします。
        /// </summary>
        仕訳使用可 = 0x10,

        /// <summary>
        /// 資金の使用を可能にします。
        /// </summary>
        資金使用可 = 0x20,
        
        /// <summary>
        /// 重複登録を可能にします。
        /// </summary>
        重複登録可 = 0x40,

        /// <summary>
        /// 使用ロックを可能にします。
        /// </summary>
        ロック使用可 = 0x80,

        /// <summary>
        /// 税区分を変更できるようにします。
        /// </summary>
        税区分変更可 = 0x0100,
        
        /// <summary>
        /// 貸借を変更できるようにします。
        /// </summary>
        貸借区分変更可 = 0x0200,

        /// <summary>
        /// 見出し科目の登録を可能にします。
        /// </summary>
        見出し登録可 = 0x0400,
        
        /// <summary>
        /// 名称に専用様式を設定しません。
        /// </summary>
        名称様式無効 = 0x0800,
        ImpTarget = 仕訳使用可,
        Atukaikin = 資金使用可,
        MROC = 仕訳使用可,
        // 他の版の名前
        IncludedKmkAttribute = 仕訳使用可,
        // 他の版の名前
        NONE = None,
        // 他の版の名前
        UseTax = 税区分変更可, Item18 = 仕訳使用可,
        // 他の版の名前 (A160)
        UnrelatedConsumptionTaxClass = 税区分変更可, Allocable = 仕訳使用可,
        // N910 の名前（別の版の値）
        CustomAccount = 0x1000,
        SubjectTo = 仕訳使用可,
        // AI40 の名前（別名・別の版の値）
        Journal = 仕訳使用可, NoDrCr = 貸借区分変更可,
        // N210 の名前（別名・別の版の値）
        Haifu = Allocable,
        /// <summary>未精算</summary>
        MiSeisan = 0x4000,
        // A280 の名前（別名・別の版の値）
        /// <summary>管理科目</summary>
        KanriKmk = 0x8000,
        /// <summary>固定（配賦先を変えない）</summary>
        Kotei = 0x10000,
        /// <summary>一方向だけの入力</summary>
        OneWayInput = 0x20000,
        // A270 の名前（別名・別の版の値）
        JournalEntry = 仕訳使用可, BS = 期首残使用可,
    }

    #endregion

    #region KmkGroupLevel

    /// <summary>
    /// 見出し科目のレベルを表す列挙型です。
    /// </summary>
    public enum KmkGroupLevel
    {
        /// <summary>
        /// ランク指定なし。<br />既存の不具合データを救うために用途を残しておきます。
        /// </summary>
        None = 0,

        /// <summary>
        /// トップレベルの見出し科目。配下にKmkGroup2を持ちます。
        /// </summary>
        Level1,

        /// <summary>
        /// KmkGroup1に属する見出し科目。配下にKmkを持ちます。
        /// </summary>
        Level2,
        /// <summary>内訳科目。見出し科目ではなく、参照先科目を持ちます。</summary>
        SubKmk = 3,
        // AF70 の名前（補助を持つ科目: 見出しでない科目）
        HojoKmk = None,
        // 他の版の名前
        VALUE = None,
        // 他の版の名前 (A160)
        One = None, // 科目 (集計科目の見出しでない): この版では KmkGroupLevel 0 が科目,
        // N910 の名前（別名・別の版の値）
        UpperKmk = None,
        UserKmkAddon = None,
        // AI40 の名前（別名・別の版の値）
        Group = None,
        // N210 の名前（別名・別の版の値）
        Kmk = None,
        // A270 の名前（別名・別の版の値）
        MenuKmk = None,
    }

    #endregion

    #region KmkHojoConditionType

    /// <summary>
    /// 科目補助条件の設定対象レベルを定義します。
    /// </summary>
    public enum KmkHojoConditionType
    {
        /// <summary>すべて(検索条件の既定値)</summary>
        All = -1,
        /// <summary>
        /// 主科目。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("主科目")]
        Kmk,

        /// <summary>
        /// 補助中科目。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("補助中科目")]
        Hojo,

        /// <summary>
        /// 小科目。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("小科目")]
        Sho,
    }

    #endregion

    #region KmkMasterType

    /// <summary>
    /// 科目マスタの種類を定義する列挙型です。
    /// </summary>
    public enum KmkMasterType
    {
        /// <summary>
        /// 主科目マスタです。
        /// </summary>
        Kmk,

        /// <summary>
        /// 中科目マスタです。
        /// </summary>
        Chu,

        /// <summary>
        /// 小科目マスタです。
        /// </summary>
        Sho,

        /// <summary>
        /// 最下層の科目構造に該当する科目マスタです。
        /// </summary>
        SKmk = 3,
    }

    #endregion

    #region KmkRank

    /// <summary>
    /// 科目レベルを表す列挙型です。
    /// </summary>
    public enum KmkRank
    {
        /// <summary>
        /// 見出し科目。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("見出し科目")]
        KmkGroup = 0,

        /// <summary>
        /// 主科目。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("主科目")]
        Kmk,

        /// <summary>
        /// 補助科目。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("補助科目")]
        Hojo,

        /// <summary>
        /// 中科目。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("中科目")]
        Cyu,

        /// <summary>
        /// 小科目。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("小科目")]
        Sho,
        KmkSub = Hojo,
        KmkSubSub = Cyu,
    }

    #endregion

    #region KmkRankType

    /// <summary>
    /// 科目レベルの種類を表す列挙型です。
    /// </summary>
    public enum KmkRankType
    {
        /// <summary>
        /// (3桁ランク) 3階層の科目。
        /// </summary>
        Rank3 = 0,

        /// <summary>
        /// (4桁ランク) 4階層の科目。
        /// </summary>
        Rank4 = 1,
    }

    #endregion

    #region KmkReceivePatternItemIndex

    /// <summary>
    /// 科目受入パターンファイルの受入項目インデックスを表す列挙型です。
    /// </summary>
    public enum KmkReceivePatternItemIndex
    {
        /// <summary>
        /// 主科目属性リンク番号
        /// </summary>
        AttributeLinkNumber = 0,

        /// <summary>
        /// 種別
        /// </summary>
        Type = 1,

        /// <summary>
        /// 見出科目コード (1) 。
        /// </summary>
        KmkGroup1Code,

        /// <summary>
        /// 見出科目コード (2) 。
        /// </summary>
        KmkGroup2Code,

        /// <summary>
        /// 科目コード。
        /// </summary>
        Code,

        /// <summary>
        /// 中科目コード。
        /// </summary>
        CyuCode,

        /// <summary>
        /// 小科目コード。
        /// </summary>
        ShoCode,

        /// <summary>
        /// 科目名称。
        /// </summary>
        Name,

        /// <summary>
        /// 科目名称カナ。
        /// </summary>
        Kana,

        /// <summary>
        /// 科目帳票名称。
        /// </summary>
        FormalName,

        /// <summary>
        /// 貸借区分。
        /// </summary>
        DrCrMode,

        /// <summary>
        /// 借方消費税区分コード。
        /// </summary>
        DrTaxClassCode,

        /// <summary>
        /// 借方消費税区分名称。
        /// </summary>
        DrTaxClassName,

        /// <summary>
        /// 貸方消費税区分コード。
        /// </summary>
        CrTaxClassCode,

        /// <summary>
        /// 貸方消費税区分名称。
        /// </summary>
        CrTaxClassName,

        /// <summary>
        /// 消費税計算区分。
        /// </summary>
        TaxCalcMode,

        /// <summary>
        /// 端数処理区分。
        /// </summary>
        TaxRoundMode,

        /// <summary>
        /// 伝票処理対象区分。
        /// </summary>
        InitInTranType,       

        /// <summary>
        /// メモ
        /// </summary>
        Memo,        
    }

    #endregion

    #region KmkReferenceCFReceivePatternItemIndex

    /// <summary>
    /// 科目CF参照情報の受入項目インデックスを表す列挙型です。
    /// </summary>
    public enum KmkReferenceCFReceivePatternItemIndex
    {
        /// <summary>
        /// 科目コード。
        /// </summary>
        KmkCode = 0,

        /// <summary>
        /// 科目名称。
        /// </summary>
        KmkName,

        /// <summary>
        /// 補助科目コード。
        /// </summary>
        HojoCode,

        /// <summary>
        /// 補助科目名。
        /// </summary>
        HojoName,

        /// <summary>
        /// 小科目コード。
        /// </summary>
        ShoCode,

        /// <summary>
        /// 小科目名。
        /// </summary>
        ShoName,

        /// <summary>
        /// 資金額。
        /// </summary>
        ShikinFundMode,

        /// <summary>
        /// CF借方科目コード。
        /// </summary>
        DrCfDirectKmkCode,

        /// <summary>
        /// CF借方科目名。
        /// </summary>
        DrCfDirectKmkName,

        /// <summary>
        /// CF借方補助科目コード。
        /// </summary>
        DrCfDirectCyuCode,

        /// <summary>
        /// CF借方補助科目名。
        /// </summary>
        DrCfDirectCyuName,

        /// <summary>
        /// CF借方小科目コード。
        /// </summary>
        DrCfDirectShoCode,

        /// <summary>
        /// CF借方小科目名。
        /// </summary>
        DrCfDirectShoName,

        /// <summary>
        /// CF貸方科目コード。
        /// </summary>
        CrCfDirectKmkCode,

        /// <summary>
        /// CF貸方科目名。
        /// </summary>
        CrCfDirectKmkName,

        /// <summary>
        /// CF貸方補助科目コード。
        /// </summary>
        CrCfDirectCyuCode,

        /// <summary>
        /// CF貸方補助科目名。
        /// </summary>
        CrCfDirectCyuName,

        /// <summary>
        /// CF貸方小科目コード。
        /// </summary>
        CrCfDirectShoCode,

        /// <summary>
        /// CF貸方小科目名。
        /// </summary>
        CrCfDirectShoName,

        /// <summary>
        /// CF借方科目コード。
        /// </summary>
        DrCfIndirectKmkCode,

        /// <summary>
        /// CF借方科目名。
        /// </summary>
        DrCfIndirectKmkName,

        /// <summary>
        /// CF借方補助科目コード。
        /// </summary>
        DrCfIndirectCyuCode,

        /// <summary>
        /// CF借方補助科目名。
        /// </summary>
        DrCfIndirectCyuName,

        /// <summary>
        /// CF借方小科目コード。
        /// </summary>
        DrCfIndirectShoCode,

        /// <summary>
        /// CF借方小科目名。
        /// </summary>
        DrCfIndirectShoName,

        /// <summary>
        /// CF貸方科目コード。
        /// </summary>
        CrCfIndirectKmkCode,

        /// <summary>
        /// CF貸方科目名。
        /// </summary>
        CrCfIndirectKmkName,

        /// <summary>
        /// CF貸方補助科目コード。
        /// </summary>
        CrCfIndirectCyuCode,

        /// <summary>
        /// CF貸方補助科目名。
        /// </summary>
        CrCfIndirectCyuName,

        /// <summary>
        /// CF貸方小科目コード。
        /// </summary>
        CrCfIndirectShoCode,

        /// <summary>
        /// CF貸方小科目名。
        /// </summary>
        CrCfIndirectShoName,

        /// <summary>
        /// 調整科目コード。
        /// </summary>
        CfAdjustKmkCode,

        /// <summary>
        /// 調整科目名。
        /// </summary>
        CfAdjustKmkName,

        /// <summary>
        /// 調整補助科目コード。
        /// </summary>
        CfAdjustCyuCode,

        /// <summary>
        /// 調整補助科目名。
        /// </summary>
        CfAdjustCyuName,

        /// <summary>
        /// 調整小科目コード。
        /// </summary>
        CfAdjustShoCode,

        /// <summary>
        /// 調整小科目名。
        /// </summary>
        CfAdjustShoName,
    }

    #endregion

    #region KmkReferenceHyokaReceivePatternItemIndex

    /// <summary>
    /// 科目評価損益参照情報の受入項目インデックスを表す列挙型です。
    /// </summary>
    public enum KmkReferenceHyokaReceivePatternItemIndex
    {
        /// <summary>
        /// 主科目コード。
        /// </summary>
        KmkCode = 0,

        /// <summary>
        /// 主科目名称。
        /// </summary>
        KmkName,

        /// <summary>
        /// 補助科目コード。
        /// </summary>
        HojoCode,

        /// <summary>
        /// 補助科目名称。
        /// </summary>
        HojoName,

        /// <summary>
        /// 評価損益科目コード。
        /// </summary>
        ConnectionKmkCode,

        /// <summary>
        /// 評価損益科目名称。
        /// </summary>
        ConnectionKmkName,

        /// <summary>
        /// 評価損益補助科目コード。
        /// </summary>
        ConnectionHojoCode,

        /// <summary>
        /// 評価損益補助科目名称。
        /// </summary>
        ConnectionHojoName,
    }

    #endregion

    #region KmkReferenceKikinReceivePatternItemIndex

    /// <summary>
    /// 科目基金参照情報の受入項目インデックスを表す列挙型です。
    /// </summary>
    public enum KmkReferenceKikinReceivePatternItemIndex
    {
        /// <summary>
        /// 科目コード。
        /// </summary>
        KmkCode = 0,

        /// <summary>
        /// 科目名称。
        /// </summary>
        KmkName,

        /// <summary>
        /// 補助科目コード。
        /// </summary>
        HojoCode,

        /// <summary>
        /// 補助科目名称。
        /// </summary>
        HojoName,

        /// <summary>
        /// 小科目コード。
        /// </summary>
        ShoCode,

        /// <summary>
        /// 小科目名称。
        /// </summary>
        ShoName,
        
        /// <summary>
        /// 基金科目コード(照会設定値)。
        /// </summary>
        KikinKmkCode,

        /// <summary>
        /// 基金科目名称(照会設定値)。
        /// </summary>
        KikinKmkName,

        /// <summary>
        /// 代替基金科目コード(照会設定値)。
        /// </summary>
        SubKikinKmkCode,

        /// <summary>
        /// 代替基金科目名称(照会設定値)。
        /// </summary>
        SubKikinKmkName,
    }

    #endregion

    #region KmkReferenceShikinReceivePatternItemIndex

    /// <summary>
    /// 科目資金参照情報の受入項目インデックスを表す列挙型です。
    /// </summary>
    public enum KmkReferenceShikinReceivePatternItemIndex
    {
        /// <summary>
        /// 科目コード。
        /// </summary>
        KmkCode = 0,

        /// <summary>
        /// 科目名称。
        /// </summary>
        KmkName,

        /// <summary>
        /// 補助科目コード。
        /// </summary>
        HojoCode,

        /// <summary>
        /// 補助科目名称。
        /// </summary>
        HojoName,

        /// <summary>
        /// 小科目コード。
        /// </summary>
        ShoCode,

        /// <summary>
        /// 小科目名称。
        /// </summary>
        ShoName,
        
        /// <summary>
        /// 資金額(絶対値)。
        /// </summary>
        ShikinFundMode,

        /// <summary>
        /// 借方科目コード。
        /// </summary>
        DrKmkCode,

        /// <summary>
        /// 借方科目名称。
        /// </summary>
        DrKmkName,

        /// <summary>
        /// 借方補助科目コード。
        /// </summary>
        DrCyuCode,

        /// <summary>
        /// 借方補助科目名称。
        /// </summary>
        DrCyuName,

        /// <summary>
        /// 借方小科目コード。
        /// </summary>
        DrShoCode,

        /// <summary>
        /// 借方小科目名称。
        /// </summary>
        DrShoName,

        /// <summary>
        /// 貸方科目コード。
        /// </summary>
        CrKmkCode,

        /// <summary>
        /// 貸方科目名称。
        /// </summary>
        CrKmkName,

        /// <summary>
        /// 貸方補助科目コード。
        /// </summary>
        CrCyuCode,

        /// <summary>
        /// 貸方補助科目名称。
        /// </summary>
        CrCyuName,

        /// <summary>
        /// 貸方小科目コード。
        /// </summary>
        CrShoCode,

        /// <summary>
        /// 貸方小科目名称。
        /// </summary>
        CrShoName,
    }

    #endregion

    #region KmkReferenceShomiReceivePatternItemIndex

    /// <summary>
    /// 科目正味参照情報の受入項目インデックスを表す列挙型です。
    /// </summary>
    public enum KmkReferenceShomiReceivePatternItemIndex
    {
        /// <summary>
        /// 科目コード。
        /// </summary>
        KmkCode = 0,

        /// <summary>
        /// 科目名称。
        /// </summary>
        KmkName,

        /// <summary>
        /// 補助科目コード。
        /// </summary>
        HojoCode,

        /// <summary>
        /// 補助科目名称。
        /// </summary>
        HojoName,

        /// <summary>
        /// 小科目コード。
        /// </summary>
        ShoCode,

        /// <summary>
        /// 小科目名称。
        /// </summary>
        ShoName,

        /// <summary>
        /// 参照科目コード。
        /// </summary>
        ReferenceKmkCode,

        /// <summary>
        /// 参照科目名称。
        /// </summary>
        ReferenceKmkName,
    }

    #endregion

    #region KmkSpecialMode

    /// <summary>
    /// 特殊科目の種別を表す列挙型です。
    /// </summary>
    public enum KmkSpecialMode
    {
        /// <summary>
        /// 科目指定なし
        /// </summary>
        None = 0,

        /// <summary>
        /// 法人税科目
        /// </summary>
        CorporationTax = 1,

        /// <summary>
        /// 税影響科目
        /// </summary>
        TaxEffects = 2,

        /// <summary>
        /// 製造原価報告書科目
        /// </summary>
        CostReport = 3,

        /// <summary>
        /// 販管費科目
        /// </summary>
        SalesGeneral = 4,

        /// <summary>
        /// 就労製造科目
        /// </summary>
        Vocational = 5,

        /// <summary>
        /// 為替評価損益科目
        /// </summary>
        Foundation = 6,

        /// <summary>
        /// キャッシュフロー科目 (共通) 。
        /// </summary>
        FlowCommonness = 7,

        /// <summary>
        /// 支払税科目
        /// </summary>
        TaxPaid = 8,

        /// <summary>
        /// 受取税科目
        /// </summary>
        TaxReceived = 9,
        // AI40 の名前（別名・別の版の値）
        KariBarai = TaxPaid, Tax_Payment = TaxPaid, Vatexmt = TaxPaid, KariUke = TaxReceived, Tax_Receipt = TaxReceived, Vatinc = TaxReceived,
        /// <summary>入金科目</summary>
        Deposit = 3000,
        /// <summary>出金科目</summary>
        Withdrawal = 3001,
        // A270 の名前（別名・別の版の値）
        KaribaraiZei = TaxPaid, KariukeZei = TaxReceived,
    }

    #endregion

    #region KmkTypeFlags

    /// <summary>
    /// 科目種別を表す列挙型です。
    /// </summary>
    [Flags]
    public enum KmkTypeFlags
    {
        /// <summary>
        /// 無指定を表します。
        /// </summary>
        None = 0x00,

        /// <summary>
        /// 主科目を表します。
        /// </summary>
        Kmk = 0x01,

        /// <summary>
        /// 中科目を表します。
        /// </summary>
        Cyu = 0x02,

        /// <summary>
        /// 小科目を表します。
        /// </summary>
        Sho = 0x04,

        /// <summary>
        /// 補助科目を表します。
        /// </summary>
        Hojo = 0x08,
    }

    #endregion

    #region LabelDesign

    /// <summary>
    /// EasyLabel ラベルデザインフォームに
    /// ラベルItemクラスWorksheetIDで指定する値
    /// </summary>
    public enum LabelDesign
    {
        /// <summary>
        /// 無指定
        /// </summary>
        None,
    }

    #endregion

    #region LayerType

    /// <summary>
    /// アウトプット文字列の階層レベルを表します。
    /// </summary>
    public enum LayerType
    {
        /// <summary>第1レベル。</summary>
        Layer1,

        /// <summary>第2レベル。</summary>
        Layer2,

        /// <summary>第3レベル。</summary>
        Layer3,
    }

    #endregion

    #region LayoutItemNamePrefixType

    /// <summary>
    /// レイアウトアイテム登録名称の接頭番号の付与形式を表す列挙型です。
    /// </summary>
    public enum LayoutItemNamePrefixType
    {
        /// <summary>
        /// 番号付与なし。
        /// </summary>
        None = 0,

        /// <summary>
        /// 算用数字で付与する。
        /// </summary>
        Number,

        /// <summary>
        /// 小文字のローマ数字で付与する。<br />
        /// ※ローマ数字は4桁です。
        /// </summary>
        RomanNumeral4,
    }

    #endregion
    
    #region LineType

    /// <summary>
    /// 配賦科目対象表行の種別。
    /// </summary>
    public enum LineType
    {
        /// <summary>
        /// 指定なし。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("指定なし")]
        None = 0,

        /// <summary>直接配賦仕訳の配賦元行</summary>
        [TORMETO.BaseFramework.EnumFieldText("直接配賦仕訳の配賦元行")]
        Direct = 1,

        /// <summary>振替元の振替行</summary>
        [TORMETO.BaseFramework.EnumFieldText("振替元の振替行")]
        Transfer = 2,

        /// <summary>振替元の仮科目行(@会計@)</summary>
        [TORMETO.BaseFramework.EnumFieldText("振替元の仮科目行(@会計@)")]
        MgrFrom = 3,

        /// <summary>振替元の仮科目行(@事業@)</summary>
        [TORMETO.BaseFramework.EnumFieldText("振替元の仮科目行(@事業@)")]
        BuFrom = 4,

        /// <summary>振替先の仮科目行(@会計@)</summary>
        [TORMETO.BaseFramework.EnumFieldText("振替先の仮科目行(@会計@)")]
        MgrTo = 5,

        /// <summary>振替先の仮科目行(@事業@)</summary>
        [TORMETO.BaseFramework.EnumFieldText("振替先の仮科目行(@事業@)")]
        BuTo = 6,

        /// <summary>振替先の仕訳行</summary>
        [TORMETO.BaseFramework.EnumFieldText("振替先の仕訳行")]
        Normal = 7,
        // A280 の名前（別名・別の版の値）
        /// <summary>端数調整の行</summary>
        Rounding = 4000,
    }

    #endregion

    #region ListConditionEntryItemType

    /// <summary>
    /// 一覧表条件エントリ行の項目種別。
    /// </summary>
    public enum ListConditionEntryItemType
    {
        /// <summary>
        /// 事業。
        /// </summary>
        Bu,

        /// <summary>
        /// 事業グループ。
        /// </summary>
        BuGroup,
    }

    #endregion

    #region ListConditionType

    /// <summary>
    /// 一覧表の帳票様式。
    /// </summary>
    public enum ListConditionType
    {
        /// <summary>
        /// 残高試算表(各会計・各事業)。
        /// </summary>
        TrialBalanceMgrBuList,

        /// <summary>
        /// 残高試算表(勘定科目)。
        /// </summary>
        TrialBalanceRemList,
    }
                    
    #endregion

    #region MLIndustryType

    /// <summary>
    /// 金融機関の種別を定義する列挙体です。
    /// </summary>
    public enum MLIndustryType
    {
        /// <summary>
        /// 銀行
        /// </summary>
        Bank = 0,

        /// <summary>
        /// カード会社
        /// </summary>
        Card = 1,
        bank = Bank,
        card = Card,
    }

    #endregion

    #region MarkType

    /// <summary>
    /// 式における記号の種類を定義します。
    /// </summary>
    public enum MarkType
    {
        /// <summary>
        /// +
        /// </summary>
        Addition = 0,

        /// <summary>
        /// -
        /// </summary>
        Subtraction = 1,
    }

    #endregion

    #region MasterLockItemType

    /// <summary>
    /// マスターの種類を定義する列挙型です。
    /// </summary>
    [Flags]
    public enum MasterLockItemType
    {
        /// <summary>会計区分マスタ</summary>
        Mgr = 0x01,
        /// <summary>勘定科目マスタ</summary>
        Kmk = 0x02,
        /// <summary>事業マスタ</summary>
        Bu = 0x04,
        /// <summary>部門マスタ（事業マスタの別名）</summary>
        Bmn = Bu,
        /// <summary>全マスタ</summary>
        All = Mgr | Kmk | Bu,
    }

    #endregion

    #region MasterLockType

    /// <summary>
    /// マスター使用ロックの種別を表す列挙体です。
    /// </summary>
    public enum MasterLockType
    {
        /// <summary>
        /// ロック解除です。
        /// </summary>
        None,
        /// <summary>
        /// 入力ロックです。
        /// </summary>
        Input,
        /// <summary>
        /// 参照ロックです。
        /// </summary>
        Reference,
        Disabled = None,
        Closing = Reference,
        // 他の版の名前（ロックしていない＝使える）
        NoLock = None, NotLock = None, NOTLOCK = None, NotLocked = None, NoLocked = None, NonLock = None,
        UnLock = None, Unlock = None, Unlocked = None, UNLOCKED = None, CanUse = None, OK = None, Normal = None,
        // 他の版の名前
        Allow = None, Active = None,
        // 他の版の名前
        参照不可 = None,
        // 他の版の名前（参照ロック＝利用不可・名称を伏せる）
        BanUse = Reference, DataDisable = Reference, GReference = Reference,
        // 部品（005）での呼び名
        BURDEN = Input, Cash = Input, Locked = Reference,
        // 他の版の名前 (N310/N810)
        Lock = Reference, NotUse = Reference, Readonly = Input, Entirety = None, All = None,
        // 別の版の名前（A210）
        NoEntry = Input,
        IsLocked = Reference,
        // 他の版の名前 (N310/N810)
        No = None,
        // N910 の名前（別名・別の版の値）

        ReferenceOnly = Reference,
        Internal = 3,
        Lock10Percent = 4,
        // A260 の名前（別名・別の版の値）
        // INPUT: 入力に使える（ロックしていない）, Keep: 自動仕訳の項目をロックしない
        INPUT = None, Keep = None,
        // NH30 の名前（別名・別の版の値）
        FuncAndSecurity = Reference,
        Difference = 5000,
        NoNofity = 5001,
        // N810 の名前（別名・別の版の値）
        CannotUse = Reference,
        // AI40 の名前（別名・別の版の値）
        Available = None, Lock1 = None, Off = None, Lock3 = Reference,
        /// <summary>すべての項目を入力できない</summary>
        AllDegital = 3000,
        // N210 の名前（別名・別の版の値）
        Use = None, Open = None, Disable = None,
        // A280 の名前（別名・別の版の値）
        Enable = None,
        // A250 の名前（別名・別の版の値）
        CreateName = None,
        // A270 の名前（別名・別の版の値）
        MasterLocked = Reference,
    }

    #endregion

    #region MasterLogKind

    /// <summary>
    /// マスターログの種類を定義する列挙型です。
    /// </summary>
    public enum MasterLogKind
    {
        /// <summary>指定なし(検索条件の既定値)</summary>
        None = -1,
        /// <summary>勘定科目マスタ</summary>
        Kmk,
        /// <summary>補助科目マスタ</summary>
        Hojo,
        /// <summary>事業マスタ</summary>
        Bu,
        /// <summary>会計区分マスタ</summary>
        Mgr,
        /// <summary>利用事業グループ</summary>
        BuGroup,
        /// <summary>中科目マスタ</summary>
        Cyu,
        /// <summary>小科目マスタ</summary>
        Sho,
    }
                       
    #endregion

    #region MasterLogType

    /// <summary>
    /// マスターログの変更種別を定義する列挙型です。　※MasterType.ErrorLogと合わせてください
    /// </summary>
    public enum MasterLogType
    {
        /// <summary>指定なし(検索条件の既定値)</summary>
        None = -1,
        /// <summary>
        /// 初期
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("初期")]
        Initial,

        /// <summary>
        /// 追加
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("追加")]
        Create,

        /// <summary>
        /// 削除
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("削除")]
        Erase,

        /// <summary>
        /// 更新
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("更新")]
        Modify,
    }

    #endregion

    #region MgrBuConditionType

    /// <summary>
    /// 会計区分と事業条件のグループ種別を表す列挙型です。
    /// </summary>
    public enum MgrBuConditionType
    {
        /// <summary>
        /// 会計区分。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("@会計区分@")]
        Mgr,

        /// <summary>
        /// 会計区分グループ。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("管理グループ")]
        MgrGroup,

        /// <summary>
        /// 事業。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("@事業@")]
        Bu,

        /// <summary>
        /// 事業グループ。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("@事業グループ@")]
        BuGroup,
        MgrOnly = Mgr,
        MgrSpcBu = Bu,
        MgrBuGroup = BuGroup,
        MGR = Mgr,
        BU = Bu,
        MGRGroup = MgrGroup,
        BUGroup = BuGroup,
        None = -1,
        RepMgr = 4,
        RepMgrOnly = 5,
        SingleBu = Bu,
        Group = MgrGroup,
        Normal = Mgr,
        GroupMgrId = MgrGroup,
        GroupBuId = BuGroup,
        MgrBu = Mgr,
        MgrBuAndNormalBu = Bu,
        MgrBuAndNormalBuAndOutBu = BuGroup,
        AllBu = None,
        Is = Mgr,
        MgrCodeGroup = MgrGroup,
        BuDivisionCode = Bu,
        BuMode = Bu,
        MgrMode = Mgr,
        // N910 の名前（別名・別の版の値）
        BuId = Bu,
        MgrCd = Mgr,
        AccBuId = 6,
        BuIndividual = 7,
        Multi = 8,
        One = 9,
        Select = Mgr,
        // NH30 の名前（別名・別の版の値）
        MgrSingle = Mgr,
        // AI40 の名前（別名・別の版の値）
        All = None,
        // A280 の名前（別名・別の版の値）
        BuOnly = Bu, MgrId = Mgr,
    }

    #endregion

    #region MgrGroupEntryItemType

    /// <summary>
    /// 会計区分グループ明細の識別項目を表す列挙型です。
    /// </summary>
    public enum MgrGroupEntryItemType
    {
        /// <summary>
        /// 事業明細。
        /// </summary>
        Bu,

        /// <summary>
        /// 事業グループ明細。
        /// </summary>
        BuGroup,

        /// <summary>
        /// 会計区分グループ自身。
        /// </summary>
        MgrGroup,
    }

    #endregion

    #region MgrGroupReceivePatternItemIndex

    /// <summary>
    /// 会計区分グループの受入項目インデックスを表す列挙型です。
    /// </summary>
    public enum MgrGroupReceivePatternItemIndex
    {
        /// <summary>
        /// 会計区分グループコード。
        /// </summary>
        Code = 0,

        /// <summary>
        /// 会計区分グループ名。
        /// </summary>
        Name,

        /// <summary>
        /// 会計区分グループ名カナ。
        /// </summary>
        Kana,

        /// <summary>
        /// 明細会計区分コード。
        /// </summary>
        EntryMgrCode,

        /// <summary>
        /// 明細会計区分名。
        /// </summary>
        EntryMgrName,

        /// <summary>
        /// 明細事業コード。
        /// </summary>
        EntryBuCode,

        /// <summary>
        /// 明細事業名。
        /// </summary>
        EntryBuName,
    }

    #endregion

    #region MgrOrderType

    /// <summary>
    /// @会計@・会計区分グループ一覧の並び順の種類。
    /// </summary>
    public enum MgrOrderType
    {
        /// <summary>
        /// 会計区分および会計区分グループすべて。
        /// </summary>
        All = 0x00,

        /// <summary>
        /// @会計@会計区分。
        /// </summary>
        Mgr = 0x01,

        /// <summary>
        /// 会計区分グループのみ。
        /// </summary>
        MgrGroup = 0x02,
        None = All,
        MgrId = Mgr,
        MgrGroupId = MgrGroup,
    }

    #endregion

    #region MgrReceivePatternItemIndex

    /// <summary>
    /// @会計@の受入項目インデックスを表す列挙型です。
    /// </summary>
    public enum MgrReceivePatternItemIndex
    {
        /// <summary>
        /// @会計@コード。
        /// </summary>
        Code = 0,

        /// <summary>
        /// @会計@名。
        /// </summary>
        Name,

        /// <summary>
        /// @会計@名カナ。
        /// </summary>
        Kana
    }

    #endregion

    #region MinusMoneyHandingType

    /// <summary>
    /// マイナス金額の扱いを表す列挙型です。
    /// </summary>
    public enum MinusMoneyHandingType
    {
        /// <summary>
        /// そのまま使用する。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("そのまま使用する")]
        NotChange = 0,

        /// <summary>
        /// 絶対値を使用する。
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("絶対値を使用する")]
        Absolute = 1,
        Normal = NotChange,
        Zenkaku = Absolute,
        JournalSetting = Absolute,
    }

    #endregion

    #region MonetaryUnitType

    /// <summary>
    /// 金額単位を表す列挙型です。
    /// </summary>
    public enum MonetaryUnitType
    {
        /// <summary>
        /// 倍数指定なし
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("そのまま出力")]
        Default = 0,

        /// <summary>
        /// 千円単位で切捨
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("千円単位で切り捨て")]
        RoundDown1K,

        /// <summary>
        /// 千円単位で切上
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("千円単位で切り上げ")]
        RoundUp1K,

        /// <summary>
        /// 千円単位で四捨五入
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("千円単位で四捨五入")]
        RoundOff1K,

        /// <summary>
        /// 百万円単位で切捨
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("百万円単位で切り捨て")]
        RoundDown1M,

        /// <summary>
        /// 百万円単位で切上
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("百万円単位で切り上げ")]
        RoundUp1M,

        /// <summary>
        /// 百万円単位で四捨五入
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("百万円単位で四捨五入")]
        RoundOff1M,

        /// <summary>
        /// 百円単位で切捨
        /// </summary>
        RoundDown100,

        /// <summary>
        /// 百円単位で切り上げ
        /// </summary>
        RoundUp100,

        /// <summary>
        /// 百円単位で四捨五入
        /// </summary>
        RoundOff100,
    }

    #endregion

    #region MoneyCalcTarget

    /// <summary>
    /// 金額欄計算の対象を定義します。
    /// </summary>
    public enum MoneyCalcTarget
    {
        /// <summary>
        /// 金額計算を行うことができません。
        /// </summary>
        None = 0,

        /// <summary>
        /// 個別に金額計算します。
        /// </summary>
        Each = 1,

        /// <summary>
        /// 対象仕訳の合計で金額計算を行います。
        /// </summary>
        Total = 2,
        WholeData = Total,
        EachLine = Each,
    }

    #endregion

    #region MoneyCalcType

    /// <summary>
    /// 消費税額の計算方法を定義します。
    /// </summary>
    public enum MoneyCalcType
    {
        /// <summary>
        /// 税別・税込の判断を「消費税区分マスタ.仕入控除」から自動判断します。
        /// <note>公益は貸借区分から自動判断します。</note>
        /// </summary>
        Auto = 0,

        /// <summary>
        /// 税別
        /// </summary>
        TaxExcluded = 1,

        /// <summary>
        /// 税込
        /// </summary>
        TaxIncluded = 2,

        /// <summary>
        /// 税込税別
        /// </summary>
        Both = 3,
        AfterTaxAndFlatRate = Both,
        TaxInside = TaxIncluded,
        FlatRate = Auto,
        AfterTax = TaxExcluded,
    }

    #endregion

    #region MoneyColumnBracket

    /// <summary>
    /// 金額欄に適用する括弧種別を定義します。
    /// </summary>
    public enum MoneyColumnBracket
    {
        /// <summary>
        /// 括弧なし
        /// </summary>
        None,
        
        /// <summary>
        /// [ ] (角括弧)
        /// </summary>
        Bracket,

        /// <summary>
        /// ( ) (丸括弧)
        /// </summary>
        Parenthesis,
        /// <summary>
        /// 〈 〉 (菱括弧)
        /// </summary>
        DiamondSquare,
        /// <summary>
        /// ( ) (小括弧、丸括弧と同じ)
        /// </summary>
        SmallBracket = Parenthesis,
        // N910 の名前（別名・別の版の値）
        Right = 4,
        // N210 の名前（別名・別の版の値）
        Ratio = DiamondSquare,
        // A280 の名前（別名・別の版の値）
        MoneyColumnRatio = DiamondSquare,
    }

    #endregion

    #region MonthFlags

    /// <summary>
    /// 月度を表す列挙型です。
    /// </summary>
    [Flags]
    public enum MonthFlags
    {
        /// <summary>無指定を表します。</summary>
        None = 0x0000,

        /// <summary>1月を表します。</summary>
        January = 0x0001,

        /// <summary>2月を表します。</summary>
        February = 0x0002,

        /// <summary>3月を表します。</summary>
        March = 0x0004,

        /// <summary>4月を表します。</summary>
        April = 0x0008,

        /// <summary>5月を表します。</summary>
        May = 0x0010,

        /// <summary>6月を表します。</summary>
        June = 0x0020,

        /// <summary>7月を表します。</summary>
        July = 0x0040,

        /// <summary>8月を表します。</summary>
        August = 0x0080,

        /// <summary>9月を表します。</summary>
        September = 0x0100,

        /// <summary>10月を表します。</summary>
        October = 0x0200,

        /// <summary>11月を表します。</summary>
        November = 0x0400,

        /// <summary>12月を表します。</summary>
        December = 0x0800,
    }

    #endregion

    #region MonthNumberType

    /// <summary>
    /// 入力済月度の数値を表す列挙型です。
    /// </summary>
    public enum MonthNumberType
    {
        /// <summary>仕訳入力機能用の月度です。</summary>
        Journal,
        /// <summary>伺い入力機能用の月度です。</summary>
        Ukagai,
    }

    #endregion

    #region NotesStatementCopyTypeFlags

    /// <summary>
    /// コピーの種別を定義する列挙です。
    /// </summary>
    [Flags]
    public enum NotesStatementCopyTypeFlags
    {
        /// <summary>
        /// 指定なし
        /// </summary>
        None = 0x00,

        /// <summary>
        /// 帳票名（タイトル名）
        /// </summary>
        NtsTitleString = 0x01,

        /// <summary>
        /// ヘッダー文字列
        /// </summary>
        NtsHeaderString = 0x02,

        /// <summary>
        /// フッター文字列
        /// </summary>
        NtsFooterString = 0x04,

        /// <summary>
        /// データ
        /// </summary>
        NtsData = 0x08,

        /// <summary>
        /// 項目
        /// </summary>
        NtsItem = 0x10,
    }

    #endregion

    #region NotesStatementDataType

    /// <summary>
    /// データの種別を定義する列挙型です。
    /// </summary>
    public enum NotesStatementDataType
    {
        /// <summary>
        /// @会計@ID
        /// </summary>
        TypeMgrId = 0,

        /// <summary>
        /// 利用者事業グループID
        /// </summary>
        TypeBuGroupId,

        /// <summary>
        /// 事業ID
        /// </summary>
        TypeBuId,

        /// <summary>
        /// 数値
        /// </summary>
        TypeNumeric,

        /// <summary>
        /// 金額
        /// </summary>
        TypeMoney,

        /// <summary>
        /// 文字列
        /// </summary>
        TypeString,
    }

    #endregion

    #region NotesStatementKind

    /// <summary>
    /// 表現の種別を定義する列挙型です。
    /// </summary>
    public enum NotesStatementKind
    {
        /// <summary>
        /// 科目
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("科目")]
        KindKmk = 0,

        /// <summary>
        /// 事業
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("事業")]
        KindBu = 1,
        NormalLine = KindKmk,
        TotalLine = 2,
    }

    #endregion

    #region NotesStatementLineType

    /// <summary>
    /// 個別注記編集行の種別を定義する列挙型クラスです。
    /// </summary>
    public enum NotesStatementLineType
    {
        /// <summary>
        /// 表題行
        /// </summary>
        TitleLine = 0,

        /// <summary>
        /// 固定行
        /// </summary>
        FixedLine = 1,

        /// <summary>
        /// 項目行
        /// </summary>
        DetailsLine = 2,
    }

    #endregion

    #region NotesStatementOperationType

    /// <summary>
    /// 操作の種別を定義する列挙型です。
    /// </summary>
    public enum NotesStatementOperationType
    {
        /// <summary>
        /// 指定なし　※主に定義・検証が不可能なデータ状態を表現するために使用
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("指定なし")]
        None = 0,

        /// <summary>
        /// 作成
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("作成")]
        Create = 1,

        /// <summary>
        /// 修正
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("修正")]
        Modify = 2,

        /// <summary>
        /// 削除
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("削除")]
        Erase = 3,
    }

    #endregion

    #region NotesStatementOperationTypeFlags

    /// <summary>
    /// 操作の種別を定義する列挙型です。
    /// </summary>
    [Flags]
    public enum NotesStatementOperationTypeFlags
    {
        /// <summary>
        /// 制御対象なしの無指定を表します。
        /// </summary>
        None = 0x00,

        /// <summary>
        /// [NtsHeader] を表します。
        /// </summary>
        NtsHeader = 0x01,

        /// <summary>
        /// [NtsData] を表します。
        /// </summary>
        NtsData = 0x02,

        /// <summary>
        /// [NtsCaption] を表します。
        /// </summary>
        NtsCaption = 0x04,

        /// <summary>
        /// [NtsClass] を表します。
        /// </summary>
        NtsClass = 0x08,

        /// <summary>
        /// [NtsItem] を表します。
        /// </summary>
        NtsItem = 0x10,

        /// <summary>
        /// [NtsHfText] を表します。
        /// </summary>
        NtsHfText = 0x20,
    }

    #endregion
}
