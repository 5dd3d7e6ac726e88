/*
 * Adjusts the report design layout for the product-based extended summary report, using the print
 * condition entity, the output condition and an Excel flag, all fixed by the constructor.
 * SetColumnDigits sizes the single key column from which item is chosen as Key3.
 * GetInvisibleColumnNames lists the amount and item columns to hide when their print flags are
 * off. SetRowDigits picks the default row format for non-Excel tabular output and then hands the
 * editor to the base implementation. The cell, row and item hooks are left without any effect.
 */
using System;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using System.Collections.Generic;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    /// <summary>
    /// 商品別拡張　帳票デザインレイアウト編集処理です。
    /// </summary>
    class LayoutEditorS4B00Syohin : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// 集計表取得条件Entityを取得・設定します
        /// </summary>
        BES4B00Condition m_Condition;

        /// <summary>
        /// 出力条件リストテーブルを取得・設定します
        /// </summary>
        private readonly OutputConditionEx m_OutputCondition;

        /// <summary>
        /// [ｺｰﾄﾞ変換機能]が{Excel}か
        /// </summary>
        private readonly bool m_IsExcel;

        #region ------------ Constructors ------------

        /// <summary>
        /// LayoutEditorS4B00Syohin クラスのインスタンスを初期化します
        /// </summary>
        /// <param name="condition">印刷条件Entity</param>
        /// <param name="outputCondition">出力条件</param>
        /// <param name="isExcel">[ｺｰﾄﾞ変換機能]が{Excel}か</param>
        public LayoutEditorS4B00Syohin(BES4B00Condition condition, OutputConditionEx outputCondition, bool isExcel)
        {
            // These three fields are assigned only here, and every override below reads them
            // without changing them.
            this.m_Condition = condition;
            this.m_OutputCondition = outputCondition;
            this.m_IsExcel = isExcel;
        }

        #endregion

        /// <summary>
        /// 桁数の設定を行います。
        /// </summary>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // BASE_NUM_1 is the smallest width (or the fixed width) of the lot and shashu key
            // columns when Key1 or Key2 already carries the product or lot. BASE_NUM_2 is added to
            // those columns' combined widths.
            const int BASE_NUM_1 = 20;
            const int BASE_NUM_2 = 1;
            // In tabular output Key3 is written into ColMei. Otherwise it goes into its own
            // ColKey3 column. Every branch below sizes whichever one was chosen.
            string columnName = this.m_OutputCondition.OtherOutputCondition.IsTabular ? "ColMei" : "ColKey3";

            // Most cases add a name width setting, the matching code digit count from SysInfo and
            // 2. For example, Torihikisaki with TorihikisakiWidthDigits 30 and ShireKeta 6 gives
            // 38.
            switch (this.m_Condition.Key3)
            {
                case KomokuID.TeikiS4B00_Syohin:
                    // With IsScd the code digits and the 2 are added to the product info width.
                    // Without it the width is the info width alone, with no extra 2.
                    if (this.m_Condition.IsScd == true)
                    {
                        editor.ColumnTypes[columnName].WidthDigits =
                            this.m_Condition.SyohinInfoWidthDigits + this.m_Condition.SysInfo.SyohinKeta + 2;
                    }
                    else
                    {
                        editor.ColumnTypes[columnName].WidthDigits = this.m_Condition.SyohinInfoWidthDigits;
                    }
                    break;

                case KomokuID.TeikiS4B00_Torihikisaki:
                    editor.ColumnTypes[columnName].WidthDigits = this.m_Condition.TorihikisakiWidthDigits + this.m_Condition.SysInfo.ShireKeta + 2;
                    break;

                case KomokuID.TeikiS4B00_Bunrui1:
                case KomokuID.TeikiS4B00_Bunrui2:
                case KomokuID.TeikiS4B00_Bunrui3:
                case KomokuID.TeikiS4B00_Bunrui4:
                case KomokuID.TeikiS4B00_Bunrui5:
                    editor.ColumnTypes[columnName].WidthDigits = this.m_Condition.SyohinKubunWidthDigits + this.m_Condition.SysInfo.SyohinKubunKeta + 2;
                    break;

                case KomokuID.TeikiS4B00_TorihikiBunrui1:
                case KomokuID.TeikiS4B00_TorihikiBunrui2:
                case KomokuID.TeikiS4B00_TorihikiBunrui3:
                case KomokuID.TeikiS4B00_TorihikiBunrui4:
                case KomokuID.TeikiS4B00_TorihikiBunrui5:
                    editor.ColumnTypes[columnName].WidthDigits = this.m_Condition.TorihikisakiKubunWidthDigits + this.m_Condition.SysInfo.ShireKubunKeta + 2;
                    break;

                case KomokuID.TeikiS4B00_Bumon:
                    // Bumon gets one more digit than Sisyo and Mise, which otherwise use the same
                    // formula.
                    editor.ColumnTypes[columnName].WidthDigits = this.m_Condition.BumonWidthDigits + this.m_Condition.SysInfo.BumonKeta + 1 + 2;
                    break;

                case KomokuID.TeikiS4B00_Sisyo:
                case KomokuID.TeikiS4B00_Mise:
                    editor.ColumnTypes[columnName].WidthDigits = this.m_Condition.BumonWidthDigits + this.m_Condition.SysInfo.BumonKeta + 2;
                    break;

                case KomokuID.TeikiS4B00_Busyo:
                case KomokuID.TeikiS4B00_Tantosya:
                    editor.ColumnTypes[columnName].WidthDigits = this.m_Condition.TantosyaWidthDigits + this.m_Condition.SysInfo.TantosyaKeta + 2;
                    break;

                case KomokuID.TeikiS4B00_MeisaiTekiyo:
                    editor.ColumnTypes[columnName].WidthDigits = this.m_Condition.TekiyoWidthDigits + 2;
                    break;

                case KomokuID.TeikiS4B00_DenpyoTekiyo:
                    editor.ColumnTypes[columnName].WidthDigits = this.m_Condition.TekiyoWidthDigits + this.m_Condition.SysInfo.TekiyoKeta + 2;
                    break;

                // The project width adds a fixed 16 to ProjectWidthDigits, plus the usual 2.
                case KomokuID.TeikiS4B00_Project:
                    editor.ColumnTypes[columnName].WidthDigits =
                        this.m_Condition.ProjectWidthDigits + 16 + 2;
                    break;

                // The Kikaku hinban key adds only 2 to its own width setting, with no SysInfo
                // digits.
                case KomokuID.CaStatement_KikakuHinban:
                    editor.ColumnTypes[columnName].WidthDigits =
                        this.m_Condition.Key3KikakuKatabanWidthDigits + 2;
                    break;

                case KomokuID.TeikiS4B00_LotNo:
                    // If Key1 or Key2 contains a lot key or is the product, the lot number is
                    // sized on its own. Otherwise the column must also hold the product code and
                    // product info.
                    if (this.m_Condition.Key1ContainsLotKey
                        || this.m_Condition.Key2ContainsLotKey
                        || m_Condition.Key1 == KomokuID.TeikiS4B00_Syohin
                        || m_Condition.Key2 == KomokuID.TeikiS4B00_Syohin)
                    {
                        // This takes the larger of LotNoKeta + 2 and 20. For example, LotNoKeta 10
                        // gives 20, while LotNoKeta 25 gives 27.
                        editor.ColumnTypes[columnName].WidthDigits =
                            Math.Max(this.m_Condition.SysInfo.LotNoKeta + 2, BASE_NUM_1);
                    }
                    else
                    {
                        // For example, SyohinKeta 13, LotNoKeta 10 and SyohinInfoWidthDigits 30
                        // give 13 + 10 + 1 + 2 + 30 = 56.
                        editor.ColumnTypes[columnName].WidthDigits =
                            this.m_Condition.SysInfo.SyohinKeta + this.m_Condition.SysInfo.LotNoKeta + BASE_NUM_2 + 2
                            + this.m_Condition.SyohinInfoWidthDigits;
                    }
                    break;

                case KomokuID.TeikiS4B00_SyohinShashuCode:
                    // This uses the same Key1/Key2 test as the lot case, but the narrow branch is
                    // a fixed width rather than a minimum.
                    if (this.m_Condition.Key1ContainsLotKey
                        || this.m_Condition.Key2ContainsLotKey
                        || m_Condition.Key1 == KomokuID.TeikiS4B00_Syohin
                        || m_Condition.Key2 == KomokuID.TeikiS4B00_Syohin)
                    {
                        editor.ColumnTypes[columnName].WidthDigits = BASE_NUM_1;
                    }
                    else
                    {
                        // For example, SyohinKeta 13 and SyohinInfoWidthDigits 30 give 13 + 8 + 1
                        // + 2 + 30 = 54.
                        const int SHASHU_CODE_KETA = 8;
                        editor.ColumnTypes[columnName].WidthDigits =
                            this.m_Condition.SysInfo.SyohinKeta + SHASHU_CODE_KETA + BASE_NUM_2 + 2
                            + this.m_Condition.SyohinInfoWidthDigits;
                    }
                    break;

                default:
                    // Any Key3 not listed above falls back to SonotaWidthDigits + 2.
                    editor.ColumnTypes[columnName].WidthDigits = this.m_Condition.SonotaWidthDigits + 2;
                    break;
            }
        }

        /// <summary>
        /// 計上日、在庫数などの列の一部要素を、印刷条件に応じて削除・制約解除
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // Each flag that is off adds one column name. The result never repeats a name, and it
            // is empty when every flag is on.
            var list = new List<string>();

            if (!m_Condition.IsNyukaSu)
            {
                list.Add("ColNyukasu");             // 入荷数量
            }
            if (!m_Condition.IsHenpinSu)
            {
                list.Add("ColHenpinsu");            // 返品数量
            }
            if (!m_Condition.IsJunShireSu)
            {
                list.Add("ColJunShiresu");          // 純仕入数量
            }
            if (!m_Condition.IsShire)
            {
                list.Add("ColShireSyohin");         // 仕入商品
            }
            if (!m_Condition.IsHenpin)
            {
                list.Add("ColHenpin");              // 返品商品
            }
            if (!m_Condition.IsTeiseiNebiki)
            {
                list.Add("ColTeiseiNebiki");        // 訂正値引
            }
            if (!m_Condition.IsTorihikiGokei)
            {
                list.Add("ColTorihikiGokei");       // 取引合計
            }
            if (!m_Condition.IsSyohizei)
            {
                list.Add("ColSyohizeiTo");          // 消費税(取引)
            }

            // The average unit price column is controlled only by its own print flag.
            if (!m_Condition.IsHeikinTanka)
            {
                list.Add("ColHeikinTanka");         // 平均単価
            }

            // Each item column is hidden when either its total setting in SysInfo is Off or the
            // print condition leaves it unselected. Both must be on for the column to stay
            // visible.
            if (m_Condition.SysInfo.SyohinKomoku1Gokei == OnOffType.Off || !m_Condition.IsSyohinKomoku1)
            {
                list.Add("ColSyohinKomoku1");    // 商品項目1
            }
            if (m_Condition.SysInfo.SyohinKomoku2Gokei == OnOffType.Off || !m_Condition.IsSyohinKomoku2)
            {
                list.Add("ColSyohinKomoku2");    // 商品項目2
            }
            if (m_Condition.SysInfo.SyohinKomoku3Gokei == OnOffType.Off || !m_Condition.IsSyohinKomoku3)
            {
                list.Add("ColSyohinKomoku3");    // 商品項目3
            }
            if (m_Condition.SysInfo.ShireKomoku1Gokei == OnOffType.Off || !m_Condition.IsShireKomoku1)
            {
                list.Add("ColShireKomoku1");    // 仕入項目1
            }
            if (m_Condition.SysInfo.ShireKomoku2Gokei == OnOffType.Off || !m_Condition.IsShireKomoku2)
            {
                list.Add("ColShireKomoku2");    // 仕入項目2
            }
            if (m_Condition.SysInfo.ShireKomoku3Gokei == OnOffType.Off || !m_Condition.IsShireKomoku3)
            {
                list.Add("ColShireKomoku3");    // 仕入項目3
            }

            return list;
        }

        /// <summary>
        /// 見出し項目（列名前）の一部要素を、条件に応じて非表示状態に設定
        /// </summary>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            // The empty list leaves every heading cell visible.
            return new List<string>();
        }

        /// <summary>
        /// 行の高さの一部要素を、条件に応じて非表示状態に設定
        /// </summary>
        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            // The empty list leaves every row visible.
            return new List<string>();
        }

        /// <summary>
        /// 印刷条件に応じて、明細行領域の各要素の表示・非表示・制約解除を実施
        /// </summary>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
        }

        /// <summary>
        /// Chooses the default detail row format before the base class applies its own row
        /// settings.
        /// </summary>
        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // 表形式の場合は行書式を選択する
            if (this.m_IsExcel == false && this.m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                // The three-line row is used only when product name 2 is printed, at least one of
                // Kikaku, Color or Size is printed, and Key3 is the product.
                if (this.m_Condition.IsSyohinMei2
                    && (this.m_Condition.IsKikaku == true || this.m_Condition.IsColor == true || this.m_Condition.IsSize == true)
                    && this.m_Condition.Key3 == KomokuID.TeikiS4B00_Syohin)
                {
                    // Both flags are set in each branch so that exactly one of the two row types
                    // ends up as the default.
                    editor.RowTypes["RowDefault_3Line"].Default = true;
                    editor.RowTypes["RowDefault"].Default = false;
                }
                else
                {
                    editor.RowTypes["RowDefault_3Line"].Default = false;
                    editor.RowTypes["RowDefault"].Default = true;
                }
            }

            // The base implementation runs after the choice, so it sees the updated Default flags.
            return base.SetRowDigits(editor);
        }
    }



}
