/*
 * Adjusts the printed layout of the by-product order summary from a BEH3300Condition given at
 * construction. SetColumnDigits sizes the Key3 column according to the extraction key, using code
 * digit counts from the system settings plus name widths held in the condition.
 * GetInvisibleColumnNames hides amount and subject columns that are not selected or not allowed.
 * GetInvisibleCellNames hides the TitleAnother cell when either date is empty. No rows are hidden,
 * and AdjustItems leaves the detail rows unchanged.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H3300
{
    /// <summary>
    /// 商品別受注集計表のレイアウトエディタです
    /// </summary>
    internal class LayoutEditorH3300Tokui : PelrinixReportLayoutEditor
    {

        /// <summary>
        /// Every override reads this condition and its SysInfo, so it must not be null.
        /// </summary>
        private BEH3300Condition m_CheckedIndices;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="checkedIndices">チェックされているインデックス</param>
        public LayoutEditorH3300Tokui(BEH3300Condition checkedIndices)
        {
            m_CheckedIndices = checkedIndices;
        }

        /// <summary>
        /// 各入力コントロールに対する出力幅。DB 上の値が int のものは +2。
        /// decimal のものはその値の桁数を指定する。
        /// </summary>
        /// <param name="editor"></param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // For most keys the width is the code digits from the system settings, plus 2, plus
            // the name width. For example, Torihikisaki with ShireKeta 6 and
            // TorihikisakiWidthDigits 20 gives 28. Key3 values not listed, such as SyohinScdAdmin,
            // leave the width unchanged.
            switch (m_CheckedIndices.Key3)
            {
                // 抽出
                case KomokuID.Tekiyo://摘要
                    // Tekiyo adds no code digits, only its width plus 2.
                    editor.ColumnTypes[OutputDesignLayoutBuilder.ColKey3].WidthDigits = this.m_CheckedIndices.TekiyoWidthDigits + 2;
                    break;
                case KomokuID.HattyuuBangou://発注番号
                case KomokuID.HattyuuBangouKomoku1://発注番号･摘要1
                case KomokuID.Sonota://その他
                    // HattyuuBangou, HattyuuBangouKomoku1 and Sonota share SonotaWidthDigits.
                    editor.ColumnTypes[OutputDesignLayoutBuilder.ColKey3].WidthDigits = this.m_CheckedIndices.SonotaWidthDigits + 2;
                    break;
                case KomokuID.Torihikisaki://取引先
                    editor.ColumnTypes[OutputDesignLayoutBuilder.ColKey3].WidthDigits = this.m_CheckedIndices.SysInfo.ShireKeta + 2 + this.m_CheckedIndices.TorihikisakiWidthDigits;
                    break;
                case KomokuID.Bumon://部門
                    // Bumon adds one more digit than the other keys. With BumonKeta 3 and
                    // BumonWidthDigits 10, the width is 3+1+2+10=16.
                    editor.ColumnTypes[OutputDesignLayoutBuilder.ColKey3].WidthDigits = this.m_CheckedIndices.SysInfo.BumonKeta + 1 + 2 + this.m_CheckedIndices.BumonWidthDigits;
                    break;
                case KomokuID.Tantousya1://担当者1
                case KomokuID.Tantousya2://担当者2
                    // Tantousya1 and Tantousya2 use the Bumon digit counts without the extra 1.
                    // Tantosya1Code and Tantosya2Code instead use TantosyaKeta.
                    editor.ColumnTypes[OutputDesignLayoutBuilder.ColKey3].WidthDigits = this.m_CheckedIndices.SysInfo.BumonKeta + 2 + this.m_CheckedIndices.BumonWidthDigits;
                    break;
                case KomokuID.Tantosya1Code://担当者1コード
                case KomokuID.Tantosya2Code://担当者2コード
                    editor.ColumnTypes[OutputDesignLayoutBuilder.ColKey3].WidthDigits = this.m_CheckedIndices.SysInfo.TantosyaKeta + 2 + this.m_CheckedIndices.TantosyaWidthDigits;
                    break;
                case KomokuID.TorihikisakiKubunAdmin://取引先区分
                case KomokuID.TorihikisakiKubun2Admin://取引先区分2
                case KomokuID.TorihikisakiKubun3Admin://取引先区分3
                case KomokuID.TorihikisakiKubun4Admin://取引先区分4
                case KomokuID.TorihikisakiKubun5Admin://取引先区分5
                    // All five customer-category keys share TokuisakiKubunKeta and
                    // TorihikisakiKubunWidthDigits.
                    editor.ColumnTypes[OutputDesignLayoutBuilder.ColKey3].WidthDigits = this.m_CheckedIndices.SysInfo.TokuisakiKubunKeta + 2 + this.m_CheckedIndices.TorihikisakiKubunWidthDigits;
                    break;
                case KomokuID.TekiyoKubun://摘要区分
                    editor.ColumnTypes[OutputDesignLayoutBuilder.ColKey3].WidthDigits = this.m_CheckedIndices.SysInfo.TekiyoKeta + 2 + this.m_CheckedIndices.TekiyoWidthDigits;
                    break;
                case KomokuID.ChokuSosakiScd://直送先コード
                    editor.ColumnTypes[OutputDesignLayoutBuilder.ColKey3].WidthDigits = this.m_CheckedIndices.SysInfo.ChokusosakiKeta + 2 + this.m_CheckedIndices.ChokusosakiWidthDigits;
                    break;
                case KomokuID.Project:
                    // Project uses a fixed 18 in place of digits from the system settings.
                    editor.ColumnTypes[OutputDesignLayoutBuilder.ColKey3].WidthDigits = 18 + this.m_CheckedIndices.ProjectWidthDigits;
                    break;
            }

        }

        /// <summary>
        /// 動的に非表示にするコントロールが含まれている行の名称を取得します
        /// </summary>
        /// <returns>行名称のリスト</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            List<string> result = new List<string>();

            // Genka, Ararieki and RiekiRitsu are hidden for users who are not IsArariekiUser even
            // when their flags are set; for example, IsGenka true with arariekiUser false still
            // hides ColGenka.
            Boolean arariekiUser = this.m_CheckedIndices.SysInfo.IsArariekiUser;

            // A column is hidden whenever its item is unchecked. Quantity and product-attribute
            // columns are not in this list, so this method never hides them.
            if (!m_CheckedIndices.IsJucKingaku) { result.Add(OutputDesignLayoutBuilder.ColJuchuKingaku); }
            if (!m_CheckedIndices.IsZei) { result.Add(OutputDesignLayoutBuilder.ColSyohizeiTo); }
            if (!arariekiUser || !m_CheckedIndices.IsGenka)
            {
                result.Add(OutputDesignLayoutBuilder.ColGenka);
            }
            if (!arariekiUser || !m_CheckedIndices.IsArari)
            {
                result.Add(OutputDesignLayoutBuilder.ColArarieki);
            }
            if (!arariekiUser || !m_CheckedIndices.IsRitu)
            {
                result.Add(OutputDesignLayoutBuilder.ColRiekiRitsu);
            }
            if (!m_CheckedIndices.IsJucZandaka) { result.Add(OutputDesignLayoutBuilder.ColJuchuZandaka); }

            // A subject column is hidden when its Gokei setting is No or its item is unchecked. It
            // is shown only when both allow it.
            if (this.m_CheckedIndices.SysInfo.SyohinKomoku1Gokei == OnOffType.No ||
                !m_CheckedIndices.IsSKomoku1)
            {
                result.Add(OutputDesignLayoutBuilder.ColSyohinKomoku1);
            }
            if (this.m_CheckedIndices.SysInfo.SyohinKomoku2Gokei == OnOffType.No ||
                !m_CheckedIndices.IsSKomoku2)
            {
                result.Add(OutputDesignLayoutBuilder.ColSyohinKomoku2);
            }
            if (this.m_CheckedIndices.SysInfo.SyohinKomoku3Gokei == OnOffType.No ||
                !m_CheckedIndices.IsSKomoku3)
            {
                result.Add(OutputDesignLayoutBuilder.ColSyohinKomoku3);
            }
            if (this.m_CheckedIndices.SysInfo.UriageKomoku1Gokei == OnOffType.No ||
                !m_CheckedIndices.IsUKomoku1)
            {
                result.Add(OutputDesignLayoutBuilder.ColUriageKomoku1);
            }
            if (this.m_CheckedIndices.SysInfo.UriageKomoku2Gokei == OnOffType.No ||
                !m_CheckedIndices.IsUKomoku2)
            {
                result.Add(OutputDesignLayoutBuilder.ColUriageKomoku2);
            }
            if (this.m_CheckedIndices.SysInfo.UriageKomoku3Gokei == OnOffType.No ||
                !m_CheckedIndices.IsUKomoku3)
            {
                result.Add(OutputDesignLayoutBuilder.ColUriageKomoku3);
            }

            return result;
        }

        /// <summary>
        /// 動的に非表示にするコントロールの名称を取得します
        /// </summary>
        /// <returns>コントロール名のリスト</returns>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            List<string> result = new List<string>();
            // TitleAnother is hidden if either date is empty; both must be set for it to show.
            if (this.m_CheckedIndices.IsCalcDateEmpty || this.m_CheckedIndices.IsNokiDateEmpty)
            {
                result.Add(OutputDesignLayoutBuilder.TitleAnother);
            }
            return result;
        }

        /// <summary>
        /// 動的に非表示にするコントロールが含まれている行の名称を取得します
        /// </summary>
        /// <returns>行名称のリスト</returns>
        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            // An empty list, so no row is hidden.
            List<string> result = new List<string>();

            return result;
        }

        /// <summary>
        /// 明細行の高さを調整します
        /// </summary>
        /// <param name="editor">エディター</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
        }
    }
}
