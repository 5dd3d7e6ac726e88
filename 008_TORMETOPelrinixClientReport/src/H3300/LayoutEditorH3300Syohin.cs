/*
 * Adjusts a report layout for the Key3 column of the H3300 condition. It picks which of two row
 * types is the default, sets the ColKey3 width, and lists the columns and cells to hide. Every
 * decision reads the BEH3300Condition and the output options passed to the constructor, so the
 * layout follows the condition as it stands when each override runs. SetRowDigits changes the
 * builder's row types and then hands on to the base class. SetColumnDigits writes a single column
 * width. The three GetInvisible methods change nothing and only build and return name lists.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;


namespace TORMETO.Pelrinix.Client.Report.H3300
{
    /// <summary>
    /// 商品に関してのレイアウトクラス
    /// </summary>
    class LayoutEditorH3300Syohin : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Holds the check flags, the Key1 to Key3 items, the width digits and SysInfo that every
        /// override reads. No member of this class writes to it.
        /// </summary>
        private BEH3300Condition m_CheckedIndices;
        /// <summary>
        /// Of this object, only OtherOutputCondition.IsTabular is read, and only in SetRowDigits.
        /// </summary>
        private readonly OutputConditionEx m_OutputCondition;
        /// <summary>
        /// When this is true, SetRowDigits leaves the builder's row-type defaults as they already
        /// are.
        /// </summary>
        private readonly bool m_IsExcel;
        /// <summary>
        /// チェック対象のインデックスと帳票サイズ指定リストから出力情報生成クラスを設定する
        /// </summary>
        /// <param name="checkedIndices">チェック対象のインデックスと帳票サイズ指定リスト</param>
        public LayoutEditorH3300Syohin(BEH3300Condition checkedIndices, OutputConditionEx outputCondition, bool isExcel)
        {
            m_CheckedIndices = checkedIndices;
            m_OutputCondition = outputCondition;
            m_IsExcel = isExcel;
        }
        
        /// <summary>
        /// 帳票の改ページ桁数を指定する
        /// </summary>
        /// <param name="editor">帳票大枠の出力情報クラス</param>
        /// <returns>帳票大枠の改ページ桁数が設定された出力情報クラス</returns>
        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            //Excel(Excel Excel(表形式)の場合は、対象外)ではなく、明細行タイプが表形式明細の場合、タイトル領域3行の帳票を使用するかどうか判定に合った設定へ変更
            if(!m_IsExcel && m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                //規格、色、サイズのいずれかのチェックがONの場合
                if (m_CheckedIndices.IsKikaku || m_CheckedIndices.IsColor || m_CheckedIndices.IsSize)
                {
                    //商品名２のチェックがONで、集計キー３が商品の場合
                    if (m_CheckedIndices.IsSyohinMei2 && m_CheckedIndices.Key3 == KomokuID.Syohin)
                    {
                        // The three-line row becomes the default only when the output is tabular
                        // and not Excel, at least one of IsKikaku, IsColor and IsSize is on,
                        // IsSyohinMei2 is on, and Key3 is Syohin. The early return skips the reset
                        // below.
                        editor.RowTypes["RowDefault_3Line"].Default = true;
                        editor.RowTypes["RowDefault"].Default = false;
                        return base.SetRowDigits(editor);
                    }
                }
                // Every other tabular, non-Excel case reaches this line, for example IsColor on
                // with Key3 Tokuisaki. Both flags are set here, so exactly one of the two row
                // types ends up as the default.
                editor.RowTypes["RowDefault_3Line"].Default = false;
                editor.RowTypes["RowDefault"].Default = true;
            }
            // This line is reached for Excel or non-tabular output with the row types untouched,
            // or after the reset above.
            return base.SetRowDigits(editor);
        }

        /// <summary>
        /// 帳票大枠の出力情報の各列の桁数を変更する
        /// </summary>
        /// <param name="editor">帳票大枠の出力情報クラス</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            //最小桁数
            const int MinKeta = 20;

            //抜き桁の桁数
            const int NukiDigits = 1;

            //期限の桁数
            const int KigenDigits = 8;

            // The width depends on Key3. Most cases add 2 to a SysInfo digit count, then add the
            // width digits set through the digits dialog. For example, TokuisakiKeta 6 and
            // TorihikisakiWidthDigits 30 give 6 + 2 + 30 = 38.
            int columnWidth = 0;
            //集計キー３の項目に応じて桁数を決定する
            switch (m_CheckedIndices.Key3)
            {
                //得意先
                case KomokuID.Tokuisaki:
                    columnWidth = m_CheckedIndices.SysInfo.TokuisakiKeta + 2 + m_CheckedIndices.TorihikisakiWidthDigits;
                    break;

                //得意先区分
                case KomokuID.TokuisakiKubun1:
                case KomokuID.TokuisakiKubun2:
                case KomokuID.TokuisakiKubun3:
                case KomokuID.TokuisakiKubun4:
                case KomokuID.TokuisakiKubun5:
                    columnWidth = m_CheckedIndices.SysInfo.TokuisakiKubunKeta + 2 + m_CheckedIndices.TorihikisakiKubunWidthDigits;
                    break;

                //商品
                case KomokuID.Syohin:
                    // With IsScd on, the width adds SyohinKeta and 2 to the width digits. With
                    // IsScd off, the width is SyohinInfoWidthDigits alone, with no +2.
                    if (m_CheckedIndices.IsScd)
                    {
                        columnWidth = m_CheckedIndices.SysInfo.SyohinKeta + 2 + m_CheckedIndices.SyohinInfoWidthDigits;
                    }
                    else
                    {
                        columnWidth = m_CheckedIndices.SyohinInfoWidthDigits;
                    }
                    break;

                //商品区分
                case KomokuID.SyohinKubun1:
                case KomokuID.SyohinKubun2:
                case KomokuID.SyohinKubun3:
                case KomokuID.SyohinKubun4:
                case KomokuID.SyohinKubun5:
                    columnWidth = m_CheckedIndices.SysInfo.SyohinKubunKeta + 2 + m_CheckedIndices.SyohinKubunWidthDigits;
                    break;

                //担当者
                case KomokuID.Tantosya:
                case KomokuID.TokuisakiTantosya:
                    columnWidth = m_CheckedIndices.SysInfo.TantosyaKeta + 2 + m_CheckedIndices.TantosyaWidthDigits;
                    break;

                //部門
                case KomokuID.Bumon:
                case KomokuID.TantosyaBumon:
                    columnWidth = m_CheckedIndices.SysInfo.BumonKeta + 2 + m_CheckedIndices.BumonWidthDigits;
                    break;

                //部門階層
                case KomokuID.BumonKaiso:
                    // The BumonKaiso case is the Bumon width plus NukiDigits. For example,
                    // BumonKeta 4 and BumonWidthDigits 20 give 4 + 1 + 2 + 20 = 27.
                    columnWidth = m_CheckedIndices.SysInfo.BumonKeta + NukiDigits + 2 + m_CheckedIndices.BumonWidthDigits;
                    break;

                //摘要
                case KomokuID.Tekiyo:
                    columnWidth = m_CheckedIndices.SysInfo.TekiyoKeta + 2 + m_CheckedIndices.TekiyoWidthDigits;
                    break;

                //摘要名
                case KomokuID.TekiyoMei:
                    // TekiyoMei has no SysInfo digit part: it is the width digits plus 2.
                    columnWidth = m_CheckedIndices.TekiyoWidthDigits + 2;
                    break;

                //商品基本型番
                case KomokuID.KikakuKataban:
                    columnWidth = m_CheckedIndices.Key3KikakuKatabanWidthDigits + 2;
                    break;

                //その他
                case KomokuID.Hiduke:
                case KomokuID.Color:
                case KomokuID.Size:
                case KomokuID.ColorSize:
                case KomokuID.Nengetsu:
                    // These five Key3 items all share the single SonotaWidthDigits value from the
                    // dialog's その他 item.
                    columnWidth = m_CheckedIndices.SonotaWidthDigits + 2;
                    break;
                    
                //直送先
                case KomokuID.Chokusosaki:
                    columnWidth = m_CheckedIndices.SysInfo.ChokusosakiKeta + 2 + m_CheckedIndices.ChokusosakiWidthDigits;
                    break;

                //プロジェクト
                case KomokuID.Project:
                    // Project uses the fixed value 18 in place of a SysInfo count, plus
                    // ProjectWidthDigits.
                    columnWidth = 18 + m_CheckedIndices.ProjectWidthDigits;
                    break;

                //商品ロット
                case KomokuID.SyohinLot:
                    //集計キーにロットキーが含まれていない場合
                    if (!m_CheckedIndices.Key1ContainsLotKey && !m_CheckedIndices.Key2ContainsLotKey && m_CheckedIndices.Key1 != KomokuID.Syohin && m_CheckedIndices.Key2 != KomokuID.Syohin)
                    {
                        // This branch runs when neither Key1 nor Key2 is Syohin or contains a lot
                        // key. The column then holds the Syohin part, LotNoKeta, one NukiDigits, 2
                        // and SyohinInfoWidthDigits. For example, 10 + 8 + 1 + 2 + 30 = 51.
                        columnWidth = m_CheckedIndices.SysInfo.SyohinKeta + m_CheckedIndices.SysInfo.LotNoKeta + NukiDigits + 2 + m_CheckedIndices.SyohinInfoWidthDigits;
                    }
                    else
                    {
                        // Otherwise only the lot part is sized, with MinKeta as the floor.
                        // LotNoKeta 10 gives Max(12, 20) = 20, and LotNoKeta 25 gives 27.
                        columnWidth = System.Math.Max(m_CheckedIndices.SysInfo.LotNoKeta + 2, MinKeta);
                    }
                    break;

                //商品期限
                case KomokuID.SyohinKigen:
                    //集計キーにロットキーが含まれていない場合
                    if (!m_CheckedIndices.Key1ContainsLotKey && !m_CheckedIndices.Key2ContainsLotKey && m_CheckedIndices.Key1 != KomokuID.Syohin && m_CheckedIndices.Key2 != KomokuID.Syohin)
                    {
                        // This uses the same Key1/Key2 test as SyohinLot, but KigenDigits (8)
                        // takes the place of LotNoKeta.
                        columnWidth = m_CheckedIndices.SysInfo.SyohinKeta + KigenDigits + NukiDigits + 2 + m_CheckedIndices.SyohinInfoWidthDigits;
                    }
                    else
                    {
                        // This case uses a flat MinKeta (20), with no Max against a SysInfo count.
                        columnWidth = MinKeta;
                    }
                    break;
                
                default:
                    // Any other Key3 returns before the assignment, so ColKey3 keeps the width the
                    // layout already has.
                    return;
            }

            //集計キー３列の桁数を設定する
            editor.ColumnTypes["ColKey3"].WidthDigits = columnWidth;
        }

        /// <summary>
        /// 非表示設定にする列名を指定する
        /// </summary>
        /// <returns>非表示にする列名リスト</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // The list starts empty, and each failed test below adds one distinct column name.
            // With every flag on and every SysInfo setting on, nothing is hidden.
            List<string> invisibleItems = new List<string>();

            // When IsArariekiUser is false, ColGenka, ColArarieki and ColRiekiRitsu are hidden
            // whatever their own check flags say.
            var isArariekiUser = m_CheckedIndices.SysInfo.IsArariekiUser;

            //登録.チェック項目がオフの時（チェックボックスが表示されている場合のみ）
            if (!m_CheckedIndices.IsJucSu)
            {
                //受注数を非表示にする
                invisibleItems.Add("ColJuchusu");
            }
            if (!m_CheckedIndices.IsJucKingaku)
            {
                //受注金額を非表示にする
                invisibleItems.Add("ColJuchuKingaku");
            }
            if (!m_CheckedIndices.IsZei)
            {
                //消費税を非表示にする
                invisibleItems.Add("ColSyohizeiTo");
            }
            if (!isArariekiUser || !m_CheckedIndices.IsGenka)
            {
                //原価を非表示にする
                invisibleItems.Add("ColGenka");
            }
            if (!isArariekiUser || !m_CheckedIndices.IsArari)
            {
                //粗利益を非表示にする
                invisibleItems.Add("ColArarieki");
            }
            if (!isArariekiUser || !m_CheckedIndices.IsRitu)
            {
                //粗利率を非表示にする
                invisibleItems.Add("ColRiekiRitsu");
            }
            if (!m_CheckedIndices.IsSyukkaSu)
            {
                //出荷数を非表示にする
                invisibleItems.Add("ColSyukasu");
            }
            if (!m_CheckedIndices.IsJucZansu)
            {
                //受注残数を非表示にする
                invisibleItems.Add("ColJuchuZansu");
            }
            // Each of the six Komoku columns after this needs two things to stay visible: its
            // SysInfo Gokei setting must not be OFF, and its IsSKomoku or IsUKomoku flag must be
            // on. Either failing alone hides it.
            if (!m_CheckedIndices.IsJucZandaka)
            {
                //受注残高を非表示にする
                invisibleItems.Add("ColJuchuZandaka");
            }

            //商品項目１の設定がオフの時
            if (m_CheckedIndices.SysInfo.SyohinKomoku1Gokei == OnOffType.OFF || !m_CheckedIndices.IsSKomoku1)
            {
                //商品項目１を非表示にする
                invisibleItems.Add("ColSyohinKomoku1");
            }
            
            //商品項目２の設定がオフの時
            if (m_CheckedIndices.SysInfo.SyohinKomoku2Gokei == OnOffType.OFF || !m_CheckedIndices.IsSKomoku2)
            {
                //商品項目２を非表示にする
                invisibleItems.Add("ColSyohinKomoku2");
            }
            
            //商品項目３の設定がかオフの時
            if (m_CheckedIndices.SysInfo.SyohinKomoku3Gokei == OnOffType.OFF || !m_CheckedIndices.IsSKomoku3)
            {
                //商品項目３を非表示にする
                invisibleItems.Add("ColSyohinKomoku3");
            }
            
            //売上項目１の設定がオフの時
            if (m_CheckedIndices.SysInfo.UriageKomoku1Gokei == OnOffType.OFF || !m_CheckedIndices.IsUKomoku1)
            {
                //売上項目１を非表示にする
                invisibleItems.Add("ColUriageKomoku1");
            }
            
            //売上項目２の設定がオフの時
            if (m_CheckedIndices.SysInfo.UriageKomoku2Gokei == OnOffType.OFF || !m_CheckedIndices.IsUKomoku2)
            {
                //売上項目２を非表示にする
                invisibleItems.Add("ColUriageKomoku2");
            }
            
            //売上項目３の設定がオフの時
            if (m_CheckedIndices.SysInfo.UriageKomoku3Gokei == OnOffType.OFF || !m_CheckedIndices.IsUKomoku3)
            {
                //売上項目３を非表示にする
                invisibleItems.Add("ColUriageKomoku3");
            }

            // Each name can appear at most once, because each test adds a different name.
            return invisibleItems;
        }
        
        /// <summary>
        /// 非表示設定にするセル名を指定する
        /// </summary>
        /// <returns>非表示にするセル名リスト</returns>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            // TitleAnother is hidden if IsCalcDateEmpty or IsNokiDateEmpty is true. With both
            // false, the list is returned empty.
            List<string> invisibleItems = new List<string>();

            //計上日または納期が空白の場合
            if (m_CheckedIndices.IsCalcDateEmpty || m_CheckedIndices.IsNokiDateEmpty)
            {
                //その他を非表示にする
                invisibleItems.Add("TitleAnother");
            }

            return invisibleItems;
        }

        /// <summary>
        /// 非表示設定にする行名を指定する
        /// </summary>
        /// <returns>非表示にする行名リスト</returns>
        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            // No rows are hidden. An empty list is returned rather than null.
            return new List<string>();
        }
    }  
}
