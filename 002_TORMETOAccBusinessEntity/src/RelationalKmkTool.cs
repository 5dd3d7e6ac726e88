/*
 * Decides, for each NpcProductType, whether an account may carry a related account of a given
 * RelationalKmkType, and copies the IDs of such related accounts between an IRelationalKmkId
 * object and KmkIdInfo or KmkDataInfo records. Seven static tables map a product type to a list of
 * ValidateReferenceCondition entries. Each entry pairs a ValidateCondition on the source account
 * with one on the referenced account. A ValidateCondition passes when the account has its
 * expansion flag, is in at least one allowed attribute group and is in none of the denied groups.
 * The public CanSet* methods pick a table and pass it to one of three core routines, which test
 * the source alone, the reference alone, or both against one entry. GetKmkIdInfo and SetKmkIdInfo
 * choose fields by the same enum, and GetRelationalKmkType maps item text back to the enum through
 * a cache built on first use.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目間の参照関係を提供するクラス。
    /// </summary>
    public static class RelationalKmkTool
    {
        #region 定数

        /// <summary>
        /// 連携科目を持つための、連携科目の科目属性マスタへの参照条件。
        /// </summary>
        private static readonly Dictionary<NpcProductType, List<ValidateReferenceCondition>> ConnectionKmkConditionDict = new Dictionary<NpcProductType, List<ValidateReferenceCondition>>()
        {
            {
                // _経理20年度データの参照条件。
                NpcProductType.Koeki20,
                new List<ValidateReferenceCondition>()
                {
                    // 貸倒引当金
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_その他流動資産_貸倒引当金,
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_その他流動資産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_その他流動資産_仮払消費税等,
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_その他流動資産_貸倒引当金
                        }),
                    // 基本財産の減価償却累計額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産_減価償却累計額,
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産_減価償却累計額,
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産_減損損失累計額
                        }),
                    // 基本財産の減損損失累計額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産_減損損失累計額,
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産_減価償却累計額,
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産_減損損失累計額
                        }),
                    // 特定資産の減価償却累計額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産_減価償却累計額,
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産_減価償却累計額,
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産_減損損失累計額
                        }),
                    // 特定資産の減損損失累計額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産_減損損失累計額,
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産_減価償却累計額,
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産_減損損失累計額
                        }),
                    // その他固定資産の減価償却累計額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減価償却累計額,
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減価償却累計額,
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減損損失累計額,
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_貸倒引当金
                        }),
                    // その他固定資産の減損損失累計額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減損損失累計額,
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減価償却累計額,
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減損損失累計額,
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_貸倒引当金
                        }),
                    // その他固定資産の貸倒引当金
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_貸倒引当金,
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減価償却累計額,
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減損損失累計額,
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_貸倒引当金
                        })
                }
            },
            {
                // _経理62年度データの参照条件。
                NpcProductType.Koeki62,
                new List<ValidateReferenceCondition>()
                {
                    // 貸倒引当金
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_流動資産_その他流動資産_貸倒引当金,
                        NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_流動資産_その他流動資産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_流動資産_その他流動資産_貸倒引当金
                        }),
                    // 基本財産の減価償却累計額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_固定資産_基本財産_減価償却累計額,
                        NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_固定資産_基本財産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_固定資産_基本財産_減価償却累計額
                        }),
                    // その他固定資産の減価償却累計額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_固定資産_その他固定資産_減価償却累計額,
                        NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_固定資産_その他固定資産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_固定資産_その他固定資産_減価償却累計額
                        }),
                }
            },
            {
                // _経理23年度データの参照条件。
                NpcProductType.Syafuku23,
                new List<ValidateReferenceCondition>()
                {
                    // 貸倒引当金
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_貸倒引当金,
                        NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_仮払消費税等,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_未収消費税等,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_貸倒引当金,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_徴収不能引当金
                        }),
                    // 徴収不能引当金
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_徴収不能引当金,
                        NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_仮払消費税等,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_未収消費税等,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_徴収不能引当金,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_貸倒引当金
                        }),
                    // 基本財産の減価償却累計額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減価償却累計額,
                        NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減価償却累計額,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減損損失累計額
                        }),
                    // 基本財産の減損損失累計額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減損損失累計額,
                        NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減価償却累計額,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減損損失累計額
                        }),
                    // その他固定資産の減価償却累計額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減価償却累計額,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産２
                        },
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減価償却累計額,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減損損失累計額
                        }),
                    // その他固定資産の減損損失累計額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減損損失累計額,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産２
                        },
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減価償却累計額,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減損損失累計額
                        }),
                    // その他固定資産の貸倒引当金
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３_貸倒引当金,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産２,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３
                        },
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３_貸倒引当金,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３_徴収不能引当金
                        }),
                    // その他固定資産の徴収不能引当金
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３_徴収不能引当金,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産２,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３
                        },
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３_徴収不能引当金,
                            NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３_貸倒引当金
                        }),
                }
            }
        };

        /// <summary>
        /// 消費税管理を持つための、消費税管理の科目属性マスタへの参照条件。
        /// </summary>
        private static readonly Dictionary<NpcProductType, List<ValidateReferenceCondition>> ShomiConditionDict = new Dictionary<NpcProductType, List<ValidateReferenceCondition>>()
        {
            {
                // _経理20年度データの参照条件。
                NpcProductType.Koeki20,
                new List<ValidateReferenceCondition>()
                {
                    // 基本財産への充当額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_基金_基本財産への充当額,
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_指定正味財産_基本財産への充当額,
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_一般正味財産_基本財産への充当額
                        }),
                    // 特定資産への充当額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産,
                        new List<NpcKmkAttributeGroupType>()
                        {
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_基金_特定資産への充当額,
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_指定正味財産_特定資産への充当額,
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_一般正味財産_特定資産への充当額
                        }),
                    // 指定正味財産の期首残高
                    new ValidateReferenceCondition(
                        new ValidateCondition(
                            NpcKmkAttributeGroupType.Koeki20_正味財産計算書_指定正味財産,
                            NpcKmkAttributeGroupType.Koeki20_正味財産計算書_指定正味財産_指定正味財産期首残高),
                        new ValidateCondition(
                            NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_指定正味財産,
                            new List<NpcKmkAttributeGroupType>()
                            {
                                NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_指定正味財産_基本財産への充当額,
                                NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_指定正味財産_特定資産への充当額
                            }))
                }
            }
        };

        /// <summary>
        /// 資金収支管理（直接）を持つための、資金収支管理（直接）の科目属性マスタへの参照条件。
        /// </summary>
        private static readonly Dictionary<NpcProductType, List<ValidateReferenceCondition>> ShikinKmkConditionDict = new Dictionary<NpcProductType, List<ValidateReferenceCondition>>()
        {
            {
                // _経理20年度データの参照条件。
                NpcProductType.Koeki20,
                new List<ValidateReferenceCondition>()
                {
                    // 予備費支出、予備費支出（控除対象外）
                    new ValidateReferenceCondition(
                        new ValidateCondition(
                            KmkExpansionFlags.仕訳使用可),
                        new ValidateCondition(
                            NpcKmkAttributeGroupType.Koeki20_収支計算書,
                            new List<NpcKmkAttributeGroupType>()
                            {
                                NpcKmkAttributeGroupType.Koeki20_収支計算書_予備費支出,
                                NpcKmkAttributeGroupType.Koeki20_収支計算書_その他
                            }))
                }
            },
            {
                // _経理23年度データの参照条件。
                NpcProductType.Syafuku23,
                new List<ValidateReferenceCondition>()
                {
                    // 予備費支出、（控除対象外）予備費支出
                    new ValidateReferenceCondition(
                        new ValidateCondition(
                            KmkExpansionFlags.仕訳使用可),
                        new ValidateCondition(
                            NpcKmkAttributeGroupType.Syafuku23_資金収支計算書,
                            new List<NpcKmkAttributeGroupType>()
                            {
                                NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_予備費支出,
                                NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_その他
                            }))
                }
            }
        };

        /// <summary>
        /// CF管理（直接）を持つための、CF管理（直接）の科目属性マスタへの参照条件。
        /// </summary>
        private static readonly Dictionary<NpcProductType, List<ValidateReferenceCondition>> CfDirectKmkConditionDict = new Dictionary<NpcProductType, List<ValidateReferenceCondition>>()
        {
            {
                // _経理20年度データの参照条件。
                NpcProductType.Koeki20,
                new List<ValidateReferenceCondition>()
                {
                    // 事業活動間接法、期首残高の差額計算科目
                    new ValidateReferenceCondition(
                        new ValidateCondition(
                            KmkExpansionFlags.仕訳使用可),
                        new ValidateCondition(
                            NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書,
                            new List<NpcKmkAttributeGroupType>()
                            {
                                NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_事業活動間接法,
                                NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_その他共通_期首残高
                            }))
                }
            }
        };

        /// <summary>
        /// CF管理（間接）を持つための、CF管理（間接）の科目属性マスタへの参照条件。
        /// </summary>
        private static readonly Dictionary<NpcProductType, List<ValidateReferenceCondition>> CfIndirectKmkConditionDict = new Dictionary<NpcProductType, List<ValidateReferenceCondition>>()
        {
            {
                // _経理20年度データの参照条件。
                NpcProductType.Koeki20,
                new List<ValidateReferenceCondition>()
                {
                    // 事業活動直接法、期首残高の差額計算科目
                    new ValidateReferenceCondition(
                        new ValidateCondition(
                            KmkExpansionFlags.仕訳使用可),
                        new ValidateCondition(
                            NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書,
                            new List<NpcKmkAttributeGroupType>()
                            {
                                NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_事業活動直接法,
                                NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_その他共通_期首残高
                            }))
                }
            }
        };

        /// <summary>
        /// ＣＦ調整科目管理（直接・間接）を持つための、ＣＦ調整科目管理（直接・間接）の科目属性マスタへの参照条件。
        /// </summary>
        private static readonly Dictionary<NpcProductType, List<ValidateReferenceCondition>> CfAdjustmentKmkConditionDict = new Dictionary<NpcProductType, List<ValidateReferenceCondition>>()
        {
            {
                // _経理20年度データの参照条件。
                NpcProductType.Koeki20,
                new List<ValidateReferenceCondition>()
                {
                    // その他_法人税等、その他_税効果調整額、一般正味財産期首残高、一般正味財産期首残高調整額と、（事業活動直接法||その他_期首残高）
                    new ValidateReferenceCondition(
                        new ValidateCondition(
                            NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産,
                            new List<NpcKmkAttributeGroupType>()
                            {
                                NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_法人税等,
                                NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_税効果調整額,
                                NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_一般正味財産期首残高,
                                NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_一般正味財産期首残高調整額
                            }),
                        new ValidateCondition(
                            NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書,
                            new List<NpcKmkAttributeGroupType>()
                            {
                                NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_事業活動直接法,
                                NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_その他共通_期首残高
                            }))
                }
            }
        };

        /// <summary>
        /// 基金を持つための、基金の科目属性マスタへの参照条件。
        /// </summary>
        private static readonly Dictionary<NpcProductType, List<ValidateReferenceCondition>> KikinConditionDict = new Dictionary<NpcProductType, List<ValidateReferenceCondition>>()
        {
            {
                // _経理20年度データの参照条件。
                NpcProductType.Koeki20,
                new List<ValidateReferenceCondition>()
                {
                    // 基金受入額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki20_正味財産計算書_基金_基金受入額,
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_基金_基金),
                    // 基金返還額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki20_正味財産計算書_基金_基金返還額,
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_基金_基金),
                }
            }
        };

        /// <summary>
        /// 準基金を持つための、準基金の科目属性マスタへの参照条件。
        /// </summary>
        private static readonly Dictionary<NpcProductType, List<ValidateReferenceCondition>> SubKikinConditionDict = new Dictionary<NpcProductType, List<ValidateReferenceCondition>>()
        {
            {
                // _経理20年度データの参照条件。
                NpcProductType.Koeki20,
                new List<ValidateReferenceCondition>()
                {
                    // 基金返還額
                    new ValidateReferenceCondition(
                        NpcKmkAttributeGroupType.Koeki20_正味財産計算書_基金_基金返還額,
                        NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_一般正味財産_代替基金)
                }
            }
        };

        #endregion

        #region プロパティ

        /// <summary>
        /// 関連科目の種類リストを取得します。
        /// </summary>
        public static ReadOnlyCollection<RelationalKmkType> RelationalKmkTypeList { get; } = Enum.GetValues(typeof(RelationalKmkType)).Cast<RelationalKmkType>().ToList().AsReadOnly();

        /// <summary>
        /// 科目名で関連科目の種類を取得するための、項目名の辞書を取得または設定します。
        /// </summary>
        private static Dictionary<string, RelationalKmkType> s_RelationalKmkTypeDict = null;

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 取引に連携科目を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="target">連携科目を設定したいオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetConnectionKmk(NpcProductType productType, IKmkIsType target)
        {
            // Only the source side of each ConnectionKmkConditionDict entry is tested, so the
            // answer is whether the account can hold a connection account at all, whatever that
            // account turns out to be. The Koeki20 table has eight entries, Koeki62 three and
            // Syafuku23 eight. For example, a Koeki20 account in the 基本財産_減価償却累計額 group matches
            // the source of the second Koeki20 entry. A Koeki62 account in none of the three
            // Koeki62 source groups gets false. Each source condition here is built from one group
            // and carries KmkExpansionFlags.None as its flag, so IsExpansionType is still called
            // with None.
            return CanSetCore(productType, target, ConnectionKmkConditionDict);
        }

        /// <summary>
        /// 取引に連携科目を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="source">科目情報を持つオブジェクト。</param>
        /// <param name="reference">連携科目の科目情報を持つオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetReferenceConnectionKmk(NpcProductType productType, IKmkIsType source, IKmkIsType reference)
        {
            // Source and reference must both pass the same entry, not one entry each. Trace for
            // Koeki20 with a source in その他流動資産_貸倒引当金: the entry with that source needs a reference
            // in その他流動資産 that is in neither the 仮払消費税等 nor the 貸倒引当金 subgroup. So an ordinary
            // その他流動資産 account is accepted, while pointing this account at another 貸倒引当金 account is
            // refused.
            return CanSetReferenceCore(productType, source, reference, ConnectionKmkConditionDict);
        }

        /// <summary>
        /// 取引に連携科目を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="reference">連携科目の科目情報を持つオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetReferenceConnectionKmk(NpcProductType productType, IKmkIsType reference)
        {
            // This overload checks only the reference side, against any entry of the product, so
            // it is looser than the pair check. For Koeki20, a reference in 基本財産 that is outside
            // the 減価償却累計額 and 減損損失累計額 subgroups passes through either 基本財産 entry, whatever the
            // source is. Use the three-argument overload when the source is known.
            return CanSetReferenceCore(productType, reference, ConnectionKmkConditionDict);
        }

        /// <summary>
        /// 取引に消費税管理を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="target">消費税管理を設定したいオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetShomi(NpcProductType productType, IKmkIsType target)
        {
            // ShomiConditionDict has only a Koeki20 key, so every other product type returns
            // false. The source must pass one of three entries: it must be in 基本財産, in 特定資産, or in
            // 正味財産計算書_指定正味財産 but outside its 指定正味財産期首残高 subgroup.
            return CanSetCore(productType, target, ShomiConditionDict);
        }

        /// <summary>
        /// 取引に消費税管理を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="source">科目情報を持つオブジェクト。</param>
        /// <param name="reference">消費税管理の科目情報を持つオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetReferenceShomi(NpcProductType productType, IKmkIsType source, IKmkIsType reference)
        {
            // Trace for a source in 基本財産: the first entry requires the reference to be in one of
            // the three 基本財産への充当額 groups, under 基金, 指定正味財産 or 一般正味財産. A 特定資産への充当額 reference fails
            // that entry. It also fails the second entry, because that entry requires the source
            // to be in 特定資産. Shomi has no reference-only overload.
            return CanSetReferenceCore(productType, source, reference, ShomiConditionDict);
        }

        /// <summary>
        /// 取引に資金収支管理（直接）を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="target">資金収支管理を設定したいオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetShikinKmk(NpcProductType productType, IKmkIsType target)
        {
            // ShikinKmkConditionDict has keys for Koeki20 and Syafuku23, with one entry each. The
            // source condition is built from the 仕訳使用可 flag alone; that constructor sets the
            // allowed group list to just NpcKmkAttributeGroupType.None. So the result also depends
            // on what IsGroupType returns for None.
            return CanSetCore(productType, target, ShikinKmkConditionDict);
        }

        /// <summary>
        /// 取引に資金収支管理（直接）を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="source">科目情報を持つオブジェクト。</param>
        /// <param name="reference">資金収支管理の科目情報を持つオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetReferenceShikinKmk(NpcProductType productType, IKmkIsType source, IKmkIsType reference)
        {
            // The reference must be in 収支計算書 (Koeki20) or 資金収支計算書 (Syafuku23) and must stay out of
            // the 予備費支出 and その他 subgroups of that statement. The source must also pass the
            // flag-based source condition of the same entry.
            return CanSetReferenceCore(productType, source, reference, ShikinKmkConditionDict);
        }

        /// <summary>
        /// 取引に資金収支管理（直接）を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="reference">資金収支管理の科目情報を持つオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetReferenceShikinKmk(NpcProductType productType, IKmkIsType reference)
        {
            // Each product has a single entry here, so this differs from the pair overload only in
            // skipping the source's 仕訳使用可 flag test.
            return CanSetReferenceCore(productType, reference, ShikinKmkConditionDict);
        }

        /// <summary>
        /// 取引にCF管理（直接）を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="target">CF管理を設定したいオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetCfDirectKmk(NpcProductType productType, IKmkIsType target)
        {
            // CfDirectKmkConditionDict holds only Koeki20, so any other product type gives false.
            // Its one source condition needs the 仕訳使用可 flag, in the same way as the Shikin table.
            return CanSetCore(productType, target, CfDirectKmkConditionDict);
        }

        /// <summary>
        /// 取引にCF管理（直接）を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="source">科目情報を持つオブジェクト。</param>
        /// <param name="reference">資金収支管理の科目情報を持つオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetReferenceCfDirectKmk(NpcProductType productType, IKmkIsType source, IKmkIsType reference)
        {
            // The reference must be in キャッシュ_フロー計算書 but in neither 事業活動間接法 nor その他共通_期首残高. The
            // indirect table below uses the same pattern with 事業活動直接法 as the denied group.
            return CanSetReferenceCore(productType, source, reference, CfDirectKmkConditionDict);
        }

        /// <summary>
        /// 取引にCF管理（直接）を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="reference">資金収支管理の科目情報を持つオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetReferenceCfDirectKmk(NpcProductType productType, IKmkIsType reference)
        {
            // The reference is judged alone against the single Koeki20 entry; no other product
            // type has an entry, so it gets false.
            return CanSetReferenceCore(productType, reference, CfDirectKmkConditionDict);
        }

        /// <summary>
        /// 取引にCF管理（間接）を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="target">CF管理を設定したいオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetCfIndirectKmk(NpcProductType productType, IKmkIsType target)
        {
            // CfIndirectKmkConditionDict mirrors the direct table: one Koeki20 entry whose source
            // needs the 仕訳使用可 flag.
            return CanSetCore(productType, target, CfIndirectKmkConditionDict);
        }

        /// <summary>
        /// 取引にCF管理（間接）を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="source">科目情報を持つオブジェクト。</param>
        /// <param name="reference">資金収支管理の科目情報を持つオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetReferenceCfIndirectKmk(NpcProductType productType, IKmkIsType source, IKmkIsType reference)
        {
            // The reference must be in キャッシュ_フロー計算書 and outside 事業活動直接法 and その他共通_期首残高. A 事業活動間接法
            // account is therefore acceptable here but not in the direct table.
            return CanSetReferenceCore(productType, source, reference, CfIndirectKmkConditionDict);
        }

        /// <summary>
        /// 取引にCF管理（間接）を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="reference">資金収支管理の科目情報を持つオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetReferenceCfIndirectKmk(NpcProductType productType, IKmkIsType reference)
        {
            // Only the reference side of the Koeki20 entry is consulted.
            return CanSetReferenceCore(productType, reference, CfIndirectKmkConditionDict);
        }

        /// <summary>
        /// 取引にＣＦ調整科目管理（直接・間接）を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="target">ＣＦ調整科目管理（直接・間接）を設定したいオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetCfAdjustmentKmk(NpcProductType productType, IKmkIsType target)
        {
            // Unlike the Shikin and CF tables, the source condition of
            // CfAdjustmentKmkConditionDict has no flag requirement. It is built with
            // KmkExpansionFlags.None and needs membership in 正味財産計算書_一般正味財産 outside four その他
            // subgroups (法人税等, 税効果調整額, 一般正味財産期首残高, 一般正味財産期首残高調整額). Only Koeki20 has an entry.
            return CanSetCore(productType, target, CfAdjustmentKmkConditionDict);
        }

        /// <summary>
        /// 取引にＣＦ調整科目管理（直接・間接）を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="source">ＣＦ調整科目管理（直接・間接）を設定したい科目情報を持つオブジェクト。</param>
        /// <param name="reference">資金収支管理の科目情報を持つオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetReferenceCfAdjustmentKmk(NpcProductType productType, IKmkIsType source, IKmkIsType reference)
        {
            // The reference rule is the same as the CF indirect table's: キャッシュ_フロー計算書, excluding
            // 事業活動直接法 and その他共通_期首残高. The source must also pass the 一般正味財産 rule of the same entry.
            return CanSetReferenceCore(productType, source, reference, CfAdjustmentKmkConditionDict);
        }

        /// <summary>
        /// 取引にＣＦ調整科目管理（直接・間接）を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="reference">資金収支管理の科目情報を持つオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetReferenceCfAdjustmentKmk(NpcProductType productType, IKmkIsType reference)
        {
            // Only the reference side of the single Koeki20 entry is checked.
            return CanSetReferenceCore(productType, reference, CfAdjustmentKmkConditionDict);
        }

        /// <summary>
        /// グループ管理で設定可能かの判定。
        /// </summary>
        /// <param name="target">判定する科目情報を持つオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetKmkGroup(IKmkIsType target)
        {
            // No condition table and no product type are involved: the expansion flag 見出し登録可 alone
            // decides the result.
            return target.IsExpansionType(KmkExpansionFlags.見出し登録可);
        }

        /// <summary>
        /// 科目情報に基金を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="target">基金を設定したいオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetKikin(NpcProductType productType, IKmkIsType target)
        {
            // KikinConditionDict has only a Koeki20 key, with two entries whose sources are 基金受入額
            // and 基金返還額 in 正味財産計算書_基金.
            return CanSetCore(productType, target, KikinConditionDict);
        }

        /// <summary>
        /// 科目情報に基金を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="source">科目情報を持つオブジェクト。</param>
        /// <param name="reference">基金の科目情報を持つオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetReferenceKikin(NpcProductType productType, IKmkIsType source, IKmkIsType reference)
        {
            // Both Kikin entries require the reference to be in 貸借対照表_正味財産_基金_基金, with no deny
            // list. So a pair passes when the source is either of the two source groups and the
            // reference is in that group. Kikin has no reference-only overload.
            return CanSetReferenceCore(productType, source, reference, KikinConditionDict);
        }

        /// <summary>
        /// 科目情報に準基金を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="target">判定する科目情報を持つオブジェクト</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetSubKikin(NpcProductType productType, IKmkIsType target)
        {
            // The single SubKikin entry has the same source group as the second Kikin entry,
            // 基金返還額. An account in that group therefore passes both CanSetKikin and
            // CanSetSubKikin, while a 基金受入額 account passes only CanSetKikin.
            return CanSetCore(productType, target, SubKikinConditionDict);
        }

        /// <summary>
        /// 科目情報に準基金を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="source">科目情報を持つオブジェクト。</param>
        /// <param name="reference">準基金の科目情報を持つオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetReferenceSubKikin(NpcProductType productType, IKmkIsType source, IKmkIsType reference)
        {
            // The reference must be in 一般正味財産_代替基金, so the same 基金返還額 source is paired with a
            // different reference group than in the Kikin table.
            return CanSetReferenceCore(productType, source, reference, SubKikinConditionDict);
        }

        /// <summary>
        /// 取引に科目種類を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="target">科目種類を設定したいオブジェクト。</param>
        /// <param name="relationalKmkType">基金を設定したいオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSet(NpcProductType productType, IKmkIsType target, RelationalKmkType relationalKmkType)
        {
            // Maps the enum to the matching source-only check. The Dr and Cr variants share one
            // table because the conditions draw no line between debit and credit.
            switch (relationalKmkType)
            {
                // DrShikinKmk and CrShikinKmk both use ShikinKmkConditionDict, so they always give
                // the same answer for the same target.
                case RelationalKmkType.DrShikinKmk:
                case RelationalKmkType.CrShikinKmk:
                    return CanSetShikinKmk(productType, target);
                // Both sides use CfDirectKmkConditionDict.
                case RelationalKmkType.DrCfDirectKmk:
                case RelationalKmkType.CrCfDirectKmk:
                    return CanSetCfDirectKmk(productType, target);
                // Both sides use CfIndirectKmkConditionDict.
                case RelationalKmkType.DrCfIndirectKmk:
                case RelationalKmkType.CrCfIndirectKmk:
                    return CanSetCfIndirectKmk(productType, target);
                // CfAdjustmentKmk has a single member with no Dr/Cr split, which matches the
                // single set of CfAdjustment ID fields in GetKmkIdInfo.
                case RelationalKmkType.CfAdjustmentKmk:
                    return CanSetCfAdjustmentKmk(productType, target);
                case RelationalKmkType.ConnectionKmk:
                    return CanSetConnectionKmk(productType, target);
                case RelationalKmkType.Shomi:
                    return CanSetShomi(productType, target);
                case RelationalKmkType.Kikin:
                    return CanSetKikin(productType, target);
                case RelationalKmkType.SubKikin:
                    return CanSetSubKikin(productType, target);
            }

            // Reached for any value without a case label above, for example an integer cast to
            // RelationalKmkType outside the listed members. The switch has no default, so control
            // falls out of it to this throw.
            throw new TormetoArgumentException("不正な関連科目の種類です。");
        }

        /// <summary>
        /// 取引に科目種類を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="source">科目種類を設定したいオブジェクト。</param>
        /// <param name="reference">科目種類の科目情報を持つオブジェクト。</param>
        /// <param name="relationalKmkType">基金を設定したいオブジェクト。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        public static bool CanSetReference(NpcProductType productType, IKmkIsType source, IKmkIsType reference, RelationalKmkType relationalKmkType)
        {
            // Always calls the three-argument overloads, so the source and the reference must
            // satisfy the same entry. The reference-only overloads are never used through this
            // dispatch.
            switch (relationalKmkType)
            {
                // Dr and Cr again share ShikinKmkConditionDict, mirroring CanSet.
                case RelationalKmkType.DrShikinKmk:
                case RelationalKmkType.CrShikinKmk:
                    return CanSetReferenceShikinKmk(productType, source, reference);
                case RelationalKmkType.DrCfDirectKmk:
                case RelationalKmkType.CrCfDirectKmk:
                    return CanSetReferenceCfDirectKmk(productType, source, reference);
                case RelationalKmkType.DrCfIndirectKmk:
                case RelationalKmkType.CrCfIndirectKmk:
                    return CanSetReferenceCfIndirectKmk(productType, source, reference);
                // CfAdjustmentKmk pairs the 一般正味財産 source rule with the キャッシュ_フロー計算書 reference
                // rule of its single entry.
                case RelationalKmkType.CfAdjustmentKmk:
                    return CanSetReferenceCfAdjustmentKmk(productType, source, reference);
                case RelationalKmkType.ConnectionKmk:
                    return CanSetReferenceConnectionKmk(productType, source, reference);
                case RelationalKmkType.Shomi:
                    return CanSetReferenceShomi(productType, source, reference);
                case RelationalKmkType.Kikin:
                    return CanSetReferenceKikin(productType, source, reference);
                case RelationalKmkType.SubKikin:
                    return CanSetReferenceSubKikin(productType, source, reference);
            }

            // Same guard as in CanSet: any enum value without a case above ends here.
            throw new TormetoArgumentException("不正な関連科目の種類です。");
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 取引に連携科目を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="target">連携科目を持つオブジェクト</param>
        /// <param name="conditionDict">各製品の条件の辞書。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        private static bool CanSetCore(NpcProductType productType, IKmkIsType target, Dictionary<NpcProductType, List<ValidateReferenceCondition>> conditionDict)
        {
            // 参照条件がない場合は設定不可能。
            if (!conditionDict.TryGetValue(productType, out var list))
            {
                // A product type with no key yields false instead of an exception; for example,
                // CanSetKikin with Koeki62 or Syafuku23 returns false. Any then returns true as
                // soon as one entry's source condition accepts the target, and later entries are
                // not evaluated.
                return false;
            }

            // 科目情報を持つオブジェクトが条件にあてはまれば有効。
            return list.Any(condition => condition.ValidateSource(target));
        }

        /// <summary>
        /// 取引に連携科目を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="source">科目情報を持つオブジェクト。</param>
        /// <param name="reference">連携科目の科目情報を持つオブジェクト。</param>
        /// <param name="conditionDict">各製品の条件の辞書。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        private static bool CanSetReferenceCore(NpcProductType productType, IKmkIsType source, IKmkIsType reference, Dictionary<NpcProductType, List<ValidateReferenceCondition>> conditionDict)
        {
            // 参照条件がない場合は設定不可能。
            if (!conditionDict.TryGetValue(productType, out var list))
            {
                // The lambda calls Validate on each entry, so a source accepted by entry A and a
                // reference accepted only by entry B still give false.
                return false;
            }

            // 科目情報を持つオブジェクトと連携科目がリストの条件を満たせば、有効。
            return list.Any(condition => condition.Validate(source, reference));
        }

        /// <summary>
        /// 取引に連携科目を設定可能かの判定。
        /// </summary>
        /// <param name="productType">製品区分。</param>
        /// <param name="reference">連携科目の科目情報を持つオブジェクト。</param>
        /// <param name="conditionDict">各製品の条件の辞書。</param>
        /// <returns>設定可能（true）、設定不可能（false）。</returns>
        private static bool CanSetReferenceCore(NpcProductType productType, IKmkIsType reference, Dictionary<NpcProductType, List<ValidateReferenceCondition>> conditionDict)
        {
            // 参照条件がない場合は設定不可能。
            if (!conditionDict.TryGetValue(productType, out var list))
            {
                // Only ValidateReference runs, so the source conditions of the entries play no
                // part in this result.
                return false;
            }

            // 連携科目がリストの条件を満たせば、有効。
            return list.Any(condition => condition.ValidateReference(reference));
        }

        /// <summary>
        /// 科目名で関連科目の種類を取得します。
        /// </summary>
        /// <param name="itemName">取得する科目名。</param>
        /// <returns>関連科目の種類。取得できなければnullを返します。</returns>
        public static RelationalKmkType? GetRelationalKmkType(string itemName)
        {
            // The item-name cache is built on the first call and reused afterwards.
            // RelationalKmkTypeList is already complete by then, because it is filled when the
            // type is initialized.
            if (s_RelationalKmkTypeDict == null)
            {
                // Keys are the display texts TermTool.GetEnumFieldText returns. If two members
                // produced the same text, ToDictionary would throw ArgumentException before the
                // assignment, leaving the cache null so the next call would try again.
                s_RelationalKmkTypeDict = RelationalKmkTypeList.ToDictionary(target => TermTool.GetEnumFieldText(target));
            }

            // The lookup uses the default string comparer, so the text must match exactly,
            // including case. A null itemName makes TryGetValue throw ArgumentNullException.
            if (!s_RelationalKmkTypeDict.TryGetValue(itemName, out var result))
            {
                // Unknown text is reported as null rather than as an exception, so callers must
                // check HasValue.
                return null;
            }

            // Converts implicitly to the nullable return type. Text written by GetKmkDataInfo into
            // ItemName maps back to the same enum value here.
            return result;
        }

        /// <summary>
        /// 科目属性の結果検索用情報を取得します。
        /// </summary>
        /// <param name="target">取得対象。</param>
        /// <param name="relationalKmkType">関連科目の種類。</param>
        /// <returns>科目属性の結果検索用情報を返します。</returns>
        public static KmkDataInfo GetKmkDataInfo(IRelationalKmkId target, RelationalKmkType relationalKmkType)
        {
            // Builds a KmkDataInfo holding exactly one KmkIdInfo, which is the shape
            // SetKmkDataInfo expects when it reads element 0. ItemName uses the same
            // GetEnumFieldText text that GetRelationalKmkType uses as its key. A null target
            // throws from GetKmkIdInfo before the object is returned.
            return new KmkDataInfo()
            {
                ItemName = TermTool.GetEnumFieldText(relationalKmkType),
                KmkIdList = new List<KmkIdInfo>()
                {
                    GetKmkIdInfo(target, relationalKmkType)
                }
            };
        }

        /// <summary>
        /// ID情報から、ID情報を取得します。
        /// </summary>
        /// <param name="target">取得対象。</param>
        /// <param name="relationalKmkType">関連科目の種類。</param>
        /// <returns>ID情報を返します。</returns>
        public static KmkIdInfo GetKmkIdInfo(IRelationalKmkId target, RelationalKmkType relationalKmkType)
        {
            // The null check comes before the switch, so a null target is reported as
            // ArgumentNullException even when the type value is also invalid.
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            switch (relationalKmkType)
            {
                // ConnectionKmk carries a Kmk and a Hojo ID but no Sho ID, so ShoId keeps whatever
                // KmkIdInfo sets it to by default.
                case RelationalKmkType.ConnectionKmk:
                    return new KmkIdInfo()
                    {
                        KmkId = target.ConnectionKmkId,
                        HojoId = target.ConnectionHojoId
                    };
                // Shomi, Kikin and SubKikin each carry only a KmkId; HojoId and ShoId are left at
                // KmkIdInfo's defaults.
                case RelationalKmkType.Shomi:
                    return new KmkIdInfo()
                    {
                        KmkId = target.ShomiId
                    };
                case RelationalKmkType.Kikin:
                    return new KmkIdInfo()
                    {
                        KmkId = target.KikinId
                    };
                case RelationalKmkType.SubKikin:
                    return new KmkIdInfo()
                    {
                        KmkId = target.SubKikinId
                    };
                // The Shikin and CF types have three levels; their Cyu fields are copied into
                // HojoId, and SetKmkIdInfo writes HojoId back into the same Cyu fields.
                case RelationalKmkType.DrShikinKmk:
                    return new KmkIdInfo()
                    {
                        KmkId = target.DrShikinKmkId,
                        HojoId = target.DrShikinCyuId,
                        ShoId = target.DrShikinShoId
                    };
                // Credit-side counterpart of the case above, reading the Cr fields.
                case RelationalKmkType.CrShikinKmk:
                    return new KmkIdInfo()
                    {
                        KmkId = target.CrShikinKmkId,
                        HojoId = target.CrShikinCyuId,
                        ShoId = target.CrShikinShoId
                    };
                // Debit-side CF direct IDs, with the same three-field layout as the Shikin cases.
                case RelationalKmkType.DrCfDirectKmk:
                    return new KmkIdInfo()
                    {
                        KmkId = target.DrCfDirectKmkId,
                        HojoId = target.DrCfDirectCyuId,
                        ShoId = target.DrCfDirectShoId
                    };
                // Credit-side CF direct IDs.
                case RelationalKmkType.CrCfDirectKmk:
                    return new KmkIdInfo()
                    {
                        KmkId = target.CrCfDirectKmkId,
                        HojoId = target.CrCfDirectCyuId,
                        ShoId = target.CrCfDirectShoId
                    };
                // Debit-side CF indirect IDs.
                case RelationalKmkType.DrCfIndirectKmk:
                    return new KmkIdInfo()
                    {
                        KmkId = target.DrCfIndirectKmkId,
                        HojoId = target.DrCfIndirectCyuId,
                        ShoId = target.DrCfIndirectShoId
                    };
                // Credit-side CF indirect IDs.
                case RelationalKmkType.CrCfIndirectKmk:
                    return new KmkIdInfo()
                    {
                        KmkId = target.CrCfIndirectKmkId,
                        HojoId = target.CrCfIndirectCyuId,
                        ShoId = target.CrCfIndirectShoId
                    };
                // The single CfAdjustment field set serves both sides, matching the lone
                // CfAdjustmentKmk enum member.
                case RelationalKmkType.CfAdjustmentKmk:
                    return new KmkIdInfo()
                    {
                        KmkId = target.CfAdjustmentKmkId,
                        HojoId = target.CfAdjustmentCyuId,
                        ShoId = target.CfAdjustmentShoId
                    };
                // Any value without a case above throws, the same rule as CanSet and
                // CanSetReference.
                default:
                    throw new TormetoArgumentException("関連科目の種類が不正です。");
            }
        }

        /// <summary>
        /// 科目属性の結果検索用情報へ科目情報を設定します。
        /// </summary>
        /// <param name="target">設定対象。</param>
        /// <param name="relationalKmkType">関連科目の種類。</param>
        /// <param name="kmkDataInfo">科目属性の結果検索用情報。</param>
        public static void SetKmkDataInfo(IRelationalKmkId target, RelationalKmkType relationalKmkType, KmkDataInfo kmkDataInfo)
        {
            // kmkDataInfo is checked first, so a null target with a valid kmkDataInfo is reported
            // later by SetKmkIdInfo.
            if (kmkDataInfo == null)
            {
                throw new ArgumentNullException(nameof(kmkDataInfo));
            }

            // An empty list is refused before indexing, so the caller gets a
            // TormetoArgumentException instead of ArgumentOutOfRangeException.
            if (kmkDataInfo.KmkIdList.Count == 0)
            {
                throw new TormetoArgumentException("科目情報のID情報が空です。");
            }

            // Only the first KmkIdInfo is applied and any further entries are ignored; a list from
            // GetKmkDataInfo always holds exactly one.
            SetKmkIdInfo(target, relationalKmkType, kmkDataInfo.KmkIdList[0]);
        }

        /// <summary>
        /// ID情報へ科目IDを設定します。
        /// </summary>
        /// <param name="target">設定対象。</param>
        /// <param name="relationalKmkType">関連科目の種類。</param>
        /// <param name="kmkIdInfo">ID情報。</param>
        public static void SetKmkIdInfo(IRelationalKmkId target, RelationalKmkType relationalKmkType, KmkIdInfo kmkIdInfo)
        {
            // target is checked before kmkIdInfo, so when both are null the exception names
            // target.
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            if (kmkIdInfo == null)
            {
                throw new ArgumentNullException(nameof(kmkIdInfo));
            }

            // Only the fields of the chosen type are written; ID fields that belong to other
            // related-account types on target stay as they were.
            switch (relationalKmkType)
            {
                // ShoId in kmkIdInfo is ignored here because the connection account has no Sho
                // field.
                case RelationalKmkType.ConnectionKmk:
                    target.ConnectionKmkId = kmkIdInfo.KmkId;
                    target.ConnectionHojoId = kmkIdInfo.HojoId;
                    return;
                // Only KmkId is taken; HojoId and ShoId in kmkIdInfo are dropped. A GetKmkIdInfo
                // followed by SetKmkIdInfo with the same type therefore restores exactly the
                // fields that were read.
                case RelationalKmkType.Shomi:
                    target.ShomiId = kmkIdInfo.KmkId;
                    return;
                // Kikin keeps a single ID, like Shomi.
                case RelationalKmkType.Kikin:
                    target.KikinId = kmkIdInfo.KmkId;
                    return;
                // SubKikin keeps a single ID, separate from KikinId.
                case RelationalKmkType.SubKikin:
                    target.SubKikinId = kmkIdInfo.KmkId;
                    return;
                // HojoId goes into the Cyu field, the reverse of the mapping in GetKmkIdInfo.
                case RelationalKmkType.DrShikinKmk:
                    target.DrShikinKmkId = kmkIdInfo.KmkId;
                    target.DrShikinCyuId = kmkIdInfo.HojoId;
                    target.DrShikinShoId = kmkIdInfo.ShoId;
                    return;
                // Credit-side Shikin fields, written the same way as the debit side.
                case RelationalKmkType.CrShikinKmk:
                    target.CrShikinKmkId = kmkIdInfo.KmkId;
                    target.CrShikinCyuId = kmkIdInfo.HojoId;
                    target.CrShikinShoId = kmkIdInfo.ShoId;
                    return;
                // Debit-side CF direct fields.
                case RelationalKmkType.DrCfDirectKmk:
                    target.DrCfDirectKmkId = kmkIdInfo.KmkId;
                    target.DrCfDirectCyuId = kmkIdInfo.HojoId;
                    target.DrCfDirectShoId = kmkIdInfo.ShoId;
                    return;
                // Credit-side CF direct fields.
                case RelationalKmkType.CrCfDirectKmk:
                    target.CrCfDirectKmkId = kmkIdInfo.KmkId;
                    target.CrCfDirectCyuId = kmkIdInfo.HojoId;
                    target.CrCfDirectShoId = kmkIdInfo.ShoId;
                    return;
                // Debit-side CF indirect fields.
                case RelationalKmkType.DrCfIndirectKmk:
                    target.DrCfIndirectKmkId = kmkIdInfo.KmkId;
                    target.DrCfIndirectCyuId = kmkIdInfo.HojoId;
                    target.DrCfIndirectShoId = kmkIdInfo.ShoId;
                    return;
                // Credit-side CF indirect fields.
                case RelationalKmkType.CrCfIndirectKmk:
                    target.CrCfIndirectKmkId = kmkIdInfo.KmkId;
                    target.CrCfIndirectCyuId = kmkIdInfo.HojoId;
                    target.CrCfIndirectShoId = kmkIdInfo.ShoId;
                    return;
                // The CfAdjustment fields are shared by both sides.
                case RelationalKmkType.CfAdjustmentKmk:
                    target.CfAdjustmentKmkId = kmkIdInfo.KmkId;
                    target.CfAdjustmentCyuId = kmkIdInfo.HojoId;
                    target.CfAdjustmentShoId = kmkIdInfo.ShoId;
                    return;
                // Unknown type values throw without touching target, because no field is written
                // before the switch picks a case.
                default:
                    throw new TormetoArgumentException("関連科目の種類が不正です。");
            }
        }

        #endregion

        #region 内部クラス

        /// <summary>
        /// 科目属性に対しての条件を管理します。
        /// </summary>
        private class ValidateCondition
        {
            /// <summary>
            /// 科目拡張区分を取得します。
            /// </summary>
            private readonly KmkExpansionFlags m_KmkExpansionFlag;

            /// <summary>
            /// 科目属性の許可リストを取得します。
            /// </summary>
            private readonly ReadOnlyCollection<NpcKmkAttributeGroupType> m_AllowList;

            /// <summary>
            /// 科目属性の拒否リストを取得します。
            /// </summary>
            private readonly ReadOnlyCollection<NpcKmkAttributeGroupType> m_DenyList;

            /// <summary>
            /// ValidateConditionのイニシャライザー。
            /// </summary>
            /// <param name="kmkExpansionFlag">科目拡張区分。</param>
            /// <param name="allowList">科目属性の許可リスト。</param>
            /// <param name="denyList">科目属性の拒否リスト。</param>
            public ValidateCondition(KmkExpansionFlags kmkExpansionFlag, List<NpcKmkAttributeGroupType> allowList, List<NpcKmkAttributeGroupType> denyList)
            {
                // Every other constructor chains here. The flag-only overload supplies an allowed
                // list of just NpcKmkAttributeGroupType.None, and the group-only overloads supply
                // KmkExpansionFlags.None, so Validate still calls IsExpansionType and IsGroupType
                // with those values. Validate needs all three parts: the flag test, Any over the
                // allowed list, and All-not over the denied list. An empty allowed list would make
                // Any false and the condition would always fail; an empty denied list makes All
                // true, so it never blocks.
                m_KmkExpansionFlag = kmkExpansionFlag;
                // AsReadOnly wraps the given list without copying it. Every list passed in is
                // created inline in the table initializers, so nothing else holds a reference that
                // could change it.
                m_AllowList = allowList.AsReadOnly();
                // The denied list is wrapped the same way. Several overloads pass a fresh empty
                // list here, which means no group is excluded.
                m_DenyList = denyList.AsReadOnly();
            }

            /// <summary>
            /// ValidateConditionのイニシャライザー。科目属性の条件無し。
            /// </summary>
            /// <param name="kmkExpansionFlag">科目拡張区分。</param>
            public ValidateCondition(KmkExpansionFlags kmkExpansionFlag) : this(kmkExpansionFlag, new List<NpcKmkAttributeGroupType> { NpcKmkAttributeGroupType.None }, new List<NpcKmkAttributeGroupType>())
            {
            }

            /// <summary>
            /// ValidateConditionのイニシャライザー。科目拡張区分の条件無し。
            /// </summary>
            /// <param name="allowList">科目属性の許可リスト。</param>
            /// <param name="denyList">科目属性の拒否リスト。</param>
            public ValidateCondition(List<NpcKmkAttributeGroupType> allowList, List<NpcKmkAttributeGroupType> denyList) : this(KmkExpansionFlags.None, allowList, denyList)
            {
            }

            /// <summary>
            /// ValidateConditionのイニシャライザー。科目拡張区分の条件無し。
            /// </summary>
            /// <param name="allow">科目属性の許可。</param>
            /// <param name="denyList">科目属性の拒否リスト。</param>
            public ValidateCondition(NpcKmkAttributeGroupType allow, List<NpcKmkAttributeGroupType> denyList) : this (new List<NpcKmkAttributeGroupType> { allow }, denyList)
            {
            }

            /// <summary>
            /// ValidateConditionのイニシャライザー。科目拡張区分と科目属性の拒否リストの条件無し。
            /// </summary>
            /// <param name="allowList">科目属性の許可リスト。</param>
            public ValidateCondition(List<NpcKmkAttributeGroupType> allowList) : this(allowList, new List<NpcKmkAttributeGroupType>())
            {
            }

            /// <summary>
            /// ValidateConditionのイニシャライザー。科目拡張区分と科目属性のリストの条件無し。
            /// </summary>
            /// <param name="allow">科目属性の許可。</param>
            /// <param name="deny">科目属性の拒否。</param>
            public ValidateCondition(NpcKmkAttributeGroupType allow, NpcKmkAttributeGroupType deny): this (new List<NpcKmkAttributeGroupType> { allow }, new List<NpcKmkAttributeGroupType> { deny })
            {
            }

            /// <summary>
            /// ValidateConditionのイニシャライザー。科目拡張区分と科目属性の拒否リストの条件無し。
            /// </summary>
            /// <param name="allow">科目属性の許可。</param>
            public ValidateCondition(NpcKmkAttributeGroupType allow) : this(new List<NpcKmkAttributeGroupType> { allow }, new List<NpcKmkAttributeGroupType>())
            {
            }

            /// <summary>
            /// 条件の判定。
            /// </summary>
            /// <param name="target">判定する科目情報を持つオブジェクト。</param>
            /// <returns>条件を満たせば、true。条件を満たさなければ、false。</returns>
            public bool Validate(IKmkIsType target)
            {
                // 科目拡張区分の条件を満たしていることと、科目属性の許可リストのいずれかに所属する、
                // かつ、科目属性の拒否リストに全て所属していなければ有効。
                return target.IsExpansionType(m_KmkExpansionFlag) 
                    && m_AllowList.Any(groupType => target.IsGroupType(groupType))
                    && m_DenyList.All(groupType => !target.IsGroupType(groupType));
            }
        }

        /// <summary>
        /// 参照条件を管理します。
        /// </summary>
        private class ValidateReferenceCondition
        {
            /// <summary>
            /// 科目に対しての条件を取得します。
            /// </summary>
            private readonly ValidateCondition m_SourceCondition;

            /// <summary>
            /// 連携科目に対しての条件を取得します。
            /// </summary>
            private readonly ValidateCondition m_ReferenceCondition;

            /// <summary>
            /// ValidateReferenceConditionのイニシャライザー。
            /// </summary>
            /// <param name="sourceCondition">科目に対しての条件。</param>
            /// <param name="referenceCondition">連携科目に対しての条件。</param>
            public ValidateReferenceCondition(ValidateCondition sourceCondition, ValidateCondition referenceCondition)
            {
                // The source condition is used by ValidateSource and by the first half of
                // Validate.
                m_SourceCondition = sourceCondition;
                // The reference condition is used by ValidateReference and by the second half of
                // Validate.
                m_ReferenceCondition = referenceCondition;
            }

            /// <summary>
            /// ValidateReferenceConditionのイニシャライザー。科目に対しての権限、連携科目に科目属性リストの条件無し。
            /// </summary>
            /// <param name="sourceAllow">科目属性の許可条件。</param>
            /// <param name="referenceAllowList">連携科目が持つ科目属性の許可リスト。</param>
            /// <param name="referenceDenyList">連携科目が持たない科目属性の拒否リスト。</param>
            public ValidateReferenceCondition(NpcKmkAttributeGroupType sourceAllow, List<NpcKmkAttributeGroupType> referenceAllowList, List<NpcKmkAttributeGroupType> referenceDenyList) : this(new ValidateCondition(sourceAllow), new ValidateCondition(referenceAllowList, referenceDenyList))
            {
            }

            /// <summary>
            /// ValidateReferenceConditionのイニシャライザー。科目に対しての権限、連携科目に科目属性リストの条件無し。
            /// </summary>
            /// <param name="sourceAllow">科目属性の許可条件。</param>
            /// <param name="referenceAllow">連携科目が持つ科目属性の許可。</param>
            /// <param name="referenceDenyList">連携科目が持たない科目属性の拒否リスト。</param>
            public ValidateReferenceCondition(NpcKmkAttributeGroupType sourceAllow, NpcKmkAttributeGroupType referenceAllow, List<NpcKmkAttributeGroupType> referenceDenyList) : this(new ValidateCondition(sourceAllow), new ValidateCondition(referenceAllow, referenceDenyList))
            {
            }

            /// <summary>
            /// ValidateReferenceConditionのイニシャライザー。科目に対しての権限、連携科目にの条件無し。
            /// </summary>
            /// <param name="sourceAllow">科目属性の許可条件。</param>
            /// <param name="referenceAllowList">連携科目が持つ科目属性の許可リスト。</param>
            public ValidateReferenceCondition(NpcKmkAttributeGroupType sourceAllow, List<NpcKmkAttributeGroupType> referenceAllowList) : this(new ValidateCondition(sourceAllow), new ValidateCondition(referenceAllowList))
            {
            }

            /// <summary>
            /// ValidateReferenceConditionのイニシャライザー。科目に対しての権限、連携科目にの条件無し。
            /// </summary>
            /// <param name="sourceAllow">科目属性の許可条件。</param>
            /// <param name="referenceAllow">連携科目が持つ科目属性の許可条件。</param>
            public ValidateReferenceCondition(NpcKmkAttributeGroupType sourceAllow, NpcKmkAttributeGroupType referenceAllow) : this(new ValidateCondition(sourceAllow), new ValidateCondition(referenceAllow))
            {
            }

            /// <summary>
            /// ソース科目を持が条件を満たしているか。
            /// </summary>
            /// <param name="source">ソース科目を持つオブジェクト。</param>
            /// <returns>条件を満たしていれば、true。無ければ、false。</returns>
            public bool ValidateSource(IKmkIsType source)
            {
                // Called from CanSetCore; the reference condition is not consulted, so an account
                // passes if any entry could accept it as a source.
                return m_SourceCondition.Validate(source);
            }

            /// <summary>
            /// 連携科目が条件を満たしているか。
            /// </summary>
            /// <param name="reference">連携科目を持つオブジェクト。</param>
            /// <returns>条件を満たしていれば、true。無ければ、false。</returns>
            public bool ValidateReference(IKmkIsType reference)
            {
                // Called from the two-argument CanSetReferenceCore; the source condition is not
                // consulted.
                return m_ReferenceCondition.Validate(reference);
            }

            /// <summary>
            /// オブジェクトが参照条件を満たしているかの判定。
            /// </summary>
            /// <param name="source">ソース科目を持つオブジェクト。</param>
            /// <param name="reference">連携科目を持つオブジェクト。</param>
            /// <returns>条件を満たしていれば、true。無ければ、false。</returns>
            public bool Validate(IKmkIsType source, IKmkIsType reference)
            {
                // The && stops early, so the reference is not examined when the source fails.
                // Trace for Syafuku23 with a source in その他固定資産３_貸倒引当金: the source passes the
                // seventh connection entry. The reference must then be in その他固定資産２ or その他固定資産３ and
                // outside both the その他固定資産３_貸倒引当金 and その他固定資産３_徴収不能引当金 subgroups.
                return m_SourceCondition.Validate(source) && m_ReferenceCondition.Validate(reference);
            }
        }

        #endregion
    }
}
