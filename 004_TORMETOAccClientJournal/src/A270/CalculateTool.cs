/*
 * Turns a list of A270DisplayEntity rows into merged BEInputSlipData entries for 資金振替仕訳. For each
 * row it finds the related settings (a BEHojo or BEKmk) and builds one-sided entries for the
 * Shikin and CF direct, indirect and adjustment targets. For a nonzero tax amount it also builds
 * entries from the tax BEKmk chosen by GetTaxKmkId. A shared local delegate merges entries that
 * have the same six IDs by adding their amounts, and it sends entries that touch a locked BEKmk to
 * a separate dictionary. That dictionary only sets IsKmkLocked, and AdjustMoney then clamps the
 * merged totals. IsKmkLocked and IsAdjustMoney are only ever set to true here, so after one call
 * that sets them they stay true on this instance.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A270
{
    internal class CalculateTool
    {
        /// <summary>
        /// Keyed by BEKmk.Id. Not readonly, because RetrieveZeiAndShokuchi can add entries to it.
        /// </summary>
        private Dictionary<int, BEKmk> m_KmkDictionary;
        private readonly Dictionary<int, BEHojo> m_HojoDictionary;
        private readonly Dictionary<int, BETaxClass> m_TaxClassDictionary;

        private readonly CfPaperType m_CfPaperType;
        private readonly NpcProductType m_ProductType;

        /// <summary>
        /// These two fields are filled the first time GetTaxKmkId needs them, with the first BEKmk
        /// whose SpecialMode is TaxPaid and the first whose SpecialMode is TaxReceived.
        /// </summary>
        private BEKmk m_KaribaraiZei;
        private BEKmk m_KariukeZei;

        public CalculateTool(
            List<BEKmk> kmkList,
            List<BEHojo> hojoList,
            List<BETaxClass> taxClassList,
            CfPaperType cfPaperType,
            NpcProductType productType)
        {
            // ToDictionary throws ArgumentException if two items share an Id, so each input list
            // must have unique Ids.
            m_KmkDictionary = kmkList.ToDictionary(beKmk => beKmk.Id);
            m_HojoDictionary = hojoList.ToDictionary(beHojo => beHojo.Id);
            m_TaxClassDictionary = taxClassList.ToDictionary(beTaxClass => beTaxClass.Id);

            m_CfPaperType = cfPaperType;
            m_ProductType = productType;
        }

        /// <summary>
        /// 不可科目が使用されている場合true
        /// </summary>
        public bool IsKmkLocked { get; private set; }

        /// <summary>
        /// 金額調整の必要が生じた場合true
        /// </summary>
        public bool IsAdjustMoney { get; private set; }

        /// <summary>
        /// 表示エンティティから資金振替仕訳BEリストを生成する。
        /// </summary>
        /// <param name="displayEntityList"></param>
        /// <param name="taxCalcMode"></param>
        /// <returns></returns>
        public List<BEInputSlipData> CreateShikinReplace(
            List<A270DisplayEntity> displayEntityList,
            TaxCalcMode taxCalcMode)
        {
            // 返却対象データ
            Dictionary<BEInputSlipData, BEInputSlipData> inputSlipDataDict = new Dictionary<BEInputSlipData, BEInputSlipData>(new InputSlipDataKmkEqualityComparer());

            // ロック対象データ
            Dictionary<BEInputSlipData, BEInputSlipData> kmkLockInputSlipDataDict = new Dictionary<BEInputSlipData, BEInputSlipData>(new InputSlipDataKmkEqualityComparer());

            // 入力対象科目情報を登録する処理を定義
            System.Action<BEInputSlipData> addInputSlipData = target =>
            {
                // 入力不可の科目が選択されている場合はロック対象
                BEKmk kmk;
                // && binds tighter than ||, so the entry counts as locked when its Dr BEKmk exists
                // and is locked, or its Cr BEKmk exists and is locked. For a one-sided entry the
                // unset side's ID is only found if a BEKmk with that ID is in the dictionary.
                var dictionary = m_KmkDictionary.TryGetValue(target.DrKmkId, out kmk) &&
                                    kmk.KmkLockType != MasterLockType.None ||
                                    m_KmkDictionary.TryGetValue(target.CrKmkId, out kmk) &&
                                    kmk.KmkLockType != MasterLockType.None
                                    ? kmkLockInputSlipDataDict
                                    : inputSlipDataDict;

                BEInputSlipData beData;
                // The comparer matches only the six Dr and Cr IDs. A second entry with the same
                // IDs is added into the stored one and then dropped. For example, two rows that
                // both map to DrKmkId 10 with DrMoney 1000 and 500 leave one entry with DrMoney
                // 1500.
                if (dictionary.TryGetValue(target, out beData))
                {
                    beData.DrMoney += target.DrMoney;
                    beData.DrTaxMoney += target.DrTaxMoney;
                    beData.CrMoney += target.CrMoney;
                    beData.CrTaxMoney += target.CrTaxMoney;
                }
                else
                {
                    // The object is both the key and the value. Adding amounts to it later does
                    // not change its hash, because amounts are not part of the comparer.
                    dictionary.Add(target, target);
                }
            };

            // 借方貸方の科目一覧を一旦元データから生成
            displayEntityList.ForEach(displayEntity =>
            {
                // 科目情報取得
                BEKmk beKmk;
                // beKmk stays null when KmkId is unknown. The Shikin and CF blocks then do nothing
                // for this row, but the tax section below still runs.
                m_KmkDictionary.TryGetValue(displayEntity.KmkId, out beKmk);

                // 入力対象科目取得
                var relationalKmkId = GetRelationalKmkId(
                    displayEntity.KmkId, displayEntity.HojoId, displayEntity.ShoId);

                // A null result means none of the row's sho, hojo or kmk IDs was found, and then
                // only the tax section can add entries.
                if (relationalKmkId != null)
                {
                    // The fund-mode flag always comes from the row's own BEKmk, even when
                    // relationalKmkId was taken from a BEHojo for HojoId or ShoId.
                    if (beKmk != null
                        && !beKmk.ShikinFundMode)
                    {
                        // 借方科目の資金項目
                        if (relationalKmkId.DrShikinKmkId != 0)
                        {
                            // Only the Dr fields are set, so this entry merges only with others
                            // that have the same Dr IDs and the same unset Cr IDs.
                            var data = new BEInputSlipData
                            {
                                DrKmkId = relationalKmkId.DrShikinKmkId,
                                DrHojoId = relationalKmkId.DrShikinCyuId,
                                DrShoId = relationalKmkId.DrShikinShoId,
                                DrMoney = displayEntity.DrMoney,
                                DrTaxMoney = displayEntity.DrTaxMoney
                            };
                            addInputSlipData(data);
                        }

                        // 貸方科目の資金項目
                        if (relationalKmkId.CrShikinKmkId != 0)
                        {
                            var data = new BEInputSlipData
                            {
                                CrKmkId = relationalKmkId.CrShikinKmkId,
                                CrHojoId = relationalKmkId.CrShikinCyuId,
                                CrShoId = relationalKmkId.CrShikinShoId,
                                CrMoney = displayEntity.CrMoney,
                                CrTaxMoney = displayEntity.CrTaxMoney
                            };
                            addInputSlipData(data);
                        }
                    }
                    // All five CF blocks below follow CfShikinFundMode, in the same way the Shikin
                    // blocks follow ShikinFundMode.
                    if (beKmk != null
                        && !beKmk.CfShikinFundMode)
                    {
                        // 借方科目の直接法キャッシュ・フロー項目
                        BEKmk drCfDirectKmk;
                        if (m_KmkDictionary.TryGetValue(relationalKmkId.DrCfDirectKmkId, out drCfDirectKmk))
                        {
                            // With CfPaperType.Direct the direct entry is always added. Otherwise
                            // it is added only if the direct BEKmk is not common and the indirect
                            // one is missing or not common. For example, under InDirect, when the
                            // indirect BEKmk is common and the direct one is not, this entry is
                            // skipped and only the indirect block adds an entry. When neither is
                            // common, both blocks add entries whatever the paper type.
                            if (m_CfPaperType == CfPaperType.Direct ||       // 直接法優先
                            // 共通科目のときはスキップ
                            (!this.IsCfCommonKmk(drCfDirectKmk)        // 直接法項目が共通科目ではないかつ
                            && //   && は || よりも優先順位が高い
                            (!m_KmkDictionary.TryGetValue(relationalKmkId.DrCfIndirectKmkId, out BEKmk drCfIndirectKmk) ||    // 間接法項目が未設定
                            !this.IsCfCommonKmk(drCfIndirectKmk))))     // または間接法項目が共通科目ではない
                            {
                                var data = new BEInputSlipData
                                {
                                    DrKmkId = relationalKmkId.DrCfDirectKmkId,
                                    DrHojoId = relationalKmkId.DrCfDirectCyuId,
                                    DrShoId = relationalKmkId.DrCfDirectShoId,
                                    DrMoney = displayEntity.DrMoney,
                                    DrTaxMoney = displayEntity.DrTaxMoney
                                };
                                addInputSlipData(data);
                            }
                        }

                        // 借方科目の間接法キャッシュ・フロー項目
                        BEKmk drCfIndirectKmk2;
                        if (m_KmkDictionary.TryGetValue(relationalKmkId.DrCfIndirectKmkId, out drCfIndirectKmk2))
                        {
                            // This mirrors the direct rule with the roles swapped: InDirect always
                            // adds the entry, and otherwise a common indirect BEKmk, or a common
                            // direct one alongside it, blocks it.
                            if (m_CfPaperType == CfPaperType.InDirect || // 間接法優先
                            // 共通科目のときはスキップ
                            (!this.IsCfCommonKmk(drCfIndirectKmk2)     // 間接法項目が共通科目でないかつ
                            && //   && は || よりも優先順位が高い
                            (!m_KmkDictionary.TryGetValue(relationalKmkId.DrCfDirectKmkId, out BEKmk drCfDirectKmk2) ||    // 直接法項目が未設定
                            !this.IsCfCommonKmk(drCfDirectKmk2))))     // または直接法項目が共通科目でない
                            {
                                var data = new BEInputSlipData
                                {
                                    DrKmkId = relationalKmkId.DrCfIndirectKmkId,
                                    DrHojoId = relationalKmkId.DrCfIndirectCyuId,
                                    DrShoId = relationalKmkId.DrCfIndirectShoId,
                                    DrMoney = displayEntity.DrMoney,
                                    DrTaxMoney = displayEntity.DrTaxMoney
                                };
                                addInputSlipData(data);
                            }
                        }

                        // 貸方科目の直接法キャッシュ・フロー項目
                        BEKmk crCfDirectKmk;
                        // This uses the same rule as the Dr direct block, on the Cr IDs and
                        // amounts.
                        if (m_KmkDictionary.TryGetValue(relationalKmkId.CrCfDirectKmkId, out crCfDirectKmk))
                        {
                            if (m_CfPaperType == CfPaperType.Direct ||       // 直接法優先
                            // 共通科目のときはスキップ
                            (!this.IsCfCommonKmk(crCfDirectKmk)        // 直接法項目が共通科目でないかつ
                            && //   && は || よりも優先順位が高い
                            (!m_KmkDictionary.TryGetValue(relationalKmkId.CrCfIndirectKmkId, out BEKmk crCfIndirectKmk) || // 間接法項目が未設定
                            !this.IsCfCommonKmk(crCfIndirectKmk))))     // または間接法項目が共通科目でない
                            {
                                var data = new BEInputSlipData
                                {
                                    CrKmkId = relationalKmkId.CrCfDirectKmkId,
                                    CrHojoId = relationalKmkId.CrCfDirectCyuId,
                                    CrShoId = relationalKmkId.CrCfDirectShoId,
                                    CrMoney = displayEntity.CrMoney,
                                    CrTaxMoney = displayEntity.CrTaxMoney
                                };
                                addInputSlipData(data);
                            }
                        }

                        // 貸方科目の間接法キャッシュ・フロー項目
                        BEKmk crCfIndirectKmk2;
                        // This uses the same rule as the Dr indirect block, on the Cr IDs and
                        // amounts.
                        if (m_KmkDictionary.TryGetValue(relationalKmkId.CrCfIndirectKmkId, out crCfIndirectKmk2))
                        {
                            if (m_CfPaperType == CfPaperType.InDirect || // 間接法優先
                            // 共通科目のときはスキップ
                            (!this.IsCfCommonKmk(crCfIndirectKmk2)     // 間接法項目が共通科目でないかつ
                            && //   && は || よりも優先順位が高い
                            (!m_KmkDictionary.TryGetValue(relationalKmkId.CrCfDirectKmkId, out BEKmk crCfDirectKmk2) ||    // 直接法項目が未設定
                            !this.IsCfCommonKmk(crCfDirectKmk2))))     // または直接法項目が共通科目でない
                            {
                                var data = new BEInputSlipData
                                {
                                    CrKmkId = relationalKmkId.CrCfIndirectKmkId,
                                    CrHojoId = relationalKmkId.CrCfIndirectCyuId,
                                    CrShoId = relationalKmkId.CrCfIndirectShoId,
                                    CrMoney = displayEntity.CrMoney,
                                    CrTaxMoney = displayEntity.CrTaxMoney
                                };
                                addInputSlipData(data);
                            }
                        }

                        // 調整科目
                        BEKmk adjustmentKmk;
                        // The adjustment BEKmk is added under InDirect, or under any other paper
                        // type only when it is not common. It does not check the direct or
                        // indirect BEKmk.
                        if (m_KmkDictionary.TryGetValue(relationalKmkId.CfAdjustmentKmkId, out adjustmentKmk))
                        {
                            if (m_CfPaperType == CfPaperType.InDirect || // 間接法優先
                                // 共通科目のときはスキップ
                                (!this.IsCfCommonKmk(adjustmentKmk)))        // 調整科目が共通科目でない
                            {
                                // The amounts are negated and both a Dr entry and a Cr entry are
                                // always added. For a row with DrMoney 1000 and CrMoney 0, this
                                // gives a Dr entry of -1000 and a Cr entry of 0 on the adjustment
                                // IDs, and the zero Cr entry still appears in the result.
                                var data = new BEInputSlipData
                                {
                                    DrKmkId = relationalKmkId.CfAdjustmentKmkId,
                                    DrHojoId = relationalKmkId.CfAdjustmentCyuId,
                                    DrShoId = relationalKmkId.CfAdjustmentShoId,
                                    DrMoney = -1 * displayEntity.DrMoney,
                                    DrTaxMoney = -1 * displayEntity.DrTaxMoney
                                };
                                addInputSlipData(data);

                                data = new BEInputSlipData
                                {
                                    CrKmkId = relationalKmkId.CfAdjustmentKmkId,
                                    CrHojoId = relationalKmkId.CfAdjustmentCyuId,
                                    CrShoId = relationalKmkId.CfAdjustmentShoId,
                                    CrMoney = -1 * displayEntity.CrMoney,
                                    CrTaxMoney = -1 * displayEntity.CrTaxMoney
                                };
                                addInputSlipData(data);
                            }
                        }
                    }
                }

                // 元の消費税額を登録
                BETaxClass drTaxClass = default(BETaxClass);
                // The tax section runs whether or not relationalKmkId or beKmk was found. It needs
                // a nonzero tax amount and a known tax class ID.
                if (displayEntity.DrTaxMoney != 0
                    && m_TaxClassDictionary.TryGetValue(displayEntity.DrTaxClassId, out drTaxClass))
                {
                    BEKmk drTaxKmk;
                    // GetTaxKmkId returns -1 when the two tax BEKmk cannot be found, so the lookup
                    // fails unless a BEKmk with Id -1 exists.
                    if (m_KmkDictionary.TryGetValue(GetTaxKmkId(drTaxClass.Code), out drTaxKmk))
                    {
                        // Under DivOuttax, DrTaxMoney 100 gives DrMoney 100 and DrTaxMoney -100.
                        // Under any other mode it gives DrMoney 0 and DrTaxMoney -100.
                        var drMoney = taxCalcMode == TaxCalcMode.DivOuttax
                            ? displayEntity.DrTaxMoney
                            : 0;
                        var drTaxMoney = -1 * displayEntity.DrTaxMoney;

                        // The IDs come straight from the tax BEKmk, with no check that
                        // DrShikinKmkId is nonzero as there is in the row section. Unlike the row
                        // section, the tax section adds no adjustment entry.
                        if (!drTaxKmk.ShikinFundMode)
                        {
                            var data = new BEInputSlipData
                            {
                                DrKmkId = drTaxKmk.DrShikinKmkId,
                                DrHojoId = drTaxKmk.DrShikinCyuId,
                                DrShoId = drTaxKmk.DrShikinShoId,
                                DrMoney = drMoney,
                                DrTaxMoney = drTaxMoney
                            };
                            addInputSlipData(data);
                        }
                        if (!drTaxKmk.CfShikinFundMode)
                        {
                            BEKmk drCfDirectKmk;
                            // The direct and indirect choice follows the same rule as the row
                            // section, here using the tax BEKmk's CF IDs.
                            if (m_KmkDictionary.TryGetValue(drTaxKmk.DrCfDirectKmkId, out drCfDirectKmk))
                            {
                                if (m_CfPaperType == CfPaperType.Direct ||       // 直接法優先
                                // 共通科目のときはスキップ
                                (!this.IsCfCommonKmk(drCfDirectKmk)        // 直接法項目が共通科目でないかつ
                                && //   && は || よりも優先順位が高い
                                (!m_KmkDictionary.TryGetValue(drTaxKmk.DrCfIndirectKmkId, out BEKmk drCfIndirectKmk)    // 間接法項目が未設定
                                || !this.IsCfCommonKmk(drCfIndirectKmk))))     // または間接法項目が共通科目でない
                                {
                                    var data = new BEInputSlipData
                                    {
                                        DrKmkId = drTaxKmk.DrCfDirectKmkId,
                                        DrHojoId = drTaxKmk.DrCfDirectCyuId,
                                        DrShoId = drTaxKmk.DrCfDirectShoId,
                                        DrMoney = drMoney,
                                        DrTaxMoney = drTaxMoney
                                    };
                                    addInputSlipData(data);
                                }
                            }

                            BEKmk drCfIndirectKmk2;
                            if (m_KmkDictionary.TryGetValue(drTaxKmk.DrCfIndirectKmkId, out drCfIndirectKmk2))
                            {
                                if (m_CfPaperType == CfPaperType.InDirect || // 間接法優先
                                // 共通科目のときはスキップ
                                (!this.IsCfCommonKmk(drCfIndirectKmk2)     // 間接法項目が共通科目でないかつ
                                && //   && は || よりも優先順位が高い
                                (!m_KmkDictionary.TryGetValue(drTaxKmk.DrCfDirectKmkId, out BEKmk drCfDirectKmk2)    // 直接法項目が未設定
                                || !this.IsCfCommonKmk(drCfDirectKmk2))))     // または直接法項目が共通科目でない
                                {
                                    var data = new BEInputSlipData
                                    {
                                        DrKmkId = drTaxKmk.DrCfIndirectKmkId,
                                        DrHojoId = drTaxKmk.DrCfIndirectCyuId,
                                        DrShoId = drTaxKmk.DrCfIndirectShoId,
                                        DrMoney = drMoney,
                                        DrTaxMoney = drTaxMoney
                                    };
                                    addInputSlipData(data);
                                }
                            }
                        }
                    }
                }

                // This mirrors the Dr tax section for CrTaxMoney and CrTaxClassId, filling only
                // the Cr fields.
                BETaxClass crTaxClass = default(BETaxClass);
                if (displayEntity.CrTaxMoney != 0
                    && m_TaxClassDictionary.TryGetValue(displayEntity.CrTaxClassId, out crTaxClass))
                {
                    BEKmk crTaxKmk;
                    if (m_KmkDictionary.TryGetValue(GetTaxKmkId(crTaxClass.Code), out crTaxKmk))
                    {
                        // The Cr amounts use the same DivOuttax rule: CrTaxMoney 100 gives CrMoney
                        // 100 or 0, and CrTaxMoney -100.
                        decimal crMoney = taxCalcMode == TaxCalcMode.DivOuttax
                            ? displayEntity.CrTaxMoney
                            : 0;
                        decimal crTaxMoney = -1 * displayEntity.CrTaxMoney;

                        if (!crTaxKmk.ShikinFundMode)
                        {
                            var data = new BEInputSlipData
                            {
                                CrKmkId = crTaxKmk.CrShikinKmkId,
                                CrHojoId = crTaxKmk.CrShikinCyuId,
                                CrShoId = crTaxKmk.CrShikinShoId,
                                CrMoney = crMoney,
                                CrTaxMoney = crTaxMoney
                            };
                            addInputSlipData(data);
                        }
                        if (!crTaxKmk.CfShikinFundMode)
                        {
                            BEKmk crCfDirectKmk;
                            if (m_KmkDictionary.TryGetValue(crTaxKmk.CrCfDirectKmkId, out crCfDirectKmk))
                            {
                                if (m_CfPaperType == CfPaperType.Direct ||       // 直接法優先
                                    // 共通科目のときはスキップ
                                    (!this.IsCfCommonKmk(crCfDirectKmk)        // 直接法項目が共通科目でないかつ
                                    && //   && は || よりも優先順位が高い
                                    (!m_KmkDictionary.TryGetValue(crTaxKmk.CrCfIndirectKmkId, out BEKmk crCfIndirectKmk) || // 間接法項目が未設定
                                    !this.IsCfCommonKmk(crCfIndirectKmk))))     // または間接法項目が共通科目でない
                                {
                                    var data = new BEInputSlipData
                                    {
                                        CrKmkId = crTaxKmk.CrCfDirectKmkId,
                                        CrHojoId = crTaxKmk.CrCfDirectCyuId,
                                        CrShoId = crTaxKmk.CrCfDirectShoId,
                                        CrMoney = crMoney,
                                        CrTaxMoney = crTaxMoney
                                    };
                                    addInputSlipData(data);
                                }
                            }

                            BEKmk crCfIndirectKmk2;
                            if (m_KmkDictionary.TryGetValue(crTaxKmk.CrCfIndirectKmkId, out crCfIndirectKmk2))
                            {
                                if (m_CfPaperType == CfPaperType.InDirect || // 間接法優先
                                    // 共通科目のときはスキップ
                                    (!this.IsCfCommonKmk(crCfIndirectKmk2)     // 間接法項目が共通科目でないかつ
                                    && //   && は || よりも優先順位が高い
                                    (!m_KmkDictionary.TryGetValue(crTaxKmk.CrCfDirectKmkId, out BEKmk crCfDirectKmk2) ||    // 直接法項目が未設定
                                    !this.IsCfCommonKmk(crCfDirectKmk2))))     // または直接法項目が共通科目でない
                                {
                                    var data = new BEInputSlipData
                                    {
                                        CrKmkId = crTaxKmk.CrCfIndirectKmkId,
                                        CrHojoId = crTaxKmk.CrCfIndirectCyuId,
                                        CrShoId = crTaxKmk.CrCfIndirectShoId,
                                        CrMoney = crMoney,
                                        CrTaxMoney = crTaxMoney
                                    };
                                    addInputSlipData(data);
                                }
                            }
                        }
                    }
                }
            });

            // Only entries that are not locked are returned. Locked entries are never part of the
            // result; they only cause IsKmkLocked to be set.
            var result = new List<BEInputSlipData>();
            result = inputSlipDataDict.Values.ToList();

            if (kmkLockInputSlipDataDict.Values.Count > 0)
            {
                this.IsKmkLocked = true;
            }

            // Clamping runs after merging, so the limits apply to the summed totals and not to
            // each row.
            this.AdjustMoney(result);

            return result;
        }

        /// <summary>
        /// 金額調整を実行する
        /// </summary>
        /// <param name="beInputSlipDataList"></param>
        private void AdjustMoney(List<BEInputSlipData> beInputSlipDataList)
        {
            // Clamps each entry in place. Money is kept between -99999999999 and 999999999999, and
            // tax money between -9999999999 and 99999999999. For example, DrMoney 1500000000000
            // becomes 999999999999 and IsAdjustMoney is set to true. Values inside the range are
            // left as they are.
            beInputSlipDataList.ForEach(beInputSlipData =>
            {
                // 借方本体
                if (beInputSlipData.DrMoney > 999999999999)
                {
                    beInputSlipData.DrMoney = 999999999999;
                    this.IsAdjustMoney = true;
                }
                else if (beInputSlipData.DrMoney < -99999999999)
                {
                    beInputSlipData.DrMoney = -99999999999;
                    this.IsAdjustMoney = true;
                }

                // 借方消費税
                if (beInputSlipData.DrTaxMoney > 99999999999)
                {
                    beInputSlipData.DrTaxMoney = 99999999999;
                    this.IsAdjustMoney = true;
                }
                else if (beInputSlipData.DrTaxMoney < -9999999999)
                {
                    beInputSlipData.DrTaxMoney = -9999999999;
                    this.IsAdjustMoney = true;
                }

                // 貸方本体
                if (beInputSlipData.CrMoney > 999999999999)
                {
                    beInputSlipData.CrMoney = 999999999999;
                    this.IsAdjustMoney = true;
                }
                else if (beInputSlipData.CrMoney < -99999999999)
                {
                    beInputSlipData.CrMoney = -99999999999;
                    this.IsAdjustMoney = true;
                }

                // 貸方消費税
                if (beInputSlipData.CrTaxMoney > 99999999999)
                {
                    beInputSlipData.CrTaxMoney = 99999999999;
                    this.IsAdjustMoney = true;
                }
                else if (beInputSlipData.CrTaxMoney < -9999999999)
                {
                    beInputSlipData.CrTaxMoney = -9999999999;
                    this.IsAdjustMoney = true;
                }
            });
        }

        /// <summary>
        /// ShoId is looked up in the hojo dictionary too. The first nonzero ID found wins, in the
        /// order sho, hojo, kmk. For example, ShoId 0 and a known HojoId 5 return that BEHojo even
        /// when KmkId is also known.
        /// </summary>
        private IRelationalKmkId GetRelationalKmkId(int kmkId, int hojoId, int shoId)
        {
            if (shoId != 0
                && m_HojoDictionary.ContainsKey(shoId))
            {
                return m_HojoDictionary[shoId];
            }

            if (hojoId != 0
                && m_HojoDictionary.ContainsKey(hojoId))
            {
                return m_HojoDictionary[hojoId];
            }

            if (kmkId != 0
                && m_KmkDictionary.ContainsKey(kmkId))
            {
                return m_KmkDictionary[kmkId];
            }

            return null;
        }

        private int GetTaxKmkId(string taxCode)
        {
            // The lookup is retried on every call while either cached tax BEKmk is still null, and
            // -1 is returned when it fails.
            if (m_KaribaraiZei == null
                || m_KariukeZei == null)
            {
                if (!RetrieveZeiAndShokuchi())
                {
                    return -1;
                }
            }

            return BEJournalTool.GetTaxKmkId(m_KaribaraiZei, m_KariukeZei, taxCode);
        }

        private void SetZeiAndShokuchiForList(List<BEKmk> kmkList)
        {
            // In the lambda, return only moves on to the next element, so one BEKmk never fills
            // both fields. Later matches do not replace the first one found in list order.
            kmkList.ForEach(targetKmk =>
            {
                //仮払消費税は1つのみ
                if (m_KaribaraiZei == null
                    && targetKmk.SpecialMode == KmkSpecialMode.TaxPaid)
                {
                    m_KaribaraiZei = targetKmk;
                    return;
                }

                //仮受消費税は1つのみ
                if (m_KariukeZei == null
                    && targetKmk.SpecialMode == KmkSpecialMode.TaxReceived)
                {
                    m_KariukeZei = targetKmk;
                }
            });
        }

        /// <summary>
        /// Returns true only when both tax BEKmk were found among the values already in
        /// m_KmkDictionary.
        /// </summary>
        private bool RetrieveZeiAndShokuchi()
        {
            if (m_KmkDictionary == null)
            {
                return false;
            }

            // 取得済み科目リストから設定
            SetZeiAndShokuchiForList(m_KmkDictionary.Values.ToList());

            // ディクショナリを再構築
            if (m_KaribaraiZei == null)
            {
                return false;
            }

            if (m_KariukeZei == null)
            {
                return false;
            }

            if (!m_KmkDictionary.ContainsKey(m_KaribaraiZei.Id))
            {
                m_KmkDictionary.Add(m_KaribaraiZei.Id, m_KaribaraiZei);
            }

            if (!m_KmkDictionary.ContainsKey(m_KariukeZei.Id))
            {
                m_KmkDictionary.Add(m_KariukeZei.Id, m_KariukeZei);
            }

            return true;
        }

        #region CF設定に追加されている共通科目への読替を防止する処理

        /// <summary>科目がCF設定に追加されている共通科目かどうか？</summary>
        /// <param name="beKmk">科目情報を表すBusinessEntity</param>
        /// <returns>true:科目が共通科目</returns>
        private bool IsCfCommonKmk(BEKmk beKmk)
        {
            // A BEKmk counts as common only when RelationalKmkTool allows it both as a CF direct
            // reference and as a CF indirect reference for m_ProductType.
            return RelationalKmkTool.CanSetReferenceCfDirectKmk(
                this.m_ProductType, beKmk) &&
                RelationalKmkTool.CanSetReferenceCfIndirectKmk(
                this.m_ProductType, beKmk);
        }

        #endregion
        /// <summary>
        /// BE用比較器
        /// </summary>
        private class InputSlipDataKmkEqualityComparer : IEqualityComparer<BEInputSlipData>
        {
            /// <summary>
            /// Amounts are ignored, so two entries are equal when all six IDs match, and that
            /// decides which entries merge.
            /// </summary>
            public bool Equals(BEInputSlipData x, BEInputSlipData y)
            {
                return
                    x.DrKmkId == y.DrKmkId &&
                    x.DrHojoId == y.DrHojoId &&
                    x.DrShoId == y.DrShoId &&
                    x.CrKmkId == y.CrKmkId &&
                    x.CrHojoId == y.CrHojoId &&
                    x.CrShoId == y.CrShoId;
            }

            /// <summary>
            /// XOR keeps equal entries on equal hashes. Swapped values collide, for example DrKmkId
            /// 3 with CrKmkId 5 and DrKmkId 5 with CrKmkId 3, but Equals still tells them apart.
            /// </summary>
            public int GetHashCode(BEInputSlipData obj)
            {
                return
                    obj.DrKmkId.GetHashCode() ^
                    obj.DrHojoId.GetHashCode() ^
                    obj.DrShoId.GetHashCode() ^
                    obj.CrKmkId.GetHashCode() ^
                    obj.CrHojoId.GetHashCode() ^
                    obj.CrShoId.GetHashCode();
            }
        }
    }
}
