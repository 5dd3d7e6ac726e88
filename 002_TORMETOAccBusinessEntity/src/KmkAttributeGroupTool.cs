/*
 * Encodes account attribute groups as nested 64-bit codes and converts between those codes,
 * NpcKmkAttributeGroupType values, product types and paper types. s_Pattern1 gives each group a
 * code with one bit per hierarchy level, GetRankFilter supplies each level's bit mask, and
 * GetGroupType is the lookup every code-based method goes through. IsBS tests a code against a
 * product's top-level BS code, and ToPaperType masks a code down to its top level and maps it to a
 * paper type through a dictionary built lazily from s_BasicKmkAttributeGroupTypeDict. The list
 * methods return fixed per-product paper type lists, optionally filtered by a deny list. Every
 * method that takes a data pattern rejects any value but 1.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using TORMETO.BaseFramework;

    /// <summary>
    /// Holds no mutable state except the lazily filled s_PaperTypeDict; the other two tables are
    /// built by static initializers and only read afterwards. Codes nest: a child's code is its
    /// parent's code plus one bit in the next level's field. Masking off the deeper fields
    /// therefore recovers any ancestor, and one AND with the Rank-1 mask gives the statement a
    /// group belongs to. Every switch on NpcProductType here accepts only Koeki20, Koeki62 and
    /// Syafuku23 and throws TormetoArgumentException for any other product.
    /// </summary>
    public static class KmkAttributeGroupTool
    {
        /// <summary>
        /// Code table for data pattern 1, with fields laid out as in GetRankFilter: bits 36–51 Rank
        /// 1, 28–35 Rank 2, 20–27 Rank 3, 12–19 Rank 4, 4–11 Rank 5, 0–3 Rank 6. Each level sets
        /// one bit of its field, so 0x0000_0010_1010_1010 is bit 36, then bits 28, 20, 12 and 4. A
        /// sibling can move into a field's upper nibble, as bit 32 of 0x0000_0041_0000_0000 does,
        /// and still belongs to Rank 2. None maps to 0. The last eleven entries set bit 62, outside
        /// every field, plus a value from 0x01 to 0x0b in bits 0–3.
        /// </summary>
        private static readonly Dictionary<NpcKmkAttributeGroupType, long> s_Pattern1 = new Dictionary<
            NpcKmkAttributeGroupType,
            long
        >()
        {
            { NpcKmkAttributeGroupType.None                                                                                                              , 0                                                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表                                                                                                , 0x0000_0010_0000_0000 /* Rank.1 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産                                                                                           , 0x0000_0010_1000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産                                                                                  , 0x0000_0010_1010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_現金預金                                                                         , 0x0000_0010_1010_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_現金預金_現金                                                                    , 0x0000_0010_1010_1010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_現金預金_預金                                                                    , 0x0000_0010_1010_1020 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_その他流動資産                                                                   , 0x0000_0010_1010_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_その他流動資産_繰延税金資産                                                      , 0x0000_0010_1010_2010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_その他流動資産_仮払消費税等                                                      , 0x0000_0010_1010_2020 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_その他流動資産_貸倒引当金                                                        , 0x0000_0010_1010_2040 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産                                                                                  , 0x0000_0010_1020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産                                                                         , 0x0000_0010_1020_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産_減価償却累計額                                                          , 0x0000_0010_1020_1010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産_減損損失累計額                                                          , 0x0000_0010_1020_1020 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産                                                                         , 0x0000_0010_1020_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産_減価償却累計額                                                          , 0x0000_0010_1020_2010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産_減損損失累計額                                                          , 0x0000_0010_1020_2020 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産                                                                   , 0x0000_0010_1020_4000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減価償却累計額                                                    , 0x0000_0010_1020_4010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減損損失累計額                                                    , 0x0000_0010_1020_4020 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_繰延税金資産                                                      , 0x0000_0010_1020_4040 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_貸倒引当金                                                        , 0x0000_0010_1020_4080 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_負債                                                                                           , 0x0000_0010_2000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_負債_流動負債                                                                                  , 0x0000_0010_2010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_負債_流動負債_繰延税金負債                                                                     , 0x0000_0010_2010_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_負債_固定負債                                                                                  , 0x0000_0010_2020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_負債_固定負債_繰延税金負債                                                                     , 0x0000_0010_2020_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産                                                                                       , 0x0000_0010_4000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_基金                                                                                  , 0x0000_0010_4010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_基金_基金                                                                             , 0x0000_0010_4010_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_基金_基本財産への充当額                                                               , 0x0000_0010_4010_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_基金_特定資産への充当額                                                               , 0x0000_0010_4010_4000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_指定正味財産                                                                          , 0x0000_0010_4020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_指定正味財産_指定正味財産                                                             , 0x0000_0010_4020_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_指定正味財産_基本財産への充当額                                                       , 0x0000_0010_4020_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_指定正味財産_特定資産への充当額                                                       , 0x0000_0010_4020_4000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_一般正味財産                                                                          , 0x0000_0010_4040_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_一般正味財産_代替基金                                                                 , 0x0000_0010_4040_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_一般正味財産_基本財産への充当額                                                       , 0x0000_0010_4040_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_一般正味財産_特定資産への充当額                                                       , 0x0000_0010_4040_4000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_その他                                                                                         , 0x0000_0010_8000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_貸借対照表_その他_諸口                                                                                    , 0x0000_0010_8010_0000 /* Rank.3 */                    },
            
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書                                                                                            , 0x0000_0020_0000_0000 /* Rank.1 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産                                                                               , 0x0000_0020_1000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_経常増減                                                                      , 0x0000_0020_1010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_経常増減_経常収益                                                             , 0x0000_0020_1010_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_経常増減_経常費用                                                             , 0x0000_0020_1010_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_経常増減_評価損益                                                             , 0x0000_0020_1010_4000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_経常外増減                                                                    , 0x0000_0020_1020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_経常外増減_経常外収益                                                         , 0x0000_0020_1020_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_経常外増減_経常外費用                                                         , 0x0000_0020_1020_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他                                                                        , 0x0000_0020_1040_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_他会計振替                                                             , 0x0000_0020_1040_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_法人税等                                                               , 0x0000_0020_1040_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_税効果調整額                                                           , 0x0000_0020_1040_4000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_一般正味財産期首残高                                                   , 0x0000_0020_1040_8000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_一般正味財産期首残高調整額                                             , 0x0000_0020_1041_0000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_指定正味財産                                                                               , 0x0000_0020_2000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_指定正味財産_指定正味財産                                                                  , 0x0000_0020_2010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_指定正味財産_指定正味財産_指定正味財産                                                     , 0x0000_0020_2010_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_指定正味財産_指定正味財産_評価益                                                           , 0x0000_0020_2010_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_指定正味財産_指定正味財産_評価損                                                           , 0x0000_0020_2010_4000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_指定正味財産_指定正味財産_振替額                                                           , 0x0000_0020_2010_8000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_指定正味財産_指定正味財産期首残高                                                          , 0x0000_0020_2020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_基金                                                                                       , 0x0000_0020_4000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_基金_基金受入額                                                                            , 0x0000_0020_4010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_基金_基金返還額                                                                            , 0x0000_0020_4020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_基金_基金期首残高                                                                          , 0x0000_0020_4040_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_正味財産計算書_基金_代替基金期首残高                                                                      , 0x0000_0020_4080_0000 /* Rank.3 */                    },
            
            { NpcKmkAttributeGroupType.Koeki20_収支計算書                                                                                                , 0x0000_0040_0000_0000 /* Rank.1 */                    },
            { NpcKmkAttributeGroupType.Koeki20_収支計算書_事業活動収支                                                                                   , 0x0000_0040_1000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_収支計算書_事業活動収支_事業活動収入                                                                      , 0x0000_0040_1010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_収支計算書_事業活動収支_事業活動支出                                                                      , 0x0000_0040_1020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_収支計算書_事業活動収支_法人税等                                                                          , 0x0000_0040_1040_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_収支計算書_投資活動収支                                                                                   , 0x0000_0040_2000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_収支計算書_投資活動収支_投資活動収入                                                                      , 0x0000_0040_2010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_収支計算書_投資活動収支_投資活動支出                                                                      , 0x0000_0040_2020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_収支計算書_財務活動収支                                                                                   , 0x0000_0040_4000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_収支計算書_財務活動収支_財務活動収入                                                                      , 0x0000_0040_4010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_収支計算書_財務活動収支_財務活動支出                                                                      , 0x0000_0040_4020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_収支計算書_予備費支出                                                                                     , 0x0000_0040_8000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_収支計算書_予備費支出_予備費                                                                              , 0x0000_0040_8010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_収支計算書_予備費支出_予備費からの振替                                                                    , 0x0000_0040_8020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_収支計算書_その他                                                                                         , 0x0000_0041_0000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_収支計算書_その他_前期繰越収支差額                                                                        , 0x0000_0041_0010_0000 /* Rank.3 */                    },
            
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書                                                                                    , 0x0000_0080_0000_0000 /* Rank.1 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_事業活動直接法                                                                     , 0x0000_0080_1000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_事業活動直接法_事業活動収入                                                        , 0x0000_0080_1010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_事業活動直接法_事業活動支出                                                        , 0x0000_0080_1020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_事業活動直接法_法人税等                                                            , 0x0000_0080_1040_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_事業活動間接法                                                                     , 0x0000_0080_2000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_事業活動間接法_調整額                                                              , 0x0000_0080_2010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_事業活動間接法_法人税等                                                            , 0x0000_0080_2020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_事業活動間接法_指定正味財産増加収入                                                  , 0x0000_0080_2040_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_投資活動共通                                                                       , 0x0000_0080_4000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_投資活動共通_投資活動収入                                                          , 0x0000_0080_4010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_投資活動共通_投資活動支出                                                          , 0x0000_0080_4020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_財務活動共通                                                                       , 0x0000_0080_8000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_財務活動共通_財務活動収入                                                          , 0x0000_0080_8010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_財務活動共通_財務活動支出                                                          , 0x0000_0080_8020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_その他共通                                                                         , 0x0000_0081_0000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_その他共通_換算差額                                                                , 0x0000_0081_0010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_その他共通_期首残高                                                                , 0x0000_0081_0020_0000 /* Rank.3 */                    },
            
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表                                                                                                , 0x0000_0100_0000_0000 /* Rank.1 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産                                                                                           , 0x0000_0100_1000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_流動資産                                                                                  , 0x0000_0100_1010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_流動資産_現金預金                                                                         , 0x0000_0100_1010_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_流動資産_現金預金_現金                                                                    , 0x0000_0100_1010_1010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_流動資産_現金預金_預金                                                                    , 0x0000_0100_1010_1020 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_流動資産_その他流動資産                                                                   , 0x0000_0100_1010_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_流動資産_その他流動資産_仮払消費税等                                                      , 0x0000_0100_1010_2010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_流動資産_その他流動資産_貸倒引当金                                                        , 0x0000_0100_1010_2020 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_固定資産                                                                                  , 0x0000_0100_1020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_固定資産_基本財産                                                                         , 0x0000_0100_1020_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_固定資産_基本財産_減価償却累計額                                                          , 0x0000_0100_1020_1010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_固定資産_その他固定資産                                                                   , 0x0000_0100_1020_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_固定資産_その他固定資産_減価償却累計額                                                    , 0x0000_0100_1020_2010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_負債                                                                                           , 0x0000_0100_2000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_負債_流動負債                                                                                  , 0x0000_0100_2010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_負債_固定負債                                                                                  , 0x0000_0100_2020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_その他                                                                                         , 0x0000_0100_4000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_その他_フロー諸口                                                                              , 0x0000_0100_4010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_貸借対照表_その他_諸口                                                                                    , 0x0000_0100_4020_0000 /* Rank.3 */                    },
            
            { NpcKmkAttributeGroupType.Koeki62_収支計算書                                                                                                , 0x0000_0200_0000_0000 /* Rank.1 */                    },
            { NpcKmkAttributeGroupType.Koeki62_収支計算書_収入                                                                                           , 0x0000_0200_1000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki62_収支計算書_収入_フロー共用                                                                                , 0x0000_0200_1010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_収支計算書_収入_フロー共用以外                                                                            , 0x0000_0200_1020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_収支計算書_収入_前期繰越収支差額                                                                          , 0x0000_0200_1040_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_収支計算書_支出                                                                                           , 0x0000_0200_2000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki62_収支計算書_支出_フロー共用                                                                                , 0x0000_0200_2010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_収支計算書_支出_フロー共用以外                                                                            , 0x0000_0200_2020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_収支計算書_支出_繰入金支出                                                                                , 0x0000_0200_2040_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_収支計算書_支出_予備費                                                                                    , 0x0000_0200_2080_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_収支計算書_支出_予備費からの振替                                                                          , 0x0000_0200_2100_0000 /* Rank.3 */                    },
            
            { NpcKmkAttributeGroupType.Koeki62_正味財産ストック式                                                                                        , 0x0000_0400_0000_0000 /* Rank.1 */                    },
            { NpcKmkAttributeGroupType.Koeki62_正味財産ストック式_増加                                                                                   , 0x0000_0400_1000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki62_正味財産ストック式_増加_資産増加                                                                          , 0x0000_0400_1010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_正味財産ストック式_増加_負債減少                                                                          , 0x0000_0400_1020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_正味財産ストック式_減少                                                                                   , 0x0000_0400_2000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki62_正味財産ストック式_減少_資産減少                                                                          , 0x0000_0400_2010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_正味財産ストック式_減少_負債増加                                                                          , 0x0000_0400_2020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Koeki62_正味財産ストック式_その他                                                                                 , 0x0000_0400_4000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki62_正味財産ストック式_その他_前期繰越正味財産額                                                              , 0x0000_0400_4010_0000 /* Rank.3 */                    },
            
            { NpcKmkAttributeGroupType.Koeki62_正味財産フロー式                                                                                          , 0x0000_0800_0000_0000 /* Rank.1 */                    },
            { NpcKmkAttributeGroupType.Koeki62_正味財産フロー式_増加原因                                                                                 , 0x0000_0800_1000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Koeki62_正味財産フロー式_減少原因                                                                                 , 0x0000_0800_2000_0000 /* Rank.2 */                    },
            
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表                                                                                              , 0x0000_1000_0000_0000 /* Rank.1 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産                                                                                         , 0x0000_1000_1000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産                                                                                , 0x0000_1000_1010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_現金預金                                                                       , 0x0000_1000_1010_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_現金預金_現金                                                                  , 0x0000_1000_1010_1010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_現金預金_預金                                                                  , 0x0000_1000_1010_1020 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産                                                                 , 0x0000_1000_1010_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_繰延税金資産                                                    , 0x0000_1000_1010_2010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_仮払消費税等                                                    , 0x0000_1000_1010_2020 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_未収消費税等                                                    , 0x0000_1000_1010_2040 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_徴収不能引当金                                                  , 0x0000_1000_1010_2080 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_貸倒引当金                                                      , 0x0000_1000_1010_2100 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産                                                                                , 0x0000_1000_1020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産                                                                       , 0x0000_1000_1020_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減価償却累計額                                                        , 0x0000_1000_1020_1010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減損損失累計額                                                        , 0x0000_1000_1020_1020 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産                                                                 , 0x0000_1000_1020_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１                                                , 0x0000_1000_1020_2010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減価償却累計額                                 , 0x0000_1000_1020_2011 /* Rank.6 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減損損失累計額                                 , 0x0000_1000_1020_2012 /* Rank.6 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産２                                                , 0x0000_1000_1020_2020 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３                                                , 0x0000_1000_1020_2040 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３_徴収不能引当金                                 , 0x0000_1000_1020_2041 /* Rank.6 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３_繰延税金資産                                   , 0x0000_1000_1020_2042 /* Rank.6 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３_貸倒引当金                                     , 0x0000_1000_1020_2044 /* Rank.6 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_負債                                                                                         , 0x0000_1000_2000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_負債_流動負債                                                                                , 0x0000_1000_2010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_負債_流動負債_未払法人税等                                                                   , 0x0000_1000_2010_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_負債_流動負債_繰延税金負債                                                                   , 0x0000_1000_2010_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_負債_固定負債                                                                                , 0x0000_1000_2020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_負債_固定負債_繰延税金負債                                                                   , 0x0000_1000_2020_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_純資産                                                                                       , 0x0000_1000_4000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_純資産_基本金                                                                                , 0x0000_1000_4010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_純資産_基金                                                                                  , 0x0000_1000_4020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_純資産_元入金                                                                                , 0x0000_1000_4040_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_純資産_国庫補助金特別積立金                                                                  , 0x0000_1000_4080_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_純資産_その他の積立金                                                                        , 0x0000_1000_4100_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_その他                                                                                       , 0x0000_1000_8000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_貸借対照表_その他_諸口                                                                                  , 0x0000_1000_8010_0000 /* Rank.3 */                    },
            
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書                                                                                          , 0x0000_2000_0000_0000 /* Rank.1 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減                                                                         , 0x0000_2000_1000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_収益                                                                    , 0x0000_2000_1010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_収益_サービス活動収益１                                                 , 0x0000_2000_1010_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_収益_就労支援事業収益                                                  , 0x0000_2000_1010_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_収益_サービス活動収益２                                                 , 0x0000_2000_1010_4000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_費用                                                                    , 0x0000_2000_1020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_費用_サービス活動費用１                                                 , 0x0000_2000_1020_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_費用_就労支援事業費用                                                  , 0x0000_2000_1020_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_費用_就労支援事業費用_就労支援事業販売原価                              , 0x0000_2000_1020_2010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_費用_就労支援事業費用_就労支援事業販売原価_期首製品棚卸高              , 0x0000_2000_1020_2011 /* Rank.6 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_費用_就労支援事業費用_就労支援事業販売原価_当期就労支援事業製造原価    , 0x0000_2000_1020_2012 /* Rank.6 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_費用_就労支援事業費用_就労支援事業販売原価_当期就労支援事業仕入高      , 0x0000_2000_1020_2014 /* Rank.6 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_費用_就労支援事業費用_就労支援事業販売原価_期末商品棚卸高              , 0x0000_2000_1020_2018 /* Rank.6 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_費用_就労支援事業費用_就労支援事業販管費                                , 0x0000_2000_1020_2020 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_費用_授産事業費用                                                      , 0x0000_2000_1020_4000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_費用_授産事業費用_授産事業費用                                         , 0x0000_2000_1020_4010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_費用_サービス活動費用２                                                 , 0x0000_2000_1020_8000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動増減_費用_サービス活動費用２_国庫補助金取崩高                                , 0x0000_2000_1020_8010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動外増減                                                                       , 0x0000_2000_2000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動外増減_収益                                                                  , 0x0000_2000_2010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_サービス活動外増減_費用                                                                  , 0x0000_2000_2020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_特別増減                                                                                 , 0x0000_2000_4000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_特別増減_収益                                                                            , 0x0000_2000_4010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_特別増減_費用                                                                            , 0x0000_2000_4020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_特別増減_費用_国庫補助金取崩高                                                           , 0x0000_2000_4020_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他                                                                                   , 0x0000_2000_8000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_法人税等                                                                          , 0x0000_2000_8010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_税効果調整額                                                                      , 0x0000_2000_8020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_繰越活動増減差額                                                                  , 0x0000_2000_8040_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_繰越活動増減差額_前期繰越活動増減差額                                             , 0x0000_2000_8040_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_繰越活動増減差額_基本金取崩額                                                     , 0x0000_2000_8040_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_繰越活動増減差額_基本金組入金                                                     , 0x0000_2000_8040_4000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_繰越活動増減差額_基金取崩額                                                       , 0x0000_2000_8040_8000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_繰越活動増減差額_積立金取崩額                                                     , 0x0000_2000_8041_0000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_繰越活動増減差額_積立金積立額                                                     , 0x0000_2000_8042_0000 /* Rank.4 */                    },

            { NpcKmkAttributeGroupType.Syafuku23_製造原価明細書                                                                                          , 0x0000_4000_0000_0000 /* Rank.1 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_製造原価明細書_材料費                                                                                   , 0x0000_4000_1000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_製造原価明細書_材料費_期首材料棚卸高                                                                    , 0x0000_4000_1010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_製造原価明細書_材料費_材料費                                                                            , 0x0000_4000_1020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_製造原価明細書_材料費_期末材料棚卸高                                                                    , 0x0000_4000_1040_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_製造原価明細書_労務費                                                                                   , 0x0000_4000_2000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_製造原価明細書_外注加工費                                                                               , 0x0000_4000_4000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_製造原価明細書_外注加工費_内外注加工費                                                                  , 0x0000_4000_4010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_製造原価明細書_経費                                                                                     , 0x0000_4000_8000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_製造原価明細書_経費_国庫補助金取崩高                                                                    , 0x0000_4000_8010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_製造原価明細書_その他                                                                                   , 0x0000_4001_0000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_製造原価明細書_その他_期首仕掛品棚卸高                                                                  , 0x0000_4001_0010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_製造原価明細書_その他_期末仕掛品棚卸高                                                                  , 0x0000_4001_0020_0000 /* Rank.3 */                    },
            
            { NpcKmkAttributeGroupType.Syafuku23_販管費明細書                                                                                            , 0x0000_8000_0000_0000 /* Rank.1 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_販管費明細書_国庫補助金取崩高                                                                           , 0x0000_8000_1000_0000 /* Rank.2 */                    },
            
            { NpcKmkAttributeGroupType.Syafuku23_授産事業費用明細書                                                                                      , 0x0001_0000_0000_0000 /* Rank.1 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_授産事業費用明細書_材料費                                                                               , 0x0001_0000_1000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_授産事業費用明細書_労務費                                                                               , 0x0001_0000_2000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_授産事業費用明細書_外注加工費                                                                           , 0x0001_0000_4000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_授産事業費用明細書_経費                                                                                 , 0x0001_0000_8000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_授産事業費用明細書_経費_国庫補助金取崩高                                                                , 0x0001_0000_8010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_授産事業費用明細書_その他                                                                               , 0x0001_0001_0000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_授産事業費用明細書_その他_期首棚卸高                                                                    , 0x0001_0001_0010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_授産事業費用明細書_その他_期末棚卸高                                                                    , 0x0001_0001_0020_0000 /* Rank.3 */                    },
            
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書                                                                                          , 0x0002_0000_0000_0000 /* Rank.1 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_事業活動収支                                                                             , 0x0002_0000_1000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_事業活動収支_収入                                                                        , 0x0002_0000_1010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_事業活動収支_支出                                                                        , 0x0002_0000_1020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_事業活動収支_支出_事業活動支出１                                                         , 0x0002_0000_1020_1000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_事業活動収支_支出_就労支援事業支出                                                       , 0x0002_0000_1020_2000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_事業活動収支_支出_就労支援事業支出_就労支援事業販売原価支出                             , 0x0002_0000_1020_2010 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_事業活動収支_支出_就労支援事業支出_就労支援事業販売原価支出_就労支援事業製造原価支出     , 0x0002_0000_1020_2011 /* Rank.6 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_事業活動収支_支出_就労支援事業支出_就労支援事業販売原価支出_就労支援事業仕入支出       , 0x0002_0000_1020_2012 /* Rank.6 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_事業活動収支_支出_就労支援事業支出_就労支援事業販管費支出                               , 0x0002_0000_1020_2020 /* Rank.5 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_事業活動収支_支出_事業活動支出２                                                         , 0x0002_0000_1020_4000 /* Rank.4 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_施設整備収支                                                                             , 0x0002_0000_2000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_施設整備収支_収入                                                                        , 0x0002_0000_2010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_施設整備収支_支出                                                                        , 0x0002_0000_2020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_その他活動収支                                                                           , 0x0002_0000_4000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_その他活動収支_収入                                                                      , 0x0002_0000_4010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_その他活動収支_支出                                                                      , 0x0002_0000_4020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_予備費支出                                                                               , 0x0002_0000_8000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_予備費支出_予備費                                                                        , 0x0002_0000_8010_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_予備費支出_予備費からの振替                                                              , 0x0002_0000_8020_0000 /* Rank.3 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_その他                                                                                   , 0x0002_0001_0000_0000 /* Rank.2 */                    },
            { NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_その他_前期末支払資金残高                                                                , 0x0002_0001_0010_0000 /* Rank.3 */                    },
            // A270 の名前: 別の製品の科目属性グループ（この版の科目はどれも持たない符号）
            { NpcKmkAttributeGroupType.Nyushukkin_JixSeikyuKmk, 0x4000_0000_0000_0000 + 0x01 },
            { NpcKmkAttributeGroupType.Nyushukkin_KamittyosenKmk, 0x4000_0000_0000_0000 + 0x02 },
            { NpcKmkAttributeGroupType.Nyushukkin_KaijitoKmk, 0x4000_0000_0000_0000 + 0x03 },
            { NpcKmkAttributeGroupType.Nyushukkin_SeisyomenKmk, 0x4000_0000_0000_0000 + 0x04 },
            { NpcKmkAttributeGroupType.Nyushukkin_GenkinGoSendgetuKmk, 0x4000_0000_0000_0000 + 0x05 },
            { NpcKmkAttributeGroupType.Kyo_NyushukinSeikyuKmk, 0x4000_0000_0000_0000 + 0x06 },
            { NpcKmkAttributeGroupType.Kyo_Kisankin_ChokinJikoKmk, 0x4000_0000_0000_0000 + 0x07 },
            { NpcKmkAttributeGroupType.Kyo_Zantei_KifuKoukenChou_SeidoKmk, 0x4000_0000_0000_0000 + 0x08 },
            { NpcKmkAttributeGroupType.Uriagekin, 0x4000_0000_0000_0000 + 0x09 },
            { NpcKmkAttributeGroupType.RishikakekinShohizei, 0x4000_0000_0000_0000 + 0x0a },
            { NpcKmkAttributeGroupType.KairikakekinShohizei, 0x4000_0000_0000_0000 + 0x0b },
        };

        /// <summary>
        /// Maps each of the 14 supported (product, paper) pairs to that statement's Rank-1 group,
        /// and no Rank-1 group appears twice. ToKmkAttributeGroupType reads it forward. ToPaperType
        /// inverts it through the groups' codes, which works only while no two entries share a
        /// Rank-1 code, because ToDictionary throws on a duplicate key. A collection initializer
        /// adds entries with Add, so a repeated pair here, or a repeated key in s_Pattern1, fails
        /// static initialization of the whole class. Paper types such as BNV, IB, IBI, INV, FIB and
        /// JPL have no entry.
        /// </summary>
        private static readonly Dictionary<PTuple<NpcProductType, NpcPaperType>, NpcKmkAttributeGroupType> s_BasicKmkAttributeGroupTypeDict = new Dictionary<
            PTuple<NpcProductType, NpcPaperType>,
            NpcKmkAttributeGroupType
        >()
        {
            { PTuple.Create(NpcProductType.Koeki20   , NpcPaperType.BS)  , NpcKmkAttributeGroupType.Koeki20_貸借対照表                 },
            { PTuple.Create(NpcProductType.Koeki20   , NpcPaperType.NV)  , NpcKmkAttributeGroupType.Koeki20_正味財産計算書             },
            { PTuple.Create(NpcProductType.Koeki20   , NpcPaperType.IE)  , NpcKmkAttributeGroupType.Koeki20_収支計算書                 },
            { PTuple.Create(NpcProductType.Koeki20   , NpcPaperType.CF)  , NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書     },
            { PTuple.Create(NpcProductType.Koeki62   , NpcPaperType.BS)  , NpcKmkAttributeGroupType.Koeki62_貸借対照表                 },
            { PTuple.Create(NpcProductType.Koeki62   , NpcPaperType.IE)  , NpcKmkAttributeGroupType.Koeki62_収支計算書                 },
            { PTuple.Create(NpcProductType.Koeki62   , NpcPaperType.NVS) , NpcKmkAttributeGroupType.Koeki62_正味財産ストック式         },
            { PTuple.Create(NpcProductType.Koeki62   , NpcPaperType.NVF) , NpcKmkAttributeGroupType.Koeki62_正味財産フロー式           },
            { PTuple.Create(NpcProductType.Syafuku23 , NpcPaperType.BS)  , NpcKmkAttributeGroupType.Syafuku23_貸借対照表               },
            { PTuple.Create(NpcProductType.Syafuku23 , NpcPaperType.PL)  , NpcKmkAttributeGroupType.Syafuku23_事業活動計算書           },
            { PTuple.Create(NpcProductType.Syafuku23 , NpcPaperType.FIE) , NpcKmkAttributeGroupType.Syafuku23_資金収支計算書           },
            { PTuple.Create(NpcProductType.Syafuku23 , NpcPaperType.CR)  , NpcKmkAttributeGroupType.Syafuku23_製造原価明細書           },
            { PTuple.Create(NpcProductType.Syafuku23 , NpcPaperType.SG)  , NpcKmkAttributeGroupType.Syafuku23_販管費明細書             },
            { PTuple.Create(NpcProductType.Syafuku23 , NpcPaperType.VB)  , NpcKmkAttributeGroupType.Syafuku23_授産事業費用明細書       },
        };

        /// <summary>
        /// Cache filled only by ToPaperType, keyed by data pattern, whose inner dictionary maps a
        /// Rank-1 code to its paper type. It starts empty and gains an inner dictionary only after
        /// every code for that pattern has been looked up without error. GetGroupType rejects every
        /// pattern except 1, so the outer dictionary can hold at most that one key.
        /// </summary>
        private static readonly Dictionary<int, Dictionary<long, NpcPaperType>> s_PaperTypeDict = new Dictionary<int, Dictionary< long, NpcPaperType>>();

        /// <summary>
        /// Returns the s_Pattern1 code of a group. The data pattern is checked first, so an
        /// unsupported pattern throws even when the group is valid, and a valid pattern with an
        /// unlisted group throws next. None is listed and returns 0 without an error. IsBS and
        /// ToPaperType get every code through here, so a second pattern would need a branch both
        /// here and in GetRankFilter, which are the two places that branch on the pattern.
        /// </summary>
        public static long GetGroupType(int dataPattern, NpcKmkAttributeGroupType kmkAttributeGroupType)
        {
            // Chosen by pattern so that a second code table could sit beside s_Pattern1 behind the
            // same lookup below.
            Dictionary<NpcKmkAttributeGroupType, long> dict;
            // Only pattern 1 has a table; 0, 2 and negative values all go to the else branch.
            if (dataPattern == 1)
            {
                dict = s_Pattern1;
            }
            else
            {
                // Thrown before the group is looked at, so a caller with both a bad pattern and an
                // unknown group sees only the pattern error.
                throw new TormetoArgumentException("データパターンが不正です。");
            }

            // TryGetValue keeps a missing key from surfacing as KeyNotFoundException. An enum
            // value absent from s_Pattern1, such as an integer cast to NpcKmkAttributeGroupType
            // with no named member, is reported as TormetoArgumentException instead.
            if (dict.TryGetValue(kmkAttributeGroupType, out var groupType) == false)
            {
                throw new TormetoArgumentException("勘定科目属性グループタイプが不正です。");
            }

            // The result can be 0 (None) or carry bit 62 (the last eleven table entries). Neither
            // has a bit in the Rank-1 field, which decides how IsBS and ToPaperType treat them.
            return groupType;
        }

        // BSであるかを返す
        public static Boolean IsBS(long groupType, int dataPattern, NpcProductType productType)
        {
            // Resolved from the product alone, because each product has its own Rank-1 BS group:
            // bit 36 for Koeki20, bit 40 for Koeki62 and bit 44 for Syafuku23.
            NpcKmkAttributeGroupType kmkAttributeGroupType;

            // The product picks which BS bit is tested. A Koeki20 BS code checked with Koeki62 has
            // 0x0000_0010_0000_0000 & 0x0000_0100_0000_0000 = 0, so it returns false even though
            // it is a BS code.
            switch (productType)
            {
                // Koeki20_貸借対照表 has code 0x0000_0010_0000_0000, a single bit.
                case NpcProductType.Koeki20:
                    kmkAttributeGroupType = NpcKmkAttributeGroupType.Koeki20_貸借対照表;
                    break;
                // Koeki62_貸借対照表 has code 0x0000_0100_0000_0000.
                case NpcProductType.Koeki62:
                    kmkAttributeGroupType = NpcKmkAttributeGroupType.Koeki62_貸借対照表;
                    break;
                // Syafuku23_貸借対照表 has code 0x0000_1000_0000_0000.
                case NpcProductType.Syafuku23:
                    kmkAttributeGroupType = NpcKmkAttributeGroupType.Syafuku23_貸借対照表;
                    break;
                default:
                    // An unsupported product throws here before GetGroupType runs, so in that case
                    // dataPattern is never checked.
                    throw new TormetoArgumentException("製品種別が不正です。");
            }

            // Throws TormetoArgumentException for any data pattern other than 1. This happens
            // after the product check, so the product error wins when both arguments are bad.
            var bsGroupType = GetGroupType(dataPattern: dataPattern, kmkAttributeGroupType: kmkAttributeGroupType);
            // Passes only when every bit of the BS code is set in groupType, and that code is one
            // bit. With Koeki20, Koeki20_貸借対照表_資産_流動資産_現金預金_現金 (0x0000_0010_1010_1010) ANDs to
            // 0x0000_0010_0000_0000 and returns true. 0x0000_0020_1010_1000 ANDs to 0 and returns
            // false. Other bits in groupType never affect the result. A groupType of 0, or one
            // from the bit-62 entries, is always false.
            if ((groupType & bsGroupType) == bsGroupType)
            {
                return true;
            }
            // Also reached when groupType is another product's BS code or a code from another
            // statement of the same product.
            return false ;
        }

        /// <summary>
        /// 指定の製品種別で扱う帳票区分リストを返す。
        /// </summary>
        /// <param name="productType">製品種別</param>
        /// <param name="denyPaperTypes">拒否リスト</param>
        /// <returns>帳票区分リスト</returns>
        public static List<NpcPaperType> GetProductPaperTypeList(NpcProductType productType, params NpcPaperType[] denyPaperTypes)
        {
            // A new list is built on each call, so a caller may add to or remove from the result
            // without changing what later calls return. The order in each case is the order
            // callers get, and GetProductKmkAttributeGroupTypeList maps it one to one, so
            // reordering here reorders that result as well.
            List<NpcPaperType> ret;
            switch (productType)
            {
                // Every paper type listed in these three cases has an entry for the same product
                // in s_BasicKmkAttributeGroupTypeDict. A type added here without a matching entry
                // would make GetProductKmkAttributeGroupTypeList throw InvalidOperationException
                // for that product.
                case NpcProductType.Koeki20:
                    ret = new List<NpcPaperType>() {
                        NpcPaperType.BS,
                        NpcPaperType.NV,
                        NpcPaperType.IE,
                        NpcPaperType.CF,
                    };
                    break;
                // Koeki62 has no NV or CF, and lists NVS and NVF, whose groups are 正味財産ストック式 and
                // 正味財産フロー式.
                case NpcProductType.Koeki62:
                    ret = new List<NpcPaperType>() {
                        NpcPaperType.BS,
                        NpcPaperType.IE,
                        NpcPaperType.NVS,
                        NpcPaperType.NVF,
                    };
                    break;
                // Six types, one for each Syafuku23 Rank-1 group in s_Pattern1, though in a
                // different order from the table.
                case NpcProductType.Syafuku23:
                    ret = new List<NpcPaperType>() {
                        NpcPaperType.BS,
                        NpcPaperType.PL,
                        NpcPaperType.FIE,
                        NpcPaperType.CR,
                        NpcPaperType.SG,
                        NpcPaperType.VB,
                    };
                    break;
                default:
                    // Same exception and message as in the other product switches, so callers
                    // cannot tell from the exception which method rejected the product.
                    throw new TormetoArgumentException("製品種別が不正です。");
            }

            // Removes every element equal to any deny entry. With no deny arguments, params
            // supplies an empty array and nothing is removed, and deny values that are absent or
            // repeated have no effect. ret is never empty at this point, so the predicate always
            // runs, and an explicit null array makes Any throw ArgumentNullException. Example:
            // Koeki62 with deny IE returns BS, NVS, NVF.
            ret.RemoveAll(target => denyPaperTypes.Any(denyPaperType => denyPaperType == target));

            // Never null. It is empty only when every listed type was denied.
            return ret;
        }
        
        /// <summary>
        /// 指定の製品種別で扱う帳票区分リスト（財務諸表）を返す。
        /// </summary>
        /// <param name="productType">製品種別</param>
        /// <param name="forSubmission">社福の届出用財務諸表用かどうか</param>
        /// <param name="denyPaperTypes">拒否リスト</param>
        /// <returns>帳票区分リスト</returns>
        public static List<NpcPaperType> GetProductFinancialStatementsPaperTypeList(NpcProductType productType, bool forSubmission, params NpcPaperType[] denyPaperTypes)
        {
            // Same structure as GetProductPaperTypeList, but lists the financial-statement paper
            // types, which include BNV, IB, IBI, INV, FIB and JPL. Those have no
            // s_BasicKmkAttributeGroupTypeDict entry, so ToKmkAttributeGroupType throws
            // InvalidOperationException for them. A fresh list is returned per call, in the order
            // given in each case.
            List<NpcPaperType> ret;
            switch (productType)
            {
                // Seven types for Koeki20: CF, which GetProductPaperTypeList includes, is left
                // out, and BNV, IB, IBI and INV are added around BS, NV and IE.
                case NpcProductType.Koeki20:
                    ret = new List<NpcPaperType>() {
                        NpcPaperType.BS,
                        NpcPaperType.NV,
                        NpcPaperType.BNV,
                        NpcPaperType.IB,
                        NpcPaperType.IE,
                        NpcPaperType.IBI,
                        NpcPaperType.INV,
                    };
                    break;
                case NpcProductType.Koeki62:
                    // Koeki62 keeps its four basic types in the same order as
                    // GetProductPaperTypeList and appends IB and INV.
                    ret = new List<NpcPaperType>() {
                        NpcPaperType.BS,
                        NpcPaperType.IE,
                        NpcPaperType.NVS,
                        NpcPaperType.NVF,
                        NpcPaperType.IB,
                        NpcPaperType.INV,
                    };
                    break;
                case NpcProductType.Syafuku23:
                    // forSubmission is read only in this case, so Koeki20 and Koeki62 return the
                    // same list whichever value is passed.
                    if(forSubmission)
                    {
                        // Submission set of five: FIE and PL come before BS, and CR, SG, VB and
                        // JPL are left out.
                        ret = new List<NpcPaperType>() {
                            NpcPaperType.FIE,
                            NpcPaperType.PL,
                            NpcPaperType.BS,
                            NpcPaperType.INV,
                            NpcPaperType.FIB,
                        };
                    }
                    else
                    {
                        // Full set: the six basic Syafuku23 types in GetProductPaperTypeList
                        // order, then INV, FIB and JPL, nine in all.
                        ret = new List<NpcPaperType>() {
                            NpcPaperType.BS,
                            NpcPaperType.PL,
                            NpcPaperType.FIE,
                            NpcPaperType.CR,
                            NpcPaperType.SG,
                            NpcPaperType.VB,
                            NpcPaperType.INV,
                            NpcPaperType.FIB,
                            NpcPaperType.JPL,
                        };
                    }
                    break;
                default:
                    // Thrown before forSubmission or the deny list is used, so neither affects an
                    // unsupported product.
                    throw new TormetoArgumentException("製品種別が不正です。");
            }

            // Same filtering as in GetProductPaperTypeList: no deny arguments removes nothing, and
            // an explicit null array throws ArgumentNullException. Example: Syafuku23 with
            // forSubmission true and deny INV returns FIE, PL, BS, FIB.
            ret.RemoveAll(target => denyPaperTypes.Any(denyPaperType => denyPaperType == target));

            return ret;
        }

        /// <summary>
        /// 指定の製品種別で扱う属性グループリストを返す。
        /// </summary>
        /// <param name="productType">製品種別</param>
        /// <returns>属性グループリスト</returns>
        public static List<NpcKmkAttributeGroupType> GetProductKmkAttributeGroupTypeList(NpcProductType productType)
        {
            // Gets the basic paper list with no deny types and converts each paper type to its
            // Rank-1 group, keeping the list order. For Syafuku23 this gives six groups, from
            // Syafuku23_貸借対照表 to Syafuku23_授産事業費用明細書. An unsupported product throws
            // TormetoArgumentException inside GetProductPaperTypeList before any conversion. The
            // supported lists and the table agree, so no conversion here throws.
            return GetProductPaperTypeList(productType).Select(target => ToKmkAttributeGroupType(productType: productType, paperType: target)).ToList();
        }

        /// <summary>
        /// Finds the paper type of the statement a group belongs to. The group's code is masked
        /// down to its Rank-1 field and looked up in a per-pattern dictionary built from
        /// s_BasicKmkAttributeGroupTypeDict. Example: Koeki62_収支計算書_支出_予備費からの振替 is
        /// 0x0000_0200_2100_0000. AND with 0x000f_fff0_0000_0000 leaves 0x0000_0200_0000_0000, the
        /// code of Koeki62_収支計算書, which maps to IE. Only the paper type is returned. Each product's
        /// statements use different Rank-1 bits, so the key alone decides the product.
        /// </summary>
        public static NpcPaperType ToPaperType(int dataPattern, NpcKmkAttributeGroupType kmkAttributeGroupType)
        {
            // Built once per data pattern. Each basic group's code becomes a key, and the paper
            // type half (Item2) of its pair becomes the value. With an invalid pattern,
            // GetGroupType throws inside ToDictionary and nothing is cached, so every later call
            // with that pattern fails the same way. The 14 Rank-1 codes are distinct, so
            // ToDictionary meets no duplicate key.
            if (s_PaperTypeDict.TryGetValue(dataPattern, out var paperTypeDict) == false)
            {// まだ辞書を初期化していない
                // 辞書作成
                paperTypeDict = s_BasicKmkAttributeGroupTypeDict.ToDictionary(
                    pair => GetGroupType(dataPattern: dataPattern, kmkAttributeGroupType: pair.Value),
                    pair => pair.Key.Item2 /* PaperType */
                );
                // 初めて調べたデータパターン用の辞書を作成した。
                s_PaperTypeDict.Add(dataPattern, paperTypeDict /* value */);
            }

            // The Rank-1 filter maps a group at any depth to its top-level code, so Rank-6 entries
            // resolve the same way as Rank-1 ones. None yields 0. The bit-62 entries also yield 0,
            // because bit 62 and bits 0–3 lie outside the Rank-1 field.
            var key = (GetGroupType(dataPattern: dataPattern, kmkAttributeGroupType: kmkAttributeGroupType) & GetRankFilter(1, dataPattern));

            // No key in the dictionary is 0, so None and the last eleven s_Pattern1 entries fail
            // here. Every other entry masks to one of the 14 Rank-1 codes, and each of those has a
            // basic statement.
            if (paperTypeDict.TryGetValue(key, out var paperType) == false)
            {
                // An unsupported group is reported as InvalidOperationException here, unlike the
                // TormetoArgumentException used for bad patterns and products.
                throw new InvalidOperationException("帳票区分の取得に失敗しました。") ;
            }

            return paperType;
        }

        /// <summary>
        /// Direct lookup of the top-level group for a product and paper type, with no data pattern
        /// involved. Pairs outside the 14 table entries, such as Koeki20 with PL or any product
        /// with INV, throw instead of returning None.
        /// </summary>
        public static NpcKmkAttributeGroupType ToKmkAttributeGroupType(NpcProductType productType, NpcPaperType paperType)
        {
            // PTuple.Create builds the same key shape as the table entries, so lookup depends on
            // PTuple comparing product and paper type by value.
            if (s_BasicKmkAttributeGroupTypeDict.TryGetValue(PTuple.Create(productType, paperType), out var kmkAttributeGroupType) == false)
            {
                throw new InvalidOperationException("帳票区分の取得に失敗しました。") ;
            }

            // Always a Rank-1 group, whose code is a single bit, so it can be passed straight to
            // GetGroupType and used as a mask the way IsBS does.
            return kmkAttributeGroupType;
        }

        /// <summary>
        /// Returns the bit mask of one level of a data-pattern-1 code. Rank 1 is bits 36–51, ranks
        /// 2 to 5 are 8-bit fields starting at bits 28, 20, 12 and 4, and rank 6 is bits 0–3. The
        /// masks do not overlap and together cover bits 0–51. ANDing with the OR of ranks 1 to n
        /// keeps the rank-n ancestor: 0x0000_1000_1020_2011 with ranks 1–4 gives
        /// 0x0000_1000_1020_2000.
        /// </summary>
        internal static Int64 GetRankFilter(int rank, int dataPattern)
        {
            // The pattern is checked before the rank, so an invalid pattern throws the pattern
            // error whatever rank is passed.
            if (dataPattern == 1)
            {
                // Ranks outside 1 to 6, including 0 and negative values, fall to default.
                switch (rank)
                {
                    // Rank 1, bits 36–51. The Rank-1 codes in s_Pattern1 use bits 36 through 49,
                    // from 0x0000_0010_0000_0000 to 0x0002_0000_0000_0000, so all of them pass
                    // this mask unchanged.
                    case 1:return 0x000f_fff0_0000_0000;
                    // Rank 2, bits 28–35. Bit 32 of 0x0000_0041_0000_0000 falls here, not in Rank
                    // 1, so that code masks to 0x0000_0040_0000_0000 at Rank 1.
                    case 2:return 0x0000_000f_f000_0000;
                    // Rank 3, bits 20–27. In 0x0000_1000_4100_0000, bit 30 belongs to Rank 2 and
                    // bit 24 to Rank 3.
                    case 3:return 0x0000_0000_0ff0_0000;
                    // Rank 4, bits 12–19. In 0x0000_0020_1041_0000 the Rank-4 bit is bit 16, just
                    // above the siblings at bits 12 to 15.
                    case 4:return 0x0000_0000_000f_f000;
                    // Rank 5, bits 4–11. In 0x0000_1000_1010_2100 the low 0x2100 is bit 13 for
                    // Rank 4 plus bit 8 for Rank 5.
                    case 5:return 0x0000_0000_0000_0ff0;
                    // Rank 6, bits 0–3, so four single-bit slots, as in 0x...2011 to 0x...2018.
                    // The small values of the bit-62 entries also fall in this field.
                    case 6:return 0x0000_0000_0000_000f;
                    default:
                        throw new TormetoArgumentException("階層が不正です。");
                }
            }
            // Reached for every pattern other than 1, whatever rank is passed.
            throw new TormetoArgumentException("データパターンが不正です。");
        }
    }
}
