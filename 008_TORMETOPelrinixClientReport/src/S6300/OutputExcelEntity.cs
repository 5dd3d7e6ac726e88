/*
 * Supplies the display values for one payment-list row when it is written to Excel, reading the
 * business entity and the print condition through the OutputEntity base class. For rows other than
 * detail rows, the payee-name property is replaced by a label built in two parts:
 * GetTotalDataKubunName gives the kind of amount, and either GetSyubetsuName or CreateTotalName
 * gives the subject. The bill number and record number are blanked when their amount is zero.
 * RowType picks a row template name from DataKubun unless the row height is two lines and the row
 * is not a per-type total.
 */
using System;

using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S6300
{
    /// <summary>
    /// 支払一覧表のExcel用のDataSourceプロパティを持つクラスです。
    /// </summary>
    internal class OutputExcelEntity : OutputEntity
    {
        /// <summary>支払先コード</summary>
        public String Key3Code
        {
            // Read-only alias that returns the inherited payee code; it has no setter.
            get { return this.ShiharaisakiCode; }
        }

        /// <summary>集計名を生成します。</summary>
        /// <returns>キー2合計、キー1合計、期間合計から当てはまるもの</returns>
        private String CreateTotalName()
        {
            // The checks run in this order, so a DataKubun that appears in more than one set gets
            // the Key2 name first, then the Key1 name. A kind in none of the three sets gets an
            // empty string.
            if (Key2Totals.Contains(this.DataKubun)) return CreateTotalName(Condition.Key2);
            if (Key1Totals.Contains(this.DataKubun)) return CreateTotalName(Condition.Key1);
            if (KikanTotals.Contains(this.DataKubun)) return "【期 間  合 計】";
            return String.Empty;
        }

        #region 取引先名称取得
        /// <summary>DataKubun区分文字列取得</summary>
        private String GetTotalDataKubunName()
        {
            // Each group of four total kinds maps to one label: payable, unpaid, prepaid or grand
            // total. Kinds not listed, such as Detail, fall through to the empty string.
            switch (this.DataKubun)
            {
                case BES6300.DataKubunType.Key2KaikakeTotal:				// キー2買掛計
                case BES6300.DataKubunType.Key1KaikakeTotal:				// キー1買掛計
                case BES6300.DataKubunType.KikanKaikakeTotal:				// 期間買掛計
                case BES6300.DataKubunType.MultiRodatsuSyubetsuKaikakeTotal:            // 種別毎買掛計

                    // Two-character labels are padded on the right with spaces to the width
                    // GetStringWidth reports for 総合計, so all four labels take the same width
                    // before the two-space separator added in ShiharaisakiMei1.
                    return "買掛".PadRightSpace("総合計".GetStringWidth());


                case BES6300.DataKubunType.Key2MibaraiTotal:     // キー2未払計
                case BES6300.DataKubunType.Key1MibaraiTotal:     // キー1未払計
                case BES6300.DataKubunType.KikanMibaraiTotal:    // 期間未払計
                case BES6300.DataKubunType.MultiRodatsuSyubetsuMibaraiTotal:    // 種別毎未払計

                    return "未払".PadRightSpace("総合計".GetStringWidth());


                case BES6300.DataKubunType.Key2MaebaraiTotal:// キー2前払計
                case BES6300.DataKubunType.Key1MaebaraiTotal:// キー1前払計
                case BES6300.DataKubunType.KikanMaebaraiTotal:// 期間前払計
                case BES6300.DataKubunType.MultiRodatsuSyubetsuMaebaraiTotal: // 種別毎前払計

                    return "前払".PadRightSpace("総合計".GetStringWidth());

                case BES6300.DataKubunType.Key2Total:	// キー2合計
                case BES6300.DataKubunType.Key1Total:	// キー1合計
                case BES6300.DataKubunType.KikanTotal:	// 期間合計
                case BES6300.DataKubunType.MultiRodatsuSyubetsuGokeiHyoji:     // 種別毎合計
                    // Not padded, because 総合計 is the width the other labels are padded to.
                    return "総合計";

                default:
                    break;
            }
            return String.Empty;
        }
        /// <summary>種別名文字列取得</summary>
        private String GetSyubetsuName()
        {
            // Payment-type names are read from Condition.SysInfo, while the Syukei and Kei texts
            // are fixed literals.
            switch (this.Syubetsu)
            {
                case BES6300.SyubetsuType.Genkin:
                    {
                        return Condition.SysInfo.ShiharaiSyubetsuGenkinMei;
                    }
                case BES6300.SyubetsuType.Kogite:
                    {
                        return Condition.SysInfo.ShiharaiSyubetsuKogiteMei;
                    }

                case BES6300.SyubetsuType.Furikomi:
                    {
                        return Condition.SysInfo.ShiharaiSyubetsuFurikomiMei;
                    }

                case BES6300.SyubetsuType.Tegata:
                    {
                        return Condition.SysInfo.ShiharaiSyubetsuTegataMei;
                    }

                case BES6300.SyubetsuType.Sosai:
                    {
                        return Condition.SysInfo.ShiharaiSyubetsuSosaiMei;
                    }

                case BES6300.SyubetsuType.Nebiki:
                    {
                        return Condition.SysInfo.ShiharaiSyubetsuNebikiMei;
                    }

                case BES6300.SyubetsuType.Sonota:
                    {
                        return Condition.SysInfo.ShiharaiSyubetsuSonotaMei;
                    }

                case BES6300.SyubetsuType.Densai:
                    {
                        return Condition.SysInfo.ShiharaiSyubetsuDensaiMei;
                    }
                
                case BES6300.SyubetsuType.Syukei:
                    {
                        return "合計";
                    }
                case BES6300.SyubetsuType.Kei:
                    {
                        return "■種別毎合計額";
                    }
                // Ritsu and any unlisted type give an empty name, so a per-type total row of that
                // type shows only its amount label and the two separator spaces.
                case BES6300.SyubetsuType.Ritsu:
                default:
                    return String.Empty;
            }
        }
        #endregion

        /// <summary>取引先名称1</summary>
        public new string ShiharaisakiMei1
        {
            // Declared with new, so this version runs only through a reference typed as
            // OutputExcelEntity; through an OutputEntity reference the base name is returned.
            get
            {
                // Detail rows keep the payee name unchanged.
                if (this.DataKubun == BES6300.DataKubunType.Detail)
                {
                    return base.ShiharaisakiMei1;
                }
                // The per-type heading row shows only the heading text, without an amount label or
                // separator.
                if (
                        this.DataKubun == BES6300.DataKubunType.MultiRodatsuSyubetsuGokeiHyoji &&
                        this.Syubetsu == BES6300.SyubetsuType.Kei
                    )
                {
                    // 種別毎合計額の見出し
                    return GetSyubetsuName();
                }

                // Example: for a row in SyubetsuTotals whose kind maps to the 買掛 label and whose
                // Syubetsu is Genkin, the result is the padded 買掛, two spaces, and then the cash
                // name from SysInfo.
                if (SyubetsuTotals.Contains(this.DataKubun))
                {
                    return (GetTotalDataKubunName() + "  " + GetSyubetsuName());
                }

                // If DataKubun matches neither GetTotalDataKubunName nor any total set, both parts
                // are empty and the result is two spaces, not an empty string.
                return (GetTotalDataKubunName() + "  " + CreateTotalName());
            }
        }

        /// <summary>手形番号</summary>
        public String TegataNo
        {
            // This property hides the inherited TegataNo and returns it unchanged except in the
            // two zero cases below; null is returned so the cell is left blank.
            get
            {
                // In the per-type list, only Tegata rows with a payment of 0 are blanked; for
                // example, a Furikomi row with a payment of 0 still shows base.TegataNo.
                if (this.Condition.KingakuDisplayType != PaymentsDisplayType.MeisaiHyoji)        // 種別別一覧表
                {
                    // 種別が手形で支払額が 0 の場合は空白で印刷する
                    if (
                        this.Syubetsu == BES6300.SyubetsuType.Tegata &&
                        this.Shiharaigaku == decimal.Zero
                        )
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
                    // 明細帳票では、手形金額が 0 の場合は出力しない
                    if (
                        this.Tegata == decimal.Zero
                        )
                    {
                        // In the detail layout the test uses the bill amount, not the payment
                        // amount and not the payment type.
                        return null;
                    }
                    else
                    {
                        return base.TegataNo;
                    }
                }
            }
        }
        /// <summary>記録番号</summary>
        public String KirokuNo
        {
            // Mirrors TegataNo for electronically recorded claims: it tests Syubetsu Densai with
            // the payment amount in list mode, and the Densai amount in detail mode.
            get
            {
                if (this.Condition.KingakuDisplayType != PaymentsDisplayType.MeisaiHyoji)        // 種別別一覧表
                {
                    // 種別が電子記録債権で支払額が 0 の場合は空白で印刷する
                    if (
                        this.Syubetsu == BES6300.SyubetsuType.Densai &&
                        this.Shiharaigaku == decimal.Zero
                        )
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
                    // 明細帳票では、電子記録債権金額が 0 の場合は出力しない
                    if (
                        this.Densai == decimal.Zero
                        )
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

        /// <summary>行タイプ．</summary>
        public override string RowType
        {
            // RowHeight is the inherited value here; this class does not override it.
            get
            {
                // 高さが 2 行でなおかつ種別毎合計でない行は、通常の出力を行う。
                if (RowHeight == RowHeightType.TwoLine && !SyubetsuTotals.Contains(DataKubun))
                {
                    // When the height is two lines, only kinds contained in SyubetsuTotals go on
                    // to the switch, so the other cases there apply to the other row heights.
                    return base.RowType;
                }

                switch (DataKubun)
                {
                    // Detail rows are fixed to RowDefault here, whatever base.RowType would give.
                    case BES6300.DataKubunType.Detail: // 詳細
                        return "RowDefault";
                    case BES6300.DataKubunType.Key2Total: // キー2合計
                    case BES6300.DataKubunType.Key2KaikakeTotal: // キー2買掛計
                    case BES6300.DataKubunType.Key2MibaraiTotal: // キー2未払計
                    case BES6300.DataKubunType.Key2MaebaraiTotal: // キー2前払計
                        {
                            return "RowKey2Total";
                        }
                    case BES6300.DataKubunType.Key1Total: // キー1合計
                    case BES6300.DataKubunType.Key1KaikakeTotal: // キー1買掛計
                    case BES6300.DataKubunType.Key1MibaraiTotal: // キー1未払計
                    case BES6300.DataKubunType.Key1MaebaraiTotal: // キー1前払計
                        {
                            return "RowKey1Total";
                        }
                    case BES6300.DataKubunType.KikanTotal: // 期間合計
                    case BES6300.DataKubunType.KikanKaikakeTotal: // 期間買掛計
                    case BES6300.DataKubunType.KikanMibaraiTotal: // 期間未払計
                    case BES6300.DataKubunType.KikanMaebaraiTotal: // 期間前払計
                        {
                            return "RowKikanTotal";
                        }
                    case BES6300.DataKubunType.MultiRodatsuSyubetsuGokeiHyoji: // 種別毎合計
                    case BES6300.DataKubunType.MultiRodatsuSyubetsuKaikakeTotal: // 種別毎買掛計
                    case BES6300.DataKubunType.MultiRodatsuSyubetsuMibaraiTotal: // 種別毎未払計
                    case BES6300.DataKubunType.MultiRodatsuSyubetsuMaebaraiTotal: // 種別毎前払計
                        {
                            return "RowSyubetsuGokei";
                        }
                    default:
                        break;
                }
                // Kinds without a case, for example a Key2Syukei row, keep the base template name.
                return base.RowType;
            }
            set
            {
                // The setter stores the value in the base class, but the getter ignores it for
                // every kind that the switch maps to a literal.
                base.RowType = value;
            }
        }

        /// <summary>指定された条件に基づいて、印刷オブジェクトの値を取得するためのクラスを初期化します。</summary>
        /// <param name="target">当オブジェクトの作成の基になるBusinessEntity</param>
        /// <param name="condition">BES6300オブジェクト</param>
        public OutputExcelEntity(BES6300 target, BES6300Condition condition)
            : base(target, condition)
        {
        }
    }
}
