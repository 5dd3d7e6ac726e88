/*
 * Adapts one report row for spreadsheet output by changing how values held by the base entity are
 * presented. The name column depends on the row's data classification. Detail rows show the
 * customer name. Total rows combine a padded total-level label with either a payment-kind name
 * from the system settings or a name built from the report key. Bill and record numbers become
 * null when the matching amount is zero, and each total level gets its own row format name. Every
 * value is computed on each read from the base entity's fields and its condition, and nothing is
 * cached.
 */
using System;
using System.Linq;

using TORMETO.BaseFramework;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H6300
{
    /// <summary>
    /// 表ファイルを構成するセル
    /// </summary>
    internal class OutputExcelEntity : OutputEntity
    {
        #region publics
        #region methods
        /// <summary>
        /// 得意先コードを取得します。
        /// </summary>
        public string Key3Code
        {
            // Exposes the base customer code under another property name; there is no setter.
            get
            {
                return this.TokuisakiCode;
            }
        }

        /// <summary>
        /// 合計行の科目名を生成します。
        /// </summary>
        string CreateTotalName()
        {
            // The set tests run in this order, so a classification found in more than one total
            // set gets the name of its first match: second key, then first key, then period.
            if (OutputEntity.Key2Totals.Contains(this.DataKubun))
            {
                // Delegates to the overload that takes a key, passing the condition's second key;
                // the branch below passes the first key the same way.
                return CreateTotalName(Condition.Key2);
            }
            else if (OutputEntity.Key1Totals.Contains(this.DataKubun))
            {
                return CreateTotalName(Condition.Key1);
            }
            else if (OutputEntity.KikanTotals.Contains(this.DataKubun))
            {
                return "【期 間  合 計】";
            }
            // A classification in none of the three sets yields an empty name, so a caller that
            // concatenates it ends with just the two separating spaces.
            return string.Empty;
        }

        /// <summary>
        /// データ区分名を取得します。
        /// </summary>
        string GetTotalDataKubunName()
        {
            // Within each kind, every total level returns the same label, so the label depends
            // only on the kind and not on the level.
            switch (this.DataKubun)
            {
                case BEH6300.DataKubunType.明細2計_種別売掛計:
                case BEH6300.DataKubunType.明細1計_種別売掛計:
                case BEH6300.DataKubunType.明細期間計_種別売掛計:
                case BEH6300.DataKubunType.明細計_種別売掛計:
                    {
                        // Pads the two-character label with trailing spaces to the display width
                        // of the overall-total label. The width is measured by
                        // StringTool.GetStringWidth rather than by character count, so
                        // concatenated labels line up.
                        return StringTool.PadRightSpace("売掛", StringTool.GetStringWidth("総合計"));
                    }
                case BEH6300.DataKubunType.明細2計_種別仮受計:
                case BEH6300.DataKubunType.明細1計_種別仮受計:
                case BEH6300.DataKubunType.明細期間計_種別仮受計:
                case BEH6300.DataKubunType.明細計_種別仮受計:
                    {
                        return StringTool.PadRightSpace("仮受", StringTool.GetStringWidth("総合計"));
                    }
                case BEH6300.DataKubunType.明細2計_種別前受計:
                case BEH6300.DataKubunType.明細1計_種別前受計:
                case BEH6300.DataKubunType.明細期間計_種別前受計:
                case BEH6300.DataKubunType.明細計_種別前受計:
                    {
                        return StringTool.PadRightSpace("前受", StringTool.GetStringWidth("総合計"));
                    }
                case BEH6300.DataKubunType.明細2計:
                case BEH6300.DataKubunType.明細1計:
                case BEH6300.DataKubunType.明細期間計:
                case BEH6300.DataKubunType.明細計_種別会社計:
                    {
                        // The plain level totals and the company-wide kind total use the
                        // overall-total label as it is, since that label sets the width the others
                        // are padded to.
                        return "総合計";
                    }

            }

            // Detail rows and any other classification fall through to an empty label.
            return string.Empty;

        }

        /// <summary>
        /// 種別名を取得します。 
        /// </summary>
        string GetSyubetsuName()
        {
            // Names for real payment kinds are read from the system settings on the condition, so
            // they follow whatever is configured there; only the two summary kinds use fixed text.
            switch (this.Syubetsu)
            {
                case BEH6300.SyubetsuType.現金:
                    {
                        return base.Condition.SysInfo.NyukinSyubetsuGenkinMei;
                    }
                case BEH6300.SyubetsuType.小切手:
                    {
                        return base.Condition.SysInfo.NyukinSyubetsuKogiteMei;
                    }
                case BEH6300.SyubetsuType.振込:
                    {
                        return base.Condition.SysInfo.NyukinSyubetsuFurikomiMei;
                    }
                case BEH6300.SyubetsuType.手形:
                    {
                        return base.Condition.SysInfo.NyukinSyubetsuTegataMei;
                    }
                case BEH6300.SyubetsuType.相殺:
                    {
                        return base.Condition.SysInfo.NyukinSyubetsuSosaiMei;
                    }
                case BEH6300.SyubetsuType.値引:
                    {
                        return base.Condition.SysInfo.NyukinSyubetsuNebikiMei;
                    }
                case BEH6300.SyubetsuType.その他:
                    {
                        return base.Condition.SysInfo.NyukinSyubetsuSonotaMei;
                    }
                case BEH6300.SyubetsuType.電債:
                    {
                        return base.Condition.SysInfo.NyukinSyubetsuDensaiMei;
                    }
                case BEH6300.SyubetsuType.合計:
                    {
                        return "合計";
                    }
                case BEH6300.SyubetsuType.種別毎合計額:
                    {
                        return "■種別毎合計額";
                    }
            }

            // An unlisted kind yields an empty string rather than throwing.
            return string.Empty;


        }

        #endregion

        #region properties
        /// <summary>
        /// 得意先名１
        /// </summary>
        public string TokuisakiMei1
        {
            get
            {
                // Only plain detail rows show the customer name; every other classification
                // replaces this column with a generated label.
                if (this.DataKubun == BEH6300.DataKubunType.明細)
                {
                    return base.TokuisakiMei1;
                }
                else if (this.DataKubun == BEH6300.DataKubunType.明細計_種別会社計
                  && this.Syubetsu == BEH6300.SyubetsuType.種別毎合計額)
                {
                    // The heading row of the company-wide per-kind total shows only the fixed
                    // heading from GetSyubetsuName, with no level label in front.
                    return GetSyubetsuName();
                }
                else if (OutputEntity.SyubetsuTotals.Contains(this.DataKubun))
                {
                    // Per-kind totals show the padded kind label, two spaces, then the payment
                    // kind name; for example, the receivable label followed by the configured cash
                    // name.
                    return GetTotalDataKubunName() + "  " + GetSyubetsuName();
                }
                else
                {
                    // Other totals pair the level label with the key-based total name. For a
                    // period total whose classification is in the period-total set, this gives the
                    // overall-total label, two spaces and the fixed period-total text.
                    return GetTotalDataKubunName() + "  " + CreateTotalName();
                }
            }
        }

        /// <summary>
        /// 手形Noをプロパティ値に応じて取得します。
        /// </summary>
        public string TegataNo
        {
            get
            {
                // With amount display on, the bill number is hidden whenever the bill amount field
                // is zero, whatever the payment kind. Otherwise it is hidden only for bill-kind
                // rows with a zero payment amount. Hidden means null, not an empty string.
                if (base.Condition.KingakuDisplayType == PaymentsDisplayType.する)
                {
                    if (this.Tegata == 0)
                    {
                        return null;
                    }
                    else
                    {
                        return base.TegataNo;
                    }
                }
                else
                {
                    if (this.Syubetsu == BEH6300.SyubetsuType.手形
                      && this.Nyukingaku == 0)
                    {
                        return null;
                    }
                    else
                    {
                        return base.TegataNo;
                    }
                }
            }
        }

        /// <summary>
        /// 記録Noをプロパティ値に応じて取得します。
        /// </summary>
        public string KirokuNo
        {
            get
            {
                // Mirrors TegataNo: the electronic-record amount takes the place of the bill
                // amount, and the electronic-record kind takes the place of the bill kind.
                if (base.Condition.KingakuDisplayType == PaymentsDisplayType.する)
                {
                    if (this.Densai == 0)
                    {
                        return null;
                    }
                    else
                    {
                        return base.KirokuNo;
                    }
                }
                else
                {
                    if (this.Syubetsu == BEH6300.SyubetsuType.電債
                      && this.Nyukingaku == 0)
                    {
                        return null;
                    }
                    else
                    {
                        return base.KirokuNo;
                    }
                }
            }
        }

        /// <summary>
        /// 一行毎のフォーマットタイプを取得または設定します。
        /// </summary>
        public override string RowType
        {
            get
            {
                // All variants of one total level share a single format name, and detail rows use
                // the default format.
                switch (this.DataKubun)
                {
                    case BEH6300.DataKubunType.明細:
                        {
                            return "RowDefault";
                        }
                    case BEH6300.DataKubunType.明細2計:
                    case BEH6300.DataKubunType.明細2計_種別売掛計:
                    case BEH6300.DataKubunType.明細2計_種別仮受計:
                    case BEH6300.DataKubunType.明細2計_種別前受計:
                        {
                            return "RowKey2Total";
                        }
                    case BEH6300.DataKubunType.明細1計:
                    case BEH6300.DataKubunType.明細1計_種別売掛計:
                    case BEH6300.DataKubunType.明細1計_種別仮受計:
                    case BEH6300.DataKubunType.明細1計_種別前受計:
                        {
                            return "RowKey1Total";
                        }
                    case BEH6300.DataKubunType.明細期間計:
                    case BEH6300.DataKubunType.明細期間計_種別売掛計:
                    case BEH6300.DataKubunType.明細期間計_種別仮受計:
                    case BEH6300.DataKubunType.明細期間計_種別前受計:
                        {
                            return "RowKikanTotal";
                        }
                    case BEH6300.DataKubunType.明細計_種別会社計:
                    case BEH6300.DataKubunType.明細計_種別売掛計:
                    case BEH6300.DataKubunType.明細計_種別仮受計:
                    case BEH6300.DataKubunType.明細計_種別前受計:
                        {
                            return "RowSyubetsuGokei";
                        }

                }

                // Classifications not listed keep the base row type. The setter only writes the
                // base value, so for the listed classifications an assigned value never comes back
                // from this getter.
                return base.RowType;
            }
            set
            {
                base.RowType = value;
            }
        }
        #endregion
        #region constructors
        /// <summary>
        /// OutputExcelEntityクラスの新しいインスタンスを初期化します。
        /// </summary>
        public OutputExcelEntity(BEH6300 target, BEH6300Condition condition)
            : base(target, condition)
        {
        }
        #endregion
        #endregion
    }
}
