/*
 * Resolves report key and range items to a code and names for one detail row. A static table maps
 * many KomokuID aliases onto a smaller internal Item set. Supports checks an item against the
 * columns the report fills, and Resolve reads the row and, where needed, master data cached per
 * instance on first use. Refuses, ApplyRanges and ApplyBumonGroup build on these two. Masters are
 * read at most once per instance, and Refuses is meant to run before ApplyRanges, because an
 * unsupported item resolves to an empty code there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 帳票のキー・出力範囲の項目（KomokuID）を、明細の１行（PelrinixKomokuRow）のコード・値と、その属性を持つマスター（得意先・仕入先・商品の区分１～５、
    /// 請求先・支払先、主部門・主担当者、部門グループ、区分・部門・担当者・直送先・プロジェクトの名称）から求めます。マスターは計算ごとに一度だけ読みます。
    /// 明細の列（PelrinixKomokuColumns）からもマスターからも求められない項目は受け付けず（Supports が false）、計算はその項目を帳票の言葉で断ります（Refuses）。
    /// </summary>
    internal sealed class PelrinixKomokuResolver
    {
        /// <summary>項目が表すもの。区分１～５は続けて並べます。</summary>
        private enum Item
        {
            /// <summary>
            /// Resolve, Needs and ApplyRanges depend on this order. The twenty kubun items must
            /// stay between TorihikisakiKubun1 and SyohinKubun5 in blocks of five, and SyohinMei2
            /// to Size are indexed by their distance from SyohinMei.
            /// </summary>
            Nashi,
            Torihikisaki, Tokuisaki, Seikyusaki, Chokusosaki, Shiresaki, Shiharaisaki, SyuBumon, SyuTantosya, SeikyusakiSyuBumon,
            TorihikisakiKubun1, TorihikisakiKubun2, TorihikisakiKubun3, TorihikisakiKubun4, TorihikisakiKubun5,
            TokuisakiKubun1, TokuisakiKubun2, TokuisakiKubun3, TokuisakiKubun4, TokuisakiKubun5,
            ShiresakiKubun1, ShiresakiKubun2, ShiresakiKubun3, ShiresakiKubun4, ShiresakiKubun5,
            SyohinKubun1, SyohinKubun2, SyohinKubun3, SyohinKubun4, SyohinKubun5,
            /// <summary>
            /// SyohinMei2, Kikaku, Color and Size sit 1 to 4 places after SyohinMei, matching
            /// product master columns 1 to 4 as Resolve reads them.
            /// </summary>
            Syohin, SyohinMei, SyohinMei2, Kikaku, Color, Size, SyuShiresaki,
            /// <summary>
            /// LotLimit, Hizuke, Tsuki, Noki and DenpyoNo form one numeric block, and ZeiRitsu with
            /// the three SyohinKomoku items forms another. Yoken between them stays text.
            /// </summary>
            Bumon, BumonGroup, Tantosya, Soko, LotNo, LotLimit, Hizuke, Tsuki, Noki, DenpyoNo, DenpyoNo2, Project, Biko, Tekiyo, Yoken, ZeiRitsu,
            SyohinKomoku1, SyohinKomoku2, SyohinKomoku3,
        }

        /// <summary>項目IDごとの項目（呼び名が同じ値の別名は一つだけ載せます）</summary>
        private static readonly Dictionary<KomokuID, Item> s_Items = new Dictionary<KomokuID, Item>();

        /// <summary>
        /// Each KomokuID may be mapped only once. Map and MapKubun use Dictionary.Add, so a
        /// repeated id, or two enum names sharing a value, throws while the type initializes, and
        /// every later use of the class then fails.
        /// </summary>
        static PelrinixKomokuResolver()
        {
            // Every alias of "nothing" resolves to Nashi, which needs no column and so is always
            // supported.
            Map(Item.Nashi, KomokuID.None, KomokuID.All, KomokuID.KomokuIDNone, KomokuID.KomokuIDNothing, KomokuID.NoneID, KomokuID.SyukeiNone,
                KomokuID.k000_None, KomokuID.Null, KomokuID.NoChecked, KomokuID.NonKomoku, KomokuID.cKomokuID_Null, KomokuID.KomokuNoSetteiNashi);
            Map(Item.Torihikisaki, KomokuID.Torihikisaki, KomokuID.TorihikisakiCode, KomokuID.K1Torihikisaki, KomokuID.UQJTorihikisaki,
                KomokuID.PelrinixTorihikisaki, KomokuID.INJTorihikisakiKey2, KomokuID.TorihikisakiMasterForH5330, KomokuID.TorihikisakiCd);
            Map(Item.Tokuisaki, KomokuID.Tokuisaki, KomokuID.TOKUISAKI, KomokuID.TokuisakiKey, KomokuID.TokuisakiCode, KomokuID.TokuisakiCD,
                KomokuID.H6500_Tokuisaki_Code, KomokuID.ItemCode1, KomokuID.Syukasaki, KomokuID.Tcod_kmk, KomokuID.TokuisakiMasterForH5330, KomokuID.TokuisakiFrom);
            Map(Item.Seikyusaki, KomokuID.Seikyusaki, KomokuID.SeikyusakiCode, KomokuID.SeikyusakiCode_Single);
            Map(Item.Chokusosaki, KomokuID.Chokusosaki, KomokuID.TYOKUSOUSAKI, KomokuID.CHOKUSOSAKI, KomokuID.ChokusousakiKey, KomokuID.Nonyusaki);
            Map(Item.Shiresaki, KomokuID.Shiresaki, KomokuID.Shiiresaki, KomokuID.ShiresakiCode, KomokuID.SiiresakiCode, KomokuID.Key1_Shiresaki,
                KomokuID.Key2_Shire, KomokuID.ID00070_Shiiresaki);
            Map(Item.Shiharaisaki, KomokuID.Shiharaisaki);
            Map(Item.SyuBumon, KomokuID.SyuBumon, KomokuID.SyuBumonKey, KomokuID.UQJSyuBumon, KomokuID.SyoBumon, KomokuID.SyuBushyo,
                KomokuID.MainTantoBumon, KomokuID.MainTantobumon, KomokuID.TokuisakiBumon);
            Map(Item.SyuTantosya, KomokuID.SyuTantousya, KomokuID.SyuTantousyaKey, KomokuID.UQJSyuTantosya, KomokuID.SyoTantosya, KomokuID.SyuTantosha,
                KomokuID.TokuisakiTantosya, KomokuID.TorihikisakiTantosya, KomokuID.TokuisakiTantosya1, KomokuID.EigyoTantoCode);
            // Twenty-five ids in five groups of five, each group covering kubun 1 to 5 of the
            // partner.
            MapKubun(Item.TorihikisakiKubun1,
                KomokuID.TorihikisakiKubun1, KomokuID.TorihikisakiKubun2, KomokuID.TorihikisakiKubun3, KomokuID.TorihikisakiKubun4, KomokuID.TorihikisakiKubun5,
                KomokuID.TorihikisakiBunrui1, KomokuID.TorihikisakiBunrui2, KomokuID.TorihikisakiBunrui3, KomokuID.TorihikisakiBunrui4, KomokuID.TorihikisakiBunrui5,
                KomokuID.K1TorihikisakiKubun1, KomokuID.K1TorihikisakiKubun2, KomokuID.K1TorihikisakiKubun3, KomokuID.K1TorihikisakiKubun4, KomokuID.K1TorihikisakiKubun5,
                KomokuID.UQJTorihikisakiKubun1, KomokuID.UQJTorihikisakiKubun2, KomokuID.UQJTorihikisakiKubun3, KomokuID.UQJTorihikisakiKubun4, KomokuID.UQJTorihikisakiKubun5,
                KomokuID.PelrinixTorihikisakiUser1, KomokuID.PelrinixTorihikisakiUser2, KomokuID.PelrinixTorihikisakiUser3, KomokuID.PelrinixTorihikisakiUser4, KomokuID.PelrinixTorihikisakiUser5);
            MapKubun(Item.TokuisakiKubun1,
                KomokuID.TokuisakiKubun1, KomokuID.TokuisakiKubun2, KomokuID.TokuisakiKubun3, KomokuID.TokuisakiKubun4, KomokuID.TokuisakiKubun5,
                KomokuID.TOKUISAKI_KUBUN1, KomokuID.TOKUISAKI_KUBUN2, KomokuID.TOKUISAKI_KUBUN3, KomokuID.TOKUISAKI_KUBUN4, KomokuID.TOKUISAKI_KUBUN5,
                KomokuID.TokuisakiKubun1Key, KomokuID.TokuisakiKubun2Key, KomokuID.TokuisakiKubun3Key, KomokuID.TokuisakiKubun4Key, KomokuID.TokuisakiKubun5Key,
                KomokuID.TokuisakiBunrui1, KomokuID.TokuisakiBunrui2, KomokuID.TokuisakiBunrui3, KomokuID.TokuisakiBunrui4, KomokuID.TokuisakiBunrui5,
                KomokuID.TokuKubun1Code, KomokuID.TokuKubun2Code, KomokuID.TokuKubun3Code, KomokuID.TokuKubun4Code, KomokuID.TokuKubun5Code,
                KomokuID.TokuisakiName1, KomokuID.TokuisakiName2, KomokuID.TokuisakiName3, KomokuID.TokuisakiName4, KomokuID.TokuisakiName5);
            // Single ids for one kubun level are mapped directly, because MapKubun expects full
            // groups of five.
            Map(Item.TokuisakiKubun1, KomokuID.k023_Tokuisaki_Bunrui1);
            Map(Item.TokuisakiKubun2, KomokuID.k024_Tokuisaki_Bunrui2);
            Map(Item.TokuisakiKubun3, KomokuID.k025_Tokuisaki_Bunrui3);
            MapKubun(Item.ShiresakiKubun1,
                KomokuID.ShiresakiKubun1, KomokuID.ShiresakiKubun2, KomokuID.ShiresakiKubun3, KomokuID.ShiresakiKubun4, KomokuID.ShiresakiKubun5,
                KomokuID.ShiiresakiBunrui1, KomokuID.ShiiresakiBunrui2, KomokuID.ShiiresakiBunrui3, KomokuID.ShiiresakiBunrui4, KomokuID.ShiiresakiBunrui5,
                KomokuID.ShiresakiBunrui1, KomokuID.ShiresakiBunrui2, KomokuID.ShiresakiBunrui3, KomokuID.ShiresakiBunrui4, KomokuID.ShiresakiBunrui5,
                KomokuID.ShiresakiName1, KomokuID.ShiresakiName2, KomokuID.ShiresakiName3, KomokuID.ShiresakiName4, KomokuID.ShiresakiName5,
                KomokuID.ShireKubun1, KomokuID.ShireKubun2, KomokuID.ShireKubun3, KomokuID.ShireKubun4, KomokuID.ShireKubun5);
            MapKubun(Item.SyohinKubun1,
                KomokuID.SyohinKubun1, KomokuID.SyohinKubun2, KomokuID.SyohinKubun3, KomokuID.SyohinKubun4, KomokuID.SyohinKubun5,
                KomokuID.SYOHIN_KUBUN1, KomokuID.SYOHIN_KUBUN2, KomokuID.SYOHIN_KUBUN3, KomokuID.SYOHIN_KUBUN4, KomokuID.SYOHIN_KUBUN5,
                KomokuID.SyohinKubun1Key, KomokuID.SyohinKubun2Key, KomokuID.SyohinKubun3Key, KomokuID.SyohinKubun4Key, KomokuID.SyohinKubun5Key,
                KomokuID.SyohinKubun1CD, KomokuID.SyohinKubun2CD, KomokuID.SyohinKubun3CD, KomokuID.SyohinKubun4CD, KomokuID.SyohinKubun5CD,
                KomokuID.SyohinBunrui1, KomokuID.SyohinBunrui2, KomokuID.SyohinBunrui3, KomokuID.SyohinBunrui4, KomokuID.SyohinBunrui5,
                KomokuID.ShohinBunrui1, KomokuID.ShohinBunrui2, KomokuID.ShohinBunrui3, KomokuID.ShohinBunrui4, KomokuID.ShohinBunrui5,
                KomokuID.K1SyohinKubun1, KomokuID.K1SyohinKubun2, KomokuID.K1SyohinKubun3, KomokuID.K1SyohinKubun4, KomokuID.K1SyohinKubun5,
                KomokuID.UQJSyohinKubun1, KomokuID.UQJSyohinKubun2, KomokuID.UQJSyohinKubun3, KomokuID.UQJSyohinKubun4, KomokuID.UQJSyohinKubun5,
                KomokuID.HinmokuBunrui01_Daibunrui, KomokuID.HinmokuBunrui02_Chubunrui, KomokuID.HinmokuBunrui03_Shobunrui, KomokuID.HinmokuBunrui04, KomokuID.HinmokuBunrui05,
                KomokuID.Syohin1, KomokuID.Syohin2, KomokuID.Syohin3, KomokuID.Syohin4, KomokuID.Syohin5);
            Map(Item.SyohinKubun1, KomokuID.k013_Shohin_Bunrui_Code1, KomokuID.DaibunruiCode, KomokuID.ID00021_SyohinKubun, KomokuID.SyohinBunruiCode, KomokuID.SyohinBunruiMei);
            Map(Item.SyohinKubun2, KomokuID.k014_Shohin_Bunrui_Code2);
            Map(Item.SyohinKubun3, KomokuID.k015_Shohin_Bunrui_Code3, KomokuID.SyobunruiCode);
            Map(Item.Syohin, KomokuID.Syohin, KomokuID.SYOHIN, KomokuID.ShohinCode, KomokuID.SyohinCode, KomokuID.K1Syohin,
                KomokuID.UQJSyohin, KomokuID.Key1_Syohin, KomokuID.Key2_Syohin, KomokuID.ID00020_SyohinCode, KomokuID.HinmeiScd, KomokuID.Key2_Syohin_Jun);
            Map(Item.SyohinMei, KomokuID.SyohinMei, KomokuID.K1SyohinMei, KomokuID.Key3SyohinMei, KomokuID.Key2ShohinName, KomokuID.Hinmei);
            Map(Item.SyohinMei2, KomokuID.SyohinMei2);
            Map(Item.Kikaku, KomokuID.Kikaku, KomokuID.KikakuKataban, KomokuID.KIKAKU_KATABAN, KomokuID.KikakuKey, KomokuID.K1Kikaku,
                KomokuID.UQJKikakuKataban, KomokuID.ShohinKikaku, KomokuID.Key2_Kikaku_Kataban, KomokuID.ShohinKataban);
            Map(Item.Color, KomokuID.Color, KomokuID.COLOR, KomokuID.ColorKey, KomokuID.K1Color, KomokuID.UQJColor, KomokuID.ShohinColor, KomokuID.Key2_Color);
            Map(Item.Size, KomokuID.Size, KomokuID.SIZE, KomokuID.SizeKey, KomokuID.K1Size, KomokuID.UQJSaizu, KomokuID.ShohinSize, KomokuID.Key2_Size);
            Map(Item.SyuShiresaki, KomokuID.SyuShiresakiCode);
            Map(Item.Bumon, KomokuID.Bumon, KomokuID.BUMON, KomokuID.BumonKey, KomokuID.BumonCode, KomokuID.K1Bumon, KomokuID.Key1_Bumon,
                KomokuID.Bmncd, KomokuID.BmnCd, KomokuID.TantoBumon, KomokuID.Tantobumon, KomokuID.Bushyo, KomokuID.DepartCode, KomokuID.JuchuBumonCode);
            Map(Item.BumonGroup, KomokuID.BumonGroup, KomokuID.BumonGroupKey, KomokuID.Bumon_Group, KomokuID.UQJBumonGroup, KomokuID.BushyoGroup,
                KomokuID.BumonGroup1Code);
            Map(Item.Tantosya, KomokuID.Tantosya, KomokuID.Tantosha, KomokuID.TANTOSYA, KomokuID.Tantousya, KomokuID.TantousyaKey, KomokuID.TantosyaCode,
                KomokuID.TantoshaCode, KomokuID.TantosyaCd, KomokuID.TantoshaCD, KomokuID.TantoCode, KomokuID.Tanto, KomokuID.Tantou, KomokuID.K1Tantosya,
                KomokuID.Key1_Tantosya, KomokuID.Tntcd, KomokuID.JuchuTantousyCode, KomokuID.Syain, KomokuID.TantoshaBango);
            Map(Item.Soko, KomokuID.Soko, KomokuID.Souko, KomokuID.SokoCode, KomokuID.SokoCd, KomokuID.SokoCD, KomokuID.Key1_Soko, KomokuID.SOKO_CD, KomokuID.SokoTanpo);
            Map(Item.LotNo, KomokuID.LotNo, KomokuID.LOT_NO, KomokuID.LotNoKey, KomokuID.Lot, KomokuID.Lot_No, KomokuID.LotNoLotCode,
                KomokuID.Key1_Lot, KomokuID.HBLotNo, KomokuID.Lot_No_Jun);
            Map(Item.LotLimit, KomokuID.LotYukoKigen, KomokuID.LOT_YUKOKIGEN, KomokuID.LotYukoKigenKey, KomokuID.LotNoLotYukoKigenCode, KomokuID.LotLimit,
                KomokuID.HBLotNoYukoKigen);
            Map(Item.Hizuke, KomokuID.Hizuke, KomokuID.JuchuDate, KomokuID.UriagebiKey, KomokuID.DENPYO_DATE, KomokuID.Key1_Shirebi, KomokuID.UQJShirebi,
                KomokuID.Day, KomokuID.Nyukinbi, KomokuID.NyukinbiHi, KomokuID.ItemCode, KomokuID.Shiharaibi, KomokuID.Ymd);
            Map(Item.Tsuki, KomokuID.NyukinbiTsuki);
            Map(Item.Noki, KomokuID.Noki);
            Map(Item.DenpyoNo, KomokuID.JuchuNo, KomokuID.DenpyoNo, KomokuID.Key1_DenpyoNo, KomokuID.K1Denpyo);
            Map(Item.DenpyoNo2, KomokuID.JuchuNo2, KomokuID.JUCHU_NO2, KomokuID.UriageNo2Key, KomokuID.ShireNo2, KomokuID.Key1_ShireNo2, KomokuID.K1ChumonNo2,
                KomokuID.MitsumoriNo2);
            Map(Item.Project, KomokuID.Project, KomokuID.PROJECT, KomokuID.ProjectKey, KomokuID.ProjectCode, KomokuID.K1Project, KomokuID.Key1_Pro,
                KomokuID.JuchuProCode);
            Map(Item.Biko, KomokuID.Biko, KomokuID.BIKO, KomokuID.Bikou, KomokuID.BikoKey, KomokuID.K1Bikou, KomokuID.Key1_Biko, KomokuID.UQJBiko);
            Map(Item.Tekiyo, KomokuID.Tekiyo, KomokuID.TEKIYO, KomokuID.TekiyoMei, KomokuID.TekiyocodeKey, KomokuID.K1Tekiyo, KomokuID.UQJTekiyo,
                KomokuID.JuchuTekiyo);
            Map(Item.ZeiRitsu, KomokuID.ZeiritsuBetsu, KomokuID.ZEIRITSU_BETSU, KomokuID.ZeiRitsu);
            Map(Item.SyohinKomoku1, KomokuID.SyohinKomoku1);
            Map(Item.SyohinKomoku2, KomokuID.SyohinKomoku2);
            Map(Item.SyohinKomoku3, KomokuID.SyohinKomoku3);
            // 支払・買掛の帳票（S5200～S7400）と仕入帳・売上帳（S7600・H7600）の呼び名
            Map(Item.Shiresaki, KomokuID.NyukasakiShukei, KomokuID.Shrcd);
            Map(Item.Shiharaisaki, KomokuID.ShiharaisakiFrom, KomokuID.Ztisaki, KomokuID.PrimaryPartner);
            Map(Item.Tokuisaki, KomokuID.Uricd);
            Map(Item.Syohin, KomokuID.Shncd);
            Map(Item.Tantosya, KomokuID.Shain, KomokuID.HinmeiSyukeiTantosya1);
            // None_Bumon maps to a department group, not to Nashi, so it is supported only when
            // the row fills Bumon.
            Map(Item.BumonGroup, KomokuID.None_Bumon, KomokuID.ShiharaisakiGroup);
            Map(Item.Tekiyo, KomokuID.TekiyoHanbai);
            Map(Item.SyohinKubun1, KomokuID.Scd1);
            Map(Item.SyohinKubun2, KomokuID.Scd2);
            Map(Item.SyohinKubun3, KomokuID.Scd3);
            Map(Item.SyohinKubun4, KomokuID.Scd4);
            Map(Item.SyuBumon, KomokuID.TokuisakiBushoCode);
            Map(Item.SeikyusakiSyuBumon, KomokuID.SeikyusakiBushoCode);
            Map(Item.Seikyusaki, KomokuID.HinmeiSyukeiSeikyusaki1);
            // 販売の帳票（受注集計表の得意先版、売上明細表・売上行列表、見積の帳票、取引集計表）の名前
            Map(Item.BumonGroup, KomokuID.TOKUISAKI_BUMON_GROUP);
            Map(Item.Bumon, KomokuID.TOKUISAKI_TAISYOGAI_BUMON);
            Map(Item.SyuBumon, KomokuID.TOKUISAKI_BUMON);
            Map(Item.SyuTantosya, KomokuID.TOKUISAKI_BUMON_TANTOSHA);
            Map(Item.Tekiyo, KomokuID.TEKIYOME, KomokuID.TekiyomeiKey);
            Map(Item.Chokusosaki, KomokuID.Tokuisaki_CYK);
            Map(Item.LotLimit, KomokuID.ExpireDate);
            Map(Item.Project, KomokuID.ProjectMei);
            Map(Item.ZeiRitsu, KomokuID.Zei);
            Map(Item.Tokuisaki, KomokuID.TorihikisakiToDenpyou);
            Map(Item.Syohin, KomokuID.TorihikisakiToHinmei, KomokuID.ShohinMeisaiNai);
            Map(Item.Yoken, KomokuID.Yoken, KomokuID.Yokenmei, KomokuID.NaiyoBetuYouken);
        }

        private static void Map(Item item, params KomokuID[] ids)
        {
            foreach (KomokuID id in ids)
            {
                s_Items.Add(id, item);
            }
        }

        /// <summary>区分１～５の項目IDを５つずつ、first からの区分に割り当てます。</summary>
        private static void MapKubun(Item first, params KomokuID[] ids)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                // first + i % 5 cycles through the five kubun items, so the sixth id gets first
                // again. The list must therefore come in groups of five, each ordered 1 to 5.
                s_Items.Add(ids[i], first + i % 5);
            }
        }

        private readonly PelrinixKomokuColumns m_Columns;

        /// <summary>取引先は得意先（得意先を埋める帳票）か仕入先か</summary>
        private readonly bool m_Tokui;

        /// <summary>
        /// Master caches, each null until its first lookup. Their values keep every column of the
        /// row, key included.
        /// </summary>
        private Dictionary<string, string[]> m_Tokuisaki;
        private Dictionary<string, string[]> m_Shiresaki;
        private Dictionary<string, string[]> m_Syohin;
        private Dictionary<string, string[]> m_Ems;
        private Dictionary<string, string[]> m_Emsb;
        private Dictionary<string, string[]> m_Emst;
        private Dictionary<string, string[]> m_Chokusosaki;
        private Dictionary<string, string[]> m_Project;
        /// <summary>部門グループ（ID → ID、コード、名称。コードの順）</summary>
        private Dictionary<string, string[]> m_BumonGroup;
        /// <summary>部門グループの部門（部門グループID・部門コード → 部門グループID、部門コード）</summary>
        private Dictionary<string, string[]> m_BumonGroupBumon;

        /// <summary>明細が埋める列を指定します。</summary>
        public PelrinixKomokuResolver(PelrinixKomokuColumns columns)
        {
            this.m_Columns = columns;
            // Any report whose columns include Tokuisaki treats partner items as customer items,
            // even if Shiresaki is set as well.
            this.m_Tokui = (columns & PelrinixKomokuColumns.Tokuisaki) != 0;
        }

        /// <summary>項目が明細（とそのマスター）から求められるなら true です。「なし」も true です。</summary>
        public bool Supports(KomokuID id)
        {
            Item item;
            if (!s_Items.TryGetValue(id, out item))
            {
                return false;
            }
            PelrinixKomokuColumns needs = Needs(item);
            // One shared bit is enough. Torihikisaki needs Tokuisaki or Shiresaki, so a row
            // filling only Shiresaki supports it. An id missing from the table is never supported.
            return needs == PelrinixKomokuColumns.None || (this.m_Columns & needs) != 0;
        }

        /// <summary>
        /// 項目のコード・名称１・名称２を返します（「なし」は空の組）。求められない項目（Supports が false）は null です。
        /// </summary>
        public string[] Resolve(KomokuID id, PelrinixKomokuRow row)
        {
            // ApplyRanges relies on this null to treat an unsupported item as an empty code.
            if (!this.Supports(id))
            {
                return null;
            }
            Item item = s_Items[id];
            // Kubun items are handled by arithmetic on the Item order before the switch.
            if (item >= Item.TorihikisakiKubun1 && item <= Item.SyohinKubun5)
            {
                // n is the kubun level counted from 0. For example, TokuisakiKubun3 is 7 places
                // after TorihikisakiKubun1, and 7 % 5 gives 2, so its code is read from partner
                // master column 3 + 2 = 5.
                int n = (item - Item.TorihikisakiKubun1) % 5;
                if (item >= Item.SyohinKubun1)
                {
                    // Product kubun codes come from product master columns 5 to 9. Their names
                    // come from the kubun master under the EmsId offset by n.
                    return this.Kubun(EmsId.SyohinKubun1 + n, this.Master(ref this.m_Syohin, PelrinixMasterGateway.SyohinZokusei, row.SyohinCode)[5 + n]);
                }
                // Customer kubun always uses the customer master and supplier kubun the supplier
                // master. Partner kubun uses whichever master m_Tokui selects.
                bool tokui = item >= Item.TokuisakiKubun1 ? item < Item.ShiresakiKubun1 : this.m_Tokui;
                return tokui ? this.Kubun(EmsId.TokuisakiKubun1 + n, this.Master(ref this.m_Tokuisaki, PelrinixMasterGateway.TokuisakiZokusei, row.TokuisakiCode)[3 + n])
                    : this.Kubun(EmsId.ShiresakiKubun1 + n, this.Master(ref this.m_Shiresaki, PelrinixMasterGateway.ShiresakiZokusei, row.ShiresakiCode)[3 + n]);
            }
            string[] syohin;
            switch (item)
            {
                case Item.Torihikisaki:
                    // Recurses with the customer or supplier id. That id is always supported here,
                    // because Torihikisaki needs either column and m_Tokui follows the Tokuisaki
                    // bit.
                    return this.Resolve(this.m_Tokui ? KomokuID.Tokuisaki : KomokuID.Shiresaki, row);
                case Item.Tokuisaki:
                    return this.Partner(ref this.m_Tokuisaki, PelrinixMasterGateway.TokuisakiZokusei, row.TokuisakiCode, row.TokuisakiMei1, row.TokuisakiMei2);
                case Item.Shiresaki:
                    return this.Partner(ref this.m_Shiresaki, PelrinixMasterGateway.ShiresakiZokusei, row.ShiresakiCode, row.ShiresakiMei1, row.ShiresakiMei2);
                case Item.Seikyusaki:
                    // The billing code is the first non-empty of the row's own code, the billing
                    // code in customer master column 2, and the customer code itself. Names are
                    // looked up for that billing code, since no row names are passed.
                    return this.Partner(ref this.m_Tokuisaki, PelrinixMasterGateway.TokuisakiZokusei, First(row.SeikyusakiCode,
                        this.Master(ref this.m_Tokuisaki, PelrinixMasterGateway.TokuisakiZokusei, row.TokuisakiCode)[2], row.TokuisakiCode), null, null);
                case Item.Shiharaisaki:
                    // Same fallback for the payee: the row's code, then supplier master column 2,
                    // then the supplier code.
                    return this.Partner(ref this.m_Shiresaki, PelrinixMasterGateway.ShiresakiZokusei, First(row.ShiharaisakiCode,
                        this.Master(ref this.m_Shiresaki, PelrinixMasterGateway.ShiresakiZokusei, row.ShiresakiCode)[2], row.ShiresakiCode), null, null);
                case Item.SyuBumon:
                    // Partner master columns 8 and 9 hold the main department and main person
                    // codes, and their names come from the department and staff masters.
                    return this.Named(ref this.m_Emsb, PelrinixMasterGateway.Emsb, this.PartnerMaster(row)[8]);
                case Item.SyuTantosya:
                    return this.Named(ref this.m_Emst, PelrinixMasterGateway.Emst, this.PartnerMaster(row)[9]);
                case Item.SeikyusakiSyuBumon:
                    // The billing customer is resolved first, then its own main department is
                    // read. The inner Resolve is supported whenever this one is, because both
                    // items need the same columns.
                    return this.Named(ref this.m_Emsb, PelrinixMasterGateway.Emsb, this.Master(ref this.m_Tokuisaki, PelrinixMasterGateway.TokuisakiZokusei,
                        this.Resolve(KomokuID.Seikyusaki, row)[0])[8]);
                case Item.Chokusosaki:
                    return this.Named(ref this.m_Chokusosaki, PelrinixMasterGateway.Chokusosaki, row.ChokusosakiCode);
                case Item.Syohin:
                    syohin = this.Master(ref this.m_Syohin, PelrinixMasterGateway.SyohinZokusei, row.SyohinCode);
                    // The product name prefers the row's text and falls back to master column 0.
                    // The code is never null.
                    return new[] { row.SyohinCode ?? string.Empty, First(row.SyohinMei, syohin[0]), null };
                case Item.SyohinMei:
                    return Code(First(row.SyohinMei, this.Master(ref this.m_Syohin, PelrinixMasterGateway.SyohinZokusei, row.SyohinCode)[0]));
                case Item.SyohinMei2:
                case Item.Kikaku:
                case Item.Color:
                case Item.Size:
                    syohin = this.Master(ref this.m_Syohin, PelrinixMasterGateway.SyohinZokusei, row.SyohinCode);
                    // column runs from 1 for SyohinMei2 to 4 for Size. The row value at column - 1
                    // wins when it is non-empty; otherwise master column column is used.
                    int column = item - Item.SyohinMei;
                    return Code(First(new[] { row.SyohinMei2, row.KikakuKataban, row.Color, row.Size }[column - 1], syohin[column]));
                case Item.SyuShiresaki:
                    return this.Partner(ref this.m_Shiresaki, PelrinixMasterGateway.ShiresakiZokusei,
                        this.Master(ref this.m_Syohin, PelrinixMasterGateway.SyohinZokusei, row.SyohinCode)[10], null, null);
                case Item.Bumon:
                    return this.Named(ref this.m_Emsb, PelrinixMasterGateway.Emsb, row.BumonCode);
                case Item.BumonGroup:
                    // Returns the first group the department belongs to, or an empty code when it
                    // has none.
                    return this.GroupOf(row.BumonCode);
                case Item.Tantosya:
                    return this.Named(ref this.m_Emst, PelrinixMasterGateway.Emst, row.TantosyaCode);
                case Item.Soko:
                    // Warehouses are looked up in the kubun master under EmsId.Soko.
                    return this.Kubun(EmsId.Soko, row.SokoCode);
                case Item.LotNo:
                    return Code(row.LotNo);
                case Item.LotLimit:
                    // A zero expiry yields an empty code rather than "0", and an empty code then
                    // fails a numeric comparison and falls back to ordinal order.
                    return Code(row.LotLimit == 0 ? null : row.LotLimit.ToString());
                case Item.Hizuke:
                    return Code(row.Hizuke.ToString());
                case Item.Tsuki:
                    return Code((row.Hizuke / 100).ToString());
                case Item.Noki:
                    // A zero delivery date likewise yields an empty code.
                    return Code(row.Noki == 0 ? null : row.Noki.ToString());
                case Item.DenpyoNo:
                    return Code(row.DenpyoNo.ToString());
                case Item.DenpyoNo2:
                    return Code(row.DenpyoNo2);
                case Item.Project:
                    return this.Named(ref this.m_Project, PelrinixMasterGateway.Project, row.ProjectCode);
                case Item.Biko:
                    return Code(row.Biko);
                case Item.Tekiyo:
                    return Code(row.Tekiyo);
                case Item.Yoken:
                    return Code(row.Yoken);
                case Item.ZeiRitsu:
                    // Rates and the numeric product items are written without trailing zeros, so
                    // they compare as numbers in ApplyRanges.
                    return Code(Number(row.ZeiRitsu));
                case Item.SyohinKomoku1:
                    return Code(Number(row.SyohinKomoku1));
                case Item.SyohinKomoku2:
                    return Code(Number(row.SyohinKomoku2));
                case Item.SyohinKomoku3:
                    return Code(Number(row.SyohinKomoku3));
                default:
                    // Nashi is the only Item left for this branch. Its triple is all null, not
                    // empty strings.
                    return new string[3];
            }
        }

        /// <summary>
        /// 取引先（得意先か仕入先）だけを持つ明細（請求・残高…）の行を返します。その部門・担当者は取引先の主部門・主担当者です。
        /// </summary>
        public PelrinixKomokuRow PartnerRow(string code)
        {
            // Only the partner field that matches m_Tokui is set. The main department and person
            // from master columns 8 and 9 then become the row's own, so Bumon and Tantosya items
            // resolve to the partner's.
            PelrinixKomokuRow row = this.m_Tokui ? new PelrinixKomokuRow() { TokuisakiCode = code } : new PelrinixKomokuRow() { ShiresakiCode = code };
            string[] master = this.PartnerMaster(row);
            row.BumonCode = master[8];
            row.TantosyaCode = master[9];
            return row;
        }

        /// <summary>
        /// キー（keys）と出力範囲（Hani1～Hani5）の項目のうち、この明細から求められないものがあれば、帳票（report、たとえば「受注明細表」）の
        /// 断り（「…はこの分類項目で集計できません。」、範囲なら「…はこの項目で範囲を指定できません。」。コードは errorCode に K・H を付けたもの）を
        /// result に入れて true を返します（状態は Error。印刷がその断りを出すのは、帳票の ExecuteOutputHelper が ErrorInfo に渡す状態のときなので、
        /// 警告（Warning）を渡す帳票は状態を Warning にします）。
        /// </summary>
        public bool Refuses(BusinessResult result, BEPelrinixConditionBase condition, string report, string errorCode, params KomokuID[] keys)
        {
            // Passes an own that claims nothing, so every key and range item must be supported.
            return this.Refuses(result, condition, report, errorCode, id => false, keys);
        }

        /// <summary>
        /// Refuses と同じですが、帳票が自分で求める項目（own が true のもの。伝区・区など明細にだけある項目）は断りません。
        /// その項目の出力範囲は帳票が自分で当てます（ApplyRanges が飛ばすのは、対応表にない項目の段だけです）。
        /// </summary>
        public bool Refuses(BusinessResult result, BEPelrinixConditionBase condition, string report, string errorCode, Func<KomokuID, bool> own, params KomokuID[] keys)
        {
            // Keys are checked before ranges, so a report failing both gets only the key message.
            if (keys.Any(id => !own(id) && !this.Supports(id)))
            {
                result.SetErrorInfo(errorCode + "K", report + "はこの分類項目で集計できません。");
                return true;
            }
            // Hani drops only KomokuID.None. Other "nothing" aliases map to Nashi, which Supports
            // accepts.
            if (Hani(condition).Any(hani => !own(hani.Item1) && !this.Supports(hani.Item1)))
            {
                result.SetErrorInfo(errorCode + "H", report + "はこの項目で範囲を指定できません。");
                return true;
            }
            return false;
        }

        /// <summary>
        /// 出力範囲（Hani1～Hani5）の段ごとに、明細のその項目のコードが開始～終了（空の端は制限しません）に入る行だけを返します。「なし」の段は飛ばします。
        /// 日付・番号・率の項目は数で、ほかはコードの並び順（序数）で比べます。求められない項目の段は、先に Refuses で断っておきます。
        /// </summary>
        public List<T> ApplyRanges<T>(BEPelrinixConditionBase condition, IEnumerable<T> rows, Func<T, PelrinixKomokuRow> row)
        {
            // The source is copied once so that each range slot narrows the previous result.
            List<T> kept = rows.ToList();
            foreach (Tuple<KomokuID, string, string> hani in Hani(condition))
            {
                Item item;
                // Ids missing from the table are skipped here, which lets items a report handles
                // itself through own pass unchanged.
                if (!s_Items.TryGetValue(hani.Item1, out item) || item == Item.Nashi)
                {
                    continue;
                }
                // The numeric test reads the Item order: LotLimit through DenpyoNo, and ZeiRitsu
                // onward.
                bool number = item >= Item.LotLimit && item <= Item.DenpyoNo || item >= Item.ZeiRitsu;
                kept = kept.Where(r =>
                {
                    // An unsupported item gives null from Resolve and so an empty code, which any
                    // non-blank From excludes.
                    string code = (this.Resolve(hani.Item1, row(r)) ?? new string[1])[0] ?? string.Empty;
                    return Compare(code, hani.Item2, number) >= 0 && Compare(code, hani.Item3, number) <= 0;
                }).ToList();
            }
            return kept;
        }

        /// <summary>
        /// 部門グループ（bumonGroupId。0 は指定なし）を集計方法（calc）で求められなければ（担当部門で、明細が部門を持たない）、
        /// 帳票（report）の断り（コードは errorCode に G を付けたもの）を result に入れて true を返します。
        /// </summary>
        public bool RefusesBumonGroup(BusinessResult result, int bumonGroupId, BumonGroupCalcType calc, string report, string errorCode)
        {
            // Nothing is refused when no group is chosen, when the main department is used, or
            // when the row fills Bumon.
            if (bumonGroupId == 0 || calc == BumonGroupCalcType.SyuTantoBumon || (this.m_Columns & PelrinixKomokuColumns.Bumon) != 0)
            {
                return false;
            }
            result.SetErrorInfo(errorCode + "G", report + "は担当部門で部門グループを集計できません（明細は部門を持ちません）。集計方法を主担当部門にしてください。");
            return true;
        }

        /// <summary>
        /// 部門グループ（bumonGroupId。0 は指定なし）に属する部門の行だけを返します。集計方法（calc）が主担当部門なら取引先（得意先・仕入先）の
        /// 主部門で、担当部門なら明細の部門で比べます。
        /// </summary>
        public List<T> ApplyBumonGroup<T>(IEnumerable<T> rows, Func<T, PelrinixKomokuRow> row, int bumonGroupId, BumonGroupCalcType calc)
        {
            if (bumonGroupId == 0)
            {
                return rows.ToList();
            }
            // The group-department master is keyed by group ID and department code joined with a
            // tab, the same form built below.
            this.Load(ref this.m_BumonGroupBumon, PelrinixMasterGateway.BumonGroupBumon, 2);
            // The ID is formatted with the invariant culture so it matches the text Load produced
            // from the database value.
            string group = bumonGroupId.ToString(CultureInfo.InvariantCulture);
            return rows.Where(r =>
            {
                PelrinixKomokuRow line = row(r);
                // With the main-department method, partner master column 8 is used. A partner
                // missing from the master therefore gives a null department.
                string bumon = calc == BumonGroupCalcType.SyuTantoBumon ? this.PartnerMaster(line)[8] : line.BumonCode;
                return this.m_BumonGroupBumon.ContainsKey(group + "\t" + bumon);
            }).ToList();
        }

        /// <summary>項目の列：求めるのに明細が埋めていなければならない列（どれか一つ。None は列が要りません）</summary>
        private static PelrinixKomokuColumns Needs(Item item)
        {
            // An item is supported when the row fills any one of the returned bits. A new Item
            // without a case here falls to the default and needs Syohin.
            switch (item)
            {
                case Item.Nashi:
                    return PelrinixKomokuColumns.None;
                case Item.Tokuisaki:
                case Item.TokuisakiKubun1:
                case Item.TokuisakiKubun2:
                case Item.TokuisakiKubun3:
                case Item.TokuisakiKubun4:
                case Item.TokuisakiKubun5:
                    return PelrinixKomokuColumns.Tokuisaki;
                case Item.Seikyusaki:
                case Item.SeikyusakiSyuBumon:
                    // Billing items accept a customer column as well as a billing one, since
                    // Resolve can fall back through the customer master.
                    return PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Seikyusaki;
                case Item.Shiresaki:
                case Item.ShiresakiKubun1:
                case Item.ShiresakiKubun2:
                case Item.ShiresakiKubun3:
                case Item.ShiresakiKubun4:
                case Item.ShiresakiKubun5:
                    return PelrinixKomokuColumns.Shiresaki;
                case Item.Shiharaisaki:
                    return PelrinixKomokuColumns.Shiresaki | PelrinixKomokuColumns.Shiharaisaki;
                case Item.Torihikisaki:
                case Item.SyuBumon:
                case Item.SyuTantosya:
                case Item.TorihikisakiKubun1:
                case Item.TorihikisakiKubun2:
                case Item.TorihikisakiKubun3:
                case Item.TorihikisakiKubun4:
                case Item.TorihikisakiKubun5:
                    // Partner items and the main department and person accept either partner
                    // column, as PartnerMaster picks whichever one m_Tokui names.
                    return PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Shiresaki;
                case Item.Chokusosaki:
                    return PelrinixKomokuColumns.Chokusosaki;
                case Item.Bumon:
                case Item.BumonGroup:
                    return PelrinixKomokuColumns.Bumon;
                case Item.Tantosya:
                    return PelrinixKomokuColumns.Tantosya;
                case Item.Soko:
                    return PelrinixKomokuColumns.Soko;
                case Item.LotNo:
                    return PelrinixKomokuColumns.Lot;
                case Item.LotLimit:
                    return PelrinixKomokuColumns.LotLimit;
                case Item.Hizuke:
                case Item.Tsuki:
                    return PelrinixKomokuColumns.Hizuke;
                case Item.Noki:
                    return PelrinixKomokuColumns.Noki;
                case Item.DenpyoNo:
                    return PelrinixKomokuColumns.DenpyoNo;
                case Item.DenpyoNo2:
                    return PelrinixKomokuColumns.DenpyoNo2;
                case Item.Project:
                    return PelrinixKomokuColumns.Project;
                case Item.Biko:
                    return PelrinixKomokuColumns.Biko;
                case Item.Tekiyo:
                    return PelrinixKomokuColumns.Tekiyo;
                case Item.Yoken:
                    return PelrinixKomokuColumns.Yoken;
                case Item.ZeiRitsu:
                    return PelrinixKomokuColumns.ZeiRitsu;
                case Item.SyohinKomoku1:
                case Item.SyohinKomoku2:
                case Item.SyohinKomoku3:
                    return PelrinixKomokuColumns.SyohinKomoku;
                default:
                    // 商品とその属性（区分・名称・規格・色・サイズ・主仕入先）
                    return PelrinixKomokuColumns.Syohin;
            }
        }

        /// <summary>出力範囲の段（項目、開始、終了）。項目が「なし」の段は除きます。</summary>
        private static IEnumerable<Tuple<KomokuID, string, string>> Hani(BEPelrinixConditionBase condition)
        {
            return new[]
            {
                Tuple.Create(condition.Hani1, condition.Hani1From, condition.Hani1To),
                Tuple.Create(condition.Hani2, condition.Hani2From, condition.Hani2To),
                Tuple.Create(condition.Hani3, condition.Hani3From, condition.Hani3To),
                Tuple.Create(condition.Hani4, condition.Hani4From, condition.Hani4To),
                Tuple.Create(condition.Hani5, condition.Hani5From, condition.Hani5To),
            }.Where(hani => hani.Item1 != KomokuID.None);
        }

        /// <summary>コードと範囲の端を比べます（端が空なら 0）。数の項目は数字（日付の / などを除いたもの）を数として比べます。</summary>
        private static int Compare(string code, string bound, bool number)
        {
            // A blank bound compares as 0, so that end does not restrict.
            if (string.IsNullOrWhiteSpace(bound))
            {
                return 0;
            }
            decimal value, limit;
            // Both sides must parse for a numeric comparison. The bound keeps only digits, '.' and
            // '-', so "1/234" becomes 1234.
            if (number && decimal.TryParse(code, NumberStyles.Number, CultureInfo.InvariantCulture, out value)
                && decimal.TryParse(new string(bound.Where(c => char.IsDigit(c) || c == '.' || c == '-').ToArray()), NumberStyles.Number, CultureInfo.InvariantCulture, out limit))
            {
                return value.CompareTo(limit);
            }
            // Otherwise the untrimmed code is compared ordinally with the trimmed bound.
            return string.CompareOrdinal(code, bound.Trim());
        }

        private static string[] Code(string code)
        {
            // Code-only items carry no names, and a null code becomes empty.
            return new[] { code ?? string.Empty, null, null };
        }

        private static string Number(decimal value)
        {
            // Up to four decimals and no trailing zeros: 10.00 gives "10" and 8.50 gives "8.5".
            return value.ToString("0.####", CultureInfo.InvariantCulture);
        }

        /// <summary>空でない最初の値</summary>
        private static string First(params string[] values)
        {
            // Returns null when every value is null or empty.
            return values.FirstOrDefault(value => !string.IsNullOrEmpty(value));
        }

        /// <summary>取引先（得意先か仕入先）のマスターの行（Master の列）</summary>
        private string[] PartnerMaster(PelrinixKomokuRow row)
        {
            // Columns follow Master's layout: 0 and 1 are names, 2 the billing or payee code, 3 to
            // 7 the kubun, 8 the main department and 9 the main person.
            return this.m_Tokui ? this.Master(ref this.m_Tokuisaki, PelrinixMasterGateway.TokuisakiZokusei, row.TokuisakiCode)
                : this.Master(ref this.m_Shiresaki, PelrinixMasterGateway.ShiresakiZokusei, row.ShiresakiCode);
        }

        /// <summary>得意先・仕入先のコードと名称（明細の名称、空ならマスターの名称）</summary>
        private string[] Partner(ref Dictionary<string, string[]> cache, Func<PelrinixMasterGateway> gateway, string code, string mei1, string mei2)
        {
            string[] master = this.Master(ref cache, gateway, code);
            // Row names win over master names. A partner missing from the master gives null names
            // when the row has none.
            return new[] { code ?? string.Empty, First(mei1, master[0]), First(mei2, master[1]) };
        }

        /// <summary>コードと、名称のマスター（コード、名称）の名称</summary>
        private string[] Named(ref Dictionary<string, string[]> cache, Func<PelrinixMasterGateway> gateway, string code)
        {
            // The name is the master row's second column, because Master drops the key column.
            return new[] { code ?? string.Empty, this.Master(ref cache, gateway, code)[0], null };
        }

        /// <summary>区分のコードと、区分マスターの名称</summary>
        private string[] Kubun(EmsId ems, string code)
        {
            // The kubun master is keyed by its first two columns, kind and code.
            this.Load(ref this.m_Ems, PelrinixMasterGateway.Ems, 2);
            string[] found;
            // found[2] is the third column, the name, because Load keeps the key columns in the
            // value. A code not found gives a null name.
            return new[] { code ?? string.Empty, this.m_Ems.TryGetValue((int)ems + "\t" + code, out found) ? found[2] : null, null };
        }

        /// <summary>部門の属する部門グループ（いくつかあればコードの最初のもの）のコードと名称</summary>
        private string[] GroupOf(string bumon)
        {
            // Both masters are loaded before the search, since the lambda below reads the
            // group-department master.
            this.Load(ref this.m_BumonGroup, PelrinixMasterGateway.BumonGroup, 1);
            this.Load(ref this.m_BumonGroupBumon, PelrinixMasterGateway.BumonGroupBumon, 2);
            // Takes the first group in the dictionary's enumeration whose ID pairs with this
            // department. g[0] is the ID, g[1] the code and g[2] the name.
            string[] group = this.m_BumonGroup.Values.FirstOrDefault(g => this.m_BumonGroupBumon.ContainsKey(g[0] + "\t" + bumon));
            return group == null ? new[] { string.Empty, null, null } : new[] { group[1], group[2], null };
        }

        /// <summary>マスターのコードの行の、コードに続く列（コードがマスターになければ空の列）</summary>
        private string[] Master(ref Dictionary<string, string[]> cache, Func<PelrinixMasterGateway> gateway, string code)
        {
            // Partner, product and name masters are keyed by their first column only.
            this.Load(ref cache, gateway, 1);
            string[] found;
            // A null or unknown code gives a fresh array of 16 nulls, so callers can index columns
            // such as 8 or 10 without checks. A found row drops its key column, which shifts every
            // master column down by one.
            return code != null && cache.TryGetValue(code, out found) ? found.Skip(1).ToArray() : new string[16];
        }

        /// <summary>マスターをまだ読んでいなければ読みます（先頭の keyColumns 列をタブでつないだものが行の鍵、行の値はすべての列）。</summary>
        private void Load(ref Dictionary<string, string[]> cache, Func<PelrinixMasterGateway> gateway, int keyColumns)
        {
            // A non-null cache means the master was already read, and it is never reloaded for
            // this instance.
            if (cache != null)
            {
                return;
            }
            cache = new Dictionary<string, string[]>();
            using (IDataReader reader = gateway().Select())
            {
                while (reader.Read())
                {
                    // Every column is read as invariant-culture text, with DBNull read as null.
                    string[] values = Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture)).ToArray();
                    // string.Join writes a null key column as empty text, so a null code and an
                    // empty code share one key.
                    string key = string.Join("\t", values.Take(keyColumns));
                    // The first row for a key is kept and later duplicates are ignored, unlike
                    // ReadMasters in the ABC ranking, which keeps the last.
                    if (!cache.ContainsKey(key))
                    {
                        cache.Add(key, values);
                    }
                }
            }
        }
    }
}
