namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 帳票タイトルタイプ
    /// </summary>
    public enum PaperTitleType
    {
        /// <summary>
        /// なし
        /// </summary>
        None=0,
        /// <summary>
        /// A2A0 仕訳検索修正
        /// </summary>
        A2A0_仕訳検索修正=1010,
        /// <summary>
        /// A320 仕訳帳
        /// </summary>
        A320_仕訳帳=2010,
        /// <summary>
        /// A320 仕訳日記帳
        /// </summary>
        A320_仕訳日記帳=2020,
        /// <summary>
        /// A430 スタンプ別明細書
        /// </summary>
        A430_スタンプ別明細書=3010,
        /// <summary>
        /// A780 消費税明細書
        /// </summary>
        A780_消費税明細書=4010,
        /// <summary>
        /// A340 総勘定元帳
        /// </summary>
        A340_総勘定元帳=5010,
        /// <summary>
        /// A350 現金出納帳
        /// </summary>
        A350_現金出納帳=6010,
        /// <summary>
        /// A360 預金出納帳
        /// </summary>
        A360_預金出納帳=7010,
        /// <summary>
        /// A370 補助元帳
        /// </summary>
        A370_補助元帳=8010,
        /// <summary>
        /// N960 科目別予算差引簿
        /// </summary>
        N960_科目別予算差引簿=9010,
        /// <summary>
        /// A520 科目別摘要明細表
        /// </summary>
        A520_科目別摘要別明細表=10010,
        /// <summary>
        /// A530 補助科目別摘要明細表
        /// </summary>
        A530_補助科目別摘要別明細表=11010,
        /// <summary>
        /// NH10 科目別内部取引明細表
        /// </summary>
        NH10_科目別内部取引明細表=12010,
        /// <summary>
        /// NH20 補助科目別内部取引明細表
        /// </summary>
        NH20_補助科目別内部取引明細表=13010,
        /// <summary>
        /// NB10 振込先明細書
        /// </summary>
        NB10_振込先明細書=14010,
        /// <summary>
        /// A390 科目別合計元帳
        /// </summary>
        A390_科目別合計元帳=15010,
        /// <summary>
        /// N300 補助科目別合計元帳
        /// </summary>
        N300_補助科目別合計元帳=16010,
        /// <summary>
        /// A330 日計表
        /// </summary>
        A330_日計表=17010,
        /// <summary>
        /// A3A0  補助科目残高一覧表
        /// </summary>
        A3A0_補助科目残高一覧表=18010,
        /// <summary>
        /// N950 当初予算確認リスト （正味予算）
        /// </summary>
        N950_当初予算確認リスト=19010,
        /// <summary>
        /// N950 当初予算確認リスト（収支予算）
        /// </summary>
        N950_当初予算確認リスト_収支=19020,
        /// <summary>
        /// N950 補正予算書（正味予算）
        /// </summary>
        N950_補正予算書=19030,
        /// <summary>
        /// N950 補正予算書（収支予算）
        /// </summary>
        N950_補正予算書_収支=19040,
        /// <summary>
        /// N950 予算流用書（正味予算）
        /// </summary>
        N950_予算流用書=19050,
        /// <summary>
        /// N950 予算流用書（収支予算）
        /// </summary>
        N950_予算流用書_収支=19060,
        /// <summary>
        /// N950 次年度予算確認リスト（正味予算）
        /// </summary>
        N950_次年度予算確認リスト=19070,
        /// <summary>
        /// N950 次年度予算確認リスト（収支予算）
        /// </summary>
        N950_次年度予算確認リスト_収支=19080,
        /// <summary>
        /// N710 財務諸表に対する注記
        /// </summary>
        N710_財務諸表に対する注記=20010,
        /// <summary>
        /// N720 計算書類に対する注記
        /// </summary>
        N710_計算書類に対する注記=20020,
        /// <summary>
        /// N720 収支計算書類に対する注記
        /// </summary>
        N720_収支計算書に対する注記=21010,
        /// <summary>
        /// N730 附属明細書
        /// </summary>
        N730_附属明細書=22010,
        /// <summary>
        /// N730 基本財産及びその他の固定資産の明細書
        /// </summary>
        N730_基本財産及びその他の固定資産の明細書=22020,
        /// <summary>
        /// N730 引当金の明細書
        /// </summary>
        N730_引当金明細書=22030,
        /// <summary>
        /// N730 借入金の明細書
        /// </summary>
        N730_借入金明細書=22040,
        /// <summary>
        /// N730 寄付金収益明細書
        /// </summary>
        N730_寄附金収益明細書=22050,
        /// <summary>
        /// N730 補助金事業等収益明細書
        /// </summary>
        N730_補助金事業等収益明細書=22060,
        /// <summary>
        /// N730 事業区分間及び拠点区分間繰入金明細書
        /// </summary>
        N730_事業区分間及び拠点区分間繰入金明細書=22070,
        /// <summary>
        /// N730 事業区分間及び拠点区分間貸付金（借入金）残高明細書
        /// </summary>
        N730_事業区分間及び拠点区分間貸付金残高明細書=22080,
        /// <summary>
        /// N730 基本金明細書
        /// </summary>
        N730_基本金明細書=22090,
        /// <summary>
        /// N730 国庫補助金等特別積立金明細書
        /// </summary>
        N730_国庫補助金等特別積立金明細書=22100,
        /// <summary>
        /// N730 積立金・積立資産明細書
        /// </summary>
        N730_積立金_積立資産明細書=22110,
        /// <summary>
        /// N730 サービス区分間繰入金明細書
        /// </summary>
        N730_サービス区分間繰入金明細書=22120,
        /// <summary>
        /// N730 サービス区分間貸付金（借入金）残高明細書
        /// </summary>
        N730_サービス区分間貸付金残高明細書=22130,
        /// <summary>
        /// A3B0 貸借対照表
        /// </summary>
        A3B0_貸借対照表=23010,
        /// <summary>
        /// A3B0 正味財産増減計算書
        /// </summary>
        A3B0_正味財産増減計算書=23020,
        /// <summary>
        /// A3B0 収支計算書
        /// </summary>
        A3B0_収支計算書=23030,
        /// <summary>
        /// A3B0 正味財産増減計算書（ストック式）
        /// </summary>
        A3B0_正味財産増減計算書_ストック式=23040,
        /// <summary>
        /// A3B0 正味財産増減計算書（フロー式）
        /// </summary>
        A3B0_正味財産増減計算書_フロー式=23050,
        /// <summary>
        /// A3B0 事業活動計算書
        /// </summary>
        A3B0_事業活動計算書=23060,
        /// <summary>
        /// A3B0 資金収支計算書
        /// </summary>
        A3B0_資金収支計算書=23070,
        /// <summary>
        /// A3B0 製造原価明細書
        /// </summary>
        A3B0_製造原価明細書=23080,
        /// <summary>
        /// A3B0 販売費及び一般管理費明細書
        /// </summary>
        A3B0_販管費明細書=23090,
        /// <summary>
        /// A3B0 授産事業費用明細書
        /// </summary>
        A3B0_授産事業費用明細書=23100,
        /// <summary>
        /// A540 摘要別正味財産増減計算書
        /// </summary>
        A540_摘要正味財産増減計算書=24010,
        /// <summary>
        /// A540 摘要別収支計算書
        /// </summary>
        A540_摘要収支計算書=24020,
        /// <summary>
        /// A540 摘要別正味財産増減計算書（ストック式）
        /// </summary>
        A540_摘要正味財産増減計算書_ストック式=24030,
        /// <summary>
        /// A540 摘要別正味財産増減計算書（フロー式）
        /// </summary>
        A540_摘要正味財産増減計算書_フロー式=24040,
        /// <summary>
        /// A540　摘要別事業活動計算書
        /// </summary>
        A540_摘要事業活動計算書=24050,
        /// <summary>
        /// A540　摘要別資金収支計算書
        /// </summary>
        A540_摘要資金収支計算書=24060,
        /// <summary>
        /// A410 現預金管理表
        /// </summary>
        A410_現預金管理表=25010,
        /// <summary>
        /// A440 スタンプ集計表
        /// </summary>
        A440_スタンプ集計表=26010,
        /// <summary>
        /// A760 科目内訳書
        /// </summary>
        A760_科目内訳書=27010,
        /// <summary>
        /// A790 消費税集計表
        /// </summary>
        A790_消費税集計表=28010,
        /// <summary>
        /// A7A0 科目別税区分別集計表
        /// </summary>
        A7A0_科目別税区分別集計表=29010,
        /// <summary>
        /// AB40 依頼書（伝票形式）
        /// </summary>
        AB40_銀行振込依頼書=30010,
        /// <summary>
        /// NB20 一覧表
        /// </summary>
        NB20_振込先一覧表=31010,
        /// <summary>
        /// A660 勘定分析表
        /// </summary>
        A660_勘定分析表=32010,
        /// <summary>
        /// A670 共通補助科目別集計表
        /// </summary>
        A670_共通補助科目別集計表=33010,
        /// <summary>
        /// N610 共通中科目別集計表
        /// </summary>
        N610_共通中科目別集計表=34010,
        /// <summary>
        /// N620 共通小科目別集計表
        /// </summary>
        N620_共通小科目別集計表=35010,
        /// <summary>
        /// A450　事業別貸借対照表
        /// </summary>
        A450_事業別貸借対照表=36010,
        /// <summary>
        /// A450　サービス別貸借対照表
        /// </summary>
        A450_サービス別貸借対照表=36020,
        /// <summary>
        /// A450　事業別正味財産増減計算書
        /// </summary>
        A450_事業別正味財産増減計算書=36030,
        /// <summary>
        /// A450　事業別収支計算書
        /// </summary>
        A450_事業別収支計算書=36040,
        /// <summary>
        /// A450　事業別正味財産増減計算書（ストック式）
        /// </summary>
        A450_事業別正味財産増減計算書_ストック式=36050,
        /// <summary>
        /// A450　事業別正味財産増減計算書（フロー式）
        /// </summary>
        A450_事業別正味財産増減計算書_フロー式=36060,
        /// <summary>
        /// A450　サービス別事業活動計算書
        /// </summary>
        A450_サービス別事業活動計算書=36070,
        /// <summary>
        /// A450　サービス別資金収支計算書
        /// </summary>
        A450_サービス別資金収支計算書=36080,
        /// <summary>
        /// A450　サービス別製造原価明細書
        /// </summary>
        A450_サービス別製造原価明細書=36090,
        /// <summary>
        /// A450　サービス別販売費及び一般管理費明細書
        /// </summary>
        A450_サービス別販管費明細書=36100,
        /// <summary>
        /// A450　サービス別授産事業費用明細書
        /// </summary>
        A450_サービス別授産事業費用明細書=36110,
        /// <summary>
        /// N400　会計別貸借対照表
        /// </summary>
        N400_会計別貸借対照表=37010,
        /// <summary>
        /// N400　事業別貸借対照表
        /// </summary>
        N400_事業別貸借対照表=37020,
        /// <summary>
        /// N400　会計別正味財産増減計算書
        /// </summary>
        N400_会計別正味財産増減計算書=37030,
        /// <summary>
        /// N400　会計別収支計算書
        /// </summary>
        N400_会計別収支計算書=37040,
        /// <summary>
        /// N400　会計別正味財産増減計算書（ストック式）
        /// </summary>
        N400_会計別正味財産増減計算書_ストック式=37050,
        /// <summary>
        /// N400　会計別正味財産増減計算書（フロー式）
        /// </summary>
        N400_会計別正味財産増減計算書_フロー式=37060,
        /// <summary>
        /// N400　事業別事業活動計算書
        /// </summary>
        N400_事業別事業活動計算書=37070,
        /// <summary>
        /// N400　事業別資金収支計算書
        /// </summary>
        N400_事業別資金収支計算書=37080,
        /// <summary>
        /// N400　事業別製造原価明細書
        /// </summary>
        N400_事業別製造原価明細書=37090,
        /// <summary>
        /// N400　事業別販売費及び一般管理費明細書
        /// </summary>
        N400_事業別販管費明細書=37100,
        /// <summary>
        /// N400　事業別授産事業費用明細書
        /// </summary>
        N400_事業別授産事業費用明細書=37110,
        /// <summary>
        /// A550 摘要別正味財産増減一覧表
        /// </summary>
        A550_摘要正味財産増減一覧表=38010,
        /// <summary>
        /// A550 摘要別収支一覧表
        /// </summary>
        A550_摘要収支一覧表=38020,
        /// <summary>
        /// A550 摘要別正味財産増減一覧表（ストック式）
        /// </summary>
        A550_摘要正味財産増減一覧表_ストック式=38030,
        /// <summary>
        /// A550 摘要別正味財産増減一覧表（フロー式）
        /// </summary>
        A550_摘要正味財産増減一覧表_フロー式=38040,
        /// <summary>
        /// A550　摘要別事業活動一覧表
        /// </summary>
        A550_摘要事業活動一覧表=38050,
        /// <summary>
        /// A550　摘要別資金収支一覧表
        /// </summary>
        A550_摘要資金収支一覧表=38060,
        /// <summary>
        /// A310 仕訳チェックリスト
        /// </summary>
        A310_仕訳チェックリスト=39010,
        /// <summary>
        /// A310 振替伝票
        /// </summary>
        A310_振替伝票=39020,
        /// <summary>
        /// N320 資金収支仕訳チェックリスト
        /// </summary>
        N320_資金収支仕訳チェックリスト=40010,
        /// <summary>
        /// AG10 消費税額変更リスト（本体）
        /// </summary>
        AG10_消費税額変更リスト=41010,
        /// <summary>
        /// N340 仕訳伝票
        /// </summary>
        N340_仕訳伝票=42010,
        /// <summary>
        /// NI20 パターン一覧表
        /// </summary>
        NI20_パターン一覧表=43010,
        /// <summary>
        /// NI70 伺書一覧表
        /// </summary>
        NI70_伺書一覧表=44010,
        /// <summary>
        /// NI80 伺書管理月報（正味予算）
        /// </summary>
        NI80_伺書正味予算管理月報=45010,
        /// <summary>
        /// NI80 伺書管理月報（収支予算）
        /// </summary>
        NI80_伺書収支予算管理月報=45020,
        /// <summary>
        /// NI80 伺書管理月報
        /// </summary>
        NI80_伺書予算管理月報=45030,
        /// <summary>
        /// N330 正味財産増減計算書
        /// </summary>
        N330_予算付正味財産増減計算書=46010,
        /// <summary>
        /// N330 収支計算書（予算付）
        /// </summary>
        N330_予算付収支計算書=46020,
        /// <summary>
        /// N330 資金収支計算書
        /// </summary>
        N330_予算付資金収支計算書=46030,
        /// <summary>
        /// N970 予算管理月報（公益H20）
        /// </summary>
        N970_予算管理月報_公益H20=47010,
        /// <summary>
        /// N970 予算管理月報（収支）
        /// </summary>
        N970_予算管理月報_収支=47020,
        /// <summary>
        /// N970 予算管理月報（公益S62）
        /// </summary>
        N970_予算管理月報_公益S62=47030,
        /// <summary>
        /// N970 予算管理月報（社福）
        /// </summary>
        N970_予算管理月報_社福=47040,
        /// <summary>
        /// N980 予算推移付予算管理月報（公益H20）
        /// </summary>
        N980_予算推移付予算管理月報_公益H20=48010,
        /// <summary>
        /// N980 予算推移付予算管理月報（収支）
        /// </summary>
        N980_予算推移付予算管理月報_収支=48020,
        /// <summary>
        /// N980 予算推移付予算管理月報（公益S62）
        /// </summary>
        N980_予算推移付予算管理月報_公益S62=48030,
        /// <summary>
        /// N980 予算推移付予算管理月報（社福）
        /// </summary>
        N980_予算推移付予算管理月報_社福=48040,
        /// <summary>
        /// A650 経営分析表
        /// </summary>
        A650_経営分析表=49010,
        /// <summary>
        /// AFF0 ほのぼのNEXT受入設定
        /// </summary>
        AFF0_ほのぼのNEXT受入設定=50010,
        /// <summary>
        /// N820 キャッシュ・フロー調整仕訳チェックリスト
        /// </summary>
        N820_キャッシュ_フロー調整仕訳チェックリスト=51010,
        /// <summary>
        /// A640 年次比較貸借対照表
        /// </summary>
        A640_年次比較貸借対照表=52010,
        /// <summary>
        /// A640 年次比較正味財産増減計算書
        /// </summary>
        A640_年次比較正味財産増減計算書=52020,
        /// <summary>
        /// A640 年次比較収支計算書
        /// </summary>
        A640_年次比較収支計算書=52030,
        /// <summary>
        /// A640 年次比較正味財産増減計算書（ストック式）
        /// </summary>
        A640_年次比較正味財産増減計算書_ストック式=52040,
        /// <summary>
        /// A640 年次比較正味財産増減計算書（フロー式）
        /// </summary>
        A640_年次比較正味財産増減計算書_フロー式=52050,
        /// <summary>
        /// A640　年次比較事業活動計算書
        /// </summary>
        A640_年次比較事業活動計算書=52060,
        /// <summary>
        /// A640　年次比較資金収支計算書
        /// </summary>
        A640_年次比較資金収支計算書=52070,
        /// <summary>
        /// A640　年次比較製造原価明細書
        /// </summary>
        A640_年次比較製造原価明細書=52080,
        /// <summary>
        /// A640　年次比較販売費及び一般管理費明細書
        /// </summary>
        A640_年次比較販管費明細書=52090,
        /// <summary>
        /// A640　年次比較授産事業費用明細書
        /// </summary>
        A640_年次比較授産事業費用明細書=52100,
        /// <summary>
        /// A3C0 科目別事業残高一覧表
        /// </summary>
        A3C0_科目別事業残高一覧表=53010,
        /// <summary>
        /// A3C0 科目別拠点残高一覧表
        /// </summary>
        A3C0_科目別拠点残高一覧表=53020,
        /// <summary>
        /// N9A0 科目別事業予算管理表
        /// </summary>
        N9A0_科目別事業予算管理表=54010,
        /// <summary>
        /// N9A0 科目別拠点予算管理表
        /// </summary>
        N9A0_科目別拠点予算管理表=54020,
        /// <summary>
        /// N630 科目別事業残高推移表
        /// </summary>
        N630_科目別事業残高推移表=55010,
        /// <summary>
        /// N630　科目別拠点残高推移表
        /// </summary>
        N630_科目別拠点残高推移表=55020,
        /// <summary>
        /// A620 月次推移貸借対照表
        /// </summary>
        A620_月次推移貸借対照表=56010,
        /// <summary>
        /// A620 月次推移正味財産増減計算書
        /// </summary>
        A620_月次推移正味財産増減計算書=56020,
        /// <summary>
        /// A620 月次推移収支計算書
        /// </summary>
        A620_月次推移収支計算書=56030,
        /// <summary>
        /// A620 月次推移正味財産増減計算書（ストック式）
        /// </summary>
        A620_月次推移正味財産増減計算書_ストック式=56040,
        /// <summary>
        /// A620 月次推移正味財産増減計算書（フロー式）
        /// </summary>
        A620_月次推移正味財産増減計算書_フロー式=56050,
        /// <summary>
        /// A620　月次推移事業活動計算書
        /// </summary>
        A620_月次推移事業活動計算書=56060,
        /// <summary>
        /// A620　月次推移資金収支計算書
        /// </summary>
        A620_月次推移資金収支計算書=56070,
        /// <summary>
        /// A620　月次推移製造原価明細書
        /// </summary>
        A620_月次推移製造原価明細書=56080,
        /// <summary>
        /// A620　月次推移販売費及び一般管理費明細書
        /// </summary>
        A620_月次推移販管費明細書=56090,
        /// <summary>
        /// A620　月次推移授産事業費用明細書
        /// </summary>
        A620_月次推移授産事業費用明細書=56100,
        /// <summary>
        /// N990 月次予算実績比較表（公益H20）
        /// </summary>
        N990_月次予算実績比較表_公益H20=57010,
        /// <summary>
        /// N990 月次予算実績比較表（収支）
        /// </summary>
        N990_月次予算実績比較表_収支=57020,
        /// <summary>
        /// N990 月次予算実績比較表（公益S62）
        /// </summary>
        N990_月次予算実績比較表_公益S62=57030,
        /// <summary>
        /// N990 月次予算実績比較表（社福）
        /// </summary>
        N990_月次予算実績比較表_社福=57040,
        /// <summary>
        /// A850 キャッシュ・フロー計算書
        /// </summary>
        A850_キャッシュ_フロー計算書=58010,
        /// <summary>
        /// A730 表紙
        /// </summary>
        A730_表紙=59010,
        /// <summary>
        /// A730 貸借対照表
        /// </summary>
        A730_貸借対照表=59020,
        /// <summary>
        /// A730 正味財産増減計算書
        /// </summary>
        A730_正味財産増減計算書=59030,
        /// <summary>
        /// A730 予算対比正味財産増減計算書
        /// </summary>
        A730_予算対比正味財産増減計算書=59040,
        /// <summary>
        /// A730 以下の予算書共通
        /// A730 収支予算書（公益H20）
        /// </summary>
        A730_収支予算書_公益H20=59050,
        /// <summary>
        /// A730 収支計算書
        /// </summary>
        A730_収支計算書=59060,
        /// <summary>
        /// A730 収支予算書（収支）
        /// </summary>
        A730_収支予算書_収支=59070,
        /// <summary>
        /// A730 正味財産増減計算書（ストック式）
        /// </summary>
        A730_正味財産増減計算書_ストック式=59080,
        /// <summary>
        /// A730 正味財産増減計算書（フロー式）
        /// </summary>
        A730_正味財産増減計算書_フロー式=59090,
        /// <summary>
        /// A730 収支予算書（公益S62）
        /// </summary>
        A730_収支予算書_公益S62=59100,
        /// <summary>
        /// A730 事業活動計算書
        /// </summary>
        A730_事業活動計算書=59110,
        /// <summary>
        /// A730 資金収支計算書
        /// </summary>
        A730_資金収支計算書=59120,
        /// <summary>
        /// A730 財産目録
        /// </summary>
        A730_財産目録=59130,
        /// <summary>
        /// A730 資金収支予算書
        /// </summary>
        A730_資金収支予算書=59140,
        /// <summary>
        /// N760 会計別貸借対照表内訳表区分
        /// </summary>
        N760_貸借対照表内訳表=60010,
        /// <summary>
        /// N760 会計別正味財産増減計算書内訳表
        /// </summary>
        N760_正味財産増減計算書内訳表=60020,
        /// <summary>
        /// N760 会計別収支予算書内訳表
        /// </summary>
        N760_収支予算書内訳表=60030,
        /// <summary>
        /// N760 会計別収支計算書内訳表
        /// </summary>
        N760_収支計算書内訳表=60040,
        /// <summary>
        /// N760 会計別収支予算書内訳表（収支）
        /// </summary>
        N760_収支予算書内訳表_収支=60050,
        /// <summary>
        /// N760 会計別財産目録内訳表
        /// </summary>
        N760_財産目録内訳表=60060,
        /// <summary>
        /// N760 貸借対照表内訳表（事業別）
        /// </summary>
        N760_貸借対照表内訳表_事業別=60070,
        /// <summary>
        /// N760 事業活動内訳表（事業別）
        /// </summary>
        N760_事業活動内訳表_事業別=60080,
        /// <summary>
        /// N760 資金収支内訳表（事業別）
        /// </summary>
        N760_資金収支内訳表_事業別=60090,
        /// <summary>
        /// N760 財産目録内訳表（事業別）
        /// </summary>
        N760_財産目録内訳表_事業別=60100,
        /// <summary>
        /// N760 資金収支予算内訳表（事業別）
        /// </summary>
        N760_資金収支予算内訳表_事業別=60110,
        /// <summary>
        /// N760 貸借対照表内訳表（拠点別）
        /// </summary>
        N760_貸借対照表内訳表_拠点別=60120,
        /// <summary>
        /// N760 事業活動内訳表（拠点別）
        /// </summary>
        N760_事業活動内訳表_拠点別=60130,
        /// <summary>
        /// N760 資金収支内訳表（拠点別）
        /// </summary>
        N760_資金収支内訳表_拠点別=60140,
        /// <summary>
        /// N760 財産目録内訳表（拠点別）
        /// </summary>
        N760_財産目録内訳表_拠点別=60150,
        /// <summary>
        /// N760 資金収支予算内訳表（拠点別）
        /// </summary>
        N760_資金収支予算内訳表_拠点別=60160,
        /// <summary>
        /// N760 貸借対照表内訳表（サービス別）
        /// </summary>
        N760_貸借対照表内訳表_サービス別=60170,
        /// <summary>
        /// N760 事業活動明細書（サービス別）
        /// </summary>
        N760_事業活動明細書_サービス別=60180,
        /// <summary>
        /// N760 資金収支明細書（サービス別）
        /// </summary>
        N760_資金収支明細書_サービス別=60190,
        /// <summary>
        /// N760 財産目録内訳表（サービス別）
        /// </summary>
        N760_財産目録内訳表_サービス別=60200,
        /// <summary>
        /// N760 資金収支予算内訳表（サービス別）
        /// </summary>
        N760_資金収支予算内訳表_サービス別=60210,
        /// <summary>
        /// N790 貸借対照表総括表
        /// </summary>
        N790_貸借対照表総括表=61010,
        /// <summary>
        /// N790 収支計算書総括表
        /// </summary>
        N790_収支計算書総括表=61020,
        /// <summary>
        /// N790 正味財産増減計算書総括表（ストック式）
        /// </summary>
        N790_正味財産増減計算書総括表_ストック式=61030,
        /// <summary>
        /// N790 正味財産増減計算書総括表（フロー式）
        /// </summary>
        N790_正味財産増減計算書総括表_フロー式=61040,
        /// <summary>
        /// N790 収支予算書総括表
        /// </summary>
        N790_収支予算書総括表=61050,
        /// <summary>
        /// N790 財産目録総括表
        /// </summary>
        N790_財産目録総括表=61060,
        /// <summary>
        /// N770 貸借対照表内訳表（事業別）
        /// </summary>
        N770_貸借対照表内訳表_事業別=62010,
        /// <summary>
        /// N770 事業活動内訳表（事業別）
        /// </summary>
        N770_事業活動内訳表_事業別=62020,
        /// <summary>
        /// N770 資金収支内訳表（事業別）
        /// </summary>
        N770_資金収支内訳表_事業別=62030,
        /// <summary>
        /// N770 就労支援事業製造原価明細書（事業別・通常）
        /// </summary>
        N770_就労支援事業製造原価明細書_事業別_通常=62040,
        /// <summary>
        /// N770 就労支援事業明細書（事業別・簡略）
        /// </summary>
        N770_就労支援事業明細書_事業別_簡略=62050,
        /// <summary>
        /// N770 就労支援事業販売費及び一般管理費明細書（事業別）
        /// </summary>
        N770_就労支援事業販管費明細書_事業別=62060,
        /// <summary>
        /// N770 授産事業費用明細書（事業別）
        /// </summary>
        N770_授産事業費用明細書_事業別=62070,
        /// <summary>
        /// N770 就労支援事業別事業活動明細書（事業別）
        /// </summary>
        N770_就労支援事業別事業活動明細書_事業別=62080,
        /// <summary>
        /// N770 貸借対照表内訳表（拠点別）
        /// </summary>
        N770_貸借対照表内訳表_拠点別=62090,
        /// <summary>
        /// N770 事業活動内訳表（拠点別）
        /// </summary>
        N770_事業活動内訳表_拠点別=62100,
        /// <summary>
        /// N770 資金収支内訳表（拠点別）
        /// </summary>
        N770_資金収支内訳表_拠点別=62110,
        /// <summary>
        /// N770 就労支援事業製造原価明細書（拠点別・通常）
        /// </summary>
        N770_就労支援事業製造原価明細書_拠点別_通常=62120,
        /// <summary>
        /// N770 就労支援事業明細書（拠点別・簡略）
        /// </summary>
        N770_就労支援事業明細書_拠点別_簡略=62130,
        /// <summary>
        /// N770 就労支援事業販売費及び一般管理費明細書（拠点別）
        /// </summary>
        N770_就労支援事業販管費明細書_拠点別=62140,
        /// <summary>
        /// N770 授産事業費用明細書（拠点別）
        /// </summary>
        N770_授産事業費用明細書_拠点別=62150,
        /// <summary>
        /// N770 就労支援事業別事業活動明細書（拠点別）
        /// </summary>
        N770_就労支援事業別事業活動明細書_拠点別=62160,
        /// <summary>
        /// N770 貸借対照表内訳表（サービス別）
        /// </summary>
        N770_貸借対照表内訳表_サービス別=62170,
        /// <summary>
        /// N770 事業活動明細書（サービス別）
        /// </summary>
        N770_事業活動明細書_サービス別=62180,
        /// <summary>
        /// N770 資金収支明細書（サービス別）
        /// </summary>
        N770_資金収支明細書_サービス別=62190,
        /// <summary>
        /// N770 就労支援事業製造原価明細書（サービス別・通常）
        /// </summary>
        N770_就労支援事業製造原価明細書_サービス別_通常=62200,
        /// <summary>
        /// N770 就労支援事業明細書（サービス別・簡略）
        /// </summary>
        N770_就労支援事業明細書_サービス別_簡略=62210,
        /// <summary>
        /// N770 就労支援事業販売費及び一般管理費明細書（サービス別）
        /// </summary>
        N770_就労支援事業販管費明細書_サービス別=62220,
        /// <summary>
        /// N770 授産事業費用明細書（サービス別）
        /// </summary>
        N770_授産事業費用明細書_サービス別=62230,
        /// <summary>
        /// N770 就労支援事業別事業活動明細書（サービス別）
        /// </summary>
        N770_就労支援事業別事業活動明細書_サービス別=62240,
        /// <summary>
        /// NH50 貸借対照表内部取引内訳表
        /// </summary>
        NH50_貸借対照表内部取引内訳表=63010,
        /// <summary>
        /// NH50 正味財産増減計算書内部取引内訳表
        /// </summary>
        NH50_正味財産増減計算書内部取引内訳表=63020,
        /// <summary>
        /// NH50 収支予算書内部取引内訳表
        /// </summary>
        NH50_収支予算書内部取引内訳表=63030,
        /// <summary>
        /// NH50 収支計算書内部取引内訳表
        /// </summary>
        NH50_収支計算書内部取引内訳表=63040,
        /// <summary>
        /// NH50 収支予算書内部取引内訳表（収支）
        /// </summary>
        NH50_収支予算書内部取引内訳表_収支=63050,
        /// <summary>
        /// NH50 貸借対照表内部取引内訳表（事業別）
        /// </summary>
        NH50_貸借対照表内部取引内訳表_事業別=63060,
        /// <summary>
        /// NH50 事業活動内部取引内訳表（事業別）
        /// </summary>
        NH50_事業活動内部取引内訳表_事業別=63070,
        /// <summary>
        /// NH50 資金収支内部取引内訳表（事業別）
        /// </summary>
        NH50_資金収支内部取引内訳表_事業別=63080,
        /// <summary>
        /// NH50 就労支援事業製造原価内部取引明細書（事業別・通常）
        /// </summary>
        NH50_就労支援事業製造原価内部取引明細書_事業別_通常=63090,
        /// <summary>
        /// NH50 就労支援事業内部取引明細書（事業別・簡略）
        /// </summary>
        NH50_就労支援事業内部取引明細書_事業別_簡略=63100,
        /// <summary>
        /// NH50 就労支援事業販売費及び一般管理費内部取引明細書（事業別）
        /// </summary>
        NH50_就労支援事業販管費内部取引明細書_事業別=63110,
        /// <summary>
        /// NH50 授産事業費用内部取引明細書（事業別）
        /// </summary>
        NH50_授産事業費用内部取引明細書_事業別=63120,
        /// <summary>
        /// NH50 資金収支予算内部取引内訳表（事業別）
        /// </summary>
        NH50_資金収支予算内部取引内訳表_事業別=63130,
        /// <summary>
        /// NH50 貸借対照表内部取引内訳表（拠点別）
        /// </summary>
        NH50_貸借対照表内部取引内訳表_拠点別=63140,
        /// <summary>
        /// NH50 事業活動内部取引内訳表（拠点別）
        /// </summary>
        NH50_事業活動内部取引内訳表_拠点別=63150,
        /// <summary>
        /// NH50 資金収支内部取引内訳表（拠点別）
        /// </summary>
        NH50_資金収支内部取引内訳表_拠点別=63160,
        /// <summary>
        /// NH50 就労支援事業製造原価内部取引明細書（拠点別・通常）
        /// </summary>
        NH50_就労支援事業製造原価内部取引明細書_拠点別_通常=63170,
        /// <summary>
        /// NH50 就労支援事業内部取引明細書（拠点別・簡略）
        /// </summary>
        NH50_就労支援事業内部取引明細書_拠点別_簡略=63180,
        /// <summary>
        /// NH50 就労支援事業販売費及び一般管理費内部取引明細書（拠点別）
        /// </summary>
        NH50_就労支援事業販管費内部取引明細書_拠点別=63190,
        /// <summary>
        /// NH50 授産事業費用内部取引明細書（拠点別）
        /// </summary>
        NH50_授産事業費用内部取引明細書_拠点別=63200,
        /// <summary>
        /// NH50 資金収支予算内部取引内訳表（拠点別）
        /// </summary>
        NH50_資金収支予算内部取引内訳表_拠点別=63210,
        /// <summary>
        /// NH50 貸借対照表内部取引内訳表（サービス別）
        /// </summary>
        NH50_貸借対照表内部取引内訳表_サービス別=63220,
        /// <summary>
        /// NH50 事業活動内部取引内訳表（サービス別）
        /// </summary>
        NH50_事業活動内部取引内訳表_サービス別=63230,
        /// <summary>
        /// NH50 資金収支内部取引内訳表（サービス別）
        /// </summary>
        NH50_資金収支内部取引内訳表_サービス別=63240,
        /// <summary>
        /// NH50 就労支援事業製造原価内部取引明細書（サービス別・通常）
        /// </summary>
        NH50_就労支援事業製造原価内部取引明細書_サービス別_通常=63250,
        /// <summary>
        /// NH50 就労支援事業内部取引明細書（サービス別・簡略）
        /// </summary>
        NH50_就労支援事業内部取引明細書_サービス別_簡略=63260,
        /// <summary>
        /// NH50 就労支援事業販売費及び一般管理費内部取引明細書（サービス別）
        /// </summary>
        NH50_就労支援事業販管費内部取引明細書_サービス別=63270,
        /// <summary>
        /// NH50 授産事業費用内部取引明細書（サービス別）
        /// </summary>
        NH50_授産事業費用内部取引明細書_サービス別=63280,
        /// <summary>
        /// NH50 資金収支予算内部取引内訳表（サービス別）
        /// </summary>
        NH50_資金収支予算内部取引内訳表_サービス別=63290,
        /// <summary>
        /// A820 キャッシュ・フロー計算書調整仕訳チェックリスト
        /// </summary>
        A820_キャッシュ_フロー仕訳チェックリスト=64010,
        /// <summary>
        /// N830 キャッシュ・フロー元帳
        /// </summary>
        N830_キャッシュ_フロー元帳=65010,
        /// <summary>
        /// N750 精算表
        /// </summary>
        N750_精算表=66010,
        /// <summary>
        /// B730 法人全体
        /// </summary>
        B730_決算書タイトル調整_法人全体=67010,
        /// <summary>
        /// B730 事業区分
        /// </summary>
        B730_決算書タイトル調整_事業区分=67020,
        /// <summary>
        /// B730 拠点区分
        /// </summary>
        B730_決算書タイトル調整_拠点区分=67030,
        /// <summary>
        /// B730 サービス区分
        /// </summary>
        B730_決算書タイトル調整_サービス区分=67040,
        /// <summary>
        /// B730 管理グループ
        /// </summary>
        B730_決算書タイトル調整_管理グループ=67050,
        /// <summary>
        /// 仕訳帳（伝票の出力での呼び名）
        /// </summary>
        仕訳帳=A320_仕訳帳,
        /// <summary>
        /// 経理伝票（A4 縦 6 仕訳。別の版の名前で、この版の帳票タイトルにはない）
        /// </summary>
        KeiriPaperA4Tate6=67060,
    }

    /// <summary>
    /// Values run from 0 to 24 with no gaps, so a row read by these indexes needs 25 items. Give
    /// any new item the next free number, 25, so existing positions keep their values.
    /// </summary>
    public enum PastZanReceivePatternItemIndex
    {
        /// <summary>
        /// Index 0. A row shorter than one item has no valid index.
        /// </summary>
        ClosingAccCnt = 0,
        JournalClass = 1,
        MgrCode = 2,
        MgrName = 3,
        BuCode = 4,
        BuName = 5,
        KmkCode = 6,
        KmkName = 7,
        HojoCode = 8,
        HojoName = 9,
        ShoCode = 10,
        ShoName = 11,
        /// <summary>
        /// Zan sits just before the twelve monthly items, so monthly items can be reached by offset
        /// from it.
        /// </summary>
        Zan = 12,
        /// <summary>
        /// Monthly n equals 12 + n, for example Monthly1 = 13 and Monthly12 = 24. Code that loops
        /// over months can add the month number to Zan.
        /// </summary>
        Monthly1 = 13,
        Monthly2 = 14,
        Monthly3 = 15,
        Monthly4 = 16,
        Monthly5 = 17,
        Monthly6 = 18,
        Monthly7 = 19,
        Monthly8 = 20,
        Monthly9 = 21,
        Monthly10 = 22,
        Monthly11 = 23,
        /// <summary>
        /// This is the highest index, so a full row needs 25 items (indexes 0 to 24).
        /// </summary>
        Monthly12 = 24,
    }

    /// <summary>
    /// None = 0 is the default value of an uninitialised field, so a row kind that was never set
    /// reads as None, not as IncomeRow.
    /// </summary>
    public enum PeriodicPapersA1RowKind
    {
        None = 0,
        IncomeRow = 1,
        ExpenseRow = 2,
    }

    /// <summary>
    /// No explicit values are given, so 収益事業列 is 0 and その他事業列 is 1 by declaration order. Reordering
    /// or inserting members changes these numbers for every caller that compares or keeps them.
    /// </summary>
    public enum PeriodicPapersA3RowKind
    {
        収益事業列,
        その他事業列
    }

    /// <summary>
    /// Every member carries an EnumFieldText label equal to its own name. Renaming a member does
    /// not change its label, and the numbers 0 to 4 stay tied to the same classes only while they
    /// are written out explicitly.
    /// </summary>
    public enum PeriodicPapersClass
    {
        /// <summary>
        /// Value 0 is also the default of an unset field, so an unset class reads as 公益目的事業.
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("公益目的事業")]
        公益目的事業 = 0,
        [TORMETO.BaseFramework.EnumFieldText("収益事業")]
        収益事業 = 1,
        [TORMETO.BaseFramework.EnumFieldText("その他事業")]
        その他事業 = 2,
        [TORMETO.BaseFramework.EnumFieldText("法人会計")]
        法人会計 = 3,
        /// <summary>
        /// 内部取引 takes the last value, 4. Adding a class after it should use 5 so the existing
        /// numbers stay the same.
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("内部取引")]
        内部取引 = 4
    }

    /// <summary>
    /// 別表F 配賦基準計算表の借方区分
    /// </summary>
    public enum PeriodicPapersDebitType
    {
        /// <summary>
        /// 公益認定法施行規則第22条第７項の方法
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("公益法人認定法施行規則第22条第7項の方法")]
        第22条第7項 = 0,
        /// <summary>
        /// 公益認定法施行規則第22条第８項の方法
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("公益法人認定法施行規則第22条第8項の方法")]
        第22条第8項 = 1
    }

    /// <summary>
    /// 定期提出書類の様式区分
    /// </summary>
    public enum PeriodicPapersGLineKind
    {
        //タイトル
        タイトル = 0,
        //見出し科目1
        見出し科目1 = 1,
        //見出し科目2
        見出し科目2 = 2,
        //主科目
        主科目 = 3,
        //補助中科目
        補助中科目 = 4,
        //小科目
        小科目 = 5,
        //経常収益計
        経常収益計 = 6,
        //経常費用計
        経常費用計 = 7,
        //評価損益等調整前当期経常増減額
        評価損益等調整前当期経常増減額 = 8,
        //評価損益等計
        評価損益等計 = 9,
        //当期経常増減額
        当期経常増減額 = 10,
        //経常外収益計
        経常外収益計 = 11,
        //経常外費用計
        経常外費用計 = 12,
        //当期経常外増減額
        当期経常外増減額 = 13,
        //税引前当期一般正味財産増減額（公益）
        税引前当期一般正味財産増減額 = 14,
        //当期一般正味財産増減額
        当期一般正味財産増減額 = 15,
        //一般正味財産期首残高
        一般正味財産期首残高 = 16,
        //一般正味財産期末残高
        一般正味財産期末残高 = 17,

        //当期指定正味財産増減額
        当期指定正味財産増減額 = 18,
        //指定正味財産期首残高
        指定正味財産期首残高 = 19,
        //指定正味財産期末残高
        指定正味財産期末残高 = 20,
        //当期基金増減額
        当期基金増減額 = 21,
        //基金期首残高
        基金期首残高 = 22,
        //基金期末残高
        基金期末残高 = 23,
        //正味財産期末残高
        正味財産期末残高 = 24,

        /// <summary>
        /// Value 25 is written out explicitly. The number, not the position, identifies this line
        /// kind, so inserting members around it must keep 25 and the values next to it unchanged.
        /// </summary>
        法人会計区分省略に伴う期首残高調整額 = 25,

        //他会計振替前当期一般正味財産増減額
        他会計振替前当期一般正味財産増減額 = 26,
    }

    /// <summary>
    /// 提出書類の種類
    /// </summary>
    public enum PeriodicPapersKind
    {
        /// <summary>
        /// 別表ＡⅠ 収支相償の計算（収益事業等の利益額の50％を繰入れる場合）
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("別表A(1) 収支相償の計算（収益事業等の利益額の50％を繰入れる場合）")]
        A1 = 0,
        /// <summary>
        /// 別表ＡⅡ 収支相償の計算（収益事業等の利益額を50％を超えて繰入れる場合）
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("別表A(2) 収支相償の計算（収益事業等の利益額を50％を超えて繰入れる場合）")]
        A2 = 1,
        /// <summary>
        /// 別表ＡⅢ 第二段階・収益事業等の利益から公益目的事業への繰入額の計算
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("別表A(3) 第二段階・収益事業等の利益から公益目的事業への繰入額の計算")]
        A3 = 2,
        /// <summary>
        /// 別表Ｂ①  公益目的事業比率の算定総括表
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("別表B(1) 公益目的事業比率の算定総括表")]
        B1 = 3,
        /// <summary>
        /// 別表Ｂ⑤  公益目的事業比率算定に係る計算表
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("別表B(5) 公益目的事業比率算定に係る計算表")]
        B5 = 4,
        /// <summary>
        /// 別表Ｃ①   遊休財産額の保有制限の判定
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("別表C(1) 遊休財産額の保有制限の判定")]
        C1,
        /// <summary>
        /// 別表Ｃ②  控除対象財産
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("別表C(2) 控除対象財産")]
        C2,
        /// <summary>
        /// 別表Ｃ③  公益目的保有財産配賦計算表
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("別表C(3) 公益目的保有財産配賦計算表")]
        C3,
        /// <summary>
        /// 別表Ｃ④  資産取得資金
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("別表C(4) 資産取得資金")]
        C4,
        /// <summary>
        /// 別表Ｃ⑤  特定費用準備資金
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("別表C(5) 特定費用準備資金")]
        C5,
        /// <summary>
        /// 別表F① 各事業に関連する費用額の配賦計算表（役員等の報酬・給料手当）
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("別表F(1) 各事業に関連する費用額の配賦計算表（役員等の報酬・給料手当）")]
        F1,
        /// <summary>
        /// 別表Ｆ② 各事業に関連する費用額の配賦計算表（役員等の報酬・給料手当以外の経費）
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("別表F(2) 各事業に関連する費用額の配賦計算表（役員等の報酬・給料手当以外の経費）")]
        F2,
        /// <summary>
        /// 別表G 収支予算の事業別区分経理
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("別表G　　収支予算の事業別区分経理の内訳表")]
        G0,
    }

    /// <summary>
    /// 配賦基準計算表の操作
    /// </summary>
    public enum PeriodicPapersOperationType
    {
        /// <summary>
        /// None = 0 is the default of an unset field, so an operation that was never chosen reads
        /// as 指定なし, not as Create.
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("指定なし")]
        None = 0,
        [TORMETO.BaseFramework.EnumFieldText("作成")]
        Create = 1,
        /// <summary>
        /// Create, Modify and Erase are 1, 2 and 3. Any check that treats a non-zero value as "an
        /// operation was chosen" relies on None being the only zero.
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("修正")]
        Modify = 2,
        [TORMETO.BaseFramework.EnumFieldText("削除")]
        Erase = 3,
    }

    /// <summary>
    /// 別表A(2)・収支相償の計算の繰入れ割合
    /// </summary>
    public enum PeriodicPapersProfitType
    {
        /// <summary>
        /// 50%を繰入れる
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("50%を繰入れる")]
        Under50 = 0,
        /// <summary>
        /// 50%を超えて繰入れる
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("50%を超えて繰入れる")]
        Over50 = 1,
    }

    /// <summary>
    /// 科目の階層
    /// </summary>
    public enum PeriodicPapersRank
    {
        /// <summary>
        /// 階層1
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("階層１")]
        Rank1 = 1,
        /// <summary>
        /// 階層2
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("階層２")]
        Rank2 = 2,
        /// <summary>
        /// 階層3
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("階層３")]
        Rank3 = 3,
        /// <summary>
        /// 階層4
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("階層４")]
        Rank4 = 4,
        /// <summary>
        /// 階層5
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("階層５")]
        Rank5 = 5,
        /// <summary>
        /// 階層6
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("階層６")]
        Rank6 = 6,
        /// <summary>
        /// 階層7
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("階層７")]
        Rank7 = 7,
        /// <summary>
        /// 階層8
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("階層８")]
        Rank8 = 8,
        /// <summary>
        /// 階層9
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("階層９")]
        Rank9 = 9
    }

    /// <summary>
    /// 定期提出書類の区分
    /// </summary>
    public enum PeriodicPapersType
    {
        //公益認定申請書類
        [TORMETO.BaseFramework.EnumFieldText("公益認定申請書類")]
        PublicPaper = 0,
        //定期提出書類
        [TORMETO.BaseFramework.EnumFieldText("定期提出書類")]
        PeriodicPaper = 1
    }

    /// <summary>
    /// Program identifiers as string constants. The string value, not the member name, is what
    /// callers receive, and the two do not always match. The _Budget members drop the underscore in
    /// their value (A210_Budget is "A210Budget"), while the _1, _2 members keep it (A110_1 is
    /// "A110_1").
    /// </summary>
    public static class ProgramIdDefine
    {
        // 業務
        public const string A010 = "A010";	//初期化＆再構築設定
        /// <summary>
        /// Constants are listed by topic, not in code order. A020 appears before A021, and A050
        /// before A040, so do not assume neighbours are numerically adjacent.
        /// </summary>
        public const string A020 = "A020";	//科目体系変更
        public const string A030 = "A030";	//科目同期照会
        public const string A031 = "A031";	//科目同期
        public const string A021 = "A021";	//科目グループ
        public const string A080 = "A080";	//消費税
        public const string A090 = "A090";	//帳票メンテナンス
        public const string A050 = "A050";	//会社
        public const string A060 = "A060";	//部門マスタ変更
        public const string A0A0 = "A0A0";	//メッセージマスタ設定
        public const string A040 = "A040";	//期情報メンテナンス
        public const string A041 = "A041";	//会計基準切替情報変更
        public const string A110 = "A110";	//年次更新
        /// <summary>
        /// A110_1 and A110_2 are separate identifiers from A110. Code that matches on "A110" alone
        /// does not catch them.
        /// </summary>
        public const string A110_1 = "A110_1";	//年次更新（実行）,2004/11/17
        public const string A110_2 = "A110_2";	//年次更新（切戻し）,2004/11/17
        public const string A120 = "A120";	//科目グループ対応変更
        public const string A130 = "A130";	//減価償却自動仕訳設定
        public const string A140 = "A140";	//摘要名称検索設定
        public const string A150 = "A150";	//摘要名称修正
        public const string A160 = "A160";	//科目統合
        public const string A160_1 = "A160_1";	//科目統合（実行）,2004/11/18
        public const string A170 = "A170";	//科目名称変更
        public const string A180 = "A180";   //個人情報削除
        public const string A190 = "A190";	//仕訳帳データ変更
        public const string A1D0 = "A1D0";	//科目統合（自動実行）
        public const string A1D1 = "A1D1";	//科目統合（自動実行）（実行）,2007/08/29
        public const string A1C0 = "A1C0";	//科目名称変更（自動実行）

        public const string A1A0 = "A1A0";	//統合ＩＤメンテナンス
        public const string A1E0 = "A1E0";	//更新履歴メンテナンス
        public const string A1G0 = "A1G0";	//データ復元ツール

        public const string A210 = "A210";	//科目残高初期登録（現金残高）
        /// <summary>
        /// The value is "A210Budget", with no underscore. Building this identifier by joining
        /// "A210_" with "Budget" would not match it.
        /// </summary>
        public const string A210_Budget = "A210Budget";	//科目残高初期登録（現金残高・予算）
        public const string A220 = "A220";	//科目残高一括登録（利用者売掛金等）
        public const string A220_Budget = "A220Budget";	//科目残高一括登録（利用者売掛金等・予算）
        public const string A230 = "A230";	//科目残高一括登録（期首残高）
        public const string A230_Budget = "A230Budget";	//科目残高一括登録（期首残高・予算）
        public const string A240 = "A240";	//科目残高一括登録（引当金等）
        public const string A240_Budget = "A240Budget";	//科目残高一括登録（引当金等・予算）
        public const string A260 = "A260";	//利用者売掛金入出金設定
        public const string A270 = "A270";	//残高一括登録/差異チェック
        public const string N210 = "N210";	//科目残高移行登録
        public const string N220 = "N220";	//科目期中残高一括登録
        public const string A280 = "A280";	//６か月以上未収金、貸付金取扱設定
        public const string A2A0 = "A2A0";	//仕訳検索修正

        public const string A310 = "A310";	//チェックリスト印刷
        public const string A320 = "A320";	//仕訳帳
        public const string A330 = "A330";	//日計表
        public const string A340 = "A340";	//総勘定元帳
        public const string A340_Budget = "A340Budget";	//総勘定元帳（予算）
        public const string A350 = "A350";	//現金出納帳
        public const string A360 = "A360";	//預金帳
        public const string A370 = "A370";	//推移表
        public const string A390 = "A390";	//合計残高試算表
        public const string A390_Budget = "A390Budget";	//合計残高試算表（予算）
        public const string A3A0 = "A3A0";	//補助残高試算表
        public const string A3B0 = "A3B0";	//収支計算書
        /// <summary>
        /// A3B0_1 has the same label as A3B0 but is a separate identifier. Each needs its own
        /// handling wherever identifiers are compared.
        /// </summary>
        public const string A3B0_1 = "A3B0_1";	//収支計算書,2012/01/27
        public const string A3C0 = "A3C0";	//科目別残高一覧表
        public const string A410 = "A410";	//現預金管理表
        public const string A430 = "A430";	//スタンプ別明細書
        public const string A440 = "A440";	//部門スタンプ集計表
        public const string A450 = "A450";	//部門別残高表

        public const string A520 = "A520";	//科目別推移表
        public const string A530 = "A530";	//補助科目別推移表
        public const string A540 = "A540";	//摘要別推移表
        public const string A550 = "A550";	//摘要勘定推移表
        public const string A620 = "A620";	//科目別短研推移表
        public const string A640 = "A640";	//過年度採用試算表
        public const string A650 = "A650";	//決算書印刷
        /// <summary>
        /// A650_1 to A650_4 are distinct values from A650. A650_3 and A650_4 carry the same label,
        /// so only the value tells them apart.
        /// </summary>
        public const string A650_1 = "A650_1";	//新決算書印刷
        public const string A650_2 = "A650_2";   //過年度採用決算書印刷,2007/08/18
        public const string A650_3 = "A650_3";   //科目別キーワード印刷機能追加,2008/03/12
        public const string A650_4 = "A650_4";   //科目別キーワード印刷機能追加,2008/03/12
        public const string A660 = "A660";	//勘定分析表
        public const string A670 = "A670";	//共通補助科目別集計表
        public const string A710 = "A710";	//合計別科目集計表
        public const string A710_Budget = "A710Budget";	//合計別科目集計表（予算）
        public const string A720 = "A720";	//記録された仕訳の仕訳者別一覧表
        public const string A720_Budget = "A720Budget";	//記録された仕訳の仕訳者別一覧表（予算）

        //新決算書関係
        public const string A730 = "A730";	//表紙
        /// <summary>
        /// No label is given. The value is "A730_1", distinct from A730.
        /// </summary>
        public const string A730_1 = "A730_1";
        public const string A760 = "A760";	//科目内訳書
        public const string A780 = "A780";	//消費税明細書
        public const string A790 = "A790";	//消費税集計表A790_1
        /// <summary>
        /// The label on A790 names this member. A790_1 is a separate identifier with the value
        /// "A790_1".
        /// </summary>
        public const string A790_1 = "A790_1";
        public const string A7A0 = "A7A0";	//科目別税区分別集計表
        public const string A820 = "A820";	//CF仕訳調整チェックリスト
        public const string A850 = "A850";	//CF計算書作成
        public const string A850_1 = "A850_1";	//CF現金変動なし経理区分付結果,2008/01/07
        //銀行振込みシステム
        public const string A860 = "A860"; //自動引落依頼書提出（官公庁口）
        public const string A870 = "A870"; //自動引落依頼書提出（総合振込）

        public const string AA10 = "AA10";	//振替データ作成
        public const string AA20 = "AA20";	//振込先銀行一括登録

        public const string AA30 = "AA30";	//振込先銀行一括訂正

        public const string AB10 = "AB10";	//銀行情報登録
        public const string AB20 = "AB20";	//振込先銀行情報登録

        public const string AB40 = "AB40";	//依頼書提出
        /// <summary>
        /// AB50 and AB51 differ only in the AB51 label's extra wording, and their values differ.
        /// </summary>
        public const string AB50 = "AB50";   // 依頼書提出（３層方式）
        public const string AB51 = "AB51";   // 依頼書提出（３層方式）表示チェックリスト
        public const string AB60 = "AB60";	//起動チェック「依頼書提出」のみ
        public const string AB61 = "AB61";	//起動チェック「自動引落依頼書提出（官公庁）」のみ

        public const string AG10 = "AG10"; // 伝票形式別消費税額変更リスト
        public const string AG20 = "AG20"; // 消費税受入関連入力チェックリスト,2007/07/17
        public const string AG30 = "AG30"; // 消費税受入未転送チェック,2007/08/09

        public const string AE20 = "AE20";	//使用補助科目別集計表
        public const string AE30 = "AE30";	//科目別部門推移表
        public const string AE50 = "AE50";	//科目別補助残高一覧表
        public const string AE60 = "AE60";	//科目別推移比較表
        public const string AE70 = "AE70";	//月別科目集計表
        public const string AE80 = "AE80";	//科目別応募数比較一覧表
        public const string AE90 = "AE90";	//科目別無料開放者数比較一覧表
        public const string AEA0 = "AEA0";	//科目別会社別残高一覧表

        public const string AFG0 = "AFG0";	//データ破損チェック
        public const string AFA0 = "AFA0";	//仕訳帳データ変更

        public const string AFB0 = "AFB0";	//データ圧縮
        public const string AFB0_1 = "AFB0_1";	//データ圧縮（実行）,2010/07/13
        public const string AFB0_2 = "AFB0_2";	//データ圧縮（過年度）,2010/07/13
        public const string AF10 = "AF10";	//登録チェック計上基準
        public const string AF70 = "AF70";	//ソート順の変更
        public const string AF80 = "AF80";	//処理履歴参照
        public const string AFE0 = "AFE0";	//科目別摘要
        /// <summary>
        /// The value is "AFF0", which matches the name used by the PaperTitleType member
        /// AFF0_ほのぼのNEXT受入設定.
        /// </summary>
        public const string AFF0 = "AFF0";   //ほのぼのＮＥＸＴ受入設定 // ver5.19追加

        public const string AJ10 = "AJ10";	//外部データ連携
        public const string AJ20 = "AJ20";	//保守用更新プログラム

        public const string N010 = "N010";	//期情報

        // N011,N030は新科目体系より廃止（2005/10/19）
        public const string N011 = "N011";	//援助者管理
        public const string N030 = "N030";	//費用科目運用管理

        //固定資産、減価償却等環境設定
        public const string N110 = "N110";	//仕訳伝票設定（基本財産取得）
        public const string N120 = "N120";	//仕訳伝票設定（借入金借入）
        public const string N121 = "N121";	//仕訳伝票設定（借入金支払）
        public const string N130 = "N130";	//仕訳伝票設定（償却費計上）
        public const string N140 = "N140";	//仕訳伝票設定（固定資産売却）
        public const string N150 = "N150";	//仕訳伝票設定（国庫補助金等受入）
        public const string N160 = "N160";   //資金収支差額・指定正味財産変動額明細書設定
        public const string N170 = "N170";   //特定パターン管理

        //会計基準
        public const string N300 = "N300";	//補助科目別合計残高試算表
        public const string N310 = "N310";	//補助元帳(新規決算書印刷)
        /// <summary>
        /// The value is "N310Budget", with no underscore, unlike N330_1 and N760_1 below.
        /// </summary>
        public const string N310_Budget = "N310Budget";	//補助元帳(新規決算書印刷・予算)
        public const string N320 = "N320";	//資金収支仕訳チェックリスト
        public const string N330 = "N330";	//予算付損益計算書・正味財産増減計算書・資金収支計算書（新決算書印刷）
        public const string N330_1 = "N330_1";	//決算書印刷決算処理まで,2012/01/10
        public const string N340 = "N340";	//仕訳伝票（新決算書印刷）
        public const string N400 = "N400";	//会計別決算書（新決算書印刷）

        //新規決算書印刷内訳表等
        public const string N610 = "N610";	//共通中科目別集計表追加
        public const string N620 = "N620";	//共通小科目別集計追加
        public const string N630 = "N630";   //科目別事業残高推移表

        // 予算管理サブ
        public const string N710 = "N710";	//財務諸表に対する注記
        public const string N720 = "N720";	//収支計算書類に対する注記
        public const string N730 = "N730";	//附属明細書
        public const string N740 = "N740";	//更生計画実施状況
        public const string N750 = "N750";	//精算表
        public const string N760 = "N760";	//会計別貸借対照表内訳表区分
        //2012/01/26　内訳印刷対応
        public const string N760_1 = "N760_1";	//会計別貸借対照表内訳表区分（決算処理）
        public const string N770 = "N770";   //就労支援事業別貸借・事業活動・資金収支内訳表区分
        public const string N770_1 = "N770_1";   // ver5.15追加
        public const string N780 = "N780";   //継続収益の当期末残高
        public const string N790 = "N790";   //総括表区分
        public const string N790_1 = "N790_1";   //総括表区分（決算処理）
        /// <summary>
        /// No label is given. The value is "N7A0".
        /// </summary>
        public const string N7A0 = "N7A0";

        // 予算管理関連
        public const string N810 = "N810"; //補正予算書印刷
        public const string N820 = "N820"; // CF仕訳調整チェックリスト ,2007/07/26       
        public const string N830 = "N830"; // キャッシュフロー元帳

        public const string N910 = "N910"; // 予算管理設定
        public const string N920 = "N920"; // 予算策定
        public const string N930 = "N930"; // 予算実績対比表
        public const string N940 = "N940"; // 予算実績対比推移表
        public const string N950 = "N950"; // 次年度予算確認リスト
        public const string N960 = "N960"; // 科目別予算差引簿
        public const string N970 = "N970"; // 予算管理月報
        public const string N980 = "N980"; // 予算推移付予算管理月報
        public const string N990 = "N990"; // 月次予算実績比較表
        public const string N9A0 = "N9A0"; // 科目別予算管理表

        //伺書
        public const string NB10 = "NB10";	//振込先集計表
        public const string NB20 = "NB20";	//振込先一覧表

        public const string NH10 = "NH10";	//科目別内部取引明細表
        public const string NH20 = "NH20";	//補助科目別内部取引明細表
        public const string NH30 = "NH30"; // 内部取引組合せ仕訳検索
        public const string NH40 = "NH40"; // 振分集計表
        public const string NH50 = "NH50"; // 内部取引内訳表
        /// <summary>
        /// NH50_1 is a separate identifier from NH50, in the same way as N760_1 and N790_1.
        /// </summary>
        public const string NH50_1 = "NH50_1"; // 内部取引内訳表（決算処理）
        public const string NI10 = "NI10"; // 立替金精算管理システム
        public const string NI20 = "NI20"; // パターン一覧表
        public const string NI30 = "NI30"; // 伺書管理月報
        /// <summary>
        /// The value is "NI30Budget", with no underscore.
        /// </summary>
        public const string NI30_Budget = "NI30Budget"; // 伺書管理月報（予算）
        public const string NI40 = "NI40"; // 伺書集計表
        public const string NI50 = "NI50"; // 予算科目使用状況一覧表
        public const string NI60 = "NI60"; // 伺書一覧表
        public const string NI60_Budget = "NI60Budget"; // 伺書一覧表（予算）
        /// <summary>
        /// NI60 and NI70 carry the same label, and so do NI30 and NI80. Only their values
        /// distinguish them.
        /// </summary>
        public const string NI70 = "NI70"; // 伺書一覧表
        public const string NI80 = "NI80"; // 伺書管理月報
        public const string NI90 = "NI90"; // 伺書仕訳一括登録
        public const string NIA0 = "NIA0"; // 伺書チェック
        public const string NIB0 = "NIB0"; // 伺書集計表（クライアント配布用）
        public const string NIC0 = "NIC0"; // 更新伺書集計処理

        /// <summary>
        /// Not every identifier has four characters: this value is ten characters long. Code that
        /// assumes a fixed width for program identifiers would not hold for it.
        /// </summary>
        public const string PA_JOURNAL = "PA_JOURNAL"; // 伝票照会

        // 証憑連携対応(ver5.15対応)
        public const string AI40 = "AI40";
        // 証憑連携
        public const string PA_EDOCLINK = "PA_EDL";// 証憑連携
    }

    /// <summary>
    /// 進捗状況
    /// </summary>
    public enum ProgressStatus
    {
        /// <summary>
        /// 処理中
        /// </summary>
        Progressing = 0,
        /// <summary>
        /// 中止
        /// </summary>
        Cancel = 1,
        Stopped = Cancel,
        Completed = 2,
    }

    /// <summary>
    /// 処理種別
    /// </summary>
    public enum ProgressType
    {
        /// <summary>
        /// 年度更新
        /// </summary>
        AnnualUpdate = 0,
        /// <summary>
        /// 計上基準合併
        /// </summary>
        CombinationArea = 1,
        /// <summary>
        /// 仕訳帳再構築
        /// </summary>
        JournalReconstitution = 2,
        /// <summary>
        /// 登録時チェック
        /// </summary>
        JournalCheck = 3,
        /// <summary>
        /// H20年度版変換
        /// </summary>
        ConvertH20Area = 4,
        Maintenance = 5,
    }

    /// <summary>
    /// Qtr1 to Qtr4 equal their quarter number, so the value can be used directly as 1 to 4. Zero
    /// (None) means no quarter was chosen and is also the default of an unset field.
    /// </summary>
    public enum QuarterMode
    {
        /// <summary>
        /// 指定なし
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("指定なし")]
        None = 0,
        /// <summary>
        /// 第１四半期
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("第１四半期")]
        Qtr1 = 1,
        /// <summary>
        /// 第２四半期
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("第２四半期")]
        Qtr2 = 2,
        /// <summary>
        /// 第３四半期
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("第３四半期")]
        Qtr3 = 3,
        /// <summary>
        /// 第４四半期
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("第４四半期")]
        Qtr4 = 4,
        // 他の版の名前
        FirstQuarter = Qtr1, SecondQuarter = Qtr2, ThirdQuarter = Qtr3, FourthQuarter = Qtr4,
        // 部品（005）での呼び名
        First = Qtr1, Second = Qtr2, Third = Qtr3, Fourth = Qtr4,
    }

    /// <summary>
    /// Over = 0 is the default, so an unset range type reads as Over.
    /// </summary>
    public enum RangeType
    {
        Over = 0,
        Under = 1,
        Bigger = Over,
        Smaller = Under,
        // 部品（005）での呼び名
        Above = Over,
    }

    /// <summary>
    /// Values run from 0 to 27 with no gaps. New members have been appended with the next number
    /// rather than inserted, so existing numbers stay fixed. The next free value is 28.
    /// </summary>
    public enum ReceiveType
    {
        Journal = 0,
        Kmk = 1,
        Hojo = 2,
        Bu = 3,
        BeginningBalance = 4,
        Rem = 5,
        BuGroup = 6,
        Budget = 7,
        Auto = 8,
        Reserve = 9,
        AllocationPattern = 10,
        BankAccount = 11,
        BankTransfer = 12,
        OldJournal = 13,
        JournalErrorMessage = 14,
        Mgr = 15,
        // 固定資産減価償却対応で追加,2007/06/22
        KmkReferenceHyoka = 16,

        // 立替金精算対応で追加,2008/08/27
        KmkReferenceShomi = 17,
        /// <summary>
        /// KmkReferenceShomi through KmkReferenceCF take 17 to 20 in order. Changing one shifts the
        /// meaning of every comparison that uses that number.
        /// </summary>
        KmkReferenceKikin = 18,
        KmkReferenceShikin = 19,
        KmkReferenceCF = 20,
        // ver5.0.0 部門グループ対応で追加
        MgrGroup = 21,
        // Ver5.15 No86 前年度残高取込用データ作成対応
        PastZan = 22,
        // ver 5.15d 部門の配賦対応
        AllocationBase = 23,
        /// <summary>
        /// AllocationBase and AllocationTempKmk take 23 and 24. They are distinct from
        /// AllocationPattern (10).
        /// </summary>
        AllocationTempKmk = 24,
        // 証憑連携対応で追加
        UkagaiPattern = 25,
        /// <summary>
        /// UkagaiPattern and Ukagai take 25 and 26.
        /// </summary>
        Ukagai = 26,
        // ver 5.17
        DealData = 27
    }

    /// <summary>
    /// 消費税取扱区分定数
    /// </summary>
    public enum RefGroupType
    {
        /// <summary>
        /// 課税対象外の外部取引（売上区分で有効）
        /// </summary>
        NoTax = 0,
        /// <summary>
        /// 課税仕入れ
        /// </summary>
        Purchase = 1,
        /// <summary>
        /// 課仕返品仕訳
        /// </summary>
        PurchaseReturns = 2,
        /// <summary>
        /// 課税売上
        /// </summary>
        Sales = 3,
        /// <summary>
        /// 課売返品仕訳
        /// </summary>
        SalesReturns = 4,
        /// <summary>
        /// 貸倒仕訳
        /// </summary>
        BadDebt = 5,
        /// <summary>
        /// 課仕返品対応仕訳
        /// </summary>
        PurchaseAndReturns = 6,
        /// <summary>
        /// 特定収入(対価を得ない収入)
        /// </summary>
        RestrictedReceipts = 9
    }

    /// <summary>
    /// The EnumFieldText label of AllocationBasis is "配賦基準", which is shorter than its summary. The
    /// label is what shows wherever EnumFieldText is read. AllocationBasis = 0 is also the default
    /// of an unset field.
    /// </summary>
    public enum PriorKmk
    {
        /// <summary>
        /// 配賦基準・配賦先科目
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("配賦基準")]
        AllocationBasis = 0,

        /// <summary>
        /// 配賦先基本科目
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("配賦先基本科目")]
        BaseKmk = 1,
        // 他の版の名前 (A160)
        Auto = AllocationBasis, Manual = BaseKmk,
        // A280 の名前（別名・別の版の値）
        InputSlipKmk = BaseKmk,
    }

    /// <summary>
    /// NV (正味予算) and IE (収支予算) match the paired N950 and NI80 title types, which come in 正味予算 and
    /// 収支予算 versions. NV = 0 is the default of an unset field, so an unset priority reads as 正味予算.
    /// </summary>
    public enum PriorityBudget
    {
        /// <summary>
        /// 正味予算
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("正味予算")]
        NV = 0,
        /// <summary>
        /// 収支予算
        /// </summary>
        [TORMETO.BaseFramework.EnumFieldText("収支予算")]
        IE = 1
    }
}
