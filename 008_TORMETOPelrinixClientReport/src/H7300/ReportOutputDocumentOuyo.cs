/*
 * Lays out one report format by hooking the base document's record and item events, with behaviour
 * chosen by the Paper value of the first condition in context.Header (Ouyo, OuyoLine, OuyoSyohin
 * or another). SetMeisaiRowType adds extra row-type names to a record's AnyRowTypes list.
 * OnBeforeRecordOutput checks whether the record plus those extras fit and can force a new page;
 * OnAfterRecordOutput inserts them as rows, followed by blank or tegata-number rows from
 * InsertRowBlank. OnBeginItemPrint fills header captions, customer names, page and date, and
 * formats, fills or cancels detail fields. CSV output skips both record hooks.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using static TORMETO.Pelrinix.BusinessEntity.BEH7300;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H7300
{
    /// <summary>
    /// 専用書式の出力物を表します。
    /// </summary>
    internal class ReportOutputDocumentOuyo : H7300OutputDocumentBase
    {
        #region 項目定義
        
        /// <summary>
        /// 通常帳票の出力パターンでの「備考」を表す定数です。
        /// </summary>
        private const string BikoCaptionNormal = "備   考";

        /// <summary>
        /// ライン専用書式の出力パターンでの「備考」を表す定数です。
        /// </summary>
        private const string BikoCaptionOuyoLine = "備      考";

        /// <summary>
        /// その他設定情報を取得または設定します。
        /// </summary>
        private OtherOutputCondition otherOutputCondition
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// <see cref="Client.Report.H7300.ReportOutputDocumentOuyo" /> クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="outputCondition">その他設定情報を表す <see cref="OtherOutputCondition" /> クラスのインスタンス。</param>
        public ReportOutputDocumentOuyo(OtherOutputCondition outputCondition)
        {
            // Kept for the whole document; only its IsOutputDate flag is read, when the PrintDate
            // header item is printed.
            this.otherOutputCondition = outputCondition;
        }

        #region オーバーライドメソッド
        
        /// <summary>
        /// 行の出力を開始する前に発生します。
        /// </summary>
        /// <param name="context">現在の出力情報を表す <see cref="DocumentContext" /> クラスのインスタンス。</param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // CSVデータの場合は処理を行わない。
            if (context.OutputType == OutputType.Csv)
            {
                // Page overflow only matters for paged output, so CSV rows never trigger a page
                // break.
                return;
            }

            // Header must be a non-empty List<BEH7300Condition>; every hook in this class reads
            // only element 0. Record is expected to be an H7300OutputEntity.
            List<BEH7300Condition> paras = context.Header as List<BEH7300Condition>;
            H7300OutputEntity dataRow = context.Record as H7300OutputEntity;

            // ライン専用書式、商品専用書式の場合は処理を行わない。
            if (paras[0].Paper == YoshiType.OuyoLine || paras[0].Paper == YoshiType.OuyoSyohin)
            {
                // The two dedicated formats never get a forced page break from this hook; their
                // spacing is handled only by the OuyoLine and OuyoSyohin branches of
                // OnAfterRecordOutput.
                return;
            }

            // 区分が「金額行(2)」で且つマスタ区分が「0～4」の場合、
            // ページ溢れチェックを行う。
            if (dataRow.Kubun == KubunType.KingakuGyo && (dataRow.MasterKubun >= 0 && dataRow.MasterKubun <= 4))
            {
                // A new list is built so the record's own AnyRowTypes is not changed. Example:
                // extras ["RowMeisaiUriage2"] plus RowType "RowMeisaiUriage" are checked as one
                // group.
                List<string> rowTypes = new List<string>(dataRow.AnyRowTypes);
                rowTypes.Add(dataRow.RowType);
                if (!context.IsPrintAbleRow(rowTypes))
                {
                    // If the group cannot be printed on the current page, the record and all its
                    // extra rows move to the next page together, so they are never split.
                    context.NextPage = true;
                }
            }
        }

        /// <summary>
        /// 項目の出力を開始する前に発生します。
        /// </summary>
        /// <param name="context">現在の出力情報を表す <see cref="DocumentContext" /> クラスのインスタンス。</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // The base handler runs first, so each branch below overrides or cancels what it
            // already set.
            base.OnBeginItemPrint(context);

            // Items without a name keep whatever the base handler set.
            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            // ヘッダー行の項目
            if (context.Item.OutputClass == OutputClass.Header)
            {
                List<BEH7300Condition> paras = context.Header as List<BEH7300Condition>;
                H7300OutputEntity dataRow = context.Record as H7300OutputEntity;

                // 得意先
                if (context.Item.Name == "SeikyusakiCodeMei1")
                {
                    if (paras[0].Paper == YoshiType.OuyoLine || paras[0].Paper == YoshiType.OuyoSyohin)
                    {
                        if (PelrinixStringTool.IsNullOrEmpty(dataRow.SeikyusakiMei2))
                        {
                            context.Item.Cancel = true;
                        }
                        else
                        {
                            context.Item.Value = KomokuEdit.EditCode(KomokuID.Tokuisaki, paras[0].SysInfo, dataRow.SeikyusakiCode, dataRow.SeikyusakiMei1);
                        }
                    }
                    else
                    {
                        context.Item.Value = KomokuEdit.EditCode(KomokuID.Tokuisaki, paras[0].SysInfo, dataRow.SeikyusakiCode, dataRow.SeikyusakiMei1);
                    }
                    return;
                }
                
                // 得意先コード名２
                if (context.Item.Name == "SeikyusakiCodeMei2")
                {
                    if (PelrinixStringTool.IsNullOrEmpty(dataRow.SeikyusakiMei2))
                    {
                        context.Item.Value = KomokuEdit.EditCode(KomokuID.Tokuisaki, paras[0].SysInfo, dataRow.SeikyusakiCode, dataRow.SeikyusakiMei1);
                    }
                    else
                    {
                        // The second name is indented by TokuisakiKeta + 2 spaces. For example, a
                        // code width of 6 gives 8 spaces, so the name starts past the code column.
                        context.Item.Value = new string(' ', paras[0].SysInfo.TokuisakiKeta + 2) + dataRow.SeikyusakiMei2;
                    }
                    return;
                }
                
                // 得意先名
                if (context.Item.Name == "SeikyusakiMei2")
                {
                    // Cancelled rather than blanked when empty, matching the SeikyusakiCodeMei1
                    // rule for the dedicated formats.
                    if (PelrinixStringTool.IsNullOrEmpty(dataRow.SeikyusakiMei2))
                    {
                        context.Item.Cancel = true;
                    }
                    else
                    {
                        context.Item.Value = dataRow.SeikyusakiMei2;
                    }
                    return;
                }
                
                // ページ
                if (context.Item.Name == "PageManually")
                {
                    // m_Page comes from the base class. The "#####0" pattern has no padding, so
                    // page 3 prints as "3 ページ" and page 0 prints as "0 ページ".
                    context.Item.Value = m_Page.ToString("#####0") + " ページ";
                    return;
                }
                
                // 作成日
                if (context.Item.Name == "PrintDate")
                {
                    // The date is controlled by the constructor's condition, not by the header
                    // conditions; when off, the whole item is cancelled.
                    if (this.otherOutputCondition.IsOutputDate == true)
                    {
                        // The print date is formatted with the system's Nengo setting, and "作成" is
                        // appended.
                        context.Item.Value = StringConverter.ToDateString("yyyy年2M月2d日|ggyyyy年2M月2d日", paras[0].SysInfo.Nengo, m_PrintDate) + "作成";
                    }
                    else
                    {
                        context.Item.Cancel = true;
                    }
                    return;
                }
                
                // 明細部の見出し
                if (context.Item.Name == "MeiCaption2")
                {
                    // Dedicated product format: the title shows the second product name's caption
                    // when enabled, and the kikaku caption otherwise.
                    if (paras[0].Paper == YoshiType.OuyoSyohin)
                    {
                        // タイトル欄に商品名２を印字する
                        if (paras[0].IsSyohinMei2 == true)
                        {
                            context.Item.Value = paras[0].SysInfo.SyohinMei2Mei;
                        }
                        // タイトル欄に規格を印字する(商品名２未使用の場合)
                        else
                        {
                            context.Item.Value = paras[0].SysInfo.KikakuMei;
                        }
                    }
                    else if (paras[0].Paper == YoshiType.Ouyo)
                    {
                        // 商品名２
                        if (paras[0].IsSyohinMei2 == true)
                        {
                            context.Item.Value = paras[0].SysInfo.SyohinMei2Mei;
                        }
                        // 規格色サイズ
                        else if (paras[0].IsKikakuColorSize == true)
                        {
                            context.Item.Value = KomokuEdit.EditKikakuColorSize(paras[0].SysInfo.KikakuMei, paras[0].SysInfo.ColorMei, paras[0].SysInfo.SizeMei);
                        }
                        // 備考
                        else if (paras[0].IsBiko == true)
                        {
                            context.Item.Value = BikoCaptionNormal; 
                        }
                    }
                    else
                    {
                        // 規格色サイズ
                        if (paras[0].IsKikakuColorSize == true)
                        {
                            context.Item.Value = paras[0].SysInfo.KikakuMei;
                        }
                        // 備考
                        else if (paras[0].IsBiko == true)
                        {
                            // OuyoLine uses the wider-spaced biko caption constant; other formats
                            // use the normal one.
                            if (paras[0].Paper == YoshiType.OuyoLine)
                            {
                                context.Item.Value = BikoCaptionOuyoLine;
                            }
                            else
                            {
                                context.Item.Value = BikoCaptionNormal;
                            }
                        }
                    }
                    return;
                }
                
                // 明細部の見出し
                if (context.Item.Name == "MeiCaption3")
                {
                    // The third caption depends on what MeiCaption2 took. OuyoSyohin puts kikaku
                    // here, and OuyoLine puts the wide biko caption here.
                    if (paras[0].Paper == YoshiType.OuyoSyohin)
                    {
                        // 規格
                        context.Item.Value = paras[0].SysInfo.KikakuMei;
                    }
                    else if (paras[0].Paper == YoshiType.OuyoLine)
                    {
                        // 備考
                        context.Item.Value = BikoCaptionOuyoLine; 
                    }
                    else
                    {
                        // On Ouyo with both SyohinMei2 and KikakuColorSize on, MeiCaption2 already
                        // shows the SyohinMei2 caption, so the combined kikaku/color/size caption
                        // moves here. Every other case gets the normal biko caption.
                        if (paras[0].Paper == YoshiType.Ouyo && paras[0].IsSyohinMei2 == true && paras[0].IsKikakuColorSize == true)
                        {
                            context.Item.Value = KomokuEdit.EditKikakuColorSize(paras[0].SysInfo.KikakuMei, paras[0].SysInfo.ColorMei, paras[0].SysInfo.SizeMei);
                        }
                        // 上記以外の場合
                        else
                        {
                            context.Item.Value = BikoCaptionNormal; 
                        }
                    }
                    return;
                }
                
                // 明細部の見出し
                if (context.Item.Name == "MeiCaption4")
                {
                    // Only Ouyo sets a fourth caption; other formats keep the base value.
                    if (paras[0].Paper == YoshiType.Ouyo)
                    {
                        context.Item.Value = BikoCaptionNormal; 
                    }
                    return;
                }
                
                // 規格色サイズの見出し
                if (context.Item.Name == "ColorCaption" || context.Item.Name == "SizeCaption")
                {
                    // When kikaku/color/size output is off, the color and size captions print as
                    // empty text instead of being cancelled.
                    if (!paras[0].IsKikakuColorSize)
                    {
                        context.Item.Value = string.Empty;
                    }
                }
            }
            // 明細行の項目
            else if (context.Item.OutputClass == OutputClass.Record)
            {
                List<BEH7300Condition> paras = context.Header as List<BEH7300Condition>;
                H7300OutputEntity dataRow = context.Record as H7300OutputEntity;

                if (context.Item.Name == "Hizuke")
                {
                    // When no date is printed for the row, 8 spaces stand in, so the following
                    // suffix column keeps its position.
                    string strHizuke = string.Empty;
                    if (dataRow.IsOutputHizuke)
                    {
                        strHizuke = KomokuEdit.EditDate(paras[0].SysInfo.Nengo, 1, (int)dataRow.Hizuke);
                    }
                    else
                    {
                        strHizuke = new string(' ', 8);
                    }

                    // 出力パターンがライン専用書式かつ明細書式が伝票単位の場合
                    if (paras[0].Paper == YoshiType.OuyoLine && paras[0].MeisaiSyoshiki == MeisaiSyoshikiType.Arashi)
                    {
                        context.Item.Value = strHizuke;
                    }
                    else if (dataRow.Raikan == 1)
                    {
                        context.Item.Value = strHizuke + "*";
                    }
                    else
                    {
                        context.Item.Value = strHizuke + " ";
                    }
                }
                // 単位
                else if (context.Item.Name == "Tani")
                {
                    // マスタ区分が「3」の場合
                    if (dataRow.MasterKubun == 3)
                    {
                        // 出力パターンが専用書式かつ数量が0でない場合
                        if ((paras[0].Paper == YoshiType.OuyoLine || paras[0].Paper == YoshiType.OuyoSyohin) && dataRow.Suryo != 0)
                        {
                            context.Item.Value = "%ﾚｽ";
                        }
                        else
                        {
                            context.Item.Cancel = true;
                        }
                    }
                    // マスタ区分が「3」以外かつ単位出力しない場合
                    else if (paras[0].IsTani == false)
                    {
                        context.Item.Cancel = true;
                    }
                }
                // 値引き単位
                else if (context.Item.Name == "NebikiTani")
                {
                    // マスタ区分が「3」の場合
                    if (dataRow.MasterKubun == 3)
                    {
                        // 数量が0でない場合
                        if (dataRow.Suryo != 0)
                        {
                            context.Item.Value = "%ﾚｽ";
                        }
                        // 数量　＝　0の場合
                        else
                        {
                            context.Item.Cancel = true;
                        }
                    }
                    // マスタ区分が「3」以外の場合
                    else
                    {
                        context.Item.Cancel = true;
                    }
                }
                // 税率or税区分
                else if (context.Item.Name == "ZeiDenku")
                {
                    // The tax column is built in two parts: a rate/kind part, then a mark part.
                    // The first part stays empty for MasterKubun 4 or a zero rate.
                    string strZeiDenku = string.Empty;
                    if (dataRow.MasterKubun != 4 && dataRow.ZeiRitsu != 0)
                    {
                        // With both flags on, rate and kind are combined. With rate only, just the
                        // rate is shown. With mark only, the reduced-rate mark is shown for Keigen
                        // rows.
                        if (paras[0].IsZeiritsu == true && paras[0].IsKeigenZeiritsuMark == true)
                        {
                            strZeiDenku = KomokuEdit.EditZeiSyubetsu(dataRow.ZeiRitsu, dataRow.ZeiSyubetsu, paras[0].SysInfo.KeigenZeiritsuMark);
                        }
                        else if (paras[0].IsZeiritsu == true)
                        {
                            strZeiDenku = KomokuEdit.EditZeiRitsu(dataRow.ZeiRitsu);
                        }
                        else if (paras[0].IsKeigenZeiritsuMark == true)
                        {
                            if (dataRow.ZeiSyubetsu == TaxKind.Keigen)
                            {
                                strZeiDenku = paras[0].SysInfo.KeigenZeiritsuMark;
                            }
                            else
                            {
                                // Non-Keigen rows get spaces equal to the mark's display width; a
                                // mark of width 2 gives two spaces, so later text stays aligned.
                                strZeiDenku = new string(' ', StringTool.GetStringWidth(paras[0].SysInfo.KeigenZeiritsuMark));
                            }
                        }
                    }
                    // With tax identification on, the row's own ZeiMark is appended. Otherwise
                    // only a row whose SaisyuMeisaiFlag is 1 gets EditZeiMark(0) appended.
                    if (paras[0].IsZeiShikibetsu)
                    {
                        strZeiDenku += EditZeiMark(dataRow.ZeiMark);
                    }
                    else if (dataRow.SaisyuMeisaiFlag == 1)
                    {
                        strZeiDenku += EditZeiMark(0);
                    }
                    context.Item.Value = strZeiDenku;
                }
                // 補正
                else if (context.Item.Name == "HoseiDenku")
                {
                    // Rows with HoseiMark 1 show "*", and all others show empty text.
                    if (dataRow.HoseiMark == 1)
                    {
                        context.Item.Value = "*";
                    }
                    else
                    {
                        context.Item.Value = string.Empty;
                    }
                }
                // 補正
                else if (context.Item.Name == "HoseiDenku2")
                {
                    // 出力条件設定の「消費税」列設定区分が「する」且つ補正である場合
                    if (paras[0].OutputSyohizei == ZeiOutputType.Output && dataRow.HoseiMark == 1)
                    {
                        context.Item.Value = "*";
                    }
                    else
                    {
                        context.Item.Value = string.Empty;
                    }
                }
                // 伝区
                else if (context.Item.Name == "Denku")
                {
                    // The value is always set first; the checks below may then cancel it. In
                    // MeisaiSyoshiki values other than Normal it always prints.
                    context.Item.Value = EditDenku(dataRow.Denku);
                    
                    if (paras[0].MeisaiSyoshiki == MeisaiSyoshikiType.Normal)
                    {
                        // For sales and tax detail rows, the slip code shows only when
                        // SaisyuMeisaiFlag is nonzero and slip totals are off. Any other row type
                        // shows it only when slip totals are on.
                        if (dataRow.RowType == "RowMeisaiUriage" || dataRow.RowType == "RowMeisaiZei")
                        {
                            if (dataRow.SaisyuMeisaiFlag == 0 || paras[0].IsDenpyoGokei == true)
                            {
                                context.Item.Cancel = true;
                            }
                        }
                        else
                        {
                            if (paras[0].IsDenpyoGokei == false)
                            { 
                                context.Item.Cancel = true;
                            }
                        }
                    }
                }
                // 数量
                else if (context.Item.Name == "Suryo")
                {
                    // The digit format is applied before the cancel checks, so it is set even for
                    // rows that end up hidden.
                    SetDigitFormat(context, dataRow.SuryoKeta);
                    
                    // MasterKubun 1 and 2 never show quantity. MasterKubun 3 and 4 hide it only
                    // when it is 0; for example, MasterKubun 3 with Suryo 0 prints nothing.
                    if (dataRow.MasterKubun == 1 || dataRow.MasterKubun == 2)
                    {
                        context.Item.Cancel = true;
                    }
                    else if ((dataRow.MasterKubun == 3 || dataRow.MasterKubun == 4) && dataRow.Suryo == 0)
                    {
                        context.Item.Cancel = true;
                    }
                }
                // 単価
                else if (context.Item.Name == "Tanka")
                {
                    // Unit price prints only for MasterKubun 0, using the row's TankaKeta digit
                    // count.
                    if (dataRow.MasterKubun == 0)
                    {
                        SetDigitFormat(context, dataRow.TankaKeta);
                    }
                    else
                    {
                        context.Item.Cancel = true;
                    }
                }
                // 備考における請求書出力時の手数料表記の対応
                // 財務手数料見出し
                else if (context.Item.Name == "KessaiFeeCaption")
                {
                    context.Item.Value = dataRow.KessaiFeeCaption;
                }
                // 決済会社名
                else if (context.Item.Name == "KessaikaisyaMei")
                {
                    context.Item.Value = dataRow.KessaikaisyaMei;
                }
                // 决済手数料（税込）
                else if (context.Item.Name == "KessaiZeikomiFee")
                {
                    // The settlement fee is formatted with the row's unit-price digit count.
                    SetDigitFormat(context, dataRow.TankaKeta);
                }
                // 決済對象査定入金入力入力摘要
                else if (context.Item.Name == "KessaiTekiyo")
                {
                    // The item is cancelled unless both the deposit-tekiyo and settlement-info
                    // flags are on.
                    context.Item.Cancel = IsKessaiTekiyoOutputCancel(paras[0].IsNyukinTekiyo, paras[0].IsKessaiInfo);
                    context.Item.Value = dataRow.KessaiTekiyo;
                }
                // 決済日
                else if (context.Item.Name == "Kessaibi")
                {
                    // The settlement date goes through the same KomokuEdit.EditDate call, with the
                    // same arguments, as the Hizuke column.
                    context.Item.Value = KomokuEdit.EditDate(paras[0].SysInfo.Nengo, 1, (int)dataRow.Kessaibi);
                }
                // 差引入金額
                else if (context.Item.Name == "SashihikiNyukingaku")
                {
                    // The net deposit amount also uses the unit-price digit count.
                    SetDigitFormat(context, dataRow.TankaKeta);
                }
                else if (context.Item.Value != null)
                {
                    // This fallback runs only when the base handler left a non-null value. Irisu
                    // and Hakosu get their own digit counts; other names are left unchanged.
                    switch (context.Item.Name)
                    {
                        case "Irisu":
                            SetDigitFormat(context, dataRow.IrisuKeta);
                            break;
                        case "Hakosu":
                            SetDigitFormat(context, dataRow.HakosuKeta);
                            break;
                    }
                }
            }
        }
        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 決済對象査定入金入力入力摘要の表示設定を判断します。
        /// </summary>
        /// <param name="isNyukinTekiyo">入金摘要印字フラグ</param>
        /// <param name="isKessaiTekiyo">決済入金摘要3印字フラグ</param>
        /// <returns>比較結果を取得します。</returns>
        private bool IsKessaiTekiyoOutputCancel(bool isNyukinTekiyo, bool isKessaiTekiyo)
        {
            // Returns false (show) only for (true, true); the other three flag combinations return
            // true (cancel).
            if (isNyukinTekiyo && isKessaiTekiyo)
            {
                return false;
            }
            else
            {
            	return true;
            }
        }
        #endregion
        
        /// <summary>
        /// Inserts the rows that follow a record, based on the paper, the current row and a
        /// look-ahead at the next row. The dedicated formats return early; the remaining rules go
        /// from most to least specific.
        /// </summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // CSVデータの場合は処理を行わない。
        	if (context.OutputType == OutputType.Csv)
            {
                return;
            }

            List<BEH7300Condition> paras = context.Header as List<BEH7300Condition>;
            H7300OutputEntity dataRow = context.Record as H7300OutputEntity;
            // A null next record means there is no following row. Each branch that inserts rows
            // for the next record checks it for null first.
            H7300OutputEntity dataNextRow = context.PeekNextRecord() as H7300OutputEntity;

            // ライン専用書式
            if (paras[0].Paper == YoshiType.OuyoLine)
            {
                // 伝区0(明細)、規格を出力しない、次行存在、残り行数が２行である場合
                if (paras[0].MeisaiSyoshiki == MeisaiSyoshikiType.Normal
                    && !paras[0].IsKikakuColorSize
                    && !paras[0].IsBiko
                    && !paras[0].IsNyukinTekiyo
                    && dataNextRow != null
                    && dataNextRow.Kikan == KikanType.Chosei
                    && context.IsPrintAbleRowCount("RowZeiUchiwakeCaption") == 2)
                {
                    // ２行までを出力可能にするため、1行分を詰める
                    InsertRowBlank(dataRow, dataNextRow, context);
                }

                // Returning here skips all the generic spacing rules below, so OuyoLine gets at
                // most this one gap per record.
                return;
            }
            // 商品専用書式
            else if (paras[0].Paper == YoshiType.OuyoSyohin)
            {
                // 商品名２・規格を出力しない、次行存在、残り行数が２行である場合
                if (!paras[0].IsSyohinMei2
                    && !paras[0].IsKikakuColorSize
                    && dataNextRow != null
                    && dataNextRow.Kikan == KikanType.Chosei
                    && context.IsPrintAbleRowCount("RowZeiUchiwakeCaption") == 2)
                {
                    // ２行までを出力可能にするため、1行分を詰める
                    InsertRowBlank(dataRow, dataNextRow, context);
                }

                return;
            }

            // 期間が「対象日」の場合
            if (dataRow.Kikan == KikanType.Taisyo)
            {
                // 次行がある場合
                if (dataNextRow != null)
                {
                    InsertRowBlank(dataRow, dataNextRow, context);
                }
            }
            // 区分が「金額行」かつマスタ区分が「0～5」である場合
            else if (dataRow.Kubun == KubunType.KingakuGyo && dataRow.MasterKubun >= 0 && dataRow.MasterKubun <= 5)
            {
                // 明細を出力可能なとき
                if (dataRow.MasterKubun >= 0 && dataRow.MasterKubun <= 4)
                {
                    // 追加行を出力する。
                    dataRow.AnyRowTypes.ForEach(type =>
                    {
                        base.InsertRow(new H7300OutputEntity(dataRow) { RowType = type });
                    });
                }

                // 次行がある場合
                if (dataNextRow != null)
                {
                    // 次行が金額行であるとき
                    if (dataNextRow.Kubun == KubunType.KingakuGyo)
                    {
                        // 納品日、伝票Noが出力される場合
                        if (dataNextRow.IsOutputHizuke || dataNextRow.IsOutputDenpyoNo)
                        {
                            InsertRowBlank(dataRow, dataNextRow, context);
                        }
                    }
                    else
                    {
                        // 次行が「消費税」「締」以外の場合

                        if (dataNextRow.Kubun != KubunType.Shohizei && dataNextRow.Kikan != KikanType.Shime)
                        {
                            InsertRowBlank(dataRow, dataNextRow, context);
                        }
                    }
                }
            }
            // 区分が「明細行」である場合
            else if (dataRow.Kubun == KubunType.MeisaiGyo)
            {
                // 次行がある場合
                if (dataNextRow != null)
                {
                    // 次行が「消費税」「締」以外の場合

                    if (dataNextRow.Kubun != KubunType.Shohizei && dataNextRow.Kikan != KikanType.Shime)
                    {
                        InsertRowBlank(dataRow, dataNextRow, context);
                    }
                }
            }
            // 区分が「年段階出力行」「消費税」又はマスタ区分「6」の金額行である場合
            else if (dataRow.Kubun == KubunType.NendankaiGyo 
                    || (dataRow.Kubun == KubunType.KingakuGyo && dataRow.MasterKubun == 6)
                    || dataRow.Kubun == KubunType.Shohizei)
            {
                // 次行がある場合
                if (dataNextRow != null)
                {
                    // 期間
                    if ((dataNextRow.Kikan == KikanType.ZenkinBunKensu || dataNextRow.Kikan == KikanType.KongetuKensu) &&
                        dataNextRow.Kubun != KubunType.Shohizei)
                    {
                        InsertRowBlank(dataRow, dataNextRow, context);
                    }
                }
            }
            // 期間が「締」である場合
            else if (dataRow.Kikan == KikanType.Shime && dataNextRow != null)
            {
                // A closing row followed by an adjustment row always gets one gap. A second gap is
                // added when the remaining count for RowZeiUchiwakeCaption is 4.
                if (dataNextRow.Kikan == KikanType.Chosei)
                {
                    InsertRowBlank(dataRow, dataNextRow, context);

                    if (context.IsPrintAbleRowCount("RowZeiUchiwakeCaption") == 4)
                    {
                        InsertRowBlank(dataRow, dataNextRow, context);
                    }
                }
            }
        }
                
        /// <summary>
        /// 空行を出力します。
        /// </summary>
        /// <param name="dataRow"></param>
        /// <param name="dataNextRow"></param>
        /// <param name="context"></param>
        private void InsertRowBlank(H7300OutputEntity dataRow, H7300OutputEntity dataNextRow, DocumentContext context)
        {
            List<BEH7300Condition> paras = context.Header as List<BEH7300Condition>;

            // Only Ouyo with tegata/kiroku numbers enabled can replace the gap. The next row must
            // be a detail row with Edaban 4 or 8; in that case a RowTegataNo row is built from
            // that next record.
            if (paras[0].Paper == YoshiType.Ouyo)
            {
                if (paras[0].IsTegataNoKirokuNo &&
                    dataNextRow != null &&
                    dataNextRow.Kubun == KubunType.MeisaiGyo &&
                    (dataNextRow.Edaban == 4 || dataNextRow.Edaban == 8))
                {
                    // When at most 2 rows remain for RowTegataNo, a blank goes before it.
                    // Otherwise the tegata row takes the gap's place.
                    if(context.IsPrintAbleRowCount("RowTegataNo") <= 2)
                    {
                        base.InsertRow(new H7300OutputEntity(dataRow) { RowType = "RowBlank" });
                    }
                    base.InsertRow(new H7300OutputEntity(dataNextRow) { RowType = "RowTegataNo" });
                    return;
                }
            }
            // In every other case a plain RowBlank is inserted, built from the current record.
            base.InsertRow(new H7300OutputEntity(dataRow) { RowType = "RowBlank" });
        }

        /// <summary>
        /// 明細部の行タイプを決定します。
        /// </summary>
        /// <param name="context">現在の出力情報を表す <see cref="DocumentContext" /> クラスのインスタンス。</param>
        protected override void SetMeisaiRowType(TORMETO.OutputTools.DocumentContext context)
        {
            // This method fills the extra row-type list that the record hooks later check for fit
            // and insert as rows.
            List<BEH7300Condition> paras = context.Header as List<BEH7300Condition>;
            H7300OutputEntity dataRow = context.Record as H7300OutputEntity;

            // 出力パターンがライン専用書式、商品専用書式の場合か明細出力形式が「伝票単位」の場合は処理を行わない。
            if (paras[0].Paper != YoshiType.OuyoLine && paras[0].Paper != YoshiType.OuyoSyohin && paras[0].MeisaiSyoshiki != MeisaiSyoshikiType.Arashi)
            {
                // 売上商品名２があるとき
                if (!PelrinixStringTool.IsNullOrEmpty(dataRow.UriageSyohinMei2))
                {
                    // The order of these checks sets the order of the extra rows: product name 2,
                    // then sales name 2, then sales name 3. List.Add does not check for entries
                    // already in the list.
                    dataRow.AnyRowTypes.Add("RowMeisaiUriageSyohinMei2");
                }

                // 売上名２があるとき
                if (!PelrinixStringTool.IsNullOrEmpty(dataRow.UriageMei2))
                {
                    dataRow.AnyRowTypes.Add("RowMeisaiUriage2");
                }

                // 売上名３があるとき
                if (!PelrinixStringTool.IsNullOrEmpty(dataRow.UriageMei3))
                {
                    dataRow.AnyRowTypes.Add("RowMeisaiUriage3");
                }
            }
        }
    }
}
