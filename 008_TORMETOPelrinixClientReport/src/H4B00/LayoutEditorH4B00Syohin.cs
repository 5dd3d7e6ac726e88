/*
 * Adjusts a report layout builder before output, based on a BEH4B00Condition, an OutputConditionEx
 * and whether Excel output was requested. SetColumnDigits widens one column type, ColMei for
 * tabular output and ColKey3 otherwise, to fit whatever Key3 groups by. GetInvisibleColumnNames
 * lists columns whose output flag is off or whose feature SysInfo turns off. SetRowDigits chooses
 * between a one-line and a three-line default row. The cell, row and item hooks make no changes,
 * and the three constructor arguments are only read after being stored.
 */
using System.Collections.Generic;
using System;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.ClientTemplates;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.H4B00
{
    /// <summary>
    /// 商品別得意先別月別売上帳レイアウト編集画面コード
    /// </summary>
    class LayoutEditorH4B00Syohin : PelrinixReportLayoutEditor
    {
        #region プロパティ
        /// <summary>
        /// Supplies Key1 to Key3, the width digits per key kind, the output flags and SysInfo to
        /// every override.
        /// </summary>
        private BEH4B00Condition m_Condition;
        private readonly OutputConditionEx m_OutputCondition;
        /// <summary>
        /// When true, SetRowDigits leaves both row types as they are and only calls the base.
        /// </summary>
        private readonly bool m_IsExcel;

        #endregion

        #region コンストラクタ
        public LayoutEditorH4B00Syohin(BEH4B00Condition condition, OutputConditionEx outputCondition, bool isExcel)
        {
            this.m_Condition = condition;
            this.m_OutputCondition = outputCondition as OutputConditionEx;
            this.m_IsExcel = isExcel;
        }
        #endregion

        #region 折り返しの桁調整

        /// <summary>
        /// 指定した列の桁数を求め、調整する
        /// </summary>
        /// <param name="editor">レイアウトエディタ</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // 申告でフォントがゆがまない限界値
            int MIN_SIZE = 20;
            // 文字幅ではなく数量幅を使用する場合は1
            int sisu_digit = 1;

            // Only this one column type is resized; its width is a name width, for most keys plus
            // the code digits, plus 2. IsTabular is read through
            // m_OutputCondition.OtherOutputCondition, so both must be non-null.
            string wideCol = m_OutputCondition.OtherOutputCondition.IsTabular ? "ColMei" : "ColKey3";

            // 商品関係であるか       
            switch ( m_Condition.Key3)
            {
                case KomokuID.Key3SyohinScd:

                    if (m_Condition.IsScd)
                    {
                        // Example: SyohinInfoWidthDigits 30 and SyohinKeta 13 give 30 + 13 + 2 =
                        // 45; without IsScd the code digits and the 2 are both dropped, giving 30.
                        editor.ColumnTypes[wideCol].WidthDigits = m_Condition.SyohinInfoWidthDigits + m_Condition.SysInfo.SyohinKeta + 2;
                    }
                    else
                    {
                        // 商品コードを含まない
                        editor.ColumnTypes[wideCol].WidthDigits = m_Condition.SyohinInfoWidthDigits;
                    }
                    break;
                case KomokuID.Key3TorihikisakiCode:

                    // 折り返す列のタイプの幅を調整する
                    editor.ColumnTypes[wideCol].WidthDigits = m_Condition.TorihikisakiWidthDigits + m_Condition.SysInfo.TokuisakiKeta + 2;
                    break;
                case KomokuID.Key3SyohinKubun1:
                case KomokuID.Key3SyohinKubun2:
                case KomokuID.Key3SyohinKubun3:
                case KomokuID.Key3SyohinKubun4:
                case KomokuID.Key3SyohinKubun5:

                    // The five product class keys share one width formula; the five customer class
                    // keys below share another.
                    editor.ColumnTypes[wideCol].WidthDigits = m_Condition.SyohinKubunWidthDigits + m_Condition.SysInfo.SyohinKubunKeta + 2;
                    break;

                case KomokuID.Key3TorihikisakiKubun1:
                case KomokuID.Key3TorihikisakiKubun2:
                case KomokuID.Key3TorihikisakiKubun3:
                case KomokuID.Key3TorihikisakiKubun4:
                case KomokuID.Key3TorihikisakiKubun5:

                    editor.ColumnTypes[wideCol].WidthDigits = m_Condition.TorihikisakiKubunWidthDigits + m_Condition.SysInfo.TokuisakiKubunKeta + 2;
                    break;
                case KomokuID.Key3BumonCode:

                    // 折り返す列のタイプの幅を調整する
                    editor.ColumnTypes[wideCol].WidthDigits = m_Condition.BumonWidthDigits + (m_Condition.SysInfo.BumonKeta + 1) + 2;
                    break;
                case KomokuID.Key3TantousyaCode:
                case KomokuID.Key3NjTantousyaCode:

                    // 折り返す列のタイプの幅を調整する
                    editor.ColumnTypes[wideCol].WidthDigits = m_Condition.BumonWidthDigits + m_Condition.SysInfo.BumonKeta + 2;
                    break;
                case KomokuID.Key3NyusyutukingaKubun:
                case KomokuID.Key3Cd42:

                    editor.ColumnTypes[wideCol].WidthDigits = m_Condition.TantosyaWidthDigits + m_Condition.SysInfo.TantosyaKeta + 2;
                    break;

                case KomokuID.Key3Cd130:

                    // 折り返す列のタイプの幅を調整する
                    editor.ColumnTypes[wideCol].WidthDigits = m_Condition.TekiyoWidthDigits + 2;
                    break;
                case KomokuID.Key3Cd60:

                    // 折り返す列のタイプの幅を調整する
                    editor.ColumnTypes[wideCol].WidthDigits = m_Condition.TekiyoWidthDigits + m_Condition.SysInfo.TekiyoKeta + 2;
                    break;
                case KomokuID.Key3Cd81:
                    // 折り返す列のタイプの幅を調整する
                    editor.ColumnTypes[wideCol].WidthDigits = m_Condition.ChokusosakiWidthDigits + m_Condition.SysInfo.ChokusosakiKeta + 2;
                    break;
                case KomokuID.Key3Project:
                    // A fixed 16 is added in place of a SysInfo digit count: ProjectWidthDigits 20
                    // gives 20 + 16 + 2 = 38.
                    editor.ColumnTypes[wideCol].WidthDigits = m_Condition.ProjectWidthDigits + 16 + 2;
                    break;

                case KomokuID.Key3Kikaku:

                    // Only Key3KikakuKatabanWidthDigits and the margin of 2 count; no code digits
                    // are added.
                    editor.ColumnTypes[wideCol].WidthDigits = m_Condition.Key3KikakuKatabanWidthDigits + 2;

                    break;
                case KomokuID.Key3Lot:

                    // The long width (product code digits, lot digits, sisu_digit, 2 and the
                    // product info width) applies only when neither Key1 nor Key2 is the product
                    // code key or contains a lot key. Otherwise only the lot is shown, floored at
                    // MIN_SIZE: LotNoKeta 10 gives Math.Max(12, 20) = 20.
                    if (!m_Condition.Key1ContainsLotKey
                        && !m_Condition.Key2ContainsLotKey
                        && m_Condition.Key1 != KomokuID.Key3SyohinScd
                        && m_Condition.Key2 != KomokuID.Key3SyohinScd)
                    {
                        editor.ColumnTypes[wideCol].WidthDigits = m_Condition.SysInfo.SyohinKeta
                            + m_Condition.SysInfo.LotNoKeta + sisu_digit + 2 + m_Condition.SyohinInfoWidthDigits;
                    }
                    else
                    {
                        // 商品コードを含まない
                        editor.ColumnTypes[wideCol].WidthDigits = Math.Max(m_Condition.SysInfo.LotNoKeta + 2, MIN_SIZE);
                    }

                    break;

                case KomokuID.Key3SyohinCodeAndLotNo:

                    if (!m_Condition.Key1ContainsLotKey
                        && !m_Condition.Key2ContainsLotKey
                        && m_Condition.Key1 != KomokuID.Key3SyohinScd
                        && m_Condition.Key2 != KomokuID.Key3SyohinScd)
                    {

                        // A fixed 8 takes the place of LotNoKeta: SyohinKeta 13 and
                        // SyohinInfoWidthDigits 30 give 13 + 8 + 1 + 2 + 30 = 54. The other branch
                        // uses MIN_SIZE alone, without Math.Max.
                        int DIG_PLUS_SURYO_SINCHOKU = 8;
                        editor.ColumnTypes[wideCol].WidthDigits = m_Condition.SysInfo.SyohinKeta
                            + DIG_PLUS_SURYO_SINCHOKU + sisu_digit + 2 + m_Condition.SyohinInfoWidthDigits;
                    }
                    else
                    {
                        // 商品コードを含まない
                        editor.ColumnTypes[wideCol].WidthDigits = MIN_SIZE;
                    }

                    break;

                default:

                    // Any Key3 not listed above falls back to SonotaWidthDigits + 2.
                    editor.ColumnTypes[wideCol].WidthDigits = m_Condition.SonotaWidthDigits + 2;

                    break;
            }


        }

        /// <summary>
        /// 調整時に表示しない列設定
        /// </summary>
        /// <returns>表示しない列</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // Each column is added when its output flag is false, and the list is returned to the
            // base layout editor as the columns not to show.
            var invisibleColumns = new List<string>();
            // Read once; when it is false, ColGenka, ColArarieki and ColRiekiRitsu are listed
            // whatever IsGenka, IsArarieki and IsRiekiritsu hold.
            var isArariekiUser = m_Condition.SysInfo.IsArariekiUser;

            //--------------------------------  数量関係  ----------------------------------
            if (!m_Condition.IsSyukaSu)
            {
                invisibleColumns.Add("ColSyukasu");
            }
            if (!m_Condition.IsHenpinSu)
            {
                invisibleColumns.Add("ColHenpinsu");
            }
            if (!m_Condition.IsJunUriageSu)
            {
                invisibleColumns.Add("ColJunUriagesu");
            }
            // Listed even when IsKariNohinsu is true if IsDenkuGoto or IsKariNohin is set, the
            // same case in which the dialog forces the item checked.
            if (m_Condition.IsDenkuGoto || m_Condition.IsKariNohin || !m_Condition.IsKariNohinsu)
            {
                //仮伝・伝区データがある場合は必ずにする！
                invisibleColumns.Add("ColKariNohinsu");
            }


            //--------------------------------  売上高  ----------------------------------
            if (!this.m_Condition.IsUriage)
            {
                // Column names do not always follow the dialog keys (Uriagedaka maps to
                // ColUriageSyohin, Syohizei to ColSyohizeiTo), so a layout rename must be changed
                // here using the layout name.
                invisibleColumns.Add("ColUriageSyohin");
            }
            if (!this.m_Condition.IsHenpin)
            {
                invisibleColumns.Add("ColHenpin");
            }
            if (!this.m_Condition.IsTeiseiNebiki)
            {
                invisibleColumns.Add("ColTeiseiNebiki");
            }
            if (!this.m_Condition.IsTorihikiGokei)
            {
                invisibleColumns.Add("ColTorihikiGokei");
            }
            if (!this.m_Condition.IsSyohizei)
            {
                invisibleColumns.Add("ColSyohizeiTo");
            }
            if (!this.m_Condition.IsHeikinBaika)
            {
                invisibleColumns.Add("ColHeikinBaika");
            }
            if (!isArariekiUser || !this.m_Condition.IsGenka)
            {
                invisibleColumns.Add("ColGenka");
            }
            if (!isArariekiUser || !this.m_Condition.IsArarieki)
            {
                invisibleColumns.Add("ColArarieki");
            }
            if (!isArariekiUser || !this.m_Condition.IsRiekiritsu)
            {
                invisibleColumns.Add("ColRiekiRitsu");
            }

            //----------------------------------  商品項目  ------------------------------------
            if (this.m_Condition.SysInfo.SyohinKomoku1Gokei == OnOffType.Off || !this.m_Condition.IsSyohinKomoku1)
            {
                // User-defined columns are listed when their SysInfo Gokei switch is Off or the
                // matching condition flag is false.
                invisibleColumns.Add("ColSyohinKomoku1");
            }
            if (this.m_Condition.SysInfo.SyohinKomoku2Gokei == OnOffType.Off || !this.m_Condition.IsSyohinKomoku2)
            {
                invisibleColumns.Add("ColSyohinKomoku2");
            }
            if (this.m_Condition.SysInfo.SyohinKomoku3Gokei == OnOffType.Off || !this.m_Condition.IsSyohinKomoku3)
            {
                invisibleColumns.Add("ColSyohinKomoku3");
            }

            //----------------------------------  売上項目  ------------------------------------
            if (this.m_Condition.SysInfo.UriageKomoku1Gokei == OnOffType.Off || !this.m_Condition.IsUriageKomoku1)
            {
                invisibleColumns.Add("ColUriageKomoku1");
            }
            if (this.m_Condition.SysInfo.UriageKomoku2Gokei == OnOffType.Off || !this.m_Condition.IsUriageKomoku2)
            {
                invisibleColumns.Add("ColUriageKomoku2");
            }
            if (this.m_Condition.SysInfo.UriageKomoku3Gokei == OnOffType.Off || !this.m_Condition.IsUriageKomoku3)
            {
                invisibleColumns.Add("ColUriageKomoku3");
            }

            return invisibleColumns;
        }



        /// <summary>
        /// 調整時に表示しないセル設定
        /// </summary>
        /// <returns>表示しないセル</returns>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {

            // Returned empty, so no cell names are passed on for hiding.
            var invisibleCells = new List<string>();

            return invisibleCells;
        }

        /// <summary>
        /// 調整時に表示しない行設定
        /// </summary>
        /// <returns>表示しない行</returns>
        protected override IEnumerable<string> GetInvisibleRowNames()
        {

            // Likewise empty; the row choice is made in SetRowDigits instead.
            var invisibleRows = new List<string>();

            return invisibleRows;
        }

        /// <summary>
        /// 項目名を設定する
        /// </summary>
        /// <param name="editor"></param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
        }


        /// <summary>
        /// 行の桁数を変更する
        /// </summary>
        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // Row switching applies only to non-Excel tabular output; otherwise the row types are
            // left as they are before base.SetRowDigits runs.
            if (!this.m_IsExcel && this.m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                // 品名２
                if (this.m_Condition.IsSyohinMei2)
                {
                    // かつ規格・カラー・サイズのいずれかがオンであり、品番のとき
                    if ((this.m_Condition.IsKikaku || this.m_Condition.IsColor || this.m_Condition.IsSize)
                        && (this.m_Condition.Key3 == KomokuID.Key3SyohinScd))
                    {
                        // ３行目を表示
                        editor.RowTypes["RowDefault_3Line"].Default = true;
                        // Each branch sets exactly one of the two row types as Default, so this
                        // method never leaves both the three-line and the single-line row set as
                        // default.
                        editor.RowTypes["RowDefault"].Default = false;
                    }
                    else
                    {
                        // Taken when SyohinMei2 is on but Kikaku, Color and Size are all off, or
                        // Key3 is not the product code key; for example, SyohinMei2 with Color on
                        // but a customer Key3 still gives the single-line row.
                        editor.RowTypes["RowDefault_3Line"].Default = false;
                        editor.RowTypes["RowDefault"].Default = true;
                    }
                }
                else
                {
                    editor.RowTypes["RowDefault_3Line"].Default = false;
                    editor.RowTypes["RowDefault"].Default = true;
                }
            }

            // The base call runs for every output type, and the builder it returns is passed back
            // to the caller.
            return base.SetRowDigits(editor);
        }

        #endregion
    }
}
